using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using GarbeNo.PDFMergician.Core;
using Xunit;

namespace Tests
{
    public class CoreProjectTests
    {
        /// <summary>A node type that allows no children and that projects do not hold.</summary>
        public sealed class Leaf : MergeNode
        {
        }

        private static string Describe(MergeNode node)
        {
            StringBuilder text = new StringBuilder(node.GetType().Name + ":" + node.Name + "(");
            foreach (MergeNode child in node.Children)
            {
                text.Append(Describe(child));
            }
            return text.Append(")").ToString();
        }

        [Fact]
        public void ProjectIsSavedLoadedCopiedAndItsChangesUndone()
        {
            Project project = ProjectCommands.CreateProject("Main");
            string created = Describe(project);
            Project part = ProjectCommands.CreateBlankProject("Part");
            project.Children.Add(part);
            string added = Describe(project);
            part.Name = "Renamed";
            string renamed = Describe(project);
            Assert.True(project.IsDirty);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "main.xml");
                project.SaveAs(file);
                Assert.False(project.IsDirty);
                Assert.Equal(file, project.Path);
                Project loaded = Project.Load(file);
                Assert.Equal(renamed, Describe(loaded));
                Assert.False(loaded.IsDirty);
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            Assert.Equal(Describe(part), Describe(MergeNode.CreateFromXmlString(part.GetXmlString())));
            MergeNode copy = part.Clone();
            Assert.Null(copy.Parent);
            Assert.Equal(Describe(part), Describe(copy));

            ProjectCommands.Undo(project);
            Assert.Equal(added, Describe(project));
            ProjectCommands.Undo(project);
            Assert.Equal(created, Describe(project));
            Assert.False(ProjectCommands.CanUndo(project));
            ProjectCommands.Redo(project);
            ProjectCommands.Redo(project);
            Assert.Equal(renamed, Describe(project));
            Assert.False(ProjectCommands.CanRedo(project));
        }

        [Fact]
        public void SiblingNamesStayUniqueAndRefusedChildrenAreNotAdded()
        {
            Project project = ProjectCommands.CreateBlankProject("Main");
            Project first = ProjectCommands.CreateBlankProject("Part");
            Project second = ProjectCommands.CreateBlankProject("part");
            project.Children.Add(first);
            project.Children.Add(second);
            Assert.Equal("part1", second.Name);
            Assert.Throws<DuplicateNameException>(() => second.Name = "PART");
            Assert.Equal("Part2", project.Children.UniqueName("Part"));

            Assert.False(project.IsChildAllowed(new Leaf()));
            Assert.Throws<ArgumentException>(() => project.Children.Add(new Leaf()));
            Assert.Throws<InvalidOperationException>(() => first.Children.Add(project));
            Assert.Equal(2, project.Children.Count);
        }

        [Fact]
        public void ChangesInAnUpdateAreOneBatch()
        {
            Project project = ProjectCommands.CreateBlankProject("Main");
            project.MarkNotDirty();
            Assert.False(ProjectCommands.GetLayoutChanged(project));
            List<DirtyEventArgs> events = new List<DirtyEventArgs>();
            project.Dirty += (sender, e) => events.Add(e);

            project.BeginUpdate();
            project.Children.Add(ProjectCommands.CreateBlankProject("A"));
            project.Children.Add(ProjectCommands.CreateBlankProject("B"));
            Assert.All(events, e => Assert.True(e.Updating));
            project.EndUpdate();

            DirtyEventArgs last = events[events.Count - 1];
            Assert.Equal(DirtyReason.EndUpdate, last.Reason);
            Assert.False(last.Updating);
            Assert.True(project.IsDirty);
            Assert.True(ProjectCommands.GetLayoutChanged(project));

            ProjectCommands.Undo(project);
            Assert.Equal(0, project.Children.Count);
            project.MarkNotDirty();
            Assert.False(project.IsDirty);
        }
    }
}
