/*
 * Combines a CSV file page and a table page, each inside a group panel, into one source option
 * page. Change notifications from either child are forwarded through OnChanged, and the page
 * counts as complete only when both children report IsReadOnly.
 */
using System; using System.Collections.Generic; using System.Text; using GarbeNo.PDFMergician.Core; using System.Windows.Forms;namespace DataSourceControls{
	public partial class CsvSourceHostPage : PageMaps.OptionGroupBase
	{
		private CSVDataSource dataSource;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private App.Forms.Wrappers.PaddedGroupPanel csvGroup;

		private CsvSourcePage csvPage;

		private App.Forms.Wrappers.PaddedGroupPanel tableGroup;

		private TableSourcePage tablePage;

		private System.ComponentModel.Container components;

		public CsvSourceHostPage()
		{
			InitializeComponent();
		}
		public override bool IsComplete
		{
			get
			{
				// Because TableSourcePage.IsReadOnly always returns true, this result in practice
				// follows csvPage alone.
				return csvPage.IsReadOnly && tablePage.IsReadOnly;
			}
		}

		public override PageMaps.SourceSettings CreateSourceSettings()
		{
			// Returns a new settings object on every call, so callers do not share state through
			// it.
			return new CsvSourceSettings();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			base.OnLayout(e);
			App.Support.LayoutHelper.FitToContent(this, layoutPanel);
		}
		private void OnPropertiesClick(object sender, System.EventArgs e)
		{
			// Opens the source properties dialog on the CSV data source held by this page.
			PageMaps.SourcePropertiesDialog dialog = new PageMaps.SourcePropertiesDialog();
			dialog.EditSource(this.dataSource);
		}

		private void OnCsvChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void OnTableChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
