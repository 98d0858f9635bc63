/*
 * Shows a set of options as radio-style check boxes in a two-column table and reports which option
 * type the user checks. A derived class passes CheckOption pairs to BuildOptions, which creates
 * one box per option and stores the option's Type in the box's Tag. SelectedType, SelectType and
 * the CheckedChanged handler all read that Tag back, and checking a box raises SelectionChanged
 * through the base class.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms;namespace DataSourceControls{
	public class CheckOptionGroup : SourceSelectorBase
	{
		private System.ComponentModel.Container components;

		private System.Windows.Forms.TableLayoutPanel layoutPanel;

		public CheckOptionGroup()
		{
			InitializeComponent();
		}

		protected void BuildOptions(CheckOptionGroup.CheckOption[] options)
		{
			// Boxes are created before any layout work, so the row count below can be taken from
			// the final number of boxes; TabIndex follows the order of the options array.
			System.Collections.Generic.List<DevComponents.DotNetBar.Controls.CheckBoxX> checkBoxes = new System.Collections.Generic.List<DevComponents.DotNetBar.Controls.CheckBoxX>();
			int index = 0;
			foreach (CheckOptionGroup.CheckOption option in options)
			{
				DevComponents.DotNetBar.Controls.CheckBoxX checkBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
				checkBox.Text = option.GetLabel();
				checkBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
				checkBox.TabStop = true;
				checkBox.AutoSize = true;
				checkBox.Padding = new System.Windows.Forms.Padding(5);
				checkBox.TabIndex = index++;
				checkBox.Tag = option.GetOptionType();
				checkBox.CheckedChanged += new System.EventHandler(OnOptionCheckedChanged);
				checkBoxes.Add(checkBox);
			}
			this.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.layoutPanel.AutoSize = true;
			// Clearing the controls and row styles first lets BuildOptions be called again,
			// replacing earlier options and the two percentage rows set up in InitializeComponent.
			this.layoutPanel.Controls.Clear();
			this.layoutPanel.RowStyles.Clear();
			// Halving the count and rounding up keeps every column index at 0 or 1, matching the
			// two columns. Example: 5 options give rowCount 3, so indexes 0 to 2 fill column 0 and
			// indexes 3 and 4 fill rows 0 and 1 of column 1. With no options the loop never runs,
			// so the zero divisor is never used.
			int rowCount = (checkBoxes.Count + 1) / 2;
			index = 0;
			foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in checkBoxes)
			{
				int column = index / rowCount;
				// Only boxes in the first column add a row style, which gives exactly one AutoSize
				// row per row of the table.
				if (0 == column)
				{
					this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				}
				this.layoutPanel.Controls.Add(checkBox, column, index % rowCount);
				index++;
			}
			this.layoutPanel.ResumeLayout(true);
			this.ResumeLayout(true);			
		}

		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			base.OnLayout(e);
			App.Support.LayoutHelper.FitToContent(this, layoutPanel);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The two 50% rows set here are only a starting layout; BuildOptions clears them and adds
		/// AutoSize rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			this.layoutPanel.ColumnCount = 2;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Name = App.Resources.StringTable2.GetString(2041806221);
			this.layoutPanel.RowCount = 2;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.layoutPanel.Size = new System.Drawing.Size(296, 72);
			this.layoutPanel.TabIndex = 0;
			this.Controls.Add(this.layoutPanel);
			this.Name = App.Resources.StringTable3.GetString(664850633);
			this.Size = new System.Drawing.Size(296, 120);
			this.ResumeLayout(false);
		}
		/// <summary>Gets the selected type.</summary>
		public System.Type SelectedType
		{
			get
			{
				// Returns the Tag of the first checked box in control order, or null when none is
				// checked. The typed loop relies on the panel holding only the boxes that
				// BuildOptions added.
				foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in layoutPanel.Controls)
				{
					if (checkBox.Checked)
					{
						return (System.Type)checkBox.Tag;
					}
				}
				return null;
			}
		}
		/// <summary>Checks the control that corresponds with a specific data source type.</summary>
		public void SelectType(System.Type optionType)
		{
			foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in layoutPanel.Controls)
			{
				// Each box is checked exactly when its Tag is the same Type object. The box that
				// becomes checked raises SelectionChanged through OnOptionCheckedChanged, and a
				// type with no match leaves every box unchecked without raising the event.
				checkBox.Checked = checkBox.Tag == optionType;
			}
		}
		private void OnOptionCheckedChanged(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX checkBox = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;
			// Unchecking is ignored, so moving the check from one box to another reports only the
			// newly checked type.
			if (checkBox.Checked)
			{
				RaiseSourceSelected((System.Type)checkBox.Tag);
			}
		}

		/// <summary>
		/// Immutable pairing of the caption shown on a box and the Type that goes into its Tag.
		/// </summary>
		protected class CheckOption
		{
			private readonly string label;
			private readonly System.Type optionType;

			internal CheckOption(string label, System.Type optionType)
			{
				this.label = label;
				this.optionType = optionType;
			}
			internal string GetLabel()
			{
				return this.label;
			}
			internal System.Type GetOptionType()
			{
				return optionType;
			}
		}
	}
}
