using System;
using System.Collections.Generic;

using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The project's data node: the data source the fields are bound to, and the pages made per record.
    /// Its queries are the source's field names; during a merge each answers the current record's value.
    /// </summary>
    public sealed partial class Data : MergeNode, IQueryNode
    {
        private static readonly ObjectCloner<DataSource> cloner = new ObjectCloner<DataSource>();
        private DataSource dataSource;

        public Data()
        {
        }

        internal Data(Data source)
            : base(source)
        {
            dataSource = cloner.Clone(source.dataSource);
            if (dataSource != null)
            {
                dataSource.MergeNode = this;
            }
        }

        public DataSource DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (dataSource != null)
                {
                    dataSource.MergeNode = this;
                }
                SetDirty(DirtyReason.Property);
            }
        }

        public override bool IsChildTypeAllowed(Type type)
        {
            return IsA<PageNode>(type) || IsA<SpecificDataChild>(type);
        }

        /// <summary>
        /// Gets the source's field names as queries; none without a source.
        /// </summary>
        public Query[] GetQueries(string query, bool localsOnly)
        {
            List<Query> queries = new List<Query>();
            if (dataSource != null)
            {
                foreach (FieldInfo field in dataSource.Fields)
                {
                    queries.Add(new Query(field.Name));
                }
            }
            return queries.ToArray();
        }

        /// <summary>
        /// Answers a field name with the current record's value (null for an empty value); outside
        /// a merge, or for a name the records do not have, the query cannot be resolved.
        /// </summary>
        public override object ResolveQuery(string query, ResolveContext context)
        {
            if (cursor != null)
            {
                foreach (FieldInfo field in cursor.Fields)
                {
                    if (field.Name == query)
                    {
                        object value = cursor.GetValue(query);
                        return value is DBNull ? null : value;
                    }
                }
            }
            return base.ResolveQuery(query, context);
        }

        private RecordCursor cursor;

        /// <summary>
        /// Opens the source's records, before the first; false when there is no configured source.
        /// </summary>
        internal bool BeginMerge()
        {
            EndMerge();
            if (dataSource == null || !dataSource.IsConfigured)
            {
                return false;
            }
            cursor = dataSource.OpenCursor();
            return true;
        }

        /// <summary>
        /// Moves to the next record; false after the last.
        /// </summary>
        internal bool MoveNext()
        {
            return cursor != null && cursor.MoveNext();
        }

        /// <summary>
        /// Closes the records; the node answers no query until the next merge.
        /// </summary>
        internal void EndMerge()
        {
            if (cursor != null)
            {
                cursor.Close();
                cursor = null;
            }
        }
    }
}
