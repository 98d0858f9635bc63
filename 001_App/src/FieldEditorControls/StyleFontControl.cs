/*
 * An orientation picker for a field's first widget: a combo of four fixed rotations, plus an
 * optional custom entry that reveals an angle input limited to 0 to 359, and a section control
 * that wraps it and reports whether orientation can be edited. SetField rebuilds the combo and
 * selects the widget's rotation while a flag mutes the selection handler. Later choices by the
 * user write the rotation back to the widget.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.Editors;
using GarbeNo.PDFMergician.Core;
using App.Forms.Options;
using App.Forms.Wrappers;
using App.Exporting.Events;
using App.Resources;

namespace FieldEditorControls
{
	public sealed class OrientationEditor : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private TableLayoutPanel table;
		private DefaultComboBox orientationComboBox;
		private System.Windows.Forms.Label orientationLabel;
		private CaptionLabel angleLabel;
		private IntegerInput angleInput;
		private StandardField field;
		private bool customEnabled;
		/// <summary>
		/// True while SetField picks the combo item, so OnOrientationSelected does not write back
		/// to the widget.
		/// </summary>
		private bool settingField;

		/// <summary>
		/// Rotation in degrees for combo indexes 0 to 3, in the same order as the items added in
		/// SetField; index 4 is the custom entry and has no slot here.
		/// </summary>
		private static readonly int[] Orientations = new int[] { 0, 270, 180, 90 };

		public OrientationEditor()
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

		private void InitializeComponent()
		{
			table = new TableLayoutPanel();
			orientationComboBox = new DefaultComboBox();
			orientationLabel = new System.Windows.Forms.Label();
			angleLabel = new CaptionLabel();
			angleInput = new IntegerInput();
			table.SuspendLayout();
			((ISupportInitialize)angleInput).BeginInit();
			this.SuspendLayout();
			// 
			// table
			// 
			table.AutoSize = true;
			table.ColumnCount = 1;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			table.Controls.Add(orientationComboBox, 0, 1);
			table.Controls.Add(orientationLabel, 0, 0);
			table.Controls.Add(angleLabel, 0, 2);
			table.Controls.Add(angleInput, 0, 3);
			table.Dock = DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = StringTable4.GetString(2041806286);
			table.RowCount = 4;
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.Size = new System.Drawing.Size(360, 79);
			table.TabIndex = 3;
			// 
			// orientationComboBox
			// 
			orientationComboBox.Dock = DockStyle.Top;
			orientationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			orientationComboBox.FormattingEnabled = true;
			orientationComboBox.Location = new System.Drawing.Point(3, 16);
			orientationComboBox.Name = StringDecoder3.Decode(2041806207);
			orientationComboBox.Size = new System.Drawing.Size(354, 21);
			orientationComboBox.TabIndex = 3;
			orientationComboBox.SelectedIndexChanged += new EventHandler(OnOrientationSelected);
			// 
			// orientationLabel
			// 
			orientationLabel.AutoSize = true;
			orientationLabel.Location = new System.Drawing.Point(3, 0);
			orientationLabel.Name = StringDecryptor.DecodeString(2041806214);
			orientationLabel.Size = new System.Drawing.Size(58, 13);
			orientationLabel.TabIndex = 2;
			orientationLabel.Text = StringTable.GetString(2041806204);
			orientationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// angleLabel
			// 
			angleLabel.AutoSize = true;
			angleLabel.Location = new System.Drawing.Point(3, 40);
			angleLabel.Margin = new Padding(3, 0, 3, 0);
			angleLabel.Name = StringResolver.GetString(664850487);
			angleLabel.Size = new System.Drawing.Size(50, 13);
			angleLabel.TabIndex = 4;
			angleLabel.Text = StringDecoder2.DecodeString(2041806224);
			// 
			// angleInput
			// 
			angleInput.BackgroundStyle.Class = StringTable3.GetString(664850561);
			angleInput.Location = new System.Drawing.Point(3, 56);
			angleInput.MaxValue = 359;
			angleInput.MinValue = 0;
			angleInput.Name = StringResolver.GetString(664850484);
			angleInput.ShowUpDown = true;
			angleInput.Size = new System.Drawing.Size(80, 20);
			angleInput.TabIndex = 5;
			angleInput.ValueChanged += new EventHandler(OnAngleChanged);
			// 
			// OrientationEditor
			// 
			AutoSize = true;
			this.Controls.Add(table);
			this.Name = StringTable2.GetString(2041806207);
			this.Size = new System.Drawing.Size(360, 167);
			table.ResumeLayout(false);
			table.PerformLayout();
			((ISupportInitialize)angleInput).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal void SetField(StandardField value)
		{
			if (field != value)
			{
				using (new LayoutSuspender(new Control[] { this, table }))
				{
					field = value;
					customEnabled = field != null && field.CustomOrientationEnabled;
					orientationComboBox.BeginUpdate();
					orientationComboBox.Items.Clear();
					orientationComboBox.Items.AddRange(new object[] { LocalizedResources.Rotation0(), LocalizedResources.Rotation270(), LocalizedResources.Rotation180(), LocalizedResources.Rotation90() });
					if (customEnabled)
					{
						orientationComboBox.Items.Add(LocalizedResources.RotationCustom());
					}
					if (field != null && field.HasWidgets)
					{
						Widget widget = value.Widgets[0];
						settingField = true;
						// For example, a rotation of 45 is not in the table. With custom enabled
						// it selects index 4, the custom entry, and the angle input is shown.
						// Otherwise it selects index 0 and leaves the widget's 45 unchanged.
						orientationComboBox.SelectedIndex = IndexOfOrientation(widget.Orientation, customEnabled ? 4 : 0);
						settingField = false;
						angleInput.Value = widget.Orientation;
						UpdateAngleVisibility();
					}
				}
				orientationComboBox.EndUpdate();
			}
		}

		private void UpdateAngleVisibility()
		{
			bool visible = customEnabled && !(orientationComboBox.SelectedIndex < 4);
			angleLabel.Visible = visible;
			angleInput.Visible = visible;
		}

		internal bool CanEditOrientation()
		{
			return field != null && field.HasWidgets && !field.UseStyles;
		}

		internal static int IndexOfOrientation(int orientation, int defaultIndex)
		{
			for (int i = 0; i < Orientations.Length; i++)
			{
				if (Orientations[i] == orientation)
				{
					return i;
				}
			}
			return defaultIndex;
		}

		internal static int OrientationAt(int index)
		{
			// index must be 0 to 3, and the callers only pass indexes below 4.
			return Orientations[index];
		}

		private void OnOrientationSelected(object sender, System.EventArgs e)
		{
			if (field != null && !settingField)
			{
				using (new LayoutSuspender(new Control[] { this, table }))
				{
					Widget widget = field.Widgets[0];
					int index = orientationComboBox.SelectedIndex;
					// The custom entry leaves the rotation as it is; the angle input sets it.
					if (index < 4)
					{
						widget.Orientation = OrientationAt(index);
						angleInput.Value = widget.Orientation;
					}
					UpdateAngleVisibility();
				}
			}
		}

		private void OnAngleChanged(object sender, System.EventArgs e)
		{
			// Only in custom mode does the typed angle reach the widget.
			if (field != null && orientationComboBox.SelectedIndex >= 4)
			{
				Widget widget = field.Widgets[0];
				widget.Orientation = angleInput.Value;
			}
		}
	}

	public class OrientationSection : UserControl
	{
		private StandardField field;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private OrientationEditor orientationEditor;

		public OrientationSection()
		{
			InitializeComponent();
		}

		internal void SetField(StandardField field)
		{
			this.field = field;
			orientationEditor.SetField(this.field);
		}

		internal bool HasEditableField()
		{
			// Needs both a bound field and the editor's own check of widgets and styles.
			return this.field != null && orientationEditor.CanEditOrientation();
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

		private void InitializeComponent()
		{
			orientationEditor = new OrientationEditor();
			this.SuspendLayout();
			// 
			// orientationEditor
			// 
			orientationEditor.AutoSize = true;
			orientationEditor.Dock = DockStyle.Top;
			orientationEditor.SetField(null);
			orientationEditor.Location = new System.Drawing.Point(0, 0);
			orientationEditor.Name = StringResolver.GetString(664850485);
			orientationEditor.Size = new System.Drawing.Size(382, 40);
			orientationEditor.TabIndex = 6;
			// 
			// OrientationSection
			// 
			AutoSize = true;
			this.Controls.Add(orientationEditor);
			this.Name = StringTable2.GetString(2041806206);
			this.Size = new System.Drawing.Size(382, 136);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
