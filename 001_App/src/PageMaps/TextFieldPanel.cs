/*
 * The text field panel. Setting Node casts the node to a text box and binds it to the layout,
 * flatten, scroll, paragraph, alignment and text editors while layout of the panel and its table
 * is suspended. It then shows each section label according to what its editor reports.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GarbeNo.PDFMergician.Core;
using App.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditorControls;
using FieldEditors;
using TextBox = GarbeNo.PDFMergician.Core.TextBox;

namespace PageMaps
{
	public sealed partial class TextFieldPanel : MergeNodeControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private AutoLayoutPanel layoutPanel;
		private FieldLabel layoutLabel;
		private FlattenFieldEditor flattenEditor;
		private FieldLabel flattenLabel;
		private ScrollEditor scrollEditor;
		private FieldLabel scrollLabel;
		private FieldLabel alignmentLabel;
		private AlignmentEditor alignmentEditor;
		private FieldLabel textLabel;
		private TextFieldEditor textEditor;
		private TableLayoutPanel table;
		private FieldLabel dropdownLabel;
		private DropdownPanel dropdownPanel;
		private FieldLabel paragraphLabel;
		private ParagraphPanel paragraphPanel;
		private TextBox textBox;

		public TextFieldPanel()
		{
			InitializeComponent() ;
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

		[Browsable(false)]
		public override MergeNode Node
		{
			get{ return textBox;}
			set
			{ 		
				// The value must be a non-null TextBox, since IsFieldArrayField below is read from
				// the cast result.
				textBox = value as TextBox ;
				using (new LayoutSuspender(new Control[] { this, table }))
				{
					layoutPanel.SetField(textBox) ;
					flattenEditor.EditedField = textBox ;
					// The flatten label is hidden for fields that are part of a field array.
					flattenLabel.Visible = !textBox.IsFieldArrayField ;
					scrollEditor.Field = textBox ;
					paragraphPanel.SetField(textBox) ;
					alignmentEditor.SetField(textBox) ;
					textEditor.SetTextField(textBox) ;
					// Runs last so the availability checks see the text box bound above; for
					// example, HasEditableText reads the box given by SetTextField.
					UpdateVisibility() ;
				}
			}
		}

		private void UpdateVisibility()
		{
			dropdownLabel.Visible = dropdownPanel.IsAvailable();
			scrollLabel.Visible = scrollEditor.IsAvailable();
			paragraphLabel.Visible = paragraphPanel.IsParagraphVisible();
			alignmentLabel.Visible = alignmentEditor.IsAvailable();
			textLabel.Visible = textEditor.HasEditableText();
		}

		private void OnPanelEvent(object sender, System.EventArgs e)
		{
		}
	}
}
