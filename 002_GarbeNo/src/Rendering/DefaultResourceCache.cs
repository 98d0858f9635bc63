/*
 * A document resource cache that fixes its base constructor arguments to false and 1 and adds
 * nothing else.
 */
using GarbeNo.PDFMergician.Core;

namespace Rendering
{
    internal sealed class DefaultResourceCache : ResourceCache<DocumentResource>
    {
        internal DefaultResourceCache()
            : base(false, 1)
        {
        }
    }
}
