namespace App.Layout
{
    using System.Collections.Generic;

    public partial class LruCache<TKey, TValue>
    {
        /// <summary>
        /// Finds the position of the item with the given key, 0 being the most recently added.
        /// </summary>
        /// <param name="key">Key of item.</param>
        /// <returns>The index of the item, or -1 when no item has the key.</returns>
        private int IndexOf(TKey key)
        {
            EqualityComparer<TKey> comparer = EqualityComparer<TKey>.Default;

            for (int i = 0; i < this.entries.Count; i++)
            {
                if (comparer.Equals(this.entries[i].Key, key))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
