using System;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;

namespace App.Controls
{
	internal sealed partial class DesignSurface
	{
		/// <summary>
		/// The field's commands are the ones its definition adds.
		/// </summary>
		partial void AddNodeCommands(PopupMenuItem menu, Field field)
		{
			FieldRegistry.FieldDefinitionBase definition = FieldRegistry.GetDefinition(field);
			if (definition != null)
			{
				definition.AddControls(new CommandMenu(menu), new SurfaceContext(this), field);
			}
		}

		/// <summary>
		/// Runs the commands of the field menu on this view: editing a field selects it and asks
		/// for the fields to be edited.
		/// </summary>
		private sealed class SurfaceContext : TMergeContext
		{
			private readonly DesignSurface view;

			internal SurfaceContext(DesignSurface view)
			{
				this.view = view;
			}

			public override void EditField(Field field)
			{
				view.canvas.PointerTool.Selected = view.canvas.FindBox(field);
				view.Raise(view.editFieldsRequested);
			}

			public override void UpdateEditor(MergeNode node)
			{
				view.canvas.Refresh();
			}
		}
	}
}
