using System;
using System.Globalization;

namespace App.Support
{
    /// <summary>
    /// Applies the format of a reference to the value it resolved to.
    /// </summary>
    internal static class DataReferenceFormatter
    {
        /// <summary>
        /// A formattable value (number, date) is written with the format in the current
        /// culture; without a format, or for any other value, the value is returned as it is.
        /// </summary>
        internal static object Format(object value, string format)
        {
            IFormattable formattable = value as IFormattable;
            if (format == null || formattable == null)
            {
                return value;
            }
            return formattable.ToString(format, CultureInfo.CurrentCulture);
        }
    }
}
