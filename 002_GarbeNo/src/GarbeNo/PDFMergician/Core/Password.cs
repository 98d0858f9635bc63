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

		/// <summary>
		/// A text field with the password flag, so viewers hide what is typed.
		/// </summary>
		internal override TallComponents.PDF.Forms.Fields.ValueField CreatePdfField(string name)
		{
			TallComponents.PDF.Forms.Fields.TextField field = new TallComponents.PDF.Forms.Fields.TextField(name);
			field.Password = true;
			return field;
		}

		protected override Widget CreateWidget()
		{
			return new TextBoxWidget();
		}
	}
}
