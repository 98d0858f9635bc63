using System.IO;
using System.Text;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>A part of a MIME message: its headers, an empty line, then its body.</p>
    /// </summary>
    public abstract class MimePart
    {
        private string _type;

        protected MimePart()
        {
        }

        /// <summary>
        /// <p>Gets or sets the content type of the part, with any parameters.</p>
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// <p>Writes the part: headers, the empty line that ends them, and the body.</p>
        /// </summary>
        /// <param name="stream">Where to write to.</param>
        public void WriteMessage(Stream stream)
        {
            this.WriteHeaders(stream);
            MimePart.Write(stream, StringDecoder5.Decode(1622650297));
            this.WriteBody(stream);
        }

        /// <summary>
        /// <p>Writes the Content-Type header.</p>
        /// </summary>
        protected virtual void WriteHeaders(Stream stream)
        {
            MimePart.Write(stream, "Content-Type: " + this.Type + StringDecoder5.Decode(1622650297));
        }

        /// <summary>
        /// <p>Writes the body of the part.</p>
        /// </summary>
        protected abstract void WriteBody(Stream stream);

        /// <summary>
        /// <p>Writes the text as it is; line ends are part of the text.</p>
        /// </summary>
        /// <param name="stream">Where to write to.</param>
        /// <param name="text">The text to write.</param>
        internal static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
