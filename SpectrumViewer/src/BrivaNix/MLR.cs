/*
 * Solves the least-squares problem A x ≈ y for m rows and n ≤ m unknowns using Householder
 * reflections, on 1-based arrays whose index 0 is never used. The static field mlri picks the job,
 * and the jobs depend on each other. NORMALENTRY copies A into bArray, factors it in place and
 * then solves: reflection vectors sit on and below the diagonal, the triangular factor's
 * off-diagonal entries sit above it, its diagonal is stored negated in w, and the scale factors
 * are in v. MLRA solves a new y with that stored factorization. MLRE and MLRS read it to give the
 * diagonal, or the whole, of the inverse of AᵀA.
 */
using System;
using static BrivaNix.Output;
namespace BrivaNix
{
    ///<summary>	
    ///	MultiLinear Regression Routine 
    ///</summary>
    static class MLR
    {
        /// <summary>
        /// These are the values for mlri: 1 factors and solves, 2 solves using an earlier
        /// factorization, 3 puts the diagonal of the inverse of AᵀA in r, and 4 overwrites bArray
        /// with that whole inverse.
        /// </summary>
        internal const int		NORMALENTRY=1;
        internal const int		MLRA=2;
        internal const int		MLRE=3;
        internal const int		MLRS=4;

        /// <summary>
        /// These are status codes; MLR_Error logs every one except OK, and jflag is set to each of
        /// them except T_SINGULAR.
        /// </summary>
        internal const int		OK = 0;
        internal const int		ERROR = -10;
        internal const int		BADSTORAGE = -1;
        internal const int		BADUNKNOWN = -2;
        internal const int		BADDIMENSION = -3;
        internal const int		L_SINGULAR = -4;
        internal const int		T_SINGULAR = -5;

        /// <summary>
        /// A zero column k sets jflag to this value plus k instead of T_SINGULAR, e.g. 503 for
        /// column 3.
        /// </summary>
        internal const int T_SINGULAR_FLAG = 500;

        static string newLine  =  System.Environment.NewLine;

        /// <summary>
        /// RunMLR reads this job selector and rejects any value outside 1 to 4 with ERROR; it keeps
        /// its value between calls.
        /// </summary>
        internal static int mlri;

        ///<summary>	
        /// MLR Routine
        ///</summary>
        internal static void RunMLR(int mm, int m, int n, double[,] aArray, double[] yArray, float[] xArray, double[,]  bArray,
            double[] r, float[] w, double[] v, ref int jflag)
        {
            /* Local variable definitions */
            int j, k, l, lp1,num,j1;
            double  e, s, u, dum2;

            // s and u stay zero until the solve, so the validation messages carry zeros; aArray
            // and bArray need at least m+1 rows and n+1 columns, yArray and r at least m+1
            // entries, and xArray, w and v at least n+1.
            s = 0;
            u = 0;

            //  Insert checks on m
            if (mlri < 1 || mlri > 4)
                jflag = ERROR;
            else if (m > mm)
                jflag = BADSTORAGE;
            else if (n > m)
                jflag = BADUNKNOWN;
            else if (n < 1)
                jflag = BADDIMENSION;
            else
                jflag = OK;
            // On a validation failure the output arrays are left as they were.
            if (jflag != OK)
            {
                MLR_Error(jflag, s, u);
                return;
            }
            switch (mlri)
            {
                // A is copied so the factorization can overwrite bArray while aArray stays intact
                // for the residual computed after the solve.
                case NORMALENTRY:
                {
                    for (j = 1; j <= m; j++)
                        for (k = 1; k <= n; k++)
                            bArray[j,k]  =  aArray[j,k];
                    break;
                }
                // This falls through to the solve with bArray, w and v as left by an earlier
                // NORMALENTRY call on the same A.
                case MLRA:
                    break;
                case MLRE:
                {
                    /*  Check for partial pivoting */
                    /*  Back solve for lower triangular matrix */
                    for (k = 1; k <= n; k++)
                    {
                        // This builds row k of T, the inverse of the triangular factor R, in
                        // r[k..n]. Because R's diagonal is -w, T[k,k] = -1/w[k] and T[k,l] = (Σ
                        // T[k,j]·R[j,l]) / w[l].
                        r[k] = -1.0 / w[ k];
                        if (k < n)
                        {
                            num = k + 1;
                            for (l = num; l <= n; l++)
                            {
                                dum2 = 0.0;
                                lp1 = l - 1;
                                for (j = k; j <= lp1; j++)
                                    dum2 += r[j] * bArray[j, l];
                                r[l] = dum2 / w[l];
                            }
                        }


                        dum2 = 0.0;

                        for (l = k; l <= n; l++)
                            dum2 += Math.Pow(r[l], 2);

                        // The sum of squares of row k of T is the k-th diagonal entry of T·Tᵀ, the
                        // inverse of AᵀA. Later rows start at index k+1, so r[k] keeps this value,
                        // and xArray is not touched.
                        r[k] = dum2;

                    }
                    return;
                }
                // This uses the same back substitution as MLRE, but row k of T overwrites row k of
                // R in place. It works because bArray[k,l] is read before it is written and rows
                // below k still hold R.
                case MLRS:
                    //* Compute the inverse matrix from Householder's method
                    /* Check for pivoting of k-th diagonal element by partial pivoting */
                    /* Back solve for lower triangular matrix */
                    for (k = 1; k <= n; k++)
                    {
                        bArray[k,k] = -1.0 /  w[ k];

                        if (k >= n)
                            break;

                        num = k + 1;
                        for (l = num; l <= n; l++)
                        {
                            dum2 = 0.0;
                            lp1 = l - 1;
                            for (j = k; j <= lp1; j++)
                                dum2 += bArray[k,j] * bArray[j,l];
                            bArray[k,l] = dum2 / w[l];
                        }


                    }
                    /* Do the multiply */
                    for (k = 1; k <= n; k++)
                    {
                        // Because T is upper triangular, entry (k,l) of the inverse is the sum
                        // over j ≥ l of T[k,j]·T[l,j]. Each result is written to both halves,
                        // which erases the reflection vectors, so MLRA or MLRE need a new
                        // NORMALENTRY after this.
                        for (l = k; l <= n; l++)
                        {
                            dum2 = 0.0;
                            for (j = l; j <= n; j++)
                                dum2 += bArray[k,j] * bArray[l,j];
                            bArray[k,l] = dum2;
                            bArray[l,k] = dum2;
                        }
                    }

                    return;
                default:
                    return;
            }
            if (mlri == NORMALENTRY)
            {
                // One reflection built from rows k..m of column k zeroes that column below the
                // diagonal.
                for (k = 1; k <= n; k++)
                {
                    dum2 = 0.0;
                    for (j = k; j <= m; j++)
                        dum2 = dum2 + Math.Pow(bArray[j, k], 2);
                    // If the column is all zero there is no reflection, so the routine stops
                    // before the solve, with w and v filled only for earlier columns.
                    if (dum2 == 0.0)
                    {
                        MLR_Error(T_SINGULAR, s, u);
                        jflag = T_SINGULAR_FLAG + k;
                        return;
                    }
                    /* *** Use Householder transformation operations *** */
                    dum2 = Math.Sqrt(dum2);
                    e = dum2;
                    /* *** Transformation is defined so that b(k,k) the new */
                    /*      k-th diagnal element is > 0 */
                    if (bArray[k,k] >= 0)
                        w[k] = Convert.ToSingle(Math.Abs(e));
                    else
                        w[k] = Convert.ToSingle(-Math.Abs(e));
                    // b[k,k] + w together with the rows below it forms the reflection vector u,
                    // and v = -(b[k,k]+w)·w equals -uᵀu/2. Giving w the sign of b[k,k] avoids
                    // cancellation: for column (-3, 4), w = -5, u = (-8, 4), v = -40, and R's
                    // diagonal becomes -w = 5.
                    bArray[k,k] = bArray[k,k] + w[k];
                    v[k] = -bArray[k,k] * w[k];
                    if (k == n)
                        continue;

                    num = k + 1;
                    /* *** Transform all columns to the right of k-th column */
                    for (j = num; j <= n; j++)
                    {
                        // This applies H = I + u·uᵀ/v to column j: in the example, if b_j is (-3,
                        // 4), then uᵀb_j/v = 40/-40 = -1 and b_j becomes (5, 0).
                        dum2 = 0;
                        for (j1 = k; j1 <= m; j1++)
                            dum2 += bArray[j1, k] * bArray[j1, j];
                        dum2 /= v[k];
                        for (j1 = k; j1 <= m; j1++)
                            bArray[j1, j] = bArray[j1, j] + dum2 * bArray[j1, k];
                    }		/* do j=k+1,n */
                }
            }
            //* *** Obtain x_hat matrix */
            for (k = 1; k <= n; k++)
                xArray[k] = 0.0f;
            // u is the sum of squares of y, the value the final residual must fall below.
            u = 0;
            for (k = 1; k <= m; k++)
            {
                /* *** Save b in r */
                r[k] = yArray[k];
                dum2 = yArray[k];
                u = u + Math.Pow(dum2, 2);
            }
            // An all-zero y leaves x at zero and jflag at OK.
            if (u == 0)
                return;
            s = u - 1;
            e = u;
            // s starts below e, so the body runs. Because e is set equal to s at the end of the
            // pass, the condition then fails, so one solve and one residual computation are done.
            while(s<e)
            {
                // Applying each stored reflection to r turns y into Qᵀy.
                for (k = 1; k <= n; k++)
                {
                    dum2 = 0.0;
                    for (j = k; j <= m; j++)
                        dum2 += bArray[j,k] * r[j];
                    dum2 /= v[k];
                    for (j = k; j <= m; j++)
                        r[j] += dum2 * bArray[j,k];
                }

                // Back substitution runs from row n upward. Since the diagonal is -w, dividing by
                // w leaves r[1..n] holding the negated correction to x.
                for (k = 1; k <= n; k++)
                {
                    j = n - k + 1;
                    r[j] /= w[j];
                    if (j != 1)
                        for (l = 2; l <= j; l++)
                        {
                            j1 = j - l + 1;
                            r[j1] += r[j] * bArray[j1,j];
                        }
                }
                double xl, rj;
                // Subtracting the negated correction adds it to x, which is kept as float.
                for (k = 1; k <= n; k++)
                {
                    xl = xArray[k];
                    rj = r[k];
                    xl -= rj;
                    xArray[k] = Convert.ToSingle(xl);
                }
                // The residual is taken against the untouched aArray and yArray, so it measures
                // the x actually stored.
                for (k = 1; k <= m; k++)
                {
                    rj = yArray[k];
                    for (j = 1; j <= n; j++)
                        rj = rj - aArray[k,j] * xArray[j];
                    r[k] = rj;
                }
                s = 0;
                for (k = 1; k <= m; k++)
                    s = s + Math.Pow(r[k], 2);
                e = s;

            }
            // A residual no smaller than y itself means the fit explains nothing; both sums go
            // into the logged message.
            if (s >= u)
            {
                MLR_Error(L_SINGULAR, s, u);
                jflag = L_SINGULAR;
            }
            return;

        }

        /* -------------------------------------------------------------
        MLR Error returns error indicated by jflag
        ------------------------------------------------------------- */

        private static void MLR_Error(int jflag, double re, double ye)
        {
            string ss;


            // re and ye appear only in the L_SINGULAR text, and the other codes ignore them.
            if (jflag == ERROR)
                ss = "Illegal value of mlri: " + mlri.ToString();
            else if (jflag == BADSTORAGE)
                ss = "Specification error in subroutine MLR:" + newLine +
                    " m greater than mm - storage overlap";
            else if (jflag == BADUNKNOWN)
                ss = "Specification error in subroutine MLR:" + newLine +
                    " n greater than m - more components (Nuclides) than peaks";
            else if (jflag == BADDIMENSION)
                ss = "Specification error in subroutine MLR:" + newLine +
                    " n less than 1";
            else if (jflag == L_SINGULAR)
                ss = "Matrix is singular in MLR:" + newLine +
                    " Sum of squares of residuals r(i) greater than or equal to sum of squares of variables y(i)" + newLine +
                    " sum of r(i)**2 = " + re.ToString() + "   sum of y(i)**2 = " + ye.ToString();
            else if (jflag == T_SINGULAR)
                ss = "Matrix is singular in MLR:" + newLine +
                    " an element of w is zero";
            else
                ss = "Illegal error number -- job terminated";
            // The text goes to OutputObject.Log through BeginInvoke rather than by a direct call.
            OutputObject.BeginInvoke(new LogDelegate(OutputObject.Log),ss);
        }

    }
}
