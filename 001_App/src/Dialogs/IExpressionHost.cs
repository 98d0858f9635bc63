using System.Drawing;

namespace Dialogs
{
    /// <summary>
    /// The window that opens the expression dialog; it keeps the dialog's size between uses.
    /// </summary>
    internal interface IExpressionHost
    {
        Size Size { get; set; }
    }
}
