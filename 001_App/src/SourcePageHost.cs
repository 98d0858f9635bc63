using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;
using PageMaps;

namespace DataSourceControls
{
	/// <summary>
	/// The data node's source as the data node's editor shows it: the kind of source, the page
	/// of that kind (file or connection, table or query) and the columns the records have.
	/// Picking another kind gives the node a new, empty source of that kind.
	/// </summary>
	public class SourcePageHost : App.Controls.ObservableControl
	{
		private readonly Dictionary<Type, OptionGroupBase> pages = new Dictionary<Type, OptionGroupBase>();
		private TableLayoutPanel layoutPanel;
		private EditionSelector selector;
		private Panel pagePanel;
		private Label columnsLabel;
		private System.Windows.Forms.ListBox columnsList;
		private OptionGroupBase page;
		private Data data;

		public SourcePageHost()
		{
			layoutPanel = new TableLayoutPanel();
			selector = new EditionSelector();
			pagePanel = new Panel();
			columnsLabel = new Label();
			columnsList = new System.Windows.Forms.ListBox();
			layoutPanel.SuspendLayout();
			SuspendLayout();
			// The Database edition's selector names its kinds with hidden strings (empty here); the
			// XML edition's type list names them plainly, so that one is shown.
			selector.Edition = Edition.XML;
			selector.Dock = DockStyle.Fill;
			selector.Name = "selector";
			selector.TabIndex = 0;
			selector.SelectionChanged += new App.Exporting.Events.PageActionHandler(OnSourceTypeSelected);
			pagePanel.AutoSize = true;
			pagePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pagePanel.Dock = DockStyle.Fill;
			pagePanel.Name = "pagePanel";
			pagePanel.TabIndex = 1;
			columnsLabel.AutoSize = true;
			columnsLabel.Name = "columnsLabel";
			columnsLabel.Text = "Columns:";
			columnsList.Dock = DockStyle.Fill;
			columnsList.IntegralHeight = false;
			columnsList.Name = "columnsList";
			columnsList.Size = new System.Drawing.Size(200, 100);
			columnsList.TabIndex = 2;
			layoutPanel.AutoSize = true;
			layoutPanel.ColumnCount = 1;
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			layoutPanel.Controls.Add(selector, 0, 0);
			layoutPanel.Controls.Add(pagePanel, 0, 1);
			layoutPanel.Controls.Add(columnsLabel, 0, 2);
			layoutPanel.Controls.Add(columnsList, 0, 3);
			layoutPanel.Dock = DockStyle.Top;
			layoutPanel.Name = "layoutPanel";
			layoutPanel.RowCount = 4;
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
			Controls.Add(layoutPanel);
			Name = "SourcePageHost";
			Size = new System.Drawing.Size(400, 420);
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Gets or sets the data node whose source is shown.
		/// </summary>
		[Browsable(false)]
		public Data Data
		{
			get { return data; }
			set
			{
				data = value;
				ShowSource();
			}
		}

		/// <summary>
		/// Gets the page shown for the node's source; null when the node has none.
		/// </summary>
		internal OptionGroupBase Page
		{
			get { return page; }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			App.Support.LayoutHelper.AdjustLayout(this, layoutPanel);
		}

		private void ShowSource()
		{
			DataSource source = data == null ? null : data.DataSource;
			selector.Enabled = data != null;
			selector.ApplySourceType(source == null ? null : source.GetType());
			OptionGroupBase next = source == null ? null : GetPage(source.GetType());
			using (new App.Forms.Wrappers.LayoutSuspender(this, layoutPanel, pagePanel))
			{
				if (page != next)
				{
					pagePanel.Controls.Clear();
					if (next != null)
					{
						pagePanel.Controls.Add(next);
					}
					page = next;
				}
				if (page != null)
				{
					page.Source = source;
				}
			}
			ShowColumns();
		}

		/// <summary>
		/// Lists the names of the columns the source's records have; a source that cannot be read
		/// lists none.
		/// </summary>
		private void ShowColumns()
		{
			columnsList.BeginUpdate();
			columnsList.Items.Clear();
			DataSource source = data == null ? null : data.DataSource;
			if (source != null)
			{
				try
				{
					foreach (FieldInfo field in source.Fields)
					{
						columnsList.Items.Add(field.Name);
					}
				}
				catch (Exception)
				{
				}
			}
			columnsList.EndUpdate();
		}

		private OptionGroupBase GetPage(Type sourceType)
		{
			OptionGroupBase result;
			if (!pages.TryGetValue(sourceType, out result))
			{
				if (sourceType == typeof(CSVDataSource))
				{
					result = new CsvSourceHostPage();
				}
				else if (sourceType == typeof(XLSDataSource))
				{
					result = new XlsSourceHostPage();
				}
				else if (sourceType == typeof(MDBDataSource))
				{
					result = new MdbSourcePage();
				}
				else if (sourceType == typeof(OleDbDataSource))
				{
					result = new OleDbSourcePage();
				}
				if (result != null)
				{
					result.Dock = DockStyle.Top;
					result.Changed += new EventHandler(OnPageChanged);
				}
				pages[sourceType] = result;
			}
			return result;
		}

		/// <summary>
		/// A kind other than the node's gives the node a new source of that kind.
		/// </summary>
		private void OnSourceTypeSelected(object sender, App.Exporting.Events.ExporterChangedEventArgs e)
		{
			if (data == null || e.SourceType == null)
			{
				return;
			}
			if (data.DataSource != null && data.DataSource.GetType() == e.SourceType)
			{
				return;
			}
			OptionGroupBase next = GetPage(e.SourceType);
			SourceSettings settings = next == null ? null : next.CreateSourceSettings();
			data.DataSource = settings != null ? settings.CreateDataSource() : (DataSource)Activator.CreateInstance(e.SourceType);
			ShowSource();
			OnChanged();
		}

		private void OnPageChanged(object sender, EventArgs e)
		{
			ShowColumns();
			OnChanged();
		}
	}
}
