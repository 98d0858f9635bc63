using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using GarbeNo.PDFMergician.Core;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Text with references that evaluates to the path of a key store (a PKCS#12 file); the
    /// certificate is read from it with a password.
    /// </summary>
    public sealed class CertificateExpression : ComplexTextExpression<string>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public CertificateExpression()
        {
        }

        public CertificateExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public CertificateExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        internal CertificateExpression(IExpressionResolver resolver, CertificateExpression source)
            : base(resolver, source)
        {
        }

        #endregion

        /// <summary>
        /// Reads the certificate, with its private key, from the key store the text names; a
        /// relative path is taken from the folder of the owner's project, like a template's. An
        /// empty path gives null.
        /// </summary>
        public X509Certificate2 Evaluate(string password)
        {
            string path = Evaluate().Trim();
            if (path.Length == 0)
            {
                return null;
            }
            MergeNode node = ExpressionResolver as MergeNode;
            ProjectBase project = node == null ? null : node.TopProjectNode;
            return new X509Certificate2(ProjectBase.ResolveFile(project, path), password);
        }
    }
}
