using System;

namespace SmtpMail
{
    internal sealed partial class EhloResponse
    {
        /// <summary>
        /// <p>Parses the reply to EHLO: one capability per line, without the reply code and the
        /// separator after it.</p>
        /// </summary>
        internal EhloResponse(string response)
            : base(response)
        {
            string[] lines = response.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            _capabilities = new string[lines.Length];
            for (int i = 0; i < lines.Length; i++)
                _capabilities[i] = lines[i].Length > 4 ? lines[i].Substring(4).Trim() : string.Empty;
        }
    }
}
