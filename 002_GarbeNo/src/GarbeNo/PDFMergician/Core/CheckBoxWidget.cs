/*
 * Widget for a check box; it adds no state and leaves copying to the base Widget.
 */
using System.Xml.Serialization;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// CheckBoxWidget class.
	/// </summary>
	public sealed class CheckBoxWidget : Widget
	{
		public CheckBoxWidget()
		{
		}

        internal CheckBoxWidget(CheckBoxWidget source)
			: base(source)
		{
		}
	}
}
