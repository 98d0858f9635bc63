using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Represents all the results from a single dry run.
	/// </summary>
	public sealed class DryRunResults : IEnumerable<DryRunResult>
	{
        /// <summary>
        /// Called when a result is added.
        /// </summary>
        public event EventHandler<DryRunResultEventArgs> Added;

		/// <summary>
		/// Stores all results.
		/// </summary>
		private readonly List<DryRunResult> results;

		/// <summary>
		/// Storage for temporary folder.
		/// </summary>
		private string tempFolder;

		/// <summary>
		/// Constructs a new instance of <see cref="DryRunResults"/>.
		/// </summary>
		internal DryRunResults()
		{
			results = new List<DryRunResult>();
		}

		/// <summary>
		/// Adds the <paramref name="result"/> for the <paramref name="mergeNode"/>.
		/// </summary>
		/// <param name="mergeNode">the merge node</param>
		/// <param name="result">the result</param>
		internal void AddResult( MergeNode mergeNode, DryRunResult result )
		{
			// The result is stored before listeners are told, so a handler already sees it in
			// Count and enumeration.
			results.Add( result );
			if( Added != null )
			{
				Added( this, new DryRunResultEventArgs( mergeNode, result ) );
			}
		}

		/// <summary>
		/// Filters the path, presently this method means the following:
		/// If the path is empty a random file name is returned.
		/// If the path is rooted it will return <see cref="TempFolder"/> + the path with root removed.
		/// Hence 'c:\myfolder\dude.pdf' will yield 'randomtempfolder\myfolder\dude.pdf' and
		/// it will be relative to the drive root.
		/// Otherwise <see cref="TempFolder"/> + path is returned.
		/// </summary>
		/// <param name="path">The path.</param>
		internal string ResolveOutputPath(string path)
		{
			// A null or empty path gets a random file name directly inside the temporary folder.
			if(string.IsNullOrEmpty(path))
			{
				return Path.Combine(this.TempFolder, Path.GetRandomFileName());
			}
			else
			{
				// Only a rooted path loses its root, so a relative path simply goes under the
				// temporary folder.
				string filteredPath = Path.Combine(this.TempFolder, FilterPathImpl(path));
				// Intermediate folders are created here, because the disk exporter skips folder
				// creation in a dry run.
				Directory.CreateDirectory(Path.GetDirectoryName(filteredPath));
				return filteredPath;
			}
		}

		private static string FilterPathImpl(string path)
		{
			if (Path.IsPathRooted(path))
			{
				DirectoryInfo dirInfo = new DirectoryInfo(path);
				string rootName = dirInfo.Root.Name;
				// The root's name is cut from the front, leaving the path relative.
				return path.Substring(rootName.Length);
			}
			return path;
		}

		/// <summary>
		/// Gets temporary folder.
		/// </summary>
		private string TempFolder
		{
			get
			{
				if (tempFolder == null)
				{
					// One random folder under the system temp path is created on first use and
					// reused for the rest of the run.
					tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
					Directory.CreateDirectory(tempFolder);
				}
				return tempFolder;
			}
		}

		public int Count
		{ get { return results.Count; } }

		IEnumerator<DryRunResult> IEnumerable<DryRunResult>.GetEnumerator()
		{ return results.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator()
		{ return results.GetEnumerator(); }
	}
}
