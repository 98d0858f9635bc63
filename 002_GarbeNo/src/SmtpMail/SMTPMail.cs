using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// Sends mail over SMTP. Uses EHLO and authentication when credentials are set,
    /// HELO otherwise.
    /// </summary>
    public partial class SmtpSender
    {
        private SmtpCredentials _authentication;
        private string _serverName = StringDecoder2.Decode(1622650289);
        private int _port = 25;

        public SmtpSender()
        {
        }

        /// <summary>
        /// Server name, optionally followed by ':' and the port.
        /// </summary>
        public string ServerAddress
        {
            get { return _serverName; }
            set { this.SetServer(value); }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public SmtpCredentials Credentials
        {
            get { return _authentication; }
            set { _authentication = value; }
        }

        private void SetServer(string address)
        {
            if (address == null)
            {
                _serverName = null;
                return;
            }
            string[] parts = address.Split(new char[] { ':' }, 2);
            _serverName = parts[0];
            if (parts.Length > 1)
                _port = int.Parse(parts[1]);
        }

        /// <summary>
        /// <p>Sends a message.</p>
        /// </summary>
        /// <param name="message"><see cref="System.Net.Mail.MailMessage"/> containing our mail.</param>
        /// <param name="sign">Paths of the files to be attached.</param>
        /// <param name="certificate">Certificate used to sign the mail.  May be null.</param>
        /// <param name="writetodisk">If it set to true, the mail will be written to a file 
        /// instead of sending it via SMTP.</param>
        /// <param name="filepath">Path to the file used if writetodisk is set to true.</param>
        public void Send(System.Net.Mail.MailMessage message, string[] sign, X509Certificate2 certificate, bool writetodisk, string filepath)
        {
            string from = _FormatAddress(message.From, string.Empty);
            string subject = _CheckString(message.Subject, StringDecoder3.DecodeString(1622650297));
            string body = _CheckString(message.Body, string.Empty);
            string[] to = _FormatAddresses(message.To);
            string[] cc = _FormatAddresses(message.CC);
            string[] bcc = _FormatAddresses(message.Bcc);

            if (_serverName == StringDecoder5.Decode(1622650301))
                throw new MailSendException(StringDecoder.DecodeString(1622650299));
            if (from == StringDecoder4.GetString(1622650300))
                throw new MailSendException(StringLookup.GetString(1622650302));
            if (to.Length == 0)
                throw new MailSendException(StringTable.GetString(1622650302));

            if (writetodisk)
            {
                // write mail to disk
                using (FileStream fileStream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                {
                    this.SendInternal(fileStream, message, from, to, cc, bcc,
                        subject, body, sign, certificate, writetodisk);
                }
            }
            else
            {
                // Opens a fresh connection per call; the using blocks close the stream and the
                // socket even when a step throws MailSendException.
                using (TcpClient client = new TcpClient(this._serverName, this._port))
                using (NetworkStream stream = client.GetStream())
                    this.SendInternal(stream, message, from, to, cc, bcc,
                        subject, body, sign, certificate, writetodisk);
            }
        }

        private void SendInternal(Stream stream, MailMessage message, string from, string[] to, string[] cc, string[] bcc, string subject, string body, string[] sign, X509Certificate2 certificate, bool writetodisk)
        {
            SmtpResponse response;

            if (!writetodisk)
            {
                // The server speaks first on connect; the greeting must be 220 before any command
                // is written.
                response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(220, StringDecoder5.Decode(1622650302));
            }

            EhloResponse capabilities = null;

            // EHLO is sent only when credentials are set, because only the EHLO reply lists the
            // AUTH methods that Authenticate picks from.
            if (this._authentication != null)
                // Say "EHLO"
                capabilities = this.SendEHLO(stream, Dns.GetHostName(), writetodisk);
            else
                // No authentication - just say "HELO"
                this.SendHELO(stream, Dns.GetHostName(), writetodisk);

            // Serve Auth
            if (!writetodisk && capabilities != null && this._authentication != null)
                this._authentication.Authenticate((NetworkStream)stream, capabilities);

            // Specify the sender
            MimePart.Write(stream, string.Format(StringDecryptor.DecodeString(1622650302), GetAddress(from)));

            // No reply is read when writing to disk, so the file holds only the client side of the
            // dialogue.
            if (!writetodisk)
            {
                response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(250, StringDecoder5.Decode(1622650303));
            }

            // Specify who the mail is to
            this.SendTO(stream, to, writetodisk);
            // CC and BCC recipients get RCPT commands just like To; BCC is never passed to
            // SendBeginData, so it stays out of the written headers.
            this.SendTO(stream, cc, writetodisk);
            this.SendTO(stream, bcc, writetodisk);

            MimePart.Write(stream, StringDecoder4.GetString(1622650301));

            if (!writetodisk)
            {
                response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(354, StringTable.GetString(1622650303));
            }

            // Write date, sender, recipients and subject
            this.SendBeginData(stream, from, to, cc, subject);

            // Write mail message.

            MimeMultipart mailmessage = new MimeMultipart(StringTable.GetString(1622650288));
            // The body is always the first part, so attachments follow it in the order of the sign
            // array.
            mailmessage.AddPart(new TextMimePart(_IsHtml(message), body));

            // Attachments
            foreach (string attachment in sign)
            {
                // Each attachment gets its own entry object so the file is opened only when the
                // part is written, not while the message is being built.
                AttachmentEntry entry = new AttachmentEntry();
                entry.fileName = attachment;
                entry.part = new FileAttachment(Path.GetFileName(entry.fileName));
                entry.part.SetStreamAttach(new EventHandler(entry.OpenAttachment));
                mailmessage.AddPart(entry.part);
            }

            // Write signed mail (with attachments) if the certificate is specified
            if (certificate != null)
            {
                // Wraps the finished multipart, so the signature covers the body and every
                // attachment; no part can be added after this.
                mailmessage = new SignedMimeMultipart(certificate, mailmessage);
            }

            // Finally - mail body and attachments are sent at once
            mailmessage.WriteMessage(stream);

            // Ends the DATA section; the server answers 250 only after it has taken the whole
            // message.
            MimePart.Write(stream, StringDecoder5.Decode(1622650288));

            if (!writetodisk)
            {
                response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(250, PathStrings.GetString(1622650298));
            }

            // Tell the server we're closing
            MimePart.Write(stream, StringDecoder2.Decode(1622650299));
        }

        /// <summary>
        /// <p>Reads response from the SMTP server, at most 1024 bytes.  The response is not 
        /// parsed here.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        internal static string ReadResponse(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            int length = 0;
            int read;

            // TickCount is in milliseconds and can wrap, but the subtraction still gives the
            // elapsed time because it is done in int arithmetic.
            int time = Environment.TickCount;
            try
            {
                // Polls every 100 ms for up to 20 seconds, so a silent server costs about 20 s
                // before MailSendException.
                while (!stream.DataAvailable)
                {
                    // give the server time to send its data - 20 seconds
                    if (Environment.TickCount - time >= 20000)
                        break;
                    System.Threading.Thread.Sleep(100);
                }
                if (!stream.DataAvailable)
                    throw new MailSendException(StringLookup.GetString(1622650303));

                // Reads until the last line of the reply (code not followed by '-') has arrived,
                // capped at 1024 bytes; a reply longer than the buffer is returned cut short.
                int lineStart = 0;
                while (length < buffer.Length)
                {
                    read = stream.ReadByte();
                    if (read < 0)
                        break;
                    buffer[length++] = (byte)read;
                    if (read == '\n')
                    {
                        if (length - lineStart < 4 || buffer[lineStart + 3] != (byte)'-')
                            break;
                        lineStart = length;
                    }
                }
            }
            catch (IOException)
            {
                throw new MailSendException(StringDecoder4.GetString(1622650302));
            }

            // Bytes above 127 do not map to their own characters in ASCII decoding, so the reply
            // is meant to be plain ASCII.
            String response = System.Text.Encoding.ASCII.GetString(buffer, 0, length);
            return response;
        }

        /// <summary>
        /// <p>Initiates mail sending using HELO command.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        /// <param name="hostName">DNS name of the SMTP client.</param>
        private void SendHELO(Stream stream, string hostName, bool writetodisk)
        {
            MimePart.Write(stream, string.Format(StringDecryptor.DecodeString(1622650303), hostName));

            if (!writetodisk)
            {
                var response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(250, StringDecoder4.GetString(1622650303));
            }
        }

        /// <summary>
        /// <p>Initiates mail sending using EHLO command.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        /// <param name="hostName">DNS name of the SMTP client.</param>
        private EhloResponse SendEHLO
            (Stream stream, string hostName, bool writetodisk)
        {
            MimePart.Write(stream, string.Format(StringDecoder2.Decode(1622650300), hostName));

            if (!writetodisk)
            {
                var response = new EhloResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                response.EnsureCode(250, StringDecoder5.Decode(1622650289));

                return response;
            }
            return null;
        }

        /// <summary>
        /// <p>Writes date, sender, receivers and subject of the mail.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        /// <param name="from"><see cref="System.Net.Mail.MailMessage.From"/></param>
        /// <param name="to"><see cref="System.Net.Mail.MailMessage.To"/></param>
        /// <param name="cc"><see cref="System.Net.Mail.MailMessage.CC"/></param>
        /// <param name="subject"><see cref="System.Net.Mail.MailMessage.Subject"/></param>
        private void SendBeginData
            (Stream stream, string from, string[] to, string[] cc, string subject)
        {
            MimePart.Write(stream, string.Format(StringDecoder3.DecodeString(1622650298), DateTime.UtcNow.ToString(PathStrings.GetString(1622650299))));
            MimePart.Write(stream, string.Format(StringDecryptor2.DecryptString(1622650299), from));
            MimePart.Write(stream, string.Format(StringDecoder.DecodeString(1622650301), string.Join(StringDecoder2.Decode(1622650301), to)));
            if (cc.Length > 0)
                MimePart.Write(stream, string.Format(StringDecryptor2.DecryptString(1622650300), string.Join(StringDecoder5.Decode(1622650290), cc)));
            MimePart.Write(stream, string.Format(StringDecoder3.DecodeString(1622650299), subject));
            MimePart.Write(stream, StringLookup.GetString(1622650289));
        }

        /// <summary>
        /// <p>Specifies receiver of the e-mail.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        /// <param name="address">Address of the receiver.</param>
        /// <param name="type">Kind of the receiver.</param>
        private void SendTO(Stream stream, string address, string type)
        {
            // Makes sure the address line ends with the expected terminator before it is sent.
            if (!address.EndsWith(StringDecryptor2.DecryptString(1622650296)))
                address = address + StringLookup.GetString(1622650300);
            this.SendRCPT(stream);

            if (type != null)
            {
                if (type == StringDecryptor.DecodeString(1622650288))
                    MimePart.Write(stream, StringDecoder2.Decode(1622650302));
                else if (type == StringDecoder5.Decode(1622650291))
                    MimePart.Write(stream, StringTable.GetString(1622650289));
            }

            MimePart.Write(stream, StringDecryptor.DecodeString(1622650299) + address + StringDecryptor2.DecryptString(1622650296));
        }

        /// <summary>
        /// <p>Sends the given files base64 encoded, in lines of 100 characters.</p>
        /// </summary>
        private void SendAttachments(NetworkStream stream, string[] files)
        {
            foreach (string file in files)
            {
                if (file == null)
                    continue;

                // FileInfo.Name drops the directory, so only the bare file name goes into the
                // headers.
                FileInfo info = new FileInfo(file);
                this.SendRCPT(stream);
                MimePart.Write(stream, StringDecoder2.Decode(1622650303) + info.Name + StringDecoder5.Decode(1622650297));
                MimePart.Write(stream, StringDecryptor.DecodeString(1622650289));
                MimePart.Write(stream, StringDecoder4.GetString(1622650288) + info.Name + StringLookup.GetString(1622650300));
                MimePart.Write(stream, StringDecryptor2.DecryptString(1622650296));

                byte[] contents;
                using (FileStream fileStream = info.OpenRead())
                {
                    contents = new byte[fileStream.Length];
                    // A single Read call with the length cast to int; files over int.MaxValue
                    // bytes cannot be held in the array anyway.
                    fileStream.Read(contents, 0, (int)fileStream.Length);
                }

                string data = Convert.ToBase64String(contents, 0, contents.Length);
                int position = 0;
                while (position < data.Length)
                {
                    // Splits the base64 text into lines of at most 100 characters; for example 250
                    // characters give lines of 100, 100 and 50.
                    int count = Math.Min(100, data.Length - position);
                    MimePart.Write(stream, data.Substring(position, count));
                    MimePart.Write(stream, StringDecryptor.DecodeString(1622650299));
                    position += count;
                }
                MimePart.Write(stream, StringDecoder3.DecodeString(1622650300));
            }
        }

        /// <summary>
        /// <p>Writes RCPT command to SMTP server.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        private void SendRCPT(Stream stream)
        {
            MimePart.Write(stream, StringDecoder5.Decode(1622650292));
        }

        /// <summary>
        /// <p>Returns <paramref name="byThis"/> if <paramref name="original"/> is null or empty, 
        /// otherwise returns <paramref name="original"/>.</p>
        /// </summary>
        private static string _CheckString(string original, string byThis)
        {
            // Empty and null are treated alike, so an empty subject takes the default text.
            if (original == null || original.Length == 0)
                return byThis;
            else
                return original;
        }

        /// <summary>
        /// <p>Formats information found in MailAddress to RFC 2822 format.</p>
        /// </summary>
        private static string _FormatAddress(MailAddress address, string defaultValue)
        {
            if (address == null)
                return defaultValue;

            // With no display name the bare address is used, so GetAddress later gets it back
            // unchanged.
            if (string.IsNullOrEmpty(address.DisplayName))
                return address.Address;

            return string.Format(PathStrings.GetString(1622650300), address.DisplayName, address.Address);
        }

        /// <summary>
        /// <p>Formats MailMessage.To or MailMessage.CC using _FormatAddress()
        /// </p>
        /// </summary>
        private static string[] _FormatAddresses(MailAddressCollection addresses)
        {
            if (addresses == null)
                return new string[] { };

            string[] results = new string[addresses.Count];
            for (int i = 0; i < addresses.Count; i++)
                results[i] = _FormatAddress(addresses[i], string.Empty);
            return results;
        }

        /// <summary>
        /// <p>Determines whether a body of the mail is plain text or HTML.</p>
        /// </summary>
        private static string _IsHtml(MailMessage message)
        {
            // The check is case-insensitive because the body is uppercased first; it throws if
            // Body is null.
            if (message.Body.ToUpper().Contains(StringDecoder2.Decode(1622650288)))
                return StringDecoder5.Decode(1622650293);
            return StringLookup.GetString(1622650290);
        }

        /// <summary>
        /// <p>Pulls e-mail from a TO or FROM string (even in RFC 822 format).</p>
        /// </summary>
        private static string GetAddress(string to_or_From)
        {
            int start = to_or_From.IndexOf('<');
            int end = to_or_From.IndexOf('>');

            // Only when both angle brackets are present; otherwise the whole string is taken as
            // the address.
            if (start >= 0 && end >= 0)
            {
                string address = to_or_From.Substring(start + 1,
                    end - start - 1).Trim();

                // Drops anything up to the first colon inside the brackets and trims what is left.
                int photo = address.IndexOf(':');
                if (photo >= 0)
                    return address.Substring(photo + 1).Trim();
                else
                    return address;
            }
            return to_or_From;
        }

        /// <summary>
        /// <p>Opens the file of an attachment when it is written.</p>
        /// </summary>
        private sealed class AttachmentEntry
        {
            public string fileName;
            public FileAttachment part;

            public AttachmentEntry()
            {
            }

            public void OpenAttachment(object sender, EventArgs e)
            {
                // Opened lazily by the attachment when it is written; the entry does not close the
                // stream itself.
                part.Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            }
        }
    }

    /// <summary>
    /// <p>Parses response from SMTP server.</p>
    /// </summary>
    internal class SmtpResponse
    {
        private readonly string _original;
        private readonly int _code;
        private readonly String _status;

        internal SmtpResponse(string response)
        {
            this._original = response;
            SmtpResponse.TryParseLine(response, out _code, out _status);
        }

        /// <summary>
        /// <p>Three digit response code.</p>
        /// </summary>
        public int Code
        {
            get { return _code; }
        }

        /// <summary>
        /// <p>Status of the response.</p>
        /// </summary>
        public string Status
        {
            get { return _status; }
        }

        /// <summary>
        /// <p>Original SMTP server response. Might be multi-line.</p>
        /// </summary>
        public string RawLine
        {
            get { return _original; }
        }

        /// <summary>
        /// <p>Checks whether response of the server is what we expect. Throws an exception 
        /// otherwise.</p>
        /// </summary>
        /// <param name="expected">Expected response code.</param>
        /// <param name="operation">Message template for the exception; the code and the status 
        /// are put into it.</param>
        public void EnsureCode(int expected, string operation)
        {
            if (_code != expected)
            {
                string message = operation.Replace(StringTable.GetString(1622650290), _code.ToString());
                message = message.Replace(StringTable.GetString(1622650291), _status);
                throw new MailSendException(message);
            }
        }

        /// <summary>
        /// <p>Splits response line into the response code and status description.</p>
        /// </summary>
        /// <param name="original">Original string sent to us by the SMTP server.</param>
        /// <param name="code">Result of the split operation: response code.</param>
        /// <param name="status">Result of the split operation: response status.</param>
        protected static bool TryParseLine(string original, out int code, out string status)
        {
            // A dash before the first space marks a continuation line of a multi-line reply, so
            // the code ends there instead.
            int space = original.IndexOf(' ');
            int minus = original.IndexOf('-');
            if (minus > 0 && minus < space)
                space = minus;

            // Needs at least one character before the separator; a reply with none gives code 0,
            // so any EnsureCode check fails.
            if (space > 0 && int.TryParse(original.Substring(0, space), out code))
            {
                status = original.Substring(space + 1);
                return true;
            }
            else
            {
                code = 0;
                status = original;
                return false;
            }
        }
    }

    /// <summary>
    /// <p>Parses SMTP server's response to EHLO command.</p>
    /// </summary>
    internal sealed partial class EhloResponse : SmtpResponse
    {
        private readonly string[] _capabilities;

        /// <summary>
        /// Hides the base Code; it returns the AUTH methods the server offers, uppercased, taken
        /// from the first matching capability line.
        /// </summary>
        public new string[] Code
        {
            get
            {
                foreach (string s in _capabilities)
                {
                    if (s.StartsWith(StringDecoder.DecodeString(1622650302)))
                    {
                        // Skips the five-character prefix of the matched line and splits the
                        // remaining method names on spaces.
                        string substr = s.Substring(5).Trim().ToUpper();
                        return substr.Split(' ');
                    }
                }
                // Used only when no line matched the first prefix; it yields a single fixed
                // method.
                foreach (string s in _capabilities)
                {
                    if (s.StartsWith(StringDecoder2.Decode(1622650290)))
                        return new[] { StringDecryptor.DecodeString(1622650290) };
                }

                return new string[] { };
            }
        }
    }
}
