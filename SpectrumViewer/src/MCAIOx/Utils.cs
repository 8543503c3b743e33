/*
 * Numeric helpers for spectrum analysis: peak search, least-squares peak fitting, width
 * estimation, and channel/energy conversion through the calibration in ST_DATA. MaximumValue turns
 * an energy and a window in FWHM units into a channel range through FWHMe and EnergyToChannel,
 * then scans that range with MaximumValueChannel. QuadFit fits a parabola to the points around
 * half maximum, and on its Gaussian path it measures the width on the fitted curve with FWxM. The
 * text helpers convert between strings and ASCII byte buffers and report their errors through Err.
 */
using System;
using System.Text;
using SpectrumViewer.ROOT;

namespace MCAIOx
{
    public class Utils
    {
        /// <summary>
        /// Returns the index of the largest value in [nStart, nStop). The range is clamped to the
        /// array and the stop is exclusive. On a tie the first index is kept. If no value exceeds
        /// -1, which includes an empty range, the result is 0. A thrown exception, such as from a
        /// null array, gives -1.
        /// </summary>
        static public int MaximumValueChannel(int nStart, int nStop, float[] yData)
        {
            try
            {
               nStart = Math.Max(0, nStart);
               nStop = Math.Min(nStop, yData.Length);

               int nMax = 0;
               float fMax = -1f;

                for (int i = nStart; i < nStop; i++)
                {
                    if (yData[i] > fMax)
                    {
                        fMax = yData[i];
                        nMax = i;
                    }
                }
                return nMax;

            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the peak height near an energy, where window is a multiple of the FWHM at that
        /// energy. For example, with a linear calibration of zero offset and gain 0.5, energy 662,
        /// FWHM 2 and window 1, the search covers channel 1320 up to but not including 1328.
        /// Returns 0 when the found channel is not positive.
        /// </summary>
        static public float MaximumValue(ST_DATA stData, float energy, float window)
        {
            double fwhm = FWHMe(stData, energy);
            int nStart = (int)Math.Max(0, EnergyToChannel(stData, energy - window * fwhm));
            int nStop = (int)Math.Min(stData.nChannels - 1, EnergyToChannel(stData, energy + window * fwhm));

            int nMaxChannel = MaximumValueChannel(nStart, nStop, stData.specData);

            if (nMaxChannel > 0)
            {
                return stData.specData[nMaxChannel];
            }
            else
            {
                return 0f;
            }
        }

        static public void GaussFit(int nStart, int nEnd, float[] yData, float[] yFit, out float xZero, out float fFWHM, out float fArea, double[] abc)
        {
            QuadFit(true, nStart, nEnd, yData, yFit, out xZero, out fFWHM, out fArea, abc);
        }

        /// <summary>
        /// Least-squares fit of Y = A + B*x + C*x^2, solved from the normal equations by
        /// determinants. With bGaussian, Y is the log of the counts; otherwise it is the raw
        /// counts. abc receives A, B and C and must hold three values. yFit must reach index nEnd.
        /// All outputs stay -1 when fewer than 3 channels are given. Any exception is swallowed,
        /// which keeps whatever was set before it.
        /// </summary>
        static internal void QuadFit(bool bGaussian, int nStart, int nEnd, float[] yData, float[] yFit, out float fCentroid, out float fFWHM, out float fArea, double[] abc)
        {
            /* return:
             * xZero, fFWHM, fArea, abc
             */
            const double fWHM_Ratio = 1.0645;

            int nTerms = 0;

            int nMax = -1;

            int N1 = nStart;
            int N2 = nEnd;

            double X;
            double Y;

            double SumX = 0;
            double SumX2 = 0;
            double SumX3 = 0;
            double SumX4 = 0;

            double SumY = 0;
            double SumXY = 0;
            double SumX2Y = 0;

            double D;
            double DA;
            double DB;
            double DC;
            double DD;

            double Det;

            double dA;
            double dB = 0;
            double dC = 0;

            double FitMax = -1;
            double FWHM = -1;
            double fitY = -1;

            bool DEBUG = false;

            fFWHM = -1f;
            fCentroid = -1f;
            fArea = -1f;

            if (nEnd - nStart + 1 < 3)
                return;

            try
            {
                // Adjust the nStart, nStop and find the max
                for (int i = nStart; i <= nEnd; i++)
                {
                    if (yData[i] > FitMax)
                    {
                        FitMax = yData[i];
                        nMax = i;
                    }
                }

                // Narrows the fit to the half-maximum region by walking out from the peak while
                // counts exceed half the peak, stopping at the range ends. For example, counts
                // 1,4,10,6,2 over 0..4 peak at 2. N1 stops at 1 because 4 is not above 5, and N2
                // runs to the end bound 4, so channels 1..4 are fitted.
                N1 = nMax;
                while (N1 > nStart && yData[N1] > FitMax / 2)
                    N1 -= 1;

                N2 = nMax;
                while (N2 < nEnd && yData[N2] > FitMax / 2)
                    N2 += 1;

                for (int i = N1; i <= N2; i++)
                {
                    X = Convert.ToDouble(i);
                    if (bGaussian)
                    {
                        // Non-positive counts have no logarithm, so they enter the fit as 0, the
                        // same as a count of 1.
                        if (yData[i] <= 0)
                            Y = 0;
                        else
                            Y = Math.Log((double)yData[i]);
                    }
                    else
                    {
                        Y = yData[i];
                    }

                    SumX += X;
                    SumX2 += (X * X);
                    SumX3 += Math.Pow(X, 3);
                    SumX4 += Math.Pow(X, 4);

                    SumY += (Y);
                    SumXY += (X * Y);
                    SumX2Y += (X * X * Y);

                    nTerms += 1;
                }

                // D, DA, DB, DC and DD are centred sums: N times a sum, minus a product of sums.
                // Cramer's rule on the resulting 2x2 system gives B and C, and A then follows from
                // the mean equation.
                double N = Convert.ToDouble(nTerms);
                D = (N * SumX2) - (SumX * SumX);
                DA = (N * SumX3) - (SumX * SumX2);
                DB = (N * SumXY) - (SumX * SumY);
                DC = (N * SumX4) - (SumX2 * SumX2);
                DD = (N * SumX2Y) - (SumX2 * SumY);
                Det = (D * DC) - (DA * DA);

                dB = ((DB * DC) - (DA * DD)) / Det;
                abc[1] = dB;

                dC = ((D * DD) - (DB * DA)) / Det;
                abc[2] = dC;

                dA = (SumY - (dB * SumX) - (dC * SumX2)) / N;
                abc[0] = dA;

                if (DEBUG)
                {
                    Console.WriteLine("QuadFit-I- " + nTerms + " - point quadratic fit  Y = A + B*x + C*x^2 ");
                    Console.WriteLine("A= " + dA.ToString() + "  B= " + dB.ToString() + "  C= " + dC.ToString());
                    Console.WriteLine(string.Empty);
                }

                // The parabola's vertex, -B/(2C), is the centroid. fitY is the fitted value there,
                // which the Gaussian branch turns back into counts with exp.
                fCentroid = Convert.ToSingle((-1 * dB) / (2 * dC));
                fitY = dA + (dB * fCentroid) + (dC * fCentroid * fCentroid);

                if (bGaussian)
                {
                    fitY = Math.Exp(fitY);

                    // The fitted curve fills the whole input range, but its width is measured only
                    // over N1..N2. Area is the fitted height times that width times the fixed
                    // ratio.
                    for (int ix = nStart; ix <= nEnd; ix++)
                        yFit[ix] = Convert.ToSingle(Math.Exp(dA + (dB * Convert.ToDouble(ix)) + (dC * Convert.ToDouble(ix * ix))));

                    fFWHM = FWxM(N1, N2, yFit, 2);
                    fArea = Convert.ToSingle(fitY * fWHM_Ratio * fFWHM);
                }
                else
                {
                    FWHM = -5.541316 / (2 * dC);

                    // When C is zero or positive this quotient is not positive, so fFWHM keeps -1.
                    // The area is then the sum of the fitted values.
                    if (FWHM > 0)
                        fFWHM = Convert.ToSingle(Math.Sqrt(FWHM));

                    fArea = 0;
                    for (int ix = nStart; ix <= nEnd; ix++)
                    {
                        yFit[ix] = Convert.ToSingle(dA + (dB * Convert.ToDouble(ix)) + (dC * Convert.ToDouble(ix * ix)));
                        fArea += yFit[ix];
                    }
                }
            }
            catch (Exception)
            { }

            if (DEBUG)
            {
                Console.WriteLine("QuadFit-I-");
                Console.WriteLine("Xmax " + nMax.ToString("0.0") + "   fCentroid " + fCentroid.ToString("0.0"));
                Console.WriteLine("Ymax " + FitMax.ToString("0.0") + "   Yfit " + fitY.ToString("0.0"));
                Console.WriteLine("Peak Area " + fArea.ToString("0.0"));
                Console.WriteLine(string.Empty);
            }
        }

        /// <summary>
        /// Returns the FWHM in energy units. Type 0 uses zero + slope*sqrt(E) + quad*E directly.
        /// Any other type evaluates the power-law polynomial at the matching channel and multiplies
        /// by the gain to get energy. Non-positive energy returns 1.
        /// </summary>
        static public double FWHMe(ST_DATA stData, double energy)
        {
            if (energy > 0)
            {
                if (stData.lFWtype == 0)
                {
                    return (stData.fFWZero) + (stData.fFWSlope * Math.Sqrt(energy)) + (stData.fFWQuad * energy);
                }
                else
                {
                    float channel = (float)EnergyToChannel(stData, energy);
                    float power = stData.fFWPower;
                    float fwhm = (stData.fFWZero)
                               + (stData.fFWSlope * (float)Math.Pow(channel, power))
                               + (stData.fFWQuad * (float)Math.Pow(channel, (2f * power)))
                               + (stData.fFWCubic * (float)Math.Pow(channel, (3f * power)));
                    return fwhm * stData.fEGain;
                }
            }
            else
            {
                return 1d;
            }
        }


        static private float Efwhm(ST_DATA stData, int iChan)
        {
            double efwhm;
            double fEnergy;

            fEnergy = ChannelToEnergy(stData, iChan);

            efwhm = FWHMe(stData, fEnergy);

            if (efwhm <= 0)
            {
                return 1f;
            }
            else
            {
                return Convert.ToSingle(efwhm);
            }
        }

        /// <summary>
        /// Converts the width to channels. For example, an energy width of 1.5 at gain 0.5 per
        /// channel gives 3 channels. Widths of zero or less are first clamped to 1.
        /// </summary>
        static internal float Cfwhm(ST_DATA stData, int iChan)
        {
            return Efwhm(stData, iChan) / stData.fEGain;
        }

        /// <summary>
        /// Full width at 1/nX of the maximum, in fractional channels; nX = 2 gives the FWHM. The
        /// peak is searched in [nStart, nEnd). From the peak, each side walks outward while counts
        /// stay above the threshold and keep falling. It then interpolates linearly toward its
        /// inner neighbour. For example, left point 3, neighbour 7 and threshold 5 give EVL =
        /// (5-3)/4 = 0.5.
        /// </summary>
        static internal float FWxM(int nStart, int nEnd, float[] yData, int nX)
        {
            int i, M2LFT = 0, M3LFT = 0;
            float Q1, Q2;
            float EVL = 0f;
            float EVR = 0f;

            i = MaximumValueChannel(nStart, nEnd, yData);
            M2LFT = M3LFT = i;

            Q1 = yData[i] / Convert.ToSingle(nX);

            while (yData[M2LFT] > Q1 && M2LFT > nStart && yData[M2LFT] > yData[M2LFT - 1])
                M2LFT--;
            while (yData[M3LFT] > Q1 && M3LFT < nEnd && yData[M3LFT] > yData[M3LFT + 1])
                M3LFT++;

            // Interpolation happens only when the walk dropped below the threshold. If the walk
            // stopped at a range end or where counts rise, that edge stays at a whole channel.
            if (yData[M2LFT] < Q1)
            {
                Q2 = yData[M2LFT + 1] - yData[M2LFT];
                EVL = (Q1 - yData[M2LFT]) / Q2;
            }
            if (yData[M3LFT] < Q1)
            {
                Q2 = yData[M3LFT - 1] - yData[M3LFT];
                EVR = (Q1 - yData[M3LFT]) / Q2;
            }

            return (M3LFT - EVR) - (M2LFT + EVL);
        }

        static public float ChannelToEnergy(ST_DATA stData, float channel)
        {
            return stData.fEZero + stData.fEGain * channel + (stData.fEQuad * channel * channel);
        }

        static public double EnergyToChannel(ST_DATA stData, double energy)
        {
            /* E = EtoC(Ch) = EZero + G*Ch + Q*Ch*Ch 
             * solve for Ch. 
             * Ch = (-G +- sqrt(G*G - 4QE))/(2Q)
             * total of two solutions need to be tested to find Ch.
             * 0 <= Ch < nChannels
            */
            int nChannels = stData.nChannels;
            double fEZero = stData.fEZero;
            double fEGain = stData.fEGain;
            double fEQuad = stData.fEQuad;
            double fChannel = 0.0;


            if (stData.fEQuad == 0)// Linear calibation
            {
                return (float)((energy - fEZero) / fEGain);
            }
            else // Quadratic calibration
            {
                // A negative discriminant makes Sqrt return NaN. Both roots then fail every range
                // test, so the final linear branch is used.
                double sqrtGm4QEmE = Math.Sqrt(Math.Pow(fEGain, 2) - (4 * fEQuad * (fEZero - energy)));
                double tempCh1 = (-1 * fEGain + sqrtGm4QEmE) / (2 * fEQuad);
                double tempCh2 = (-1 * fEGain - sqrtGm4QEmE) / (2 * fEQuad);

                // Keeps the root that alone lies in [0, nChannels). When both lie in range, it
                // takes the one closer to the linear estimate. For example, zero 0, gain 1, quad
                // 0.001, energy 110 and 1000 channels give roots 100 and -1100, so 100 is chosen.
                if (tempCh1 >= 0.0 && tempCh1 < nChannels && (tempCh2 < 0 || tempCh2 >= nChannels))
                {
                    fChannel = tempCh1;
                }
                else if (tempCh2 >= 0.0 && tempCh2 < nChannels && (tempCh1 < 0 || tempCh1 >= nChannels))
                {
                    fChannel = tempCh2;
                }
                else if (tempCh1 >= 0.0 && tempCh1 < nChannels && tempCh2 >= 0.0 && tempCh2 < nChannels)
                {
                    // they are both in the right range
                    double chan_linear = (energy - fEZero) / fEGain;
                    double diff1 = Math.Abs(chan_linear - tempCh1);
                    double diff2 = Math.Abs(chan_linear - tempCh2);
                    if (diff1 < diff2)
                    {
                        fChannel = tempCh1;
                    }
                    else
                    {
                        fChannel = tempCh2;
                    }
                }
                else
                {   // non-realistic calibration. Use linear analysis
                    // Without a positive gain no channel is computed, and 1.0 is returned.
                    if (fEGain > 0)
                    {
                        fChannel = (energy - fEZero) / fEGain;
                    }
                    else
                    {
                        return 1.0;
                    }
                }
                return fChannel;
            }
        }// End EnergyToChannel(double energy)

        /// <summary>
        /// Copies up to byteArray.Length characters as ASCII to the start of byteArray and returns
        /// the count; later bytes are left unchanged. Non-ASCII characters become '?'. A count
        /// above 255 makes Convert.ToByte throw. That is reported through Err and returns 0,
        /// although the bytes were already written.
        /// </summary>
        static public byte StringToByteArray(string inpString, ref byte[] byteArray)
        {
            try
            {
                // inpString may be shorter or longer than byteArray so ..
                int nMinLength = Math.Min(inpString.Length, byteArray.Length);
                int countCharacters = System.Text.Encoding.ASCII.GetBytes(inpString, 0, nMinLength, byteArray, 0);
                return Convert.ToByte(nMinLength);
            }
            catch (Exception exc)
            {
                Err.HandleException("Utils.StringToByteArray", exc);
                return 0;
            }
        }

        /// <summary>
        /// Decodes the first nBytes as ASCII. A null array prints a console message. Any other
        /// failure, such as nBytes beyond the array, shows the Err dialog. Both cases return an
        /// empty string.
        /// </summary>
        static public string ByteArrayToString(byte[] byteArray, int nBytes)
        {
            try
            {
                return System.Text.Encoding.ASCII.GetString(byteArray, 0, nBytes);
            }
            catch (ArgumentNullException)
            {
                System.Console.WriteLine("Binary data array is null.");
                return "";
            }
            catch (Exception exc)
            {
                Err.HandleException("Utils.ByteArrayToString", exc);
                return "";
            }
        } //ByteArrayToString
        /// <summary>
        /// Treats the byte as packed BCD: the low nibble is units and the high nibble is tens, so
        /// 0x59 gives 59.
        /// </summary>
        static public short BCDtoBin(byte bArg)
        {
            return (short)((bArg & 0xf) + ((bArg & 0xf0) >> 4) * 10);
        }

        public Utils()
        {
        }

    }
}
