using System;

namespace App.Support {
    /// <summary>
    /// The type names of the markup, looked up in both directions in the parser's table.
    /// </summary>
    internal static partial class ExpressionParser {
        /// <summary>
        /// Gets the target a type name stands for, in any case; a name the table lacks is an
        /// error in the markup.
        /// </summary>
        internal static CoercionTarget ParseTarget(string name) {
            foreach (App.Layout.CacheEntry<CoercionTarget, string> entry in TypeNames) {
                if (string.Equals(entry.Value, name, StringComparison.OrdinalIgnoreCase)) {
                    return entry.Key;
                }
            }
            throw new ArgumentException(name, "name");
        }

        /// <summary>
        /// Gets the name a target is written with: the first one the table pairs with it.
        /// </summary>
        internal static string GetCoercionName(CoercionTarget target) {
            foreach (App.Layout.CacheEntry<CoercionTarget, string> entry in TypeNames) {
                if (entry.Key == target) {
                    return entry.Value;
                }
            }
            throw new ArgumentOutOfRangeException("target");
        }
    }
}
