namespace App.Exporting.Controls
{
    internal sealed partial class LazyMap<TKey>
    {
        /// <summary>
        /// Gets the exporters kept for <paramref name="key"/>.
        /// </summary>
        public PanelState GetExporters(TKey key)
        {
            return this[key];
        }

        /// <summary>
        /// The same as <see cref="GetExporters"/>.
        /// </summary>
        public PanelState GetFactory(TKey key)
        {
            return this[key];
        }
    }
}
