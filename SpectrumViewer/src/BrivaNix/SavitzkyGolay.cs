using System;
using System.Diagnostics;

namespace BrivaNix
{
    /// <summary>
    /// The Savitzky-Golay smoothing algorithm
    /// </summary>
    internal static class SavitzkyGolay
    {
        ///<summary>
        /// the original c code for savgol is from 
        /// NUMERICAL RECIPES in C: THE ART OF SCIENTIFIC COMPUTING
        ///
        /// input parameters in numerical recipes notation
        ///   module savgol( xint(), nint, nl, nr, d, m, y); 
        ///   nint = (float32) spectrum%npoints_nocover
        ///   xint() = smoothed spectrum (float32)
        ///   nl = m;  ! number of points used to the left     (1 to 6)
        ///   nr = m;  ! number of points used to the right    (1 to 6)
        ///   d = 0;   ! the order of the derivative to compute(0 to 4)
        ///   m = 3;   ! spline order and nl=nr<=m             (2 or 3)
        ///</summary>
        /// <param name="c"></param>
        /// <param name="np"></param>
        /// <param name="nl"></param>
        /// <param name="nr"></param>
        /// <param name="ld"></param>
        /// <param name="m"></param>
        internal static void Savgol(double[] c, int np, int nl, int nr, int ld, int m)
        {
            // Indexing is 1-based: a, b and indx use indices 1..m+1, so size 8 allows m up to 6. c
            // must hold at least np+1 elements, and c[0] is not set on the normal path.
            int imj, ipj, kk, k, j, mm;
            int[] indx = new int[8];
            double d = 0.0;
            double fac, sum;
            double[,] a = new double[8, 8];
            double[] b = new double[8];


            // Requires the window to fit in np, m <= 6, ld <= m and nl+nr >= m. Otherwise c[0..np]
            // is zeroed and no coefficients are produced.
            if (!((np >= nl + nr + 1) && (nl >= 0) && (nr >= 0) && (ld <= m) && (m <= 6) && (nl + nr >= m)))
            {
                Debug.Print("Savgol-F- bad args in savgol");
                for (int kj = 0; kj <= (np); kj++)   // change the array zero
                    c[kj] = 0;
            }
            else
            {   //begin savgol
                // Fills the normal matrix: entry [i,j] is the sum of k^(i+j-2) over k = -nl..nr.
                // The offset k=0 contributes only to the zeroth power.
                for (ipj = 0; ipj <= (2 * m); ipj++)
                {
                    sum = 0.0;
                    if (ipj == 0)
                        sum = 1.0;
                    for (k = 1; k <= (nr); k++)
                        sum += Convert.ToSingle(Math.Pow((double)k, (double)ipj));
                    for (k = 1; k <= (nl); k++)
                        sum += Convert.ToSingle(Math.Pow((double)(-k), (double)ipj));
                    mm = Math.Min(ipj, 2 * m - ipj);
                    for (imj = -mm; imj <= (mm); imj += 2) a[1 + (ipj + imj) / 2, 1 + (ipj - imj) / 2] = sum;

                }
                LUdcmp(a, m + 1, 7, indx, out d);
                for (j = 1; j <= (m + 1); j++) b[j] = 0.0;
                // Solving against the unit vector at ld+1 yields polynomial coefficients, and
                // evaluating them at each offset k gives that point's weight.
                b[ld + 1] = 1.0;
                LUbksb(a, m + 1, 7, indx, b);
                for (kk = 1; kk <= (np); kk++) c[kk] = 0.0;
                for (k = -nl; k <= (nr); k++)
                {
                    sum = b[1];
                    fac = 1.0;
                    for (mm = 1; mm <= (m); mm++)
                    {
                        fac *= k;
                        sum += b[mm + 1] * fac;
                    }
                    // Wraparound order: offset 0 goes to c[1], offsets -1, -2.. to c[2], c[3]..,
                    // and offsets +1, +2.. to c[np], c[np-1]... With np=7 and nl=nr=3, k=-3 goes
                    // to c[4] and k=3 to c[5]. np >= nl+nr+1 keeps the slots distinct.
                    kk = ((np - k) % np) + 1;
                    c[kk] = sum;
                }
            }   //end savgol
        }





        /// <summary>
        /// Crout LU decomposition with implicitly scaled partial pivoting, done in place on
        /// a[1..n,1..n]. indx records the row swapped into each position, and d flips sign per
        /// swap. vv limits n to 499.
        /// </summary>
        private static void LUdcmp(double[,] a, int n, int np, int[] indx, out double d)
        {
            int iden = 0;
            int i;
            double sum, dum, big;
            double[] vv = new double[500];
            d = 1;
            for (i = 1; i <= (n); i++)
            {
                big = 0.0;
                for (int j = 1; j <= (n); j++)
                    if (Math.Abs(a[i, j]) > big) big = Math.Abs(a[i, j]);
                if (big == 0.0)
                {
                    Debug.Print("LUdcmp-F- singular matrix in ludcmp");
                    // An all-zero row stops the decomposition here, leaving a and indx partly
                    // updated.
                    return;
                }
                vv[i] = 1.0 / big;
            }
            for (int j = 1; j <= (n); j++)
            {
                for (i = 1; i <= (j - 1); i++)
                {
                    sum = a[i, j];
                    for (int k = 1; k <= (i - 1); k++) sum -= a[i, k] * a[k, j];
                    a[i, j] = sum;
                }
                big = 0.0;
                for (i = j; i <= (n); i++)
                {
                    sum = a[i, j];
                    for (int k = 1; k <= (j - 1); k++) sum -= a[i, k] * a[k, j];
                    a[i, j] = sum;
                    dum = vv[i] * Math.Abs(sum);
                    if (dum >= big)
                    {
                        iden = i;
                        big = dum;
                    }
                }
                if (j != iden)
                {
                    for (int k = 1; k <= (n); k++)
                    {
                        dum = a[iden, k];
                        a[iden, k] = a[j, k];
                        a[j, k] = dum;
                    }
                    d = -d;
                    vv[iden] = vv[j];
                }
                indx[j] = iden;
                // A zero pivot is replaced by a tiny value so the division below and in LUbksb
                // does not divide by zero.
                if (a[j, j] == 0.0) a[j, j] = 1.0E-20f;
                if (j != n)
                {
                    dum = 1.0 / a[j, j];
                    for (i = j + 1; i <= (n); i++) a[i, j] *= dum;
                }
            }
        }  //end procedure LUDCMP

        /// <summary>
        /// Solves a·x = b in place using a and indx from LUdcmp, applying the row swaps in the same
        /// order.
        /// </summary>
        private static void LUbksb(double[,] a, int n, int np, int[] indx,
            double[] b)
        {
            int i, ii, ll;
            double sum;
            ii = 0;
            for (i = 1; i <= (n); i++)
            {
                ll = indx[i];
                sum = b[ll];
                b[ll] = b[i];
                // ii marks the first nonzero entry of b, so forward substitution skips the leading
                // zeros.
                if (ii > 0)
                    for (int j = ii; j <= (i - 1); j++) sum -= a[i, j] * b[j];
                else if (sum != 0.0) ii = i;
                b[i] = sum;
            }
            for (i = n; i >= (1); i--)
            {
                sum = b[i];
                for (int j = i + 1; j <= (n); j++) sum -= a[i, j] * b[j];
                b[i] = sum / a[i, i];
            }
        }




    } //end class SavitzkyGolay
} //end namespace BRIVANIX
