using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A text field for a password: flattened, it shows one asterisk per character.
	/// </summary>
	public sealed class Password : TextBase
	{
		public Password()
		{
		}

		internal Password(Password source)
			: base(source)
		{
		}

		public Password(string name)
			: base(name)
		{
		}

		public override string DefaultName
		{
			get { return ResourceStrings.PasswordName; }
		}

		internal override string GetDisplayText(string value)
		{
			return value == null ? null : new string('*', value.Length);
		}

		protected override Widget CreateWidget()
		{
			return new TextBoxWidget();
		}
	}
}
