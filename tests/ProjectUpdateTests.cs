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
        /// <summary>
        /// The designer opening a project whose page's template changed on disk shows the update
        /// dialog; its OK adds the template's new field to the page.
        /// </summary>
        [Fact]
        public void DesignerOpeningAProjectWithAChangedTemplateOffersTheUpdate()
        {
            string template = Path.Combine(folder, "template.pdf");
            string projectPath = Path.Combine(folder, "designer.xml");
            WriteTemplate(template, "name");
            Project project = ProjectCommands.CreateProject("Designer");
            Page page = new Page(template);
            ProjectCommands.GetOutputDocument(project).Children.Add(page);
            page.InitializeFields(project, 0, false);
            project.SaveAs(projectPath);
            WriteTemplate(template, "name", "city");
            File.SetLastWriteTimeUtc(template, System.DateTime.UtcNow.AddMinutes(1));

            bool offered = false;
            bool openWhileWorking = false;
            System.Windows.Forms.Timer accept = new System.Windows.Forms.Timer { Interval = 50 };
            accept.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is ProjectUpdateDialog && open.Visible)
                    {
                        accept.Stop();
                        offered = true;
                        ((Button)open.AcceptButton).PerformClick();
                        // OK starts the update; the dialog closes only when it is done.
                        openWhileWorking = open.DialogResult == DialogResult.None;
                        return;
                    }
                }
            };
            using (Editor.Shell.MainForm form = new Editor.Shell.MainForm(new string[] { projectPath }, null))
            {
                accept.Start();
                form.Show();
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                while (!offered && watch.ElapsedMilliseconds < 1500)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                accept.Stop();
                Assert.True(offered);
                Assert.True(openWhileWorking);
                Page shown = (Page)ProjectCommands.GetOutputDocument(form.GetProject()).Children[0];
                Assert.NotNull(shown.Children.Find("city"));
                Assert.False(ProjectUpdateCheck.HasModifiedTemplates(form.GetProject()));
            }
        }
    }
}
