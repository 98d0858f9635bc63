/*
 * Holds a single Size; two getters read the same field, and PassThrough ignores it.
 */
using System.Drawing;

namespace App.Exporting.Paths
{
    internal sealed class SizeHolder : ElementBase
    {
        private Size size;
        public SizeHolder()
        {
        }

        public Size Size()
        {
            return this.size;
        }

        public Size CurrentSize()
        {
            return this.size;
        }

        /// <summary>
        /// Returns the caller's value unchanged, whatever the stored size is.
        /// </summary>
        public Size PassThrough(Size value)
        {
            return value;
        }
    }
}
