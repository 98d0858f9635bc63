using System;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Carries the node an event is about.
    /// </summary>
    public class MergeNodeEventArgs : EventArgs
    {
        private readonly MergeNode mergeNode;

        public MergeNodeEventArgs(MergeNode mergeNode)
        {
            this.mergeNode = mergeNode;
        }

        public MergeNode MergeNode
        {
            get { return mergeNode; }
        }
    }
}
