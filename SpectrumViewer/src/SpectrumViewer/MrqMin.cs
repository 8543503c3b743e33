using System;
using System.Linq;

// Subroutine to perform a least squares Levenberg-Marquardt fit of model coefficients A to data points X, Y with uncertainties sigY.
//   Each of the data points comes with an uncertainty so this is known as a weighted least squares fit.
// Arguments:
//   INPUT:
//     X, Y:  Sample coordinates for the points to be fitted
//     sigY:  indicating the uncertainty in Y for the corresponding point in X, Y
//     Model: the String name of the model method to be fitted. Provides the same data as afunc in the original MRQMIN subroutine
//     IA: A list of flags (the same length as A) where ia[i] == true fits the variable A[i]; otherwise, it is treated as a constant  
//   IN/OUT:
//     A: a vector of coefficients (corresponding to Numerical Recipes vector A in the range 1..ma, whereas this vector is zero based) 
//   OUTPUT:
//     CHISQ: Sum of the squared residuals, weighted by the uncertainty in Y
//     covar: covariance matrix
//     alpha: curvature matrix

namespace SpectrumViewer
{
    /// <summary>
    /// Holds the fit state in static fields shared by every call, so only one fit can run at a
    /// time; a second concurrent call overwrites x, y, sig, ia and mfit of the first.
    /// </summary>
    class MrqMin
    {
        // Private (Module level) variables
        private static double chisq = 0.0;
        /// <summary>
        /// Used both as the starting lambda and as the chi-squared change that counts as converged:
        /// with chisq = 5000 the threshold is max(0.001, 5) = 5.
        /// </summary>
        private const double TOL = 0.001; //Modified to our needs
        private static int ma, ndat, mfit;
        private static bool[] ia; //flag list of which A array indexes to include (true) or treat them as constant (false)
        private static double[] x, y, sig;

        // Note: "model" is  a string name that replaces the Numerical Recipes method funcs() coded as "afunc" and "dyda"
        internal static string mrqmin(
            double[] X,
            double[] Y,
            double[] sigY,
            string model,
            double[] a,
            bool[] iA,
            double[,] covar,
            double[,] alpha,
            out double CHISQ)
        {
            //Local variables
            int i, j, k, l;
            // Provide input variables to private matrix level variables
            // Channels info
            ma = a.Length;
            // X, Y and sigY must have at least X.Length entries, and iA at least a.Length; shorter
            // arrays throw IndexOutOfRangeException.
            ndat = X.Length;
            // flags info
            ia = new bool[ma];
            // Observations info
            x = new double[ndat];
            y = new double[ndat];
            sig = new double[ndat];
            //Copy flags vector
            for (j = 0; j < ma; j++) { ia[j] = iA[j]; }
            //Copy observations
            for (j = 0; j < ndat; j++)
            {
                x[j] = X[j];
                y[j] = Y[j];
                sig[j] = sigY[j];
            }
            // Set CHISQ to 0 before doing work and return it at the end of this method
            CHISQ = 0;
            // Four passes whose chi-squared change falls below the threshold end the fit; the
            // passes need not be consecutive because the counter is never reset.
            int KONVG = 0; //counter of passes with a small change of chi squared
            double ALAMDA = TOL; // Starting value of the Levenberg-Marquardt lambda
            double OCHISQ;
            double[] atry = new double[ma];
            double[] beta = new double[ma];
            double[] da = new double[ma];

            // Initialization
            mfit = 0; // Number of parameters fitted
            // mfit counts the free parameters, and only the leading mfit by mfit block of alpha
            // and covar is used until covsrt expands it to ma by ma.
            for (j = 0; j < ma; j++)
            {
                if (ia[j])
                    mfit++;
            }
            double[,] oneddas = new double[mfit, 1]; //Allocate temporary storage for matrix operations            
            double[,] oneddcovar = new double[mfit, mfit]; // Ditto.

            // Fills alpha, beta and chisq for the starting coefficients; covar and alpha must be
            // at least ma by ma because covsrt writes the full ma by ma block.
            mrqcof(a, alpha, beta, model); //evaluate for model data given inputs "a", "alpha" and "beta"
            for (j = 0; j < ma; j++) //copy starting values and
                atry[j] = a[j]; // initialize local mathix block
            OCHISQ = chisq; // local copy of original Chi Squared 

            //The main loop
            for (l = 0; l < 1000; l++)
            {
                // Lambda is set to zero on the last pass so that the inverse taken below is of the
                // plain curvature matrix and can serve as the covariance.
                if (KONVG == 4)
                    ALAMDA = 0.0; // Set ALAMDA to zero for last pass; otherwise as is.
                // Alter linearized fitting matrix (from covar to alpha) ...
                for (j = 0; j < mfit; j++)
                {
                    for (k = 0; k < mfit; k++)
                        covar[j, k] = alpha[j, k];
                    // Levenberg-Marquardt damping scales only the diagonal, so lambda 0.001 turns
                    // alpha[j, j] = 200 into 200.2.
                    covar[j, j] = alpha[j, j] * (1.0 + ALAMDA);
                    for (k = 0; k < mfit; k++)
                        oneddcovar[j, k] = covar[j, k];
                    oneddas[j, 0] = beta[j];
                }
                // ... to get "da" then do the matrix 
                string gjMsg = gaussj(oneddcovar, oneddas);
                if (gjMsg.Length > 0)
                    return gjMsg;
                for (j = 0; j < mfit; j++)
                {
                    for (k = 0; k < mfit; k++)
                        covar[j, k] = oneddcovar[j, k];
                    da[j] = oneddas[j, 0];
                }

                //If KONVG = 4 do the convergence pass
                if (KONVG == 4) // One additional pass through here just before returning results to caller.
                {
                    // Both matrices are expanded to the full parameter order, with zero rows and
                    // columns for the fixed parameters.
                    covsrt(covar);
                    covsrt(alpha);
                    CHISQ = chisq;
                    // An empty string means success; any other return value is an error message.
                    return string.Empty;
                }
                // If not convered, do the next pass
                for (j = 0, i = 0; i < ma; i++)
                {
                    if (ia[i])
                        atry[i] = a[i] + da[j++];
                }
                // covar and da act as scratch output here, taking the trial alpha and beta; they
                // are copied into alpha and beta only if the trial lowers chi squared.
                mrqcof(atry, covar, da, model); //Model eval again
                if (Math.Abs(chisq - OCHISQ) < Math.Max(TOL, TOL * chisq)) // Get out of dodge when we are close enough for government work
                    KONVG++;
                // A lower chi squared accepts the step and shrinks lambda tenfold toward
                // Gauss-Newton; otherwise the step is dropped and lambda grows tenfold toward
                // gradient descent.
                if (chisq < OCHISQ)
                {
                    ALAMDA *= 0.1;
                    OCHISQ = chisq;
                    for (j = 0; j < mfit; j++)
                    {
                        for (k = 0; k < mfit; k++)
                            alpha[j, k] = covar[j, k];
                        beta[j] = da[j];
                    }
                    for (i = 0; i < ma; i++)
                        a[i] = atry[i];
                }
                else
                {
                    ALAMDA *= 10.0;
                    // chisq is restored because the convergence pass returns it as CHISQ.
                    chisq = OCHISQ;
                }
            }

            //TIMEOUT
            return "Fitmrq too many iterations";
        }

        // Subroutines
        // mrqcof  computes the "α" and "β" matrices that the LMA model appeals to each time 
        private static void mrqcof(double[] a, double[,] alpha, double[] beta, string model)
        {
            // Accumulates the weighted curvature matrix alpha (lower triangle, then mirrored) and
            // the gradient vector beta over the free parameters only, along with chi squared.
            int i, j, k, l, m;
            // An unrecognized model name leaves ymod and dyda unchanged, so every point is
            // compared with 0 or with the previous value.
            double ymod = 0.0;
            double wt, sig2i, dy;
            double[] dyda = new double[ma];

            for (j = 0; j < mfit; j++)
            {
                for (k = 0; k <= j; k++)
                    alpha[j, k] = (0.0);
                beta[j] = (0.0);
            }
            chisq = 0.0;
            for (i = 0; i < ndat; i++)
            {
                // funcs called here
                if (model == "fgauss")
                    fgauss(x[i], a, out ymod, dyda);
                else if (model == "Gx")
                    Gx(x[i], a, out ymod, dyda);
                else if (model == "QuadGx")
                    QuadGx(x[i], a, out ymod, dyda);
                // funcs called once...
                sig2i = 1.0 / (sig[i] * sig[i]);
                // A zero sig[i] makes sig2i infinite and turns chisq into Infinity or NaN.
                dy = y[i] - ymod;
                // then the results...
                for (j = 0, l = 0; l < ma; l++)
                {
                    if (ia[l])
                    {
                        wt = dyda[l] * sig2i;
                        // m runs only up to l, so just the lower triangle is built; k and j
                        // compress the indexes so that fixed parameters take no row or column.
                        for (k = 0, m = 0; m <= l; m++)
                            if (ia[m])
                                alpha[j, k++] += wt * dyda[m];
                        beta[j++] += dy * wt;
                    }
                }
                // Each point adds (dy/sig)^2: y = 110, ymod = 100, sig = 5 adds 4.
                chisq += dy * dy * sig2i;
            }
            // Fill in the symmetric side
            for (j = 1; j < mfit; j++)
            {
                for (k = 0; k < j; k++)
                    alpha[k, j] = alpha[j, k];
            }
        }

        // covsrt: deals with the elements of covar corresponding to parameters that are fixed
        private static void covsrt(double[,] covar)
        {
            int i, j, k;

            // Clears the rows and columns of the fixed parameters before the fitted block is
            // spread back out.
            for (j = mfit; j < ma; j++)
                for (i = 0; i <= j; i++)
                    covar[i, j] = covar[j, i] = 0.0;

            // Walks backward from the last parameter, moving packed row and column k to index j,
            // so that a packed entry is never overwritten before it has been moved.
            k = mfit - 1;
            for (j = ma - 1; 0 <= j; j--)
            {
                if (ia[j])
                {
                    for (i = 0; i < ma; i++)
                        SWAP<double>(ref covar[i, k], ref covar[i, j]);
                    for (i = 0; i < ma; i++)
                        SWAP<double>(ref covar[k, i], ref covar[j, i]);
                    k--;
                }
            }
        }

        // GAUSSJ
        private static string gaussj(double[,] a, double[,] b)
        {
            // Dynamic bounds of matricies
            int an = a.GetUpperBound(0) + 1; //Dynamic
            // Gauss-Jordan elimination with full pivoting: a is inverted in place and each column
            // of b is replaced by the solution of a x = b.
            int bn = b.GetUpperBound(1) + 1; //Dynamic
            int i;
            int icol = 0, irow = 0;
            int j, k, l, m;
            double bigg, dum, pivinv;
            // Allocations
            int[] indxr = new int[an];
            int[] indxc = new int[an];
            int[] piv = new int[an];

            for (j = 0; j < an; j++)
                piv[j] = 0;

            // The main loop
            for (i = 0; i < an; i++)
            {
                bigg = 0.0;
                for (j = 0; j < an; j++)
                {
                    // piv[k] marks columns already used as pivots, so each pivot is the largest
                    // remaining element; a count above one would mean a singular matrix, which the
                    // code does not check.
                    if (piv[j] != 1)
                    {
                        for (k = 0; k < an; k++)
                        {
                            if (piv[k] == 0)
                            {
                                if (Math.Abs(a[j, k]) >= bigg)
                                {
                                    bigg = Math.Abs(a[j, k]);
                                    irow = j;
                                    icol = k;
                                }
                            }
                        }
                    }
                }
                ++(piv[icol]);
                if (irow != icol)
                {
                    for (l = 0; l < an; l++)
                        SWAP<double>(ref a[irow, l], ref a[icol, l]);
                    for (l = 0; l < bn; l++)
                        SWAP<double>(ref b[irow, l], ref b[icol, l]);
                }
                indxr[i] = irow;
                indxc[i] = icol;
                // Only an exactly zero pivot is reported; a tiny pivot still gives huge values.
                if (a[icol, icol] == 0.0)
                    return "gaussj: Singular Matrix";

                pivinv = 1.0 / a[icol, icol];
                // Setting the pivot to 1 before the scaling leaves 1/pivot in its place, which is
                // how the inverse builds up in the same storage.
                a[icol, icol] = 1.0;
                for (l = 0; l < an; l++)
                    a[icol, l] *= pivinv;
                for (l = 0; l < bn; l++)
                    b[icol, l] *= pivinv;
                for (m = 0; m < an; m++)
                {
                    if (m != icol)
                    {
                        dum = a[m, icol];
                        // The pivot column is zeroed before the row update, so it ends up holding
                        // -dum * pivinv, the inverse's entries for that column.
                        a[m, icol] = 0.0;
                        for (l = 0; l < an; l++)
                            a[m, l] -= a[icol, l] * dum;
                        for (l = 0; l < bn; l++)
                            b[m, l] -= b[icol, l] * dum;
                    }
                }
            }
            // Unscramble the column interchanges
            for (l = an - 1; l >= 0; l--)
            {
                if (indxr[l] != indxc[l])
                {
                    for (k = 0; k < an; k++)
                        SWAP<double>(ref a[k, indxr[l]], ref a[k, indxc[l]]);
                }
            }
            return string.Empty;
        }

        // the Gaussian model
        private static void fgauss(double X, double[] A, out double Y, double[] dYdA)
        {
            // Each peak uses three coefficients (height, centre, width) in
            // exp(-((X-centre)/width)^2), with no factor of 1/2; a zero width divides by zero.
            int na = A.Length;
            //  Y=SUM(i) A(i)*EXP(-((X-A(i+1))/A(i+2))**2)  
            //  where i=1,3,...
            double ARG, EX, FAC;
            Y = 0.0;
            // The condition na - 1 allows a length not divisible by 3, in which case A[i + 2] or
            // dYdA[i + 2] goes out of range.
            for (int i = 0; i < na - 1; i += 3)
            {
                ARG = (X - A[i + 1]) / A[i + 2];
                EX = Math.Exp(-ARG * ARG);
                FAC = A[i] * EX * 2.0 * ARG;
                Y = Y + A[i] * EX;
                dYdA[i] = EX;
                dYdA[i + 1] = FAC / A[i + 2];
                dYdA[i + 2] = FAC * ARG / A[i + 2];
            }
        }

        // Gauss Expansion fit function (i.e., a manifold of Gaussian peaks) 
        private static void Gx(double Xi, double[] A, out double Y, double[] dYdA)
        {
            int na = A.Length;
            double UU;

            double Arg;
            int j;
            // Whole peaks of three coefficients each; leftover coefficients are ignored and their
            // derivatives are left as they were.
            int nPk = (int)(na / 3); //number of Gaussian peaks
            Y = 0.0;

            if (nPk > 0)
            {
                for (int i = 0; i <= nPk - 1; i++)
                {
                    j = i * 3;
                    UU = (Xi - A[j + 1]) / A[j + 2];
                    Arg = UU * UU;
                    // Peaks more than sqrt(50), about 7.07 widths, from Xi add nothing and get
                    // zero derivatives, which avoids exp of large negatives.
                    if (Arg - 50.0 < 0)
                    {
                        // Here the width is the standard deviation, exp(-u^2/2), unlike fgauss, so
                        // the same A gives different peak shapes in the two models.
                        Y = Y + A[j] * Math.Exp(-Arg / 2.0);
                    }
                }
            }
            if (nPk > 0)
            {
                for (int i = 0; i < nPk; i++)
                {
                    j = i * 3;
                    UU = (Xi - A[j + 1]) / A[j + 2]; //Normalized Gaussian arg
                    Arg = UU * UU;
                    if (Arg - 50.0 < 0)
                    {
                        dYdA[j] = Math.Exp(-Arg / 2.0);
                        // dY/dcentre = A*e*u/width and dY/dwidth = that times u, from the
                        // derivative of exp(-u^2/2).
                        dYdA[j + 1] = A[j] * dYdA[j] * UU / A[j + 2];
                        dYdA[j + 2] = (dYdA[j + 1]) * UU;
                    }
                    else
                    {
                        dYdA[j] = dYdA[j + 1] = dYdA[j + 2] = 0.0;
                    }
                }
            }
        }

        // Gauss Expansion fit function plus a quadratic polynomial for background
        private static void QuadGx(double Xi, double[] A, out double Y, double[] dYdA)
        {
            int na = A.Length;
            double UU;

            double Arg;
            int j;
            // A[0..2] are the background constant, slope and curvature, and the peaks start at
            // index 3; with na = 9 there are 2 peaks.
            int nPk = (int)((na - 3) / 3);
            Y = A[0] + A[1] * Xi + A[2] * Xi * Xi;

            if (nPk > 0)
            {
                for (int i = 0; i <= nPk - 1; i++)
                {
                    j = 3 + i * 3;
                    UU = (Xi - A[j + 1]) / A[j + 2];
                    Arg = UU * UU;
                    if (Arg - 50.0 < 0)
                    {
                        Y = Y + A[j] * Math.Exp(-Arg / 2.0);
                    }
                }
            }
            // The background is linear in its coefficients, so its derivatives are 1, Xi and Xi
            // squared.
            dYdA[0] = 1.0;
            dYdA[1] = Xi;
            dYdA[2] = Xi * Xi;
            if (nPk > 0)
            {
                for (int i = 0; i < nPk; i++)
                {
                    j = 3 + i * 3;
                    UU = (Xi - A[j + 1]) / A[j + 2];
                    Arg = UU * UU;
                    if (Arg - 50.0 < 0)
                    {
                        dYdA[j] = Math.Exp(-Arg / 2.0);
                        dYdA[j + 1] = A[j] * dYdA[j] * UU / A[j + 2];
                        dYdA[j + 2] = (dYdA[j + 1]) * UU;
                    }
                    else
                    {
                        dYdA[j] = dYdA[j + 1] = dYdA[j + 2] = 0.0;
                    }
                }
            }
        }

        //SWAP swaps two T variables
        private static void SWAP<T>(ref T left, ref T right)
        {
            T temp = left;
            left = right;
            right = temp;
        }

        public MrqMin() { }
    }
}
