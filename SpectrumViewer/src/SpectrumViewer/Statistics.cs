/*
 * Plain data holders for spectrum peak results and energy-calibration points. Neither type
 * computes anything, so every value comes from the code that fills them.
 */
using System;
using System.Collections.Generic;

namespace SpectrumViewer
{
    public class Peak
    {
        public bool backgroundRegion;
        public string lessThanTypeFlag;
        public double bkgMean;
        public double bkgSigma;
        public bool fit;
        public int assigned;
        public int start;
        public int end;
        public double channel;
        public double energy;
        public double FWch;
        public double grossCounts;
        public double netCounts;
        public double fractionalError;
        public double gaussianArea;
        public double gaussianUncertainty;
        public double[] A;
        public double[] continuumCounts;
        public List<string> NuclideID;

        /// <summary>
        /// Only fit, assigned, A and NuclideID are set here, so continuumCounts stays null and the
        /// numeric fields stay zero until a caller fills them.
        /// </summary>
        public Peak()
        {
            fit = false;
            assigned = 0;
            A = new double[3];
            NuclideID = new List<String>();
        }
    }

    public class EFCPoint
    {
        public Double channel=0;
        public Double energy=0;
        public Double fwc=0;
    }
}
