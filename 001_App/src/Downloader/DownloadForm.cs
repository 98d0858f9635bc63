/*
 * Downloads the file at UriValue to DownloadLocation on a background worker that starts as soon as
 * the form loads, so both properties must be set before it is shown. Download streams the response
 * into a temporary file beside the target and then swaps it in. Closing the form only requests
 * cancellation. Result turns the outcome into the Failed or Completed event and a DialogResult: an
 * error gives Cancel, a cancellation gives Cancel and a success gives OK.
 */
using Activation;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Downloader
{
    /// <summary>
    /// Represents a dialog which downloads an update file.
    /// </summary>
    public partial class DownloadForm : ThemedForm
    {
        private EventHandler m_DownloadForm_Failed;
        private EventHandler m_DownloadForm_Completed;
        private String mUriValue;
        private String mDownloadLocation;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadForm"/> class.
        /// </summary>
        public DownloadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when the download fails.
        /// </summary>
        public event EventHandler Failed
        {
            add { m_DownloadForm_Failed += value; }
            remove { m_DownloadForm_Failed -= value; }
        }

        /// <summary>
        /// Occurs when the download completes.
        /// </summary>
        public event EventHandler Completed
        {
            add { m_DownloadForm_Completed += value; }
            remove { m_DownloadForm_Completed -= value; }
        }
        
        /// <summary>
        /// The uri to download from.
        /// </summary>
        public String UriValue
        {
            get { return mUriValue; }
            set { mUriValue = value; }
        }

        /// <summary>
        /// Gets or sets the download location.
        /// </summary>
        /// <value>
        /// The download location.
        /// </value>
        public String DownloadLocation
        {
            get { return mDownloadLocation; }
            set { mDownloadLocation = value; }
        }

        /// <summary>
        /// Cancellation is only requested here. The worker stops after its current read returns,
        /// then deletes its temporary file.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            backgroundWorker1.RunWorkerAsync();
        }

        private void Download(Object sender, DoWorkEventArgs e)
        {
            HttpWebRequest execReq = (HttpWebRequest)WebRequest.Create(mUriValue);
            HttpWebResponse response = (HttpWebResponse)execReq.GetResponse();

            // work on local disk
            Directory.CreateDirectory(Path.GetDirectoryName(mDownloadLocation));
            string tmpFile = mDownloadLocation + ".download_" + Path.GetRandomFileName();

            using (FileStream fs = new FileStream(tmpFile, FileMode.Create, FileAccess.Write))
            {
                // download buffer
                byte[] buffer = new byte[64 * 1024];
                int read;

                // Cancellation is checked only after each read returns, so a stalled read delays
                // it. A chunk read after cancellation is dropped, not written.
                while ((read = response.GetResponseStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    fs.Write(buffer, 0, read);
                }
            }

            if (e.Cancel)
            {
                File.Delete(tmpFile);
                return;
            }

            // File.Delete does nothing if the file is missing, so a first download also works. The
            // delete is needed because File.Move throws when the destination already exists.
            File.Delete(mDownloadLocation);
            File.Move(tmpFile, mDownloadLocation);
        }

        private void Result(Object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown inside Download arrives here as e.Error.
            if (e.Error != null)
            {
                if (m_DownloadForm_Failed != null)
                    m_DownloadForm_Failed(this, EventArgs.Empty);

                DialogResult = DialogResult.Cancel;
            }
            else if (e.Cancelled)
            {
                // Only an error raises Failed; a cancellation sets Cancel without raising either
                // event.
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Call file loaded event.
                if (m_DownloadForm_Completed != null)
                    m_DownloadForm_Completed(this, EventArgs.Empty);

                DialogResult = DialogResult.OK;
            }
        }
    }
}
