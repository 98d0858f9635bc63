namespace Editor.Shell
{
    /// <summary>
    /// The texts of the project update: {0} is the page number, {1} the page set.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A page that lacks fields of its template.
        /// </summary>
        internal static string eDesignPageNotFoundMap
        {
            get { return "Page {0} of the {1} lacks fields its template has"; }
        }

        /// <summary>
        /// A page whose fields the template places elsewhere.
        /// </summary>
        internal static string eDesignPageNotFoundText
        {
            get { return "Page {0} of the {1} has fields its template places elsewhere"; }
        }
    }
}
