/*
 * Synchronized cache of document resources whose shared instance comes from InstanceHolder, so
 * callers reach one common object through Instance instead of constructing their own.
 */
using App.Layout;
using GarbeNo.PDFMergician.Core;

namespace Rendering
{
    internal sealed class DocumentResourceCache : SynchronizedResourceCache<DocumentResource>
    {
        internal static DocumentResourceCache Instance
        {
            get
            {
                return InstanceHolder<DocumentResourceCache>.Instance;
            }
        }

        private static int DefaultCapacity
        {
            get
            {
                return 5;
            }
        }
    }
}
