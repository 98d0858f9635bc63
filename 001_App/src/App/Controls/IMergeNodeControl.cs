using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// A control that shows a node.
    /// </summary>
    public interface IMergeNodeControl
    {
        MergeNode Node { get; set; }
    }
}
