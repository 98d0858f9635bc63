using System;

namespace SmtpMail
{
    /// <summary>
    /// <p>Thrown when a mail cannot be sent: a missing server, sender or recipient, a reply of the
    /// server other than the one expected, or a failed signature.</p>
    /// </summary>
    [Serializable]
    public class MailSendException : Exception
    {
        public MailSendException(string message)
            : base(message)
        {
        }

        public MailSendException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
