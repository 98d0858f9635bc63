// Stand-in for the outside PDF library (printing): a plain stand-in that prints blank pages of the right size through PrintDocument and the given print controller.
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using iTextSharp.text.pdf;

namespace TallComponents.PDF.ReaderControls
{
    public class PrintSettings
    {
        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();

        public int Copies { get; set; } = 1;

        public PrintController PrintController { get; set; }

        public PaperSize PaperSize { get; set; }

        public bool AutoRotate { get; set; }

        public bool ScaleToFit { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }
    }

    /// <summary>
    /// A document opened for printing; its pages go to the printer as blank pages.
    /// </summary>
    public class Document
    {
        private PdfReader reader;

        public void Open(Stream stream)
        {
            reader = new PdfReader(stream, false);
        }

        /// <summary>
        /// Prints through PrintDocument.Print with the given print controller (Mono's own
        /// controller sends the job to the CUPS queue the printer settings name): one page of the
        /// paper size, or else the PDF page's size, per PDF page. The pages go out blank.
        /// </summary>
        public void Print(PrintSettings settings)
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.PrinterSettings = settings.PrinterSettings;
                document.PrinterSettings.Copies = (short)settings.Copies;
                document.PrintController = settings.PrintController ?? new StandardPrintController();
                int number = 1;
                document.QueryPageSettings += delegate(object sender, QueryPageSettingsEventArgs e)
                {
                    iTextSharp.text.Rectangle size = reader.GetPageSizeWithRotation(number);
                    e.PageSettings.PaperSize = settings.PaperSize ?? new PaperSize("PDF", (int)(size.Width * 100 / 72), (int)(size.Height * 100 / 72));
                    // Turned only onto a given paper; a page sized paper already has the page's shape.
                    e.PageSettings.Landscape = settings.AutoRotate && settings.PaperSize != null && size.Width > size.Height;
                };
                document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    number++;
                    e.HasMorePages = number <= reader.NumberOfPages;
                };
                document.Print();
            }
        }

        public void Close()
        {
            reader?.Close();
            reader = null;
        }
    }
}

namespace TallComponents.PDF.Kit
{
    /// <summary>
    /// Only imported by the project; this namespace holds nothing it uses.
    /// </summary>
    public static class KitNamespace
    {
    }
}

namespace TallComponents.PDF.Kit.Actions
{
    /// <summary>
    /// Only imported by the project; this namespace holds nothing it uses.
    /// </summary>
    public static class KitActionsNamespace
    {
    }
}
