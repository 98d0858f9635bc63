/*
 * Holds a text body and writes it as a MIME part whose type is a fixed prefix plus the given
 * subtype. When writing, it appends a fixed suffix unless the body already ends with a checked
 * one.
 */
using System.IO;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>Represents a text part of the message.</p>
    /// </summary>
    public class TextMimePart : MimePart
    {
        protected string _body;

        public TextMimePart(string subtype)
        {
            // Starting empty means an unset body writes without error; only setting Text to null
            // makes WriteBody throw.
            this._body = string.Empty;
            base.Type = PathStrings.GetString(1622650297) + subtype;
        }

        public TextMimePart(string subtype, string body)
            : this(subtype)
        {
            this.Text = body;
        }

        /// <summary>
        /// <p>Gets or sets the body of the text part.</p>
        /// </summary>
        public string Text
        {
            get { return this._body; }
            set { this._body = value; }
        }

        protected override void WriteBody(Stream stream)
        {
            var checkedBody = this.Text;
            
            if (checkedBody == null)
                throw new System.ArgumentNullException(StringDecoder5.Decode(1622650299));

            // The checked suffix and the appended one come from separate lookups.
            if (!checkedBody.EndsWith(StringDecryptor.DecodeString(1622650299)))
                checkedBody += StringDecoder5.Decode(1622650297);

            MimePart.Write(stream, checkedBody);
        }
    }
}
