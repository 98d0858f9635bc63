using System;
using App.TextFitting;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A push button: it has no value; merged, it keeps the template's button or adds its own at
	/// its widgets, with the field's settings and actions.
	/// </summary>
	[TargetType(typeof(PushButtonField))]
	public sealed class PushButton : StandardField
	{
		public PushButton()
		{
		}

		internal PushButton(PushButton source)
			: base(source)
		{
		}

		public PushButton(string name)
			: this()
		{
			Name = name;
		}

		public override string DefaultName
		{
			get { return ResourceStrings.PushButtonName; }
		}

		/// <summary>
		/// A button has no value, so nothing binds to it.
		/// </summary>
		public override Expression Expression
		{
			get { return null; }
		}

		protected override Widget CreateWidget()
		{
			return new PushButtonWidget();
		}

		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			try
			{
				if (mergeMode == FieldMergeMode.Paragraph)
				{
					return;
				}
				PushButtonField field = GetTargetField(Name) as PushButtonField;
				if (field != null)
				{
					ApplyFieldSettings(field);
					SetBorderStyle(field);
					if (!IsExistingField(field))
					{
						AddActionCollectionGroups(field);
					}
				}
				else if (HasWidgets)
				{
					if (FlattenField())
					{
						foreach (Widget widget in Widgets)
						{
							CurrentContext.FieldLayer.Add(ShapeFactory.Create(CurrentContext.FieldLayer, new WidgetContext(widget, this), widget.Left, widget.Bottom));
						}
						return;
					}
					PushButtonField created = new PushButtonField(Context);
					foreach (Widget widget in Widgets)
					{
						PdfWidget pdfWidget = new PdfWidget();
						MergeFieldFromTemplateWidget(created, pdfWidget, widget);
						AddOrphan(created, pdfWidget);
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
	}

	/// <summary>
	/// Widget of a push button.
	/// </summary>
	public sealed class PushButtonWidget : Widget
	{
		public PushButtonWidget()
		{
		}

		internal PushButtonWidget(PushButtonWidget source)
			: base(source)
		{
		}
	}
}
