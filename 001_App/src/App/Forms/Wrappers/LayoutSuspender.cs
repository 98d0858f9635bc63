using System;
using System.Windows.Forms;

namespace App.Forms.Wrappers
{
    /// <summary>
    /// Suspends the layout of the given controls until it is disposed, then resumes it in the
    /// reverse order and lays them out once.
    /// </summary>
    internal sealed class LayoutSuspender : IDisposable
    {
        private readonly Control[] controls;

        public LayoutSuspender(params Control[] controls)
            : this(true, controls)
        {
        }

        /// <summary>
        /// With suspend false nothing is suspended, so the caller can use one using block either way.
        /// </summary>
        public LayoutSuspender(bool suspend, params Control[] controls)
        {
            this.controls = suspend ? controls : new Control[0];
            foreach (Control control in this.controls)
            {
                control.SuspendLayout();
            }
        }

        public void Dispose()
        {
            for (int index = controls.Length - 1; index >= 0; index--)
            {
                controls[index].ResumeLayout(true);
            }
        }
    }
}
