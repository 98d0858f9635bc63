using System;
using System.ComponentModel;
using System.Globalization;
using App.TextFitting;
using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A field whose value is a text: it fills the template's field of its name, or makes a text
	/// field at its widgets, or, flattened, draws the text into its widgets.
	/// </summary>
	public abstract class TextBase : StandardField
	{
		private ComplexTextExpression text;

		protected TextBase()
		{
			text = new ComplexTextExpression(this);
		}

		protected TextBase(TextBase source)
			: base(source)
		{
			text = new ComplexTextExpression(this, source.text);
		}

		protected TextBase(string name)
			: this()
		{
			Name = name;
		}

		/// <summary>
		/// The expression of the value; null means nothing is bound.
		/// </summary>
		public ComplexTextExpression Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					if (value != null)
					{
						value.ExpressionResolver = this;
					}
					text = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeText()
		{
			return text != null && !text.IsEmpty();
		}

		public override Expression Expression
		{
			get { return Text; }
		}

		/// <summary>
		/// The value for this merge: a field array item's value, else the expression's.
		/// </summary>
		protected string EvaluatedText
		{
			get
			{
				if (IsFieldArrayField)
				{
					return Convert.ToString(FieldArrayValue, CultureInfo.CurrentCulture);
				}
				return Text.Evaluate();
			}
		}

		/// <summary>
		/// The text drawn when the field is flattened; the value itself unless a kind hides it.
		/// </summary>
		internal virtual string GetDisplayText(string value)
		{
			return value;
		}

		/// <summary>
		/// Carries the value and settings of a template field found elsewhere to the field of the
		/// same name on the page being merged.
		/// </summary>
		protected void ImportPage(ValueField field)
		{
			ValueField onPage = GetTargetField(field.FullName) as ValueField;
			if (onPage != null && onPage != field)
			{
				onPage.Value = field.Value;
				ApplyFieldSettings(onPage);
			}
		}

		/// <summary>
		/// Fills the template's text field of this name, or adds a text field at each widget, or,
		/// flattened, draws the text into each widget.
		/// </summary>
		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			if (Text == null)
			{
				return;
			}
			try
			{
				string value = EvaluatedText;
				if (mergeMode == FieldMergeMode.Paragraph)
				{
					return;
				}
				ValueField field = GetTargetField(Name) as ValueField;
				if (field != null)
				{
					field.Value = value;
					ApplyFieldSettings(field);
					if (!IsExistingField(field))
					{
						AddActionCollectionGroups(field);
						AddValidationTarget(field);
					}
				}
				else if (HasWidgets)
				{
					if (FlattenField())
					{
						foreach (Widget widget in Widgets)
						{
							DrawText(CurrentContext.FieldLayer, widget, GetDisplayText(value));
						}
					}
					else
					{
						ValueField created = CreatePdfField(Context);
						created.Value = value;
						foreach (Widget widget in Widgets)
						{
							PdfWidget pdfWidget = new PdfWidget();
							MergeFieldFromTemplateWidget(created, pdfWidget, widget);
							AddOrphan(created, pdfWidget);
						}
					}
				}
				else
				{
					Log(Severity.Error, string.Format(ResourceStrings.TextControlNotSupported, Name));
				}
			}
			catch (Exception ex)
			{
				Log(ex);
			}
		}

		/// <summary>
		/// The PDF field a merge adds for this kind.
		/// </summary>
		internal virtual ValueField CreatePdfField(string name)
		{
			return new TallComponents.PDF.Forms.Fields.TextField(name);
		}

		/// <summary>
		/// Multi-line text wraps and shrinks to fit the box; a single line shrinks to fit.
		/// </summary>
		internal virtual bool IsMultiLine()
		{
			return false;
		}

		private void DrawText(IFieldLayer layer, Widget widget, string value)
		{
			WidgetContext widgetContext = new WidgetContext(widget, this);
			layer.Add(ShapeFactory.Create(layer, widgetContext, widget.Left, widget.Bottom));
			ShapeCollection content = FitStrategyBase.Create(layer, widgetContext, widget.Left, widget.Bottom);
			FitStrategyBase.AddText(content, widgetContext, value, IsMultiLine());
			layer.Add(content);
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);
			visitor.Invoke(Text, Resource.Text, ExpressionFlags.Description, data);
		}
	}
}
