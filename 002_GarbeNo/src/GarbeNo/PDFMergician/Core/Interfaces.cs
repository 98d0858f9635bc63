using System;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{   
    /// <summary>
    /// Implemented by actions containers.
    /// </summary>
    public interface IActionCollectionGroup
    {
        /// <summary>
        /// Adds an action to be processed by the runtime environment.
        /// </summary>
        /// <param name="trigger">The ActionTrigger that will trigger the custom action</param>
        /// <param name="action">The Action to be executed</param>
        void Add(ActionTrigger trigger, TallComponents.PDF.Actions.Action action);

        /// <summary>
        /// Copies the actions of this group to the specified field.
        /// </summary>
        /// <param name="field">The field to copy the actions to</param>
        void CopyTo(TallComponents.PDF.Forms.Fields.Field field);
    }

    /// <summary>
    /// ActionContainerNode will provide IActionCollectionGroups
    /// for each <see cref="ActionTrigger"/>
    /// </summary>
    public interface IActionContainerNode
    {
        /// <summary>
        /// IActionCollectionGroups containing actions
        /// </summary>
        /// <returns>The action collection groups</returns>
        IActionCollectionGroup[] GetActionCollectionGroups();
    }

    /// <summary>
    /// Interface for Data Source that can bind data to fields.
    /// </summary>
    public interface IBindableDataSource
    {
        /// <summary>
        /// The data fields that are bindable.
        /// </summary>
        FieldInfo[] Fields { get; }
    }

    /// <summary>
    /// Data source interface, specifically for a database connection
    /// </summary>
    public interface IDbDataSource : IBindableDataSource
    {
        /// <summary>
        /// The database command to execute. Returns fields, and rows.
        /// </summary>
        GarbeNo.PDFMergician.Expressions.SQLExpression Command { get; }

        /// <summary>
        /// The type of command to execute.
        /// </summary>
        QueryMethod QueryMethod { get; set; }

        /// <summary>
        /// The table to create the command from
        /// </summary>
        string Table { get; set; }

        /// <summary>
        /// Gets the tables available in the database
        /// </summary>
        /// <returns>Saved copy of the list of tables available in the database, possibly empty.</returns>
        string[] GetTables();

        /// <summary>
        /// True if the datasource supports tables.
        /// </summary>
        bool SupportsGetTables { get; }

        /// <summary>
        /// Get the fields for the table specified.
        /// </summary>
        /// <param name="table">The table whose fields to retrieve</param>
        /// <returns>The FieldInfo's for the database table specified.</returns>
        FieldInfo[] GetFields(string table);

        /// <summary>
        /// True if the datasource supports field lists.
        /// </summary>
        bool SupportsGetFields { get; }
    }

    /// <summary>
    /// Printer interface for printing a PDF document
    /// </summary>
    public interface IDocumentPrinter
    {
        /// <summary>
        /// Initialize the printer with the merged PDF Document data 
        /// after the PDF Document processor has completed. 
        /// This method should be called before anything else can be called.
        /// </summary>
        /// <param name="pdfDocumentData">An array of pdf datas</param>
        /// <param name="exporter">The PrintingExporter that produced this pdf document, used to set the PageCount of this printer.</param>
        void Initialize(byte[] pdfDocumentData, PrintingExporter exporter);

        /// <summary>
        /// The printer to use, empty or null for default
        /// </summary>
        string Printer { get; set; }

        /// <summary>
        /// The number of copies to print
        /// </summary>
        int Copies { get; set; }

        /// <summary>
        /// Paper size, empty or null for default
        /// </summary>
        string PaperSize { get; set; }

        /// <summary>
        /// Whether or not to auto rotate the PDF pages
        /// </summary>
        bool AutoRotate { get; set; }

        /// <summary>
        /// Whether or not to scale the PDF pages to fit the page size
        /// </summary>
        bool ScaleToFit { get; set; }

        /// <summary>
        /// Whether or not to center the printing on the PDF page.
        /// </summary>
        bool CenterOnPage { get; set; }

        /// <summary>
        /// The name of the recipient. Used in the job banner so the recipient finds the job.
        /// </summary>
        string RecipientName { get; set; }

        /// <summary>
        /// The number of the recipient. Used in the job banner so the recipient finds the job.
        /// </summary>
        string RecipientNumber { get; set; }

        /// <summary>
        /// The number of pages in the PDF document being printed, set by the initialize method.
        /// </summary>
        int PageCount { get; set; }

        /// <summary>
        /// Print the merged document using the PrinterName settings
        /// </summary>
        void Print();
    }

    /// <summary>
    /// Represents a node that can export.
    /// </summary>
    public interface IExportNode : IMergeNode
    {
        /// <summary>
        /// Gets or sets the exporter used by the node
        /// </summary>
        /// <remarks>
        /// If the value specified is not valid for the type of this node, <see cref="ArgumentException"/>
        /// is thrown.
        /// </remarks>
        Exporter Exporter { get; set; }

        /// <summary>
        /// Gets the extension of this data source.
        /// </summary>
        /// <value>The extension of this data source</value>
        string Extension { get; }

        /// <summary>
        /// Returns true if the exporttypes are allowed for this export node.
        /// </summary>
        /// <param name="exporterType">The exporter type that was set.</param>
        /// <returns>True if the exporter may be used for this node</returns>
        bool IsExportTypeAllowed(System.Type exporterType);

        /// <summary>
        /// Gets the description of the specified exporter.
        /// </summary>
        /// <param name="exporterType">The exporter whos description to return</param>
        /// <returns>The description</returns>
        string ExportTypeDescription(System.Type exporterType);
    }

    /// <summary>
    /// Expression visitor for visiting expressions within the context of a merge node.
    /// </summary>
    /// <param name="expression">The expression to visit.</param>
    /// <param name="name">The name of the expression</param>
    /// <param name="flags">The node flags</param>
    /// <param name="data">The data to pass on to the visitor.</param>
    public delegate void IExpressionVisitor<T>(GarbeNo.PDFMergician.Expressions.Expression expression,
                                           string name, ExpressionFlags flags, T data);

    /// <summary>
    /// mail settings info
    /// </summary>
    public interface IMailSettings
    {
        /// <summary>
        /// SMTP Server
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression SmtpServer { get; }
        /// <summary>
        /// SMTP User
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression SmtpUser { get; }
        /// <summary>
        /// SMTP Password
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression SmtpPassword { get; }
        /// <summary>
        /// Subject
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression Subject { get; }
        /// <summary>
        /// From address
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression From { get; }
        /// <summary>
        /// To addresses
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression To { get; }
        /// <summary>
        /// Cc addresses
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression Cc { get; }
        /// <summary>
        /// Bcc addresses
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression Bcc { get; }
        /// <summary>
        /// Email body
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression Body { get; }
        /// <summary>
        /// True if the output document should be attached
        /// </summary>
        bool HasAttachment { get; }
        /// <summary>
        /// Attachment name
        /// </summary>
        GarbeNo.PDFMergician.Expressions.ComplexTextExpression Attachment { get; }
    }

    /// <summary>
    /// Represents a node in a document assembly tree.
    /// </summary>
    public interface IMergeNode
    {
        /// <summary>
        /// Occurs when the node or any of its children is changed.
        /// </summary>
        event EventHandler Changed;

        /// <summary>
        /// Occurs after a child node bas been added.
        /// </summary>
        event EventHandler<ChildEventArgs> AfterChildAdded;

        /// <summary>
        /// Occurs after a child node has been removed.
        /// </summary>
        event EventHandler<ChildEventArgs> AfterChildRemoved;

        /// <summary>
        /// Indicates that a message has been issued.
        /// </summary>
        event EventHandler<MessageEventArgs> Message;

        /// <summary>
        /// Occurs when the name of this node has been changed.
        /// </summary>
        event EventHandler<NameChangedEventArgs> NameChanged;

        /// <summary>
        /// Occurs when a document has been created.
        /// </summary>
        event EventHandler<DocumentEventArgs> DocumentCreated;

        /// <summary>
        /// Gets the children of this node.
        /// </summary>
        MergeNodes Children { get; }

        /// <summary>
        /// Gets the name of this node.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the top project node, i.e. ProjectBase based node.
        /// </summary>
        ProjectBase TopProjectNode { get; }

        /// <summary>
        /// Visits all children of this node.
        /// </summary>
        /// <typeparam name="T">The type of user data to pass while visiting</typeparam>
        /// <param name="visitor">The visitor delegate. This parameter cannot be null.</param>
        /// <param name="recursive">Indicates whether visiting should be recursive</param>
        /// <param name="data">User data to pass to the visiting delegate.</param>
        void VisitChildren<T>(MergeNodeVisitor<T> visitor, bool recursive, T data);
    }

    /// <summary>
    /// Interface for page settings
    /// </summary>
    public interface IPageSettings : IMergeNode, ITemplateNode
    {
        /// <summary>
        /// The absolute page index in the target PDF document.
        /// </summary>
        int PageIndex { get; set; }

        /// <summary>
        /// Method to allow page settings to create and initialize fields
        /// </summary>
        /// <param name="project">The project</param>
        /// <param name="pageIndex">The page index of the page in the output document where these fields are being merged to.</param>
        /// <param name="defaultFlatten">Whether or not fields should be flattened, default</param>
        void InitializeFields(ProjectBase project, int pageIndex, bool defaultFlatten);
    }

    /// <summary>
    /// Queryable node. A node that can be queried.
    /// </summary>
    public interface IQueryNode : IMergeNode
    {
        /// <summary>
        /// Gets all queries of this node along with an optional outer query.
        /// </summary>
        /// <param name="query">The outer query</param>
        /// <param name="localsOnly">True if we want it to not return queries of parent nodes</param>
        /// <returns>An array of queries.</returns>
        GarbeNo.PDFMergician.Expressions.Query[] GetQueries(string query, bool localsOnly);
    }

    /// <summary>
    /// Implemented by nodes whose content is comprised of fields.
    /// </summary>
    public interface ISynchronizableFieldContainerNode
    {
        /// <summary>
        /// Compares this page to the specified sync page.
        /// </summary>
        /// <param name="syncPage">The node to compare to. This parameter cannot specify null.</param>
        /// <param name="addThese">Fields that should be added to firstDoc.</param>
        /// <param name="keepThese">Fields that should be kept.</param>
        /// <param name="removeThese">Fields that should be removed from firstdoc.</param>
        void Compare(ISynchronizableFieldContainerNode syncPage, System.Collections.Generic.List<MergeNode> addThese,
            System.Collections.Generic.List<MergeNode> keepThese, System.Collections.Generic.List<MergeNode> removeThese);
    }

    /// <summary>
    /// Implemented by nodes whose result of processing comes from a PDF document.
    /// </summary>
    public interface ITemplateNode : IMergeNode
    {
        /// <summary>
        /// Gets or sets Behavior when preserving the Document properties.
        /// </summary>
        /// <value>Behavior when preserving the Document properties.</value>
        DocumentPreserveBehavior DocumentPreserveBehavior { get; set; }

        /// <summary>
        /// Gets the path of the resource on which a node depends in order to be merged.
        /// </summary>
        /// <value>The path from which this node is merged.</value>
        GarbeNo.PDFMergician.Expressions.FilePathExpression Path { get; }

        /// <summary>
        /// Gets or sets modification time when this node was last updated.
        /// </summary>
        /// <value>Modification time when this node was last updated.</value>
        long LastModified { get; set; }

        /// <summary>
        /// Gets whether or not the template node source file (designtime time)
        /// has been modified from the original source file.
        /// </summary>
        /// <param name="currentModified">The modified time of the designtime source.</param>
        /// <returns>True if the source file has been modified since it was merged</returns>
        bool IsModified(System.DateTime currentModified);

        /// <summary>
        /// Gets a hash value that represents the value of the attributes of this node.
        /// </summary>
        int AttributeHash { get; }

        /// <summary>
        /// True if the node represents the entire document.
        /// </summary>
        bool EntireDocument { get; }

        /// <summary>
        /// Creates a TemplateNode that has been scanned.
        /// </summary>
        /// <returns>The node.</returns>
        ITemplateNode CreateScannedNode();

        /// <summary>
        /// Synchronizes the children of this node with the specified node.
        /// </summary>
        /// <param name="addThese">The nodes to add to this node.</param>
        /// <param name="removeThese">The nodes to remove from this node.</param>
        void Synchronize(MergeNode[] addThese, MergeNode[] removeThese);
    }

    /// <summary>
    /// Implemented by text formatting container nodes.
    /// </summary>
    public interface ITextFormat
    {
        /// <summary>
        /// True if the text should be fully justified
        /// </summary>
        bool Justified { get; set; }
        /// <summary>
        /// Space on either side of a field as a percent. A value of .5 will add a 50% gap to either side.
        /// </summary>
        double LineSpacing { get; set; }
        /// <summary>
        /// Amount to indent after the first line, usually a positive value
        /// </summary>
        double HangIndentation { get; set; }
        /// <summary>
        /// Amount to indent the first line by
        /// </summary>
        double FirstLineIndentation { get; set; }
    }

    /// <summary>
    /// Delegate for hooking up to AppDomain.AssemblyResolve
    /// </summary>
    /// <param name="name">The full assembly name, or assembly name to return</param>
    /// <returns>The assembly requested.</returns>
    public delegate System.Reflection.Assembly LoadAssemblyDelegate(string name);

    /// <summary>
    /// The delegate used by the MergeNodeVisitor to iterate through the node child nodes.
    /// </summary>
    /// <param name="child">The child node being processed</param>
    /// <param name="data">The user data being passed</param>
    /// <returns>False to end iteration, true to continue iteration</returns>
    public delegate bool MergeNodeVisitor<T>(MergeNode child, T data);

    /// <summary>
    /// The method that is invoked when a node event has been raised.
    /// </summary>
    /// <param name="sender">The node that raised the event.</param>
    /// <param name="e">Event arguments.</param>
    public delegate void NodeEventHandler(MergeNode sender, System.EventArgs e);

    /// <summary>
    /// Processing stage a node is in.
    /// </summary>
    public enum NodeState
    {
        Merge,

        Receive,

        PrepareForSubmission
    }

    /// <summary>
    /// The delegate for ViewAllWidgets.
    /// </summary>
    /// <param name="instance">The widget being processed</param>
    /// <param name="data">The user data being passed</param>
    public delegate void ObjectVisitor<ObjectT, DataT>(ObjectT instance, DataT data);

    /// <summary>
    /// Parameter types
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// Lower-case member names are kept as they stand, since they may be compared with stored
        /// text.
        /// </summary>
        text,

        boolean,

        date,

        time,

        number,

        fractional,

        filename,

        foldername,

        dropdown
    }

    /// <summary>
    /// The target that the project should be generated for.
    /// </summary>
    public enum ProjectTarget
    {
        /// <summary>
        /// Target for which project has been designed.
        /// </summary>
        Default,

        /// <summary>
        /// Indicates that a project to be opened in a runtime environment for single-user case.
        /// </summary>
        Runner
    }

    /// <summary>
    /// Query type
    /// </summary>
    public enum QueryMethod
    {
        /// <summary>
        /// Command built from a table name, or an SQL statement written by the user.
        /// </summary>
        Table,

        SQL,

        Query = SQL
    }

    /// <summary>
    /// The method the Template fixup handler should use when fixing up a source.
    /// </summary>
    /// <param name="node">The template node to fix up</param>
    /// <param name="data">User data to pass</param>
    public delegate void TemplateFixupHandler<T>(TemplateNode node, T data);
}
