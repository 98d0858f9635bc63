using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace App.Editors
{
    public partial class MenuEditorBase
    {
        private string filter = string.Empty;
        private string itemPath = string.Empty;

        /// <summary>
        /// Gets the full path of the item shown; empty when there is none.
        /// </summary>
        public string ItemPath
        {
            get { return itemPath; }
        }

        /// <summary>
        /// Gets or sets the file dialog filter <see cref="EditItem"/> offers.
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value ?? string.Empty; }
        }

        /// <summary>
        /// True once the editor names an item.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return itemPath.Length > 0; }
        }

        /// <summary>
        /// Shows <paramref name="path"/> as the item, without raising any event.
        /// </summary>
        public void SetItem(string path)
        {
            itemPath = path ?? string.Empty;
            RelativePath = path;
            DisplayName = itemPath.Length == 0 ? string.Empty : Path.GetFileName(itemPath);
            previewControl.Text = itemPath;
        }

        /// <summary>
        /// Lets the user pick the item's file; a picked file becomes the item and raises Modified
        /// and then Changed.
        /// </summary>
        protected virtual void EditItem()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                if (itemPath.Length > 0)
                {
                    dialog.FileName = itemPath;
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                SetItem(dialog.FileName);
            }
            OnModified();
            OnChanged();
        }

        private void InitializeComponent()
        {
            this.itemPanel = new ItemPanel();
            this.previewControl = new App.Forms.Editors.CaptionEditor();
            this.menuButton = new ButtonItem();
            this.SuspendLayout();
            this.previewControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.previewControl.Location = new System.Drawing.Point(0, 2);
            this.previewControl.Name = "previewControl";
            this.previewControl.ReadOnly = true;
            this.previewControl.Size = new System.Drawing.Size(178, 20);
            this.previewControl.TabIndex = 0;
            this.menuButton.Name = "menuButton";
            this.menuButton.Text = "...";
            this.itemPanel.Dock = DockStyle.Right;
            this.itemPanel.GripStyle = ToolStripGripStyle.Hidden;
            this.itemPanel.Items.Add(this.menuButton);
            this.itemPanel.Name = "itemPanel";
            this.itemPanel.Size = new System.Drawing.Size(30, 24);
            this.itemPanel.TabIndex = 1;
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.itemPanel);
            this.Name = "MenuEditorBase";
            this.Size = new System.Drawing.Size(200, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
