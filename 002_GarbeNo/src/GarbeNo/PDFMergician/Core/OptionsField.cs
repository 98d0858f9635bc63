/*
 * Abstract base for PDF form fields whose value is one of a set of options, each option being an
 * Option child node. Subclasses supply the field-specific parts: counting, checking and listing
 * options, creating the PDF field and widget, and adding options. The base child walk does not
 * merge the children; the Option children work through CurrentOptionName, which reads the private
 * merge state, and SelectedOption, which they set. The binding method is fixed to Option.
 */
using System.Collections.Generic;

using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;

using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using System.ComponentModel;

namespace GarbeNo.PDFMergician.Core
{
	public abstract partial class OptionsField : StandardField
	{
		// This is the current expression storage.
		protected GarbeNo.PDFMergician.Expressions.ComplexTextExpression optionExpression;
		protected bool optionMustExist;
		protected string defaultOption;
		private MergeState mergeState;

		protected OptionsField()
		{
			optionExpression = new ComplexTextExpression(this);
		}

		protected OptionsField(OptionsField source)
			: base(source)
		{
			optionExpression = new ComplexTextExpression(this, source.optionExpression);
			optionMustExist = source.optionMustExist;
			defaultOption = source.defaultOption;
		}

		/// <summary>
		/// Per-merge scratch data: the merge mode given at creation, plus settable slots for a
		/// mode-check flag, the located PDF field, the option name and the export name.
		/// </summary>
		private sealed class MergeState
		{
			private readonly FieldMergeMode mergeMode;
			private bool checkMergeMode;
			private ValueField valueField;
			private string optionName;
			private string exportName;
			
			internal MergeState(FieldMergeMode mergeMode)
			{
				this.mergeMode = mergeMode;
			}
			
			public FieldMergeMode MergeMode
			{
				get
				{
					return mergeMode;
				}
			}
			
			public bool CheckMergeMode
			{
				get
				{
					return checkMergeMode;
				}
				set
				{
					checkMergeMode = value;
				}
			}
			
			public ValueField Field
			{
				get
				{
					return valueField;
				}
				set
				{
					valueField = value;
				}
			}
			
			public string OptionName
			{
				get
				{
					return optionName;
				}
				set
				{
					optionName = value;
				}
			}
			
			public string ExportName
			{
				get
				{
					return exportName;
				}
				set
				{
					exportName = value;
				}
			}
		}

		public override bool IsBound()
		{
			// Bound whenever the binding method is not Unspecified; the getter below always
			// returns Option.
			return BindingMethod != BindingMethod.Unspecified;
		}

		public override Expressions.Expression Expression
		{
			get
			{
				return OptionExpression;
			}
		}

		/// <summary>
		/// Retrieves the list of option names as strings.
		/// </summary>
		public List<string> Options
		{
			get
			{
				List<string> result = new List<string>();
				
				for (int i = 0, l = Children.Count; i < l; i++)
				{
					// Children that are not Option nodes are skipped, so the list can be shorter
					// than Children.
					Option option = Children[i] as Option;
					if (option != null)
					{
						result.Add(option.Name);
					}
				}
				
				return result;
			}
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);

			visitor.Invoke(OptionExpression, Resource.Text, ExpressionFlags.None, data);
		}

		// Merge is performed manually as it is not uncommon to have an default
		// option which can only be used when both no no fields exists and two no
		// option is found. This is difficult to determine before all
		// child nodes have been merged (which may take some time to complete).
		protected override void MergeChildren(MergeContext context)
		{
		}

		private void LocateField(Widget widget)
		{
			ValueField field;
			TallComponents.PDF.Annotations.Widgets.Widget aggregatedWidget;

			// Resolves the widget to its PDF value field and the matching PDF widget, then
			// registers the pair through AddFieldMergeInfo.
			LocateField(widget, out field, out aggregatedWidget);

			AddFieldMergeInfo(field, aggregatedWidget);
		}

		internal void EnsureOptions(TallComponents.PDF.Forms.Fields.Field field)
		{
			// Options are read from the PDF field only while the node has no children, so a list
			// that already exists is not replaced or duplicated.
			if (Children.Count == 0)
			{
				foreach (Option option in GetOptions(field))
				{
					Children.Add(option);
				}
			}
		}

		protected virtual void SelectFieldOption(ValueField field, string optionName)
		{
			// The default selection writes the option name straight into the field value;
			// subclasses can override this for other field kinds.
			field.Value = optionName;
		}

		[DefaultValue(BindingMethod.Option)]
		public BindingMethod BindingMethod
		{
			get
			{
				// Returns Option whatever was assigned, which matches the DefaultValue attribute,
				// so designer serialization treats it as the default.
				return BindingMethod.Option;
			}
			set
			{
				// Do not allow altering the bind mode.
			}
		}

		public GarbeNo.PDFMergician.Expressions.ComplexTextExpression OptionExpression
		{
			get
			{
				return optionExpression;
			}
			set
			{
				if (optionExpression != value)
				{
					// The same instance is ignored; otherwise the new expression is bound to this
					// node before it is stored and the node is marked dirty.
					value.ExpressionResolver = this;
					optionExpression = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOptionExpression()
		{
			return !OptionExpression.IsEmpty();
		}

		[DefaultValue(false)]
		public bool OptionMustExist
		{
			get
			{
				return optionMustExist;
			}
			set
			{
				if (optionMustExist != value)
				{
					optionMustExist = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		public string DefaultOption
		{
			get
			{
				return defaultOption;
			}
			set
			{
				if (defaultOption != value)
				{
					defaultOption = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDefaultOption()
		{
			// A null or empty default option is not serialized.
			return !string.IsNullOrEmpty(DefaultOption);
		}

		internal string CurrentOptionName
		{
			get
			{
				// Reads the export name held in the private merge state, so it can only be read
				// while that state is assigned.
				return mergeState.ExportName;
			}
		}

		// This is the computed value for the field output.
		internal string SelectedOption
		{
			get;
			set;
		}

		/// <summary>
		/// Field-specific hooks that each subclass implements for its concrete PDF field type.
		/// </summary>
		protected abstract int GetOptionCount(TallComponents.PDF.Forms.Fields.Field field);
		protected abstract bool OptionExists(TallComponents.PDF.Forms.Fields.Field field, string option);
		protected abstract Option[] GetOptions(TallComponents.PDF.Forms.Fields.Field field);
		
		protected abstract ValueField CreatePdfField(string name);
		protected abstract TallComponents.PDF.Annotations.Widgets.Widget CreatePdfWidget();
		
		protected abstract void AddOption(ValueField targetField, string exportName, string text);
	}
}
