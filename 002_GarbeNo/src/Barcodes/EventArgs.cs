using System;

namespace Barcodes
{
    /// <summary>
    /// Tells that a barcode does not fit its box: the box's size and the size the bars need.
    /// </summary>
    public class WarningEventArgs : EventArgs
    {
        private readonly double width;
        private readonly double height;
        private readonly double requiredWidth;
        private readonly double requiredHeight;

        public WarningEventArgs(double width, double height, double requiredWidth, double requiredHeight)
        {
            this.width = width;
            this.height = height;
            this.requiredWidth = requiredWidth;
            this.requiredHeight = requiredHeight;
        }

        public double Width
        {
            get { return width; }
        }

        public double Height
        {
            get { return height; }
        }

        public double RequiredWidth
        {
            get { return requiredWidth; }
        }

        public double RequiredHeight
        {
            get { return requiredHeight; }
        }
    }

    /// <summary>
    /// Arguments of <see cref="DataHandler"/>.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of <see cref="ProgressHandler"/>.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of <see cref="ActionHandler"/>.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
    }
}
