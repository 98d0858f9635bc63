using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class XlsSourceHostPage
	{
		/// <summary>
		/// Shows the page's source in both child pages; a source of another kind shows as none.
		/// </summary>
		protected override void OnSourceChanged()
		{
			dataSource = Source as XLSDataSource;
			xlsPage.SetDataSource(dataSource);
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
			this.xlsGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.xlsPage = new XlsSourcePage();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.xlsPage.Changed += new EventHandler(OnXlsChanged);
			this.xlsPage.Changed += new EventHandler(OnSourcePartChanged);
			this.tablePage.Changed += new EventHandler(OnTableChanged);
			this.tablePage.ContentChanged += new EventHandler(OnPropertiesClick);
			this.Name = "XlsSourceHostPage";
			this.layoutPanel = LayOutGroups(this.xlsGroup, this.xlsPage, "Excel file", this.tableGroup, this.tablePage);
		}
	}
}
