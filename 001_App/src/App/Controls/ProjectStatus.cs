using Controls;
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
	/// <summary>
	/// Represents changes made since the last save.
	/// </summary>
	public sealed class ProjectStatus
	{
		#region Fields

		/// <summary>
		/// Holds the value of the Project property.
		/// </summary>
		private readonly Project project;

		/// <summary>
		/// Holds the value of the HasSettingsChanged property.
		/// </summary>
		private bool settingsChanged;

		/// <summary>
		/// Holds the value of the HasLayoutChanged property.
		/// </summary>
		private bool layoutChanged;

		/// <summary>
		/// Holds the value of the HasOrderChanged property.
		/// </summary>
		private bool orderChanged;

		/// <summary>
		/// Holds the value of the HasExporter property.
		/// </summary>
		private bool hasExporter;

		/// <summary>
		/// Holds the value of the IsExporterConfigured property.
		/// </summary>
		private bool exporterConfigured;

		/// <summary>
		/// Holds the value of the HasDataSource property.
		/// </summary>
		private bool hasDataSource;

		/// <summary>
		/// Holds the value of the IsDataSourceConfigured property.
		/// </summary>
		private bool dataSourceConfigured;

		/// <summary>
		/// Indicates whether the cached values must be recomputed.
		/// </summary>
		private bool dirty = true;

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the Dirty event of the project.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DirtyEventArgs"/> instance containing the event data.</param>
		private void OnProjectDirty(object sender, DirtyEventArgs e)
		{
			// Only marks the cache stale. The actual work is deferred to the next property read,
			// so a burst of changes costs a single recompute.
			dirty = true;
		}

		#endregion

		#region My Methods

		/// <summary>
		/// Recompute too-often computed properties.
		/// </summary>
		private void Recompute()
		{
			// While the project is updating, the cache is left dirty and the old values are
			// returned. They are refreshed on the first read after the update ends.
			if (dirty && !project.Updating)
			{
				settingsChanged = ProjectCommands.GetSettingsChanged(project);
				layoutChanged = ProjectCommands.GetLayoutChanged(project);
				orderChanged = ProjectCommands.GetOrderChanged(project);
				OutputDocument outputDocument = ProjectCommands.GetOutputDocument(project);
				this.hasExporter = outputDocument != null && outputDocument.Exporter != null;
				// Short-circuits on hasExporter so that Exporter is only read when the output
				// document and its exporter both exist.
				this.exporterConfigured = this.hasExporter && outputDocument.Exporter.IsConfigured;
				Data data = ProjectCommands.GetData(project);
				hasDataSource = data != null && data.DataSource != null;
				// The same guard applies as for the exporter: a missing data or data source yields
				// false for both flags.
				dataSourceConfigured = hasDataSource && data.DataSource.IsConfigured;
				dirty = false;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="ProjectStatus"/> class.
		/// </summary>
		/// <param name="project">The project.</param>
		internal ProjectStatus(Project project)
		{
			this.project = project;
			// This subscription ties the status to the project's lifetime. Nothing in this class
			// removes the handler.
			this.project.Dirty += OnProjectDirty;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the project for which changes are recorded.
		/// </summary>
		/// <value>The project.</value>
		public Project Project
		{
			get
			{
				return this.project;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the settings have been changed.
		/// </summary>
		/// <value><c>true</c> if the settings have changed; <c>false</c> if they are still untouched.</value>
		public bool HasSettingsChanged
		{
			get
			{
				Recompute();
				return settingsChanged;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the layout has been changed.
		/// </summary>
		/// <value>
		/// 	<c>true</c> the layout has changed; <c>false</c> if it is still untouched.
		/// </value>
		public bool HasLayoutChanged
		{
			get
			{
				Recompute();
				return layoutChanged;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the order has been changed.
		/// </summary>
		/// <value>
		/// 	<c>true</c> the order has changed; <c>false</c> if it is still untouched.
		/// </value>
		public bool HasOrderChanged
		{
			get
			{
				Recompute();
				return orderChanged;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the project has been modified.
		/// </summary>
		/// <value><c>true</c> if the project is modified; <c>false</c> if it is clean.</value>
		public bool IsModified
		{
			get
			{
				Recompute();
				return settingsChanged || layoutChanged || orderChanged;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the output document has an exporter.
		/// </summary>
		/// <value><c>true</c> if an exporter is set; <c>false</c> if not.</value>
		public bool HasExporter
		{
			get
			{
				Recompute();
				return hasExporter;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the exporter has been configured.
		/// </summary>
		/// <value><c>true</c> if the exporter has been configured; <c>false</c> if it not.</value>
		public bool IsExporterConfigured
		{
			get
			{
				Recompute();
				return this.exporterConfigured;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the data has a data source.
		/// </summary>
		/// <value><c>true</c> if a data source is set; <c>false</c> if not.</value>
		public bool HasDataSource
		{
			get
			{
				Recompute();
				return hasDataSource;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the data source has been configured.
		/// </summary>
		/// <value><c>true</c> if the data source has been configured; <c>false</c> if it not.</value>
		public bool IsDataSourceConfigured
		{
			get
			{
				Recompute();
				return this.dataSourceConfigured;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this project is ready for creating output.
		/// </summary>
		/// <value><c>true</c> if this project is ready for creating output; otherwise, <c>false</c>.</value>
		public bool IsReady
		{
			get
			{
				Recompute();
				// Ready needs an unsaved change plus an exporter and a data source that are both
				// present and configured. For example, a configured but unmodified project is not
				// ready.
				return IsModified && this.hasExporter && this.hasDataSource && this.exporterConfigured && this.dataSourceConfigured;
			}
		}

		#endregion
	}
}
