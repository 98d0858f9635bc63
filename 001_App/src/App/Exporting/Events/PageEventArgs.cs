using System;

namespace App.Exporting.Events
{
    /// <summary>
    /// Names a page by its index (0 is the first page).
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        private readonly int pageIndex;

        public PageEventArgs(int pageIndex)
        {
            this.pageIndex = pageIndex;
        }

        public int PageIndex
        {
            get { return pageIndex; }
        }
    }
}
