using System;

using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The project's data node: the data source the fields are bound to, and the pages made per record.
    /// </summary>
    public sealed class Data : MergeNode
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
        }

        public DataSource DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                SetDirty(DirtyReason.Property);
            }
        }

        public override bool IsChildTypeAllowed(Type type)
        {
            return IsA<PageNode>(type) || IsA<SpecificDataChild>(type);
        }
    }
}
