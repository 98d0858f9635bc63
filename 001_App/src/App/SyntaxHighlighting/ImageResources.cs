using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using App.Resources;

namespace App.SyntaxHighlighting
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal sealed class ImageResources
	{
		internal ImageResources()
		{
		}

		internal static ResourceManager Manager()
		{
			bool flag = object.ReferenceEquals(resourceManager, null);
			if (flag)
			{
				ResourceManager manager = new ResourceManager(StringTable3.GetString(1847101975), typeof(ImageResources).Assembly);
				resourceManager = manager;
			}
			return resourceManager;
		}

		internal static Bitmap ResourceBitmapA()
		{
			object @object = ImageResources.Manager().GetObject(StringDecoder2.DecodeString(2041806105), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap ResourceBitmapB()
		{
			object @object = ImageResources.Manager().GetObject(StringTable4.GetString(2041806107), resourceCulture);
			return (Bitmap)@object;
		}

		private static ResourceManager resourceManager;

		private static CultureInfo resourceCulture;
	}
}
