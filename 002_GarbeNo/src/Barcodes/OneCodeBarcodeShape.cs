using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using TallComponents.PDF.Brushes;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace Barcodes
{
    /// <summary>
    /// The four-state OneCode (Intelligent Mail) barcode of a 20-digit tracking code followed by a
    /// routing code of 0, 5, 9 or 11 digits: 65 bars, each full, ascender, descender or tracker, as
    /// the specification USPS-B-3200 encodes them. Data it cannot encode is reported through the
    /// overflow handlers and draws nothing.
    /// </summary>
    public class OneCodeBarcodeShape : ShapeCollection
    {
        private static readonly byte[][] barTable;
        private static readonly int[] table5of13;
        private static readonly int[] table2of13;
        private EventHandler<WarningEventArgs> overflowHandler;
        private string zipCode = string.Empty;

        public OneCodeBarcodeShape(double width, double height)
            : base(width, height)
        {
            base.Clip = true;
        }

        static OneCodeBarcodeShape()
        {
            // Each bar's descender character and bit, then its ascender character and bit
            // (characters A to J are 0 to 9).
            barTable = new byte[][]
            {
                new byte[] { 7, 2, 4, 3 },
                new byte[] { 1, 10, 0, 0 },
                new byte[] { 9, 12, 2, 8 },
                new byte[] { 5, 5, 6, 11 },
                new byte[] { 8, 9, 3, 1 },
                new byte[] { 0, 1, 5, 12 },
                new byte[] { 2, 5, 1, 8 },
                new byte[] { 4, 4, 9, 11 },
                new byte[] { 6, 3, 8, 10 },
                new byte[] { 3, 9, 7, 6 },
                new byte[] { 5, 11, 1, 4 },
                new byte[] { 8, 5, 2, 12 },
                new byte[] { 9, 10, 0, 2 },
                new byte[] { 7, 1, 6, 7 },
                new byte[] { 3, 6, 4, 9 },
                new byte[] { 0, 3, 8, 6 },
                new byte[] { 6, 4, 2, 7 },
                new byte[] { 1, 1, 9, 9 },
                new byte[] { 7, 10, 5, 2 },
                new byte[] { 4, 0, 3, 8 },
                new byte[] { 6, 2, 0, 4 },
                new byte[] { 8, 11, 1, 0 },
                new byte[] { 9, 8, 3, 12 },
                new byte[] { 2, 6, 7, 7 },
                new byte[] { 5, 1, 4, 10 },
                new byte[] { 1, 12, 6, 9 },
                new byte[] { 7, 3, 8, 0 },
                new byte[] { 5, 8, 9, 7 },
                new byte[] { 4, 6, 2, 10 },
                new byte[] { 3, 4, 0, 5 },
                new byte[] { 8, 4, 5, 7 },
                new byte[] { 7, 11, 1, 9 },
                new byte[] { 6, 0, 9, 6 },
                new byte[] { 0, 6, 4, 8 },
                new byte[] { 2, 1, 3, 2 },
                new byte[] { 5, 9, 8, 12 },
                new byte[] { 4, 11, 6, 1 },
                new byte[] { 9, 5, 7, 4 },
                new byte[] { 3, 3, 1, 2 },
                new byte[] { 0, 7, 2, 0 },
                new byte[] { 1, 3, 4, 1 },
                new byte[] { 6, 10, 3, 5 },
                new byte[] { 8, 7, 9, 4 },
                new byte[] { 2, 11, 5, 6 },
                new byte[] { 0, 8, 7, 12 },
                new byte[] { 4, 2, 8, 1 },
                new byte[] { 5, 10, 3, 0 },
                new byte[] { 9, 3, 0, 9 },
                new byte[] { 6, 5, 2, 4 },
                new byte[] { 7, 8, 1, 7 },
                new byte[] { 5, 0, 4, 5 },
                new byte[] { 2, 3, 0, 10 },
                new byte[] { 6, 12, 9, 2 },
                new byte[] { 3, 11, 1, 6 },
                new byte[] { 8, 8, 7, 9 },
                new byte[] { 5, 4, 0, 11 },
                new byte[] { 1, 5, 2, 2 },
                new byte[] { 9, 1, 4, 12 },
                new byte[] { 8, 3, 6, 6 },
                new byte[] { 7, 0, 3, 7 },
                new byte[] { 4, 7, 7, 5 },
                new byte[] { 0, 12, 1, 11 },
                new byte[] { 2, 9, 9, 0 },
                new byte[] { 6, 8, 5, 3 },
                new byte[] { 3, 10, 8, 2 }
            };
            table5of13 = CreateCharacterTable(5, 1287);
            table2of13 = CreateCharacterTable(2, 78);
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
                zipCode = value;
            }
        }

        protected override void Compose()
        {
            int[] characters = ComputeCharacters(zipCode);
            if (characters == null)
            {
                if (overflowHandler != null)
                {
                    overflowHandler(this, new WarningEventArgs(base.Width, base.Height, 0d, 0d));
                }
                return;
            }
            double pitch = base.Width / barTable.Length;
            double barWidth = pitch * 0.4;
            double third = base.Height / 3d;
            Brush brush = new SolidBrush(GrayColor.Black);
            for (int i = 0; i < barTable.Length; i++)
            {
                byte[] bar = barTable[i];
                bool descender = (characters[bar[0]] & (1 << bar[1])) != 0;
                bool ascender = (characters[bar[2]] & (1 << bar[3])) != 0;
                double bottom = descender ? 0d : third;
                double top = ascender ? base.Height : 2d * third;
                base.Add(new RectangleShape(i * pitch, bottom, barWidth, top - bottom, null, brush));
            }
        }

        /// <summary>
        /// The ten 13-bit characters of the code, or null when the code cannot be encoded.
        /// </summary>
        private static int[] ComputeCharacters(string value)
        {
            if (value == null || !IsValid(value))
            {
                return null;
            }
            // The routing code, then the tracking code, into one binary value.
            string routing = value.Substring(20);
            BigInteger binary = BigInteger.Zero;
            switch (routing.Length)
            {
                case 5:
                    binary = BigInteger.Parse(routing) + 1;
                    break;
                case 9:
                    binary = BigInteger.Parse(routing) + 100001;
                    break;
                case 11:
                    binary = BigInteger.Parse(routing) + 1000100001;
                    break;
            }
            for (int i = 0; i < 20; i++)
            {
                binary = binary * (i == 1 ? 5 : 10) + (value[i] - '0');
            }
            int fcs = ComputeFrameCheckSequence(binary);

            // Ten codewords: J, then I to B, then A; J carries the orientation, A the top FCS bit.
            int[] codewords = new int[10];
            codewords[9] = (int)(binary % 636) * 2;
            binary /= 636;
            for (int i = 8; i > 0; i--)
            {
                codewords[i] = (int)(binary % 1365);
                binary /= 1365;
            }
            codewords[0] = (int)binary + ((fcs & 0x400) != 0 ? 659 : 0);

            // Codewords to characters; the other ten FCS bits invert the characters they stand for.
            int[] characters = new int[10];
            for (int i = 0; i < 10; i++)
            {
                int codeword = codewords[i];
                characters[i] = codeword < table5of13.Length ? table5of13[codeword] : table2of13[codeword - table5of13.Length];
                if ((fcs & (1 << i)) != 0)
                {
                    characters[i] = ~characters[i] & 0x1FFF;
                }
            }
            return characters;
        }

        /// <summary>
        /// The 11-bit frame check sequence of the 102 bits of the binary value, high bit first.
        /// </summary>
        private static int ComputeFrameCheckSequence(BigInteger binary)
        {
            int fcs = 0x7FF;
            for (int i = 101; i >= 0; i--)
            {
                int bit = (binary >> i).IsEven ? 0 : 1;
                bool feedback = ((fcs >> 10) ^ bit) != 0;
                fcs = ((fcs << 1) ^ (feedback ? 0xF35 : 0)) & 0x7FF;
            }
            return fcs;
        }

        /// <summary>
        /// The 13-bit characters with the given number of bits set: each pair of a value and its
        /// reverse from the start of the table, and the values that read the same both ways from
        /// its end.
        /// </summary>
        private static int[] CreateCharacterTable(int bits, int length)
        {
            int[] table = new int[length];
            int lower = 0;
            int upper = length - 1;
            for (int value = 0; value < 0x2000; value++)
            {
                int count = 0;
                int reverse = 0;
                for (int i = 0; i < 13; i++)
                {
                    int bit = (value >> i) & 1;
                    count += bit;
                    reverse |= bit << (12 - i);
                }
                if (count != bits || reverse < value)
                {
                    continue;
                }
                if (reverse == value)
                {
                    table[upper--] = value;
                }
                else
                {
                    table[lower++] = value;
                    table[lower++] = reverse;
                }
            }
            return table;
        }

        /// <summary>
        /// Twenty digits of tracking code, the second of them 0 to 4, and 0, 5, 9 or 11 digits of
        /// routing code.
        /// </summary>
        private static bool IsValid(string value)
        {
            int length = value.Length;
            for (int i = 0; i < length; i++)
            {
                if (value[i] < '0' || value[i] > '9')
                {
                    return false;
                }
            }
            switch (length)
            {
                case 20:
                case 25:
                case 29:
                case 31:
                    return value[1] <= '4';
            }
            return false;
        }
    }
}
