using System;

namespace SysAdminViewer.Actions
{
    /// <summary>
    ///     The application's own error, raised with the <see cref="ExceptionType" /> that tells what failed.
    ///     Program shows the default error message for this exact type.
    /// </summary>
    [Serializable]
    public class SysAdminException : Exception
    {
        /// <summary>
        ///     Creates the exception for the given kind of failure.
        /// </summary>
        /// <param name="type">
        ///     Instance of type <see cref="ExceptionType" />
        /// </param>
        public SysAdminException(ExceptionType type)
            : base("SysAdminViewer error: " + type)
        {
        }
    }
}
