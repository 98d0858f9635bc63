using System;
using System.ComponentModel;
using App.TextFitting;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A picture whose file its expression names, drawn into each of its widgets, or into the
	/// widgets of the template's field of its name, which is then taken out.
	/// </summary>
	public sealed class Image : StandardField
	{
		private FilePathExpression path;

		public Image()
		{
			path = new FilePathExpression(this);
		}

		internal Image(Image source)
			: base(source)
		{
			path = new FilePathExpression(this, source.path);
		}

		public Image(string name)
			: this()
		{
			Name = name;
		}

		public override string DefaultName
		{
			get { return ResourceStrings.ImageName; }
		}

		/// <summary>
		/// A picture is always drawn into the page.
		/// </summary>
		public override FlattenOptions FlattenOptions
		{
			get { return FlattenOptions.AlwaysFlatten; }
		}

		/// <summary>
		/// The path of the picture file; a relative path is taken from the project's folder.
		/// </summary>
		public FilePathExpression Path
		{
			get { return path; }
			set
			{
				if (path != value)
				{
					value.ExpressionResolver = this;
					path = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePath()
		{
			return !path.IsEmpty();
		}

		public override Expression Expression
		{
			get { return Path; }
		}

		protected override Widget CreateWidget()
		{
			return new ImageWidget();
		}

		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			try
			{
				string file = IsFieldArrayField ? FieldArrayValue as string : Path.Evaluate();
				if (mergeMode == FieldMergeMode.Paragraph || string.IsNullOrEmpty(file))
				{
					return;
				}
				file = ProjectBase.ResolveFile(TopProjectNode, file);
				if (!System.IO.File.Exists(file))
				{
					Log(Severity.Error, string.Format(ResourceStrings.ImageNotFound, Name, file));
					return;
				}
				ValueField sourceField = GetSourceField(Name) as ValueField;
				if (sourceField != null)
				{
					Hide(sourceField, true, false);
					foreach (PdfWidget widget in sourceField.Widgets)
					{
						if (widget.Persistency == TallComponents.PDF.Annotations.Widgets.WidgetPersistency.Remove)
						{
							CurrentContext.FieldLayer.Add(CreateShape(file, widget.Left, widget.Bottom, widget.Width, widget.Height));
						}
					}
				}
				else if (HasWidgets)
				{
					foreach (Widget widget in Widgets)
					{
						CurrentContext.FieldLayer.Add(CreateShape(file, widget.Left, widget.Bottom, widget.Width, widget.Height));
					}
				}
				else
				{
					Log(Severity.Error, string.Format(ResourceStrings.TargetWidgetsOrFieldMissing, Name));
				}
			}
			catch (Exception ex)
			{
				Log(ex);
			}
		}

		private static Shape CreateShape(string file, double left, double bottom, double width, double height)
		{
			ImageShape shape = new ImageShape(file);
			shape.X = left;
			shape.Y = bottom;
			shape.Width = width;
			shape.Height = height;
			return shape;
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);
			visitor.Invoke(Path, ResourceStrings.ImagePath, ExpressionFlags.Resource, data);
		}
	}

	/// <summary>
	/// Widget of an image.
	/// </summary>
	public sealed class ImageWidget : Widget
	{
		public ImageWidget()
		{
		}

		internal ImageWidget(ImageWidget source)
			: base(source)
		{
		}
	}
}
