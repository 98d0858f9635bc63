using System;
using System.Runtime.CompilerServices;
using TallComponents.PDF.Shapes;

namespace Barcodes
{
    /// <summary>
    /// The four-state OneCode (Intelligent Mail) barcode of a 20-digit tracking code followed by a
    /// routing code of 0, 5, 9 or 11 digits. Drawing its bars needs the symbology's bar table,
    /// which this version does not hold: the data is checked, and drawing reports that the bars
    /// cannot be drawn through the overflow handlers.
    /// </summary>
    public class OneCodeBarcodeShape : ShapeCollection
    {
        private EventHandler<WarningEventArgs> overflowHandler;
        private string zipCode = string.Empty;

        public OneCodeBarcodeShape(double width, double height)
            : base(width, height)
        {
            base.Clip = true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddOverflowHandler(EventHandler<WarningEventArgs> handler)
        {
            overflowHandler += handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveOverflowHandler(EventHandler<WarningEventArgs> handler)
        {
            overflowHandler -= handler;
        }

        /// <summary>
        /// The tracking code and routing code, digits only.
        /// </summary>
        public string ZipCode
        {
            get
            {
                return zipCode;
            }
            set
            {
                ValidateZipCode(value);
                zipCode = value;
            }
        }

        protected override void Compose()
        {
            if (overflowHandler != null)
            {
                overflowHandler(this, new WarningEventArgs(base.Width, base.Height, 0d, 0d));
            }
        }

        private static void ValidateZipCode(string value)
        {
            int length = value.Length;
            for (int i = 0; i < length; i++)
            {
                if (!char.IsDigit(value, i))
                {
                    throw new ArgumentException("value");
                }
            }
            switch (length)
            {
                case 20:
                case 25:
                case 29:
                case 31:
                    return;
            }
            throw new ArgumentException("value");
        }
    }
}
