using System;

namespace MCAIOx
{
    /// <summary>
    /// Weighted least-squares fit of y = a0 + a1*x + ... + a(order-1)*x^(order-1).
    /// </summary>
    public static class POLYFIT
    {
        //////////////////////////////////////////////////////////////////////
        //		 NAME:		FIT
        //		 DESC:      x, y, w       data points and their uncertainties (sigma y)
        //		            nPoints       number of points used
        //		            order         number of coefficients (degree + 1)
        //		            mode          +1 weight 1/w^2, 0 no weighting, -1 weight 1/|y|
        //		            coefs         receives a0 .. a(order-1), lowest power first
        //		            chisq         reduced chi-square, sum w*(y-fit)^2 / (nPoints-order);
        //		                          0 when there are no free points
        //		 A singular system (too few distinct points) gives zero coefficients.
        /////////////////////////////////////////////////////////////////////
        public static void FIT(double[] x, double[] y, double[] w, int nPoints, int order, int mode, double[] coefs, out double chisq)
        {
            double[,] m = new double[order, order + 1];
            double[] weight = new double[nPoints];

            for (int i = 0; i < nPoints; i++)
            {
                if (mode > 0)
                    weight[i] = 1.0 / (w[i] * w[i]);
                else if (mode < 0 && y[i] != 0)
                    weight[i] = 1.0 / Math.Abs(y[i]);
                else
                    weight[i] = 1.0;

                // Normal equations: sum w*x^(j+k) a(k) = sum w*y*x^j
                for (int j = 0; j < order; j++)
                {
                    double xj = Math.Pow(x[i], j);
                    for (int k = 0; k < order; k++)
                        m[j, k] += weight[i] * xj * Math.Pow(x[i], k);
                    m[j, order] += weight[i] * xj * y[i];
                }
            }

            for (int j = 0; j < order; j++) coefs[j] = 0.0;
            chisq = 0.0;

            // Gauss-Jordan elimination with partial pivoting.
            for (int c = 0; c < order; c++)
            {
                int p = c;
                for (int r = c + 1; r < order; r++)
                    if (Math.Abs(m[r, c]) > Math.Abs(m[p, c])) p = r;
                if (m[p, c] == 0.0) return;
                for (int k = 0; k <= order; k++)
                {
                    double t = m[c, k]; m[c, k] = m[p, k]; m[p, k] = t;
                }
                for (int r = 0; r < order; r++)
                {
                    if (r == c) continue;
                    double f = m[r, c] / m[c, c];
                    for (int k = c; k <= order; k++)
                        m[r, k] -= f * m[c, k];
                }
            }
            for (int j = 0; j < order; j++) coefs[j] = m[j, order] / m[j, j];

            int free = nPoints - order;
            if (free <= 0) return;
            for (int i = 0; i < nPoints; i++)
            {
                double fit = 0.0;
                for (int j = order - 1; j >= 0; j--) fit = fit * x[i] + coefs[j];
                chisq += weight[i] * (y[i] - fit) * (y[i] - fit);
            }
            chisq /= free;
        }
    }
}
