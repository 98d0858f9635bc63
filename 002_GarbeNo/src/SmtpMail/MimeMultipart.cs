using System;
using System.Collections.Generic;
using System.IO;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>A multipart MIME part: its parts, in the order they were added, each behind the
    /// boundary.</p>
    /// </summary>
    public class MimeMultipart : MimePart
    {
        private readonly List<MimePart> _parts = new List<MimePart>();
        private readonly string _boundary;

        /// <summary>
        /// <p>Creates a multipart of the given subtype, such as mixed.</p>
        /// </summary>
        public MimeMultipart(string subtype)
        {
            _boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            base.Type = "multipart/" + subtype + "; boundary=\"" + _boundary + "\"";
        }

        /// <summary>
        /// <p>Adds a part after those already added.</p>
        /// </summary>
        public virtual void AddPart(MimePart part)
        {
            _parts.Add(part);
        }

        protected override void WriteBody(Stream stream)
        {
            foreach (MimePart part in _parts)
            {
                MimePart.Write(stream, "--" + _boundary + StringDecoder5.Decode(1622650297));
                this.WriteSignedBody(stream, part);
                MimePart.Write(stream, StringDecoder5.Decode(1622650297));
            }
            MimePart.Write(stream, "--" + _boundary + "--" + StringDecoder5.Decode(1622650297));
        }

        /// <summary>
        /// <p>Writes one part; a signed multipart signs the part it wraps here.</p>
        /// </summary>
        protected virtual void WriteSignedBody(Stream stream, MimePart part)
        {
            part.WriteMessage(stream);
        }
    }
}
