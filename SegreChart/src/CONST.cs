/*
 * Holds the program's shared constants and enumerations: name and version strings, fixed size
 * limits, and the mode, radiation-type and sort selectors, reached statically through CONST.
 */
namespace SegreChart
{
    /// <summary>
    /// Constant List
    /// </summary>
    public static class CONST
    {
        #region Application Constants 
        public const string APPNAME = "Library Manager";
        public const string DEVELOPER = "Sample Software Works";
        public const string COPYRIGHT = "Copyright © 2014-2020 ";
        public const string DISTRIBUTER = "SAMPLEDIST";
        //--- Version For This Branch Is 6.2 ---
        //--- Main Branch is 6.1 ---
        public const string VERSION = "Version 6.2 ";
        public const string VER_DATE = "2019";
        #endregion

        #region File Constants
        public const int ZMAX = 128;
        public const int NMAX = 256;
        public const int MAXNUCS = 4500;
        public const int ZoffSet = 10000;
        /// <summary>
        /// Unlike its neighbours this is a static field, not a const, so it can be reassigned at
        /// run time and callers read its current value.
        /// </summary>
        public static int MetaOffset = 300;


        #endregion

        #region Chart of the Nuclides Constants
        /// <summary>
        /// Members are numbered 0, 1 and 2 in declaration order.
        /// </summary>
        public enum RadMode
        {
            GAMMA = 0,
            BETA,
            ALPHA
        }

        /// <summary>
        /// Each member is a distinct power of two, so modes can be combined; for example NTH | NFI
        /// gives 5, and a bitwise AND separates them again.
        /// </summary>
        [System.Flags]
        public enum GenMode
        {
            NTH = 1,
            NFA = 2,
            NFI = 4,
            NAT = 8,
            PHO = 16,
            CHA = 32

        }
        #endregion

        #region Radiation Type Constants
        /// <summary>
        /// These are also single bits, so GAMMA_RAY | E_511 equals 5.
        /// </summary>
        [System.Flags]
        public enum GammaType
        {
            GAMMA_RAY = 1,
            X_RAY = 2,
            E_511 = 4,
            SINGLE_ESCAPE = 8,
            DOUBLE_ESCAPE = 16
        }
        /// <summary>
        /// With no explicit values, ENERGY, BRANCH and SORTINDEX are 0, 1 and 2.
        /// </summary>
        public enum SortFlag
        {
            ENERGY,
            BRANCH,
            SORTINDEX
        }
        #endregion


    }
}
