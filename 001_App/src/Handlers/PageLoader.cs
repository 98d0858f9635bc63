/*
 * Queues one render job per page request. When a job completes, it raises a page-rendered
 * notification with the page's index and template node, then a refresh notification. Listeners
 * subscribe to page-rendered notifications through AddPageRenderedHandler, and jobs run through
 * the RenderQueue given to the constructor.
 */
namespace Handlers
{
    using System;
    using System.Runtime.CompilerServices;

    using App.Exporting.Events;
    using App.SyntaxHighlighting;

    using TallComponents.PDF;
    using Page = TallComponents.PDF.Page;

    using GarbeNo.PDFMergician.Core;

    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification =
            "Needed for GUI controls")]
    internal sealed class PageLoader
    {
        private EventHandler refreshed;
        private EventHandler<NodeChangedEventArgs> pageRendered;

        private readonly RenderQueue queue;

        internal PageLoader(RenderQueue queue)
        {
            this.queue = queue;
        }

        /// <summary>
        /// Synchronized locks the instance, so concurrent subscriptions cannot overwrite each
        /// other's combined delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddPageRenderedHandler(EventHandler<NodeChangedEventArgs> handler)
        {
            this.pageRendered += handler;
        }

        internal void RenderPage(PageRenderRequest pageRequest)
        {
            PageRenderRequest request = pageRequest;

            RenderJob job = new RenderJob(request.GetSource());

            job.AddCompletedHandler
            (
                (sender, e) =>
                    {
                        // GetPage may return null for the owner; then found is false and index 0
                        // is reported, so handlers must check found before trusting the index.
                        Page page = request.GetPage(e.GetOwner());
                        int pageIndex = page != null ? page.Index : 0;

                        OnPageRendered(page != null, e.GetOwner(), pageIndex, request.GetTemplateNode());

                        /// Refresh
                        this.OnRefreshed();
                    }
            );

            // The completion handler is attached before enqueueing, so a job that finishes quickly
            // still reports back.
            this.queue.Enqueue(job);
        }

        private void OnRefreshed()
        {
            // Nothing is raised when no handler is attached.
            if (this.refreshed != null)
            {
                this.refreshed(this, EventArgs.Empty);
            }
        }

        private void OnPageRendered(bool found, TemplateOwner owner, int pageIndex, ITemplateNode node)
        {
            // Nothing is raised when no handler is attached.
            if (this.pageRendered != null)
            {
                this.pageRendered(this, new NodeChangedEventArgs(found, owner, pageIndex, node));
            }
        }
    }
}
