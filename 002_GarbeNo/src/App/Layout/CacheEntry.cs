/*
 * Immutable pair: the constructor stores a key and a value once, and read-only properties return
 * them unchanged for the entry's lifetime.
 */
namespace App.Layout
{
    internal class CacheEntry<TKey, TValue>
    {
        private readonly TKey key;
        private readonly TValue value;

        internal CacheEntry(TKey key, TValue value)
        {
            this.key = key;
            this.value = value;
        }

        internal TKey Key
        {
            get { return this.key; }
        }

        internal TValue Value
        {
            get { return this.value; }
        }
    }
}
