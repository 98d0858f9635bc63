/*
 * Keeps a WinForms ImageList together with a dictionary from each added Image to its index, so an
 * Image added twice is stored once and keeps its first index. GetOrAddIndex is the only method
 * here that adds images. IndexOf only looks an image up. The copy constructor and CopyIndexesTo
 * replay the source's images through GetOrAddIndex. The cache converts implicitly to its ImageList
 * for controls that take one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Wrappers
{
    public class ImageListCache
    {
        /// <summary> 
        /// Backing store that contains images
        /// </summary>
        private readonly ImageList imageList;
        /// <summary>
        /// Map image on its position in the backing store
        /// </summary>
        private readonly Dictionary<Image, int> imageIndexes = new Dictionary<Image, int>();

        /// <summary>
        /// Create a new instance and specify the size of the images this instance deals with
        /// </summary>
        /// <param name="imageSize"></param>
        /// <param name="colorDepth"></param>
        public ImageListCache(Size imageSize, ColorDepth colorDepth)
        {
            this.imageList = new ImageList();
            this.imageList.ImageSize = imageSize;
            this.imageList.ColorDepth = colorDepth;
            // Pixels of this color are drawn transparent by the ImageList.
            this.imageList.TransparentColor = Color.Fuchsia;
        }

        public ImageListCache(ImageListCache source)
        {
            this.imageList = new ImageList();
            this.imageList.ImageSize = source.imageList.ImageSize;
            this.imageList.ColorDepth = source.imageList.ColorDepth;
            this.imageList.TransparentColor = Color.Fuchsia;
            // The copy numbers its own entries in the order the source dictionary enumerates them,
            // so look indexes up again in the copy instead of reusing the source's.
            source.CopyIndexesTo(this);
        }

        public int GetOrAddIndex(Image image)
        {
            int index;

            if (this.imageIndexes.TryGetValue(image, out index))
            {
                return index;
            }

            // The count before adding is the new image's index, since ImageList appends at the
            // end.
            index = this.imageList.Images.Count;
            this.imageList.Images.Add(image);
            this.imageIndexes[image] = index;
            return index;
        }

        public int IndexOf(Image image)
        {
            int index;
            if (this.imageIndexes.TryGetValue(image, out index))
            {
                return index;
            }
            else
            {
                // -1 means the image was never added through this cache; nothing is added here.
                return -1;
            }
        }

        public void CopyIndexesTo(ImageListCache target)
        {
            foreach (Image image in this.imageIndexes.Keys)
            {
                target.GetOrAddIndex(image);
            }
        }

        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
        }
        /// <summary>
        /// Returns the same ImageList instance, not a copy; a null cache throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator ImageList(ImageListCache cache)
        {
            return cache.imageList;
        }
    }
}
