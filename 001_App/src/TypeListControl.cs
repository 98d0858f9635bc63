using System;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	/// <summary>
	/// The kinds of data source as a group of options: Excel, Access, CSV and OLE DB.
	/// </summary>
	public class TypeListControl : CheckOptionGroup
	{
		public TypeListControl()
		{
			BuildOptions(new CheckOption[]
			{
				new CheckOption("Excel", typeof(XLSDataSource)),
				new CheckOption("Access", typeof(MDBDataSource)),
				new CheckOption("CSV", typeof(CSVDataSource)),
				new CheckOption("OLE DB", typeof(OleDbDataSource))
			});
		}
	}
}
