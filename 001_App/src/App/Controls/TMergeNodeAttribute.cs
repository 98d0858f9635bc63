using System;

namespace App.Controls
{
	/// <summary>
	/// Names the node type a field definition stands for.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class TMergeNodeAttribute : Attribute
	{
		private readonly Type nodeType;

		public TMergeNodeAttribute(Type nodeType)
		{
			this.nodeType = nodeType;
		}

		public Type NodeType
		{
			get { return nodeType; }
		}
	}
}
