using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace PageMaps
{
    /// <summary>
    /// A page that edits one kind of data source: its file or connection and its table or query.
    /// The page shows the source it is given and writes every change into it.
    /// </summary>
    public class OptionGroupBase : App.Controls.ObservableControl
    {
        private DataSource source;

        public OptionGroupBase()
        {
        }

        /// <summary>
        /// Gets or sets the source the page edits.
        /// </summary>
        [Browsable(false)]
        public DataSource Source
        {
            get { return source; }
            set
            {
                source = value;
                OnSourceChanged();
            }
        }

        /// <summary>
        /// Gets whether the page names everything the source needs.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsComplete
        {
            get { return false; }
        }

        /// <summary>
        /// Gives the settings that make a source of this page's kind; null where none exist.
        /// </summary>
        public virtual SourceSettings CreateSourceSettings()
        {
            return null;
        }

        /// <summary>
        /// Shows <see cref="Source"/> in the page's controls.
        /// </summary>
        protected virtual void OnSourceChanged()
        {
        }

        /// <summary>
        /// Lays the page out: the group of the source's file or connection above the group of its
        /// records, each holding its page.
        /// </summary>
        /// <returns>The table that holds both groups.</returns>
        protected TableLayoutPanel LayOutGroups(PaddedGroupPanel sourceGroup, Control sourcePage, string sourceText,
            PaddedGroupPanel tableGroup, Control tablePage)
        {
            TableLayoutPanel layoutPanel = new TableLayoutPanel();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            AddGroup(sourceGroup, sourcePage, sourceText, 0);
            AddGroup(tableGroup, tablePage, "Records", 1);
            layoutPanel.AutoSize = true;
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.Controls.Add(sourceGroup, 0, 0);
            layoutPanel.Controls.Add(tableGroup, 0, 1);
            layoutPanel.Dock = DockStyle.Top;
            layoutPanel.Name = "layoutPanel";
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPanel.Size = new System.Drawing.Size(380, 240);
            Controls.Add(layoutPanel);
            Size = new System.Drawing.Size(380, 250);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
            return layoutPanel;
        }

        private static void AddGroup(PaddedGroupPanel group, Control page, string text, int tabIndex)
        {
            page.Dock = DockStyle.Top;
            page.TabIndex = tabIndex;
            group.AutoSize = true;
            group.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            group.Controls.Add(page);
            group.Dock = DockStyle.Fill;
            group.Text = text;
        }

        /// <summary>
        /// Where <paramref name="source"/> reads a table its newly picked file lacks, takes the
        /// file's first table, as a source made from a data file does.
        /// </summary>
        internal static void SelectTableOfFile(DataSource source, string fileName)
        {
            if (source.QueryMethod == QueryMethod.Table && !string.IsNullOrEmpty(fileName))
            {
                string[] tables = source.GetTables();
                if (tables.Length > 0 && System.Array.IndexOf(tables, source.Table) < 0)
                {
                    source.Table = tables[0];
                }
            }
        }
    }
}
