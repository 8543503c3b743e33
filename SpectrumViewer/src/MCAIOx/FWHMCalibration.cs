/*
 * Fits peak width (FWHM) against energy. MakeCoefficients reads paired entries from the Energies
 * and FWHMs strings, fits width against the square root of energy with POLYFIT.FIT, and stores the
 * first three coefficients in Zero, Slope and Quad.
 */
using System;

namespace MCAIOx
{
    public class FWHMCalibration
    {
        public string ID;
        public string Energies;
        public string FWHMs;
        public int Type;
        public string Equation;

        public double Zero, Slope, Quad;

        public void MakeCoefficients()
        {
            int n;
            int ord = 3;
            int npt;
            double[] xdat = new double[100];          // Energies
            double[] ydat = new double[100];          // fs
            double[] wt = new double[100];            // weights
            double[] a = new double[ord + 1];         // coefficients
            double chi0;                              // chi^2;

            n = 0;
            npt = 0;

            string es = Energies;
            string fs = FWHMs;
            while (es.Length > 0)
            {
                // Taking the square root of energy turns a quadratic fit into C0 + C1*Sqrt(E) +
                // C2*E. For example, E = 100 gives x = 10, and C2*x*x = C2*100. Only Energies
                // controls the loop, so FWHMs must have at least as many entries.
                xdat[n] = System.Math.Sqrt(Convert.ToDouble(SegreChart.StrUtils.GetEnt(ref es)));
                ydat[n] = Convert.ToDouble(SegreChart.StrUtils.GetEnt(ref fs));
                // Equal weights make this an unweighted fit.
                wt[n] = 1.0f;
                n++;
            }

            // fit full degree polynomial
            Type = 0;
            Equation = "FW_Energy = C0 + C1*Sqrt(E) + C2*E";

            POLYFIT.FIT(xdat, ydat, wt, n, ord, npt, a, out chi0);

            // ord counts the coefficients, so the fit fills a[0]..a[2]; a[3] is never written.
            Zero = a[0];
            Slope = a[1];
            Quad = a[2];
        } // MakeCoefficients

    }
}
