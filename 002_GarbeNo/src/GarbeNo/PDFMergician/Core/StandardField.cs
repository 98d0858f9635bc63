using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bindings;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using PdfField = TallComponents.PDF.Forms.Fields.Field;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A field bound to an expression. Merged onto a page it fills the template's field of the
	/// same name, or adds a field of its own at its widgets, or, flattened, draws its value.
	/// </summary>
	public abstract class StandardField : Field, IActionContainerNode
	{
		/// <summary>
		/// The template's field of this field's name, if any, found when the merge of the field
		/// starts; new fields take its settings.
		/// </summary>
		protected PdfField _targetField;

		/// <summary>
		/// The fields this field added to the output in the current merge.
		/// </summary>
		private readonly List<PdfField> createdFields = new List<PdfField>();
		private bool useStyles;

		protected StandardField()
		{
		}

		protected StandardField(StandardField source)
			: base(source)
		{
			useStyles = source.useStyles;
		}

		/// <summary>
		/// The expression the field's value comes from.
		/// </summary>
		public abstract Expression Expression { get; }

		/// <summary>
		/// True when the field's expression has text.
		/// </summary>
		public virtual bool IsBound()
		{
			return Expression != null && !Expression.IsEmpty();
		}

		/// <summary>
		/// True when the field's expressions can name the node: it is one of the field's ancestors
		/// or a child of one (the project's data node, for a field of an output page).
		/// </summary>
		public bool IsBoundTo(MergeNode node)
		{
			for (MergeNode parent = this; parent != null; parent = parent.Parent)
			{
				if (parent == node || parent == node.Parent)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the output takes the look (border, rotation) of the template's field rather
		/// than the one set on the widgets.
		/// </summary>
		[DefaultValue(false)]
		public bool UseStyles
		{
			get { return useStyles; }
			set
			{
				if (useStyles != value)
				{
					useStyles = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		/// <summary>
		/// Whether a widget may be rotated by any angle rather than by quarter turns only.
		/// </summary>
		public virtual bool CustomOrientationEnabled
		{
			get { return true; }
		}

		/// <summary>
		/// True when the field stands in a text flow (a text formatting node) rather than on a page.
		/// </summary>
		public bool IsParagraph
		{
			get { return Parent is ITextFormat; }
		}

		/// <summary>
		/// The size of a new widget, with an optional unit.
		/// </summary>
		protected virtual string DefaultWidth
		{
			get { return "100"; }
		}

		protected virtual string DefaultHeight
		{
			get { return "20"; }
		}

		internal string DefaultWidthText
		{
			get { return DefaultWidth; }
		}

		internal string DefaultHeightText
		{
			get { return DefaultHeight; }
		}

		/// <summary>
		/// Writes the field's value into the output.
		/// </summary>
		protected abstract void MergeField(MergeContext context, FieldMergeMode mergeMode);

		/// <summary>
		/// In the merge stage, finds the template's field and merges this field, then its children.
		/// </summary>
		protected override void Merge(MergeContext context)
		{
			if (context.State == NodeState.Merge)
			{
				createdFields.Clear();
				_targetField = GetTemplateField(Name);
				MergeField(context, IsParagraph ? FieldMergeMode.Paragraph : FieldMergeMode.Page);
			}
			MergeChildren(context);
		}

		public virtual IActionCollectionGroup[] GetActionCollectionGroups()
		{
			return new IActionCollectionGroup[0];
		}

		#region Finding fields

		private IFieldMerger Merger
		{
			get { return GetParent<IFieldMerger>(); }
		}

		/// <summary>
		/// The field of the name on the page being merged, or null.
		/// </summary>
		protected PdfField GetTargetField(string name)
		{
			IPageLayers layers = CurrentContext;
			return layers == null ? null : layers.FieldLayer[name];
		}

		/// <summary>
		/// The field of the name that is already in the output page, or null.
		/// </summary>
		protected PdfField FindCreatedField(string name)
		{
			return GetTargetField(name);
		}

		/// <summary>
		/// The field of the name on the page being merged, else anywhere in the template.
		/// </summary>
		protected PdfField FindPdfField(string name)
		{
			PdfField field = GetTargetField(name);
			if (field == null && Merger != null)
			{
				field = Merger.FindField(name);
			}
			return field;
		}

		/// <summary>
		/// The template's field of the name, whose settings new fields copy.
		/// </summary>
		protected PdfField GetTemplateField(string name)
		{
			PdfField field = Merger != null ? Merger.FindField(name) : null;
			return field ?? GetTargetField(name);
		}

		/// <summary>
		/// The field of the name whose widgets this field takes the place of.
		/// </summary>
		protected PdfField GetSourceField(string name)
		{
			PdfField field = GetTargetField(name);
			if (field == null && Merger != null)
			{
				field = Merger.GetField(name);
			}
			return field;
		}

		/// <summary>
		/// True for a field that was there before this merge, false for one this field added.
		/// </summary>
		protected bool IsExistingField(PdfField field)
		{
			return !createdFields.Contains(field);
		}

		#endregion

		#region Applying settings

		/// <summary>
		/// Sets the read-only flag by <see cref="Field.ReadOnlyMode"/> and marks the widgets to be
		/// flattened when the field is.
		/// </summary>
		protected void ApplyFieldSettings(PdfField field)
		{
			switch (ReadOnlyMode)
			{
				case ReadOnlyMode.ReadOnly:
					field.ReadOnly = true;
					break;
				case ReadOnlyMode.ReadWrite:
					field.ReadOnly = false;
					break;
			}
			if (FlattenField())
			{
				foreach (PdfWidget widget in field.Widgets)
				{
					widget.Persistency = WidgetPersistency.Flatten;
				}
			}
		}

		/// <summary>
		/// Gives the field's widgets the border of this field's first widget, unless the template's
		/// look is kept.
		/// </summary>
		protected void SetBorderStyle(PdfField field)
		{
			if (HasWidgets && !UseStyles)
			{
				foreach (PdfWidget widget in field.Widgets)
				{
					widget.BorderColor = Widgets[0].PdfBorderColor;
				}
			}
		}

		protected void AddActionCollectionGroups(PdfField field)
		{
			foreach (IActionCollectionGroup group in GetActionCollectionGroups())
			{
				group.CopyTo(field);
			}
		}

		/// <summary>
		/// A field made in place of the template's field keeps the template's calculation.
		/// </summary>
		protected void AddValidationTarget(PdfField field)
		{
			ValueField valueField = field as ValueField;
			ValueField template = _targetField as ValueField;
			if (valueField != null && template != null && valueField != template && valueField.CalculateAction == null)
			{
				valueField.CalculateAction = template.CalculateAction;
			}
		}

		#endregion

		#region Building output

		/// <summary>
		/// Places a PDF widget at this field's widget and joins it to the field; the field gets
		/// this field's output name when it has none.
		/// </summary>
		protected void TransformField(PdfField field, PdfWidget pdfWidget, Widget widget)
		{
			if (string.IsNullOrEmpty(field.FullName))
			{
				field.FullName = Context;
			}
			pdfWidget.Left = widget.Left;
			pdfWidget.Bottom = widget.Bottom;
			pdfWidget.Width = widget.Width;
			pdfWidget.Height = widget.Height;
			pdfWidget.Visible = widget.Visible;
			pdfWidget.Print = widget.VisibleOnPrint;
			if (!UseStyles)
			{
				pdfWidget.BorderColor = widget.PdfBorderColor;
			}
			pdfWidget.Persistency = FlattenField() ? WidgetPersistency.Flatten : WidgetPersistency.Default;
			field.Widgets.Add(pdfWidget);
			ApplyFieldSettings(field);
		}

		/// <summary>
		/// Adds a widget of a field this field made to the page being merged.
		/// </summary>
		protected void AddOrphan(PdfField field, PdfWidget widget)
		{
			if (!createdFields.Contains(field))
			{
				createdFields.Add(field);
			}
			CurrentContext.FieldLayer.Add(widget);
		}

		/// <summary>
		/// Builds a PDF widget from one of this field's widgets.
		/// </summary>
		protected void MergeFieldFromTemplateWidget(PdfField field, PdfWidget pdfWidget, Widget widget)
		{
			TransformField(field, pdfWidget, widget);
			AddActionCollectionGroups(field);
			AddValidationTarget(field);
		}

		/// <summary>
		/// Puts the widget of a field this field made on the page being merged.
		/// </summary>
		protected void CreatePage(PdfField field, PdfWidget widget)
		{
			AddOrphan(field, widget);
		}

		/// <summary>
		/// Takes a template field out of the output: its widgets on the page being merged, or all
		/// of them.
		/// </summary>
		protected void Hide(ValueField field, bool hide, bool allWidgets)
		{
			if (!hide)
			{
				return;
			}
			PdfField onPage = GetTargetField(field.FullName);
			foreach (PdfWidget widget in field.Widgets)
			{
				if (allWidgets || onPage == field)
				{
					widget.Persistency = WidgetPersistency.Remove;
				}
			}
		}

		#endregion
	}
}
