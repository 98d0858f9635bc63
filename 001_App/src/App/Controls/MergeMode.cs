namespace App.Controls
{
    /// <summary>
    /// What a <see cref="MergeSource"/> does to its page: add the fields the template has and the
    /// page lacks (Map), or take out the page's fields the template places elsewhere (Text).
    /// The scanner names the same two as Missing and Misplaced.
    /// </summary>
    public enum MergeMode
    {
        Map,

        Text,

        Missing = Map,

        Misplaced = Text
    }
}
