using System;

namespace App.Exporting.Events
{
    /// <summary>
    /// Tells which type was picked: a data source type in the source selectors, an exporter type
    /// in the exporter picker.
    /// </summary>
    public class ExporterChangedEventArgs : EventArgs
    {
        private readonly Type type;

        public ExporterChangedEventArgs(Type type)
        {
            this.type = type;
        }

        /// <summary>
        /// Gets the data source type picked; null when the selection was cleared.
        /// </summary>
        public Type SourceType
        {
            get { return type; }
        }

        /// <summary>
        /// Gets the exporter type picked; null when the selection was cleared.
        /// </summary>
        public Type ExporterType
        {
            get { return type; }
        }
    }
}
