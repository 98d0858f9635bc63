/*
 * A user control with two caption label and editor pairs in a table, sized through LayoutHelper
 * after each layout pass. It reports whether its paragraph section should be shown for the current
 * field.
 */
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;

namespace FieldEditorControls
{
	public sealed partial class ParagraphPanel : UserControl
	{
		private StandardField field;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel table;
		private CaptionLabel firstLabel;
		private CaptionEditor firstEditor;
		private CaptionLabel secondLabel;
		private CaptionEditor secondEditor;

		public ParagraphPanel()
		{
			InitializeComponent();
		}

		internal bool IsParagraphVisible()
		{
			// With no field bound the answer is true, so the section shows by default; otherwise
			// the field's IsParagraph flag decides.
			return this.field == null || this.field.IsParagraph;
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
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
