using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class MdbOptionsPage
	{
		public MdbOptionsPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows <paramref name="source"/>'s file; the page is disabled for a null source.
		/// </summary>
		internal void SetDataSource(MDBDataSource source)
		{
			dataSource = source;
			Enabled = source != null;
			fileEditor.Filter = new MdbSourceSettings().FileFilter;
			fileEditor.SetItem(source == null ? null : source.FileName);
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
			this.fileEditor.AddModified(new EventHandler(OnFileModified));
			this.fileEditor.Changed += new EventHandler(OnFileChanged);
			this.Name = "MdbOptionsPage";
			this.layoutPanel = App.Support.LayoutHelper.FileRows(this, this.fileLabel, this.fileEditor, null);
		}
	}
}
