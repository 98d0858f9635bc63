using System;
using GarbeNo.PDFMergician.Expressions;
using System.Xml.Serialization;
using App.Layout;
using App.Strings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Exporters are responsible for exporting an indexed set of pages somewhere.
	/// </summary>
	[XmlInclude(typeof(MailExporter))]
	[XmlInclude(typeof(DiskExporter))]
	[XmlInclude(typeof(FaxExporter))]
	[XmlInclude(typeof(PrintExporter))]
	public abstract class Exporter : MergeNodeElement<MergeNode>
	{
		/// <summary>
		/// A single cloner is shared by all exporters and is used for both Duplicate and Clone.
		/// </summary>
		private static readonly ObjectCloner<Exporter> cloner = new ObjectCloner<Exporter>();
		
		/// <summary>
		/// Builds a new instance of <see cref="Exporter"/> which has the same state as this
		/// instance.
		/// </summary>
		/// <returns>The cloned instance.</returns>
		internal Exporter Duplicate()
		{
			return cloner.Clone(this);
		}
		
		/// <summary>
		/// Builds a new instance of <see cref="Exporter"/> which has the same state as this
		/// instance.
		/// </summary>
		/// <param name="outputDocument">the output document that owns this exporter.</param>
		/// <returns>The cloned instance.</returns>
		public Exporter Clone( MergeNode outputDocument )
		{
			// Unlike Duplicate, the clone is rebound to the given owning node.
			Exporter clone = cloner.Clone( this );
			clone.MergeNode = outputDocument;
			return clone;
		}

		/// <summary>
		/// Gets the node owning this exporter as an export node.
		/// </summary>
		public IExportNode ExportNode
		{
			// The cast throws when the owning node does not implement IExportNode.
			get { return (IExportNode) this.MergeNode; }
		}

		/// <summary>
		/// Copies the state of the given <paramref name="exporter"/> to this
		/// instance. Throws <see cref="InvalidCastException"/> if the two are
		/// of different type.
		/// </summary>
		/// <param name="exporter">The exporter to copy.</param>
		public abstract void CopyFrom( Exporter exporter );

		/// <summary>
		/// Accepts the exporter visitor.
		/// </summary>
		/// <typeparam name="DataT">The type of the data type.</typeparam>
		/// <typeparam name="ReturnT">The type of the return value.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="data">The data.</param>
		/// <returns>the same value returned by the 
		/// <see cref="O:ExporterVisitor`2.Visit"/> method corresponding to this type of exporter.</returns>
		public abstract ReturnT Accept<DataT, ReturnT>( ExporterVisitor<DataT, ReturnT> visitor, DataT data );

		/// <summary>
		/// Export the given node using the specified export data.
		/// </summary>
		/// <param name="context">the context for the merge</param>
		/// <param name="outputDocument">the document to export</param>
		/// <param name="exportData">the set of document to export</param>
		/// <param name="responsive">specifies if the exporter should try to respond to 
		/// user events.
		/// </param>
		/// <returns><c>true</c> if the process finished normally; <c>false</c> if
		/// it was cancled.</returns>
		internal abstract bool TryExport( MergeContext context, MergeNode outputDocument,
			ExportData exportData, bool responsive );

		protected Exporter()
		{
		}

		protected Exporter( Exporter source )
		{
		}

		protected string evaluate( Expression expression, IExpressionResolver _resolver, bool required, string property )
		{
			// A null expression, or one whose value is not a string, gets the same fallback text
			// as a null result.
			string result = expression != null 
				? expression.Evaluate( EvaluationFlags.None ) as string : StringDecryptor2.DecryptString(1622650292);
			if( result == null )
			{
				result = StringDecryptor2.DecryptString(1622650292);
			}

			// Surrounding whitespace is trimmed before the check, so a blank value counts as
			// empty.
			result = result.Trim();

			if( result.Length == 0 )
			{
				if( required )
				{
					// When the value is not required, an empty result is returned as it is and no
					// default is applied.
					throw new NotSpecifiedException( property );
				}
			}
			return result;
		}

		protected int evaluate( IntExpression expression, bool required, 
			string property, int defaultValue )
		{
			// Emptiness is checked before evaluating, so an empty expression is never evaluated:
			// it either throws when required or yields defaultValue.
			bool isEmpty = Expression.IsEmpty(expression);
			if( required )
			{
				if( isEmpty )
				{
					throw new NotSpecifiedException( property );
				}
			}
			if( isEmpty )
			{
				return defaultValue;
			}
			return (int) expression.Evaluate();
		}

		protected bool evaluate( BooleanExpression expression, bool required, 
			string property, bool defaultValue )
		{
			// Same as the integer case: a required empty expression throws, and an optional one
			// yields defaultValue.
			bool isEmpty = Expression.IsEmpty(expression);
			if( required )
			{
				if( isEmpty )
				{
					throw new NotSpecifiedException( property );
				}
			}
			if( isEmpty )
			{
				return defaultValue;
			}
			return (bool) expression.Evaluate();
		}
		
		/// <summary>
		/// When overridden by a derived class, indicates whether or not
		/// this <see cref="Exporter"/> supports document security.
		/// </summary>
		public abstract bool SupportsSecurity { get; }
		
		/// <summary>
		/// When overridden by a derived class, gets if this exporter has been configured
		/// enough to be able to export.
		/// </summary>
		public abstract bool IsConfigured { get; }

		internal virtual bool SinglePDFExporter
		{
			get { return true; }
		}

		internal void NotifyExported( MergeNode node, ExportedDocument exported )
		{
			// Reports go only to a Project at the top of the tree; otherwise the notification is
			// dropped.
			Project project = node.TopProjectNode as Project;
			if( project != null )
			{
				project.OnDocumentExported( exported );
			}
		}
	}
}
