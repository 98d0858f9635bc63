using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace RandomCore
{
	/// <summary>
	/// Pattern expression syntax.
	/// 
	/// -pattern1;+pattern2;...;+patternN
	/// 
	/// 
	/// Semnification. if test string respects on pattern then will be 
	/// add to selection. This evaluation is done using AND boolean operation.
	/// </summary>
	public class RegexFilter : IValidator
	{
		private string _pattern;
		private ArrayList _positivePattern; // inclusive patterns
		private ArrayList _negativePattern; // exclusive patterns
	    
		public RegexFilter(string pattern)
		{
			_pattern = pattern;

			_positivePattern = new ArrayList();
			_negativePattern = new ArrayList();

			Init();
		}

		/// <summary>
		/// Validate pattern. If return false then the pattern is incorrect.
		/// </summary>
		/// <param name="pattern">test pattern</param>
		/// <returns>true if correct, false otherwise</returns>
		public static bool IsValidRegex(string pattern)
		{
			bool ret = true;
			try
			{
				// Tests a single raw regex only; it does not split on ";" or strip a sign.
				new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			}
			catch(ArgumentException)
			{
				ret = false;
			}

			return ret;
		}

		
		/// <summary>
		/// Validate syntax for pattern. If pattern is not correct then return false.
		/// </summary>
		/// <param name="pattern">the pattern to be checked</param>
		/// <returns>true if syntax is correct false otherwise</returns>
		public static bool IsValidFilterExpression(string pattern)
		{
			if (pattern == null)
			{
				throw new ArgumentNullException(App.Strings.StringDecoder2.Decode(1622650286));
			}

			bool ret = true;
			try
			{
				string[] expr = SplitPatterns(pattern);
				for(int i=0;i<expr.Length;i++)
				{
				
					// Mirrors the parsing in Init; keep both in step or validation will accept
					// expressions the constructor rejects.
					if (expr[i] != null && expr[i].Length > 0)
					{
						string re=null;
						if (expr[i][0] == '+') re=expr[i].Substring(1, expr[i].Length-1);
						else if (expr[i][0] == '-') re=expr[i].Substring(1, expr[i].Length-1);
						else re=expr[i];
					
						new Regex(re, RegexOptions.Singleline | RegexOptions.IgnoreCase);
					}
				}

			}
			catch(ArgumentException)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Split a string based on ';' character. This function take care of '\;' and '\\' and considered ignorable character.
		/// </summary>
		/// <param name="pattern">the pattern to be splitted</param>
		/// <returns>the strings that are result after string spliting</returns>
		public static string[] SplitPatterns(string pattern)
		{
			char ch = '\\';
			char[] separators = new char[]{';'};
			ArrayList items = new ArrayList();

			if (pattern != null && pattern.Length > 0)
			{
				// Starts at -1 and runs one step past the end, so the final pass (i == Length)
				// flushes the last item; "a;b" yields {"a","b"} and "a;" yields {"a",""}.
				int i = -1;
				StringBuilder buffer = new StringBuilder();

				while(i < pattern.Length)
				{
					i++;
					if (i >= pattern.Length) 
						items.Add(buffer.ToString());
					else if (pattern[i] == ch)
					{
						// A backslash copies the next character literally and drops itself, so
						// "a\;b" gives one item "a;b" and "\\" gives "\". A trailing lone
						// backslash throws ArgumentException.
						i++;
						if (i >= pattern.Length)
						{
							throw new ArgumentException(App.Strings.StringDecoder2.Decode(1622650287), App.Strings.StringDecryptor2.DecryptString(1622650282));
						}

						buffer.Append(pattern[i]);
					}
					else if (Array.IndexOf(separators, pattern[i])>=0)
					{
						items.Add(buffer.ToString());
						buffer.Length = 0;
					}
					else
					{
						buffer.Append(pattern[i]);
					}
				}
			}

			return (string[])items.ToArray(typeof(string));
		}

		public override string ToString()
		{
			return _pattern;
		}

		/// <summary>
		/// Validate a string are checked against the pattern.
		/// </summary>
		/// <param name="value">the value to be checked</param>
		/// <returns>true if the value respect the pattern, false otherwise</returns>
		public bool IsIncluded(string value)
		{
			bool ret = false;
			// if there is no positive patterns then all test string is accepted
			// we have condition <item1, ..., itemn> with n possible equal to 0
			if (_positivePattern.Count == 0) 
			{
				ret = true;
			}
			else
			{
				foreach(Regex re in _positivePattern)
				{
					if (re.IsMatch(value))
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Check a value to be rejected by pattern.
		/// </summary>
		/// <param name="value">value to be checked</param>
		/// <returns>true if the value will be rejected, false otherwise</returns>
		public bool IsExcluded(string value)
		{
			bool ret = false;
			foreach(Regex re in _negativePattern)
			{
				if (re.IsMatch(value))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Validate a string are checked against the pattern.
		/// </summary>
		/// <param name="value">the value to be checked</param>
		/// <returns>true if the value respect the pattern, false otherwise</returns>
		public bool IsValid(string value)
		{
			// Exclusion wins over inclusion: a value matching both a "+" and a "-" entry is
			// rejected.
			return IsIncluded(value) && !IsExcluded(value);
		}

		private void Init()
		{
			// A null pattern leaves both lists empty, so IsValid accepts every value.
			if (_pattern == null)
			{
				return ;
			}

			// split pattern to individual expressions
			string[] expressions = SplitPatterns(_pattern);

			// read for each expression
			for(int i=0;i<expressions.Length;i++)
			{
				// Empty entries, such as those from ";;" or a trailing ";", are skipped rather
				// than becoming match-all regexes.
				if (expressions[i] != null && expressions[i].Length > 0)
				{
					// Only a leading "-" excludes; "+" or no sign both include. A lone "+" or "-"
					// leaves an empty regex, which matches everything.
					bool inclusive = !(expressions[i][0] == '-');
					string re=null;
					if (expressions[i][0] == '+') re=expressions[i].Substring(1, expressions[i].Length-1);
					else if (expressions[i][0] == '-') re=expressions[i].Substring(1, expressions[i].Length-1);
					else re=expressions[i];
					
					if (inclusive)
					{
						// Options match those used by IsValidFilterExpression apart from Compiled,
						// so a validated expression also builds here.
						_positivePattern.Add(new Regex(re, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline));
				    }
					else
					{
						_negativePattern.Add(new Regex(re, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline));
				    }
				}
			}
		}
	}
}
