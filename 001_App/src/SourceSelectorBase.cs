/*
 * Base class that selectors derive from to report a chosen source type. Subclasses call
 * RaiseSourceSelected, which invokes SelectionChanged with the selector as sender and the Type
 * wrapped in ExporterChangedEventArgs.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using GarbeNo.PDFMergician.Core; using App.Exporting.Events;namespace DataSourceControls{
	public class SourceSelectorBase : System.Windows.Forms.UserControl
	{
		private App.Exporting.Events.PageActionHandler selectionChanged;

		public SourceSelectorBase()
		{
		}
		public event App.Exporting.Events.PageActionHandler SelectionChanged
		{
			add
			{
				selectionChanged += value;
			}
			remove
			{
				selectionChanged -= value;
			}
		}

		protected void RaiseSourceSelected(System.Type sourceType)
		{
			// With no subscribers the call does nothing.
			if (selectionChanged != null)
			{
				selectionChanged(this, new App.Exporting.Events.ExporterChangedEventArgs(sourceType));
			}
		}
	}
}
