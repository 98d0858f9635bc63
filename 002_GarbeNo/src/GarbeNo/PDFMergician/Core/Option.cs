/*
 * Represents one choice inside an options field and, during merging, decides whether that choice
 * becomes the parent's selected value. It uses its own Name or, when Create is set, builds a new
 * option from its name and text expressions and adds it to the parent first. The selection is then
 * written to the parent's SelectedOption, driven by the parent's binding method. The node accepts
 * no children, and every expression it owns resolves against this node.
 */
using System;
using System.ComponentModel;
using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
	public sealed class Option : MergeNode
	{
		private GarbeNo.PDFMergician.Expressions.BooleanExpression selectedExpression;
		private bool create;
		// Specific for OptionField.
		private GarbeNo.PDFMergician.Expressions.ComplexTextExpression optionNameExpression;
		private GarbeNo.PDFMergician.Expressions.ComplexTextExpression optionTextExpression;

		public Option()
		{
			selectedExpression = new BooleanExpression(this);
			create = false;
			optionNameExpression = new ComplexTextExpression(this);
			optionTextExpression = new ComplexTextExpression(this);
		}

		internal Option(Option source)
			: base(source)
		{
			// A copy gets new expression objects bound to the copy instead of sharing the source's
			// objects.
			selectedExpression = new BooleanExpression(this, source.selectedExpression);
			create = source.create;
			optionNameExpression = new ComplexTextExpression(this, source.optionNameExpression);
			optionTextExpression = new ComplexTextExpression(this, source.optionTextExpression);
		}

		public Option(string name): this()
		{
			try
			{
				// Null, empty or whitespace-only names fall back to the default option name, e.g.
				// "  " trims to empty.
				if (name == null || string.IsNullOrEmpty(name.Trim()))
				{
					Name = Resource.DefaultOptionName;
				}
				else
				{
					Name = name;
				}
			}
			catch
			{ 
			}
		}

		public override string DefaultName
		{
			get
			{
				return Resource.DefaultOptionName;
			}
		}

		public override bool NameReadOnly
		{
			get
			{
				// The name can be edited only when Create is set.
				return !create;
			}
		}

		public override bool IsChildTypeAllowed(Type mergeObjectType)
		{
			return false;
		}

		protected override void Merge(MergeContext context)
		{
			try
			{
				OptionsField parent = GetParent<OptionsField>();

				// Without an OptionsField ancestor there is nowhere to add or select the option,
				// so the node logs an error and stops.
				if (parent == null)
				{
					Log(Severity.Error, Resource.OptionParentNotJoinable);
					return;
				}

				string optionName = Name;

				// When creating, both evaluated strings must be non-empty before the option is
				// added; an empty name or text logs an error and ends this node's merge.
				if (create)
				{
					optionName = OptionNameExpression.Evaluate();

					if (string.IsNullOrEmpty(optionName))
					{
						Log(Severity.Error, Resource.OptionNameExpressionEmpty);
						return;
					}

					string optionText = OptionTextExpression.Evaluate();

					if (string.IsNullOrEmpty(optionText))
					{
						Log(Severity.Error, Resource.OptionTextExpressionEmpty);
						return;
					}

					parent.AddOption(optionName, optionText);
				}

				// Several options may write SelectedOption, and the parent keeps whichever value
				// was written last.
				switch (parent.BindingMethod)
				{
					case BindingMethod.Boolean:
						bool selected = this.selectedExpression.Evaluate();

						if (!selected)
						{
							return;
						}

						// Store which option name to check.
						parent.SelectedOption = optionName;
						break;
					case BindingMethod.Option:
						// Option binding selects this node when its name equals the export name
						// that the parent's merge state currently holds.
						if (parent.CurrentOptionName == optionName)
						{
							parent.SelectedOption = optionName;
						}
						break;
				}
			}
			catch (Exception e)
			{
				Log(e);
			}
		}

		public GarbeNo.PDFMergician.Expressions.BooleanExpression SelectedExpression
		{
			get
			{
				return selectedExpression;
			}
			set
			{
				// Assigning the same instance does nothing; a new expression is bound to this node
				// before it replaces the old one and marks the node dirty.
				if (selectedExpression != value)
				{
					value.ExpressionResolver = this;
					selectedExpression = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSelectedExpression()
		{
			return !SelectedExpression.IsEmpty();
		}

		[DefaultValue(false)]
		public bool Create
		{
			get
			{
				return create;
			}
			set
			{
				if (create != value)
				{
					create = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		public ComplexTextExpression OptionNameExpression
		{
			get
			{
				return optionNameExpression;
			}
			set
			{
				if (optionNameExpression != value)
				{
					value.ExpressionResolver = this;
					optionNameExpression = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOptionNameExpression()
		{
			return !OptionNameExpression.IsEmpty();
		}

		public ComplexTextExpression OptionTextExpression
		{
			get
			{
				return optionTextExpression;
			}
			set
			{
				if (optionTextExpression != value)
				{
					value.ExpressionResolver = this;
					optionTextExpression = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOptionTextExpression()
		{
			return !OptionTextExpression.IsEmpty();
		}

		public OptionsField ParentField
		{
			get
			{
				return GetParent<OptionsField>();
			}
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);

			visitor.Invoke(SelectedExpression, Resource.Option, ExpressionFlags.None, data);
			visitor.Invoke(OptionNameExpression, Resource.OptionName, ExpressionFlags.None, data);
			visitor.Invoke(OptionTextExpression, Resource.OptionText, ExpressionFlags.None, data);
		}
	}
}
