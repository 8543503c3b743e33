/*
 * Declares an exception type whose constructors only pass their arguments to Exception and add no
 * state.
 */
using System;

namespace BrivaNix
{
    public class ZagaussException : Exception
    {
        #region Constructor/Destructor
        public ZagaussException()
        {
        }

        public ZagaussException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Passes inner on as InnerException, which keeps the original cause.
        /// </summary>
        public ZagaussException(string message, Exception inner)
            : base(message, inner)
        {
        }
        #endregion
    }
}
