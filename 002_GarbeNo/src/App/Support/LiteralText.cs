/*
 * Holds template text that is not a data reference and gives its form in the expression language's
 * syntax.
 */
using System;

using GarbeNo.PDFMergician.Expressions;

namespace App.Support
{
	internal class LiteralText : Bindings.DataReferenceBase
	{
		private readonly string m_text;

		public LiteralText(string text)
		{
			m_text = text;
		}

		#region //---- properties ----

        public string Text
		{
			get { return m_text; }
		}

		internal override string Syntax
		{
            // Turns "\$" into "$" and "$[" and "$]" into the expression's open and close
            // characters; ToString still returns the raw text.
            get { return m_text.Replace("\\$", "$").Replace("$[", Expression.OpenCharacters).Replace("$]", Expression.CloseCharacters); }
		}
		#endregion

		public override string ToString()
		{
			return m_text;
		}
	}
}
