/*
 * Converts colors between RGB, HSV, CMYK and gray, using the PDF library's RgbColor, CmykColor and
 * GrayColor types and a nested HsvColor holder. Each conversion is a static method that takes one
 * color and builds a new one, with no shared state. HSV components are kept as fractions clamped
 * to 0..1, hue included, so a hue of 1 stands for a full turn of 360 degrees. HsvToRgb and
 * RgbToHsv meet through those fractions. HsvToRgb rounds its channel values with the private Round
 * helper, while the CMYK and gray conversions truncate by casting to byte.
 */
using System;
using System.Linq;
using TallComponents.PDF.Colors;

namespace App.Forms.Options
{
    internal sealed class ColorConverter
    {
        /// <summary>
        /// Holds hue, saturation and value as doubles, all zero when new; each setter clamps its
        /// argument to 0..1, so SetHue(1.4) stores 1 and SetValue(-0.2) stores 0. GetValue and
        /// SetValue read and write the brightness field.
        /// </summary>
        public class HsvColor
        {
            private double hue;
            private double saturation;
            private double brightness;
            public HsvColor()
            {
                hue = 0;
                saturation = 0;
                brightness = 0;
            }
            public double GetHue()
            {
                return hue;
            }
            public void SetHue(double amount)
            {
                hue = amount;
                hue = (hue > 1) ? 1 : ((hue < 0) ? 0 : hue);
            }
            public double GetSaturation()
            {
                return saturation;
            }
            public void SetSaturation(double amount)
            {
                saturation = amount;
                saturation = (saturation > 1) ? 1 : ((saturation < 0) ? 0 : saturation);
            }
            public double GetValue()
            {
                return brightness;
            }
            public void SetValue(double amount)
            {
                brightness = amount;
                brightness = (brightness > 1) ? 1 : ((brightness < 0) ? 0 : brightness);
            }
        }

        /// <summary>
        /// All conversions are static; an instance carries no state.
        /// </summary>
        public ColorConverter()
        {
        }

        /// <summary>
        /// Splits the hue circle into six equal sectors. In each sector a fixed channel gets max
        /// (value*255), another gets min (value*(1-saturation)*255), and the third gets mid, which
        /// moves linearly between them across the sector. Example: hue 0, saturation 1, value 1
        /// gives max 255, min 0 and mid 0, so the result is (255, 0, 0).
        /// </summary>
        public static RgbColor HsvToRgb(HsvColor hsv)
        {
            int max = Round(hsv.GetValue() * 255);
            int mid;
            int min = Round((1 - hsv.GetSaturation()) * (hsv.GetValue() / 1) * 255);
            // range is max-min rescaled to 0..1; multiplying it by the hue's offset within the
            // sector, by 6 (one sector spans 1/6) and by 255 gives how far mid has moved from its
            // starting end.
            double range = ((max - min) / 255.0);
            // A hue exactly on a boundary such as 1/6 takes the earlier sector, where mid has
            // reached max, so the result matches the next sector's start up to rounding.
            if (hsv.GetHue() >= 0 && hsv.GetHue() <= (1.0 / 6))
            {
                mid = Round((hsv.GetHue() - 0) * range * 6 * 255 + min);
                return new RgbColor((byte)max, (byte)mid, (byte)min);
            }
            // Odd sectors count down from max instead of up from min, so mid falls as the hue
            // moves on; because the tests run in order, each one only needs the upper bound.
            if (hsv.GetHue() <= (1.0 / 3))
            {
                mid = Round(-((hsv.GetHue() - (1.0 / 6)) * range) * 6 * 255 + max);
                return new RgbColor((byte)mid, (byte)max, (byte)min);
            }
            if (hsv.GetHue() <= (1.0 / 2))
            {
                mid = Round((hsv.GetHue() - (1.0 / 3)) * range * 6 * 255 + min);
                return new RgbColor((byte)min, (byte)max, (byte)mid);
            }
            if (hsv.GetHue() <= (2.0 / 3))
            {
                mid = Round(-((hsv.GetHue() - (1.0 / 2)) * range) * 6 * 255 + max);
                return new RgbColor((byte)min, (byte)mid, (byte)max);
            }
            if (hsv.GetHue() <= (5.0 / 6))
            {
                mid = Round((hsv.GetHue() - (2.0 / 3)) * range * 6 * 255 + min);
                return new RgbColor((byte)mid, (byte)min, (byte)max);
            }
            if (hsv.GetHue() <= 1)
            {
                mid = Round(-((hsv.GetHue() - (5.0 / 6)) * range) * 6 * 255 + max);
                return new RgbColor((byte)max, (byte)min, (byte)mid);
            }
            
            // Default color black to avoid "Non-void method must return value" error.
            return new RgbColor(0,0,0);
        }
        /// <summary>
        /// Finds the largest and smallest channels, then sets value to max/255 and saturation to
        /// delta/max, using 0 for black to avoid dividing by zero. Hue is worked out in degrees
        /// from whichever channel is max, then divided by 360.
        /// </summary>
        public static HsvColor RgbToHsv(RgbColor rgb)
        {
            HsvColor hsv = new HsvColor();
            int max, min;
            if (rgb.R > rgb.G)
            {
                max = rgb.R;
                min = rgb.G;
            }
            else
            {
                max = rgb.G;
                min = rgb.R;
            }
            // B only needs one test: if it beats max it cannot also be below min, which already
            // came from R or G.
            if (rgb.B > max)
            {
                max = rgb.B;
            }
            else if (rgb.B < min)
            {
                min = rgb.B;
            }

            int delta = max - min;
            hsv.SetValue(max / 255.0);
            if (max == 0)
            {
                hsv.SetSaturation(0);
            }
            else
            {
                hsv.SetSaturation((double)delta / (double)max);
            }
            double factor;
            // factor is the degrees of hue per unit of channel difference; a zero delta, as for
            // any gray, leaves factor 0, so the hue comes out as 0.
            if (delta == 0)
            {
                factor = 0;
            }
            else
            {
                factor = 60.0 / (double)delta;
            }
            // When two channels tie for max, the first matching test wins, R before G before B.
            // Example: (255, 128, 0) gives max 255, min 0, delta 255, value 1, saturation 1 and
            // hue 60/255*128/360, about 0.084.
            if (max == rgb.R)
            {
                // With G below B the raw angle is negative, so 360 is added to keep it within
                // 0..360 before scaling to 0..1.
                if (rgb.G < rgb.B)
                {
                    hsv.SetHue((360 + factor * (rgb.G - rgb.B)) / 360);
                }
                else
                {
                    hsv.SetHue(factor * (rgb.G - rgb.B) / 360);
                }
            }
            else if (max == rgb.G)
            {
                hsv.SetHue((120 + factor * (rgb.B - rgb.R)) / 360);
            }
            else if (max == rgb.B)
            {
                hsv.SetHue((240 + factor * (rgb.R - rgb.G)) / 360);
            }
            else
            {
                hsv.SetHue(0.0);
            }
            return hsv;
        }

        /// <summary>
        /// Inverts each channel to 0..1, takes the smallest as black and rescales the other three
        /// by 1-black; results are truncated to bytes. Example: (255, 0, 0) gives cyan 0, magenta
        /// 1, yellow 1 and black 0, so CMYK (0, 255, 255, 0).
        /// </summary>
        public static CmykColor RgbToCmyk(RgbColor rgb)
        {
            double cyan = 1 - ((double)rgb.R / 255);
            double magenta = 1 - ((double)rgb.G / 255);
            double yellow = 1 - ((double)rgb.B / 255);

            double black = Math.Min(Math.Min(cyan, magenta), yellow);

            // Only pure black makes black 1 and scale zero, so that case returns (0, 0, 0, 255)
            // before any division.
            if (black == 1)
            {
                return new CmykColor((byte)0, (byte)0, (byte)0, (byte)255);
            }
            else
            {
                double scale = 1 - black;
                byte cyanByte = (byte)(255 * ((cyan - black) / scale));
                byte magentaByte = (byte)(255 * ((magenta - black) / scale));
                byte yellowByte = (byte)(255 * ((yellow - black) / scale));
                byte blackByte = (byte)(255 * black);
                return new CmykColor(cyanByte, magentaByte, yellowByte, blackByte);
            }
        }

        /// <summary>
        /// Each channel is 255 times (1 - ink)(1 - black), truncated to a byte; CMYK (0, 255, 255,
        /// 0) comes back as (255, 0, 0).
        /// </summary>
        public static RgbColor CmykToRgb(CmykColor cmyk)
        {
            double cyan = ((double)cmyk.C / 255);
            double magenta = ((double)cmyk.M / 255);
            double yellow = ((double)cmyk.Y / 255);
            double black = ((double)cmyk.K / 255);

            byte red = (byte)(255 * ((1 - cyan) * (1 - black)));
            byte green = (byte)(255 * ((1 - magenta) * (1 - black)));
            byte blue = (byte)(255 * ((1 - yellow) * (1 - black)));
            return new RgbColor(red, green, blue);
        }

        /// <summary>
        /// Takes the plain mean of the three channels with integer division. The byte sum is
        /// computed as int, so 765 fits, and (255, 0, 0) gives 85.
        /// </summary>
        public static GrayColor RgbToGray(RgbColor rgb)
        {
            return new GrayColor((byte)((rgb.R + rgb.G + rgb.B) / 3));
        }

        public static RgbColor GrayToRgb(GrayColor gray)
        {
            byte level = gray.Value;
            return new RgbColor(level, level, level);
        }

        /// <summary>
        /// Rounds half up by truncating and then adding one when the first two decimals are 50 or
        /// more: 127.5 becomes 128 and 2.49 stays 2.
        /// </summary>
        private static int Round(double number)
        {
            int result;
            result = (int)number;
            int hundredths = (int)(number * 100);
            if ((hundredths % 100) >= 50)
            {
                result++;
            }
            return result;
        }
    }
}
