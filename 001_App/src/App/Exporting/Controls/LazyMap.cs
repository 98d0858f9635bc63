#pragma warning disable
using App.Exporting.Panels;

namespace App.Exporting.Controls
{
    /// <summary>
    /// Dictionary that creates the value for a key on its first request
    /// </summary>
    /// <typeparam name="TKey">Type of key</typeparam>
    internal sealed partial class LazyMap<TKey>
    {
        /// <summary>
        /// Keys that have been requested stay in the map. Entries are never removed.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TKey, PanelState> values = new  System.Collections.Generic.Dictionary<TKey, PanelState>();
        #region Accessors
        /// <summary>
        /// Gets the value for the given key, creating it on the first request
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>Value</returns>
        public PanelState this[TKey key]
        {
            // Reading an unknown key creates and stores a new PanelState, so a lookup always
            // succeeds and is never read-only.
            get
            {
                PanelState value;
                if (values.TryGetValue(key, out value))
                {
                    return value;
                }
                value = new PanelState();
                values[key] = value;
                return value;
            }
        }
        #endregion
    }
}
