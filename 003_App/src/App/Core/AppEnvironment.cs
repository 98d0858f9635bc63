using System.Drawing;
using System.IO;

namespace App.Core
{
    internal static class AppEnvironment
    {
        /// <summary>
        /// The updater always runs as its own program, so it lists the applications that show.
        /// </summary>
        internal static bool IsStandalone()
        {
            return true;
        }

        /// <summary>
        /// Folder installers are downloaded to.
        /// </summary>
        internal static string PatchPath()
        {
            return Path.GetTempPath();
        }
    }

    /// <summary>
    /// Button images of the main window; the part ships none.
    /// </summary>
    internal static class ImageResources
    {
        internal static Image FirstBitmap
        {
            get { return null; }
        }

        internal static Image SecondBitmap
        {
            get { return null; }
        }

        internal static Image ThirdBitmap
        {
            get { return null; }
        }

        internal static Image FourthBitmap
        {
            get { return null; }
        }
    }
}
