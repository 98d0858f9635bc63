/*
 * Declares a serializable ApplicationException subtype whose constructors forward a message and an
 * optional inner exception to the base class.
 */
using System;

namespace GarbeNo.Update
{
    [Serializable]
    public class ConfigFileMissingException : ApplicationException
    {
        public ConfigFileMissingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Passes ex on as the inner exception, so the underlying failure stays attached.
        /// </summary>
        public ConfigFileMissingException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
