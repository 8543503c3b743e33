/*
 * Fits one set of x/y points by least squares to both a straight line and a parabola, writing the
 * results into a caller-owned FitResults passed by ref. The power sums are gathered in one pass
 * and shared by both fits, and a second pass measures the residuals. Inputs with fewer than three
 * points skip the sums and set only the linear fields and the fit-quality markers.
 */
using System;

namespace MCAIOx
{
    internal class LQFit
    {
        private const bool DEBUG_INFO = false;

        //**************************************************
        internal struct FitResults
        {
            /// <summary>
            /// The linear result is y = linearZero + linearSlope*x, and the quadratic result is y =
            /// quadraticZero + quadraticSlope*x + quadraticQuad*x*x.
            /// </summary>
            internal float linearZero;
            internal float linearSlope;
            internal float linearChiSq;
            internal float quadraticZero;
            internal float quadraticSlope;
            internal float quadraticQuad;
            internal float quadraticChiSq;
        } // fitResults

        //**************************************************
        internal static void DoFit
        (
            float[] xData,
            float[] yData,
            ref LQFit.FitResults fr
        )
        {
            double x, y;
            double sumX = 0.0;		// sum of channel
            double sumXsq = 0.0;	// sum of channel^2
            double sumX3 = 0.0;	// sum of channel^3
            double sumX4 = 0.0;	// sum of channel^4
            double sumY = 0.0; 		// sum of intensity
            double sumXY = 0.0;	// sum of channel*intensity
            double sumX2Y = 0.0;	// sum of channel^2*intensity

            double A, B, C, D, E;
            double count;
            double denom = 0.0;
            double aL = 0.0, bL = 0.0;	// linear fit coeff
            double aQ = 0.0, bQ = 0.0, cQ = 0.0;	// quadratic fit coeff

            // With fewer than two points the result is the identity line (zero 0, slope 1), with
            // -1 and 999 as fit-quality markers.
            if (xData.Length < 2)
            {
                fr.linearZero = 0;
                fr.linearSlope = 1;
                fr.linearChiSq = -1;
                fr.quadraticChiSq = 999;
                return;
            }

            // Two points define the line exactly: the slope comes from their difference and the
            // intercept is solved back from the second point. Equal x values are a float division
            // by zero, which gives infinity or NaN rather than throwing.
            if (xData.Length == 2)
            {
                fr.linearSlope = (yData[1] - yData[0]) / (xData[1] - xData[0]);
                fr.linearZero = yData[1] - xData[1] * fr.linearSlope;
                fr.linearChiSq = -1;
                fr.quadraticChiSq = 999;
                return;
            }
            // more than 2 values to fit... go!
            for (int ix = 0; ix < xData.Length; ix++)
            {
                x = xData[ix];
                y = yData[ix];

                sumX += x;
                sumXsq += x * x;
                sumX3 += Math.Pow(x, 3.0);
                sumX4 += Math.Pow(x, 4.0);
                sumY += y;
                sumXY += x * y;
                sumX2Y += (x * x * y);
            }
            count = (double)xData.Length;

            // A to E are the normal-equation terms with the intercept eliminated, so the quadratic
            // reduces to a 2x2 system solved by Cramer's rule below.
            A = (count * sumXsq) - (sumX * sumX);
            B = (count * sumX3) - (sumX * sumXsq);
            C = (count * sumXY) - (sumX * sumY);
            D = (count * sumX4) - (sumXsq * sumXsq);
            E = (count * sumX2Y) - (sumXsq * sumY);

            // This denominator equals A, and aL is the slope while bL is the intercept. Example:
            // the points (0,1), (1,3) and (2,5) give count 3, sumX 3, sumXsq 5, sumY 9 and sumXY
            // 13, so denom is 6, bL = (45-39)/6 = 1 and aL = (39-27)/6 = 2.
            denom = (count * sumXsq) - Math.Pow(sumX, 2.0);
            bL = (sumXsq * sumY - sumX * sumXY) / denom;
            aL = (count * sumXY - sumX * sumY) / denom;

            // For the same points A is 6, B is 12, C is 12, D is 26 and E is 24, so denom is 12,
            // bQ is 2, cQ is 0 and aQ = (9-6)/3 = 1. If every x is equal, both denominators are
            // zero.
            denom = (A * D) - (B * B);
            bQ = (C * D - B * E) / denom;
            cQ = (A * E - C * B) / denom;
            aQ = (sumY - bQ * sumX - cQ * sumXsq) / count;

            // calculate CHI-squared and RMS deviations...
            double d;
            double RMSlinear = 0.0;
            double RMSquadratic = 0.0;
            for (int ix = 0; ix < xData.Length; ix++)
            {
                x = xData[ix];
                y = yData[ix];

                d = bL + aL * x;
                RMSlinear += (Math.Pow(y - d, 2.0));

                d = aQ + bQ * x + cQ * x * x;
                RMSquadratic += (Math.Pow(y - d, 2.0));
            }
            // Each sum of squared residuals is divided by the point count minus the number of
            // fitted parameters, and no square root is taken. With exactly three points the
            // quadratic divisor is zero, which gives NaN or infinity.
            RMSlinear = RMSlinear / (double)(xData.Length - 2);
            RMSquadratic = RMSquadratic / (double)(xData.Length - 3);

            fr.linearZero = (float)bL;		// linear zero
            fr.linearSlope = (float)aL;	// linear slope
            fr.linearChiSq = (float)RMSlinear;
            fr.quadraticZero = (float)aQ;
            fr.quadraticSlope = (float)bQ;
            fr.quadraticQuad = (float)cQ;
            fr.quadraticChiSq = (float)RMSquadratic;
            return;
        } // DoFit
    } // end class LQFit
} // end namespace
