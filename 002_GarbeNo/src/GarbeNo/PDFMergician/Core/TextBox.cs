using System;
using System.ComponentModel;
using App.TextFitting;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A text field; flattened, a multi-line one wraps its text into the box.
	/// </summary>
	[TargetType(typeof(TallComponents.PDF.Forms.Fields.TextField))]
	public sealed class TextBox : TextBase
	{
		private BooleanExpression multiLine;

		public TextBox()
		{
			multiLine = new BooleanExpression(this);
		}

		internal TextBox(TextBox source)
			: base(source)
		{
			multiLine = new BooleanExpression(this, source.multiLine);
		}

		public TextBox(string name)
			: base(name)
		{
			multiLine = new BooleanExpression(this);
		}

		public override string DefaultName
		{
			get { return ResourceStrings.TextBoxName; }
		}

		/// <summary>
		/// Whether the text wraps over more lines.
		/// </summary>
		public BooleanExpression MultiLine
		{
			get { return multiLine; }
			set
			{
				if (multiLine != value)
				{
					value.ExpressionResolver = this;
					multiLine = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMultiLine()
		{
			return !multiLine.IsEmpty();
		}

		internal override bool IsMultiLine()
		{
			return multiLine.Evaluate();
		}

		protected override Widget CreateWidget()
		{
			return new TextBoxWidget();
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);
			visitor.Invoke(MultiLine, ResourceStrings.MultiLine, ExpressionFlags.None, data);
		}
	}

	/// <summary>
	/// Widget of a text box.
	/// </summary>
	public sealed class TextBoxWidget : Widget
	{
		public TextBoxWidget()
		{
		}

		internal TextBoxWidget(TextBoxWidget source)
			: base(source)
		{
		}
	}
}
