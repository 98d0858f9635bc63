using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A text field that holds a date or time, written as its expression gives it.
	/// </summary>
	public sealed class DateTime : TextBase
	{
		public DateTime()
		{
		}

		internal DateTime(DateTime source)
			: base(source)
		{
		}

		public DateTime(string name)
			: base(name)
		{
		}

		public override string DefaultName
		{
			get { return ResourceStrings.DateTimeName; }
		}

		protected override Widget CreateWidget()
		{
			return new TextBoxWidget();
		}
	}
}
