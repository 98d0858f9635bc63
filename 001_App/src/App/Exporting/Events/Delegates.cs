/*
 * Declares handler signatures for page events, exporter changes and item selection.
 */
namespace App.Exporting.Events
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);

    public delegate void PageActionHandler(object sender, ExporterChangedEventArgs e);
}

namespace Handlers
{
    public delegate void ItemSelectedHandler(object sender, ItemSelectedEventArgs e);
}
