using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace App.Forms.Pickers
{
	/// <summary>
	/// Lets the user tick the fields of the project that take over a field's widget layout: every
	/// field with widgets but the source itself.
	/// </summary>
	public class FieldSelectionForm : Form
	{
		private readonly CheckedListBox fieldList;

		public FieldSelectionForm()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 300);
			Text = Application.ProductName;

			fieldList = new CheckedListBox();
			fieldList.CheckOnClick = true;
			fieldList.SetBounds(10, 10, 280, 245);
			fieldList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(134, 267, 75, 23);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(215, 267, 75, 23);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { fieldList, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// Lists the fields of the source's project that have widgets, the source left out.
		/// </summary>
		public void LoadFields(Field source)
		{
			fieldList.Items.Clear();
			MergeNode root = (MergeNode)source.TopProjectNode ?? source.Parent;
			if (root == null)
			{
				return;
			}
			root.VisitChildren<object>(delegate(MergeNode node, object data)
			{
				Field field = node as Field;
				if (field != null && field != source && field.HasWidgets)
				{
					fieldList.Items.Add(new FieldItem(field));
				}
				return true;
			}, true, null);
		}

		public IEnumerable<Field> SelectedFields
		{
			get
			{
				foreach (FieldItem item in fieldList.CheckedItems)
				{
					yield return item.Field;
				}
			}
		}

		private sealed class FieldItem
		{
			internal readonly Field Field;

			internal FieldItem(Field field)
			{
				Field = field;
			}

			public override string ToString()
			{
				return Field.Name;
			}
		}
	}
}
