namespace App.Exporting.Events
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A control in the shape of a page that holds one control of its kind: its region follows
    /// the page's path, it is highlighted while the mouse is over it, and PDF files dropped on it
    /// are reported through <see cref="FilesDropped"/>.
    /// </summary>
    public abstract class PageControlBase<TControl> : UserControl where TControl : Control, App.Controls.IMergeNodeControl
    {
        private TControl content;
        private bool highlighted;
        private EventHandler<FilesDroppedEventArgs> filesDropped;

        protected PageControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            AllowDrop = true;
        }

        /// <summary>
        /// Occurs when PDF files were dropped on the page.
        /// </summary>
        public event EventHandler<FilesDroppedEventArgs> FilesDropped
        {
            add { filesDropped += value; }
            remove { filesDropped -= value; }
        }

        /// <summary>
        /// Gets or sets the control shown on the page.
        /// </summary>
        public TControl Content
        {
            get { return content; }
            set
            {
                if (content != null)
                {
                    Controls.Remove(content);
                }
                content = value;
                if (content != null)
                {
                    content.Dock = DockStyle.Fill;
                    Controls.Add(content);
                }
            }
        }

        /// <summary>
        /// Gets whether the mouse is over the page.
        /// </summary>
        protected bool IsHighlighted
        {
            get { return highlighted; }
        }

        protected abstract GraphicsPath GetClipPath();

        protected virtual Region GetClipRegion()
        {
            return new Region(GetClipPath());
        }

        /// <summary>
        /// Gets whether a dropped file is a PDF the page takes.
        /// </summary>
        protected abstract bool IsPdfPath(string path);

        /// <summary>
        /// Fits the control's region to the page's shape again.
        /// </summary>
        protected void UpdateShape()
        {
            if (Width > 0 && Height > 0)
            {
                Region = GetClipRegion();
            }
        }

        protected void UpdateRegion()
        {
            UpdateShape();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateShape();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetHighlighted(true);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHighlighted(false);
        }

        private void SetHighlighted(bool value)
        {
            if (highlighted != value)
            {
                highlighted = value;
                Invalidate(true);
            }
        }

        private string[] GetPdfFiles(IDataObject data)
        {
            string[] files = data.GetData(DataFormats.FileDrop) as string[];
            if (files == null || files.Length == 0)
            {
                return null;
            }
            foreach (string file in files)
            {
                if (!IsPdfPath(file))
                {
                    return null;
                }
            }
            return files;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = GetPdfFiles(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = GetPdfFiles(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
            SetHighlighted(e.Effect != DragDropEffects.None);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            SetHighlighted(false);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            SetHighlighted(false);
            string[] files = GetPdfFiles(e.Data);
            if (files != null && filesDropped != null)
            {
                filesDropped(this, new FilesDroppedEventArgs(files));
            }
        }
    }

    /// <summary>
    /// The files dropped on a page.
    /// </summary>
    public class FilesDroppedEventArgs : EventArgs
    {
        private readonly string[] files;

        public FilesDroppedEventArgs(string[] files)
        {
            this.files = files;
        }

        public string[] Files
        {
            get { return files; }
        }
    }
}
