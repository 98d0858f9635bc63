using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Bindings;
using GarbeNo.PDFMergician.Core;
using PdfReader = iTextSharp.text.pdf.PdfReader;
using Xunit;

namespace Tests
{
    [Collection("AssemblyLoader")]
    public class ExporterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Project project = ProjectCommands.CreateBlankProject("Exports");
        private readonly OutputDocument document = new OutputDocument();

        public ExporterTests()
        {
            Directory.CreateDirectory(folder);
            project.Children.Add(document);
            // As the designer's main form does: the printer comes from the designer's assembly.
            AssemblyLoader.Loader = delegate { return typeof(GarbeNo.PDFMergician.Printing.DocumentPrinter).Assembly; };
        }

        public void Dispose()
        {
            AssemblyLoader.Loader = null;
            Directory.Delete(folder, true);
        }

        /// <summary>The merged document: a target document of two letter pages.</summary>
        private static ExportData MergedDocument()
        {
            TallComponents.PDF.Document source = new TallComponents.PDF.Document();
            source.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            source.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            MemoryStream data = new MemoryStream();
            source.Write(data);
            data.Position = 0;
            TargetDocument target = new TargetDocument();
            foreach (TallComponents.PDF.Page page in new PdfDocument(data).Pages)
            {
                target.AddPage(new SimpleTargetPage(page));
            }
            return new PdfExporter(target, null);
        }

        private bool Export(Exporter exporter, bool dryRun, out MergeContext context)
        {
            document.Exporter = exporter;
            context = new MergeContext(NodeState.Merge, dryRun);
            return exporter.TryExport(context, document, MergedDocument(), false);
        }

        private DiskExporter ToDisk(string subFolder)
        {
            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = Path.Combine(folder, subFolder);
            exporter.File.Text = "out.pdf";
            return exporter;
        }

        [Fact]
        public void DiskExportWritesTheDocumentWithItsInfoAndTellsTheProject()
        {
            document.Title.Text = "Invoice";
            MergeContext context;
            Assert.True(Export(ToDisk("new"), false, out context));

            string path = Path.Combine(folder, "new", "out.pdf");
            using (FileStream stream = File.OpenRead(path))
            {
                Assert.Equal(2, new PdfDocument(stream).Pages.Count);
            }
            Assert.Equal("Invoice", new PdfReader(path).Info["Title"]);
            ExportedDocument exported = project.ExportedDocuments.Single();
            Assert.True(exported.Success);
            Assert.Equal("out.pdf", exported.FileName);
        }

        [Fact]
        public void DiskDryRunWritesIntoATemporaryFolder()
        {
            MergeContext context;
            Export(ToDisk("real"), true, out context);

            Assert.False(Directory.Exists(Path.Combine(folder, "real")));
            DiskExporterDryRunResult result = (DiskExporterDryRunResult)context.DryRunResults.Single();
            Assert.Equal("out.pdf", result.FileName);
            Assert.Equal(2, result.PageCount);
            Assert.True(File.Exists(result.PdfPath));
        }

        [Fact]
        public void UserPasswordIsNeededToOpenTheDocument()
        {
            document.Security.SecurityMode = SecurityMode.Aes;
            document.Security.UserPassword.Text = "secret";
            MergeContext context;
            Export(ToDisk("secure"), false, out context);

            string path = Path.Combine(folder, "secure", "out.pdf");
            using (FileStream stream = File.OpenRead(path))
            {
                Assert.Throws<TallComponents.PDF.WrongPasswordException>(() => new PdfDocument(stream));
            }
            PdfReader reader = new PdfReader(path, Encoding.UTF8.GetBytes("secret"));
            Assert.True(reader.IsEncrypted());
            // SecurityMode.Aes (Bit128) gives 128-bit AES; the other modes give 40-bit RC4.
            Assert.Equal(iTextSharp.text.pdf.PdfWriter.ENCRYPTION_AES_128, reader.GetCryptoMode() & 7);
            Assert.Equal(2, reader.NumberOfPages);
        }

        [Fact]
        public void DiskExportWithoutFolderFails()
        {
            DiskExporter exporter = new DiskExporter();
            exporter.File.Text = "out.pdf";
            MergeContext context;

            Assert.Throws<NotSpecifiedException>(() => Export(exporter, false, out context));
            Assert.False(project.ExportedDocuments.Single().Success);
        }

        /// <summary>
        /// Prints to the CUPS queue "PDF" (printer-driver-cups-pdf), which writes each job it is
        /// sent as a PDF file into ~/PDF.
        /// </summary>
        private static string PrintedJob(Action print)
        {
            string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(output);
            string[] before = Directory.GetFiles(output);
            print();
            for (int wait = 0; wait < 300; wait++)
            {
                string job = Directory.GetFiles(output).Except(before).FirstOrDefault();
                if (job != null)
                {
                    // cups-pdf writes the file in place; it is complete once it reads as a PDF.
                    try
                    {
                        new PdfReader(job).Close();
                        return job;
                    }
                    catch (Exception)
                    {
                    }
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void PrintExportSendsThePagesToThePrintQueue()
        {
            PrintExporter exporter = new PrintExporter();
            exporter.Printer.Text = "PDF";
            MergeContext context;

            string job = PrintedJob(() => Export(exporter, false, out context));

            Assert.NotNull(job);
            Assert.Equal(2, new PdfReader(job).NumberOfPages);
            ExportedDocument exported = project.ExportedDocuments.Single();
            Assert.Equal("PDF", exported.Printer);
        }

        [Fact]
        public void FaxExportSendsThePagesToTheFaxQueue()
        {
            FaxExporter exporter = new FaxExporter();
            exporter.Printer.Text = "PDF";
            exporter.RecipientName.Text = "Office";
            exporter.RecipientNumber.Text = "0123";
            MergeContext context;

            string job = PrintedJob(() => Export(exporter, false, out context));

            Assert.NotNull(job);
            Assert.Equal(2, new PdfReader(job).NumberOfPages);
        }

        /// <summary>
        /// The project's SMTP client takes its protocol lines from hidden strings, so the message is
        /// checked where a dry run has the client write it: a file in the dry run's folder.
        /// </summary>
        [Fact]
        public void MailDryRunWritesTheMessageWithTheDocumentAttached()
        {
            MailExporter exporter = new MailExporter();
            exporter.SmtpServer.Text = "127.0.0.1";
            exporter.From.Text = "sender@example.test";
            exporter.To.Text = "receiver@example.test";
            exporter.Body.Text = "Attached.";
            exporter.Attachment.Text = "invoice.pdf";
            MergeContext context;
            Export(exporter, true, out context);

            string dryRunFolder = Path.GetDirectoryName(context.DryRunResults.ResolveOutputPath(null));
            string mail = File.ReadAllText(Directory.GetFiles(dryRunFolder, "*.eml").Single());
            Assert.Contains("receiver@example.test", mail);
            Assert.Contains("Attached.", mail);
            Assert.Contains("invoice.pdf", mail);
            // "%PDF-" base64 encoded: the attachment is the merged PDF.
            Assert.Contains("JVBERi", mail);
        }

        [Fact]
        public void PrintDryRunPrintsNothingAndReportsTheSettings()
        {
            FaxExporter exporter = new FaxExporter();
            exporter.Printer.Text = "PDF";
            exporter.Copies.Text = "3";
            exporter.RecipientNumber.Text = "0123";
            MergeContext context;
            Export(exporter, true, out context);

            FaxExporterDryRunResult result = (FaxExporterDryRunResult)context.DryRunResults.Single();
            Assert.Equal("PDF", result.Printer);
            Assert.Equal(3, result.Copies);
            Assert.Equal("0123", result.RecipientNumber);
            Assert.Equal(2, new PdfReader(result.PdfPath).NumberOfPages);
        }
    }
}
