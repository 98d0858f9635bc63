/*
 * Wraps a MergeNode as an Editor.Shell.BoundedElement and exposes the wrapped node read-only
 * through Node.
 */
namespace Handlers
{
    using TallComponents.PDF;

    using GarbeNo.PDFMergician.Core;

    public class MergeNodeAdapter : Editor.Shell.BoundedElement
    {
        private readonly MergeNode node;

        public MergeNodeAdapter(MergeNode node)
        {
            this.node = node;
        }

        public MergeNode Node
        {
            get
            {
                return this.node;
            }
        }
    }
}
