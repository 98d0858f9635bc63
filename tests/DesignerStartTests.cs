using System;
using System.IO;
using System.Reflection;
using Editor.Shell;
using GarbeNo.PDFMergician.Core;
using Xunit;

namespace Tests
{
    public class DesignerStartTests
    {
        private static string SaveProject(string folder, string name)
        {
            string file = Path.Combine(folder, name + ".xml");
            ProjectCommands.CreateBlankProject(name).SaveAs(file);
            return file;
        }

        private static void Click(MainForm form, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void MainFormOpensTheProjectFileItIsStartedWith()
        {
            string folder = Path.Combine(Path.GetTempPath(), "designer-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = SaveProject(folder, "Given");
                using (MainForm form = new MainForm(new string[] { file }, null))
                {
                    form.Show();
                    Assert.Equal(file, form.GetProject().Path);
                    Assert.Equal("Given", form.GetProject().Name);
                    Assert.False(form.GetProject().IsDirty);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MainFormStartsWithACleanUntitledProjectWithoutAFile()
        {
            using (MainForm form = new MainForm(new string[0], null))
            {
                form.Show();
                Assert.Equal(ShellResources.UntitledProjectName(), form.GetProject().Name);
                Assert.True(string.IsNullOrEmpty(form.GetProject().Path));
                Assert.False(form.GetProject().IsDirty);
            }
        }

        [Fact]
        public void NewProjectHoldsTheDataAndOutputDocumentThatTheStartGives()
        {
            using (MainForm form = new MainForm(new string[0], null))
            {
                form.Show();
                Project first = form.GetProject();
                Click(form, "NewProjectMenuButton_Click");
                Assert.NotSame(first, form.GetProject());
                Assert.NotNull(ProjectCommands.GetData(form.GetProject()));
                Assert.NotNull(ProjectCommands.GetOutputDocument(form.GetProject()));
            }
        }

        [Fact]
        public void SaveWritesTheChangedProjectBackToItsFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "designer-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = SaveProject(folder, "Given");
                using (MainForm form = new MainForm(new string[] { file }, null))
                {
                    form.Show();
                    form.GetProject().Name = "Renamed";
                    Assert.True(form.GetProject().IsDirty);
                    Assert.True(form.SaveProject(false));
                    Assert.False(form.GetProject().IsDirty);
                    Assert.Equal("Renamed", Project.Load(file).Name);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRepeatAChange()
        {
            using (MainForm form = new MainForm(new string[0], null))
            {
                form.Show();
                string name = form.GetProject().Name;
                form.GetProject().Name = "Changed";
                Click(form, "undoButton_Click");
                Assert.Equal(name, form.GetProject().Name);
                Click(form, "redoButton_Click");
                Assert.Equal("Changed", form.GetProject().Name);
            }
        }
    }
}
