using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
	partial class ParagraphPanel
	{
		/// <summary>
		/// Takes the field; the panel shows only while its paragraph settings apply.
		/// </summary>
		internal void SetField(StandardField value)
		{
			this.field = value;
			this.Visible = IsParagraphVisible();
		}

		/// <summary>
		/// The same as <see cref="SetField"/>.
		/// </summary>
		internal void LoadField(StandardField value)
		{
			SetField(value);
		}

		/// <summary>
		/// The same as <see cref="SetField"/>.
		/// </summary>
		internal void SelectionChanged(StandardField value)
		{
			SetField(value);
		}

		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.firstLabel = new CaptionLabel();
			this.firstEditor = new CaptionEditor();
			this.secondLabel = new CaptionLabel();
			this.secondEditor = new CaptionEditor();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new ColumnStyle());
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.table.Controls.Add(this.firstLabel, 0, 0);
			this.table.Controls.Add(this.firstEditor, 1, 0);
			this.table.Controls.Add(this.secondLabel, 0, 1);
			this.table.Controls.Add(this.secondEditor, 1, 1);
			this.table.Dock = DockStyle.Top;
			this.table.Name = "table";
			this.table.RowCount = 2;
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.Size = new System.Drawing.Size(360, 52);
			this.table.TabIndex = 0;
			// 
			// firstLabel
			// 
			this.firstLabel.Name = "firstLabel";
			this.firstLabel.TabIndex = 0;
			// 
			// firstEditor
			// 
			this.firstEditor.Dock = DockStyle.Fill;
			this.firstEditor.IsReadOnly = true;
			this.firstEditor.Name = "firstEditor";
			this.firstEditor.TabIndex = 1;
			// 
			// secondLabel
			// 
			this.secondLabel.Name = "secondLabel";
			this.secondLabel.TabIndex = 2;
			// 
			// secondEditor
			// 
			this.secondEditor.Dock = DockStyle.Fill;
			this.secondEditor.IsReadOnly = true;
			this.secondEditor.Name = "secondEditor";
			this.secondEditor.TabIndex = 3;
			// 
			// ParagraphPanel
			// 
			this.Controls.Add(this.table);
			this.Name = "ParagraphPanel";
			this.Size = new System.Drawing.Size(360, 52);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
