/*
 * Builds the view of a mail export with the same structure as the disk panel, using the mail
 * image, title and caption resources. An image is stacked beside a two-column details table, with
 * a title across the first row and a caption next to a detail label in the second. The title and
 * detail labels go into the inherited TitleLabel and DetailLabel members.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Exporting.Events;
using App.Resources;
using Controls;
using Layouts;
using GarbeNo.PDFMergician.Core;
using Visuals;

namespace App.Exporting.Controls
{
    /// <summary>
    /// Describes an export by mail
    /// </summary>
    public class MailExportPanel : ExportPanel<MailExporter>
    {
        public MailExportPanel()
        {
            Layout = new StackLayout();
            Children.Add(new ImageBox(LocalizedResources.MailExportImage), null);
            CompositeControl details = new CompositeControl();
            // Only the second column has a nonzero weight. Both rows have weight 0.
            details.Layout = new TableLayout(new float[] { 0f, 1f }, new float[] { 0f, 0f }, Padding.Empty);
            Children.Add(details, new StackConstraint(SizeMode.Fill));
            // The title cell spans both columns of row 0. The caption and detail cells below it
            // each take one column.
            details.Children.Add(TitleLabel = new TextLabel(LocalizedResources.MailExportTitle, ContentAlignment.MiddleLeft),
                new TableCell(0, 0, 2, 1, ContentAlignment.MiddleLeft, SizeMode.Fill, Padding.Empty));
            details.Children.Add(new TextLabel(LocalizedResources.MailExportLabel, ContentAlignment.MiddleLeft),
                new TableCell(0, 1, ContentAlignment.MiddleLeft, SizeMode.Auto));
            details.Children.Add(DetailLabel = new TextLabel(StringTable4.GetString(2041806323), ContentAlignment.MiddleLeft),
                new TableCell(1, 1, ContentAlignment.MiddleLeft, SizeMode.Auto));
        }
    }
}
