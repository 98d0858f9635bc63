using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class CsvSourceHostPage
	{
		/// <summary>
		/// Shows the page's source in both child pages; a source of another kind shows as none.
		/// </summary>
		protected override void OnSourceChanged()
		{
			dataSource = Source as CSVDataSource;
			csvPage.SetDataSource(dataSource);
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
			this.csvGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.csvPage = new CsvSourcePage();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.csvPage.Changed += new EventHandler(OnCsvChanged);
			this.csvPage.Changed += new EventHandler(OnSourcePartChanged);
			this.tablePage.Changed += new EventHandler(OnTableChanged);
			this.tablePage.ContentChanged += new EventHandler(OnPropertiesClick);
			this.Name = "CsvSourceHostPage";
			this.layoutPanel = LayOutGroups(this.csvGroup, this.csvPage, "CSV file", this.tableGroup, this.tablePage);
		}
	}
}
