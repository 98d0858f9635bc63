namespace Editor.Shell
{
    /// <summary>
    /// The main window's texts, looked up in the resource set of this class.
    /// </summary>
    internal sealed class ShellResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ShellResources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager()
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                resourceMan = new global::System.Resources.ResourceManager("Editor.Shell.ShellResources", typeof(ShellResources).Assembly);
            }
            return resourceMan;
        }

        /// <summary>
        /// The name of a new project.
        /// </summary>
        internal static string UntitledProjectName()
        {
            return ResourceManager().GetString("UntitledProjectName", resourceCulture);
        }

        /// <summary>
        /// {0} the file, {1} the error.
        /// </summary>
        internal static string ProjectLoadErrorFormat()
        {
            return ResourceManager().GetString("ProjectLoadErrorFormat", resourceCulture);
        }

        /// <summary>
        /// {0} the project's name.
        /// </summary>
        internal static string ProjectChangedFormat()
        {
            return ResourceManager().GetString("ProjectChangedFormat", resourceCulture);
        }

        /// <summary>
        /// The entry an empty recent file list shows.
        /// </summary>
        internal static string RecentFilesOption()
        {
            return ResourceManager().GetString("RecentFilesOption", resourceCulture);
        }
    }
}
