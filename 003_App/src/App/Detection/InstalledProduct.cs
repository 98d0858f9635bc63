using System;
using System.Diagnostics;
using System.IO;
using App.Core;
using GarbeNo.Update;

namespace App.Detection
{
    /// <summary>
    /// An application installed in a folder, with the address of its update descriptor.
    /// </summary>
    internal sealed class InstalledProduct : ItemDescriptor
    {
        private readonly string name;
        private readonly string updateUrl;
        private readonly string directory;

        internal InstalledProduct(string name, string updateUrl, string directory)
        {
            this.name = name;
            this.updateUrl = updateUrl;
            this.directory = directory;
        }

        internal override string GetName()
        {
            return name;
        }

        internal override string GetKey()
        {
            return updateUrl;
        }

        internal override bool IsEnabled()
        {
            return Directory.Exists(directory);
        }

        internal override bool IsVisible()
        {
            return true;
        }

        internal override bool IsExpandable()
        {
            return true;
        }

        /// <summary>
        /// File version of the program in the install folder; null when there is none.
        /// </summary>
        internal override Version GetVersion()
        {
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(GetProgram());
                return new Version(info.FileVersion);
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal override string GetDescription()
        {
            return directory;
        }

        internal override VersionKey GetKind()
        {
            return new VersionKey(GetVersion(), string.Empty);
        }

        /// <summary>
        /// A plain folder holds one version only, so there is nothing to switch to.
        /// </summary>
        internal override void SetKind(VersionKey version)
        {
        }

        internal override VersionKey[] GetChildren()
        {
            return new VersionKey[] { GetKind() };
        }

        internal override string GetIconKey()
        {
            try
            {
                return Path.GetFileNameWithoutExtension(GetProgram());
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string GetProgram()
        {
            return new InstallationInfo(updateUrl, directory).ApplicationPath;
        }
    }
}
