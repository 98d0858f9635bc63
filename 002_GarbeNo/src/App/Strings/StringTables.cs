namespace App.Strings
{
    // The part's hidden strings are not decoded here: each table of this file is written in the
    // shape of the string tables beside it and holds no text, so every call answers an empty string.

    internal sealed class StringDecoder5
    {
        internal static string Decode(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecryptor
    {
        internal static string DecodeString(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecryptor2
    {
        internal static string DecryptString(int id)
        {
            return string.Empty;
        }
    }
}
