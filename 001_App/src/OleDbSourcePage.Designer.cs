using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class OleDbSourcePage
	{
		/// <summary>
		/// Shows the page's source in both child pages; a source of another kind shows as none.
		/// </summary>
		protected override void OnSourceChanged()
		{
			dataSource = Source as OleDbDataSource;
			connectionPanel.DataSource = dataSource;
			tablePage.SetDataSource(dataSource);
		}

		/// <summary>
		/// A change of the file can change the tables, so the table page shows the source again.
		/// </summary>
		private void OnSourcePartChanged(object sender, EventArgs e)
		{
			tablePage.SetDataSource(dataSource);
		}

		/// <summary>
		/// Passes child changes on to the host's Changed notification.
		/// </summary>
		private void OnConnectionChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnTableChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void InitializeComponent()
		{
			this.connectionGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.connectionPanel = new ConnectionStringPanel();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.connectionPanel.Changed += new EventHandler(OnConnectionChanged);
			this.connectionPanel.Changed += new EventHandler(OnSourcePartChanged);
			this.tablePage.Changed += new EventHandler(OnTableChanged);
			this.tablePage.ContentChanged += new EventHandler(OnPropertiesClick);
			this.Name = "OleDbSourcePage";
			this.layoutPanel = LayOutGroups(this.connectionGroup, this.connectionPanel, "OLE DB connection", this.tableGroup, this.tablePage);
		}
	}
}
