using System;

namespace Controls
{
    /// <summary>
    /// Owns the editors of nodes: an editor asks it to batch the changes it makes into one update.
    /// </summary>
    public abstract class NodeOwner
    {
        /// <summary>
        /// Begins an update that ends when the returned scope is disposed; may return null.
        /// </summary>
        public abstract IDisposable BeginUpdate();
    }
}
