using System;
using System.IO;

namespace GarbeNo.Update
{
    /// <summary>
    /// The installed application an update replaces: the program in the install folder.
    /// </summary>
    internal sealed class InstallationInfo
    {
        private readonly string applicationPath;

        /// <exception cref="ConfigFileMissingException">The folder holds no program.</exception>
        internal InstallationInfo(string updateLocation, string installDirectory)
        {
            string[] programs = Directory.Exists(installDirectory) ? Directory.GetFiles(installDirectory, "*.exe") : new string[0];
            if (programs.Length == 0)
            {
                throw new ConfigFileMissingException(installDirectory);
            }
            Array.Sort(programs, StringComparer.OrdinalIgnoreCase);
            this.applicationPath = Path.GetFullPath(programs[0]);
        }

        internal string ApplicationPath
        {
            get { return this.applicationPath; }
        }

        internal string ApplicationFile
        {
            get { return Path.GetFileName(this.applicationPath); }
        }
    }
}
