using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Controls;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields;
using Xunit;
using Page = GarbeNo.PDFMergician.Core.Page;
using ExportEventArgs = App.Controls.ExportEventArgs;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace Tests
{
    public class ProjectUpdateTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public ProjectUpdateTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Closes a dialog the test shows if it is still open after 20 seconds, so a dialog that
        /// fails to close on its own fails the test instead of hanging the run.
        /// </summary>
        private static void CloseAfterTimeout(Form dialog)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20000 };
            timer.Tick += delegate { timer.Stop(); dialog.Dispose(); };
            dialog.Shown += delegate { timer.Start(); };
            dialog.FormClosed += delegate { timer.Stop(); };
        }

        /// <summary>
        /// Writes a one-page template with a text field for each name.
        /// </summary>
        private static void WriteTemplate(string path, params string[] fieldNames)
        {
            TallComponents.PDF.Document document = new TallComponents.PDF.Document();
            document.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            for (int i = 0; i < fieldNames.Length; i++)
            {
                TextField field = new TextField(fieldNames[i]);
                PdfWidget widget = new PdfWidget { Left = 100, Bottom = 600 - 40 * i, Width = 200, Height = 20 };
                field.Widgets.Add(widget);
                document.Pages[0].Widgets.Add(widget);
                document.Fields.Add(field);
            }
            using (FileStream stream = File.Create(path))
            {
                document.Write(stream);
            }
        }

        /// <summary>
        /// A project saved with a page of a template; the template then gets a second field on
        /// disk. Reopened, the project's template check finds the change, the update dialog lists
        /// the page, and its OK adds the new field to the page.
        /// </summary>
        [Fact]
        public void TemplateChangedOnDiskBringsTheUpdateDialogWhichAddsTheField()
        {
            string template = Path.Combine(folder, "template.pdf");
            string projectPath = Path.Combine(folder, "update.xml");
            WriteTemplate(template, "name");
            Project project = ProjectCommands.CreateProject("Update");
            Page page = new Page(template);
            ProjectCommands.GetOutputDocument(project).Children.Add(page);
            page.InitializeFields(project, 0, false);
            project.SaveAs(projectPath);

            WriteTemplate(template, "name", "city");
            File.SetLastWriteTimeUtc(template, System.DateTime.UtcNow.AddMinutes(1));
            Project reopened = Project.Load(projectPath);
            Assert.True(ProjectUpdateCheck.HasModifiedTemplates(reopened));

            ExportEventArgs found = null;
            ManualResetEvent done = new ManualResetEvent(false);
            PageDifferenceScanner scanner = new PageDifferenceScanner(reopened);
            scanner.AddScanCompletedListener(delegate(object sender, ExportEventArgs e) { found = e; done.Set(); });
            // The test thread pumps no messages: the scan reports on a pool thread, not through a
            // window context an earlier test may have left on this thread.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                scanner.StartScan();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            Assert.True(done.WaitOne(30000));
            Assert.True(found.HasItems());
            Assert.Equal("city", found.GetItems()[0].NodeNames);

            using (ProjectUpdateDialog dialog = new ProjectUpdateDialog(found.GetProject(), found.GetItems()))
            {
                dialog.Shown += delegate { ((Button)dialog.AcceptButton).PerformClick(); };
                CloseAfterTimeout(dialog);
                dialog.ShowDialog();
            }
            Page updated = (Page)ProjectCommands.GetOutputDocument(reopened).Children[0];
            Assert.NotNull(updated.Children.Find("city"));
            Assert.False(ProjectUpdateCheck.HasModifiedTemplates(reopened));
        }

        /// <summary>
        /// The evaluation dialog evaluates a file-name expression (relative to the project's
        /// folder) and counts the pages of the PDF it names.
        /// </summary>
        [Fact]
        public void EvaluationDialogCountsThePagesOfTheFileTheExpressionNames()
        {
            WriteTemplate(Path.Combine(folder, "two.pdf"));
            TallComponents.PDF.Document document;
            using (FileStream stream = File.OpenRead(Path.Combine(folder, "two.pdf")))
            {
                document = new TallComponents.PDF.Document(stream);
            }
            document.Pages.Add(new TallComponents.PDF.Page(TallComponents.PDF.PageSize.Letter));
            using (FileStream stream = File.Create(Path.Combine(folder, "two.pdf")))
            {
                document.Write(stream);
            }
            Project project = ProjectCommands.CreateProject("Evaluate");
            project.SaveAs(Path.Combine(folder, "evaluate.xml"));
            FilePathExpression path = new FilePathExpression(ProjectCommands.GetOutputDocument(project), "two.pdf");

            using (Handlers.EvaluationDialog dialog = new Handlers.EvaluationDialog(project, path))
            {
                CloseAfterTimeout(dialog);
                Assert.Equal(DialogResult.OK, dialog.ShowModal());
                Assert.Equal("two.pdf", dialog.EvaluatedText);
                Assert.Equal(2, dialog.PageCount);
            }
        }
    }
}
