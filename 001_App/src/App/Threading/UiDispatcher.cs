using System;
using System.Windows.Forms;

namespace App.Threading
{
    /// <summary>
    /// Runs actions later on the UI thread of a control, once or again and again. The timers live
    /// as long as their control: they stop when it is disposed.
    /// </summary>
    internal static class UiDispatcher
    {
        /// <summary>
        /// Runs the action once, the given number of milliseconds from now.
        /// </summary>
        internal static void Delay<TState>(Control owner, Action<TState> action, TState state, int milliseconds)
        {
            Start(owner, action, state, milliseconds, false);
        }

        /// <summary>
        /// Runs the action every given number of milliseconds, the first time one interval from now.
        /// </summary>
        internal static void Repeat<TState>(Control owner, Action<TState> action, TState state, int milliseconds)
        {
            Start(owner, action, state, milliseconds, true);
        }

        private static void Start<TState>(Control owner, Action<TState> action, TState state, int milliseconds, bool repeat)
        {
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, milliseconds);
            timer.Tick += delegate
            {
                if (!repeat)
                {
                    timer.Dispose();
                }
                action(state);
            };
            owner.Disposed += delegate { timer.Dispose(); };
            timer.Start();
        }
    }
}
