using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;

namespace App.Controls
{
	internal sealed partial class FieldsView
	{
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
