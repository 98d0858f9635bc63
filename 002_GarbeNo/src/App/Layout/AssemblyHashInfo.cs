/*
 * Checks that an assembly is strong-name signed with one fixed public key, kept as hex text and
 * turned into bytes once. VerifyStrongName returns at once for the verifier's own assembly. For
 * any other assembly it scans the evidence for a StrongName whose key equals that blob. If none
 * matches, it throws InvalidOperationException naming the assembly, or "?" for null.
 */
namespace App.Layout
{
	using System;
	using System.Reflection;
	using System.Security.Permissions;
	using System.Security.Policy;

	using App.Strings;

    internal static class StrongNameVerifier
    {
        /// <summary>
        /// Built by the static initializer before the first verify call, so malformed hex text
        /// makes the class fail type initialization.
        /// </summary>
        private static readonly byte[] StrongNameKeyBytes = GetBytesFromHexString(PublicKeyHolder.PublicKeyHex);

        internal static void VerifyStrongName(Assembly assembly)
        {
            if (assembly != typeof(StrongNameVerifier).Assembly)
            {
                // A null assembly yields null evidence and falls straight through to the throw.
                Evidence evidence = (assembly == null) ? null : assembly.Evidence;
                StrongNamePublicKeyBlob blob = new StrongNamePublicKeyBlob(StrongNameKeyBytes);
                if (evidence != null)
                {
                    StrongName name;
                    foreach (object obj2 in evidence)
                    {
                        name = obj2 as StrongName;
                        if ((name != null) && blob.Equals(name.PublicKey))
                        {
                            return;
                        }
                    }
                }
                throw new InvalidOperationException(string.Format(StringDecoder5.Decode(1622650242), (assembly != null) ? assembly.FullName : "?"));
            }
        }

        /// <summary>
        /// Reads two characters per byte, so an odd-length string loses its last character; five
        /// characters give two bytes.
        /// </summary>
        private static byte[] GetBytesFromHexString(string hex)
        {
            byte[] buffer = new byte[hex.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }
            return buffer;
        }
    }

    internal sealed class PublicKeyHolder
    {
        internal const string PublicKeyHex = @"0024000004800000940000000602000000240000525341310004000001000100219A2A3BDEB87A61BBCF11F1BD6677788BEA119DBC888A00FA3EE0222F49588D17E70D3EF21BBBDF7FED581DFB76FE75A3E57E83B07FD3CECAA53F0DB222B00A1A26B99782E6035304BA89F8EC3FFD50BFA854776DB2615A11BA19AC2AF6188F89EFB5EA6DEECD7036B884919BFA83FDDE5C4CF6A60A1EAE6CA23891FF4310B5";
    }
}
