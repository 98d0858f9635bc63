using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;
using Image = System.Drawing.Image;

namespace App.Controls
{
	internal sealed partial class FieldsView
	{
		private readonly Dictionary<Image, int> imageIndexes = new Dictionary<Image, int>();

		/// <summary>
		/// The editor is the one the node's definition gives.
		/// </summary>
		partial void FindEditor(MergeNode node, ref MergeNodeControl editor)
		{
			FieldRegistry.FieldDefinitionBase definition = FieldRegistry.GetDefinition(node);
			if (definition != null)
			{
				editor = definition.Descriptor;
			}
		}

		/// <summary>
		/// The pictures are the ones the node's definition gives for the node, off and on
		/// (selected); each picture is put in the tree's image list once.
		/// </summary>
		partial void SetImages(TreeNode item, MergeNode node)
		{
			FieldRegistry.FieldDefinitionBase definition = FieldRegistry.GetDefinition(node);
			if (definition != null)
			{
				item.ImageIndex = ImageIndex(definition.GetImageFor(node, ToggleState.Off));
				item.SelectedImageIndex = ImageIndex(definition.GetImageFor(node, ToggleState.On));
			}
		}

		private int ImageIndex(Image image)
		{
			if (image == null)
			{
				return -1;
			}
			if (tree.ImageList == null)
			{
				tree.ImageList = new ImageList();
				tree.ImageList.ColorDepth = ColorDepth.Depth32Bit;
			}
			int index;
			if (!imageIndexes.TryGetValue(image, out index))
			{
				index = tree.ImageList.Images.Count;
				tree.ImageList.Images.Add(image);
				imageIndexes.Add(image, index);
			}
			return index;
		}

		/// <summary>
		/// The node's commands are the ones its definition adds.
		/// </summary>
		partial void AddNodeCommands(PopupMenuItem menu, MergeNode node)
		{
			FieldRegistry.FieldDefinitionBase definition = FieldRegistry.GetDefinition(node);
			if (definition != null)
			{
				definition.AddControls(new CommandMenu(menu), new FieldsContext(this), node);
			}
		}

		/// <summary>
		/// Runs the commands of the node menu on this view: editing a field selects it and begins
		/// editing; an updated node's editor is shown again.
		/// </summary>
		private sealed class FieldsContext : TMergeContext
		{
			private readonly FieldsView view;

			internal FieldsContext(FieldsView view)
			{
				this.view = view;
			}

			public override void EditField(Field field)
			{
				view.tree.SelectedNode = Find(view.tree.Nodes, field);
				view.BeginEdit(false);
			}

			public override void UpdateEditor(MergeNode node)
			{
				view.UpdateEditor(node);
			}
		}
	}
}
