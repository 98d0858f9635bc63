/*
 * Chooses a data source type through one of two child selectors, picked by the current Edition: a
 * type list for XML and a source-type combo box for Database. Both children are created and wired
 * at construction, and each child's selection is raised again as this control's SelectionChanged,
 * with this control as sender. Changing Edition calls ShowEditionControl.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using System.Xml; using GarbeNo.PDFMergician.Core;namespace DataSourceControls{
	public partial class EditionSelector : SourceSelectorBase
	{
		private Edition edition;

		private TypeListControl typeList;

		private SourceTypeSelector sourceTypeSelector;
		
		private System.ComponentModel.Container components;

		public EditionSelector()
		{
			InitializeComponent();
			// Docking is set after InitializeComponent, so the designer locations are replaced by
			// top docking.
			typeList.Dock = DockStyle.Top;
			sourceTypeSelector.Dock = DockStyle.Top;
			ShowEditionControl();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Both selection handlers are attached here, so a selection in either child is forwarded
		/// whatever the current edition is.
		/// </summary>
		private void InitializeComponent()
		{
			typeList = new TypeListControl();
			sourceTypeSelector = new SourceTypeSelector();
			this.SuspendLayout();
			typeList.Location = new System.Drawing.Point(40, 40);
			typeList.Name = App.Resources.StringDecoder4.DecodeString(2041806187);
			typeList.Size = new System.Drawing.Size(216, 152);
			typeList.TabIndex = 0;
			typeList.SelectionChanged += new App.Exporting.Events.PageActionHandler(OnTypeListSelectionChanged);
			sourceTypeSelector.Location = new System.Drawing.Point(208, 176);
			sourceTypeSelector.Name = App.Resources.StringTable4.GetString(2041806203);
			sourceTypeSelector.Size = new System.Drawing.Size(216, 40);
			sourceTypeSelector.TabIndex = 1;
			sourceTypeSelector.SelectionChanged += new App.Exporting.Events.PageActionHandler(OnSourceTypeSelectionChanged);
			this.Controls.Add(sourceTypeSelector);
			this.Controls.Add(typeList);
			this.Name = App.Resources.StringTable4.GetString(2041806202);
			this.Size = new System.Drawing.Size(480, 312);
			this.ResumeLayout(false);
		}

		public void ApplySourceType(System.Type sourceType)
		{
			// Editions other than XML and Database fall through the switch and leave both
			// selectors unchanged.
			switch (edition)
			{
				case Edition.XML:
					typeList.SelectType(sourceType);
					break;

				case Edition.Database:
					sourceTypeSelector.SelectType(sourceType);
					break;
			}
		}

		public Edition Edition
		{
			get
			{
				return edition;
			}
			set
			{
				// ShowEditionControl runs only on a real change, so assigning the same edition
				// again does nothing.
				if (edition != value)
				{
					edition = value;
					ShowEditionControl();
				}
			}
		}

		public int ContentHeight
		{
			get
			{
				// Reports the height of the selector used by the current edition, and 0 for any
				// other edition.
				switch (edition)
				{
					case Edition.XML:
						return typeList.Height;

					case Edition.Database:
						return sourceTypeSelector.Height;

					default:
						return 0;
				}
			}
		}
		private void OnTypeListSelectionChanged(object sender, App.Exporting.Events.ExporterChangedEventArgs e)
		{
			RaiseSourceSelected(e.SourceType);
		}

		private void OnSourceTypeSelectionChanged(object sender, App.Exporting.Events.ExporterChangedEventArgs e)
		{
			RaiseSourceSelected(e.SourceType);
		}
	}	
}
