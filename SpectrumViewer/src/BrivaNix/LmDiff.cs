using System;

namespace BrivaNix
{
    /// <summary>
    /// Levenberg-Marquardt fit of Gaussian peak models, done by SpectrumViewer.MrqMin.
    /// method 1: n/3 Gaussians, parameters in triplets height, centroid, sigma.
    /// method 2: a linear background B0 + B1*x, then n/3 such triplets (5 or 8 parameters).
    /// The fit is unweighted (as MINPACK's lmdif); the covariance returned is inverse(J'J) scaled
    /// by the residual variance chi^2 / (m - n).
    /// </summary>
    static class LmDiff
    {
        /// <summary>
        /// m data points x, y; n parameters A (starting values in, fitted values out); covar
        /// (n by n) receives their covariance. status is empty on success, otherwise the reason.
        /// On improper input A and covar are left unchanged.
        /// </summary>
        internal static void LMDriver(int m, int n, double[] A, double[] x, double[] y, int method,
            double[,] covar, out string status)
        {
            int offset = (method == 2) ? 2 : 0;    // background terms before the first triplet
            if ((method != 1 && method != 2) || n < offset + 3 || (n - offset) % 3 != 0 || m <= n ||
                A.Length < n || x.Length < m || y.Length < m)
            {
                status = "LMDriver-F- improper input parameters: m = " + m + ", n = " + n + ", method = " + method;
                return;
            }

            // MrqMin's "Gx" model takes the triplets alone; its "QuadGx" model has a quadratic
            // background before them, whose curvature term is held at zero here.
            int ma = n + (method == 2 ? 1 : 0);
            double[] a = new double[ma];
            bool[] ia = new bool[ma];
            for (int i = 0; i < ma; i++) ia[i] = true;
            if (method == 2)
            {
                a[0] = A[0];
                a[1] = A[1];
                a[2] = 0.0;
                ia[2] = false;
                for (int i = 2; i < n; i++) a[i + 1] = A[i];
            }
            else
                for (int i = 0; i < n; i++) a[i] = A[i];

            double[] X = new double[m], Y = new double[m], sig = new double[m];
            for (int i = 0; i < m; i++)
            {
                X[i] = x[i];
                Y[i] = y[i];
                sig[i] = 1.0;
            }
            double[,] cv = new double[ma, ma];
            double[,] alpha = new double[ma, ma];
            double chisq;
            status = SpectrumViewer.MrqMin.mrqmin(X, Y, sig, method == 2 ? "QuadGx" : "Gx", a, ia, cv, alpha, out chisq);

            bool finite = true;
            for (int i = 0; i < ma; i++)
                if (double.IsNaN(a[i]) || double.IsInfinity(a[i])) finite = false;
            if (!finite)
            {
                status = "LMDriver-F- the fit diverged";
                return;
            }

            // Back to the caller's parameter order, dropping the fixed curvature term.
            double s2 = chisq / (m - n);
            for (int i = 0; i < n; i++)
            {
                int ii = (method == 2 && i >= 2) ? i + 1 : i;
                A[i] = a[ii];
                for (int j = 0; j < n; j++)
                {
                    int jj = (method == 2 && j >= 2) ? j + 1 : j;
                    covar[i, j] = cv[ii, jj] * s2;
                }
            }
        }
    }
}
