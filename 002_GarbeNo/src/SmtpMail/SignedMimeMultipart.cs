/*
 * Wraps a MIME part in a multipart whose second part holds a detached CMS signature of the first.
 * The constructor adds the wrapped message and an empty Base64Part. When the message part is
 * written through WriteSignedBody, it is first serialised into memory. Those bytes are signed, and
 * the encoded signature is stored in the Base64Part. The same bytes are then written out, so the
 * signature covers exactly what is sent. Base64Part refuses to write a null body, so the signature
 * part can only be written after the message part.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System;
using App.Strings;

namespace SmtpMail
{
    public class SignedMimeMultipart : MimeMultipart
    {
        private readonly X509Certificate2 _certificate;
        private readonly MimePart _message;
        private readonly Base64Part _text;

        /// <summary>
        /// certificate must contain a private key usable for signing.
        /// </summary>
        public SignedMimeMultipart(X509Certificate2 certificate, MimePart message)
            : base(StringDecoder2.Decode(1622650297))
        {
            _certificate = certificate;
            _message = message;
            _text = new Base64Part();
            Type += StringTable.GetString(1622650301);
            base.AddPart(message);
            base.AddPart(_text);
        }

        /// <summary>
        /// Rejecting further parts keeps the part list at exactly the message and its signature.
        /// </summary>
        public override void AddPart(MimePart part)
        {
            throw new ArgumentException(StringLookup.GetString(1622650296));
        }

        protected override void WriteSignedBody(Stream stream, MimePart part)
        {
            // The object casts force a reference comparison, so only the very instance given to
            // the constructor is signed.
            if ((object)part == (object)this._message)
            {
                MemoryStream signContents = new MemoryStream();
                part.WriteMessage(signContents);

                try
                {
                    byte[] bytesToBeSigned = signContents.ToArray();
                    ContentInfo content = new ContentInfo(bytesToBeSigned);
                    // true makes the signature detached: the signed bytes travel in the first
                    // part, not inside the CMS blob.
                    SignedCms signedCms = new SignedCms(SubjectIdentifierType.IssuerAndSerialNumber, content, true);

                    X509Chain chain = new X509Chain();
                    chain.ChainPolicy = new X509ChainPolicy();
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
                    X509Store x509Store = new X509Store(StoreName.My);
                    x509Store.Open(OpenFlags.ReadOnly);
                    try
                    {
                        // Certificates from the personal store are offered as extra candidates, so
                        // intermediate certificates found there can be placed in the signature.
                        chain.ChainPolicy.ExtraStore.AddRange(x509Store.Certificates);
                        chain.Build(this._certificate);
                        CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, this._certificate);
                        foreach (X509ChainElement chainElement in chain.ChainElements)
                        {
                            if (chainElement.Certificate != _certificate)
                            {
                                cmsSigner.Certificates.Add(chainElement.Certificate);
                            }
                        }
                        cmsSigner.SignedAttributes.Add(new Pkcs9SigningTime());
                        bool isWeb = HttpContext.Current != null;
                        // ComputeSignature's second argument is "silent": inside a web request, no
                        // interactive prompt may be shown for the private key.
                        signedCms.ComputeSignature(cmsSigner, isWeb);
                        _text.Content = signedCms.Encode();
                    }
                    finally
                    {
                        x509Store.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any signing or store failure reaches callers as a MailSendException, with
                    // the original exception kept as the inner one.
                    throw new MailSendException(StringLookup.GetString(1622650297) + ex.Message, ex);
                }

                signContents.Position = 0;
                signContents.WriteTo(stream);
            }
            else
            {
                base.WriteSignedBody(stream, part);
            }
        }

    }
}
