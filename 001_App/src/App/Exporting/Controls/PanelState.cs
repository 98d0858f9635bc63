using System;
using System.Collections.Generic;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    /// <summary>
    /// The exporters an output document has had while it was edited, one per exporter type, so
    /// that picking a format again brings back the settings it had.
    /// </summary>
    internal sealed class PanelState
    {
        private readonly Dictionary<Type, Exporter> exporters = new Dictionary<Type, Exporter>();

        /// <summary>
        /// Gets the exporter of the type this document had before, else a new one.
        /// </summary>
        public Exporter CreateExporter(Type exporterType)
        {
            Exporter exporter;
            if (!exporters.TryGetValue(exporterType, out exporter))
            {
                exporter = (Exporter)Activator.CreateInstance(exporterType);
                exporters[exporterType] = exporter;
            }
            return exporter;
        }

        /// <summary>
        /// Keeps <paramref name="exporter"/> as the one of its type.
        /// </summary>
        public void InitializeExporter(Exporter exporter)
        {
            exporters[exporter.GetType()] = exporter;
        }
    }
}
