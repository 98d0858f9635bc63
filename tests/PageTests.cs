using System;
using System.Collections.Generic;
using System.IO;
using GarbeNo.PDFMergician.Core;
using Widget = TallComponents.PDF.Annotations.Widgets.Widget;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Security;
using Xunit;
using Page = GarbeNo.PDFMergician.Core.Page;

namespace Tests
{
    public class PageTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public PageTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes a two-page template with a text field for each name on page 2.
        /// </summary>
        private static void WriteTemplate(string path, PasswordSecurity security, params string[] fieldNames)
        {
            TallComponents.PDF.Document document = new TallComponents.PDF.Document();
            document.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            document.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            for (int i = 0; i < fieldNames.Length; i++)
            {
                TextField field = new TextField(fieldNames[i]) { Value = fieldNames[i] };
                Widget widget = new Widget { Left = 100, Bottom = 600 - 40 * i, Width = 200, Height = 20 };
                field.Widgets.Add(widget);
                document.Pages[1].Widgets.Add(widget);
                document.Fields.Add(field);
            }
            document.Security = security;
            using (FileStream stream = File.Create(path))
            {
                document.Write(stream);
            }
        }

        private static List<string> Names(List<MergeNode> nodes)
        {
            return nodes.ConvertAll(node => node.Name);
        }

        [Fact]
        public void TemplatePagesAreCountedMergedAndSynchronized()
        {
            string template = Path.Combine(folder, "template.pdf");
            WriteTemplate(template, null, "name");
            Project project = ProjectCommands.CreateProject("Pages");
            OutputDocument output = ProjectCommands.GetOutputDocument(project);
            Page first = new Page(template);
            Page second = new Page(template) { PageIndex = 1 };
            output.Children.Add(first);
            output.Children.Add(second);

            List<TallComponents.PDF.Rectangle> sizes = new List<TallComponents.PDF.Rectangle>();
            Assert.Equal(2, TemplateNode.GetPageCount(project, template, sizes));
            Assert.Equal(792, sizes[1].Height);

            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = folder;
            exporter.File.Text = "out{Document:PAGENUMBER}.pdf";
            output.Exporter = exporter;
            List<string> errors = new List<string>();
            project.Message += (sender, e) => { if (e.Message.Severity == Severity.Error) errors.Add(e.Message.Text); };
            project.Merge();
            Assert.Empty(errors);
            TallComponents.PDF.Document merged;
            using (FileStream stream = File.OpenRead(Path.Combine(folder, "out2.pdf")))
            {
                merged = new TallComponents.PDF.Document(stream);
            }
            Assert.Equal(2, merged.Pages.Count);
            Assert.Equal(0, merged.Pages[0].Widgets.Count);
            Assert.Equal("name", Assert.Single(merged.Pages[1].Widgets).Field.FullName);

            List<MergeNode> missing = new List<MergeNode>(), kept = new List<MergeNode>(), misplaced = new List<MergeNode>();
            second.Compare((ISynchronizableFieldContainerNode)second.CreateScannedNode(), missing, kept, misplaced);
            Assert.Equal(new[] { "name" }, Names(missing));
            second.Synchronize(missing.ToArray(), new MergeNode[0]);

            WriteTemplate(template, null, "name", "city");
            missing.Clear();
            second.Compare((ISynchronizableFieldContainerNode)second.CreateScannedNode(), missing, kept, misplaced);
            Assert.Equal(new[] { "city" }, Names(missing));
            Assert.Empty(kept);
            Assert.Empty(misplaced);
            second.Synchronize(missing.ToArray(), new MergeNode[0]);
            Assert.Equal(new[] { "name", "city" }, Names(new List<MergeNode>(second.Children)));
            Assert.Same(second, second.Children[1].Parent);

            WriteTemplate(template, null, "city", "name");
            second.Compare((ISynchronizableFieldContainerNode)second.CreateScannedNode(), missing, kept, misplaced);
            Assert.Equal(new[] { "city", "name" }, Names(misplaced));
        }

        [Fact]
        public void MissingTemplateIsLoggedAndTheDocumentIsNotExported()
        {
            string template = Path.Combine(folder, "template.pdf");
            WriteTemplate(template, null, "name");
            Project project = ProjectCommands.CreateProject("Pages");
            OutputDocument output = ProjectCommands.GetOutputDocument(project);
            output.Children.Add(new Page(template));
            output.Children.Add(new Page(Path.Combine(folder, "missing.pdf")));
            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = folder;
            exporter.File.Text = "out.pdf";
            output.Exporter = exporter;
            List<Message> errors = new List<Message>();
            project.Message += (sender, e) => { if (e.Message.Severity == Severity.Error) errors.Add(e.Message); };

            project.Merge();

            Message error = Assert.Single(errors);
            Assert.Same(output.Children[1], error.MergeNode);
            Assert.Contains("missing.pdf", error.Text);
            Assert.False(File.Exists(Path.Combine(folder, "out.pdf")));
        }

        [Fact]
        public void PasswordProtectedAndBrokenTemplatesFailWithTheLibrarysExceptions()
        {
            string locked = Path.Combine(folder, "locked.pdf");
            WriteTemplate(locked, new PasswordSecurity { UserPassword = "user", OwnerPassword = "owner" }, "name");
            string broken = Path.Combine(folder, "broken.pdf");
            File.WriteAllText(broken, "%PDF-1.4 not really");
            Project project = ProjectCommands.CreateProject("Pages");

            Assert.Throws<PasswordProtectedPDFException>(() => TemplateNode.GetPageCount(project, locked, null));
            Assert.Throws<InvalidPDFException>(() => TemplateNode.GetPageCount(project, broken, null));
        }
    }
}
