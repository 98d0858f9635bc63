/*
 * Combines a connection-string panel and a table page, each inside a group panel, into an option
 * page for an OLE DB source. The page is complete only when both children report IsReadOnly, and
 * the properties button opens the source properties dialog on the OLE DB data source.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class OleDbSourcePage : PageMaps.OptionGroupBase
	{
		private OleDbDataSource dataSource;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private App.Forms.Wrappers.PaddedGroupPanel connectionGroup;
		
		private ConnectionStringPanel connectionPanel;

		private App.Forms.Wrappers.PaddedGroupPanel tableGroup;
		
		private TableSourcePage tablePage;

		private System.ComponentModel.Container components;

		public OleDbSourcePage()
		{
			InitializeComponent();
		}
		public override bool IsComplete
		{
			get
			{
				// Because TableSourcePage.IsReadOnly always returns true, this result in practice
				// follows connectionPanel alone.
				return connectionPanel.IsReadOnly && tablePage.IsReadOnly;
			}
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
	}
}
