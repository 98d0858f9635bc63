/*
 * A user control that edits a field's flatten flag, the Visible and VisibleOnPrint flags of its
 * first widget, and its read-only mode. Setting EditedField moves the Changed subscription from
 * the old field to the new one, loads the controls from the new field, and refreshes which
 * controls are enabled or shown. Later Changed events trigger the same refresh. The checkbox
 * handlers write back to the field: Flatten only when FlattenOptions is Custom, and the two
 * visibility boxes inverted onto the first widget.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

using DevComponents.DotNetBar.Controls;

using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Resources;

namespace FieldEditors
{
	public sealed class FlattenFieldEditor : UserControl
	{
		private System.ComponentModel.Container components;
		private Label mFlattenLabel;
		private CheckBoxX mFlattenCheckBox;
		private PictureBox mFlatPictureBox;
		private FlowLayoutPanel mFlattenPanel;
		private CheckBoxX mVisibleExCBx;
		private CheckBoxX mVisibleOnPrintExCBx;
		private ReadOnlyModeComboBox mReadOnlyModeList;
		private FlowLayoutPanel m_readOnlyPanel;
		private Label mReadOnlyLabel;
		private FlowLayoutPanel m_settingsPanel;
		private Label mSettingsLabel;
		private TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// The field being edited; while it is non-null this control is subscribed to its Changed
		/// event.
		/// </summary>
		private Field mNode;

		public FlattenFieldEditor()
		{
			InitializeComponent();
		}

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FlattenFieldEditor));
			this.mFlattenCheckBox = new CheckBoxX();
			this.mFlatPictureBox = new PictureBox();
			this.mFlattenPanel = new FlowLayoutPanel();
			this.mFlattenLabel = new Label();
			this.mVisibleExCBx = new CheckBoxX();
			this.mVisibleOnPrintExCBx = new CheckBoxX();
			this.mReadOnlyModeList = new ReadOnlyModeComboBox();
			this.m_readOnlyPanel = new FlowLayoutPanel();
			this.mReadOnlyLabel = new Label();
			this.m_settingsPanel = new FlowLayoutPanel();
			this.mSettingsLabel = new Label();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			((ISupportInitialize)(this.mFlatPictureBox)).BeginInit();
			this.mFlattenPanel.SuspendLayout();
			this.m_readOnlyPanel.SuspendLayout();
			this.m_settingsPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mFlattenCheckBox
			// 
			this.mFlattenCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.mFlattenCheckBox, 2);
			this.mFlattenCheckBox.Location = new System.Drawing.Point(3, 3);
			this.mFlattenCheckBox.Name = StringDecryptor.DecodeString(2041806227);
			this.mFlattenCheckBox.Size = new System.Drawing.Size(91, 15);
			this.mFlattenCheckBox.TabIndex = 1;
			this.mFlattenCheckBox.Text = StringTable.GetString(2041806219);
			this.mFlattenCheckBox.CheckedChanged += new EventHandler(this.mFlattenCheckBox_CheckedChanged);
			// 
			// mFlatPictureBox
			// 
			this.mFlatPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringDecoder2.DecodeString(2041806240))));
			this.mFlatPictureBox.Location = new System.Drawing.Point(3, 24);
			this.mFlatPictureBox.Name = StringDecryptor.DecodeString(2041806226);
			this.mFlatPictureBox.Size = new System.Drawing.Size(24, 24);
			this.mFlatPictureBox.TabIndex = 4;
			this.mFlatPictureBox.TabStop = false;
			// 
			// mFlattenPanel
			// 
			this.mFlattenPanel.AutoSize = true;
			this.mFlattenPanel.Controls.Add(this.mFlattenLabel);
			this.mFlattenPanel.Location = new System.Drawing.Point(30, 21);
			this.mFlattenPanel.Margin = new Padding(0);
			this.mFlattenPanel.Name = StringDecryptor.DecodeString(2041806221);
			this.mFlattenPanel.Size = new System.Drawing.Size(275, 26);
			this.mFlattenPanel.TabIndex = 5;
			// 
			// mFlattenLabel
			// 
			this.mFlattenLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.mFlattenLabel.AutoSize = true;
			this.mFlattenLabel.Location = new System.Drawing.Point(3, 0);
			this.mFlattenLabel.Name = StringDecoder3.Decode(2041806216);
			this.mFlattenLabel.Size = new System.Drawing.Size(269, 26);
			this.mFlattenLabel.TabIndex = 3;
			this.mFlattenLabel.Text = StringTable2.GetString(2041806226);
			// 
			// mVisibleExCBx
			// 
			this.mVisibleExCBx.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.mVisibleExCBx, 2);
			this.mVisibleExCBx.Location = new System.Drawing.Point(3, 113);
			this.mVisibleExCBx.Name = StringTable.GetString(2041806218);
			this.mVisibleExCBx.Size = new System.Drawing.Size(67, 15);
			this.mVisibleExCBx.TabIndex = 0;
			this.mVisibleExCBx.Text = StringDecryptor.DecodeString(2041806220);
			this.mVisibleExCBx.CheckedChanged += new EventHandler(this.mVisibleExCBx_CheckedChanged);
			// 
			// mVisibleOnPrintExCBx
			// 
			this.mVisibleOnPrintExCBx.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.mVisibleOnPrintExCBx, 2);
			this.mVisibleOnPrintExCBx.Location = new System.Drawing.Point(3, 134);
			this.mVisibleOnPrintExCBx.Name = StringDecoder2.DecodeString(2041806243);
			this.mVisibleOnPrintExCBx.Size = new System.Drawing.Size(107, 15);
			this.mVisibleOnPrintExCBx.TabIndex = 0;
			this.mVisibleOnPrintExCBx.Text = StringResolver.GetString(664850625);
			this.mVisibleOnPrintExCBx.CheckedChanged += new EventHandler(this.mVisibleOnPrintExCBx_CheckedChanged);
			// 
			// mReadOnlyModeList
			// 
			this.mReadOnlyModeList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.tableLayoutPanel1.SetColumnSpan(this.mReadOnlyModeList, 2);
			this.mReadOnlyModeList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.mReadOnlyModeList.FormattingEnabled = true;
			this.mReadOnlyModeList.Location = new System.Drawing.Point(3, 70);
			this.mReadOnlyModeList.Name = StringDecoder2.DecodeString(2041806242);
			this.mReadOnlyModeList.SelectedMode = ReadOnlyMode.NotReadOnly;
			this.mReadOnlyModeList.Size = new System.Drawing.Size(304, 21);
			this.mReadOnlyModeList.TabIndex = 0;
			this.mReadOnlyModeList.SelectedIndexChanged += new EventHandler(this.mReadOnlyModeList_SelectedValueChanged);
			// 
			// m_readOnlyPanel
			// 
			this.m_readOnlyPanel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.m_readOnlyPanel, 2);
			this.m_readOnlyPanel.Controls.Add(this.mReadOnlyLabel);
			this.m_readOnlyPanel.Location = new System.Drawing.Point(3, 54);
			this.m_readOnlyPanel.Margin = new Padding(3, 3, 3, 0);
			this.m_readOnlyPanel.Name = StringResolver.GetString(664850638);
			this.m_readOnlyPanel.Size = new System.Drawing.Size(64, 13);
			this.m_readOnlyPanel.TabIndex = 1;
			// 
			// mReadOnlyLabel
			// 
			this.mReadOnlyLabel.AutoSize = true;
			this.mReadOnlyLabel.Location = new System.Drawing.Point(3, 0);
			this.mReadOnlyLabel.Name = StringDecoder2.DecodeString(2041806237);
			this.mReadOnlyLabel.Size = new System.Drawing.Size(58, 13);
			this.mReadOnlyLabel.TabIndex = 0;
			this.mReadOnlyLabel.Text = StringResolver.GetString(664850639);
			// 
			// m_settingsPanel
			// 
			this.m_settingsPanel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.m_settingsPanel, 2);
			this.m_settingsPanel.Controls.Add(this.mSettingsLabel);
			this.m_settingsPanel.Location = new System.Drawing.Point(0, 97);
			this.m_settingsPanel.Margin = new Padding(0, 3, 0, 0);
			this.m_settingsPanel.Name = StringDecoder2.DecodeString(2041806236);
			this.m_settingsPanel.Size = new System.Drawing.Size(52, 13);
			this.m_settingsPanel.TabIndex = 0;
			// 
			// mSettingsLabel
			// 
			this.mSettingsLabel.AutoSize = true;
			this.mSettingsLabel.Location = new System.Drawing.Point(3, 0);
			this.mSettingsLabel.Name = StringResolver.GetString(664850636);
			this.mSettingsLabel.Size = new System.Drawing.Size(46, 13);
			this.mSettingsLabel.TabIndex = 0;
			this.mSettingsLabel.Text = StringDecoder2.DecodeString(2041806239);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.mVisibleOnPrintExCBx, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.mReadOnlyModeList, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.mVisibleExCBx, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.mFlattenPanel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_settingsPanel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.m_readOnlyPanel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.mFlatPictureBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.mFlattenCheckBox, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = StringTable4.GetString(2041806286);
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(310, 152);
			this.tableLayoutPanel1.TabIndex = 10;
			// 
			// FlattenFieldEditor
			// 
			this.AutoSize = true;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = StringDecoder.GetString(2041806222);
			this.Size = new System.Drawing.Size(310, 236);
			((ISupportInitialize)(this.mFlatPictureBox)).EndInit();
			this.mFlattenPanel.ResumeLayout(false);
			this.mFlattenPanel.PerformLayout();
			this.m_readOnlyPanel.ResumeLayout(false);
			this.m_readOnlyPanel.PerformLayout();
			this.m_settingsPanel.ResumeLayout(false);
			this.m_settingsPanel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		[Browsable(false)]
		public Field EditedField
		{
			get
			{
				return mNode;
			}
			set
			{
				// Assigning the same field again does nothing, so it is neither reloaded nor
				// subscribed twice.
				if (!ReferenceEquals(mNode, value))
				{
					if (mNode != null)
					{
						// Detaching first stops the old field from refreshing this control after
						// the switch.
						mNode.Changed -= OnItem_Changed;
					}

					// mNode is set before the checkboxes change, so CheckedChanged handlers fired
					// during loading write to the new field.
					mNode = value;
					using (new LayoutSuspender(new Control[] { this, tableLayoutPanel1 }))
					{
						if (mNode != null)
						{
							FlattenOptions options = mNode.FlattenOptions;
							// On and Off force the checkbox regardless of the stored Flatten. For
							// example, with Off the box shows unchecked, and the handler writes
							// nothing back because the mode is not Custom.
							switch (options)
							{
								case FlattenOptions.Custom:
									mFlattenCheckBox.Checked = mNode.Flatten;
									break;
								case FlattenOptions.On:
									mFlattenCheckBox.Checked = true;
									break;
								case FlattenOptions.Off:
									mFlattenCheckBox.Checked = false;
									break;
							}

							// Only the first widget is read. A field without widgets leaves both
							// boxes as they were, but UpdateVisibility hides them.
							if (mNode.HasWidgets)
							{
								Widget widget = mNode.Widgets[0];
								mVisibleExCBx.Checked = !widget.Visible;
								mVisibleOnPrintExCBx.Checked = !widget.VisibleOnPrint;
							}

							mReadOnlyModeList.SelectedMode = mNode.ReadOnlyMode;

							mNode.Changed += OnItem_Changed;
						}
						// Also runs when the new field is null, disabling the flatten row and
						// hiding the widget settings.
						UpdateVisibility();
					}
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			App.Support.LayoutHelper.AdjustLayout(this, tableLayoutPanel1);
		}

		#region OnItem_Changed

		/// <summary>
		/// Reacts to changes made elsewhere, such as a new FlattenOptions, by re-evaluating enabled
		/// and visible states within one layout pass.
		/// </summary>
		private void OnItem_Changed(object sender, EventArgs e)
		{
			using (new LayoutSuspender(new Control[] { this, tableLayoutPanel1 }))
			{
				UpdateVisibility();
			}
		}

		#endregion

		#region UpdateVisibility

		private void UpdateVisibility()
		{
			// Example: FlattenOptions On with widgets gives a checked but disabled flatten box and
			// greyed visibility boxes. Custom with the box unchecked enables them all.
			bool hasWidget = mNode != null && mNode.HasWidgets;

			bool checkedState = !mFlattenCheckBox.Checked;
			bool visibleState = !mFlattenCheckBox.Checked;

			bool enable = mNode != null &&
				mNode.FlattenOptions == FlattenOptions.Custom;

			mFlattenCheckBox.Enabled = enable;
			mFlatPictureBox.Enabled = enable;
			mFlattenPanel.Enabled = enable;

			m_settingsPanel.Visible = hasWidget;
			mVisibleExCBx.Visible = hasWidget;
			mVisibleOnPrintExCBx.Visible = hasWidget;


			m_settingsPanel.Enabled = checkedState;
			mVisibleExCBx.Enabled = checkedState;
			mVisibleOnPrintExCBx.Enabled = checkedState;


			m_readOnlyPanel.Visible = visibleState;
			mReadOnlyModeList.Visible = visibleState;
			mReadOnlyModeList.Enabled = visibleState;

		    m_readOnlyPanel.Visible = false;
		    mReadOnlyModeList.Visible = false;
		}

		#endregion

		#region mFlattenCheckBox_CheckedChanged

		/// <summary>
		/// Outside Custom mode the checkbox only mirrors the forced value, so nothing is stored.
		/// </summary>
		private void mFlattenCheckBox_CheckedChanged(object sender, EventArgs e)
	    {
	        if (mNode != null && mNode.FlattenOptions == FlattenOptions.Custom)
	        {
	            mNode.Flatten = mFlattenCheckBox.Checked;
	        }
	    }

		#endregion

		#region mVisibleExCBx_CheckedChanged

		private void mVisibleExCBx_CheckedChanged(object sender, EventArgs e)
		{
			if (mNode != null && mNode.HasWidgets)
			{
				Widget widget = mNode.Widgets[0];
				// The box is phrased inversely: checked means the widget is hidden.
				widget.Visible = !mVisibleExCBx.Checked;
			}
		}

		#endregion

		#region mVisibleOnPrintExCBx_CheckedChanged

		private void mVisibleOnPrintExCBx_CheckedChanged(object sender, EventArgs e)
		{
			if (mNode != null && mNode.HasWidgets)
			{
				Widget widget = mNode.Widgets[0];
				// Likewise inverted: checked means the widget is not printed.
				widget.VisibleOnPrint = !mVisibleOnPrintExCBx.Checked;
			}
		}

		#endregion

        #region mReadOnlyModeList_SelectedValueChanged

        private void mReadOnlyModeList_SelectedValueChanged(object sender, EventArgs e)
        {
        }

	    #endregion
	}
}
