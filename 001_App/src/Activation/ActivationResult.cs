namespace Activation
{
    /// <summary>
    /// Outcome of the registration dialog.
    /// </summary>
    internal enum ActivationResult
    {
        /// <summary>
        /// Nothing was recorded: the dialog was closed without sending or cancelling.
        /// </summary>
        None = 0,

        /// <summary>
        /// The registration was sent and accepted.
        /// </summary>
        Pending = 1,

        /// <summary>
        /// The registration was sent and not accepted.
        /// </summary>
        Failed = 2,

        /// <summary>
        /// The user declined to register.
        /// </summary>
        Cancelled = 3,
    }
}
