using System;

namespace Handlers
{
    /// <summary>
    /// The arguments of <see cref="ItemSelectedHandler"/>.
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
    }
}
