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
			this.layoutPanel = new TableLayoutPanel();
			this.connectionGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.connectionPanel = new ConnectionStringPanel();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			this.connectionPanel.Dock = DockStyle.Top;
			this.connectionPanel.Name = "connectionPanel";
			this.connectionPanel.TabIndex = 0;
			this.connectionPanel.Changed += new EventHandler(OnConnectionChanged);
			this.connectionPanel.Changed += new EventHandler(OnSourcePartChanged);
			this.connectionGroup.AutoSize = true;
			this.connectionGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.connectionGroup.Controls.Add(this.connectionPanel);
			this.connectionGroup.Dock = DockStyle.Fill;
			this.connectionGroup.Name = "connectionGroup";
			this.connectionGroup.Text = "OLE DB connection";
			this.tablePage.Dock = DockStyle.Top;
			this.tablePage.Name = "tablePage";
			this.tablePage.TabIndex = 1;
			this.tablePage.Changed += new EventHandler(OnTableChanged);
			this.tablePage.ContentChanged += new EventHandler(OnPropertiesClick);
			this.tableGroup.AutoSize = true;
			this.tableGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableGroup.Controls.Add(this.tablePage);
			this.tableGroup.Dock = DockStyle.Fill;
			this.tableGroup.Name = "tableGroup";
			this.tableGroup.Text = "Records";
			this.layoutPanel.AutoSize = true;
			this.layoutPanel.ColumnCount = 1;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.layoutPanel.Controls.Add(this.connectionGroup, 0, 0);
			this.layoutPanel.Controls.Add(this.tableGroup, 0, 1);
			this.layoutPanel.Dock = DockStyle.Top;
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 2;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.Size = new System.Drawing.Size(380, 240);
			this.Controls.Add(this.layoutPanel);
			this.Name = "OleDbSourcePage";
			this.Size = new System.Drawing.Size(380, 250);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
