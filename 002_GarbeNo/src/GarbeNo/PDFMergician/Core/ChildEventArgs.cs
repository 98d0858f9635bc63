/*
 * Event data that carries a merge node together with a child index, read back through Index.
 */
using System;

namespace GarbeNo.PDFMergician.Core
{
	public class ChildEventArgs : MergeNodeEventArgs
	{
		private readonly int _childIndex;
		
		internal ChildEventArgs(int childIndex, MergeNode mergeNode)
			: base(mergeNode)
		{
			_childIndex = childIndex;
		}

		public int Index
		{
			get { return _childIndex; }
		}
	}
}
