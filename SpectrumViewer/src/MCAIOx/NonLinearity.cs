using System;

namespace MCAIOx
{
    /// <summary>
    /// Non-proportional light yield of NaI(Tl) detectors.
    /// </summary>
    public static class NonLinearity
    {
        // Light yield per keV of NaI(Tl) relative to its value at 662 keV: above 1 at low energy,
        // with the dip at the iodine K edge (33.2 keV), and slightly below 1 above 662 keV. A
        // smooth approximation of the published non-proportionality curves.
        static double[] tableEnergy = { 5, 10, 15, 20, 30, 33.1, 33.3, 40, 60, 80, 100, 150, 200, 300, 400, 500, 662, 1000, 1500, 3000 };
        static double[] tableRatio = { 1.08, 1.13, 1.15, 1.15, 1.14, 1.14, 1.10, 1.11, 1.11, 1.10, 1.08, 1.06, 1.045, 1.03, 1.02, 1.01, 1.00, 0.99, 0.985, 0.98 };

        /// <summary>
        /// Pulse height per keV at the energy (keV) relative to 662 keV, interpolated linearly in
        /// log(energy) and held constant outside the table; 1 for energies of 0 or less.
        /// </summary>
        public static double NaIPulseHeightRatio(double energy)
        {
            if (energy <= 0)
                return 1.0;
            int n = tableEnergy.Length;
            if (energy <= tableEnergy[0])
                return tableRatio[0];
            if (energy >= tableEnergy[n - 1])
                return tableRatio[n - 1];
            int i = 1;
            while (tableEnergy[i] < energy)
                i++;
            double f = Math.Log(energy / tableEnergy[i - 1]) / Math.Log(tableEnergy[i] / tableEnergy[i - 1]);
            return tableRatio[i - 1] + f * (tableRatio[i] - tableRatio[i - 1]);
        }
    }
}
