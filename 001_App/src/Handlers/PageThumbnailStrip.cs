/*
 * A vertical strip of numbered toggle buttons, one per page, with the current page checked. When
 * the strip is too short for every page, it shows the first page, the last page, the current page
 * and its nearest neighbours. Changing the page count or the strip's size rebuilds the buttons.
 * Changing the current page only moves the check when its neighbours are already shown, and
 * rebuilds otherwise. Page indices are zero-based, while button labels are one-based.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.Exporting.Events;
using Controls;

namespace Handlers
{
    /// <summary>
    /// Vertical strip of page buttons
    /// </summary>
    public partial class PageThumbnailStrip : CompositeControl
    {
        /// <summary>
        /// Maps a zero-based page index to its button. Only the pages currently shown have entries.
        /// </summary>
        private readonly Dictionary<int, ToggleButtonItem> _buttons = new Dictionary<int, ToggleButtonItem>();
        private ToggleButtonItem _selectedButton;
        private int _pageCount;
        private int _currentPage;

        public event EventHandler<PageEventArgs> SelectionChanged;

        public int PageCount
        {
            get { return _pageCount; }
            set
            {
                if (_pageCount != value)
                {
                    _pageCount = value;
                    // A new count resets the current page to 0, so an index from the old count is
                    // not kept.
                    _currentPage = 0;
                    Rebuild();
                }
            }
        }

        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                if (_currentPage != value)
                {
                    _currentPage = value;
                    using (BeginUpdate())
                    {
                        // A neighbour counts as shown if it has a button or falls at or beyond an
                        // end: index 0 or below for the previous page, PageCount or above for the
                        // next. Page 0 is placed by both branches of Rebuild, so the previous page
                        // needs no lookup there.
                        bool previousShown = _currentPage - 1 <= 0 || _buttons.ContainsKey(_currentPage - 1);
                        bool nextShown = _currentPage + 1 >= _pageCount || _buttons.ContainsKey(_currentPage + 1);
                        ToggleButtonItem button;
                        // When both neighbours and the page itself have buttons, only the check
                        // moves. Otherwise the strip is rebuilt around the new page.
                        if (previousShown && nextShown && _buttons.TryGetValue(_currentPage, out button))
                        {
                            SelectedButton = button;
                        }
                        else
                        {
                            Rebuild();
                            // Both branches of Rebuild create a button for the current page when
                            // it lies between 0 and PageCount - 1.
                            SelectedButton = _buttons[_currentPage];
                        }
                    }
                }
            }
        }

        public override Size ContentSize
        {
            // The content size is fixed at 24 by 96, whatever the page count.
            get { return new Size(24, 96); }
        }

        public override Size Size
        {
            get { return base.Size; }
            set
            {
                // Rebuilds only on a real change in size, since the button capacity depends on the
                // height.
                if (base.Size != value)
                {
                    base.Size = value;
                    Rebuild();
                }
            }
        }

        #region Private methods

        private ToggleButtonItem SelectedButton
        {
            set
            {
                // Unchecks the old button before checking the new one, so at most one is checked.
                // Assigning null clears the selection.
                if (_selectedButton != value)
                {
                    if (_selectedButton != null)
                    {
                        _selectedButton.Checked = false;
                    }
                    _selectedButton = value;
                    if (_selectedButton != null)
                    {
                        _selectedButton.Checked = true;
                    }
                }
            }
        }

        private void Rebuild()
        {
            int height = Size.Height;
            // Capacity is one less than the number of 24-pixel rows. A height of 120 gives 4, and
            // 100 gives 3.
            int capacity = height / 24 - 1;
            using (BeginUpdate())
            {
                Children.Clear();
                _buttons.Clear();
                // Resetting the field directly, rather than through the setter, leaves the removed
                // button's state untouched.
                _selectedButton = null;
                if (_pageCount <= capacity)
                {
                    for (int page = 0; page < _pageCount; page++)
                    {
                        ToggleButtonItem button = new ToggleButtonItem(page + 1);
                        button.AddClick(new EventHandler(OnButtonClick));
                        Children.Add(button, null);
                        _buttons[page] = button;
                        if (page == _currentPage)
                        {
                            SelectedButton = button;
                        }
                    }
                }
                else
                {
                    // The condensed list starts with the first, last and current page. It then
                    // adds pages at growing distance, one above and one below the current page in
                    // turn, until capacity is reached. With 20 pages, capacity 5 and current page
                    // 10, the order is 0, 19, 10, 11, 9, giving labels 1, 10, 11, 12, 20.
                    List<int> pages = new List<int>();
                    pages.Add(0);
                    if (_pageCount > 1)
                    {
                        pages.Add(_pageCount - 1);
                    }
                    if (!pages.Contains(_currentPage))
                    {
                        pages.Add(_currentPage);
                    }
                    int offset = 1;
                    // With a capacity below 3, the loop is skipped and the first, last and current
                    // pages are still all shown.
                    while (pages.Count < capacity)
                    {
                        int page = _currentPage + offset;
                        if (page < _pageCount && !pages.Contains(page))
                        {
                            pages.Add(page);
                        }
                        page = _currentPage - offset;
                        // page > 0 skips index 0, which is already in the list. This step rechecks
                        // capacity because the upward step may have just filled it.
                        if (page > 0 && pages.Count < capacity && !pages.Contains(page))
                        {
                            pages.Add(page);
                        }
                        offset++;
                    }
                    // Sorting puts the buttons back into page order after they were collected by
                    // priority.
                    pages.Sort();
                    foreach (int page in pages)
                    {
                        ToggleButtonItem button = new ToggleButtonItem(page + 1);
                        button.AddClick(new EventHandler(OnButtonClick));
                        Children.Add(button, null);
                        _buttons[page] = button;
                        if (page == _currentPage)
                        {
                            SelectedButton = button;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
