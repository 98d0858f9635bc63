namespace App.Layout
{
    using System.Collections.Generic;
    using System;
    using GarbeNo.PDFMergician.Core;

    /// <summary>
    /// Represents a list of items where each item has two data elements
    /// associated with it - one of which is the key of the pair. The most
    /// recently added item is kept first.
    /// </summary>
    /// <typeparam name="TKey">Data type of the first items.</typeparam>
    /// <typeparam name="TValue">Data type of the second item.</typeparam>
    public partial class LruCache<TKey, TValue>
    {
        /// <summary>
        /// Index 0 holds the most recently added item and the last index holds the oldest.
        /// </summary>
        private readonly List<CacheEntry<TKey, TValue>> entries;
        private readonly int capacity;

        /// <summary>
        /// Constructs a list with capacity specificiation.
        /// </summary>
        /// <param name="capacity">Maximum no. of items to hold in memory.</param>
        public LruCache(Int32 capacity)
        {
            this.entries = new List<CacheEntry<TKey, TValue>>(capacity);
            this.capacity = capacity;
        }
        
        /// <summary>
        /// Clears the list entirely
        /// </summary>
        public void Clear()
        {
            this.entries.Clear();
        }

        /// <summary>
        /// Puts value first in the cache, replacing an item with the same key,
        /// and dropping the last item when the cache is full.
        /// </summary>
        /// <param name="key">Key of item.</param>
        /// <param name="value">Value of item.</param>
        public void Add(TKey key, TValue value)
        {
            int index = this.IndexOf(key);

            // An existing key is removed first, so re-adding it moves it to the front without
            // changing the count.
            if (index >= 0)
            {
                this.entries.RemoveAt(index);
            }
            else if (this.entries.Count == this.capacity)
            {
                this.entries.RemoveAt(this.entries.Count - 1);
            }

            // The new item always goes first, whether it was replaced, evicted for or simply
            // added.
            this.entries.Insert(0, TupleFactory.MakePair<TKey, TValue>(key, value));
        }

        public void Remove(TKey key)
        {
            int index = this.IndexOf(key);

            if (index >= 0)
            {
                this.entries.RemoveAt(index);
            }
        }
    }
}
