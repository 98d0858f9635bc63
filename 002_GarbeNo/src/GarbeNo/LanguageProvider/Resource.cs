namespace GarbeNo.LanguageProvider
{
    /// <summary>
    /// The core's messages and default names.
    /// </summary>
    internal sealed class Resource
    {
        internal static string Attachment { get { return "Attachment"; } }
        internal static string Author { get { return "Author"; } }
        internal static string AutoRotate { get { return "Auto rotate"; } }
        internal static string Bcc { get { return "Bcc"; } }
        internal static string Body { get { return "Body"; } }
        internal static string Cc { get { return "Cc"; } }
        internal static string CenterOnPage { get { return "Center on page"; } }
        internal static string Copies { get { return "Copies"; } }
        internal static string DefaultNumericName { get { return "Numeric"; } }
        internal static string DefaultOptionName { get { return "Option"; } }
        internal static string DefaultOutputDocumentName { get { return "Document"; } }
        internal static string DefaultPageName { get { return "Page"; } }
        internal static string DocumentSent { get { return "Document {0} sent to {1} through {2}."; } }
        internal static string Field { get { return "Field "; } }
        internal static string Filename { get { return "FILENAME"; } }
        internal static string FilenameQueryArgument { get { return "File name of {0}"; } }
        internal static string Folder { get { return "FOLDER"; } }
        internal static string FolderQueryArgument { get { return "Folder of {0}"; } }
        internal static string From { get { return "From"; } }
        internal static string HasNotBeenSpecified { get { return " has not been specified."; } }
        internal static string Keywords { get { return "Keywords"; } }
        internal static string Message { get { return "Message"; } }
        internal static string NodeCannotResolveQuery { get { return "Query {0} cannot be resolved by node {1}."; } }
        internal static string NodeCouldNotBeFound { get { return "Node {0} could not be found."; } }
        internal static string NumericFieldFailure { get { return "Numeric field {0} could not be merged."; } }
        internal static string NumericWarningNothingToMerge { get { return "Numeric field has nothing to merge."; } }
        internal static string Option { get { return "Option"; } }
        internal static string OptionName { get { return "Option name"; } }
        internal static string OptionNameExpressionEmpty { get { return "Option name is empty."; } }
        internal static string OptionParentNotJoinable { get { return "Option is not under an options field."; } }
        internal static string OptionText { get { return "Option text"; } }
        internal static string OptionTextExpressionEmpty { get { return "Option text is empty."; } }
        internal static string PageNumber { get { return "PAGENUMBER"; } }
        internal static string PageNumberQueryArgument { get { return "Page number in {0}"; } }
        internal static string PaperSize { get { return "Paper size"; } }
        internal static string Path { get { return "PATH"; } }
        internal static string PathQueryArgument { get { return "Path of {0}"; } }
        internal static string Printer { get { return "Printer"; } }
        internal static string ScaleToFit { get { return "Scale to fit"; } }
        internal static string SmtpPassword { get { return "SMTP password"; } }
        internal static string SmtpServer { get { return "SMTP server"; } }
        internal static string SmtpUser { get { return "SMTP user"; } }
        internal static string Subject { get { return "Subject"; } }
        internal static string Text { get { return "Text"; } }
        internal static string Title { get { return "Title"; } }
        internal static string ___PDF__ { get { return ".pdf"; } }
        internal static string To { get { return "To"; } }
    }
}
