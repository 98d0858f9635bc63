using System;

namespace GarbeNo.PDFMergician.Core {

  /// <summary>
  /// Exceptions that are thrown when cloning failes.
  /// </summary>
  public sealed class CloneException : MergeException {

    #region Constructors
    /// <summary>
    /// Constructs a new instance of the CloneException class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner exception.</param>
    public CloneException( string message, Exception inner ) : base( message, inner ) { }
    #endregion

  }

}
