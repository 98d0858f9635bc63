using System;
using System.Collections.Generic;
using System.IO;
using BindingFlags = System.Reflection.BindingFlags;
using ComboBox = System.Windows.Forms.ComboBox;
using App.Forms.Editors;
using DataSourceControls;
using GarbeNo.PDFMergician.Core;
using Xunit;

namespace Tests
{
    public class DataSourcePageTests
    {
        private static string DataFile(string name)
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "data", "datasources", name)))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "data", "datasources", name);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string name)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Shows the data node in the editor the designer gives it (FieldRegistry's data field
        /// definition), and gets the data source part of that editor.
        /// </summary>
        private static SourcePageHost Show(Data data)
        {
            FieldEditors.DataFieldEditor editor = new FieldEditors.DataFieldEditor();
            editor.Node = data;
            return Field<SourcePageHost>(editor, "sourceHost");
        }

        private static string Names(IEnumerable<FieldInfo> fields)
        {
            List<string> names = new List<string>();
            foreach (FieldInfo field in fields)
            {
                names.Add(field.Name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// The data node's page for a CSV file (as "Select data source" makes it): the SQL choice
        /// and the query typed into the page become the project's command, and the columns the
        /// page lists are those the query returns.
        /// </summary>
        [Fact]
        public void CsvSourceTakesAnSqlQueryTypedIntoThePage()
        {
            Project project = ProjectCommands.CreateProject("csv");
            Data data = ProjectCommands.GetData(project);
            data.DataSource = DataSource.CreateFromDataFile(DataFile("people.csv"));
            SourcePageHost host = Show(data);
            Assert.IsType<CsvSourceHostPage>(host.Page);
            Assert.Equal(new object[] { "Name", "City", "Age" }, Field<System.Windows.Forms.ListBox>(host, "columnsList").Items.Cast());

            TableSourcePage tablePage = Field<TableSourcePage>(host.Page, "tablePage");
            Field<DevComponents.DotNetBar.Controls.CheckBoxX>(tablePage, "queryRadioButton").Checked = true;
            CaptionEditor queryEditor = Field<CaptionEditor>(tablePage, "queryEditor");
            queryEditor.Text = "SELECT Name FROM [people.csv] WHERE Age > 30";
            Assert.True(queryEditor.Close());

            Assert.Equal(QueryMethod.SQL, data.DataSource.QueryMethod);
            Assert.Equal("SELECT Name FROM [people.csv] WHERE Age > 30", data.DataSource.Command.Text);
            Assert.Equal("Name", Names(data.DataSource.Fields));
            Assert.Equal(new object[] { "Name" }, Field<System.Windows.Forms.ListBox>(host, "columnsList").Items.Cast());
        }

        /// <summary>
        /// An Excel workbook's page lists the workbook's sheets, and the sheet picked becomes the
        /// table the project reads.
        /// </summary>
        [Fact]
        public void ExcelSourceTakesTheSheetPickedInThePage()
        {
            Project project = ProjectCommands.CreateProject("xls");
            Data data = ProjectCommands.GetData(project);
            data.DataSource = DataSource.CreateFromDataFile(DataFile("people.xlsx"));
            SourcePageHost host = Show(data);
            Assert.IsType<XlsSourceHostPage>(host.Page);

            TableSourcePage tablePage = Field<TableSourcePage>(host.Page, "tablePage");
            ComboBox tables = Field<ComboBox>(tablePage, "tableComboBox");
            Call(tablePage, "OnTableDropDown");
            string[] sheets = data.DataSource.GetTables();
            Assert.Equal(sheets.Length, tables.Items.Count);
            tables.SelectedIndex = sheets.Length - 1;
            Call(tablePage, "OnTableSelected");

            Assert.Equal(sheets[sheets.Length - 1], data.DataSource.Table);
            Assert.Equal(Names(data.DataSource.GetFields(sheets[sheets.Length - 1])), Names(data.DataSource.Fields));
        }

        /// <summary>
        /// Picking another kind of source in the page gives the data node an empty source of that
        /// kind and shows that kind's page.
        /// </summary>
        [Fact]
        public void PickingAnotherKindGivesTheNodeANewSource()
        {
            Project project = ProjectCommands.CreateProject("kind");
            Data data = ProjectCommands.GetData(project);
            data.DataSource = DataSource.CreateFromDataFile(DataFile("people.csv"));
            SourcePageHost host = Show(data);
            TypeListControl kinds = Field<TypeListControl>(Field<EditionSelector>(host, "selector"), "typeList");
            System.Windows.Forms.TableLayoutPanel options = (System.Windows.Forms.TableLayoutPanel)typeof(CheckOptionGroup).GetField("layoutPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(kinds);
            ((System.Windows.Forms.CheckBox)options.GetControlFromPosition(0, 0)).Checked = true;

            Assert.IsType<XLSDataSource>(data.DataSource);
            Assert.IsType<XlsSourceHostPage>(host.Page);
            Assert.True(project.IsDirty);
        }
    }

    public class DataSourcePageFileTests
    {
        /// <summary>
        /// A file picked in the page's file editor becomes the source's file, and the source then
        /// reads the new file's table.
        /// </summary>
        [Fact]
        public void FilePickedInThePageBecomesTheSourcesFile()
        {
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(csv, "Street,Zip\nMain,12345\n");
            try
            {
                Project project = ProjectCommands.CreateProject("file");
                Data data = ProjectCommands.GetData(project);
                data.DataSource = new CSVDataSource();
                FieldEditors.DataFieldEditor editor = new FieldEditors.DataFieldEditor();
                editor.Node = data;
                SourcePageHost host = (SourcePageHost)typeof(FieldEditors.DataFieldEditor).GetField("sourceHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                CsvSourcePage page = (CsvSourcePage)typeof(CsvSourceHostPage).GetField("csvPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Page);
                App.Editors.MenuEditorBase fileEditor = (App.Editors.MenuEditorBase)typeof(CsvSourcePage).GetField("fileEditor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                fileEditor.SetItem(csv);
                typeof(CsvSourcePage).GetMethod("OnFileModified", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { fileEditor, EventArgs.Empty });

                CSVDataSource source = Assert.IsType<CSVDataSource>(data.DataSource);
                Assert.Equal(csv, source.FileName);
                Assert.Equal(Path.GetFileName(csv), source.Table);
                Assert.True(source.IsConfigured);
            }
            finally
            {
                File.Delete(csv);
            }
        }
    }

    internal static class ItemsExtensions
    {
        internal static object[] Cast(this System.Windows.Forms.ListBox.ObjectCollection items)
        {
            object[] result = new object[items.Count];
            items.CopyTo(result, 0);
            return result;
        }
    }
}
