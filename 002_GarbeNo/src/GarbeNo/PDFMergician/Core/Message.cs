/*
 * Holds one immutable log entry from merging: the node it concerns, its severity and its text, all
 * fixed at construction. The three string properties carry FieldType and DisplayName attributes so
 * that a list or grid can show them as columns.
 */
using System.ComponentModel;

using GarbeNo.LanguageProvider;

namespace GarbeNo.PDFMergician.Core
{
	public sealed class Message
	{
		public Message(MergeNode mergeNode, Severity severity, string format)
		{
			this.mergeNode = mergeNode;
			this.severity = severity;
			// The format argument is stored as is; nothing is formatted here.
			this.text = format;
		}

		public Severity Severity
		{
			get
			{
				return severity;
			}
		}

		public MergeNode MergeNode
		{
			get
			{
				return mergeNode;
			}
		}

		[FieldType("string"), DisplayName("SEVERITY")]
		public string SeverityText
		{
			get
			{
				return severity.ToString();
			}
		}

		[FieldType("string"), DisplayName("NODE")]
		public string NodeName
		{
			get
			{
				// An entry with no node shows an empty name instead of failing.
				return mergeNode == null ? string.Empty : mergeNode.Name;
			}
		}

		[FieldType("string"), DisplayName("TEXT")]
		public string Text
		{
			get
			{
				return text;
			}
		}

		public string ResourceID
		{
			get
			{
				return Resource.Message;
			}
		}

		private readonly Severity severity;
		private readonly MergeNode mergeNode;
		private readonly string text;
	}
}
