using System.Runtime.InteropServices;

namespace App.Support
{
    /// <summary>
    /// The files opened or saved last, newest first.
    /// </summary>
    [ComVisible(false)]
    public sealed class RecentFileList : RecentList<RecentFile>
    {
        /// <summary>
        /// Puts the file at the top of the list.
        /// </summary>
        public void AddFile(RecentFile file)
        {
            Push(file);
        }
    }
}
