/*
 * Binds two check boxes to the DocumentPreserveBehavior flags of a TemplateNode. Assigning Node
 * copies the node's OriginalDocumentNames and ModifiedDocumentNames bits into the boxes. After
 * that, each box's CheckedChanged handler sets or clears only its own bit on the node. Because the
 * two bits are independent, both boxes can be checked, or both cleared, at the same time. Node
 * must be assigned before either box changes, since the handlers use it directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using App.Forms.Options;
using App.Resources;
using App.Support;
using GarbeNo.PDFMergician.Core;
using DevComponents.DotNetBar;

namespace App.Exporting.Events
{
	/// <summary>
	/// Lets the user choose how a template node preserves document names.
	/// </summary>
	public class PreserveBehaviorPanel : UserControl
	{
		/// <summary>
		/// The node being edited, which is null until Node is set. Both handlers read and write its
		/// DocumentPreserveBehavior directly.
		/// </summary>
		private TemplateNode service;
		private System.ComponentModel.IContainer components;

		private BorderCheckBox preserveDocBehaviorBtnNone;
		private BorderCheckBox preserveDocBehaviorBtnOriginal;
		private TableLayoutPanel preserveDocBehavoirPanel;
		private SuperTooltip superTooltip1;

		/// <summary>
		/// Creates the panel.
		/// </summary>
		public PreserveBehaviorPanel()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}

		#region Public Properties
		/// <summary>
		/// TemplateNode that the panel will modify.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TemplateNode Node
		{
			get
			{
				return service;
			}
			set
			{
				service = value;

				// A null node leaves the boxes showing whatever state they already had.
				if (service != null)
				{
					// Setting Checked fires the handlers, which write the same bit back, so the
					// node ends unchanged. For example, a node with only OriginalDocumentNames
					// checks this box and clears the other.
					this.preserveDocBehaviorBtnOriginal.Checked = (service.DocumentPreserveBehavior & DocumentPreserveBehavior.OriginalDocumentNames) != DocumentPreserveBehavior.None;
					this.preserveDocBehaviorBtnNone.Checked = (service.DocumentPreserveBehavior & DocumentPreserveBehavior.ModifiedDocumentNames) != DocumentPreserveBehavior.None;
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutHelper.Layout(this, this.preserveDocBehavoirPanel);
		}
		#endregion

		#region Private Event Handlers
		/// <summary>
		/// Sets or clears the original document names flag.
		/// </summary>
		private void OnPreserveDocBehaviorBtnOriginalChanged(object sender, EventArgs e)
		{
			if(this.preserveDocBehaviorBtnOriginal.Checked == true)
			{
				// OR adds only this bit, so a ModifiedDocumentNames bit set by the other box is
				// kept.
				this.service.DocumentPreserveBehavior |= DocumentPreserveBehavior.OriginalDocumentNames;
			}
			else
			{
				// AND with the complement clears only this bit and leaves the others as they are.
				this.service.DocumentPreserveBehavior &= ~DocumentPreserveBehavior.OriginalDocumentNames;
			}
		}

		/// <summary>
		/// Despite the None in the box's name, this handler drives ModifiedDocumentNames, not
		/// DocumentPreserveBehavior.None.
		/// </summary>
		private void OnPreserveDocBehaviorBtNoneChanged(object sender, EventArgs e)
		{
			if(this.preserveDocBehaviorBtnNone.Checked == true)
			{
				this.service.DocumentPreserveBehavior |= DocumentPreserveBehavior.ModifiedDocumentNames;
			}
			else
			{
				this.service.DocumentPreserveBehavior &= ~DocumentPreserveBehavior.ModifiedDocumentNames;
			}
		}
		#endregion

		#region Components Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not during finalization.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.preserveDocBehaviorBtnOriginal = new BorderCheckBox();
			this.preserveDocBehaviorBtnNone = new BorderCheckBox();
			this.preserveDocBehavoirPanel = new System.Windows.Forms.TableLayoutPanel();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.preserveDocBehavoirPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// preserveDocBehaviorBtnOriginal
			// 
			this.preserveDocBehaviorBtnOriginal.AutoSize = true;
			this.preserveDocBehaviorBtnOriginal.Location = new System.Drawing.Point(3, 3);
			this.preserveDocBehaviorBtnOriginal.Name = StringDecoder3.Decode(2041806089);
			this.preserveDocBehaviorBtnOriginal.Size = new System.Drawing.Size(155, 15);
			this.superTooltip1.SetSuperTooltip(this.preserveDocBehaviorBtnOriginal, new DevComponents.DotNetBar.SuperTooltipInfo("Original file name", "This merge service redefines the document names. By selecting this option the" +
    " original document name is used instead.\n\nExample:\nExtracting pages 2 - 5 from" +
    " \"Source.pdf\" will result in a document named Source.pdf, instead of Document" +
    " 1.", "PreserveOriginalDocumentName.gif", null, null, DevComponents.DotNetBar.eTooltipColor.Default));
			this.preserveDocBehaviorBtnOriginal.TabIndex = 0;
			this.preserveDocBehaviorBtnOriginal.Text = "R&etain previous file name";
			this.preserveDocBehaviorBtnOriginal.CheckedChanged += new System.EventHandler(this.OnPreserveDocBehaviorBtnOriginalChanged);
			// 
			// preserveDocBehaviorBtnNone
			// 
			this.preserveDocBehaviorBtnNone.AutoSize = true;
			this.preserveDocBehaviorBtnNone.Location = new System.Drawing.Point(3, 24);
			this.preserveDocBehaviorBtnNone.Name = StringDecryptor.DecodeString(2041806086);
			this.preserveDocBehaviorBtnNone.Size = new System.Drawing.Size(197, 15);
			this.superTooltip1.SetSuperTooltip(this.preserveDocBehaviorBtnNone, new DevComponents.DotNetBar.SuperTooltipInfo("Modified file name", "This merge service redefines the document names. By selecting this option th" +
    "e document name is modified to a generic file name.\n\nExample:\nExtracting pages" +
    " 2 - 5 from \"Source.pdf\" will result in a document named Document 1.", "PreserveMergeDocumentName.gif", null, null, DevComponents.DotNetBar.eTooltipColor.Default));
			this.preserveDocBehaviorBtnNone.TabIndex = 1;
			this.preserveDocBehaviorBtnNone.Text = "&Modify file name";
			this.preserveDocBehaviorBtnNone.CheckedChanged += new System.EventHandler(this.OnPreserveDocBehaviorBtNoneChanged);
			// 
			// preserveDocBehavoirPanel
			// 
			this.preserveDocBehavoirPanel.AutoSize = true;
			this.preserveDocBehavoirPanel.ColumnCount = 1;
			this.preserveDocBehavoirPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.preserveDocBehavoirPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.preserveDocBehavoirPanel.Controls.Add(this.preserveDocBehaviorBtnOriginal, 0, 0);
			this.preserveDocBehavoirPanel.Controls.Add(this.preserveDocBehaviorBtnNone, 0, 1);
			this.preserveDocBehavoirPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.preserveDocBehavoirPanel.Location = new System.Drawing.Point(0, 0);
			this.preserveDocBehavoirPanel.Name = "preserveDocBehavoirPanel";
			this.preserveDocBehavoirPanel.RowCount = 2;
			this.preserveDocBehavoirPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.preserveDocBehavoirPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.preserveDocBehavoirPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.preserveDocBehavoirPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.preserveDocBehavoirPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.preserveDocBehavoirPanel.Size = new System.Drawing.Size(271, 42);
			this.preserveDocBehavoirPanel.TabIndex = 0;
			// 
			// superTooltip1
			// 
			this.superTooltip1.LicenseKey = "YOUR-LICENSE-KEY";
			// 
			// PreserveBehaviorPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.preserveDocBehavoirPanel);
			this.Name = "PreServiceManipulatorBase";
			this.Size = new System.Drawing.Size(271, 109);
			this.preserveDocBehavoirPanel.ResumeLayout(false);
			this.preserveDocBehavoirPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
