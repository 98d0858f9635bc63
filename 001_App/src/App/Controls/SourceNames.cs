namespace App.Controls
{
    /// <summary>
    /// The names of the three page sets of a project as the update dialog shows them.
    /// </summary>
    internal static class SourceNames
    {
        internal static string GetTemplateName()
        {
            return "Template";
        }

        internal static string GetOutputName()
        {
            return "Output";
        }

        internal static string GetDataName()
        {
            return "Data";
        }
    }
}
