using System;

namespace App.Core
{
    /// <summary>
    /// One application the updater keeps up to date.
    /// </summary>
    internal abstract class ItemDescriptor
    {
        internal abstract string GetName();

        /// <summary>
        /// Address of the application's update descriptor.
        /// </summary>
        internal abstract string GetKey();

        internal abstract bool IsEnabled();

        internal abstract bool IsVisible();

        internal abstract bool IsExpandable();

        /// <summary>
        /// Installed version, or null when the application is not found.
        /// </summary>
        internal abstract Version GetVersion();

        /// <summary>
        /// Folder the application is installed in.
        /// </summary>
        internal abstract string GetDescription();

        internal abstract VersionKey GetKind();

        internal abstract void SetKind(VersionKey version);

        internal abstract VersionKey[] GetChildren();

        /// <summary>
        /// Name of the mutex the running application holds.
        /// </summary>
        internal abstract string GetIconKey();
    }
}
