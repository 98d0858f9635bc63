using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// Sets up a control that <see cref="LazyControl{TControl}"/> has just created.
    /// </summary>
    public delegate void DeferredFactory<TControl>(TControl control) where TControl : Control;
}
