using System;
using System.IO;
using System.Reflection;

namespace App.Support
{
    /// <summary>
    /// Where the designer runs from and where it keeps its data.
    /// </summary>
    internal static class AppEnvironment
    {
        /// <summary>
        /// The designer runs installed: its data go to the user's folders, not beside the program.
        /// </summary>
        internal static bool IsPortable()
        {
            return false;
        }

        /// <summary>
        /// The folder the program was started from.
        /// </summary>
        internal static string GetApplicationFolder()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(AppEnvironment).Assembly;
            return Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
        }

        /// <summary>
        /// The folder a portable install keeps its settings in: the program's own folder.
        /// </summary>
        internal static string GetPortableDataFolder()
        {
            return GetApplicationFolder();
        }
    }
}
