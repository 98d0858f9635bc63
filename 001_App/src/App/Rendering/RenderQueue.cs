using System;
using System.Collections.Generic;
using GarbeNo.PDFMergician.Core;
using Page = TallComponents.PDF.Page;
using TcDocument = TallComponents.PDF.Document;

namespace App.SyntaxHighlighting
{
	/// <summary>
	/// A template document loaded for showing its pages; when it could not be loaded, the
	/// document is null and the error says why.
	/// </summary>
	internal sealed class TemplateOwner
	{
		private readonly ITemplateNode node;
		private readonly TcDocument document;
		private readonly Exception error;

		internal TemplateOwner(ITemplateNode node, TcDocument document, Exception error)
		{
			this.node = node;
			this.document = document;
			this.error = error;
		}

		public ITemplateNode GetNode()
		{
			return node;
		}

		public TcDocument GetDocument()
		{
			return document;
		}

		public Exception GetError()
		{
			return error;
		}
	}

	/// <summary>
	/// Tells that a render job finished, with the document it loaded.
	/// </summary>
	internal sealed class RenderJobEventArgs : EventArgs
	{
		private readonly TemplateOwner owner;

		internal RenderJobEventArgs(TemplateOwner owner)
		{
			this.owner = owner;
		}

		public TemplateOwner GetOwner()
		{
			return owner;
		}
	}

	/// <summary>
	/// Loads the template document of a node; the completed handlers get the loaded document.
	/// </summary>
	internal sealed class RenderJob
	{
		private readonly TemplateNode source;
		private EventHandler<RenderJobEventArgs> completed;

		internal RenderJob(TemplateNode source)
		{
			this.source = source;
		}

		public void AddCompletedHandler(EventHandler<RenderJobEventArgs> handler)
		{
			completed += handler;
		}

		internal void Run()
		{
			TemplateOwner owner;
			try
			{
				owner = new TemplateOwner(source, source.LoadDocument(), null);
			}
			catch (Exception exception)
			{
				owner = new TemplateOwner(source, null, exception);
			}
			if (completed != null)
			{
				completed(this, new RenderJobEventArgs(owner));
			}
		}
	}

	/// <summary>
	/// Runs render jobs one after another in the order they were put in.
	/// </summary>
	internal sealed class RenderQueue
	{
		private readonly Queue<RenderJob> jobs = new Queue<RenderJob>();
		private bool running;

		internal void Enqueue(RenderJob job)
		{
			jobs.Enqueue(job);
			if (!running)
			{
				running = true;
				try
				{
					while (jobs.Count > 0)
					{
						jobs.Dequeue().Run();
					}
				}
				finally
				{
					running = false;
				}
			}
		}
	}

	/// <summary>
	/// Asks for a page of a template: the node whose template is loaded and the page of it shown.
	/// </summary>
	internal sealed class PageRenderRequest
	{
		private readonly TemplateNode node;
		private readonly int pageIndex;

		internal PageRenderRequest(TemplateNode node, int pageIndex)
		{
			this.node = node;
			this.pageIndex = pageIndex;
		}

		public TemplateNode GetSource()
		{
			return node;
		}

		public ITemplateNode GetTemplateNode()
		{
			return node;
		}

		/// <summary>
		/// Gets the requested page of the loaded document; null when the document could not be
		/// loaded or has no such page.
		/// </summary>
		public Page GetPage(TemplateOwner owner)
		{
			TcDocument document = owner.GetDocument();
			if (document == null || pageIndex < 0 || pageIndex >= document.Pages.Count)
			{
				return null;
			}
			return document.Pages[pageIndex];
		}
	}
}
