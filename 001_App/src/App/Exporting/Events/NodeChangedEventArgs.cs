/*
 * Carries a flag, a template owner, an index and a template node, each fixed once in the
 * constructor, as the data of an event about a changed template node.
 */
using System;
using App.SyntaxHighlighting;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Events
{
	/// <summary>
	/// Event Args class for a changed template node.
	/// </summary>
	internal sealed class NodeChangedEventArgs : EventArgs
	{
		private readonly bool flag;
		private readonly TemplateOwner owner;
		private readonly int index;
		private readonly ITemplateNode node;

		/// <summary>
		/// Values are stored as given, with no null or range check.
		/// </summary>
		internal NodeChangedEventArgs(bool flag, TemplateOwner owner, int index, ITemplateNode node)
		{
			this.flag = flag;
			this.owner = owner;
			this.index = index;
			this.node = node;
		}

		public bool GetFlag()
		{
			return flag;
		}

		public TemplateOwner GetOwner()
		{
			return owner;
		}

		public int GetIndex()
		{
			return index;
		}
	}
}
