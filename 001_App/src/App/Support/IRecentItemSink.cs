using System.Runtime.InteropServices;

namespace App.Support
{
    /// <summary>
    /// Receives the items chosen from a recent item list
    /// </summary>
    [ComVisible(false)]
    public interface IRecentItemSink<TItem> where TItem : RecentItem
    {
        /// <summary>
        /// Called for each item the user picks from a recent list.
        /// </summary>
        void Add(TItem item);
    }
}
