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
			this.layoutPanel = new TableLayoutPanel();
			this.csvGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.csvPage = new CsvSourcePage();
			this.tableGroup = new App.Forms.Wrappers.PaddedGroupPanel();
			this.tablePage = new TableSourcePage();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			this.csvPage.Dock = DockStyle.Top;
			this.csvPage.Name = "csvPage";
			this.csvPage.TabIndex = 0;
			this.csvPage.Changed += new EventHandler(OnCsvChanged);
			this.csvPage.Changed += new EventHandler(OnSourcePartChanged);
			this.csvGroup.AutoSize = true;
			this.csvGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.csvGroup.Controls.Add(this.csvPage);
			this.csvGroup.Dock = DockStyle.Fill;
			this.csvGroup.Name = "csvGroup";
			this.csvGroup.Text = "CSV file";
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
			this.layoutPanel.Controls.Add(this.csvGroup, 0, 0);
			this.layoutPanel.Controls.Add(this.tableGroup, 0, 1);
			this.layoutPanel.Dock = DockStyle.Top;
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 2;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.Size = new System.Drawing.Size(380, 240);
			this.Controls.Add(this.layoutPanel);
			this.Name = "CsvSourceHostPage";
			this.Size = new System.Drawing.Size(380, 250);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
