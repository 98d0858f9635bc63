using System.Reflection;

namespace App.Support
{
    /// <summary>
    /// Reads the descriptive attributes of an assembly.
    /// </summary>
    internal static class AssemblyInfo
    {
        /// <summary>
        /// The assembly's title, or its name when it has no title.
        /// </summary>
        internal static string GetTitle(Assembly assembly)
        {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)GetAttribute(assembly, typeof(AssemblyTitleAttribute));
            if (title != null && title.Title.Length > 0)
            {
                return title.Title;
            }
            return assembly.GetName().Name;
        }

        /// <summary>
        /// The assembly's copyright notice, or an empty string.
        /// </summary>
        internal static string GetCopyright(Assembly assembly)
        {
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)GetAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            return copyright == null ? string.Empty : copyright.Copyright;
        }

        private static object GetAttribute(Assembly assembly, System.Type type)
        {
            object[] attributes = assembly.GetCustomAttributes(type, false);
            return attributes.Length == 0 ? null : attributes[0];
        }
    }
}
