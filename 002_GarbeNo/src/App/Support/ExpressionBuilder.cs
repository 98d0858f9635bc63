/*
 * Copies an expression so that it uses a new resolver, by calling the expression type's non-public
 * constructor that takes an IExpressionResolver and an instance of that same type. These
 * constructors are found by reflection once per concrete type and kept in a dictionary for later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using GarbeNo.PDFMergician.Expressions;

namespace App.Support
{
	internal sealed class ExpressionBuilder
	{
        private readonly Dictionary<Type, ConstructorInfo> m_constuctors = new Dictionary<Type, ConstructorInfo>();

        public Expression Build(IExpressionResolver newResolver, Expression expression)
        {
            if (expression == null)
            {
                return null;
            }

            // GetType gives the runtime type, so every concrete expression subclass needs its own
            // such constructor.
            ConstructorInfo ctor = GetCloneConstructor(expression.GetType());
            return (Expression)ctor.Invoke(new object[] { newResolver, expression }); 
        }

        private ConstructorInfo GetCloneConstructor(Type type)
        {
            ConstructorInfo ctor;
            if (m_constuctors.TryGetValue(type, out ctor))
            {
                return ctor;
            }

            // The second parameter must be exactly the runtime type; a constructor that takes only
            // a base type is not matched and leads to the exception below.
            ctor = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, 
                new Type[] {typeof(IExpressionResolver), type}, null);

            if (ctor == null)
            {
                throw new GarbeNo.PDFMergician.Core.MergeException("Error in: " + type.FullName);
            }
            m_constuctors.Add(type, ctor);
            return ctor;
        }
	}
}
