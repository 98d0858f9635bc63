using System;
using System.Globalization;

using App.Layout;
using GarbeNo.Common.Util;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// A length written as a number, one space and a unit ("12.5 mm"), possibly made of
    /// references; it evaluates to points.
    /// </summary>
    public abstract class AbstractUnitExpression : Expression
    {
        #region constructors

        protected AbstractUnitExpression()
        {
        }

        protected AbstractUnitExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        /// <summary>
        /// The text is the value in points, written by the unit converter.
        /// </summary>
        protected AbstractUnitExpression(IExpressionResolver resolver, double value)
            : base(resolver, UnitConverter.FormatLength(value, Unit.Point))
        {
        }

        protected AbstractUnitExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        protected AbstractUnitExpression(IExpressionResolver resolver, AbstractUnitExpression clone)
            : base(resolver, clone)
        {
        }

        #endregion

        /// <summary>
        /// Whether a percentage is a valid value of this kind.
        /// </summary>
        protected abstract bool SupportsPercent { get; }

        /// <summary>
        /// Evaluates to points, or to a fraction when the unit is percent; an empty text gives 0.
        /// A text that is no length, or a percentage where none is allowed, throws.
        /// </summary>
        public double Evaluate(EvaluationFlags flags, out Unit unit)
        {
            string value = EvaluateText(Parse(Text), ExpressionResolver, flags, false);
            double points;
            try
            {
                points = UnitConverter.ParseWithUnit(value.Trim(), Unit.Point, out unit);
            }
            catch (FormatException e)
            {
                throw new ExpressionResolverException(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", e.Message, value), e);
            }
            if (unit == Unit.Percent && !SupportsPercent)
            {
                throw new ExpressionResolverException(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", Rendering.ResourceStrings.InvalidArgument, value));
            }
            return points;
        }

        protected override object EvaluateExpression(EvaluationFlags flags)
        {
            Unit unit;
            return Evaluate(flags, out unit);
        }
    }
}
