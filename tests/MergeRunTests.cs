using System;
using System.IO;
using System.Linq;
using GarbeNo.PDFMergician.Core;
using iTextSharp.text.pdf;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's example project (examples/data) merged through <see cref="Project"/>: one PDF
    /// per record of its CSV file, with the record's values in the template's fields.
    /// </summary>
    public class MergeRunTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MergeRunTests" + Guid.NewGuid().ToString("N"));
        private readonly string previous = Environment.CurrentDirectory;

        public MergeRunTests()
        {
            string examples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "examples", "data");
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "members.xml", "members.csv", "template.pdf" })
            {
                File.Copy(Path.Combine(examples, name), Path.Combine(folder, name));
            }
            // The example's data file and output folder are relative to where it runs.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        private static string Field(string pdf, string name)
        {
            PdfReader reader = new PdfReader(pdf);
            try
            {
                return reader.AcroFields.GetField(name);
            }
            finally
            {
                reader.Close();
            }
        }

        [Fact]
        public void MergeWritesOneDocumentPerRecordWithItsValues()
        {
            Project project = Project.Load("members.xml");
            project.Merge();

            string output = Path.Combine(folder, "out");
            Assert.Equal(new[] { "Ada Lovelace.pdf", "Alan Turing.pdf", "Grace Hopper.pdf" },
                Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal("Alan Turing", Field(Path.Combine(output, "Alan Turing.pdf"), "Name"));
            Assert.Equal("Off", Field(Path.Combine(output, "Alan Turing.pdf"), "Member"));
            Assert.Equal("Yes", Field(Path.Combine(output, "Grace Hopper.pdf"), "Member"));
        }

        [Fact]
        public void DryRunListsEachDocumentAndWritesNothing()
        {
            Project project = Project.Load("members.xml");
            DryRunResults results = project.DryRun();

            Assert.Equal(3, results.Count());
            Assert.False(Directory.Exists(Path.Combine(folder, "out")));
        }
    }
}
