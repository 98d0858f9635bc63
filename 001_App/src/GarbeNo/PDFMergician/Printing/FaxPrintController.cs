using System.Drawing.Printing;

namespace GarbeNo.PDFMergician.Printing
{
    /// <summary>
    /// Print controller for faxes: the job goes to the fax printer like any print job, named
    /// after the recipient so the job banner shows who it is for.
    /// </summary>
    public class FaxPrintController : StandardPrintController
    {
        private readonly string printer;
        private string recipientName;
        private string recipientNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="printer">The fax printer; empty for the default printer.</param>
        public FaxPrintController(string printer)
        {
            this.printer = printer;
        }

        /// <summary>
        /// The fax printer
        /// </summary>
        public string Printer
        {
            get { return printer; }
        }

        /// <summary>
        /// Recipient of fax
        /// </summary>
        public string RecipientName
        {
            get { return recipientName; }
            set { recipientName = value; }
        }

        /// <summary>
        /// Recipient fax number
        /// </summary>
        public string RecipientNumber
        {
            get { return recipientNumber; }
            set { recipientNumber = value; }
        }

        /// <summary>
        /// Names the job after the recipient, then starts it.
        /// </summary>
        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            document.DocumentName = string.IsNullOrEmpty(RecipientName)
                ? RecipientNumber
                : RecipientName + " " + RecipientNumber;
            base.OnStartPrint(document, e);
        }
    }
}
