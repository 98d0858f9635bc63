namespace App.Forms.Options
{
    /// <summary>
    /// The names the colour picker shows for its colour models.
    /// </summary>
    internal static class StandardSwatches
    {
        internal static string GetRgbText()
        {
            return "RGB";
        }

        internal static string GetCmykText()
        {
            return "CMYK";
        }

        internal static string GetGrayText()
        {
            return "Gray";
        }

        internal static string GetTransparentText()
        {
            return "Transparent";
        }
    }
}
