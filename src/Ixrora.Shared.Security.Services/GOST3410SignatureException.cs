/*
 * Declares an Exception subclass whose three constructors only forward to the matching base
 * constructors and add no state.
 */
namespace Ixrora.Shared.Security.Services
{
    using System;

    /// <summary>
    /// Исключение связанное с созданием и проверкой электронной подписи
    /// </summary>
    public class GOST3410SignatureException : Exception
    {
        public GOST3410SignatureException ()
        {
        }

        public GOST3410SignatureException (string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, so its stack trace stays available to
        /// handlers.
        /// </summary>
        public GOST3410SignatureException (string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
