/*
 * Compares only the major number of the given version with the core version, so differences in
 * minor and build numbers still pass.
 */
using GarbeNo.PDFMergician.Core;

namespace Rendering
{
    internal static class VersionCheck
    {
        internal static bool IsSameMajorVersion(System.Version version)
        {
            System.Version coreVersion = ProjectBase.GetCoreVersion();
            return version.Major == coreVersion.Major;
        }
    }
}
