namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A merge exception that is passed on to the caller rather than logged.
    /// </summary>
    public class PassThroughMergeException : MergeException
    {
        public PassThroughMergeException(string message) : base(message) { }
    }
}
