using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Exporting.Panels;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    /// <summary>
    /// Shows the options panel of the exporter it is given: the disk panel for a disk export, the
    /// printing panel for printing and faxing. A mail export has no options panel.
    /// </summary>
    public class ExporterHolder : ExporterControlBase
    {
        private readonly Dictionary<Type, ExporterControlBase> panels = new Dictionary<Type, ExporterControlBase>();
        private ExporterControlBase panel;

        public ExporterHolder()
        {
            Name = "ExporterHolder";
            Size = new System.Drawing.Size(300, 10);
        }

        protected override void OnExporterChanged()
        {
            Exporter exporter = Changed;
            ExporterControlBase next = GetPanel(exporter.GetType());
            SuspendLayout();
            if (next != panel)
            {
                Controls.Clear();
                if (next != null)
                {
                    Controls.Add(next);
                }
                panel = next;
            }
            if (panel != null)
            {
                panel.Changed = exporter;
            }
            Height = panel == null ? 0 : panel.Height;
            ResumeLayout(true);
        }

        private ExporterControlBase GetPanel(Type exporterType)
        {
            ExporterControlBase result;
            if (!panels.TryGetValue(exporterType, out result))
            {
                if (exporterType == typeof(DiskExporter))
                {
                    result = new DiskExportPanel();
                }
                else if (typeof(PrintingExporter).IsAssignableFrom(exporterType))
                {
                    result = new PrintingLayoutPanel();
                }
                if (result != null)
                {
                    result.Dock = DockStyle.Top;
                    result.Changed2 += new EventHandler(OnPanelChanged);
                    result.SizeChanged += new EventHandler(OnPanelSizeChanged);
                }
                panels[exporterType] = result;
            }
            return result;
        }

        private void OnPanelChanged(object sender, EventArgs e)
        {
            RaiseChanged();
        }

        private void OnPanelSizeChanged(object sender, EventArgs e)
        {
            if (sender == panel)
            {
                Height = panel.Height;
            }
        }
    }
}
