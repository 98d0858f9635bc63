using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Forms.Editors
{
    /// <summary>
    /// The one-line text editor of the panels. An edit is opened when the box gets the focus and
    /// closed when the focus leaves or Enter is pressed; a handler of <see cref="Closing"/> that
    /// refuses the text cancels the close, and the box keeps the focus.
    /// </summary>
    public class CaptionEditor : DevComponents.DotNetBar.Controls.TextBoxX
    {
        private CancelEventHandler closing;
        private EventHandler opened;

        public CaptionEditor()
        {
        }

        /// <summary>
        /// Occurs when an edit ends; set Cancel to refuse the text.
        /// </summary>
        public event CancelEventHandler Closing
        {
            add { closing += value; }
            remove { closing -= value; }
        }

        /// <summary>
        /// Occurs when an edit starts.
        /// </summary>
        public event EventHandler Opened
        {
            add { opened += value; }
            remove { opened -= value; }
        }

        /// <summary>
        /// Gets or sets if the text can be edited.
        /// </summary>
        [Browsable(false)]
        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>
        /// Ends the edit: raises <see cref="Closing"/> and tells whether the text was taken.
        /// </summary>
        public bool Close()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (closing != null && !ReadOnly)
            {
                closing(this, e);
            }
            return !e.Cancel;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (opened != null)
            {
                opened(this, EventArgs.Empty);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel && !Close())
            {
                e.Cancel = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (Close())
                {
                    SelectAll();
                }
            }
        }
    }
}
