namespace PageMaps
{
    /// <summary>
    /// Dictionary that creates the entry for a key on its first request
    /// </summary>
    /// <typeparam name="TKey">Type of key</typeparam>
    internal sealed class PageMap<TKey>
    {
        private readonly System.Collections.Generic.Dictionary<TKey, PageEntry> entries = new System.Collections.Generic.Dictionary<TKey, PageEntry>();

        /// <summary>
        /// Gets the entry for the given key, creating it on the first request
        /// </summary>
        public PageEntry this[TKey key]
        {
            // Repeated requests for the same key return the same PageEntry instance.
            get
            {
                PageEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry;
                }
                entry = new PageEntry();
                entries[key] = entry;
                return entry;
            }
        }
    }
}
