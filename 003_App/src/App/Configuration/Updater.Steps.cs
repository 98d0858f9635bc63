using System;
using System.IO;
using GarbeNo.Update;

namespace App.Configuration
{
    public partial class Updater
    {
        // Checks that the prepared folder holds the program before it replaces the installed one
        private void Compare(string directory)
        {
            string program = Path.Combine(directory, installation.ApplicationFile);
            if (!File.Exists(program))
            {
                throw new ConfigFileMissingException(program);
            }
        }

        // Replaces the installed files with the prepared folder; run again after an interruption
        // it starts over from the prepared folder
        private void Inflate()
        {
            string target = Path.GetDirectoryName(installation.ApplicationPath);
            RemoveDirectory(target);
            DirectoryCopy(Manifest.State().Directory(), target);
        }

        // Removes the prepared folder once it is installed
        private void RemoveFromInstall(string directory)
        {
            RemoveDirectory(directory);
        }
    }

    internal static class UpdateInfoRules
    {
        /// <summary>
        /// An update applies to an installed application when it says where to download it.
        /// </summary>
        internal static bool IsCompatibleWith(this UpdateInfo info, Version installed)
        {
            return installed != null && info.HasDownloadUrl();
        }
    }
}
