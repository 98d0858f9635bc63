using System;
using App.Configuration;
using App.Core;

namespace App.Detection
{
    internal sealed partial class UpdateItem
    {
        /// <summary>
        /// Checks the update descriptor. The row shows the outcome; only installs are reported to
        /// the checker.
        /// </summary>
        private void CheckForUpdates()
        {
            Version installed = this._Reference.GetVersion();
            CheckResult result = new UpdateChecker().Check(this._Reference.GetKey(), installed, installed);

            SetStatus(result.IsAvailable() ? ItemStatus.Available : ItemStatus.NotAvailable);
            this._Update = result;

            if (result.GetStatus() == CheckStatus.Failed)
            {
                ErrorHandler(result.GetError());
            }
            else
            {
                Message(string.Empty);
            }
        }

        /// <summary>
        /// Installs the checked update into the application's folder. When the folder is gone the
        /// user is asked where the application is.
        /// </summary>
        private WorkStatus InstallUpdates()
        {
            string directory = this._Reference.GetDescription();
            if (!System.IO.Directory.Exists(directory) && this._DetailsRequestedDelegate != null)
            {
                SelectionEventArgs request = new SelectionEventArgs(directory);
                this._DetailsRequestedDelegate(this, request);
                directory = request.GetPath();
            }

            bool completed = false;
            using (Updater updater = new Updater())
            {
                updater.UpdateLocation = this._Reference.GetKey();
                updater.InstallDirectory = directory;
                updater.StepChanged += new ProgressCallback(MessageHandler);
                updater.DownloadProgress += new ProgressCallback(MessageHandler);
                updater.Status += delegate(object sender, UpdateEventArgs e)
                {
                    completed = e.Request.Product == StatusKind.Completed;
                    if (!completed)
                    {
                        ErrorHandler(e.Request.Language);
                    }
                };
                updater.Run(this._Update.GetInfo(), false);
            }

            SetStatus(completed ? ItemStatus.Installed : ItemStatus.Available);
            this._checker.QueuePending(this, completed);
            return WorkStatus.Completed;
        }
    }
}
