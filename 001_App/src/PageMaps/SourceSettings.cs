using System;
using GarbeNo.PDFMergician.Core;

namespace PageMaps
{
    /// <summary>
    /// What a data source page knows of its kind of source: the files it reads and how a new
    /// source of that kind is made.
    /// </summary>
    public abstract class SourceSettings
    {
        /// <summary>
        /// Gets the type of the sources made.
        /// </summary>
        public abstract Type SourceType { get; }

        /// <summary>
        /// Gets the file dialog filter of the source's files.
        /// </summary>
        public abstract string FileFilter { get; }

        /// <summary>
        /// Makes an empty source of this kind.
        /// </summary>
        public DataSource CreateDataSource()
        {
            return (DataSource)Activator.CreateInstance(SourceType);
        }
    }
}

namespace DataSourceControls
{
    using GarbeNo.PDFMergician.Core;

    /// <summary>
    /// Comma-separated files.
    /// </summary>
    public sealed class CsvSourceSettings : PageMaps.SourceSettings
    {
        public override System.Type SourceType
        {
            get { return typeof(CSVDataSource); }
        }

        public override string FileFilter
        {
            get { return "CSV files (*.csv)|*.csv"; }
        }
    }

    /// <summary>
    /// Excel workbooks.
    /// </summary>
    public sealed class XlsSourceSettings : PageMaps.SourceSettings
    {
        public override System.Type SourceType
        {
            get { return typeof(XLSDataSource); }
        }

        public override string FileFilter
        {
            get { return "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx"; }
        }
    }

    /// <summary>
    /// Access databases.
    /// </summary>
    public sealed class MdbSourceSettings : PageMaps.SourceSettings
    {
        public override System.Type SourceType
        {
            get { return typeof(MDBDataSource); }
        }

        public override string FileFilter
        {
            get { return "Access databases (*.mdb)|*.mdb"; }
        }
    }
}
