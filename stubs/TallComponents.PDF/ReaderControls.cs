// Stand-in for the outside PDF library (printing): a plain stand-in that hands blank pages of the right size to the printer.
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

        public void Print(PrintSettings settings)
        {
            int page = 1;
            using (PrintDocument document = new PrintDocument())
            {
                document.PrinterSettings = settings.PrinterSettings;
                document.PrinterSettings.Copies = (short)settings.Copies;
                if (settings.PrintController != null)
                {
                    document.PrintController = settings.PrintController;
                }
                if (settings.PaperSize != null)
                {
                    document.DefaultPageSettings.PaperSize = settings.PaperSize;
                }
                document.QueryPageSettings += (sender, e) =>
                {
                    iTextSharp.text.Rectangle size = reader.GetPageSizeWithRotation(page);
                    e.PageSettings.Landscape = settings.AutoRotate && size.Width > size.Height;
                };
                document.PrintPage += (sender, e) =>
                {
                    page++;
                    e.HasMorePages = page <= reader.NumberOfPages;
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
