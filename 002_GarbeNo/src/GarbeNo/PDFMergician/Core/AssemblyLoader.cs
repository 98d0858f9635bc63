using System;
using System.IO;
using System.Reflection;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>Class with responsibility for loading assemblies.</summary>
	public sealed class AssemblyLoader
	{
		private static LoadAssemblyDelegate loader;

		/// <summary>Gets or sets a delegate for loading assemblies.</summary>
		/// <remarks>
		/// The application may attach a delegate to this property, to load assemblies. The
		/// assembly is referenced by name, and the application must find the assembly and
		/// load it. If no delegate is attached, a fallback is used, and the assembly is
		/// loaded relative to the executing PDF Merician assembly.
		/// </remarks>
		public static LoadAssemblyDelegate Loader
		{
			get { return loader; }
			set { loader = value; }
		}

		/// <summary>Loads an assembly.</summary>
		/// <param name="path">The path of the assembly.</param>
		/// <returns>The loaded assembly.</returns>
		internal static Assembly LoadAssembly(String path)
		{
			// The delegate is copied to a local, so a concurrent set to null cannot happen between
			// the check and the call.
			LoadAssemblyDelegate current = loader;
			if (current != null)
			{
				return current(path);
			}

			// Fallback; if no delegate is provided, we simply assume that the assembly resides
			// in the executing PDF Merician folder
			String folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Path.Combine returns path unchanged when it is absolute, so an absolute path ignores
			// the folder.
			return Assembly.LoadFile(Path.Combine(folder, path));
		}
	}
}
