/*
 * A BarcodeEditor subclass that adds nothing of its own: InitializeComponent only sets its Name
 * from a resource string table, and all behavior comes from the base class.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Data; using System.Drawing; using System.Text; using System.Windows.Forms;namespace App.Editors{
	public class EmptyPageTwo : BarcodeEditor
	{
		private IContainer components;

		public EmptyPageTwo()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = App.Resources.StringTable4.GetString(2041806242);
			this.ResumeLayout(false);
		}
	}
}
