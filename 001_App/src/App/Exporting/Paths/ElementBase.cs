namespace App.Exporting.Paths
{
    /// <summary>
    /// Base of the elements of a layout.
    /// </summary>
    internal abstract class ElementBase
    {
    }
}
