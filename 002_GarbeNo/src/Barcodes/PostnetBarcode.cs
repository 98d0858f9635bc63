/*
 * Draws a string of digits as a row of black bars, each tall or short by digit, with a check digit
 * appended. The ZipCode setter validates a value before storing it. Compose and BarcodeText both
 * rebuild the digit array from the stored string through ComputeDigits, so the check digit is
 * never stored. When the bars exceed the collection's size, Compose warns through the handlers
 * registered with the add and remove methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using App.Strings;
using SmtpMail;
using TallComponents.PDF;
using TallComponents.PDF.Brushes;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace Barcodes
{
    public class PostnetBarcode : ShapeCollection
    {
        /// <summary>
        /// One row of five entries for each digit value 0 to 9, indexed by that digit; Compose
        /// draws a tall bar for 1 and a short bar for 0.
        /// </summary>
        private static readonly byte[][] barPatterns;
        /// <summary>
        /// Changed only under the instance lock taken by the synchronized add and remove methods.
        /// </summary>
        private EventHandler<WarningEventArgs> overflowHandler;
        private string zipCode = PathStrings.Decode(1622650294);

        public PostnetBarcode(double width, double height)
            : base(width, height)
        {
            // Bars past the given width or height are clipped, so the overflow warning is the only
            // sign that the code did not fit.
            base.Clip = true;
        }

        static PostnetBarcode()
        {
            barPatterns = new byte[][]
            {
                new byte[] { 1, 1, 0, 0, 0 },
                new byte[] { 0, 0, 0, 1, 1 },
                new byte[] { 0, 0, 1, 0, 1 },
                new byte[] { 0, 0, 1, 1, 0 },
                new byte[] { 0, 1, 0, 0, 1 },
                new byte[] { 0, 1, 0, 1, 0 },
                new byte[] { 0, 1, 1, 0, 0 },
                new byte[] { 1, 0, 0, 0, 1 },
                new byte[] { 1, 0, 0, 1, 0 },
                new byte[] { 1, 0, 1, 0, 0 }
            };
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
            // The result includes the appended check digit, so a five-digit code yields six digits
            // and 30 digit bars.
            int[] digits = ComputeDigits(zipCode);
            int count = digits.Length;
            double barWidth = 1.44;
            double gap = 2.16;
            double tall = 9d;
            double tiny = 3.6;
            Brush brush = new SolidBrush(GrayColor.Black);
            double x = 0d;
            base.Add(new RectangleShape(x, 0d, barWidth, tall, null, brush));
            x += barWidth + gap;
            for (int i = 0; i < count; i++)
            {
                byte[] pattern = barPatterns[digits[i]];
                for (int j = 0; j < 5; j++)
                {
                    double height = ((pattern[j] == 0) ? tiny : tall);
                    base.Add(new RectangleShape(x, 0d, barWidth, height, null, brush));
                    x += barWidth + gap;
                }
            }
            base.Add(new RectangleShape(x, 0d, barWidth, tall, null, brush));
            // Only the bar width is added after the last bar, so x is the exact right edge: 32
            // bars give 32 × 1.44 + 31 × 2.16 = 113.04 units for five digits.
            x += barWidth;
            if (x > base.Width || tall > base.Height)
            {
                if (overflowHandler != null)
                {
                    overflowHandler(this, new WarningEventArgs(base.Width, base.Height, x, tall));
                }
            }
        }

        public string BarcodeText
        {
            get
            {
                int[] digits = ComputeDigits(zipCode);
                StringBuilder builder = new StringBuilder();
                foreach (int i in digits)
                {
                    builder.Append(i);
                }
                return builder.ToString();
            }
        }

        private static int[] ComputeDigits(string value)
        {
            int length = value.Length;
            int[] digits = new int[length + 1];
            int sum = 0;
            for (int i = 0; i < length; i++)
            {
                // Subtracting 48 maps '0' through '9' to 0 through 9, which relies on the setter
                // having accepted only digit characters.
                digits[i] = value[i] - 48;
                sum += digits[i];
            }
            // The check digit makes the total a multiple of ten: for "12345" the sum is 15, so (10
            // − 5) % 10 = 5, while a sum of 20 gives 0 rather than 10.
            digits[digits.Length - 1] = ((10 - sum % 10) % 10);
            return digits;
        }

        private static void ValidateZipCode(string value)
        {
            int length = value.Length;
            for (int i = 0; i < length; i++)
            {
                if (!char.IsDigit(value, i))
                {
                    throw new ArgumentException(StringDecoder5.Decode(1622650287));
                }
            }
            // Only lengths 5, 9 and 11 are accepted, and any other length, including empty,
            // throws.
            switch (length)
            {
                case 5:
                case 9:
                case 11:
                    return;
            }
            throw new ArgumentException(StringDecoder5.Decode(1622650272));
        }
    }
}
