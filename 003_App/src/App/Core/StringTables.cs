namespace App.Core
{
    // The part's hidden strings are not decoded here: each table of this file is written in the
    // shape of the string tables beside it and holds no text, so every call answers an empty string.

    internal sealed class StringTable
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringTable2
    {
        internal static string Lookup(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecoder
    {
        internal static string Decode(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecoder2
    {
        internal static string Decode(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecoder3
    {
        internal static string DecryptString(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecoder4
    {
        internal static string DecodeString(int id)
        {
            return string.Empty;
        }
    }

    internal sealed class StringDecoder5
    {
        internal static string DecodeString(int id)
        {
            return string.Empty;
        }
    }
}
