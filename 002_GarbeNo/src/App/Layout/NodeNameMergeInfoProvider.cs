/*
 * Two NodeName descriptors, each built from a display name and a format string whose {0} receives
 * a merge node's name. MergeNodeDescriptor exposes that node as Node. NonQueryNodeDescriptor
 * exposes no node and reports that no query is required.
 */
namespace App.Layout
{
	using GarbeNo.PDFMergician.Core;
	using GarbeNo.PDFMergician.Expressions;

	internal sealed class MergeNodeDescriptor : NodeName
	{
		private readonly MergeNode _node;
		private readonly string _descriptionFormat;

		internal MergeNodeDescriptor(MergeNode node, string displayName, string descriptionFormat) : base(displayName)
		{
			_node = node;
			_descriptionFormat = descriptionFormat;
		}

		public override string Description
		{
			// Formatted on every read, so a renamed node shows its current name.
			get => string.Format(_descriptionFormat, _node.Name);
		}

		public override object Node
		{
			get => _node;
		}
	}

	internal sealed class NonQueryNodeDescriptor : NodeName
	{
		private readonly MergeNode _group;
		private readonly string _descriptionFormat;

		internal NonQueryNodeDescriptor(MergeNode group, string displayName, string descriptionFormat) : base(displayName)
		{
			_group = group;
			_descriptionFormat = descriptionFormat;
		}

		public override string Description
		{
			get => string.Format(_descriptionFormat, _group.Name);
		}

		public override bool RequiresQuery
		{
			get => false;
		}

		public override object Node
		{
			get => null;
		}
	}
}
