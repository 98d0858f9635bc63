/*
 * Defers creating a control until Instance is first read, then runs the optional initializer once
 * on the new control. IsCreated, IsVisible and IsEnabled only touch an existing instance, so they
 * never force creation.
 */
using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// Creates its control on first access
    /// </summary>
    public class LazyControl<TControl> where TControl : Control, new()
    {
        private readonly DeferredFactory<TControl> initializer;
        private TControl instance;

        public LazyControl(DeferredFactory<TControl> initializer)
        {
            this.initializer = initializer;
        }

        /// <summary>
        /// Whether the control has been created
        /// </summary>
        public bool IsCreated
        {
            get { return instance != null; }
        }

        /// <summary>
        /// The control, created and initialized on first access
        /// </summary>
        public TControl Instance
        {
            get
            {
                if (instance == null)
                {
                    // The new() constraint allows construction here; a null initializer leaves the
                    // control with its defaults.
                    instance = new TControl();
                    if (initializer != null)
                    {
                        initializer(instance);
                    }
                }
                return instance;
            }
        }

        public bool IsVisible
        {
            get { return instance != null && instance.Visible; }
            set
            {
                // Before creation the value is discarded rather than stored, so the control
                // created later starts with its own defaults.
                if (instance != null)
                {
                    instance.Visible = value;
                }
            }
        }

        public bool IsEnabled
        {
            get { return instance != null && instance.Enabled; }
            set
            {
                if (instance != null)
                {
                    instance.Enabled = value;
                }
            }
        }
    }
}
