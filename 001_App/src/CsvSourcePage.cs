/*
 * Edits the file and header-row options of a CSV data source and notifies observers through
 * OnChanged. Its IsReadOnly state, which the host page uses as its completeness test, comes from
 * the file editor.
 */
using System; using System.Collections.Generic; using System.Text; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class CsvSourcePage : App.Controls.ObservableControl
	{
		private CSVDataSource dataSource;

		private App.Editors.MenuEditorBase fileEditor;

		private DevComponents.DotNetBar.Controls.CheckBoxX headerCheckBox;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;
	
		private System.Windows.Forms.FlowLayoutPanel headerPanel;

		private System.Windows.Forms.Label fileLabel;

		private System.ComponentModel.Container components;

		public CsvSourcePage()
		{
			InitializeComponent();
		}
		public override bool IsReadOnly
		{
			get
			{
				return fileEditor.IsReadOnly;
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

		private void OnHeaderCheckedChanged(object sender, System.EventArgs e)
		{
			// The header flag is written only when it differs from the box, so a box that already
			// matches leaves the source untouched; observers are notified in either case.
			if (this.dataSource.Header != headerCheckBox.Checked)
			{
				this.dataSource.Header = headerCheckBox.Checked;
			}
			OnChanged();
		}

		private void OnFileChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
