using Controls;
using Editor.Shell;
using GarbeNo.PDFMergician.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Controls
{
	/// <summary>
	/// Runs a background scan of template, output and data pages. It reports fields that are
	/// missing or moved compared with a freshly scanned copy of each page.
	/// </summary>
	internal sealed class PageDifferenceScanner
	{
		#region Event Handler

		/// <summary>
		/// Occurs when the background worker has completed to work.
		/// </summary>
		private EventHandler<ExportEventArgs> scanCompleted;

		/// <summary>
		/// Adds an event handler that is called when the scan has completed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void AddScanCompletedListener(EventHandler<ExportEventArgs> handler)
		{
			// Synchronized for the same reason as the other listener registrations, so handlers
			// added from several threads are not lost.
			scanCompleted += handler;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Holds the value of the Project property.
		/// </summary>
		private readonly Project project;

		/// <summary>
		/// Ska arbeta i bakgrunden.
		/// </summary>
		private readonly BackgroundWorker worker;

		#endregion

		#region Collected analysis problems

		/// <summary>
		/// Holds the collected analysis problems.
		/// </summary>
		private readonly List<MergeSource> problems = new List<MergeSource>();

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="PageDifferenceScanner"/> class.
		/// </summary>
		public PageDifferenceScanner(Project project)
		{
			this.project = project;
			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += OnDoWork;
			worker.RunWorkerCompleted += OnRunWorkerCompleted;
		}

		#endregion

		#region Thread Methods

		/// <summary>
		/// Starts asynchroneous (parallel) analysis of the project.
		/// </summary>
		public void StartScan()
		{
			// RunWorkerAsync throws if a scan is still running, so a scan must finish or be
			// cancelled before it is started again.
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Cancels the analysis.
		/// </summary>
		public void CancelScan()
		{
			try
			{
				// CancelAsync only sets a request flag. OnDoWork checks it between sources and
				// marks the run cancelled, so the completed event is suppressed.
				worker.CancelAsync();
			}
			catch
			{
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the <see cref="System.ComponentModel.BackgroundWorker.DoWork"/> event, which does the work of analysing the project.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
		private void OnDoWork(object sender, DoWorkEventArgs args)
		{
			// All three sources add to one shared list, so each problem keeps its source name to
			// show where it came from.
			this.problems.Clear();
			this.Analyze(ProjectCommands.GetTemplatePages(project), SourceNames.GetTemplateName(), this.problems);
			if (!worker.CancellationPending)
			{
				this.Analyze(ProjectCommands.GetOutputPages(project), SourceNames.GetOutputName(), this.problems);
			}
			if (!worker.CancellationPending)
			{
				this.Analyze(ProjectCommands.GetDataPages(project), SourceNames.GetDataName(), this.problems);
			}
			args.Cancel = worker.CancellationPending;
		}

		/// <summary>
		/// Handles the <see cref="BackgroundWorker.RunWorkerCompleted"/> event,
		/// which signals that the project has been analysed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			// A cancelled scan reports nothing. Otherwise a copy of the list is passed, so
			// listeners never hold the live collection.
			if (!args.Cancelled && this.scanCompleted != null)
			{
				this.scanCompleted(this, new ExportEventArgs(this.project, problems.ToArray()));
			}
		}

		#endregion

		#region Private Utility Methods

		/// <summary>
		/// Analyzes the specified pages for differences created due to template changes.
		/// </summary>
		/// <param name="sourcePages">The source pages.</param>
		/// <param name="sourceDescription">A textual name of the source (template, output or data).</param>
		/// <param name="result">The list of analysis problems to add to in case of discrepancies.</param>
		private void Analyze(PageSet sourcePages, string sourceDescription, List<MergeSource> result)
		{
			try
			{
				if (sourcePages.PageCount > 0)
				{
					foreach (PageNode node in sourcePages.Pages)
					{
						// Each page is compared with a newly scanned node of itself. The lists are
						// created per page, so results never mix between pages.
						Page page = (Page)node;

						// create lists for results
						List<MergeNode> misses = new List<MergeNode>();
						List<MergeNode> surpluses = new List<MergeNode>();
						List<MergeNode> positionProblems = new List<MergeNode>();

						// create a scanned page
						Page scannedPage = (Page)page.CreateScannedNode();

						// compare with the scanned page
						((ISynchronizableFieldContainerNode)page).Compare(((ISynchronizableFieldContainerNode)scannedPage), misses, surpluses, positionProblems);

						// Only missing and misplaced fields become problems. Surplus fields are
						// collected by Compare but never reported.
						if (misses.Count > 0)
						{
							result.Add(new MergeSource(MergeMode.Missing, sourceDescription, page, misses.ToArray()));
						}
						if (positionProblems.Count > 0)
						{
							result.Add(new MergeSource(MergeMode.Misplaced, sourceDescription, page, positionProblems.ToArray()));
						}
					}
				}
			}
			catch
			{
			}
		}

		#endregion
	}
}
