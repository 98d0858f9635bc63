namespace App.Core
{
    // The part's hidden strings are not decoded here: like the tables of StringTables.cs these
    // classes hold no text, so every call answers an empty string.

    internal sealed class StringResources
    {
        internal static string ResourceText02 { get { return string.Empty; } }
        internal static string ResourceText03 { get { return string.Empty; } }
        internal static string ResourceText05 { get { return string.Empty; } }
        internal static string ResourceText09 { get { return string.Empty; } }
        internal static string ResourceText12 { get { return string.Empty; } }
        internal static string ResourceText13 { get { return string.Empty; } }
        internal static string ResourceText14 { get { return string.Empty; } }
        internal static string ResourceText17 { get { return string.Empty; } }

        internal static string ResourceText07() { return string.Empty; }
        internal static string ResourceText20() { return string.Empty; }
        internal static string ResourceText21() { return string.Empty; }
        internal static string ResourceText22() { return string.Empty; }
        internal static string ResourceText23() { return string.Empty; }
    }
}

internal sealed class StringLookup
{
    internal sealed class StringTable
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
