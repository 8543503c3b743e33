/*
 * Plain data containers for a nuclide library. A library holds lists of nuclides and gamma lines,
 * a timestamp text and two counts. A nuclide carries Z, A, name, parent/daughter links, half-life
 * and factors. A gamma line carries energy, Compton edge, yield and flags.
 */
using System.Collections.Generic;

namespace SpectrumViewer
{
    public class Isotope_Library
    {
        public string timeStamp;
        public int nNuclides;
        public int nGammas;

        public List<Nuclide> Nuclides;
        public List<Gamma_Line> Gammas;


        /// <summary>
        /// Starts with empty lists, an empty timestamp and both counts at 0. The counts are
        /// separate fields and do not follow the lists' Count.
        /// </summary>
        public Isotope_Library()
        {
            Nuclides = new List<Nuclide>();
            Gammas = new List<Gamma_Line>();

            timeStamp = string.Empty;

            nNuclides = 0;
            nGammas = 0;
        }
    }
    public class Nuclide
    {
        public int Z;
        public int A;
        public string name;
        public int parent;
        public int daughter;
        public int use;
        public double halfLife;
        public double elementalFactor;
        public double uncertainty;

        public string nuclideType;	// (N)uclideType: (D)aughter, (I)nduced
        public bool nuclideFound;	// flag = true if we find the nuclide in Analysis

    }
    public class Gamma_Line
    {
        public int nuclideNumber;

        public bool assigned;
        public bool mustBeMissing;

        public double energy;
        public double comptonEdge;
        public double yield;

        public int aGamma1; // index into gammaLines[]
        public int aGamma2; // index into gammaLines[]
    }
}
