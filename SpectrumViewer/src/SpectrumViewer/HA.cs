/*
 * Writes severity-tagged diagnostic lines to the console and holds a one-dimensional spectrum as a
 * histogram of doubles. TH1 copies float channel data once at construction, then answers length,
 * content and bin-center queries by channel index.
 */
using System;


namespace SpectrumViewer
{
    /// <summary>
    /// Each method prints one line to standard output as a fixed tag, a one-letter severity (F, E,
    /// W or I), the routine name and the message; none of them ends execution.
    /// </summary>
    internal static class Log
    {
        internal static void Fatal(string routine, string message)
        {
            Console.WriteLine("TSpectrum-F- " + routine + ": " + message);
        }
        internal static void Error(string routine, string message)
        {
            Console.WriteLine("TSpectrum-E- " + routine + ": " + message);
        }
        internal static void Warning(string routine, string message)
        {
            Console.WriteLine("TSpectrum-W- " + routine + ": " + message);
        }
        internal static void Info(string routine, string message)
        {
            Console.WriteLine("TSpectrum-I- " + routine + ": " + message);
        }
    }



    /***********************************************************************/
    /*************************** 1 - D H I S T O G R A M S *****************/
    /***********************************************************************/
    public class TH1
    {
        private double[] specData;
        /// <summary>
        /// Copies only the first nChannels values, widening each to double; floatData needs at
        /// least nChannels elements or the loop throws IndexOutOfRangeException, and zero channels
        /// gives an empty histogram.
        /// </summary>
        internal TH1(int nChannels, float[] floatData)
        {
            specData = new double[nChannels];
            for (int channel = 0; channel < nChannels; channel++)
                specData[channel] = floatData[channel];
        }

        /***********************************************************************/

        /// <summary>
        ///  Get dimension of Histogram
        /// </summary>
        /// <returns>1 for TH1</returns>
        internal int GetDimension()
        {
            return 1;
        }

        /***********************************************************************/

        /// <summary>
        /// Get array size
        /// </summary>
        internal int GetBinsLength()

        {
            // Equals the nChannels given to the constructor.
            return specData.Length;
        }

        /***********************************************************************/

        /// <summary>
        /// Get bin content by index
        /// </summary>
        /// <param name="channel">bin index</param>
        internal double GetBinContent(int channel)
        {
            // No range check, so an index outside 0 to length minus one throws.
            return specData[channel];
        }

        /***********************************************************************/

        /// <summary>
        /// Get bin center
        /// </summary>
        /// <param name="channel">bin index</param>
        internal double GetBinCenter(int channel)
        {
            // The center is the index itself, so channel 5 gives 5.0, with no offset or
            // calibration.
            return (channel);
        }

    }
}
