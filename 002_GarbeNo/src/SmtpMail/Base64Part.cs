using System;
using System.IO;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>Encodes a message part in base64.</p>
    /// </summary>
    internal sealed class Base64Part : MimePart
    {
        private byte[] _data;

        /// <summary>
        /// <p>Creates a new Base64Part.</p>
        /// </summary>
        public Base64Part()
        {
            base.Type = StringDecoder5.Decode(1622650298);
        }

        /// <summary>
        /// <p>Sets or gets data to be encoded</p>
        /// </summary>
        public byte[] Content
        {
            get { return _data; }
            set { _data = value; }
        }

        protected override void WriteHeaders(Stream stream)
        {
            base.WriteHeaders(stream);

            MimePart.Write(stream, StringDecoder4.GetString(1622650298));
            MimePart.Write(stream, StringLookup.GetString(1622650298));
        }

        protected override void WriteBody(Stream stream)
        {
            if (_data == null)
                throw new ArgumentNullException(StringDecoder4.GetString(1622650299));

            // base64 encodes the data
            String data = Convert.ToBase64String(_data);

            // lines of 64 characters
            while (data.Length > 0)
            {
                // Lines of at most 64 characters; for example 100 characters give lines of 64 and
                // 36. Empty data writes no lines.
                int column = Math.Min(64, data.Length);
                MimePart.Write(stream, data.Substring(0, column));
                MimePart.Write(stream, StringDecoder5.Decode(1622650297));
                data = data.Substring(column);
            }
        }
    }
}
