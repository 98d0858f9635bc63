using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class MdbSourcePage
	{
		/// <summary>
		/// Shows the page's source in both child pages; a source of another kind shows as none.
		/// </summary>
		protected override void OnSourceChanged()
		{
			dataSource = Source as MDBDataSource;
			mdbPage.SetDataSource(dataSource);
			tablePage.SetDataSource(dataSource);
		}

		/// <summary>
		/// A change of the file can change the tables, so the table page shows the source again.
		/// </summary>
		private void OnSourcePartChanged(object sender, EventArgs e)
		{
			tablePage.SetDataSource(dataSource);
		}

		private void InitializeComponent()
		{
			this.mdbGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.mdbPage = new MdbOptionsPage();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.mdbPage.Changed += new EventHandler(OnMdbChanged);
			this.mdbPage.Changed += new EventHandler(OnSourcePartChanged);
			this.tablePage.Changed += new EventHandler(OnTableChanged);
			this.tablePage.ContentChanged += new EventHandler(OnPropertiesClick);
			this.Name = "MdbSourcePage";
			this.layoutPanel = LayOutGroups(this.mdbGroup, this.mdbPage, "Access database", this.tableGroup, this.tablePage);
		}
	}
}
