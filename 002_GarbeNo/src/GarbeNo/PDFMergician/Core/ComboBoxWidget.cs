/*
 * Widget for a combo box; it adds no state and relies on the base Widget for copying.
 */
using System.Xml.Serialization;
using TallComponents.PDF.Annotations.Widgets;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// ComboBoxWidget class.
	/// </summary>
	public sealed class ComboBoxWidget : Widget
	{
		public ComboBoxWidget()
		{
		}

		internal ComboBoxWidget(ComboBoxWidget source)
			: base(source)
		{
		}
	}
}
