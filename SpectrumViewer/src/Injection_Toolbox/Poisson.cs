using System;

namespace Injection_Toolbox
{
    /// <summary>
    /// Generates Poisson and Gaussian random deviates.
    /// </summary>
    public class Poisson
    {
        /// <summary>
        /// Every deviate comes from this one shared Random, so the sequence depends on the order of
        /// calls to POIDEV and gasdev.
        /// </summary>
        private const double PI = 3.141592654;

        private const int M1 = 259200;
        private const int IA1 = 7141;
        private const int IC1 = 54773;
        private const double RM1 = (1 / M1);
        private const int M2 = 134456;
        private const int IA2 = 8121;
        private const int IC2 = 28411;
        private const double RM2 = (1 / M2);
        private const int M3 = 243000;
        private const int IA3 = 4561;
        private const int IC3 = 51349;

        private Random number;

        private double[] cof = new double[6] { 76.18009173, -86.50532033, 24.01409822, -1.231739516, 0.00120858003, -0.00000536382 };

        private int iset = 0;
        private double sq;
        private double alxm;
        private double g;
        private double gset;
        /// <summary>
        /// Starting at -1 means the first call with any non-negative mean computes the cached terms
        /// g, sq and alxm.
        /// </summary>
        private double oldm = (-1.0);

        //! Initialize this Poisson class.
        /*! 
        \param r A 'Random' class to be used for generating the random data.
        \returns none
        */
        public Poisson(myRandom r)
        {
            number = r.GetRandom();
            return;
        }

        //! Create Poisson deviate
        /*! 
        \param xm The input Poisson mean value.
        \returns A Poisson deviate having the specified mean.  This function has a mean and variance equal to xm.
        */
        public double POIDEV(double xm)
        {
            double em, t, y;

            // For small means, uniforms are multiplied until the product falls to exp(-xm) or
            // below, and the count of steps is the deviate. With xm = 2, g is about 0.135, so
            // about three draws on average.
            if (xm < 12.0)
            {
                // The cached terms are recomputed only when the mean changes, so repeated calls
                // with one mean skip Exp, Log and gammln.
                if (xm != oldm)
                {
                    oldm = xm;
                    g = Math.Exp(-xm);
                }
                em = -1;
                t = 1.0;

                do
                {
                    em = em + 1.0;
                    t = t * number.NextDouble();
                } while (t > g);
            }
            else
            {
                if (xm != oldm)
                {
                    oldm = xm;
                    sq = Math.Sqrt(2.0 * xm);
                    alxm = Math.Log(xm);
                    g = xm * alxm - gammln(xm + 1.0);
                }
                // For larger means this is rejection sampling from a Lorentzian envelope centred
                // on xm with width sqrt(2*xm). Negative candidates are redrawn.
                do
                {
                    do
                    {
                        y = Math.Tan(Math.PI * number.NextDouble());
                        em = sq * y + xm;
                    } while (em < 0.0);

                    em = Math.Floor(em);
                    // The factor 0.9 keeps the acceptance ratio below 1 over the whole envelope.
                    t = 0.9 * (1.0 + y * y) * Math.Exp(em * alxm - gammln(em + 1.0) - g);
                } while (number.NextDouble() > t);
            }
            return em;
        }

        //! Create normal Gaussian deviates with zero mean and unit variance
        /*! 
        \returns A normal Gaussian deviate 
        */
        public double gasdev()
        {
            double fac, rsq, v1, v2;

            // The polar method yields two independent deviates per accepted pair. The second is
            // kept in gset and returned by the next call.
            if (iset == 0)
            {
                do
                {
                    v1 = 2.0 * number.NextDouble() - 1.0;
                    v2 = 2.0 * number.NextDouble() - 1.0;
                    rsq = v1 * v1 + v2 * v2;
                } while (rsq >= 1.0 || rsq == 0.0);

                fac = Math.Sqrt(-2.0 * Math.Log(rsq) / rsq);
                gset = v1 * fac;
                iset = 1;
                return (v2 * fac);
            }
            else
            {
                iset = 0;
                return gset;
            }
        }

        //! Returns the value ln(gamma(xx)
        /*! 
\param xx	Input value to compute ln(gamma()
 \returns The value ln(gamma(xx) 
*/
        private double gammln(double xx)
        {
            double x, tmp, ser;

            // This is a six-term series approximation of ln(gamma) and needs xx > 0. POIDEV calls
            // it with mean + 1 or count + 1, both at least 1.
            x = xx - 1.0;
            tmp = x + 5.5;
            tmp -= (x + 0.5) * Math.Log(tmp);
            ser = 1.0;

            foreach (double d in cof)
            {
                x = x + 1;
                ser += d / x;
            }

            return -tmp + Math.Log(2.50662827465 * ser);
        }
    }
}
