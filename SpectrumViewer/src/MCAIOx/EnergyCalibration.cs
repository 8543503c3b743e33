/*
 * Holds one named energy calibration: a coefficient string plus zero, gain and quadratic terms as
 * public fields.
 */
using System.Xml.Serialization;

namespace MCAIOx
{
    public class EnergyCalibration
    {
        public string ID;
        public string Coefficients;
        public double Zero;
        public double Gain;
        public double Quad;

        public EnergyCalibration()
        {
        }
    }

}
