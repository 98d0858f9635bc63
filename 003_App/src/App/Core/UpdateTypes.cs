using System;
using App.Configuration;

namespace App.Core
{
    /// <summary>
    /// Outcome carried by an update status message.
    /// </summary>
    public enum StatusKind
    {
        Completed,
        Error
    }

    /// <summary>
    /// Whether a remote update applies to the installed version, or the check failed.
    /// </summary>
    internal enum CheckStatus
    {
        Compatible,
        Incompatible,
        Failed
    }

    /// <summary>
    /// State of the task queue: the flags of the run that ended last.
    /// </summary>
    [Flags]
    internal enum WorkStatus
    {
        None = 0,
        Completed = 1,
        Cancelled = 2
    }

    internal enum ItemStatus
    {
        NotAvailable,
        Checking,
        Available,
        Installing,
        Installed
    }

    /// <summary>
    /// Steps of an install, saved after each one so an interrupted install resumes.
    /// </summary>
    public enum UpdateStep
    {
        Idle,
        Scan,
        Download,
        Backup,
        Compare,
        Inflate,
        Remove
    }

    public delegate void ProgressCallback(string message);

    public delegate void StatusEventHandler(object sender, UpdateEventArgs e);

    internal delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    /// <summary>
    /// A path an entry asks the user for; the handler writes the answer back.
    /// </summary>
    internal sealed class SelectionEventArgs : EventArgs
    {
        private string _Path;

        internal SelectionEventArgs(string path)
        {
            this._Path = path;
        }

        internal string GetPath()
        {
            return this._Path;
        }

        internal void SetPath(string path)
        {
            this._Path = path;
        }
    }

    /// <summary>
    /// Result of checking one application against its update descriptor.
    /// </summary>
    internal sealed class CheckResult
    {
        private readonly CheckStatus _Status;
        private readonly bool _Newer;
        private readonly UpdateInfo _Info;
        private readonly string _Error;

        internal CheckResult(CheckStatus status, bool newer, UpdateInfo info)
        {
            this._Status = status;
            this._Newer = newer;
            this._Info = info;
        }

        internal CheckResult(CheckStatus status, string error)
        {
            this._Status = status;
            this._Error = error;
        }

        internal CheckStatus GetStatus()
        {
            return this._Status;
        }

        internal UpdateInfo GetInfo()
        {
            return this._Info;
        }

        internal string GetError()
        {
            return this._Error;
        }

        /// <summary>
        /// An update is available when it applies to the installed version and is newer.
        /// </summary>
        internal bool IsAvailable()
        {
            return this._Status == CheckStatus.Compatible && this._Newer;
        }
    }
}
