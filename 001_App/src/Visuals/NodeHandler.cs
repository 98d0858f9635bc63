using Controls;
using GarbeNo.PDFMergician.Core;
using PageMaps;

namespace Visuals
{
	/// <summary>
	/// Acts for a node on a surface: it has the node, the control it acts on, and puts the node's
	/// commands into a context menu when the menu drops down.
	/// </summary>
	public abstract class NodeHandler<T> where T : MergeNode
	{
		private T node;

		public T Node
		{
			get { return node; }
			set { node = value; }
		}

		public abstract CompositeControl Target { get; }

		/// <summary>
		/// Fills a context menu that drops down over the target.
		/// </summary>
		public void DropDown(IContextMenu menu)
		{
			HandleDrop(menu);
		}

		protected virtual void HandleDrop(IContextMenu menu)
		{
		}
	}
}
