/*
 * Widget subtype for numeric fields, with a default and a copy constructor.
 */
namespace GarbeNo.PDFMergician.Core
{
   public sealed class NumericWidget : Widget
   {
      public NumericWidget()
      {
      }

      internal NumericWidget(NumericWidget item)
         : base(item)
      {
      }
   }
}
