using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// The name and data type of one field (column) of a data source.
	/// </summary>
	public sealed class FieldInfo
	{
		private readonly string name;
		private readonly string dataTypeName;

		public FieldInfo(string name, string dataTypeName)
		{
			this.name = name;
			this.dataTypeName = dataTypeName;
		}

		public string Name
		{
			get { return name; }
		}

		public string DataTypeName
		{
			get { return dataTypeName; }
		}
	}
}
