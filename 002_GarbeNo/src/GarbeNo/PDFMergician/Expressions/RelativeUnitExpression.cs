/*
 * Evaluates a unit expression that may be written as a percentage and turns the result into a
 * plain number against a maximum supplied by the caller. Parsing and evaluation come from the base
 * class, and this type only enables percent support and scales the result.
 */
namespace GarbeNo.PDFMergician.Expressions {
    using GarbeNo.Common.Util;

    public sealed class RelativeUnitExpression :
            AbstractUnitExpression {
        public RelativeUnitExpression() {
        }
        public RelativeUnitExpression( IExpressionResolver resolver ) :
                base( resolver ) {
        }
        public RelativeUnitExpression( IExpressionResolver resolver, string text ) :
                base( resolver, text ) {
        }
        internal RelativeUnitExpression( IExpressionResolver resolver, RelativeUnitExpression clone ) :
                base( resolver, clone ) {
        }

        protected override bool SupportsPercent {
            get { return true; }
        }

        public double Evaluate( double maxValue ) {
            Unit unit;
            double value = this.Evaluate( EvaluationFlags.None, out unit );

            // Only a percent result is multiplied by maxValue. Any other unit is returned
            // unchanged, so maxValue has no effect on it.
            if( unit == Unit.Percent ) {
                value *= maxValue;
            }
            return value;
        }
    }
}
