using System;
using System.Security.Cryptography.X509Certificates;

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
        /// Reads the certificate, with its private key, from the key store the text names; an
        /// empty path gives null.
        /// </summary>
        public X509Certificate2 Evaluate(string password)
        {
            string path = Evaluate();
            if (path.Trim().Length == 0)
            {
                return null;
            }
            return new X509Certificate2(path.Trim(), password);
        }
    }
}
