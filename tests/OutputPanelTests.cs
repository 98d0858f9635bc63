using System;
using System.IO;
using App.Controls;
using App.Exporting.Controls;
using App.Exporting.Panels;
using App.Forms.Editors;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;
using Xunit;
using BindingFlags = System.Reflection.BindingFlags;
using ComboBox = System.Windows.Forms.ComboBox;

namespace Tests
{
    public class OutputPanelTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public OutputPanelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Type(CaptionEditor editor, string text)
        {
            editor.Text = text;
            Assert.True(editor.Close());
        }

        /// <summary>
        /// The output document's editor: disk export with a folder and a file-name expression,
        /// document information and a password, all kept when the project is saved and reopened.
        /// </summary>
        [Fact]
        public void DiskOutputInfoAndPasswordAreKeptAfterSaveAndReopen()
        {
            Project project = ProjectCommands.CreateProject("Output");
            OutputDocument document = ProjectCommands.GetOutputDocument(project);
            ExporterPanel panel = new ExporterPanel();
            panel.Node = document;
            ComboBox exporters = Field<ComboBox>(Field<ExporterPicker>(panel, "exporterPicker"), "exporterComboBox");
            exporters.SelectedIndex = 0;
            DiskExporter exporter = Assert.IsType<DiskExporter>(document.Exporter);

            DiskExportPanel disk = Field<DiskExportPanel>(Field<ExporterHolder>(panel, "exporterHolder"), "panel");
            Type(Field<CaptionEditor>(disk, "folderEditor"), folder);
            ChoicePicker fileName = Field<ChoicePicker>(disk, "fileNamePicker");
            fileName.Text = "letter {Data:Name}.pdf";
            fileName.Commit();
            ExportInfoPanel info = Field<ExportInfoPanel>(panel, "infoPanel");
            Type(Field<CaptionEditor>(info, "titleEditor"), "Letters");
            Type(Field<CaptionEditor>(info, "authorEditor"), "Office");
            SecurityOptionsPanel security = Field<SecurityOptionsPanel>(panel, "securityPanel");
            Field<System.Windows.Forms.CheckBox>(security, "securityCheckBox").Checked = true;
            Type(Field<CaptionEditor>(security, "userPasswordEditor"), "secret");

            string path = Path.Combine(folder, "output.xml");
            project.SaveAs(path);
            OutputDocument reopened = ProjectCommands.GetOutputDocument(Project.Load(path));
            DiskExporter kept = Assert.IsType<DiskExporter>(reopened.Exporter);
            Assert.Equal(folder, kept.Folder.Text);
            Assert.Equal("letter {Data:Name}.pdf", kept.File.Text);
            Assert.Equal("Letters", reopened.Title.Text);
            Assert.Equal("Office", reopened.Author.Text);
            Assert.Equal(SecurityMode.Aes, reopened.Security.SecurityMode);
            Assert.Equal("secret", reopened.Security.UserPassword.Text);
        }
        /// <summary>
        /// The output document's context menu: Export, then a format, sets the document's
        /// exporter to that format and refreshes the document's editor.
        /// </summary>
        [Fact]
        public void ExportMenuSetsTheDocumentsFormat()
        {
            Project project = ProjectCommands.CreateProject("Menu");
            OutputDocument document = ProjectCommands.GetOutputDocument(project);
            PopupMenuItem popup = new PopupMenuItem();
            RecordingContext context = new RecordingContext();
            FieldRegistry.GetDefinition(document).AddControls(new CommandMenu(popup), context, document);

            Find(popup, "PrintExporter").PerformClick();

            Assert.IsType<PrintExporter>(document.Exporter);
            Assert.Same(document, context.Updated);
        }

        private static System.Windows.Forms.ToolStripItem Find(System.Windows.Forms.ToolStripDropDownItem owner, string name)
        {
            foreach (System.Windows.Forms.ToolStripItem item in owner.DropDownItems)
            {
                if (item.Name == name)
                {
                    return item;
                }
                System.Windows.Forms.ToolStripDropDownItem parent = item as System.Windows.Forms.ToolStripDropDownItem;
                System.Windows.Forms.ToolStripItem found = parent == null ? null : Find(parent, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private sealed class RecordingContext : TMergeContext
        {
            internal MergeNode Updated;

            public override void EditField(Field field)
            {
            }

            public override void UpdateEditor(MergeNode node)
            {
                Updated = node;
            }
        }
    }
}
