/*
 * Check box field for the merge; its value comes from a boolean expression, or from the field
 * array value when the field belongs to an array, and is reduced to On or Off. During a merge it
 * first looks for a matching check box field in the target PDF and only sets its value and
 * settings. Without such a field, each widget is emitted either as a new PDF check box or, when
 * flattening, as a box shape plus check mark drawn on the field layer. Changing the expression or
 * the mark appearance marks the field dirty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using App.Layout;
using App.TextFitting;
using Rendering;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// CheckBox class.
	/// </summary>
	[TargetType(typeof(CheckBoxField))]
	public sealed class CheckBox : StandardField, IActionContainerNode
	{
		/// <summary>
		/// Both constructors create this expression bound to this check box.
		/// </summary>
		private Expressions.BooleanExpression _checkBoxExpression;
		private CheckMarkAppearance _checkmarkAppearance;

		/// <summary>
		/// Creates a new CheckBox instance.
		/// </summary>
		public CheckBox()
		{
			_checkBoxExpression = new Expressions.BooleanExpression(this);
			_checkmarkAppearance = CheckMarkAppearance.Check;
		}

		internal CheckBox(CheckBox source)
			: base(source)
		{
			_checkBoxExpression = new Expressions.BooleanExpression(this, source._checkBoxExpression);
			_checkmarkAppearance = source._checkmarkAppearance;
		}


		/// <summary>
		/// Creates a new CheckBox instance
		/// </summary>
		/// <param name="name">CheckBox name</param>
		public CheckBox(string name)
			: this()
		{
			Name = name;
		}

		/// <summary>
		/// Gets the default name of the field
		/// </summary>
		/// <value>The default name of the field</value>
		public override string DefaultName
		{
			get
			{
				return ResourceStrings.CheckBoxName;
			}
		}

        /// <summary>
        /// Gets whether field expression is bound
        /// </summary>
        /// <returns>true if field expression is bound; false otherwise</returns>
        public override bool IsBound()
        {
            // Whitespace-only text counts as unbound, e.g. "  " trims to length 0 and returns
            // false.
            return (_checkBoxExpression != null &&
                   _checkBoxExpression.Text.Trim().Length > 0);
        }

		/// <summary>
		/// Gets the expression
		/// </summary>
		/// <value>The expression</value>
		public override Expressions.Expression Expression
		{
			get
			{
				return BooleanExpression;
			}
		}

        #region Properties

		[DefaultValue(CheckMarkAppearance.Check)]
		public CheckMarkAppearance CheckMarkAppearance
		{
			get { return _checkmarkAppearance; }
			set
			{
				// Only a real change marks the field dirty, so assigning the current value does no
				// extra work.
				if (_checkmarkAppearance != value)
				{
					_checkmarkAppearance = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}


        #endregion

		protected override Widget CreateWidget()
		{
			return new CheckBoxWidget();
		}

		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			try
			{
				CheckState cs = CheckState;
				
				// In paragraph mode a check box produces no output at all.
				if (mergeMode != FieldMergeMode.Paragraph)
				{
					// An existing field in the target document takes priority over the widgets.
					// Actions and validation are attached only when IsExistingField reports it was
					// not already there.
					CheckBoxField field = GetTargetField(Name) as CheckBoxField;
					if (field != null)
					{
						// Stores the field's own on or off export value rather than a boolean.
						field.Value = GetValue(cs, field);

						ApplyFieldSettings(field);
						if (!IsExistingField(field))
						{
							AddActionCollectionGroups(field);
							AddValidationTarget(field);
						}
					}
					else if (HasWidgets)
					{
						// FlattenField is evaluated once and applies to every widget of this check
						// box.
						bool flatten = FlattenField();

						foreach (CheckBoxWidget widget in Widgets)
						{
							if (flatten)
							{
								TransformAndAddCheckBox(CurrentContext.FieldLayer, widget, cs);
							}
							else
							{
								TransformAndAddCheckBox(widget, cs);
							}
						}
					}
					else
					{
						// With neither a target field nor widgets there is nowhere to put the
						// value, so an error is logged.
						Log(Severity.Error, string.Format(ResourceStrings.TextControlNotSupported, Name));
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions, including a failed conversion of the value, are logged and do not
				// leave MergeField.
				Log(ex);
			}
		}

		private CheckState CheckState
		{
			get
			{
				// Convert.ToBoolean turns null into false and accepts true/false, numbers and
				// "True"/"False" strings, so a missing value gives Off. A string such as "yes"
				// throws a FormatException, which MergeField catches. Neutral is never produced
				// here.
				object o = IsFieldArrayField ? FieldArrayValue : _checkBoxExpression.Evaluate();

				return Convert.ToBoolean(o) ? CheckState.On : CheckState.Off;
			}
		}

		private void TransformAndAddCheckBox(CheckBoxWidget widget, CheckState cs)
		{
			CheckBoxField field;
			TallComponents.PDF.Annotations.Widgets.CheckBoxWidget clone;
			
			TransformField(widget, cs, out field, out clone);

			// The new PDF field and widget are handed to AddOrphan instead of being added here.
			AddOrphan(field, clone);
		}

		/// <summary>
		/// Builds a new PDF check box field by passing _targetField to its constructor, together
		/// with a fresh PDF widget. The shared TransformField overload positions them from the
		/// merge widget; the mark appearance and state are then applied.
		/// </summary>
		private void TransformField(CheckBoxWidget widget, CheckState cs, out CheckBoxField field, out TallComponents.PDF.Annotations.Widgets.CheckBoxWidget clone)
		{
			field = new CheckBoxField(_targetField);
			clone = new TallComponents.PDF.Annotations.Widgets.CheckBoxWidget();

			TransformField(field, clone, widget);
			clone.CheckMarkAppearance = Widget.ToPdfCheckMarkAppearance(CheckMarkAppearance);
			
			field.CheckBoxValue = cs;
		}

		private void TransformAndAddCheckBox(IFieldLayer layer, CheckBoxWidget widget, CheckState cs)
		{
			WidgetContext widgetContext = new WidgetContext(widget, this);
			Shape shape = ShapeFactory.Create(layer, widgetContext, widget.Left, widget.Bottom);
			layer.Add(shape);

			// The box shape is always drawn, while the mark only appears for On or Neutral, so an
			// Off box stays empty.
			if (cs == CheckState.On || cs == CheckState.Neutral)
			{
				ShapeCollection markShape = FitStrategyBase.Create(layer, widgetContext, widget.Left, widget.Bottom);
				CheckMarkRenderer.DrawCheckMark(markShape, widget, cs, CheckMarkAppearance);
				layer.Add(markShape);
			}
		}

		private string GetValue(CheckState state, CheckBoxField field)
		{
			// Every state other than On, including Neutral, maps to the off value.
			return state == CheckState.On ? field.OnValue : field.OffValue;
		}

        #region Properties

		public Expressions.BooleanExpression BooleanExpression
		{
			get
			{
				return _checkBoxExpression;
			}
			set
			{
				if (_checkBoxExpression != value)
				{
					// The new expression is pointed at this check box before being stored, so it
					// resolves against this field.
					value.ExpressionResolver = this;
					_checkBoxExpression = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

        #endregion
		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);
			// Reports the boolean expression under the label "Control Value", after the base
			// class's expressions.
			visitor.Invoke(BooleanExpression, "Control Value", ExpressionFlags.Description, data);
		}

		/// <summary>
		/// The default size is 20 by 20, given as strings.
		/// </summary>
		protected override string DefaultWidth { get { return "20"; }}
		protected override string DefaultHeight { get { return "20";  }}
	}
}
