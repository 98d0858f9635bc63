/*
 * Converts between page orientations and rotation angles and reads pen widths safely.
 * OrientationToDegrees maps each of the four orientations to a multiple of 90.
 * DegreesToOrientation normalizes any angle and snaps it to the nearest quarter turn, rounding
 * down on exact halves.
 */
using App.Strings;
using TallComponents.PDF;
using TallComponents.PDF.Pens;

namespace App.TextFitting
{
	abstract partial class FitStrategyBase
	{
		protected FitStrategyBase()
		{
		}

		static int OrientationToDegrees(Orientation orientation)
		{
			switch (orientation)
			{
				case (Orientation.Portrait) :
				{
					return 0;
				}
				case (Orientation.Landscape) :
				{
					return 90;
				}
				case (Orientation.ReversePortrait) :
				{
					return 180;
				}
				case (Orientation.ReverseLandscape) :
				{
					return 270;
				}
				default :
				{
					// Any enum value outside the four handled cases throws, with the value
					// appended to the message.
					throw new System.ArgumentException(StringDecoder3.DecodeString(1622650364) + orientation);
				}
			}
		}

		internal static Orientation DegreesToOrientation(int angle)
		{
			// Adding 1080 folds negative angles down to -1080 into 0 to 359; for example -90 gives
			// 990 % 360 = 270, which is ReverseLandscape.
			angle = (angle + 1080) % 360;

			switch (angle)
			{
				case (0) :
				{
					return Orientation.Portrait;
				}
				case (90) :
				{
					return Orientation.Landscape;
				}
				case (180) :
				{
					return Orientation.ReversePortrait;
				}
				case (270) :
				{
					return Orientation.ReverseLandscape;
				}
				default :
				{
					// For in-between angles, 45 maps to Portrait, 46 to Landscape and 316 to
					// Portrait. Angles below -1080 remain negative after the modulo and also reach
					// Portrait here.
					if (angle <= 45)
						return Orientation.Portrait;
					else if (angle <= 135)
						return Orientation.Landscape;
					else if (angle <= 225)
						return Orientation.ReversePortrait;
					else if (angle <= 315)
						return Orientation.ReverseLandscape;
					else
						return Orientation.Portrait;
				}
			}
		}

		internal static double GetPenWidth(Pen pen)
		{
			// A missing pen is treated as drawing nothing, with width zero.
			if (pen == null)
				return 0;

			return pen.Width;
		}
	}
}
