using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarbeNo.PDFMergician.Core;
using iTextSharp.text.pdf;
using Barcode = GarbeNo.PDFMergician.Core.Barcode;
using Barcode128 = GarbeNo.PDFMergician.Core.Barcode128;
using Xunit;
using PdfDocument = TallComponents.PDF.Document;
using PdfPage = TallComponents.PDF.Page;

namespace Tests
{
    /// <summary>
    /// Field nodes merged onto a one-page template: a text field and a check box fill the
    /// template's fields of their names, a Code 128 barcode draws at its own widget.
    /// </summary>
    public class FieldTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "FieldTests" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();

        public FieldTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A Letter page with a text field "Name" and a check box "Agree".
        /// </summary>
        private string MakeTemplate()
        {
            PdfDocument document = new PdfDocument();
            PdfPage page = new PdfPage(TallComponents.PDF.PageSize.Letter);
            document.Pages.Add(page);
            AddField(page, new TallComponents.PDF.Forms.Fields.TextField("Name"), new TallComponents.PDF.Annotations.Widgets.Widget(), 72, 700, 200, 20);
            AddField(page, new TallComponents.PDF.Forms.Fields.CheckBoxField("Agree"), new TallComponents.PDF.Annotations.Widgets.CheckBoxWidget(), 72, 650, 20, 20);
            string path = Path.Combine(folder, "template.pdf");
            using (FileStream stream = File.Create(path))
            {
                document.Write(stream);
            }
            return path;
        }

        private static void AddField(PdfPage page, TallComponents.PDF.Forms.Fields.Field field, TallComponents.PDF.Annotations.Widgets.Widget widget, double left, double bottom, double width, double height)
        {
            widget.Left = left;
            widget.Bottom = bottom;
            widget.Width = width;
            widget.Height = height;
            field.Widgets.Add(widget);
            page.Widgets.Add(widget);
        }

        /// <summary>
        /// Merges the project's one record and reads back the written PDF.
        /// </summary>
        private string Merge(bool flattenText)
        {
            TextBox name = new TextBox("Name");
            name.Text.Text = "Alice";
            name.Flatten = flattenText;
            name.ReadOnlyMode = ReadOnlyMode.ReadOnly;

            CheckBox agree = new CheckBox("Agree");
            agree.BooleanExpression.Text = "true";

            return Merge("out.pdf", name, agree, AddBarcode(new Barcode128("Code"), "ABC123", 500));
        }

        /// <summary>
        /// Merges one record of a page on the template with the fields into the file.
        /// </summary>
        private string Merge(string file, params MergeNode[] fields)
        {
            Project project = ProjectCommands.CreateProject("Fields");
            project.Message += (sender, e) => messages.Add(e.Message.Severity + ": " + e.Message.Text);
            OutputDocument output = ProjectCommands.GetOutputDocument(project);
            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = folder;
            exporter.File.Text = file;
            exporter.OverwriteExistingFiles = true;
            output.Exporter = exporter;

            Page page = new Page(MakeTemplate());
            output.Children.Add(page);
            foreach (MergeNode field in fields)
            {
                page.Children.Add(field);
            }

            project.Merge();
            string path = Path.Combine(folder, file);
            Assert.True(File.Exists(path), string.Join("\n", messages));
            return path;
        }

        /// <summary>
        /// The barcode with the data and a widget of 200 by 50 points at 72, bottom.
        /// </summary>
        private static Barcode AddBarcode(Barcode barcode, string data, double bottom)
        {
            barcode.Data.Text = data;
            Widget widget = barcode.AddWidget(72, (float)bottom);
            widget.Width = 200;
            widget.Height = 50;
            return barcode;
        }

        [Fact]
        public void FillsTextCheckBoxAndBarcode()
        {
            string path = Merge(false);

            PdfDocument result;
            using (FileStream stream = File.OpenRead(path))
            {
                result = new PdfDocument(stream);
            }
            Assert.Equal("Alice", ((TallComponents.PDF.Forms.Fields.ValueField)result.Fields["Name"]).Value);
            Assert.True(result.Fields["Name"].ReadOnly);
            TallComponents.PDF.Forms.Fields.CheckBoxField agree = (TallComponents.PDF.Forms.Fields.CheckBoxField)result.Fields["Agree"];
            Assert.Equal(TallComponents.PDF.Forms.Fields.CheckState.On, agree.CheckBoxValue);

            // The bars drawn on the page are those of Code 128 for the data, scaled into the widget.
            Assert.Equal(ExpectedBars("ABC123"), ReadBars(ReadShapes(path, null), 72, 500, 200, 50));
        }

        /// <summary>
        /// Barcode text on the left or the right stands beside the bars, centred in the box's
        /// height, and the bars keep their pattern in the width that is left; text on top stays
        /// above the bars.
        /// </summary>
        [Fact]
        public void BarcodeTextLeftOrRightStandsBesideTheBars()
        {
            Barcode left = AddBarcode(new Barcode128("Left"), "ABC123", 500);
            left.TextLocation = TextLocation.Left;
            Barcode right = AddBarcode(new Barcode128("Right"), "ABC123", 400);
            right.TextLocation = TextLocation.Right;
            Barcode top = AddBarcode(new Barcode128("Top"), "ABC123", 300);
            top.TextLocation = TextLocation.Top;
            string path = Merge("beside.pdf", left, right, top);

            List<double[]> texts = new List<double[]>();
            List<double[]> shapes = ReadShapes(path, texts);
            foreach (Barcode barcode in new[] { left, right, top })
            {
                double bottom = barcode.Widgets[0].Y;
                double[] text = Assert.Single(texts, t => t[1] > bottom && t[1] < bottom + 50.5);
                List<double[]> bars = BarsIn(shapes, bottom);
                if (barcode == top)
                {
                    Assert.Equal(bottom + 50, text[1], 1);
                    Assert.Equal(72, bars.Min(b => b[0]), 1);
                }
                else
                {
                    Assert.InRange(text[1] - bottom, 25, 35);
                    Assert.True(barcode == left ? text[0] < 72.5 && bars.Min(b => b[0]) > 82 : text[0] > bars.Max(b => b[0] + b[1]));
                }
                Assert.Equal(ExpectedBars("ABC123"), ReadBars(bars, 72, bottom, 200, 50));
            }
        }

        /// <summary>
        /// A OneCode barcode draws the 65 bars of its tracking and routing code; one whose code
        /// cannot be encoded is logged as a warning against its name, and the document is made.
        /// </summary>
        [Fact]
        public void OneCodeDrawsItsBarsAndWarnsOfCodesItCannotEncode()
        {
            Barcode code = AddBarcode(new BarcodeOneCode("Mail"), "0123456709498765432101234567891", 500);
            Barcode shortCode = AddBarcode(new BarcodeOneCode("Short"), "01234", 400);
            string path = Merge("onecode.pdf", code, shortCode);

            List<double[]> shapes = ReadShapes(path, null);
            List<double[]> bars = BarsIn(shapes, 500);
            // Full, ascender, descender or tracker by where each bar starts and ends in the box.
            string pattern = string.Concat(bars.Select(b => b[2] < 510 ? (b[2] + b[3] > 540 ? 'F' : 'D') : (b[2] + b[3] > 540 ? 'A' : 'T')));
            Assert.Equal("AADTFFDFTDADTAADAATFDTDDAAADDTDTTDAFADADDDTFFFDDTTTADFAAADFTDAADA", pattern);
            Assert.Contains("Warning: The data of barcode field Short cannot be drawn as this barcode type.", messages);
            Assert.Empty(BarsIn(shapes, 400));
        }

        [Fact]
        public void FlattenedTextLeavesItsTextAndNoField()
        {
            string path = Merge(true);

            PdfDocument result;
            using (FileStream stream = File.OpenRead(path))
            {
                result = new PdfDocument(stream);
            }
            Assert.False(result.Fields.Contains("Name"));
            Assert.True(result.Fields.Contains("Agree"));
            // The text is shown on the page itself.
            PdfReader reader = new PdfReader(path);
            string content = System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1));
            Assert.Matches(@"\(Alice\)\s*Tj", content);
        }

        /// <summary>
        /// A combo box picks an option of the template's list; a radio group with widgets of its
        /// own turns on the widget of its option.
        /// </summary>
        [Fact]
        public void OptionsFieldsSetTheirChoice()
        {
            PdfDocument template = new PdfDocument();
            PdfPage templatePage = new PdfPage(TallComponents.PDF.PageSize.Letter);
            template.Pages.Add(templatePage);
            TallComponents.PDF.Forms.Fields.DropDownListField list = new TallComponents.PDF.Forms.Fields.DropDownListField("Color");
            list.Options.Add(new TallComponents.PDF.Forms.Fields.ListOption("r", "Red"));
            list.Options.Add(new TallComponents.PDF.Forms.Fields.ListOption("g", "Green"));
            AddField(templatePage, list, new TallComponents.PDF.Annotations.Widgets.Widget(), 72, 700, 100, 20);
            string templatePath = Path.Combine(folder, "options.pdf");
            using (FileStream stream = File.Create(templatePath))
            {
                template.Write(stream);
            }

            Project project = ProjectCommands.CreateProject("Options");
            project.Message += (sender, e) => messages.Add(e.Message.Severity + ": " + e.Message.Text);
            OutputDocument output = ProjectCommands.GetOutputDocument(project);
            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = folder;
            exporter.File.Text = "options-out.pdf";
            output.Exporter = exporter;
            Page page = new Page(templatePath);
            output.Children.Add(page);

            ComboBox color = new ComboBox("Color");
            color.OptionExpression.Text = "g";
            page.Children.Add(color);

            RadioButton choice = new RadioButton("Choice");
            choice.Children.Add(new Option("A"));
            choice.Children.Add(new Option("B"));
            choice.OptionExpression.Text = "B";
            choice.AddWidget(72, 600);
            choice.AddWidget(100, 600);
            page.Children.Add(choice);

            project.Merge();

            PdfDocument result;
            using (FileStream stream = File.OpenRead(Path.Combine(folder, "options-out.pdf")))
            {
                result = new PdfDocument(stream);
            }
            Assert.Equal("g", ((TallComponents.PDF.Forms.Fields.ValueField)result.Fields["Color"]).Value);
            TallComponents.PDF.Forms.Fields.RadioButtonField radio = (TallComponents.PDF.Forms.Fields.RadioButtonField)result.Fields["Choice"];
            Assert.Equal("B", radio.Value);
            Assert.Equal(new[] { "A", "B" }, radio.Widgets.Select(w => w.OnValue).ToArray());
        }

        /// <summary>
        /// A signature field with a widget of its own signs the document with the PKCS#12
        /// certificate its expression names.
        /// </summary>
        [Fact]
        public void SignatureSignsWithItsCertificate()
        {
            string certificate = MakeCertificate("secret");
            Signature signature = new Signature("Approval");
            signature.Sign.Text = "true";
            signature.KeyStore.Text = certificate;
            signature.KeyStorePassword.Text = "secret";
            signature.Reason.Text = "Approved";
            signature.AddWidget(72, 400);

            string path = Merge("signed.pdf", signature);
            AcroFields fields = new PdfReader(path).AcroFields;
            Assert.Equal(new[] { "Approval" }, fields.GetSignatureNames().Cast<string>().ToArray());
            PdfPkcs7 pkcs7 = fields.VerifySignature("Approval");
            Assert.True(pkcs7.Verify());
            Assert.Equal("Approved", pkcs7.Reason);
        }

        /// <summary>
        /// A self-signed certificate with its RSA key in a PKCS#12 file.
        /// </summary>
        private string MakeCertificate(string password)
        {
            Org.BouncyCastle.Security.SecureRandom random = new Org.BouncyCastle.Security.SecureRandom();
            Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator keys = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
            keys.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(random, 2048));
            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            Org.BouncyCastle.X509.X509V3CertificateGenerator generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            Org.BouncyCastle.Asn1.X509.X509Name name = new Org.BouncyCastle.Asn1.X509.X509Name("CN=Field Tests");
            generator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(System.DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(System.DateTime.UtcNow.AddDays(1));
            generator.SetPublicKey(pair.Public);
            Org.BouncyCastle.X509.X509Certificate certificate = generator.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));
            Org.BouncyCastle.Pkcs.Pkcs12Store store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("signer", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(pair.Private), new[] { new Org.BouncyCastle.Pkcs.X509CertificateEntry(certificate) });
            string path = Path.Combine(folder, "signer.pfx");
            using (FileStream stream = File.Create(path))
            {
                store.Save(stream, password.ToCharArray(), random);
            }
            return path;
        }

        /// <summary>
        /// The auto-bind service suggests the data column of an unbound field's name, and applying
        /// the suggestion binds the field.
        /// </summary>
        [Fact]
        public void AutoBindSuggestsTheColumnOfTheFieldsName()
        {
            string csv = Path.Combine(folder, "people.csv");
            File.WriteAllText(csv, "Name,City\nAnna,Berlin\n");
            Project project = ProjectCommands.CreateProject("Bind");
            ProjectCommands.GetData(project).DataSource = DataSource.CreateFromDataFile(csv);
            Page page = new Page(MakeTemplate());
            ProjectCommands.GetOutputDocument(project).Children.Add(page);
            TextBox city = new TextBox("City");
            page.Children.Add(city);
            TextBox bound = new TextBox("Name");
            bound.Text.Text = "Bob";
            page.Children.Add(bound);

            BindingSuggestion[] suggestions = null;
            using (System.Threading.ManualResetEvent found = new System.Threading.ManualResetEvent(false))
            {
                AutoBindService service = new AutoBindService();
                service.BindingsFound += (sender, e) =>
                {
                    suggestions = e.Suggestions;
                    found.Set();
                };
                service.Project = project;
                service.Refresh();
                Assert.True(found.WaitOne(10000));
            }

            BindingSuggestion suggestion = Assert.Single(suggestions);
            Assert.Same(city, suggestion.Field);
            suggestion.Apply();
            Assert.Equal("{" + ProjectCommands.GetData(project).Name + ":City}", city.Text.Text);
        }

        /// <summary>
        /// A field with no template field and no widgets is logged as an error against itself, and
        /// the document is still made.
        /// </summary>
        [Fact]
        public void FieldWithNowhereToGoIsLoggedAndTheDocumentMade()
        {
            Project project = ProjectCommands.CreateProject("Lost");
            List<Message> logged = new List<Message>();
            project.Message += (sender, e) => logged.Add(e.Message);
            OutputDocument output = ProjectCommands.GetOutputDocument(project);
            DiskExporter exporter = new DiskExporter();
            exporter.Folder.Text = folder;
            exporter.File.Text = "lost.pdf";
            output.Exporter = exporter;
            Page page = new Page(MakeTemplate());
            output.Children.Add(page);
            CheckBox lost = new CheckBox("Lost");
            lost.BooleanExpression.Text = "true";
            page.Children.Add(lost);

            project.Merge();

            Message error = Assert.Single(logged, m => m.Severity == Severity.Error);
            Assert.Same(lost, error.MergeNode);
            Assert.True(File.Exists(Path.Combine(folder, "lost.pdf")));
        }

        [Fact]
        public void FieldsWithWidgetsSaveAndLoad()
        {
            Page page = new Page("template.pdf");
            TextBox name = new TextBox("Name");
            name.Text.Text = "Alice";
            name.Flatten = true;
            name.ReadOnlyMode = ReadOnlyMode.ReadOnly;
            Widget widget = name.AddWidget(10, 20);
            widget.BorderWidth = 1;
            widget.BorderColor = new TallComponents.PDF.Colors.RgbColor(255, 0, 0);
            page.Children.Add(name);
            Barcode128 code = new Barcode128("Code");
            code.Data.Text = "ABC";
            code.AddWidget(30, 40);
            page.Children.Add(code);

            Page copy = (Page)MergeNode.CreateFromXmlString(page.GetXmlString());

            TextBox loaded = (TextBox)copy.Children[0];
            Assert.Equal("Alice", loaded.Text.Text);
            Assert.True(loaded.Flatten);
            Assert.Equal(ReadOnlyMode.ReadOnly, loaded.ReadOnlyMode);
            Assert.IsType<TextBoxWidget>(loaded.Widgets[0]);
            Assert.Equal(new[] { 10f, 20f, 100f, 20f }, new[] { loaded.Widgets[0].X, loaded.Widgets[0].Y, loaded.Widgets[0].Width, loaded.Widgets[0].Height });
            Assert.Equal(255, ((TallComponents.PDF.Colors.RgbColor)loaded.Widgets[0].BorderColor).R);
            Barcode128 loadedCode = (Barcode128)copy.Children[1];
            Assert.Equal("ABC", loadedCode.Data.Text);
            Assert.IsType<Barcode128Widget>(loadedCode.Widgets[0]);
        }

        /// <summary>
        /// The widths of Code 128's bars and spaces for the text, in modules.
        /// </summary>
        private static List<int> ExpectedBars(string text)
        {
            byte[] bars = iTextSharp.text.pdf.Barcode128.GetBarsCode128Raw(iTextSharp.text.pdf.Barcode128.GetRawText(text, false));
            // The raw array may end in unused zero widths.
            return bars.Select(b => (int)b).Reverse().SkipWhile(b => b == 0).Reverse().ToList();
        }

        /// <summary>
        /// The filled rectangles of the first page (left, width, bottom, height), and where each
        /// text is shown (left, top of its line) when texts is given.
        /// </summary>
        private static List<double[]> ReadShapes(string path, List<double[]> texts)
        {
            PdfReader reader = new PdfReader(path);
            List<double[]> shapes = new List<double[]>();
            PdfDictionary page = reader.GetPageN(1);
            ReadContent(reader.GetPageContent(1), page.GetAsDict(PdfName.Resources), new[] { 1d, 0d, 0d, 1d, 0d, 0d }, shapes, texts ?? new List<double[]>());
            return shapes;
        }

        /// <summary>
        /// The narrow filled rectangles (bars) inside a barcode box of 50 points' height at bottom,
        /// left to right.
        /// </summary>
        private static List<double[]> BarsIn(List<double[]> shapes, double bottom)
        {
            return shapes.Where(b => b[2] >= bottom - 0.5 && b[2] + b[3] <= bottom + 50.5 && b[1] < 10).OrderBy(b => b[0]).ToList();
        }

        /// <summary>
        /// Turns the filled rectangles in the box into bar and space widths in modules (the
        /// narrowest bar is one module).
        /// </summary>
        private static List<int> ReadBars(List<double[]> shapes, double left, double bottom, double width, double height)
        {
            List<double[]> bars = shapes.Where(b => b[1] > 0 && b[0] >= left - 0.5 && b[0] + b[1] <= left + width + 0.5
                && b[2] >= bottom - 0.5 && b[2] + b[3] <= bottom + height + 0.5).OrderBy(b => b[0]).ToList();
            Assert.NotEmpty(bars);
            double module = bars.Min(b => b[1]);
            List<int> widths = new List<int>();
            for (int i = 0; i < bars.Count; i++)
            {
                if (i > 0)
                {
                    widths.Add((int)Math.Round((bars[i][0] - bars[i - 1][0] - bars[i - 1][1]) / module));
                }
                widths.Add((int)Math.Round(bars[i][1] / module));
            }
            return widths;
        }

        /// <summary>
        /// Follows q/Q/cm and form XObjects (Do) and notes each filled rectangle (re ... f) as its
        /// left edge, width, bottom and height on the page, and each text shown (Tj) as the origin
        /// its drawing was moved to; the drawing is only scaled and moved.
        /// </summary>
        private static void ReadContent(byte[] content, PdfDictionary resources, double[] start, List<double[]> bars, List<double[]> texts)
        {
            PdfContentParser parser = new PdfContentParser(new PrTokeniser(content));
            List<PdfObject> operands = new List<PdfObject>();
            Stack<double[]> saved = new Stack<double[]>();
            double[] ctm = (double[])start.Clone();
            List<double[]> rects = new List<double[]>();
            while (parser.Parse(operands).Count > 0)
            {
                string op = operands[operands.Count - 1].ToString();
                Func<int, double> n = k => ((PdfNumber)operands[k]).DoubleValue;
                switch (op)
                {
                    case "q":
                        saved.Push((double[])ctm.Clone());
                        break;
                    case "Q":
                        ctm = saved.Pop();
                        break;
                    case "cm":
                        double a = n(0), b = n(1), c = n(2), d = n(3), e = n(4), f = n(5);
                        ctm = new[] { a * ctm[0] + b * ctm[2], a * ctm[1] + b * ctm[3], c * ctm[0] + d * ctm[2], c * ctm[1] + d * ctm[3],
                            e * ctm[0] + f * ctm[2] + ctm[4], e * ctm[1] + f * ctm[3] + ctm[5] };
                        break;
                    case "re":
                        rects.Add(new[] { ctm[0] * n(0) + ctm[4], ctm[0] * n(2), ctm[3] * n(1) + ctm[5], ctm[3] * n(3) });
                        break;
                    case "f":
                    case "F":
                    case "f*":
                        bars.AddRange(rects);
                        rects.Clear();
                        break;
                    case "n":
                    case "S":
                    case "W":
                        rects.Clear();
                        break;
                    case "Tj":
                        texts.Add(new[] { ctm[4], ctm[5] });
                        break;
                    case "Do":
                        PdfDictionary xobjects = resources == null ? null : resources.GetAsDict(PdfName.Xobject);
                        PrStream form = xobjects == null ? null : (PrStream)PdfReader.GetPdfObject(xobjects.Get((PdfName)operands[0]));
                        if (form != null && PdfName.Form.Equals(form.GetAsName(PdfName.Subtype)))
                        {
                            PdfArray matrix = form.GetAsArray(PdfName.Matrix);
                            double[] inner = ctm;
                            if (matrix != null)
                            {
                                double ma = matrix.GetAsNumber(0).DoubleValue, md = matrix.GetAsNumber(3).DoubleValue;
                                inner = new[] { ma * ctm[0], 0d, 0d, md * ctm[3], matrix.GetAsNumber(4).DoubleValue * ctm[0] + ctm[4], matrix.GetAsNumber(5).DoubleValue * ctm[3] + ctm[5] };
                            }
                            ReadContent(PdfReader.GetStreamBytes(form), form.GetAsDict(PdfName.Resources) ?? resources, inner, bars, texts);
                        }
                        break;
                }
            }
        }
    }
}
