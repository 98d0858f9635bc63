using System;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class TableSourcePage
	{
		private App.Forms.Editors.ExpressionBinder queryBinder;

		/// <summary>
		/// Shows <paramref name="source"/>: its table or its query, as its QueryMethod says. The
		/// controls are empty and disabled for a null source.
		/// </summary>
		internal void SetDataSource(IDbDataSource source)
		{
			dataSource = source;
			tableNames = null;
			tableComboBox.Items.Clear();
			Enabled = source != null;
			if (source == null)
			{
				queryBinder.Expression = null;
				return;
			}
			queryBinder.Expression = source.Command;
			tableRadioButton.Checked = source.QueryMethod == QueryMethod.Table;
			queryRadioButton.Checked = source.QueryMethod == QueryMethod.Query;
			UpdateQueryMethod();
		}

		/// <summary>
		/// Runs after the binder wrote the query, so listeners see the new command.
		/// </summary>
		private void OnQueryClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnChanged();
		}

		private void InitializeComponent()
		{
			this.layoutPanel = new TableLayoutPanel();
			this.panel = new Panel();
			this.tableRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.queryRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tablePanel = new FlowLayoutPanel();
			this.tableLabel = App.Support.LayoutHelper.CreateLabel("tableLabel", "Table:");
			this.tableComboBox = new App.Forms.Options.DefaultComboBox();
			this.refreshButton = new App.Forms.Options.ActionButton();
			this.queryPanel = new FlowLayoutPanel();
			this.queryLabel = App.Support.LayoutHelper.CreateLabel("queryLabel", "SQL:");
			this.queryEditor = new App.Forms.Editors.CaptionEditor();
			this.buttonPanel = new FlowLayoutPanel();
			this.label = new Label();
			this.optionsButton = new App.Forms.Options.ActionButton();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			// The two radio-style boxes share one parent, so checking one clears the other.
			this.tableRadioButton.AutoSize = true;
			this.tableRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.tableRadioButton.Location = new System.Drawing.Point(3, 3);
			this.tableRadioButton.Name = "tableRadioButton";
			this.tableRadioButton.TabIndex = 0;
			this.tableRadioButton.Text = "Table";
			this.tableRadioButton.CheckedChanged += new EventHandler(OnTableRadioCheckedChanged);
			this.queryRadioButton.AutoSize = true;
			this.queryRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.queryRadioButton.Location = new System.Drawing.Point(120, 3);
			this.queryRadioButton.Name = "queryRadioButton";
			this.queryRadioButton.TabIndex = 1;
			this.queryRadioButton.Text = "SQL query";
			this.queryRadioButton.CheckedChanged += new EventHandler(OnQueryRadioCheckedChanged);
			this.panel.Controls.Add(this.tableRadioButton);
			this.panel.Controls.Add(this.queryRadioButton);
			this.panel.Dock = DockStyle.Fill;
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(360, 26);
			this.panel.TabIndex = 0;
			this.tableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tableComboBox.Name = "tableComboBox";
			this.tableComboBox.Size = new System.Drawing.Size(200, 21);
			this.tableComboBox.TabIndex = 2;
			this.tableComboBox.DropDown += new EventHandler(OnTableDropDown);
			this.tableComboBox.SelectionChangeCommitted += new EventHandler(OnTableSelected);
			this.refreshButton.AutoSize = true;
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.TabIndex = 3;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.Click += new EventHandler(OnRefreshClick);
			this.tablePanel.AutoSize = true;
			this.tablePanel.Controls.Add(this.tableLabel);
			this.tablePanel.Controls.Add(this.tableComboBox);
			this.tablePanel.Controls.Add(this.refreshButton);
			this.tablePanel.Dock = DockStyle.Fill;
			this.tablePanel.Name = "tablePanel";
			this.queryEditor.Name = "queryEditor";
			this.queryEditor.Size = new System.Drawing.Size(300, 20);
			this.queryEditor.TabIndex = 4;
			this.queryEditor.TextChanged += new EventHandler(OnQueryTextChanged);
			this.queryPanel.AutoSize = true;
			this.queryPanel.Controls.Add(this.queryLabel);
			this.queryPanel.Controls.Add(this.queryEditor);
			this.queryPanel.Dock = DockStyle.Fill;
			this.queryPanel.Name = "queryPanel";
			this.label.AutoSize = true;
			this.label.Margin = new Padding(3, 7, 3, 0);
			this.label.Name = "label";
			this.optionsButton.AutoSize = true;
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.TabIndex = 5;
			this.optionsButton.Text = "Properties...";
			// The properties button is the page's content action: the host page opens the
			// properties dialog on ContentChanged.
			this.optionsButton.Click += new EventHandler(OnContentChanged);
			this.buttonPanel.AutoSize = true;
			this.buttonPanel.Controls.Add(this.label);
			this.buttonPanel.Controls.Add(this.optionsButton);
			this.buttonPanel.Dock = DockStyle.Fill;
			this.buttonPanel.Name = "buttonPanel";
			this.layoutPanel.AutoSize = true;
			this.layoutPanel.ColumnCount = 1;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.layoutPanel.Controls.Add(this.panel, 0, 0);
			this.layoutPanel.Controls.Add(this.tablePanel, 0, 1);
			this.layoutPanel.Controls.Add(this.queryPanel, 0, 2);
			this.layoutPanel.Controls.Add(this.buttonPanel, 0, 3);
			this.layoutPanel.Dock = DockStyle.Top;
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 4;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.layoutPanel.Size = new System.Drawing.Size(366, 130);
			this.Controls.Add(this.layoutPanel);
			this.Name = "TableSourcePage";
			this.Size = new System.Drawing.Size(366, 136);
			this.queryBinder = new App.Forms.Editors.ExpressionBinder(this.queryEditor);
			this.queryEditor.Closing += new System.ComponentModel.CancelEventHandler(OnQueryClosing);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
