using System;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	public partial class EditionSelector
	{
		/// <summary>
		/// Shows the selector of the current edition, the type list for XML and the source type
		/// selector for Database, and hides the other; an edition without one shows neither.
		/// </summary>
		private void ShowEditionControl()
		{
			typeList.Visible = edition == Edition.XML;
			sourceTypeSelector.Visible = edition == Edition.Database;
			Height = ContentHeight;
		}
	}
}
