using System;
using System.Drawing;
using App.Exporting.Events;
using GarbeNo.PDFMergician.Core;
using PageMaps;
using Image = System.Drawing.Image;

namespace App.Controls
{
    public static partial class FieldRegistry
    {
        public sealed partial class OutputDocumentFieldDefinition
        {
            /// <summary>
            /// Puts one command per output format under <paramref name="parent"/>: save to disk,
            /// print, fax and mail. A command sets the document's exporter to its format.
            /// </summary>
            static void AddExporterButtons(CommandMenu menu, TMergeContext context, CommandItem parent, OutputDocument document)
            {
                parent.AddItems(new CommandItem[]
                {
                    CreateExporterButton(menu, context, document, typeof(DiskExporter), LocalizedResources.DiskExportImage),
                    CreateExporterButton(menu, context, document, typeof(PrintExporter), null),
                    CreateExporterButton(menu, context, document, typeof(FaxExporter), null),
                    CreateExporterButton(menu, context, document, typeof(MailExporter), LocalizedResources.MailExportImage)
                });
            }

            private static CommandItem CreateExporterButton(CommandMenu menu, TMergeContext context, OutputDocument document, Type exporterType, Image image)
            {
                return menu.CreateButton(exporterType.Name, App.Exporting.Controls.ExporterPicker.Caption(exporterType), image, delegate(object sender, EventArgs e)
                {
                    SetExporter(document, exporterType);
                    context.UpdateEditor(document);
                });
            }
        }
    }
}
