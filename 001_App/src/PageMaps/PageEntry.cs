namespace PageMaps
{
    /// <summary>
    /// The entry a <see cref="PageMap{TKey}"/> keeps for one key.
    /// </summary>
    internal sealed class PageEntry
    {
    }
}
