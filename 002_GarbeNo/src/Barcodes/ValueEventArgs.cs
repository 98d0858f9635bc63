using System;

namespace Barcodes
{
    /// <summary>
    /// Event arguments of the argument and change handlers (RandomCore.ArgumentHandler,
    /// RandomCore.ChangeHandler); no caller reads a member of them.
    /// </summary>
    public class ValueEventArgs : EventArgs
    {
    }
}
