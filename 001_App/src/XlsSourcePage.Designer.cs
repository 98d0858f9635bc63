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
			this.fileLabel = App.Support.LayoutHelper.CreateLabel("fileLabel", "File:");
			this.fileEditor = new App.Editors.MenuEditorBase();
			this.headerPanel = new FlowLayoutPanel();
			this.headerCheckBox = App.Support.LayoutHelper.CreateCheckBox("headerCheckBox", "First row holds the column names", 1);
			this.fileEditor.AddModified(new EventHandler(OnFileModified));
			this.fileEditor.Changed += new EventHandler(OnFileChanged);
			this.headerCheckBox.CheckedChanged += new EventHandler(OnHeaderCheckedChanged);
			this.headerPanel.AutoSize = true;
			this.headerPanel.Controls.Add(this.headerCheckBox);
			this.headerPanel.Dock = DockStyle.Fill;
			this.headerPanel.Name = "headerPanel";
			this.Name = "XlsSourcePage";
			this.layoutPanel = App.Support.LayoutHelper.FileRows(this, this.fileLabel, this.fileEditor, this.headerPanel);
		}
	}
}
