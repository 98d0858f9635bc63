using System.Collections.Generic;

namespace App.Support
{
    /// <summary>
    /// Helpers for arrays
    /// </summary>
    internal static class ArrayHelper
    {
        /// <summary>
        /// Tells whether two arrays hold equal elements in the same order. Two null arrays are
        /// equal; a null array and an empty one are not.
        /// </summary>
        internal static bool AreEqual<T>(T[] first, T[] second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < first.Length; i++)
            {
                if (!comparer.Equals(first[i], second[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
