/*
 * Builds the view of a disk export: an image sits beside a details table in a stack layout. The
 * table's first row holds a title spanning both columns. Its second row pairs a fixed caption with
 * a detail label. The title and detail labels are stored in the inherited TitleLabel and
 * DetailLabel members, while the caption label is not kept.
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
    /// Describes an export to disk
    /// </summary>
    public class DiskExportPanel : ExportPanel<DiskExporter>
    {
        public DiskExportPanel()
        {
            Layout = new StackLayout();
            // A null constraint gives the image the stack layout's default placement, while the
            // details table is added with Fill.
            Children.Add(new ImageBox(LocalizedResources.DiskExportImage), null);
            CompositeControl details = new CompositeControl();
            // Only the second column has a nonzero weight, and both rows have weight 0.
            details.Layout = new TableLayout(new float[] { 0f, 1f }, new float[] { 0f, 0f }, Padding.Empty);
            Children.Add(details, new StackConstraint(SizeMode.Fill));
            // The title cell starts at column 0, row 0 and spans two columns and one row, so it
            // covers the table's full width.
            details.Children.Add(TitleLabel = new TextLabel(LocalizedResources.DiskExportTitle, ContentAlignment.MiddleLeft),
                new TableCell(0, 0, 2, 1, ContentAlignment.MiddleLeft, SizeMode.Fill, Padding.Empty));
            details.Children.Add(new TextLabel(LocalizedResources.DiskExportLabel, ContentAlignment.MiddleLeft),
                new TableCell(0, 1, ContentAlignment.MiddleLeft, SizeMode.Auto));
            details.Children.Add(DetailLabel = new TextLabel(StringTable4.GetString(2041806323), ContentAlignment.MiddleLeft),
                new TableCell(1, 1, ContentAlignment.MiddleLeft, SizeMode.Auto));
        }
    }
}
