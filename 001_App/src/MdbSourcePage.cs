/*
 * Combines an MDB options page and a table page, each inside a group panel, into one source option
 * page. The page is complete only when both children report IsReadOnly, change notifications from
 * either child go through OnChanged, and the properties button edits the MDB data source in a
 * dialog.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class MdbSourcePage : PageMaps.OptionGroupBase
	{
		private MDBDataSource dataSource;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private App.Forms.Wrappers.PaddedGroupPanel mdbGroup;
	
		private MdbOptionsPage mdbPage;

		private App.Forms.Wrappers.PaddedGroupPanel tableGroup;
	
		private TableSourcePage tablePage;

		private System.ComponentModel.Container components;

		public MdbSourcePage()
		{
			InitializeComponent();
		}

		public override PageMaps.SourceSettings CreateSourceSettings()
		{
			return new MdbSourceSettings();
		}

		public override bool IsComplete
		{
			get
			{
				// Because TableSourcePage.IsReadOnly always returns true, this result in practice
				// follows mdbPage alone.
				return mdbPage.IsReadOnly && tablePage.IsReadOnly;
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
			// The using block disposes the dialog once EditSource returns or throws.
			using (PageMaps.SourcePropertiesDialog dialog = new PageMaps.SourcePropertiesDialog())
			{
				dialog.EditSource(this.dataSource);
			}
		}
		
		private void OnMdbChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void OnTableChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}		
	}
}
