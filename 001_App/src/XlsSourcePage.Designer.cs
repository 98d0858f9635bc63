using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class XlsSourcePage
	{
		public XlsSourcePage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows <paramref name="source"/>'s file and header flag; the page is disabled for a null source.
		/// </summary>
		internal void SetDataSource(XLSDataSource source)
		{
			dataSource = source;
			Enabled = source != null;
			fileEditor.Filter = new XlsSourceSettings().FileFilter;
			fileEditor.SetItem(source == null ? null : source.FileName);
			headerCheckBox.Checked = source == null || source.Header;
		}

		/// <summary>
		/// Writes the picked file into the source. Where the source reads a table the new file
		/// lacks, the file's first table is taken, as a source made from a data file does.
		/// </summary>
		private void OnFileModified(object sender, EventArgs e)
		{
			if (dataSource == null)
			{
				return;
			}
			dataSource.FileName = fileEditor.ItemPath;
			PageMaps.OptionGroupBase.SelectTableOfFile(dataSource, dataSource.FileName);
		}

		private void InitializeComponent()
		{
			this.layoutPanel = new TableLayoutPanel();
			this.fileLabel = new Label();
			this.fileEditor = new App.Editors.MenuEditorBase();
			this.headerPanel = new FlowLayoutPanel();
			this.headerCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			this.fileLabel.AutoSize = true;
			this.fileLabel.Margin = new Padding(3, 7, 3, 0);
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Text = "File:";
			this.fileEditor.Dock = DockStyle.Fill;
			this.fileEditor.Name = "fileEditor";
			this.fileEditor.TabIndex = 0;
			this.fileEditor.AddModified(new EventHandler(OnFileModified));
			this.fileEditor.Changed += new EventHandler(OnFileChanged);
			this.layoutPanel.AutoSize = true;
			this.layoutPanel.ColumnCount = 2;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.layoutPanel.Controls.Add(this.fileLabel, 0, 0);
			this.layoutPanel.Controls.Add(this.fileEditor, 1, 0);
			this.headerCheckBox.AutoSize = true;
			this.headerCheckBox.Name = "headerCheckBox";
			this.headerCheckBox.TabIndex = 1;
			this.headerCheckBox.Text = "First row holds the column names";
			this.headerCheckBox.CheckedChanged += new EventHandler(OnHeaderCheckedChanged);
			this.headerPanel.AutoSize = true;
			this.headerPanel.Controls.Add(this.headerCheckBox);
			this.headerPanel.Dock = DockStyle.Fill;
			this.headerPanel.Name = "headerPanel";
			this.layoutPanel.Controls.Add(this.headerPanel, 1, 1);
			this.layoutPanel.Dock = DockStyle.Top;
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 2;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.Size = new System.Drawing.Size(366, 60);
			this.Controls.Add(this.layoutPanel);
			this.Name = "XlsSourcePage";
			this.Size = new System.Drawing.Size(366, 64);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
