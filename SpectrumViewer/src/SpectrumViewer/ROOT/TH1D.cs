/*
 * Wraps a spectrum as doubles for channel-by-channel access; a channel's bin center is simply its
 * index.
 */
using SpectrumViewer;

namespace SpectrumViewer.ROOT
{
    public class TH1D
    {
        double[] specData;

        /// <summary>
        /// Copies the first nChannels values; a floatData shorter than that throws.
        /// </summary>
        internal TH1D(int nChannels, float[] floatData)
        {
            specData = new double[nChannels];
            for( int i=0; i<nChannels; i++)
                specData[i] = floatData[i];
        }

        internal int getBinsLength()
        {
            return specData.Length;
        }

        internal double getBinContent(int channel)
        {
            return specData[channel];
        }
        internal double getBinCenter(int channel)
        {
            return channel;
        }

    }
}
