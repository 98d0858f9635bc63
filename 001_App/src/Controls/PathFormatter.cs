using System.IO;

namespace Controls
{
    /// <summary>
    /// Cuts file paths to a length that fits a title bar or a menu.
    /// </summary>
    internal static class PathFormatter
    {
        private const string Ellipsis = "...";

        /// <summary>
        /// Text for a menu entry: the path cut to the given length.
        /// </summary>
        internal static string Format(string text, int length)
        {
            return Shorten(text, length);
        }

        /// <summary>
        /// Keeps the root and as many of the last parts of the path as fit into maxLength, with an
        /// ellipsis in place of the folders left out. A file name that alone is too long keeps its end.
        /// </summary>
        internal static string Shorten(string path, int maxLength)
        {
            if (string.IsNullOrEmpty(path) || path.Length <= maxLength)
            {
                return path;
            }
            char separator = Path.DirectorySeparatorChar;
            string root = Path.GetPathRoot(path) ?? string.Empty;
            string[] parts = path.Substring(root.Length).Split(separator, Path.AltDirectorySeparatorChar);
            string tail = parts[parts.Length - 1];
            if (root.Length + Ellipsis.Length + 1 + tail.Length > maxLength)
            {
                int keep = System.Math.Max(0, maxLength - Ellipsis.Length);
                return Ellipsis + tail.Substring(tail.Length - System.Math.Min(keep, tail.Length));
            }
            for (int index = parts.Length - 2; index > 0; index--)
            {
                string longer = parts[index] + separator + tail;
                if (root.Length + Ellipsis.Length + 1 + longer.Length > maxLength)
                {
                    break;
                }
                tail = longer;
            }
            return root + Ellipsis + separator + tail;
        }
    }
}
