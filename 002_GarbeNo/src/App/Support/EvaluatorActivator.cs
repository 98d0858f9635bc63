/*
 * Pairs an evaluator type with its public parameterless constructor. The constructor is looked up
 * once, so CreateEvaluator can make new EvaluatorBase instances repeatedly without searching the
 * type again.
 */
using System;
using System.Reflection;

using GarbeNo.PDFMergician.Expressions;

namespace App.Support
{
	internal sealed class EvaluatorActivator
	{
        private readonly Type m_type;
        private readonly ConstructorInfo m_ctor;

		#region //---- properties ----
        public Type EvaluatorType
        {
            get { return m_type; }
        }

        public EvaluatorBase CreateEvaluator()
        {
            // Invoke(null) passes no arguments, matching the empty parameter list that was looked
            // up.
            return (EvaluatorBase)m_ctor.Invoke(null);
        }
		#endregion
        public EvaluatorActivator(Type type)
        {
            m_type = type;
            m_ctor = type.GetConstructor(Type.EmptyTypes);
        }
	}
}
