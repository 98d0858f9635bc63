/*
 * Pairs a settable image list with a content object that is created once in the constructor and
 * exposed read-only.
 */
using System.Windows.Forms;

namespace App.SyntaxHighlighting
{
	public class ImageContainer
	{
		public ImageList Images
		{
			get
			{
				return this.images;
			}
			set
			{
				this.images = value;
			}
		}

		public ᜈ Content
		{
			get
			{
				return this.content;
			}
		}

		public ImageContainer()
		{
			this.content = new ᜈ();
		}

		private ImageList images;

		private ᜈ content;
	}
}
