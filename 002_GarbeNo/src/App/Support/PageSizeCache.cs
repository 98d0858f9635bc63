/*
 * Gives one shared cache of SizeF page sizes, reached through Instance and built on the
 * synchronized resource cache base.
 */
using System.Drawing;

namespace App.Support
{
	internal sealed class PageSizeCache : GarbeNo.PDFMergician.Core.SynchronizedResourceCache<SizeF>
	{
		#region //---- Static Instance instantiation ----
		internal static PageSizeCache Instance
		{
			get { return App.Layout.InstanceHolder<PageSizeCache>.Instance; }
		}
		#endregion


        public PageSizeCache() : base(false, 0)
		{
		}
	}
}
