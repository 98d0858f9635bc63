/*
 * A user control with a header label, six caption labels and seven caption editors in one table.
 * After the base layout it hands this control and its table to LayoutHelper.AdjustSize, as the
 * other panels do.
 */
using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;

namespace FieldEditorControls
{
	public sealed partial class GridPanel : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label headerLabel;
		private CaptionLabel label1;
		private CaptionEditor editor1;
		private CaptionLabel label2;
		private CaptionEditor editor2;
		private CaptionLabel label3;
		private CaptionEditor editor3;
		private CaptionEditor editor4;
		private CaptionLabel label4;
		private CaptionEditor editor5;
		private CaptionLabel label5;
		private CaptionEditor editor6;
		private TableLayoutPanel table;
		private CaptionLabel label6;
		private CaptionEditor editor7;

		public GridPanel()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Called after base.OnLayout so the table has already been laid out when the sizes are
			// adjusted.
			LayoutHelper.AdjustSize(this, table);
		}
	}
}
