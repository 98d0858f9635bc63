// Stand-in for the outside PDF library (writing, security, signatures, actions): the work handed to iTextSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Security;
using TallComponents.PDF.Actions;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.DigitalSignatures;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Security;

namespace TallComponents.PDF
{
    /// <summary>
    /// Writes a document in three passes: the pages (imported content plus overlay shapes), then
    /// the fields, info and encryption, then one signing pass per signature field with a handler.
    /// </summary>
    internal static class DocumentWriter
    {
        internal static byte[] Write(Document document)
        {
            byte[] data = WritePages(document);
            Dictionary<Field, List<KeyValuePair<Widget, int>>> fields = CollectFields(document);
            List<SignatureField> signatures = fields.Keys.OfType<SignatureField>().Where(f => f.SignatureHandler != null && fields[f].Count > 0).ToList();
            MemoryStream output = new MemoryStream();
            PdfReader reader = new PdfReader(data);
            PdfStamper stamper = new PdfStamper(reader, output);
            PasswordSecurity security = document.Security as PasswordSecurity;
            if (security != null && signatures.Count == 0)
            {
                security.Apply(stamper);
            }
            // Set here rather than on the writer's page size, which would turn the drawing space too.
            for (int i = 0; i < document.Pages.Count; i++)
            {
                reader.GetPageN(i + 1).Put(PdfName.Rotate, new PdfNumber((int)document.Pages[i].Orientation * 90));
            }
            foreach (KeyValuePair<Field, List<KeyValuePair<Widget, int>>> entry in fields)
            {
                WriteField(stamper, entry.Key, entry.Value);
            }
            DocumentInfo info = document.DocumentInfo;
            System.util.NullValueDictionary<string, string> more = new System.util.NullValueDictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in new[] { ("Title", info.Title), ("Author", info.Author), ("Subject", info.Subject), ("Keywords", info.Keywords) }
                .Where(e => e.Item2 != null).ToDictionary(e => e.Item1, e => e.Item2))
            {
                more[entry.Key] = entry.Value;
            }
            stamper.MoreInfo = more;
            stamper.Close();
            data = output.ToArray();
            for (int i = 0; i < signatures.Count; i++)
            {
                data = Sign(data, signatures[i], i == 0 ? security : null, i == 0 ? null : security);
            }
            return data;
        }

        private static byte[] WritePages(Document document)
        {
            MemoryStream output = new MemoryStream();
            iTextSharp.text.Document pdf = new iTextSharp.text.Document();
            PdfWriter writer = PdfWriter.GetInstance(pdf, output);
            if (document.Pages.Count == 0)
            {
                document.Pages.Add(new Page(PageSize.Letter));
            }
            foreach (Page page in document.Pages)
            {
                pdf.SetPageSize(page.MediaBox.ToBox());
                writer.SetBoxSize("crop", page.CropBox.ToBox());
                if (!pdf.IsOpen())
                {
                    pdf.Open();
                }
                pdf.NewPage();
                writer.PageEmpty = false;
                if (page.Reader != null)
                {
                    writer.DirectContentUnder.AddTemplate(writer.GetImportedPage(page.Reader, page.Number), 0, 0);
                }
                ((Shapes.Shape)page.Overlay).Draw(writer.DirectContent);
            }
            pdf.Close();
            return output.ToArray();
        }

        /// <summary>
        /// The document's fields and those of the widgets on its pages, one per full name (the
        /// first), each with its widgets on those pages and their page numbers.
        /// </summary>
        private static Dictionary<Field, List<KeyValuePair<Widget, int>>> CollectFields(Document document)
        {
            Dictionary<string, Field> names = new Dictionary<string, Field>();
            Dictionary<Field, List<KeyValuePair<Widget, int>>> fields = new Dictionary<Field, List<KeyValuePair<Widget, int>>>();
            Func<Field, List<KeyValuePair<Widget, int>>> add = field =>
            {
                if (!names.TryGetValue(field.FullName ?? "", out Field first))
                {
                    names[field.FullName ?? ""] = first = field;
                    fields[field] = new List<KeyValuePair<Widget, int>>();
                }
                return fields[first];
            };
            foreach (Field field in document.Fields)
            {
                add(field);
            }
            for (int i = 0; i < document.Pages.Count; i++)
            {
                foreach (Widget widget in document.Pages[i].Widgets.Where(w => w.Field != null))
                {
                    add(widget.Field).Add(new KeyValuePair<Widget, int>(widget, i + 1));
                }
            }
            return fields;
        }

        private static readonly PdfName[] FieldKeys = { PdfName.Ft, PdfName.Ff, PdfName.V, PdfName.Dv, PdfName.Opt, PdfName.Ti, PdfName.I, PdfName.Maxlen };

        private static void WriteField(PdfStamper stamper, Field field, List<KeyValuePair<Widget, int>> widgets)
        {
            PdfWriter writer = stamper.Writer;
            PdfFormField parent = PdfFormField.CreateEmpty(writer);
            parent.FieldName = field.FullName;
            foreach (KeyValuePair<Widget, int> widget in widgets)
            {
                PdfFormField kid = field.CreateWidget(writer, widget.Key);
                foreach (PdfName key in FieldKeys)
                {
                    PdfObject value = kid.Get(key);
                    if (value != null)
                    {
                        parent.Put(key, value);
                        kid.Remove(key);
                    }
                }
                kid.PlaceInPage = widget.Value;
                if (!(field is SignatureField))
                {
                    kid.Flags = (widget.Key.Visible ? 0 : PdfAnnotation.FLAGS_HIDDEN) | (widget.Key.Print ? PdfAnnotation.FLAGS_PRINT : 0);
                }
                parent.AddKid(kid);
            }
            if (field.ReadOnly)
            {
                parent.SetFieldFlags(PdfFormField.FF_READ_ONLY);
            }
            ValueField valueField = field as ValueField;
            if (valueField != null && parent.Get(PdfName.V) == null && valueField.Value != null)
            {
                parent.Put(PdfName.V, new PdfString(valueField.Value, PdfObject.TEXT_UNICODE));
            }
            string script = valueField?.CalculateAction?.JavaScript?.Text;
            if (script != null)
            {
                parent.SetAdditionalActions(PdfName.C, PdfAction.JavaScript(script, writer));
            }
            stamper.AddAnnotation(parent, 1);
        }

        /// <summary>
        /// Signs the field with the certificate of its handler; the first pass also encrypts,
        /// later ones append and open the encrypted file with the owner password.
        /// </summary>
        private static byte[] Sign(byte[] data, SignatureField field, PasswordSecurity encrypt, PasswordSecurity opened)
        {
            PdfReader reader = opened == null ? new PdfReader(data) : new PdfReader(data, Encoding.UTF8.GetBytes(opened.OwnerPassword ?? ""));
            MemoryStream output = new MemoryStream();
            PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, opened != null);
            encrypt?.Apply(stamper);
            X509Certificate2 certificate = ((Pkcs1SignatureHandler)field.SignatureHandler).Store.Certificate;
            Org.BouncyCastle.X509.X509Certificate chain = DotNetUtilities.FromX509Certificate(certificate);
            PdfSignatureAppearance appearance = stamper.SignatureAppearance;
            appearance.SetCrypto(DotNetUtilities.GetKeyPair(certificate.PrivateKey).Private, new[] { chain }, null, PdfSignatureAppearance.WincerSigned);
            appearance.Reason = field.Reason;
            appearance.Location = field.Location;
            appearance.Contact = field.ContactInfo;
            appearance.SetVisibleSignature(field.FullName);
            DisplaySettings settings = (field.Widgets[0] as SignatureWidget)?.SignedAppearance?.DisplaySettings ?? 0;
            bool labels = (settings & DisplaySettings.Labels) != 0;
            StringBuilder text = new StringBuilder();
            Action<DisplaySettings, string, string> line = (item, label, value) =>
            {
                if ((settings & item) != 0 && !string.IsNullOrEmpty(value))
                {
                    text.AppendLine((labels ? label + ": " : "") + value);
                }
            };
            line(DisplaySettings.Name, "Name", certificate.GetNameInfo(X509NameType.SimpleName, false));
            line(DisplaySettings.DistinguishedName, "DN", certificate.Subject);
            line(DisplaySettings.Reason, "Reason", field.Reason);
            line(DisplaySettings.Location, "Location", field.Location);
            line(DisplaySettings.Date, "Date", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss zzz"));
            appearance.Layer2Text = text.ToString();
            stamper.Close();
            return output.ToArray();
        }
    }
}

namespace TallComponents.PDF.Security
{
    public abstract class Security
    {
    }

    /// <summary>
    /// Passwords and permissions, applied with iTextSharp's standard encryption (AES 128 when Strong, else RC4 40).
    /// </summary>
    public class PasswordSecurity : Security
    {
        public string UserPassword { get; set; }

        public string OwnerPassword { get; set; }

        public bool Strong { get; set; }

        public bool Print { get; set; } = true;

        public bool PrintHighQuality { get; set; } = true;

        public bool Change { get; set; } = true;

        public bool CopyExtract { get; set; } = true;

        public bool ExtractAccessibilityContents { get; set; } = true;

        public bool Assembly { get; set; } = true;

        public bool AuthorCommentsFormFields { get; set; } = true;

        public bool FormFillSign { get; set; } = true;

        internal void Apply(PdfStamper stamper)
        {
            int permissions = (Print ? (PrintHighQuality ? PdfWriter.ALLOW_PRINTING : PdfWriter.ALLOW_DEGRADED_PRINTING) : 0)
                | (Change ? PdfWriter.ALLOW_MODIFY_CONTENTS : 0)
                | (CopyExtract ? PdfWriter.ALLOW_COPY : 0)
                | (ExtractAccessibilityContents ? PdfWriter.ALLOW_SCREENREADERS : 0)
                | (Assembly ? PdfWriter.ALLOW_ASSEMBLY : 0)
                | (AuthorCommentsFormFields ? PdfWriter.ALLOW_MODIFY_ANNOTATIONS : 0)
                | (FormFillSign ? PdfWriter.ALLOW_FILL_IN : 0);
            stamper.SetEncryption(Encoding.UTF8.GetBytes(UserPassword ?? ""), string.IsNullOrEmpty(OwnerPassword) ? null : Encoding.UTF8.GetBytes(OwnerPassword),
                permissions, Strong ? PdfWriter.ENCRYPTION_AES_128 : PdfWriter.STANDARD_ENCRYPTION_40);
        }
    }
}

namespace TallComponents.PDF.DigitalSignatures
{
    public abstract class SignatureHandler
    {
    }

    /// <summary>
    /// A certificate with its private key.
    /// </summary>
    public class Pkcs12Store
    {
        public Pkcs12Store(X509Certificate2 certificate)
        {
            Certificate = certificate;
        }

        public X509Certificate2 Certificate { get; }
    }

    public class Pkcs1SignatureHandler : SignatureHandler
    {
        public Pkcs1SignatureHandler(Pkcs12Store store)
        {
            Store = store;
        }

        public Pkcs12Store Store { get; }
    }
}

namespace TallComponents.PDF.Actions
{
    public abstract class Action
    {
    }

    public class JavaScriptAction : Action
    {
        public JavaScriptAction(string script)
        {
            JavaScript = new global::TallComponents.PDF.JavaScript.JavaScript(script);
        }

        public global::TallComponents.PDF.JavaScript.JavaScript JavaScript { get; set; }
    }
}

namespace TallComponents.PDF.JavaScript
{
    public class JavaScript
    {
        public JavaScript(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}

namespace TallComponents.PDF.Layout
{
    /// <summary>
    /// Only imported by the project; this namespace holds nothing it uses.
    /// </summary>
    public static class LayoutNamespace
    {
    }
}
