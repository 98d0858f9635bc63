using System;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BindingSuggestion class.
	/// </summary>
	public sealed class BindingSuggestion : IComparable<BindingSuggestion>
	{
		private readonly StandardField _field;
		private readonly IQueryNode _queryNode;
		private readonly Query _query;

		/// <summary>
		/// Creates a new BindingSuggestion instance.
		/// </summary>
		public BindingSuggestion(StandardField field, IQueryNode queryNode, Query query)
		{
			_field = field;
			_queryNode = queryNode;
			_query = query;
		}

		/// <summary>
		/// Gets field
		/// </summary>
		public StandardField Field
		{
			get { return _field; }
		}

		/// <summary>
		/// Gets query node
		/// </summary>
		public IQueryNode QueryNode
		{
			get { return _queryNode; }
		}

		/// <summary>
		/// Gets query
		/// </summary>
		public Query Query
		{
			get { return _query; }
		}

		/// <summary>
		/// Gets expression
		/// </summary>
		public string Expression
		{
			// The doubled braces are literal braces; node "Orders" with query "Total" gives
			// "{Orders:Total}".
			get { return String.Format("{{{0}:{1}}}", _queryNode.Name, _query.Text); }
		}

		/// <summary>
		/// Apply binding
		/// </summary>
		public void Apply()
		{
			// Overwrites whatever expression the field already had.
			_field.Expression.Text = Expression;
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the current Object
		/// </summary>
		/// <param name="obj">The Object to compare with the current Object</param>
		/// <returns>true if the specified Object is equal to the current Object; otherwise, false</returns>
		public override bool Equals(object obj)
		{
			// Queries are compared by text, but field and node by reference.
			BindingSuggestion suggestion = obj as BindingSuggestion;
			return suggestion != null &&
				   _field == suggestion._field &&
				   _queryNode == suggestion._queryNode &&
				   _query.Text == suggestion._query.Text;
		}

		/// <summary>
		/// Serves as a hash function for a particular type
		/// </summary>
		/// <returns>A 32-bit hash code</returns>
		public override int GetHashCode()
		{
			// This hashes the query object itself, while Equals compares only query text, so two
			// equal suggestions can hash differently.
			return _field.GetHashCode() ^
				   (_queryNode.GetHashCode() << 4) ^
				   (_query.GetHashCode() << 8);
		}

		/// <summary>
		/// Sorts by field name, then by query text within the same field; other must not be null.
		/// </summary>
		int IComparable<BindingSuggestion>.CompareTo(BindingSuggestion other)
		{
			if (_field == other._field)
			{
				return _query.Text.CompareTo(other._query.Text);
			}
			return _field.Name.CompareTo(other._field.Name);
		}
	}
}
