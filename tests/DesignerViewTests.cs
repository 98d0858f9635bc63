using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Exporting.Paths;
using GarbeNo.PDFMergician.Core;
using Xunit;
using CoreTextBox = GarbeNo.PDFMergician.Core.TextBox;

namespace Tests
{
    /// <summary>
    /// The designer's Home and Fields views on the library's example project (examples/data: a
    /// page of template.pdf with the fields Name and Member).
    /// </summary>
    public class DesignerViewTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DesignerViewTests" + Guid.NewGuid().ToString("N"));
        private readonly Project project;

        public DesignerViewTests()
        {
            string examples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "examples", "data");
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "members.xml", "members.csv", "template.pdf" })
            {
                File.Copy(Path.Combine(examples, name), Path.Combine(folder, name));
            }
            project = Project.Load(Path.Combine(folder, "members.xml"));
            project.MarkNotDirty();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static MouseEventInfo Left(int x, int y)
        {
            return new MouseEventInfo(MouseButtons.Left, 1, x, y, 0);
        }

        private static void Drag(App.Controls.DesignSurface view, int x1, int y1, int x2, int y2)
        {
            view.Canvas.DispatchMouseDown(Left(x1, y1));
            view.Canvas.DispatchMouseMove(Left(x2, y2));
            view.Canvas.DispatchMouseUp(Left(x2, y2));
        }

        [Fact]
        public void AddFieldPutsTheDrawnFieldOnThePage()
        {
            using (App.Controls.DesignSurface view = new App.Controls.DesignSurface())
            {
                view.SetActiveModel(new ProjectStatus(project));
                view.AddField(MergeNode.Create<CoreTextBox>(), false);
                // The user draws the field's box on the page; PDF y grows up from the page's foot.
                Drag(view, 300, 500, 420, 530);
                float height = view.Canvas.Size.Height;

                Assert.Equal(3, view.CurrentPage.Children.Count);
                CoreTextBox field = (CoreTextBox)view.CurrentPage.Children[2];
                Widget widget = field.Widgets[0];
                Assert.Equal(new float[] { 300, height - 530, 120, 30 }, new[] { widget.X, widget.Y, widget.Width, widget.Height });
                Assert.True(project.IsDirty);
            }
        }

        [Fact]
        public void DraggingABoxMovesOrSizesItsFieldAsOneUndoStep()
        {
            using (App.Controls.DesignSurface view = new App.Controls.DesignSurface())
            {
                view.SetActiveModel(new ProjectStatus(project));
                view.AddField(MergeNode.Create<CoreTextBox>(), false);
                Drag(view, 300, 500, 420, 530);
                CoreTextBox field = (CoreTextBox)view.CurrentPage.Children[2];
                float height = view.Canvas.Size.Height;

                // Grab the box inside and move it 100 right and 200 up.
                Drag(view, 310, 510, 410, 310);

                Assert.Equal(new float[] { 400, height - 330 }, new[] { field.Widgets[0].X, field.Widgets[0].Y });
                // A drag from the handle at the lower right corner sizes the box instead.
                Drag(view, 517, 327, 567, 347);
                Assert.Equal(new float[] { 400, height - 350, 170, 50 }, new[] { field.Widgets[0].X, field.Widgets[0].Y, field.Widgets[0].Width, field.Widgets[0].Height });
                ProjectCommands.Undo(project);
                ProjectCommands.Undo(project);
                Field restored = (Field)project.Children.OfType<OutputDocument>().Single().Children.OfType<PageNode>().Single().Children[2];
                Assert.Equal(new float[] { 300, height - 530 }, new[] { restored.Widgets[0].X, restored.Widgets[0].Y });
            }
        }

        [Fact]
        public void DrawnBoxSnapsToTheEdgeOfAnotherBoxOnlyWithSnapToFields()
        {
            try
            {
                using (App.Controls.DesignSurface view = new App.Controls.DesignSurface())
                {
                    view.SetActiveModel(new ProjectStatus(project));
                    System.Drawing.Rectangle name = view.Canvas.Children.GetBounds(view.Canvas.Children[0]);

                    view.AddField(MergeNode.Create<CoreTextBox>(), false);
                    Drag(view, name.Left + 3, 400, name.Left + 103, 430);
                    App.Editors.ViewOptions.Instance.ShowImages = false;
                    view.AddField(MergeNode.Create<CoreTextBox>(), false);
                    Drag(view, name.Left + 3, 500, name.Left + 103, 530);

                    Assert.Equal(new float[] { name.Left, name.Left + 3 },
                        new[] { ((Field)view.CurrentPage.Children[2]).Widgets[0].X, ((Field)view.CurrentPage.Children[3]).Widgets[0].X });
                }
            }
            finally
            {
                App.Editors.ViewOptions.Instance.ShowImages = true;
            }
        }

        [Fact]
        public void DroppedPdfFilesBecomePagesOfTheProjectOnTheStrip()
        {
            using (App.Controls.DesignSurface view = new App.Controls.DesignSurface())
            {
                view.SetActiveModel(new ProjectStatus(project));
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, "template.pdf") });

                Assert.True(view.Canvas.Observer.OnDragDrop(view.Canvas, new KeyInputEventArgs(data, DragDropEffects.Copy)));

                Assert.Equal(2, view.Pages.Count);
                Assert.Equal(2, view.Strip.Children.Count);
                // The second button shows the new page.
                view.Strip.DispatchMouseDown(Left(5, 24 + 5));
                view.Strip.DispatchMouseUp(Left(5, 24 + 5));
                Assert.Same(view.Pages[1], view.CurrentPage);
                Assert.False(((Handlers.ToggleButtonItem)view.Strip.Children[1]).Pressed);
                Assert.Equal(new[] { "Name", "Member" }, view.CurrentPage.Children.Select(n => n.Name).ToArray());
            }
        }

        [Fact]
        public void FilterNarrowsTheFieldsTreeToPagesAndFields()
        {
            using (FieldsView view = new FieldsView())
            {
                view.SetActiveModel(new ProjectStatus(project));
                Assert.Equal(new[] { "Data", "Document" }, view.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                view.SetFilter(true);

                TreeNode page = view.Tree.Nodes.Cast<TreeNode>().Single();
                Assert.IsType<GarbeNo.PDFMergician.Core.Page>(page.Tag);
                Assert.Equal(new[] { "Name", "Member" }, page.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            }
        }

        [Fact]
        public void CancelEditTakesBackTheChangesMadeWhileEditing()
        {
            using (FieldsView view = new FieldsView())
            {
                view.SetActiveModel(new ProjectStatus(project));
                bool ended = false;
                view.AddEditingEndedHandler(delegate { ended = true; });
                MergeNode name = project.Children.OfType<OutputDocument>().Single().Children.Single().Children.First();

                view.BeginEdit(true);
                name.Name = "FullName";
                // The tree shows the new name while the edit is still held back.
                Assert.Equal("FullName", view.Tree.Nodes[1].Nodes[0].Nodes[0].Text);
                view.CancelEdit();

                Assert.True(ended);
                Assert.Equal("Name", project.Children.OfType<OutputDocument>().Single().Children.Single().Children.First().Name);
            }
        }
    }
}
