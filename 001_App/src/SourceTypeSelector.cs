/*
 * Lists three data source types in a drop-down-only combo box, in the order spreadsheet, MDB, CSV,
 * and raises SelectionChanged with the Type of the picked item. SelectType moves the selection
 * from code, and the same change handler reports that selection too.
 */
using System; using System.Collections.Generic; using System.Text; using GarbeNo.PDFMergician.Core; using App.Forms.Options;namespace DataSourceControls{
	public class SourceTypeSelector : SourceSelectorBase
	{
		private DefaultComboBox dataSourceComboBox;

		private System.ComponentModel.Container components;

		public SourceTypeSelector()
		{
			InitializeComponent();
			this.dataSourceComboBox.Items.Add(new SourceTypeItem(App.Resources.StringTable.GetString(2041806182), typeof(XLSDataSource)));
			this.dataSourceComboBox.Items.Add(new SourceTypeItem(App.Resources.StringTable.GetString(2041806177), typeof(MDBDataSource)));
			this.dataSourceComboBox.Items.Add(new SourceTypeItem(App.Resources.StringTable.GetString(2041806176), typeof(CSVDataSource)));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.dataSourceComboBox = new DefaultComboBox();
			this.SuspendLayout();
			this.dataSourceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dataSourceComboBox.ItemHeight = 13;
			this.dataSourceComboBox.Location = new System.Drawing.Point(8, 8);
			this.dataSourceComboBox.Name = App.Resources.StringDecryptor.DecodeString(2041806181);
			this.dataSourceComboBox.Size = new System.Drawing.Size(472, 21);
			this.dataSourceComboBox.TabIndex = 5;
			this.dataSourceComboBox.SelectedIndexChanged += new System.EventHandler(OnSelectedIndexChanged);
			this.Controls.Add(this.dataSourceComboBox);
			this.Name = App.Resources.StringTable.GetString(2041806183);
			this.Size = new System.Drawing.Size(488, 40);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Sets the selected item in the combo box.
		/// The argument can be one of the following types: XLSDataSource, MDBDataSource and CSVDataSource.
		/// </summary>
		public void SelectType(System.Type sourceType)
		{
			object selected = null;
			// Items are compared by Type identity and the first match wins.
			foreach (SourceTypeItem item in this.dataSourceComboBox.Items)
			{
				if (item.GetSourceType() == sourceType)
				{
					selected = item;
					break;
				}
			}
			// When nothing matches, selected stays null, which clears the combo box selection.
			this.dataSourceComboBox.SelectedItem = selected;
		}
		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selection is null once it has been cleared, so no event is raised in that case.
			SourceTypeItem item = this.dataSourceComboBox.SelectedItem as SourceTypeItem;
			if (item != null)
			{
				RaiseSourceSelected(item.GetSourceType());
			}
		}
		/// <summary>
		/// Combo box item pairing a caption with a source type; ToString provides the text the
		/// combo box shows.
		/// </summary>
		private class SourceTypeItem
		{
			private readonly string caption;
			private readonly System.Type sourceType;

			public SourceTypeItem(string caption, System.Type sourceType)
			{
				this.caption = caption;
				this.sourceType = sourceType;
			}
			public System.Type GetSourceType()
			{
				return sourceType;
			}
			public override string ToString()
			{
				return this.caption;
			}
		}
	}
}
