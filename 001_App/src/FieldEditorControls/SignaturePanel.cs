/*
 * A signature editing panel that takes a merge node and keeps it only when it is a Signature. It
 * hands the signature to each child editor while layout of the panel and its table is held off.
 * Once the children are bound, it shows or hides labels and the alignment editor according to what
 * each child reports as available.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditors;

using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
	public sealed partial class SignaturePanel : MergeNodeControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private FlattenFieldEditor flattenEditor;
		private FieldLabel flattenLabel;
		private GridPanel gridPanel;
		private FieldLabel gridLabel;
		private FieldLabel hiddenLabel;
		private AlignmentEditor alignmentEditor;
		private FieldLabel orientationLabel;
		private OrientationSection orientationSection;
		private TableLayoutPanel table;
		private SignatureView signatureView;
		private FieldLabel radioLabel;
		private RadioPanel radioPanel;
		private FieldLabel dropdownLabel;
		private DropdownPanel dropdownPanel;
		private FieldLabel paragraphLabel;
		private ParagraphPanel paragraphPanel;
		private Signature signature;

		public SignaturePanel()
		{
			InitializeComponent();
			// Both labels start hidden; radioLabel is later set by UpdateVisibility, but
			// hiddenLabel is not.
			this.radioLabel.Visible = false;
			this.hiddenLabel.Visible = false;
 		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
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
			get{ return signature;}
			set
			{ 
				// A node that is not a Signature becomes null, and the child editors then receive
				// null.
				signature = value as Signature ;
				using (new LayoutSuspender(new Control[] { this, table }))
				{
					gridPanel.SetField(signature) ;
					flattenEditor.EditedField = signature ;
					signatureView.SetSignature(signature) ;
					paragraphPanel.SetField(signature) ;
					alignmentEditor.SetField(signature) ;
					orientationSection.SetField(signature) ;
					radioPanel.SetField(signature) ;
					// Must run after the SetField calls above, because checks such as
					// orientationSection.HasEditableField read the field just passed in.
					UpdateVisibility() ;
				}
			}
		}

		private void UpdateVisibility()
		{
			dropdownLabel.Visible = dropdownPanel.IsAvailable();
			radioLabel.Visible = radioPanel.IsAvailable();
			paragraphLabel.Visible = paragraphPanel.IsParagraphVisible();
			alignmentEditor.Visible = alignmentEditor.IsAvailable();
			orientationLabel.Visible = orientationSection.HasEditableField();
		} 

		private void OnPanelEvent(object sender, System.EventArgs e)
		{
		}
	}
}
