using System.IO;
using System.Windows.Forms;
using App.Resources;
using DevComponents.DotNetBar;

namespace App.Support
{
    internal static class FileChecks
    {
        /// <summary>
        /// Whether the folder exists. When it does not and an owner is given, the user is told so;
        /// with no owner the answer is given silently.
        /// </summary>
        internal static bool DirectoryExists(string path, IWin32Window owner)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                return true;
            }
            if (owner != null)
            {
                MessageBoxEx.Show(owner, path, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
    }
}
