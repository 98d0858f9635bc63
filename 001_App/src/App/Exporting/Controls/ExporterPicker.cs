using System;
using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Options;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    /// <summary>
    /// The choice of where an output document goes: to disk, a printer, a fax or by mail.
    /// </summary>
    public class ExporterPicker : UserControl
    {
        private readonly DefaultComboBox exporterComboBox;
        private PageActionHandler selectionChanged;
        private OutputDocument document;
        private bool selecting;

        public ExporterPicker()
        {
            exporterComboBox = new DefaultComboBox();
            SuspendLayout();
            exporterComboBox.Dock = DockStyle.Top;
            exporterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            exporterComboBox.Name = "exporterComboBox";
            exporterComboBox.TabIndex = 0;
            foreach (Type exporterType in new Type[] { typeof(DiskExporter), typeof(PrintExporter), typeof(FaxExporter), typeof(MailExporter) })
            {
                exporterComboBox.Items.Add(new ExporterItem(Caption(exporterType), exporterType));
            }
            exporterComboBox.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            Controls.Add(exporterComboBox);
            Name = "ExporterPicker";
            Size = new System.Drawing.Size(300, 24);
            ResumeLayout(false);
        }

        /// <summary>
        /// Occurs when the user picks an exporter type.
        /// </summary>
        public event PageActionHandler SelectionChanged
        {
            add { selectionChanged += value; }
            remove { selectionChanged -= value; }
        }

        /// <summary>
        /// Sets the document the choice is for; without one nothing can be picked.
        /// </summary>
        public void Bind(OutputDocument document)
        {
            this.document = document;
            exporterComboBox.Enabled = document != null;
        }

        /// <summary>
        /// Shows <paramref name="exporterType"/> as picked, without raising SelectionChanged; an
        /// unlisted type or null clears the choice.
        /// </summary>
        public void SelectType(Type exporterType)
        {
            object selected = null;
            foreach (ExporterItem item in exporterComboBox.Items)
            {
                if (item.ExporterType == exporterType)
                {
                    selected = item;
                }
            }
            selecting = true;
            try
            {
                exporterComboBox.SelectedItem = selected;
            }
            finally
            {
                selecting = false;
            }
        }

        /// <summary>
        /// The name an exporter type is offered under, here and in the output document's menu.
        /// </summary>
        internal static string Caption(Type exporterType)
        {
            if (exporterType == typeof(DiskExporter))
            {
                return Title(LocalizedResources.DiskExportTitle, "Save to disk");
            }
            if (exporterType == typeof(MailExporter))
            {
                return Title(LocalizedResources.MailExportTitle, "Send by mail");
            }
            return exporterType == typeof(FaxExporter) ? "Fax" : "Print";
        }

        private static string Title(string resource, string plain)
        {
            return string.IsNullOrEmpty(resource) ? plain : resource;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ExporterItem item = exporterComboBox.SelectedItem as ExporterItem;
            if (!selecting && item != null && document != null && selectionChanged != null)
            {
                selectionChanged(this, new ExporterChangedEventArgs(item.ExporterType));
            }
        }

        private sealed class ExporterItem
        {
            private readonly string caption;
            private readonly Type exporterType;

            public ExporterItem(string caption, Type exporterType)
            {
                this.caption = caption;
                this.exporterType = exporterType;
            }

            public Type ExporterType
            {
                get { return exporterType; }
            }

            public override string ToString()
            {
                return caption;
            }
        }
    }
}
