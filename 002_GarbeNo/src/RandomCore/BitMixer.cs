namespace RandomCore
{
    /// <summary>
    /// CRC-32 step (reflected polynomial 0xEDB88320) that SeedableGenerator uses to mix its keys.
    /// </summary>
    internal static class BitMixer
    {
        private static readonly uint[] table = CreateTable();

        /// <summary>
        /// Feeds one byte into a running CRC-32 value and returns the new value.
        /// </summary>
        public static uint Update(uint crc, byte value)
        {
            return table[(crc ^ value) & 0xFF] ^ (crc >> 8);
        }

        private static uint[] CreateTable()
        {
            uint[] result = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                result[n] = c;
            }
            return result;
        }
    }
}
