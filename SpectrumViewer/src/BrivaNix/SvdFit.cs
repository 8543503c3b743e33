using System;

namespace BrivaNix
{
    /// <summary>
    /// Linear least-squares fit by singular value decomposition.
    /// </summary>
    static class SvdFit
    {
        /// <summary>
        /// Fits the heights A[k] of Gaussians exp(-((x - centroid[k]) / fwhm[k])^2 / 2) with fixed
        /// centroids and widths (the caller passes sigmas in fwhm) to y, each point weighted by
        /// its uncertainty w. covar receives the covariance of the heights and Yo the fitted
        /// curve. model names the basis for a log; null is the sum of Gaussians above.
        /// </summary>
        internal static void FitGaussianLinear(double[] x, double[] y, double[] w, double[] centroid, double[] fwhm,
            double[] A, double[,] covar, double[] Yo, string model)
        {
            const double TOL = 1.0e-5;
            int m = x.Length, n = A.Length;
            double[,] basis = new double[m, n];
            double[,] u = new double[m, n];
            double[] b = new double[m];
            for (int i = 0; i < m; i++)
            {
                double wi = (w[i] > 0) ? w[i] : 1.0;
                for (int k = 0; k < n; k++)
                {
                    double z = (x[i] - centroid[k]) / fwhm[k];
                    basis[i, k] = Math.Exp(-z * z / 2.0);
                    u[i, k] = basis[i, k] / wi;
                }
                b[i] = y[i] / wi;
            }

            // One-sided Jacobi: rotate column pairs of u until they are orthogonal. Then u = U*S
            // and the accumulated rotations give V, with the design matrix = U * S * V'.
            double[,] v = new double[n, n];
            for (int k = 0; k < n; k++) v[k, k] = 1.0;
            for (int sweep = 0; sweep < 60; sweep++)
            {
                double off = 0.0;
                for (int p = 0; p < n - 1; p++)
                    for (int q = p + 1; q < n; q++)
                    {
                        double alpha = 0, beta = 0, gamma = 0;
                        for (int i = 0; i < m; i++)
                        {
                            alpha += u[i, p] * u[i, p];
                            beta += u[i, q] * u[i, q];
                            gamma += u[i, p] * u[i, q];
                        }
                        if (gamma == 0.0) continue;
                        off = Math.Max(off, Math.Abs(gamma) / Math.Sqrt(alpha * beta));
                        double zeta = (beta - alpha) / (2.0 * gamma);
                        double t = Math.Sign(zeta) / (Math.Abs(zeta) + Math.Sqrt(1.0 + zeta * zeta));
                        if (zeta == 0.0) t = 1.0;
                        double c = 1.0 / Math.Sqrt(1.0 + t * t), s = c * t;
                        for (int i = 0; i < m; i++)
                        {
                            double up = u[i, p];
                            u[i, p] = c * up - s * u[i, q];
                            u[i, q] = s * up + c * u[i, q];
                        }
                        for (int i = 0; i < n; i++)
                        {
                            double vp = v[i, p];
                            v[i, p] = c * vp - s * v[i, q];
                            v[i, q] = s * vp + c * v[i, q];
                        }
                    }
                if (off < 1.0e-12) break;
            }
            double[] sv = new double[n];
            double svMax = 0.0;
            for (int k = 0; k < n; k++)
            {
                double sum = 0.0;
                for (int i = 0; i < m; i++) sum += u[i, k] * u[i, k];
                sv[k] = Math.Sqrt(sum);
                svMax = Math.Max(svMax, sv[k]);
            }
            if (svMax == 0.0)
                throw new ApplicationException("SvdFit-F- no data in the fit region" + (model == null ? "" : " (" + model + ")"));

            // Singular values below TOL of the largest are edited to zero, as in svdfit.
            double[] coef = new double[n];
            for (int k = 0; k < n; k++)
            {
                if (sv[k] < TOL * svMax) continue;
                double ub = 0.0;
                for (int i = 0; i < m; i++) ub += u[i, k] * b[i];
                coef[k] = ub / (sv[k] * sv[k]);     // u holds U*S, so U'b = u'b / s
            }
            for (int j = 0; j < n; j++)
            {
                A[j] = 0.0;
                for (int k = 0; k < n; k++) A[j] += v[j, k] * coef[k];
            }
            for (int j = 0; j < n; j++)
                for (int l = 0; l < n; l++)
                {
                    double sum = 0.0;
                    for (int k = 0; k < n; k++)
                        if (sv[k] >= TOL * svMax) sum += v[j, k] * v[l, k] / (sv[k] * sv[k]);
                    covar[j, l] = sum;
                }
            for (int i = 0; i < m; i++)
            {
                Yo[i] = 0.0;
                for (int k = 0; k < n; k++) Yo[i] += A[k] * basis[i, k];
            }
        }
    }
}
