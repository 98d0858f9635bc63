using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The field commands of the Home view's context menu (FieldRegistry), on the library's
    /// example project.
    /// </summary>
    public class DesignerMenuTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DesignerMenuTests" + Guid.NewGuid().ToString("N"));
        private readonly Project project;

        public DesignerMenuTests()
        {
            string examples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "examples", "data");
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "members.xml", "members.csv", "template.pdf" })
            {
                File.Copy(Path.Combine(examples, name), Path.Combine(folder, name));
            }
            project = Project.Load(Path.Combine(folder, "members.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private sealed class NoContext : TMergeContext
        {
            public override void EditField(Field field)
            {
            }

            public override void UpdateEditor(MergeNode node)
            {
            }
        }

        [Fact]
        public void CopyFieldThenPasteOnThePageMakesASecondFieldWithItsPlace()
        {
            using (App.Controls.DesignSurface view = new App.Controls.DesignSurface())
            {
                view.SetActiveModel(new ProjectStatus(project));
                Field name = (Field)view.CurrentPage.Children[0];
                name.AddWidget(100, 700);
                PopupMenuItem fieldMenu = new PopupMenuItem();
                FieldRegistry.GetDefinition(name).AddControls(new CommandMenu(fieldMenu), new NoContext(), name);

                // The first command copies the field.
                ((ToolStripItem)fieldMenu.SubItems[0]).PerformClick();
                PopupMenuItem pageMenu = new PopupMenuItem();
                view.DropTarget.DropDown(pageMenu);
                ((ToolStripItem)pageMenu.SubItems[0]).PerformClick();

                Assert.Equal(new[] { "Name", "Member", "Name1" }, view.CurrentPage.Children.Select(n => n.Name).ToArray());
                Field copy = (Field)view.CurrentPage.Children[2];
                Assert.Equal(new float[] { 100, 700 }, new[] { copy.Widgets[0].X, copy.Widgets[0].Y });
            }
        }
    }
}
