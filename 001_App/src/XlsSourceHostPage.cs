/*
 * Combines a spreadsheet file page and a table page, each inside a group panel, into one source
 * option page. The page is complete only when both children report IsReadOnly, changes from either
 * child go through OnChanged, and the properties button opens the dialog on the spreadsheet data
 * source.
 */
using System; using System.Collections.Generic; using System.Collections; using System.Text; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class XlsSourceHostPage : PageMaps.OptionGroupBase
	{
		private XLSDataSource dataSource;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private App.Forms.Wrappers.PaddedGroupPanel xlsGroup;
	
		private XlsSourcePage xlsPage;

		private App.Forms.Wrappers.PaddedGroupPanel tableGroup;
	
		private TableSourcePage tablePage;

		private System.ComponentModel.Container components;

		public XlsSourceHostPage()
		{
			InitializeComponent();
		}
		public override bool IsComplete
		{
			get
			{
				// Because TableSourcePage.IsReadOnly always returns true, this result in practice
				// follows xlsPage alone.
				return xlsPage.IsReadOnly && tablePage.IsReadOnly;
			}
		}

		public override PageMaps.SourceSettings CreateSourceSettings()
		{
			// Returns a new settings object on every call.
			return new XlsSourceSettings();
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
			PageMaps.SourcePropertiesDialog dialog = new PageMaps.SourcePropertiesDialog();
			dialog.EditSource(this.dataSource);
		}
	
		private void OnXlsChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void OnTableChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}		
	}
}
