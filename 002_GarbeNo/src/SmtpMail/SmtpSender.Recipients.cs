using System.IO;
using System.Net.Sockets;

namespace SmtpMail
{
    public partial class SmtpSender
    {
        /// <summary>
        /// <p>Names each recipient to the server through <see cref="SendTO(Stream, string, string)"/>;
        /// each must be accepted.</p>
        /// </summary>
        /// <param name="stream">Stream containing the message.</param>
        /// <param name="addresses">Recipients, in RFC 2822 format or bare.</param>
        /// <param name="writetodisk">True when the mail is written to a file; no reply is read.</param>
        private void SendTO(Stream stream, string[] addresses, bool writetodisk)
        {
            foreach (string address in addresses)
            {
                this.SendTO(stream, GetAddress(address), null);

                if (!writetodisk)
                {
                    var response = new SmtpResponse(SmtpSender.ReadResponse((NetworkStream)stream));
                    response.EnsureCode(250, "The server refused the recipient " + address + ".");
                }
            }
        }
    }
}
