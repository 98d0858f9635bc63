/*
 * Event data that pairs a merge node with a path; the internal constructor sets both, and they are
 * exposed read-only.
 */
using System;

namespace GarbeNo.PDFMergician.Core
{
	public class DocumentEventArgs : EventArgs
	{
		private string path = null;
		private MergeNode mergeNode = null;
		
		internal DocumentEventArgs(MergeNode mergeNode, string path)
		{
			this.path = path;
			this.mergeNode = mergeNode;
		}
		
		public string Path
		{
			get { return path; }
		}

		public MergeNode MergeNode
		{
			get { return mergeNode; }
		}
	}
}
