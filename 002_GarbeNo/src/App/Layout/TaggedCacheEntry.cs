/*
 * Adds a tag to the key/value pair; its Key property hides the base Key and returns the tag
 * instead.
 */
namespace App.Layout
{
    internal sealed class TaggedCacheEntry<TKey, TValue, TTag> : CacheEntry<TKey, TValue>
    {
        private readonly TTag tag;

        internal TaggedCacheEntry(TKey key, TValue value, TTag tag)
            : base(key, value)
        {
            this.tag = tag;
        }

        internal new TTag Key
        {
            get { return this.tag; }
        }
    }
}
