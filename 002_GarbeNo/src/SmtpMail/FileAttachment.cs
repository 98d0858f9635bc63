using System;
using System.IO;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>A file attached to the message, sent base64 encoded. Its stream is asked for only when
    /// the part is written, and closed afterwards.</p>
    /// </summary>
    public class FileAttachment : MimePart
    {
        private readonly string _fileName;
        private EventHandler _streamAttach;
        private Stream _stream;

        /// <summary>
        /// <p>Creates an attachment shown under the given file name.</p>
        /// </summary>
        public FileAttachment(string fileName)
        {
            _fileName = fileName;
            base.Type = "application/octet-stream; name=\"" + fileName + "\"";
        }

        /// <summary>
        /// <p>Gets or sets the contents of the attachment.</p>
        /// </summary>
        public Stream Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }

        /// <summary>
        /// <p>Sets the handler that opens <see cref="Stream"/> when the part is written.</p>
        /// </summary>
        public void SetStreamAttach(EventHandler handler)
        {
            _streamAttach = handler;
        }

        protected override void WriteHeaders(Stream stream)
        {
            base.WriteHeaders(stream);
            MimePart.Write(stream, StringDecoder4.GetString(1622650298));
            MimePart.Write(stream, StringDecoder4.GetString(1622650288) + _fileName + StringLookup.GetString(1622650300));
        }

        protected override void WriteBody(Stream stream)
        {
            if (_streamAttach != null)
                _streamAttach(this, EventArgs.Empty);

            byte[] contents;
            using (Stream source = _stream)
            using (MemoryStream buffer = new MemoryStream())
            {
                source.CopyTo(buffer);
                contents = buffer.ToArray();
            }
            _stream = null;

            // Lines of 76 characters, as MIME allows at most.
            string data = Convert.ToBase64String(contents);
            for (int position = 0; position < data.Length; position += 76)
            {
                MimePart.Write(stream, data.Substring(position, Math.Min(76, data.Length - position)) + "\r\n");
            }
        }
    }
}
