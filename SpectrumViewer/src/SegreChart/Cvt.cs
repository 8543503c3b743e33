/*
 * Formats nuclear data values for display: BarnsToStr turns a cross-section in barns into a
 * compact string, HlifeToStr picks a time unit for a half-life in seconds and formats the scaled
 * number, and HlifeToGvFormat uses the same unit thresholds but returns the scaled number with an
 * integer unit code instead of text. The methods share no state, and each catches its own
 * exceptions, printing the message to the console and falling back to the plain ToString of the
 * input.
 */
using System;

namespace SegreChart
{
    public static class Cvt
    {
        /// <summary>
        ///Method returns a string realizing the conversion of a float to string type with the engineering units formats.
        /// </summary>
        /// <param name="Xsection"></param>
        /// <returns></returns>
        public static string BarnsToStr(float Xsection)
        {
            // Character code 956 is the Greek small mu, so this suffix reads as microbarns.
            String sMicroBarns = String.Concat(Convert.ToChar(956).ToString(), "b");
            string strXsection;
            // construct the string
            double d;
            try
            {
                d = Xsection;
                // Branches run from largest to smallest, so the first threshold met wins; values
                // of 1000 or more all use one-digit scientific notation, e.g. 12000 gives "1E4",
                // and 0.05 falls in the .01 branch and gives ".050".
                if (d >= 100000)
                    strXsection = d.ToString("0E0");         // E+nn
                else if (d >= 10000)
                    strXsection = d.ToString("0E0");         // E+nn
                else if (d >= 1000)
                    strXsection = d.ToString("0E0");         // E+nn
                else if (d >= 100)
                    strXsection = d.ToString("000");         // 0nn
                else if (d >= 10)
                    strXsection = d.ToString("00");          // 0nn
                else if (d >= 1)
                    strXsection = d.ToString("0.0");         // 0.n
                else if (d >= .1)
                    strXsection = d.ToString(".00");         // .nn
                else if (d >= .01)
                    strXsection = d.ToString(".000");        // .nn
                else if (d >= .001)
                    strXsection = d.ToString(".000");        // .nn
                else if (d >= .0001)
                {  // mn
                    // Below 0.001 b the value is shown in microbarns: 0.0005 becomes 500 and
                    // prints as "500" followed by the mu-b suffix.
                    d = d * 1000000;
                    strXsection = d.ToString("000") + sMicroBarns;
                }
                else if (d >= .00001)
                {  // mn
                    d = d * 1000000;
                    strXsection = d.ToString("00.") + sMicroBarns;
                }
                else if (d > 0)
                {    // mn
                    d = d * 1000000;
                    strXsection = d.ToString("0.0") + sMicroBarns;
                }
                else if (d == 0)
                    strXsection = "";

                else
                    strXsection = string.Empty;
                // Zero, negative and NaN inputs fail every positive comparison and end as an empty
                // string.
                return strXsection.Trim();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return Xsection.ToString();
            }
        }

        public static string HlifeToStr(double hlife, out string strHlUnits)
        {
            strHlUnits = " ";
            try
            {
                string sHl;
                // Thresholds are in seconds: above two years, 100 hours, 2.5 hours or 200 seconds
                // the value moves to the next larger unit, so 7200 s is shown as 120 minutes
                // rather than 2 hours.
                double years = 2 * 365.25 * 24 * 3600;
                double days = 100 * 3600;
                double hours = 2.5 * 3600;
                double minutes = 200;
                double dblHalflife = (double)hlife;

                if (dblHalflife == 0)
                    return string.Empty;

                if (dblHalflife > years)
                {
                    dblHalflife /= 3.15569513671875e+07;
                    strHlUnits = " a";
                }
                else if (dblHalflife > days)
                {
                    dblHalflife /= (24 * 3600.0);
                    strHlUnits = " d";
                }
                else if (dblHalflife > hours)
                {
                    dblHalflife /= (60 * 60);
                    strHlUnits = " h";
                }
                else if (dblHalflife > minutes)
                {
                    dblHalflife /= (60);
                    strHlUnits = " m";
                }
                else if (dblHalflife >= 1)
                {
                    strHlUnits = " s";
                }
                else if (dblHalflife > .001)
                {
                    // Values between 1 ms and 1 s switch to milliseconds, so 0.5 becomes 500 "
                    // ms"; anything at or below 1 ms, including negative input, stays in seconds
                    // unscaled.
                    dblHalflife *= 1000;
                    strHlUnits = " ms";
                }
                else
                {
                    strHlUnits = " s";
                }
                // Digit layout follows the scaled magnitude: 120 falls in the "##0.0" branch
                // giving "120.0", while 0.0005 s takes "0.000E+0" and gives "5.000E-4".
                if ((dblHalflife >= 1E+10) ||
                    (dblHalflife < 1E-9))
                    sHl = dblHalflife.ToString("0.000E+00");
                else if ((dblHalflife > 999.9) ||
                    (dblHalflife < .01))
                    sHl = dblHalflife.ToString("0.000E+0");
                else if (dblHalflife > 99.99)
                    sHl = dblHalflife.ToString("##0.0");
                else if (dblHalflife > 9.999)
                    sHl = dblHalflife.ToString("#0.00");
                else
                    sHl = dblHalflife.ToString("0.000");
                // Removing the plus sign shortens positive exponents, so "5.000E+3" is returned as
                // "5.000E3".
                string hlifeOut = sHl.Replace("+", string.Empty);
                return hlifeOut;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Unlike the normal paths, the fallback unit has no leading space.
                strHlUnits = "s";
                return hlife.ToString();
            }
        }
        /// <summary>
        /// Uses the same switch points as HlifeToStr. The value is scaled to years, days, hours or
        /// minutes with unit codes 5, 4, 3 and 2, and every other case reports code 1. Zero returns
        /// 0 with code 1.
        /// </summary>
        public static float HlifeToGvFormat(float hlife, out int halfLifeUnits)
        {
            //returns the halflife in Gv units, sets an auxiliary parameter
            halfLifeUnits = 1; //seconds
            try
            {
                double years = 2 * 365.25 * 24 * 3600;
                double days = 100 * 3600;
                double hours = 2.5 * 3600;
                double minutes = 200;
                double dblHalflife = (double)hlife;

                if (dblHalflife == 0)
                    return 0;

                if (dblHalflife > years)
                {
                    dblHalflife /= 3.15569513671875e+07;
                    halfLifeUnits = 5;   //E+4
                }
                else if (dblHalflife > days)
                {
                    dblHalflife /= (24 * 3600.0);
                    halfLifeUnits = 4;   //only customer days, not official GV, not E4
                }
                else if (dblHalflife > hours)
                {
                    dblHalflife /= (60 * 60);
                    halfLifeUnits = 3;   //only customer days, not official GV, not E3
                }
                else if (dblHalflife > minutes)
                {
                    dblHalflife /= (60);
                    halfLifeUnits = 2;   //min
                }
                else if (dblHalflife >= 1)
                    halfLifeUnits = 1;   //10**0=s
                else
                    halfLifeUnits = 1;
                // Only the number is narrowed back to float; the unit code set above tells the
                // caller how to read it.
                return (float)dblHalflife;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                halfLifeUnits = 1; //seonds
                // On failure the input is returned unscaled with code 1.
                return hlife;
            }
        }

    }
}
