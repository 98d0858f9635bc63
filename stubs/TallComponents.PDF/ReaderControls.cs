// Stand-in for the outside PDF library (printing): a plain stand-in that hands blank pages of the right size to the print controller.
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
        /// Drives the print controller itself (Mono's PrintDocument.Print needs an installed
        /// printer): one page of the paper size, or else the PDF page's size, per PDF page.
        /// </summary>
        public void Print(PrintSettings settings)
        {
            PrintController controller = settings.PrintController ?? new StandardPrintController();
            using (PrintDocument document = new PrintDocument())
            {
                document.PrinterSettings = settings.PrinterSettings;
                document.PrinterSettings.Copies = (short)settings.Copies;
                controller.OnStartPrint(document, new PrintEventArgs());
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    iTextSharp.text.Rectangle size = reader.GetPageSizeWithRotation(i);
                    int width = settings.PaperSize?.Width ?? (int)(size.Width * 100 / 72);
                    int height = settings.PaperSize?.Height ?? (int)(size.Height * 100 / 72);
                    if (settings.AutoRotate && (width > height) != (size.Width > size.Height))
                    {
                        int swap = width;
                        width = height;
                        height = swap;
                    }
                    System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, width, height);
                    PageSettings page = new PageSettings(settings.PrinterSettings);
                    Graphics graphics = controller.OnStartPage(document, new PrintPageEventArgs(null, bounds, bounds, page));
                    controller.OnEndPage(document, new PrintPageEventArgs(graphics, bounds, bounds, page));
                }
                controller.OnEndPrint(document, new PrintEventArgs());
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
