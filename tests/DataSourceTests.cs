using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;
using Xunit;

namespace Tests
{
    public class DataSourceTests
    {
        /// <summary>The folder tests/data/datasources, found upwards from the test assembly.</summary>
        private static string DataFile(string name)
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "data", "datasources", name)))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "data", "datasources", name);
        }

        /// <summary>The Access file ships gzipped (an example database of the npm package node-adodb, MIT).</summary>
        private static string AccessFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            using (Stream packed = new GZipStream(File.OpenRead(DataFile("users.mdb.gz")), CompressionMode.Decompress))
            using (Stream file = File.Create(path))
            {
                packed.CopyTo(file);
            }
            return path;
        }

        private static string FieldNames(IBindableDataSource source)
        {
            List<string> names = new List<string>();
            foreach (FieldInfo field in source.Fields)
            {
                names.Add(field.Name);
            }
            return string.Join(",", names);
        }

        /// <summary>Runs the data node's records as the project's run does, evaluating a field expression on each.</summary>
        private static string Records(DataSource source, string expression)
        {
            Data data = MergeNode.Create<Data>();
            data.DataSource = source;
            ComplexTextExpression text = new ComplexTextExpression(data, expression);
            List<string> values = new List<string>();
            Assert.True(data.BeginMerge());
            try
            {
                while (data.MoveNext())
                {
                    values.Add(text.Evaluate());
                }
            }
            finally
            {
                data.EndMerge();
            }
            return string.Join("|", values);
        }

        [Fact]
        public void CsvFileIsListedAndReadByTableAndBySql()
        {
            DataSource source = DataSource.CreateFromDataFile(DataFile("people.csv"));
            Assert.IsType<CSVDataSource>(source);
            Assert.Equal(new[] { "people.csv" }, source.GetTables());
            Assert.Equal("Name,City,Age", FieldNames(source));
            Assert.Equal("Anna/Berlin|Ben \"B\"/Hamburg|Carla/Munich, Bavaria", Records(source, "{Data:Name}/{Data:City}"));

            source.QueryMethod = QueryMethod.SQL;
            source.Command.Text = "SELECT Name, Age FROM [people.csv] WHERE Age > '30' ORDER BY Name DESC";
            Assert.Equal("Name,Age", FieldNames(source));
            Assert.Equal("Carla 41|Anna 34", Records(source, "{Data:Name} {Data:Age}"));
        }

        [Fact]
        public void CsvFileWithoutHeaderNamesItsFields()
        {
            CSVDataSource source = (CSVDataSource)DataSource.CreateFromDataFile(DataFile("people.csv"));
            source.Header = false;
            Assert.Equal("F1,F2,F3", FieldNames(source));
            Assert.Equal("Name|Anna|Ben \"B\"|Carla", Records(source, "{Data:F1}"));
        }

        [Fact]
        public void CsvFileWithAMissingColumnFails()
        {
            DataSourceException error = Assert.Throws<DataSourceException>(
                () => DataSource.CreateFromDataFile(DataFile("missing-column.csv")));
            Assert.Contains("Line 3", error.Message);
        }

        [Fact]
        public void ExcelFileIsListedAndReadByTableAndBySql()
        {
            DataSource source = DataSource.CreateFromDataFile(DataFile("people.xlsx"));
            Assert.IsType<XLSDataSource>(source);
            Assert.Equal(new[] { "People", "Orders" }, source.GetTables());
            Assert.Equal("Product,Price", FieldNames(new XLSDataSource { FileName = DataFile("people.xlsx"), Table = "Orders" }));
            Assert.Equal("Name,City,Age", FieldNames(source));
            Assert.Equal("Anna 34|Ben 27|Carla 41", Records(source, "{Data:Name} {Data:Age}"));

            source.QueryMethod = QueryMethod.SQL;
            source.Command.Text = "SELECT City FROM People WHERE Age < 40";
            Assert.Equal("Berlin|Hamburg", Records(source, "{Data:City}"));
        }

        [Fact]
        public void AccessFileIsListedAndReadByTableAndBySql()
        {
            string path = AccessFile();
            try
            {
                DataSource source = DataSource.CreateFromDataFile(path);
                Assert.IsType<MDBDataSource>(source);
                Assert.Equal(new[] { "Users" }, source.GetTables());
                Assert.Equal("UserId,UserName,UserSex,UserBirthday,UserMarried", FieldNames(source));
                Assert.Equal("1 Nuintun|2 Angela|3 张三", Records(source, "{Data:UserId} {Data:UserName}"));

                source.QueryMethod = QueryMethod.SQL;
                source.Command.Text = "SELECT UserName FROM Users WHERE UserId > 1";
                Assert.Equal("UserName", FieldNames(source));
                Assert.Equal("Angela|张三", Records(source, "{Data:UserName}"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DataNodeKeepsItsSourceInTheProjectXml()
        {
            Data data = MergeNode.Create<Data>();
            CSVDataSource source = (CSVDataSource)DataSource.CreateFromDataFile(DataFile("people.csv"));
            source.Header = false;
            source.QueryMethod = QueryMethod.SQL;
            source.Command.Text = "SELECT F2 FROM [people.csv] WHERE F3 = '27'";
            data.DataSource = source;

            Data loaded = (Data)MergeNode.CreateFromXmlString(data.GetXmlString());
            CSVDataSource copy = Assert.IsType<CSVDataSource>(loaded.DataSource);
            Assert.Equal(source.FileName, copy.FileName);
            Assert.False(copy.Header);
            Assert.Equal(QueryMethod.SQL, copy.QueryMethod);
            Assert.Equal("Hamburg", Records(copy, "{Data:F2}"));
        }
    }
}
