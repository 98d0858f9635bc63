using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Resources;
using App.Support;

namespace App.Exporting.Paths
{
    internal static class AppPaths
    {
        internal static string GetDataFolder()
        {
            // A portable install keeps its data beside the application. Otherwise the data goes
            // under the user's Documents folder, inside a folder named after the product.
            if (AppEnvironment.IsPortable())
            {
                return Path.Combine(AppEnvironment.GetApplicationFolder(), StringDecoder2.DecodeString(2041806311));
            }
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(Path.Combine(documents, GetProductFolderName()), StringDecoder2.DecodeString(2041806311));
        }

        /// <summary>
        /// Walks up from the executing assembly's folder until a child with the given name exists.
        /// It returns null when the root is passed or when any exception occurs.
        /// </summary>
        internal static string FindAncestorFolder()
        {
            try
            {
                string folderName = StringDecoder.GetString(2041806292);
                string folder = GetAssemblyFolder(Assembly.GetExecutingAssembly());
                string candidate = Path.Combine(folder, folderName);
                while (!string.IsNullOrEmpty(candidate) && !Directory.Exists(candidate))
                {
                    folder = Path.GetDirectoryName(folder);
                    // GetDirectoryName returns null at the root, which makes candidate null and
                    // ends the loop.
                    candidate = folder != null ? Path.Combine(folder, folderName) : null;
                }
                if (!string.IsNullOrEmpty(candidate) && Directory.Exists(candidate))
                {
                    return candidate;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        private static string GetAssemblyFolder(Assembly assembly)
        {
            // CodeBase is a URI; UriBuilder turns it into a local file path.
            UriBuilder builder = new UriBuilder(assembly.CodeBase);
            return Path.GetDirectoryName(builder.Uri.LocalPath);
        }

        private static string GetProductFolderName()
        {
            // The product name with one substring replaced, used as a folder name.
            return Application.ProductName.Replace(StringDecoder3.Decode(2041806289), StringDecoder4.DecodeString(2041806303));
        }
    }
}
