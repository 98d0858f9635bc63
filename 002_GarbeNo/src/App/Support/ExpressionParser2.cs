/*
 * Splits template text into an ordered sequence of literal parts and data references.
 * ParseWithQuotes first cuts out double-quoted strings as QuotedLiteral parts and passes the text
 * between them to ParseTemplate. ParseTemplate finds "$[ ... ]" blocks, following nested brackets,
 * hands each block to ExpressionParser.Parse and keeps the text around them as LiteralText. Both
 * methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace App.Support
{
	internal sealed class ExpressionParser2
	{
		private const char c_quote = '"';

		/// <summary>
		/// Scans one character at a time. Example "a$[x[1]]b": at "$[" the literal "a" is flushed
		/// and the count is 1; '[' raises it to 2; the first ']' lowers it to 1; the second ']'
		/// brings it to 0, so "$[x[1]]" is parsed; "b" is flushed at the end, giving three parts.
		/// </summary>
		public static Bindings.DataReferenceBase[] ParseTemplate(string expression)
		{
			if (expression.Length == 0)
			{
				return new Bindings.DataReferenceBase[0];
			}
			// Without any '$' the whole text is one literal and the scan is skipped.
			if (expression.IndexOf('$') < 0)
			{
				return new Bindings.DataReferenceBase[] { new LiteralText(expression) };
			}
			List<Bindings.DataReferenceBase> expressions = new List<Bindings.DataReferenceBase>();
			int i = 0;
			int numExpressions = 0;
			int j = expression.Length;
			// isPdfmExpression is true from "$[" up to its matching ']'; numExpressions counts the
			// brackets still open inside that block.
			bool isPdfmExpression = false;
			StringBuilder expressionBuilder = new StringBuilder(j);
			while (i < j)
			{
				char c = expression[i];
				switch (c)
				{
                    case '$':
                        if (!isPdfmExpression)
                        {
                            // When '$' is the last character, ' ' is used as the next character,
                            // so it takes the default branch and stays literal.
                            char openChar = i + 1 < j ? expression[i + 1] : ' ';
                            switch (openChar)
                            {
                                // "$$" puts a single '$' into the text; i++ skips the second one.
                                case '$':
                                    // is an escaped '$'
                                    i++;
                                    expressionBuilder.Append(c);
                                    break;
                                case '[':
                                    // is the start of a new expression
                                    if (expressionBuilder.Length > 0)
                                    {
                                        expressions.Add(new LiteralText(expressionBuilder.ToString()));
                                        expressionBuilder = new StringBuilder();
                                    }
                                    i++;
                                    expressionBuilder.Append(c);
                                    expressionBuilder.Append(openChar);
                                    isPdfmExpression = true;
                                    // Set to 1 for the '[' just consumed, since a new block always
                                    // starts from zero depth.
                                    numExpressions = 1;
                                    break;
                                default:
                                    // a lone '$' is literal text
                                    expressionBuilder.Append(c);
                                    break;
                            }
                        }
                        else
                        {
                            // Inside a block '$' is kept as it is, so "$$" or "$[" there do not
                            // start anything new.
                            expressionBuilder.Append(c);
                        }
                        break;
                    case '[':
                        expressionBuilder.Append(c);
                        // Brackets outside a block are plain text and are not counted.
                        if (isPdfmExpression)
                        {
                            numExpressions++;
                        }
                        break;
                    case ']':
                        expressionBuilder.Append(c);
                        if (isPdfmExpression)
                        {
                            numExpressions--;
                            // Only the ']' that brings the count to zero ends the block; the
                            // builder then holds the whole "$[...]", outer brackets included.
                            if (numExpressions == 0)
                            {
                                Bindings.DataReference pdfmExpression = ExpressionParser.Parse(expressionBuilder.ToString());
                                expressions.Add(pdfmExpression);
                                expressionBuilder = new StringBuilder();
                                isPdfmExpression = false;
                            }
                        }
                        break;
                    case '\\':
                        // '\' will NOT escape characters - only '$' can be escaped
                        expressionBuilder.Append(c);
                        break;
                    default:
                        expressionBuilder.Append(c);
                        break;
				}	
				i++;
			}
			// Leftover text is kept as a literal; an unclosed "$[" also ends up here as
			// LiteralText instead of being parsed.
			if (expressionBuilder.Length > 0)
			{
                expressions.Add(new LiteralText(expressionBuilder.ToString()));
			}

			return expressions.ToArray();		
		}

		/// <summary>
		/// Example: a "b$[x]" c gives ParseTemplate's parts for "a ", then one QuotedLiteral for
		/// "b$[x]" with its quotes, so "$[" inside quotes is not parsed, then ParseTemplate's parts
		/// for " c".
		/// </summary>
		public static Bindings.DataReferenceBase[] ParseWithQuotes(string expression)
		{
			if (expression.Length == 0)
			{
				return new Bindings.DataReferenceBase[0];
			}
			if (expression.IndexOf('"') < 0)
			{
				return ParseTemplate(expression);
			}

			int i = 0;
			int j = expression.Length;
			bool isInQuotedString = false;
			StringBuilder expressionBuilder = new StringBuilder();
            List<Bindings.DataReferenceBase> result = new List<Bindings.DataReferenceBase>();
			while (i < j)
			{
				char c = expression[i];
				switch (c)
				{
					case '"':
						char closeChar = i + 1 < j ? expression[i + 1] : ' ';
						// A doubled quote is an escape only inside a quoted string, and both
						// quotes are kept in the text; outside one, the first quote opens a
						// string.
						if (isInQuotedString && closeChar == c)
						{
							// is an escaped '"'
							expressionBuilder.Append(c);
							expressionBuilder.Append(closeChar);
							i++;
						}
						else
						{
							if (!isInQuotedString)
							{
								// is the start of a new expression
								result.AddRange(ParseTemplate(expressionBuilder.ToString()));
								expressionBuilder = new StringBuilder();
								expressionBuilder.Append(c);
							}
							else
							{
								// is the end of the string
								expressionBuilder.Append(c);
								result.Add(new QuotedLiteral(expressionBuilder.ToString()));
								expressionBuilder = new StringBuilder();
							}
							isInQuotedString = !isInQuotedString;
						}
						break;
					default:
						expressionBuilder.Append(c);
						break;
				}	
				i++;
			}
			// With an unclosed quote, the rest of the text from the opening quote on becomes one
			// QuotedLiteral.
			if (expressionBuilder.Length > 0)
			{
				if (!isInQuotedString)
				{
					result.AddRange(ParseTemplate(expressionBuilder.ToString()));
				}
				else
				{
					result.Add(new QuotedLiteral(expressionBuilder.ToString()));
				}
			}

			return result.ToArray();		
		}
	}
}
