using System;

namespace App.Controls
{
    /// <summary>
    /// A control that tells when its content changed and whether it can be edited.
    /// </summary>
    public interface IObservableControl
    {
        event EventHandler Changed;

        bool IsReadOnly { get; }
    }
}
