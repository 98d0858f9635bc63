using System;
using System.Net.Sockets;
using System.Text;
using App.Strings;

namespace SmtpMail
{
    /// <summary>
    /// <p>This class is used by SmtpSender to perform authentication.</p>
    /// </summary>
    public class SmtpCredentials
    {
        private readonly string _user;
        private readonly string _password;

        internal SmtpCredentials(string user, string password)
        {
            _user = user;
            _password = password;
        }

        /// <summary>
        /// <p>Authenticates client using any available method.</p>
        /// </summary>
        /// <param name="stream">Where to write to.</param>
        /// <param name="response">Response from the server to the EHLO command.</param>
        internal bool Authenticate(NetworkStream stream, EhloResponse response)
        {
            // try all authentication methods allowed by the server
            foreach (string authentication in response.Code)
            {
                // Tries methods in the order the server lists them and uses the first one
                // supported; if none matches, no login is done and false is returned.
                if (authentication == null)
                    continue;

                if (authentication == StringDecryptor2.DecryptString(1622650298))
                {
                    this.AUTHPLAIN(stream, response);
                    return true;
                }

                if (authentication == StringLookup.GetString(1622650299))
                {
                    this.AUTHLOGIN(stream, response);
                    return true;
                }
            }

            // no authentication available on this server
            return false;
        }

        /// <summary>
        /// <p>Sends AUTH PLAIN to the server.</p>
        /// </summary>
        /// <param name="stream">Where to write to.</param>
        /// <param name="response">Response from the server to the EHLO command.</param>
        private void AUTHPLAIN(NetworkStream stream, EhloResponse response)
        {
            // try AUTH PLAIN
            MimePart.Write(stream, StringDecryptor.DecodeString(1622650300));

            SmtpResponse authentication =
                new SmtpResponse(SmtpSender.ReadResponse(stream));
            authentication.EnsureCode(334, StringDecoder.DecodeString(1622650297));

            // PLAIN payload is NUL, user, NUL, password, base64-encoded; ASCII encoding turns
            // non-ASCII characters in either into '?'.
            string source = Convert.ToChar(0) + _user +
                            Convert.ToChar(0) + _password;
            string loginSequence = Convert.ToBase64String(Encoding.ASCII.GetBytes(source));

            MimePart.Write(stream, loginSequence + StringDecoder5.Decode(1622650297));

            authentication = new SmtpResponse(SmtpSender.ReadResponse(stream));
            authentication.EnsureCode(235, StringDecoder5.Decode(1622650300));
        }

        /// <summary>
        /// <p>Sends AUTH LOGIN to the server.</p>
        /// </summary>
        /// <param name="stream">Where to write to.</param>
        /// <param name="response">Response from the server to the EHLO command.</param>
        private void AUTHLOGIN(NetworkStream stream, EhloResponse response)
        {
            // try AUTH LOGIN
            MimePart.Write(stream, StringDecoder2.Decode(1622650298));

            SmtpResponse authentication =
                new SmtpResponse(SmtpSender.ReadResponse(stream));
            // The server must prompt with 334 before the user name and again before the password,
            // then answer 235.
            authentication.EnsureCode(334, StringDecryptor.DecodeString(1622650301));

            MimePart.Write(stream, Convert.ToBase64String(Encoding.ASCII.GetBytes(_user)) + 
                StringDecoder.DecodeString(1622650296));

            authentication = new SmtpResponse(SmtpSender.ReadResponse(stream));
            authentication.EnsureCode(334, StringDecoder.DecodeString(1622650298));

            MimePart.Write(stream, Convert.ToBase64String(Encoding.ASCII.GetBytes(_password)) + 
                StringLookup.GetString(1622650300));

            authentication = new SmtpResponse(SmtpSender.ReadResponse(stream));
            authentication.EnsureCode(235, StringLookup.GetString(1622650301));
        }
    }
}
