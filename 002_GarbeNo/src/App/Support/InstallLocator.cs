/*
 * Finds the application folder. It first tries the install location recorded under the
 * machine-wide uninstall registry key, then folders of that name in the directories above the
 * running assembly. It returns null when neither yields an existing folder.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace App.Support
{
	internal sealed class InstallLocator
	{
		private const string m_uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDFMergicianExpress_v2_is1";
		#region //---- properties ----

		internal static string AppPath
		{
			get
			{
				string path = null;
                try
                {
                    using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(m_uninstallKey, false))
                    {
                        if (reg != null)
                        {
                            path = reg.GetValue("InstallLocation") as string;
                        }
                    }
                }
                catch { }

				// The registry location is used only if the application subfolder exists on disk
				// there.
				if (!string.IsNullOrEmpty(path))
				{
                    string appFolder = System.IO.Path.Combine(path, "PDFMergicianExpress");
					if (Directory.Exists(appFolder))
					{
						return appFolder;
					}
				}

				Assembly asb = Assembly.GetExecutingAssembly();
				Uri uri = new Uri(asb.CodeBase);
				// If CodeBase is not a file URI, only the registry result can be used and null
				// follows otherwise.
				if (uri.IsFile)
				{
					// Walks upward from the assembly's directory through each parent, checking for
					// the subfolder at each level, until GetDirectoryName returns null or empty at
					// the root.
					for (string appPath = System.IO.Path.GetDirectoryName(uri.LocalPath);
						!string.IsNullOrEmpty(appPath);
						appPath = System.IO.Path.GetDirectoryName(appPath))
					{
                        string appFolder = System.IO.Path.Combine(appPath, @"PDFMergicianExpress");
                        if (Directory.Exists(appFolder))
                        {
                            return appFolder;
                        }
                    }
				}

				return null;
			}
		}
		
		#endregion
	}
}
