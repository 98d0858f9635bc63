using System;

namespace App.Forms.Options
{
    /// <summary>
    /// The colour models a colour picker offers; a flags value, so several can be allowed at once.
    /// </summary>
    [Flags]
    public enum ColorTypes
    {
        RGB = 1,
        CMYK = 2,
        Gray = 4,
        Transparent = 8,
        All = RGB | CMYK | Gray | Transparent
    }
}
