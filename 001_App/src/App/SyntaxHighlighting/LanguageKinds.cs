namespace App.SyntaxHighlighting
{
    /// <summary>
    /// The languages <see cref="SyntaxLanguageProvider"/> keeps, one of each: plain text, styled,
    /// nested, loaded and XML.
    /// </summary>
    internal enum ᜎ
    {
        ᜌ,
        ᜈ,
        ᜇ,
        ᜁ,
        ᜄ
    }

    /// <summary>
    /// The content an <see cref="ImageContainer"/> holds beside its images.
    /// </summary>
    public sealed class ᜈ
    {
    }
}
