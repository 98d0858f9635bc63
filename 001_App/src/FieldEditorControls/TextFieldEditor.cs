/*
 * A text field editor stacking paragraph format, orientation and value editors. SetTextField
 * passes one text box to all three. HasEditableText is true only for a bound box that has widgets
 * and does not use styles.
 */
using System.Windows.Forms;
using System.ComponentModel;
using GarbeNo.PDFMergician.Core;
using App.Forms.Editors;
using App.Resources;
using TextBox = GarbeNo.PDFMergician.Core.TextBox;

namespace FieldEditorControls
{
	public class TextFieldEditor : UserControl
	{
		private TextBox textBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ParagraphFormatEditor paragraphEditor;
		private OrientationEditor orientationEditor;
		private ValueEditor valueEditor;

		public TextFieldEditor()
		{
			InitializeComponent();
		}

		internal void SetTextField(TextBox textBox)
		{
			this.textBox = textBox;
			paragraphEditor.TextField = textBox;
			orientationEditor.SetField(textBox);
			valueEditor.Field = textBox;
		}

		internal bool HasEditableText()
		{
			return this.textBox != null && this.textBox.HasWidgets && !this.textBox.UseStyles;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Docking lays out controls from the back of the z-order, so adding paragraphEditor last
		/// places it at the top.
		/// </summary>
		private void InitializeComponent()
		{
			paragraphEditor = new ParagraphFormatEditor();
			orientationEditor = new OrientationEditor();
			valueEditor = new ValueEditor();
			this.SuspendLayout();
			// 
			// paragraphEditor
			// 
			paragraphEditor.AutoSize = true;
			paragraphEditor.Dock = DockStyle.Top;
			paragraphEditor.Location = new System.Drawing.Point(0, 0);
			paragraphEditor.Name = StringTable2.GetString(2041806197);
			paragraphEditor.Size = new System.Drawing.Size(522, 117);
			paragraphEditor.TabIndex = 0;
			// 
			// orientationEditor
			// 
			orientationEditor.AutoSize = true;
			orientationEditor.Dock = DockStyle.Top;
			orientationEditor.Location = new System.Drawing.Point(0, 117);
			orientationEditor.Name = StringTable3.GetString(664850638);
			orientationEditor.Size = new System.Drawing.Size(522, 40);
			orientationEditor.TabIndex = 1;
			// 
			// valueEditor
			// 
			valueEditor.AutoSize = true;
			valueEditor.Dock = DockStyle.Top;
			valueEditor.Location = new System.Drawing.Point(0, 157);
			valueEditor.Name = StringResolver.GetString(664850488);
			valueEditor.Size = new System.Drawing.Size(522, 101);
			valueEditor.TabIndex = 2;
			// 
			// TextFieldEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			this.Controls.Add(valueEditor);
			this.Controls.Add(orientationEditor);
			this.Controls.Add(paragraphEditor);
			this.Name = StringResolver.GetString(664850489);
			this.Size = new System.Drawing.Size(522, 390);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
