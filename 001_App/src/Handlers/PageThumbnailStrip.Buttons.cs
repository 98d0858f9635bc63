using System;
using App.Exporting.Events;

namespace Handlers
{
    public partial class PageThumbnailStrip
    {
        /// <summary>
        /// A page button makes its page the current one and tells the listeners.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            ToggleButtonItem button = (ToggleButtonItem)sender;
            int page = button.Index - 1;
            if (page != _currentPage)
            {
                CurrentPage = page;
                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new PageEventArgs(page));
                }
            }
        }
    }
}
