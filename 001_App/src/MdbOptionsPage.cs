/*
 * Edits the database file option of an MDB data source. Its IsReadOnly state comes from the file
 * editor, and a file change notifies observers through OnChanged so that MdbSourcePage can recheck
 * whether it is complete.
 */
using System; using System.Collections.Generic; using System.Text; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class MdbOptionsPage : App.Controls.ObservableControl
	{
		private MDBDataSource dataSource;

		private App.Editors.MenuEditorBase fileEditor;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		private System.Windows.Forms.FlowLayoutPanel filePanel;

		private System.Windows.Forms.Label fileLabel;
		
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
			// After the base layout runs, this control and its layout panel are passed to
			// LayoutHelper.FitToContent.
			App.Support.LayoutHelper.FitToContent(this, layoutPanel);
		}

		private void OnFileChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
