/*
 * Lets the user read from either a named table or a query of an IDbDataSource. The radio buttons
 * switch the source's QueryMethod, and UpdateQueryMethod shows the controls for that mode. Table
 * names are fetched from the source each time the drop-down opens or Refresh is clicked. Every
 * edit calls OnChanged, and ContentChanged is raised separately through OnContentChanged.
 */
using System; using System.Collections.Generic; using System.Data; using System.Text; using System.Windows.Forms; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class TableSourcePage : App.Controls.ObservableControl
	{
		private System.EventHandler contentChanged;

		private DevComponents.DotNetBar.Controls.CheckBoxX tableRadioButton;
		
		private App.Forms.Options.DefaultComboBox tableComboBox;

		private App.Forms.Editors.CaptionEditor queryEditor;

		private DevComponents.DotNetBar.Controls.CheckBoxX queryRadioButton;

		private App.Forms.Options.ActionButton optionsButton;

		private App.Forms.Options.ActionButton refreshButton;

		private GarbeNo.PDFMergician.Core.IDbDataSource dataSource;
		
		/// <summary>
		/// Holds the last list returned by GetTables, or null after a refresh or when the source
		/// returned none.
		/// </summary>
		private string[] tableNames;
		
		private System.Windows.Forms.Panel panel;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;
	
		private System.Windows.Forms.FlowLayoutPanel queryPanel;

		private System.Windows.Forms.Label queryLabel;

		private System.Windows.Forms.FlowLayoutPanel tablePanel;

		private System.Windows.Forms.Label tableLabel;

		private System.Windows.Forms.FlowLayoutPanel buttonPanel;
		
		private System.Windows.Forms.Label label;

		private System.ComponentModel.Container components;

		public TableSourcePage()
		{
			InitializeComponent();
		}

		public event System.EventHandler ContentChanged
		{
			add
			{
				this.contentChanged += value;
			}
			remove
			{
				this.contentChanged -= value;
			}
		}
		public override bool IsReadOnly
		{
			get
			{
				// This always returns true, so host pages that combine it with another page's
				// IsReadOnly depend only on that other page.
				return true;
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
		internal string[] GetTableNames()
		{
			return dataSource.GetTables();
		}
		private void LoadTables()
		{
			// The list is cleared before the fetch, so a failed or null fetch leaves it empty.
			tableComboBox.Items.Clear();
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				tableNames = GetTableNames();
				if (tableNames != null)
				{
					tableComboBox.Items.AddRange(tableNames);
				}
			}
			catch (System.Exception e)
			{
				// A failure is shown as a warning with the exception message appended, and is not
				// passed on to the caller.
				System.Windows.Forms.MessageBox.Show(App.Resources.StringTable2.GetString(2041806195) + e.Message, App.Resources.StringDecoder3.Decode(2041806198),
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			finally
			{
				// The cursor is set to the arrow whether or not the fetch succeeded, not back to
				// whatever it was before.
				this.Cursor = System.Windows.Forms.Cursors.Arrow;
			}
		}
		private void OnTableDropDown(object sender, System.EventArgs e)
		{
			LoadTables();
		}

		private void OnTableSelected(object sender, System.EventArgs e)
		{
			if (tableComboBox.SelectedItem != null)
			{
				// The name is trimmed, and only a non-empty result replaces dataSource.Table; for
				// example " Orders " is stored as "Orders", while a blank entry keeps the old
				// table. OnChanged runs either way.
				string table = tableComboBox.SelectedItem.ToString().Trim();
				if (0 < table.Length)
				{
					dataSource.Table = table;
				}
			}
			OnChanged();
		}
		private void UpdateQueryMethod()
		{
			// Both flags can be false if QueryMethod has a value other than Table or Query, which
			// hides both input areas.
			bool tableMode = (dataSource.QueryMethod == QueryMethod.Table);
			bool queryMode = (dataSource.QueryMethod == QueryMethod.Query);
			using (App.Forms.Wrappers.LayoutSuspender suspender = new App.Forms.Wrappers.LayoutSuspender(this, layoutPanel))
			{
				tablePanel.Visible = tableMode;
				tableComboBox.Visible = tableMode;
				queryPanel.Visible = queryMode;
				queryEditor.Visible = queryMode;
				refreshButton.Visible = tableMode;
				optionsButton.Visible = true;
				if (tableMode && dataSource.Table != null)
				{
					// Items.Add returns the index of the new item, so the stored table name is
					// added and selected in one step.
					tableComboBox.SelectedIndex = tableComboBox.Items.Add(dataSource.Table);
				}
			}
		}

		private void OnTableRadioCheckedChanged(object sender, System.EventArgs e)
		{
			// Only the button that becomes checked acts, and only when the mode actually changes,
			// so the unchecking of the other radio button does not rerun UpdateQueryMethod.
			if (tableRadioButton.Checked && dataSource.QueryMethod != QueryMethod.Table)
			{
				dataSource.QueryMethod = QueryMethod.Table;
				UpdateQueryMethod();
			}
			OnChanged();
		}

		private void OnQueryRadioCheckedChanged(object sender, System.EventArgs e)
		{
			if (queryRadioButton.Checked && dataSource.QueryMethod != QueryMethod.Query)
			{
				dataSource.QueryMethod = QueryMethod.Query;
				UpdateQueryMethod();
			}
			OnChanged();
		}

		private void OnContentChanged(object sender, System.EventArgs e)
		{
			if (this.contentChanged != null)
			{
				// The original sender is passed on rather than this page.
				this.contentChanged(sender, e);
			}
		}
		private void OnRefreshClick(object sender, System.EventArgs e)
		{
			tableNames = null;
			LoadTables();
			// FindString matches the first item that begins with the text, ignoring case, and
			// returns -1 when none does; in that case the selection is left as it is.
			int index = tableComboBox.FindString(dataSource.Table);
			if (-1 != index)
			{
				this.tableComboBox.SelectedIndex = index;
			}
		}

		private void OnQueryTextChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
