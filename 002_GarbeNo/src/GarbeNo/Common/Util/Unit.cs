namespace GarbeNo.Common.Util
{
    /// <summary>
    /// The measurement unit.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// A point (1/72 of an inch).
        /// </summary>
        Point = 0,

        /// <summary>
        /// One meter.
        /// </summary>
        Meter = 1,

        /// <summary>
        /// One centimeter.
        /// </summary>
        Centimeter = 2,

        /// <summary>
        /// One millimeter.
        /// </summary>
        Millimeter = 3,

        /// <summary>
        /// One micrometer.
        /// </summary>
        Micrometer = 4,

        /// <summary>
        /// One pica (1/6 of an inch).
        /// </summary>
        Pica = 5,

        /// <summary>
        /// One inch.
        /// </summary>
        Inch = 6,

        /// <summary>
        /// One foot.
        /// </summary>
        Foot = 7,

        /// <summary>
        /// One yard.
        /// </summary>
        Yard = 8,

        /// <summary>
        /// A percent.
        /// </summary>
        Percent = 9
    }
}
