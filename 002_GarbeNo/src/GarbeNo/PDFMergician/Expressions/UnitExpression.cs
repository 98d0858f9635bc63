/*
 * Declares a unit expression that does not support percentages. All parsing and evaluation are
 * left to the base class, and it can also be built directly from a number.
 */
namespace GarbeNo.PDFMergician.Expressions {
    using System;
    using GarbeNo.Common.Util;

    public sealed class UnitExpression :
            AbstractUnitExpression {
        /// <summary>
        /// Callers are meant to use a constructor that takes a resolver.
        /// </summary>
        [Obsolete( "Used for serialization only" )]
        public UnitExpression() {
        }
        public UnitExpression( IExpressionResolver resolver ) :
                base( resolver ) {
        }
        public UnitExpression( IExpressionResolver resolver, double value ) :
                base( resolver, value ) {
        }
        public UnitExpression( IExpressionResolver resolver, string text ) :
                base( resolver, text ) {
        }
        /// <summary>
        /// Copies another expression through the base class while binding the copy to the given
        /// resolver.
        /// </summary>
        internal UnitExpression( IExpressionResolver resolver, UnitExpression clone ) :
                base( resolver, clone ) {
        }

        /// <summary>
        /// Reports to the base class that percent units are not accepted here.
        /// </summary>
        protected override bool SupportsPercent {
            get { return false; }
        }
    }
}
