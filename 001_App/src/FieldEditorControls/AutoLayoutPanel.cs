/*
 * A user control holding a caption label and a caption editor in a table. On each layout pass the
 * base layout runs first, then LayoutHelper.AdjustSize is given this control and the table.
 */
using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;

namespace FieldEditorControls
{
	public sealed partial class AutoLayoutPanel : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private CaptionEditor captionEditor;
		private CaptionLabel captionLabel;
		private TableLayoutPanel table;

		public AutoLayoutPanel()
		{
			InitializeComponent();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutHelper.AdjustSize(this, table);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when it has been set; base cleanup runs either way.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
