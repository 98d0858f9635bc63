namespace App.Layout
{
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Globalization;

	using GarbeNo.Common.Util;

	using App.Strings;

	/// <summary>
	/// All lengths are held in points, at 72 per inch.
	/// </summary>
	public class UnitConverter
	{
		private const double MetersPerInch = 0.0254;
		private const double PointsPerInch = 72d;
		/// <summary>
		/// 72 / 0.0254; for example 1 m = 2834.65 pt and 10 mm = 28.35 pt.
		/// </summary>
		private const double PointsPerMeter = 2834.645669291339;
		private const double PointsPerPica = 12d;
		private const double PointsPerPoint = 1d;
		private const double PointsPerYard = 2592d;
		private const double PointsPerFoot = 864d;

		/// <summary>
		/// LCID 1033 is en-US, so parsing and formatting always use '.' as the decimal separator,
		/// whatever the machine culture.
		/// </summary>
		private static readonly CultureInfo CurrentCulture = new CultureInfo(1033);

		/// <summary>
		/// Convert a string value to a <see cref="Double"/> in the specified units.
		/// </summary>
		/// <param name="value">A string that specifies the value to convert.</param>
		/// <param name="measure">A <see cref="Unit"/> that specifies the desired format in which to measure value.</param>
		/// <returns>The converted value(s) in point.</returns>
		public static double Parse(string value, Unit measure)
		{
			Unit measurement;
			return ParseWithUnit(value, measure, out measurement);
		}

		/// <summary>
		/// Convert a string value to a <see cref="Double"/> in the specified units.
		/// </summary>
		/// <param name="value">A string that specifies the value to convert.</param>
		/// <param name="measure">A <see cref="Unit"/> that specifies the desired format in which to measure value.</param>
		/// <param name="measurement">When this method returns, contains the unit of the measure that was to calculate the raw value from.</param>
		/// <returns>The converted value(s) in point.</returns>
		public static double ParseWithUnit(string value, Unit measure, out Unit measurement)
		{
			// If no unit suffix is recognised, the caller's unit is used.
			measurement = measure;

			//
			// catch "emptiness".
			if (string.IsNullOrEmpty(value))
			{
				// Null or empty input yields 0 instead of throwing.
				return 0;
			}

			// Needs a number, exactly one space, then a unit, for example "12.5 mm"; the match is
			// anchored only at the start, so trailing text is ignored.
			Match match = Regex.Match(value, @"\A(?<val>\d*\.?\d*)[ ](?<units>pt|mm|cm|m|um|µm|in|ft|yd|pc|%)", RegexOptions.IgnoreCase);
			if (!match.Success)
			{
				throw new FormatException(StringTable.GetString(1622650250) + value);
			}

			if (match.Groups["units"] != null && match.Groups["units"].Success)
			{
				// Each recognised suffix sets the unit used for the conversion.
				switch(match.Groups["units"].Value.ToLower())
				{
					case "pt":
						measurement = Unit.Point;
						break;
					case "pc":
						measurement = Unit.Pica;
						break;
					case "m":
						measurement = Unit.Meter;
						break;
					case "cm":
						measurement = Unit.Centimeter;
						break;
					case "mm":
						measurement = Unit.Millimeter;
						break;
					case "um":
					case "µm":
						measurement = Unit.Micrometer;
						break;
					case "in":
						measurement = Unit.Inch;
						break;
					case "ft":
						measurement = Unit.Foot;
						break;
					case "yd":
						measurement = Unit.Yard;
						break;
					case "%":
						measurement = Unit.Percent;
						break;
				}
			}

			if (match.Groups["val"] != null && match.Groups["val"].Success)
			{
				CultureInfo culture = Culture;
				// The value group can match an empty string, for example ". pt" or " pt", and
				// Double.Parse then throws FormatException.
				double input = Double.Parse(match.Groups["val"].Value, culture);

				// Example: "1 in" becomes 72 and "2 pc" becomes 24.
				return ToPoints(input, measurement);
			}

			throw new FormatException(StringDecoder.DecodeString(1622650262) + value);
		}

		/// <summary>
		/// Convert a <see cref="Double"/> to a string value in the specified unit and format the value in the specifed output format.
		/// </summary>
		/// <param name="value">A <see cref="Double"/> that specifies the value to convert.</param>
		/// <param name="measure">A <see cref="Unit"/> that specifies the desired format in which to measure value.</param>
		/// <returns>The converted value(s) in a format string.</returns>
		public static string FormatLength(double value, Unit measure)
		{
			// The value is converted back into the target unit before formatting.
			double raw = FromPoints(value, measure);
			// This default label stays for units without a case below, such as Percent.
			string unit = StringDecoder4.GetString(1622650300);

			switch (measure)
			{
				case Unit.Point:
					unit = StringDecoder3.DecodeString(1622650255);
					break;
				case Unit.Meter:
					unit = StringTable.GetString(1622650240);
					break;
				case Unit.Centimeter:
					unit = StringDecryptor.DecodeString(1622650244);
					break;
				case Unit.Millimeter:
					unit = StringDecoder4.GetString(1622650260);
					break;
				case Unit.Micrometer:
					unit = StringLookup.GetString(1622650240);
					break;
				case Unit.Pica:
					unit = StringDecoder3.DecodeString(1622650240);
					break;
				case Unit.Inch:
					unit = StringTable.GetString(1622650241);
					break;
				case Unit.Foot:
					unit = StringDecryptor.DecodeString(1622650245);
					break;
				case Unit.Yard:
					unit = StringDecoder4.GetString(1622650261);
					break;
			}
			return string.Format(Culture, StringLookup.GetString(1622650241), raw, unit);
		}

		/// <summary>
		/// Converts the specified value from the given <see cref="Unit"/> to points.
		/// </summary>
		/// <param name="value">A <see cref="Double"/> containing the value to be converted.</param>
		/// <param name="measurement">A <see cref="Unit"/> that specifies the format to convert <paramref name="value"/> from.</param>
		/// <returns>The converted value in points.</returns>
		public static double ToPoints(double value, Unit measurement)
		{
			// Unknown units yield 0.
			double result = 0.0;
			switch (measurement)
			{
				case Unit.Point:
					result = value;
					break;
				case Unit.Meter:
					result = PointsPerMeter * value;
					break;
				case Unit.Centimeter:
					result = PointsPerMeter * value / 100;
					break;
				case Unit.Millimeter:
					result = PointsPerMeter * value / 1000;
					break;
				case Unit.Micrometer:
					result = PointsPerMeter * value / 1000000;
					break;
				case Unit.Pica:
					result = PointsPerPica * value;
					break;
				case Unit.Inch:
					result = PointsPerInch * value;
					break;
				case Unit.Foot:
					result = PointsPerFoot * value;
					break;
				case Unit.Yard:
					result = PointsPerYard * value;
					break;
				case Unit.Percent:
					// Percent becomes a fraction, so 50 gives 0.5, not points.
					result = value / 100;
					break;
			}

			return result;
		}

		/// <summary>
		/// Converts the specified value from points to the given <see cref="Unit"/>.
		/// </summary>
		/// <param name="value">The value in points to be converted.</param>
		/// <param name="measurement">A <see cref="Unit"/> that specifies the format to convert <paramref name="value"/> to.</param>
		/// <returns>The converted value in the given unit.</returns>
		public static double FromPoints(double value, Unit measurement)
		{
			// Unknown units yield 0.
			double result = 0.0;
			switch (measurement)
			{
				case Unit.Point:
					result = value;
					break;
				case Unit.Meter:
					result = value / PointsPerMeter;
					break;
				case Unit.Centimeter:
					result = value / PointsPerMeter * 100;
					break;
				case Unit.Millimeter:
					result = value / PointsPerMeter * 1000;
					break;
				case Unit.Micrometer:
					result = value / PointsPerMeter * 1000000;
					break;
				case Unit.Pica:
					result = value / PointsPerPica;
					break;
				case Unit.Inch:
					result = value / PointsPerInch;
					break;
				case Unit.Foot:
					result = value / PointsPerFoot;
					break;
				case Unit.Yard:
					result = value / PointsPerYard;
					break;
				case Unit.Percent:
					result = value * 100;
					break;
			}
			
			return result;
		}

		public static CultureInfo Culture
		{
			get { return CurrentCulture; }
		}
	}
}
