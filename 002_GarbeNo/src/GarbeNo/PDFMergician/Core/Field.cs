using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using App.Layout;
using Bindings;
using GarbeNo.Common.Util;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A form field of a page: its widgets (where it shows), whether it is flattened into the page
	/// content, and how its read-only flag is set in the output.
	/// </summary>
	public abstract class Field : MergeNode
	{
		private static readonly ObjectCloner<Widget> widgetCloner = new ObjectCloner<Widget>();

		private readonly FieldWidgets widgets;
		private bool flatten;
		private ReadOnlyMode readOnlyMode = ReadOnlyMode.DoNotChange;
		private bool isFieldArrayField;
		private object fieldArrayValue;

		protected Field()
		{
			widgets = new FieldWidgets(this);
		}

		/// <summary>
		/// Copies the settings and clones the widgets of <paramref name="source"/>.
		/// </summary>
		protected Field(Field source)
			: base(source)
		{
			widgets = new FieldWidgets(this);
			flatten = source.flatten;
			readOnlyMode = source.readOnlyMode;
			lock (widgetCloner)
			{
				foreach (Widget widget in source.widgets)
				{
					widgets.Attach(widgetCloner.Clone(widget));
				}
			}
		}

		/// <summary>
		/// The places where the field shows; none when the template's field of the same name is
		/// used.
		/// </summary>
		public FieldWidgets Widgets
		{
			get { return widgets; }
		}

		public bool HasWidgets
		{
			get { return widgets.Count > 0; }
		}

		/// <summary>
		/// Makes a widget of this field's kind.
		/// </summary>
		protected abstract Widget CreateWidget();

		/// <summary>
		/// Adds a widget of the field's default size with its bottom left corner at the point.
		/// </summary>
		public Widget AddWidget(float x, float y)
		{
			Widget widget = CreateWidget();
			StandardField standard = this as StandardField;
			widget.X = x;
			widget.Y = y;
			widget.Width = ParseSize(standard != null ? standard.DefaultWidthText : "100");
			widget.Height = ParseSize(standard != null ? standard.DefaultHeightText : "20");
			widgets.Add(widget);
			return widget;
		}

		/// <summary>
		/// A size in points: a plain number, or a number, a space and a unit ("2 cm").
		/// </summary>
		private static float ParseSize(string text)
		{
			double points;
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out points))
			{
				points = UnitConverter.Parse(text, Unit.Point);
			}
			return (float)points;
		}

		/// <summary>
		/// Adds a widget placed like a widget of the template.
		/// </summary>
		internal void AddTemplateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			Widget widget = CreateWidget();
			widget.X = (float)source.Left;
			widget.Y = (float)source.Bottom;
			widget.Width = (float)source.Width;
			widget.Height = (float)source.Height;
			widgets.Add(widget);
		}

		/// <summary>
		/// Whether the field is drawn into the page content instead of staying a field, when
		/// <see cref="FlattenOptions"/> leaves the choice to the user.
		/// </summary>
		[DefaultValue(false)]
		public bool Flatten
		{
			get { return flatten; }
			set
			{
				if (flatten != value)
				{
					flatten = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		/// <summary>
		/// Whether this kind of field may be flattened; most leave it to <see cref="Flatten"/>.
		/// </summary>
		public virtual FlattenOptions FlattenOptions
		{
			get { return FlattenOptions.Optional; }
		}

		/// <summary>
		/// Tells whether this merge draws the field instead of writing it as a field.
		/// </summary>
		public bool FlattenField()
		{
			switch (FlattenOptions)
			{
				case FlattenOptions.AlwaysFlatten:
					return true;
				case FlattenOptions.NeverFlatten:
					return false;
				default:
					return flatten;
			}
		}

		[DefaultValue(ReadOnlyMode.DoNotChange)]
		public ReadOnlyMode ReadOnlyMode
		{
			get { return readOnlyMode; }
			set
			{
				if (readOnlyMode != value)
				{
					readOnlyMode = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		/// <summary>
		/// True when the field takes its value from <see cref="FieldArrayValue"/> rather than from
		/// its expression.
		/// </summary>
		public bool IsFieldArrayField
		{
			get { return isFieldArrayField; }
		}

		/// <summary>
		/// The value given to a field array item.
		/// </summary>
		public object FieldArrayValue
		{
			get { return fieldArrayValue; }
		}

		/// <summary>
		/// Makes this field a field array item with the given value.
		/// </summary>
		internal void SetFieldArrayValue(object value)
		{
			isFieldArrayField = true;
			fieldArrayValue = value;
		}

		/// <summary>
		/// The full name the field gets in the output document.
		/// </summary>
		internal string Context
		{
			get { return Name; }
		}

		/// <summary>
		/// The layers of the page being merged; null outside a merge.
		/// </summary>
		internal IPageLayers CurrentContext
		{
			get
			{
				PageNode page = GetParent<PageNode>();
				return page == null ? null : page.CurrentLayers;
			}
		}

		/// <summary>
		/// The layers the field's own widgets go on: those of the page being merged.
		/// </summary>
		internal IPageLayers DefaultLayers
		{
			get { return CurrentContext; }
		}
	}

	/// <summary>
	/// The widgets of a field; adding one makes the field its owner and marks the field dirty.
	/// </summary>
	public sealed class FieldWidgets : Collection<Widget>
	{
		private readonly Field owner;

		/// <summary>
		/// Used for serialization only.
		/// </summary>
		public FieldWidgets()
		{
		}

		internal FieldWidgets(Field owner)
		{
			this.owner = owner;
		}

		internal void Attach(Widget widget)
		{
			base.InsertItem(Count, widget);
			widget.owner = owner;
		}

		protected override void InsertItem(int index, Widget item)
		{
			base.InsertItem(index, item);
			item.owner = owner;
			Changed();
		}

		protected override void SetItem(int index, Widget item)
		{
			this[index].owner = null;
			base.SetItem(index, item);
			item.owner = owner;
			Changed();
		}

		protected override void RemoveItem(int index)
		{
			this[index].owner = null;
			base.RemoveItem(index);
			Changed();
		}

		protected override void ClearItems()
		{
			foreach (Widget widget in this)
			{
				widget.owner = null;
			}
			base.ClearItems();
			Changed();
		}

		private void Changed()
		{
			if (owner != null)
			{
				owner.SetDirty(DirtyReason.Property);
			}
		}
	}
}
