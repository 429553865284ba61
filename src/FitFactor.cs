/*
 * Turns a fit factor into display text or an integer. Values at or above the Infinity threshold
 * are treated as the threshold plus an excess, and only that excess is shown. The N95 flag caps
 * the string output at >200.
 */
using System;

namespace RenneRix
{
    public class FitFactor
    {
        public static readonly double Infinity = 99999999.5;

        /// <summary>
        /// Example: Infinity + 150 gives "&gt;150"; with n95, Infinity + 250 gives "&gt;200". Below
        /// the threshold, a plain 250 with n95 also gives "&gt;200", while 37.5 gives "38".
        /// </summary>
        public static string ToNormalizedString(double fitFactor, bool n95)
        {
            var normalizedIntString = "";
            if (fitFactor >= Infinity)
            {
                if (fitFactor == long.MaxValue)
                {
                    normalizedIntString = "999999";
                }
                else if (fitFactor == Infinity)
                {
                    normalizedIntString = "999999";
                }
                else if (fitFactor - Infinity <= 0)
                {
                    normalizedIntString = "999999";
                }
                else if (n95 && fitFactor - Infinity > 200)
                {
                    normalizedIntString = ">200";
                }
                else
                {
                    normalizedIntString = ">" + (fitFactor - Infinity).ToString("0");
                }
            }
            else if (n95 && fitFactor > 200)
            {
                normalizedIntString = ">200";
            }
            else
            {
                // Rounds halves away from zero, so 2.5 becomes 3 rather than the banker's-rounding
                // 2.
                normalizedIntString = ((int)Math.Round(fitFactor, MidpointRounding.AwayFromZero)).ToString();
            }

            return normalizedIntString;
        }

        /// <summary>
        /// Same mapping as the string form but with no N95 cap; Infinity itself and long.MaxValue
        /// both yield 999999, and Infinity + 150.5 yields 151.
        /// </summary>
        public static int ToNormalizedInt(double fitFactor, bool n95)
        {
            var normalizedInt = fitFactor;
            if (fitFactor >= Infinity)
            {
                if (fitFactor == long.MaxValue)
                {
                    normalizedInt = 999999;
                }
                else if (fitFactor == Infinity)
                {
                    normalizedInt = 999999;
                }
                else if (fitFactor - Infinity <= 0)
                {
                    normalizedInt = 999999;
                }
                else
                {
                    normalizedInt = fitFactor - Infinity;
                }
            }

            return (int)Math.Round(normalizedInt, MidpointRounding.AwayFromZero);
        }
    }
}
