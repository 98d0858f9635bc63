using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Editors;
using App.Forms.Editors;
using App.Forms.Options;
using FieldEditors;
using GarbeNo.PDFMergician.Core;
using Xunit;
using Barcode128 = GarbeNo.PDFMergician.Core.Barcode128;
using TextBox = GarbeNo.PDFMergician.Core.TextBox;

namespace Tests
{
    /// <summary>
    /// A field changed through the editor its definition in the field registry gives, as the
    /// Fields view shows it while editing: the change is in the project, kept by Save and reopen,
    /// and taken back by Undo.
    /// </summary>
    public class FieldEditorTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "FieldEditorTests" + Guid.NewGuid().ToString("N"));
        private readonly Form host = new Form();

        public FieldEditorTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The registry keeps each editor for later use, so the form lets go of it first.
            host.Controls.Clear();
            host.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A project whose output document has one page holding the field.
        /// </summary>
        private static Project MakeProject(Field field)
        {
            Project project = ProjectCommands.CreateProject("Editors");
            Page page = new Page("template.pdf");
            ProjectCommands.GetOutputDocument(project).Children.Add(page);
            field.AddWidget(72, 700);
            page.Children.Add(field);
            project.StartHistory();
            return project;
        }

        private static Page FirstPage(Project project)
        {
            return (Page)ProjectCommands.GetOutputDocument(project).Children[0];
        }

        /// <summary>
        /// The editor the node's definition in the field registry gives, showing the node in
        /// editing mode as the Fields view does.
        /// </summary>
        private MergeNodeControl ShowEditor(MergeNode node)
        {
            FieldRegistry.FieldDefinitionBase definition = FieldRegistry.GetDefinition(node);
            if (definition.Descriptor.IsDisposed)
            {
                // A view another test closed took the shared editor with it.
                definition.ResetDescriptor();
            }
            MergeNodeControl editor = definition.Descriptor;
            editor.Node = node;
            editor.ReadOnly = false;
            editor.Dock = DockStyle.Top;
            host.Controls.Add(editor);
            host.Show();
            return editor;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The first control of the type, for controls whose names the code hides.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private Project SaveAndReopen(Project project)
        {
            string path = Path.Combine(folder, "editors.xml");
            project.SaveAs(path);
            return Project.Load(path);
        }

        [Fact]
        public void TextBoxNameValueAndAlignmentChangeThroughItsEditor()
        {
            TextBox textBox = new TextBox("Name");
            Project project = MakeProject(textBox);
            string before = textBox.Text.Text;
            MergeNodeControl editor = ShowEditor(textBox);

            CaptionEditor name = Find<CaptionEditor>(editor, "m_captionEditor");
            Assert.Equal("Name", name.Text);
            name.Text = "Customer";
            Assert.True(name.Close());
            CaptionEditor value = Find<CaptionEditor>(editor, "valueText");
            value.Text = "{Data:Customer}";
            Assert.True(value.Close());
            Find<System.Windows.Forms.ComboBox>(editor, "alignmentList").SelectedIndex = 1;

            Assert.Equal("Customer", textBox.Name);
            Assert.Equal("{Data:Customer}", textBox.Text.Text);
            TextBox saved = (TextBox)FirstPage(SaveAndReopen(project)).Children[0];
            Assert.Equal("Customer", saved.Name);
            Assert.Equal("{Data:Customer}", saved.Text.Text);
            Assert.Equal(GarbeNo.PDFMergician.Core.HorizontalAlignment.Center, saved.Widgets[0].Alignment);

            ProjectCommands.Undo(project);
            Assert.Equal(GarbeNo.PDFMergician.Core.HorizontalAlignment.Left, ((TextBox)FirstPage(project).Children[0]).Widgets[0].Alignment);
            ProjectCommands.Undo(project);
            Assert.Equal("Customer", ((TextBox)FirstPage(project).Children[0]).Name);
            Assert.Equal(before, ((TextBox)FirstPage(project).Children[0]).Text.Text);
            ProjectCommands.Undo(project);
            Assert.Equal("Name", FirstPage(project).Children[0].Name);
        }

        [Fact]
        public void NameOfASiblingIsRefused()
        {
            TextBox first = new TextBox("First");
            Project project = MakeProject(first);
            FirstPage(project).Children.Add(new TextBox("Second"));
            MergeNodeControl editor = ShowEditor(first);

            CaptionEditor name = Find<CaptionEditor>(editor, "m_captionEditor");
            name.Text = "Second";

            Assert.False(name.Close());
            Assert.Equal("First", first.Name);
            Assert.Equal("First", name.Text);
        }

        [Fact]
        public void BarcodeTextLocationAndBorderColourChangeThroughItsEditor()
        {
            Barcode128 barcode = new Barcode128("Code");
            Project project = MakeProject(barcode);
            MergeNodeControl editor = ShowEditor(barcode);

            System.Windows.Forms.ComboBox location = Find<System.Windows.Forms.ComboBox>(editor, "textLocationCombo");
            location.SelectedIndex = 1;
            Find<BorderCheckBox>(editor).Checked = true;
            Find<ColorPicker>(editor).PickColor(new TallComponents.PDF.Colors.RgbColor(0, 0, 255));

            Assert.Equal(TextLocation.Bottom, barcode.TextLocation);
            Assert.Equal(255, ((TallComponents.PDF.Colors.RgbColor)barcode.Widgets[0].BorderColor).B);
            Barcode128 saved = (Barcode128)FirstPage(SaveAndReopen(project)).Children[0];
            Assert.Equal(TextLocation.Bottom, saved.TextLocation);
            Assert.Equal(255, ((TallComponents.PDF.Colors.RgbColor)saved.Widgets[0].BorderColor).B);
            ProjectCommands.Undo(project);
            ProjectCommands.Undo(project);
            ProjectCommands.Undo(project);
            Assert.Equal(TextLocation.None, ((Barcode128)FirstPage(project).Children[0]).TextLocation);

            // Showing a barcode keeps its border width, whatever the border box showed before.
            Find<BorderCheckBox>(editor).Checked = false;
            Barcode128 framed = new Barcode128("Framed");
            framed.AddWidget(72, 600);
            framed.Widgets[0].BorderWidth = 3;
            FirstPage(project).Children.Add(framed);
            ShowEditor(framed);
            Assert.Equal(3d, framed.Widgets[0].BorderWidth);
        }

        [Fact]
        public void ChannelEditedInTheCmykPanelIsTheColourPicked()
        {
            using (ColorPickerDialog dialog = new ColorPickerDialog())
            {
                dialog.SetSelectedColor(new TallComponents.PDF.Colors.CmykColor(0, 0, 0, 0));
                dialog.Show();

                Find<ChannelPanel>(dialog).FirstValue = 255;

                TallComponents.PDF.Colors.CmykColor picked = (TallComponents.PDF.Colors.CmykColor)dialog.GetSelectedColor();
                Assert.Equal(255, picked.C);
                Assert.Equal(0, picked.K);
            }
        }
    }
}
