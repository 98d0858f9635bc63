/*
 * Literal text taken from a quoted string, whose Syntax is the raw text with no replacements.
 */
namespace App.Support
{
	internal sealed class QuotedLiteral : LiteralText
	{
		public QuotedLiteral(string text) : base(text)
		{
		}

		#region //---- properties ----

		internal override string Syntax
		{
			get { return this.Text; }
		}
		#endregion
	}
}
