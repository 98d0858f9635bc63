namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// CachingPolicy class.
    /// </summary>
    public static class CachingPolicy
    {
        /// <summary>
        /// A process-wide switch with no locking; set it before merges run on other threads.
        /// </summary>
        private static bool _useThreadStatic;

        /// <summary>
        /// Gets or sets whether to use thread static storage or not
        /// </summary>
        public static bool UseThreadStatic
        {
            get { return _useThreadStatic; }
            set { _useThreadStatic = value; }
        }
    }
}
