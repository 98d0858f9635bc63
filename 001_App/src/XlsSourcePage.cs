/*
 * Edits the file and header-row options of a spreadsheet data source and notifies observers
 * through OnChanged. Its IsReadOnly state, which XlsSourceHostPage uses as its completeness test,
 * comes from the file editor.
 */
using System; using System.Collections.Generic; using System.Text; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class XlsSourcePage : App.Controls.ObservableControl
	{
		private System.Windows.Forms.Label fileLabel;

		private DevComponents.DotNetBar.Controls.CheckBoxX headerCheckBox;

		private App.Editors.MenuEditorBase fileEditor;

		private GarbeNo.PDFMergician.Core.XLSDataSource dataSource;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private System.Windows.Forms.FlowLayoutPanel headerPanel;

		private System.ComponentModel.Container components;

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
			if (dataSource.Header != headerCheckBox.Checked)
			{
				dataSource.Header = headerCheckBox.Checked;
			}
			OnChanged();
		}

		private void OnFileChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
