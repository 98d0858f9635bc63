using System;
using System.IO;
using System.Text;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF.ReaderControls;
using System.Drawing.Printing;
using Controls;
using App.Resources;

namespace GarbeNo.PDFMergician.Printing
{
    /// <summary>
    /// Document printer class which uses the standard Print... classes
    /// and the PDF reader controls package to print documents
    /// </summary>
    public class DocumentPrinter : IDocumentPrinter
    {
        /// <summary>
        /// The pdf document data
        /// </summary>
        PrintingExporter exporter;
        byte[] pdfDocumentData;
        string printer;
        /// <summary>
        /// Defaults: one copy, with auto-rotate, scale-to-fit and centring on.
        /// </summary>
        int copies = 1;
        string paperSize;
        bool autoRotate = true;
        bool scaleToFit = true;
        bool centerOnPage = true;

        string recipientName;
        string recipientNumber;
        int pageCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentPrinter()
        {
        }

        /// <summary>
        /// Initialize the printer
        /// </summary>
        public void Initialize(byte[] pdfDocumentData, PrintingExporter exporter)
        {
            this.pdfDocumentData = pdfDocumentData;
            this.exporter = exporter;
        }

        #region IDocumentPrinter Members

        /// <summary>
        /// Printer properties
        /// </summary>
        public string Printer
        {
            get { return printer; }
            set { printer = value; }
        }

        /// <summary>
        /// No of copies
        /// </summary>
        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }


        /// <summary>
        /// Paper size
        /// </summary>
        public string PaperSize
        {
            get { return paperSize; }
            set { paperSize = value; }
        }

        /// <summary>
        /// Print options
        /// </summary>
        public bool AutoRotate
        {
            get { return autoRotate; }
            set { autoRotate = value; }
        }

        /// <summary>
        /// Print options
        /// </summary>
        public bool ScaleToFit
        {
            get { return scaleToFit; }
            set { scaleToFit = value; }
        }

        /// <summary>
        /// Whether to center documents
        /// </summary>
        public bool CenterOnPage
        {
            get { return centerOnPage; }
            set { centerOnPage = value; }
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
        /// No of pages printed
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        /// <summary>
        /// Print document
        /// </summary>
        public void Print()
        {
            // The document is closed in the finally block even if printing throws.
            Document document = new Document();
            try
            {
                // Initialize must be called first. Null data makes MemoryStream throw here.
                document.Open(new MemoryStream(pdfDocumentData));

                PrintSettings settings = new PrintSettings();
                settings.PrinterSettings = new PrinterSettings();
                // Copies is passed through unchecked.
                settings.Copies = Copies;
                // must do this AFTER it has been created
                InitializePrintSettings(Printer, settings);

                // set paper size
                InitializePaperSize(PaperSize, settings);
                InitializeAutoRotate(AutoRotate, ScaleToFit, CenterOnPage, settings, document);
                document.Print(settings);
            }
            finally
            {
                document.Close();
            }
        }

        #endregion

        /// <summary>
        /// Set the printer settings of the print settings class
        /// </summary>
        protected void InitializePrintSettings(string printer, PrintSettings settings)
        {
            // A null printer name throws NullReferenceException. An empty name, or the name equal
            // to the resource string, keeps the system default printer.
            if (printer != StringTable.GetString(2041806272) && (printer.Length > 0))
            {
                settings.PrinterSettings.PrinterName = printer;
            }

            // Specific fax printings
            if (exporter is FaxExporter)
            {
                // Fax output swaps in a fax controller that uses the same printer name and the
                // recipient details.
                FaxPrintController controller = new FaxPrintController(printer);
                controller.RecipientName = RecipientName;
                controller.RecipientNumber = RecipientNumber;
                settings.PrintController = controller;            
            }
        }


        /// <summary>
        /// Set a specified size for the paper
        /// </summary>
        /// <param name="settings"></param>
        protected void InitializePaperSize(string paperSize, PrintSettings settings)
        {
            // Matching is case-insensitive against either the paper kind name or the paper name.
            // The first match wins. A null paperSize throws.
            paperSize = paperSize.ToUpper();

            foreach (PaperSize size in settings.PrinterSettings.PaperSizes)
            {
                // Check for standard paper size
                if(size.Kind.ToString().ToUpper().Equals(paperSize) || size.PaperName.ToUpper().Equals(paperSize))
                {
                    settings.PaperSize = size;
                    break;
                }
            }

            // Otherwise use default size
            if (settings.PaperSize == null)
            {
                settings.PaperSize = settings.PrinterSettings.DefaultPageSettings.PaperSize;
            }
        }

        /// <summary>
        /// Initialize print parameters
        /// </summary>
        protected void InitializeAutoRotate(bool autoRotate, bool scaleToFit, bool centerOnPage, PrintSettings settings, Document document)
        {
            settings.AutoRotate = autoRotate;
            settings.ScaleToFit = scaleToFit;

            // When centring is off, the alignment settings are left at their defaults.
            if (centerOnPage)
            {
                settings.HorizontalAlignment = TallComponents.PDF.HorizontalAlignment.Center;
                settings.VerticalAlignment = TallComponents.PDF.VerticalAlignment.Middle;
            }
        }
    }
}
