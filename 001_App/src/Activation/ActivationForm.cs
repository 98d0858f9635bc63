/*
 * Collects a user name, license key, email address and a chosen entry, then sends them as
 * URL-encoded values in a request body to the static ServerUrl, together with the product name and
 * the static Seats. Every edit re-runs UpdateOkButton, which decides whether OK may be pressed. OK
 * disables the form and starts the background worker. OnDoWork sends the request off the UI thread
 * and records the outcome in succeeded, which OnRunWorkerCompleted reads to show a message, set
 * the result and close. ServerUrl and Seats are shared by all instances and read when the request
 * is built, so they must be set before OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;
using App.Forms.Options;
using App.Resources;
using Downloader;
namespace Activation
{
    /// <summary>
    /// Result() reports how the dialog ended: Cancelled via the close button, Pending once OK is
    /// pressed, and Failed when the request does not return 200.
    /// </summary>
    internal sealed class ActivationForm : ThemedForm
    {
        #region Variables

        //Outcome of the dialog
        private ActivationResult result;

        //Whether the request succeeded
        private bool succeeded;

        //Selected entry
        private ResourceEntry selectedEntry;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label licenseKeyLabel;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.TextBox licenseKeyTextBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.TableLayoutPanel buttonTableLayoutPanel;
        private ActionButton okButton;
        private ActionButton cancelButton;
        private ActionButton closeButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.TableLayoutPanel headerTableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel headerFlowLayoutPanel;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Label successMessageLabel;
        private System.Windows.Forms.Label failureMessageLabel;
        private System.Windows.Forms.Label entryLabel;
        private DefaultComboBox entryComboBox;

        //Address of the server
        private static string serverUrl = null;

        //Number of seats
        private static int seats = -1;

        #endregion

        #region Properties

        /// <summary>
        /// Address of the server the registration is posted to
        /// </summary>
        public static string ServerUrl
        {
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        /// <summary>
        /// Number of seats
        /// </summary>
        public static int Seats
        {
            // Left at -1 unless SetSeats or the setter runs, and that -1 is then sent as is.
            get { return seats; }
            set { seats = value; }
        }

        /// <summary>
        /// Sets the address of the server the registration is posted to
        /// </summary>
        internal static void SetServerUrl(string url) { ServerUrl = url; }

        /// <summary>
        /// Sets the number of seats
        /// </summary>
        internal static void SetSeats(int count) { Seats = count; }

        /// <summary>
        /// Outcome of the dialog
        /// </summary>
        internal ActivationResult Result() { return result; }

        /// <summary>
        /// User name
        /// </summary>
        internal string UserName { get { return userNameTextBox.Text.Trim(); } }

        /// <summary>
        /// License key
        /// </summary>
        internal string LicenseKey { get { return licenseKeyTextBox.Text.Trim(); } }

        /// <summary>
        /// Email address
        /// </summary>
        internal string EmailAddress { get { return emailTextBox.Text.Trim(); } }

        #endregion

        #region Methods

        /// <summary>
        /// Update
        /// </summary>
        private void UpdateOkButton()
        {
            // The properties trim first, so a name of only spaces counts as empty and keeps OK
            // disabled.
            bool hasNameAndKey = UserName.Length > 0 && LicenseKey.Length > 0;
            // The email must be non-empty and contain the marker string returned by the resolver.
            bool hasEmail = EmailAddress.Length > 0 && EmailAddress.Contains(StringResolver.GetString(664850613));
            // `is` is false for null, so having no selection disables OK.
            bool hasEntry = entryComboBox.SelectedItem is ResourceEntry;

            okButton.Enabled = hasNameAndKey && hasEmail && hasEntry;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Cancel button clicked
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            result = ActivationResult.Cancelled;
            Close();
        }

        /// <summary>
        /// Input changed
        /// </summary>
        private void OnInputChanged(object sender, EventArgs e)
        {
            UpdateOkButton();
        }

        /// <summary>
        /// Ok button clicked
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // Disabling the whole form blocks edits and a second OK click while the worker runs;
            // OnRunWorkerCompleted enables it again.
            Enabled = false;

            result = ActivationResult.Pending;
            progressLabel.Visible = true;

            // The selection is read here on the UI thread and kept for OnDoWork; `as` gives null
            // for anything that is not a ResourceEntry, and OnDoWork then sends an empty value.
            selectedEntry = entryComboBox.SelectedItem as ResourceEntry;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Send registration to server
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs args)
        {
            // Any exception, including one raised while building the request, is swallowed;
            // succeeded then stays false and the completion handler shows the failure message.
            try
            {
                HttpStatusCode statusCode = HttpStatusCode.Created;
                string url = ServerUrl;
                string entryValue = this.selectedEntry != null ? this.selectedEntry.Value : string.Empty;
                // Six values fill the format string: the five text values are URL-encoded so
                // separator characters in user input cannot split the body, and Seats is formatted
                // as a plain number.
                string postData = string.Format(StringDecoder3.Decode(2041806330), HttpUtility.UrlEncode(UserName), HttpUtility.UrlEncode(LicenseKey),
                   HttpUtility.UrlEncode(EmailAddress), HttpUtility.UrlEncode(entryValue), HttpUtility.UrlEncode(Application.ProductName), Seats);
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                byte[] data = encoding.GetBytes(postData);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // A redirect is not followed, so its 3xx status is not 200 and counts as failure.
                request.AllowAutoRedirect = false;
                request.Method = StringTable2.GetString(2041806329);
                request.ContentType = StringTable4.GetString(2041806329);
                request.KeepAlive = false;
                // ASCII encoding yields one byte per character, so the character count equals
                // data.Length.
                request.ContentLength = postData.Length;

                try
                {
                    Stream stream = request.GetRequestStream();
                    stream.Write(data, 0, data.Length);
                    stream.Close();

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    response.Close();

                    statusCode = response.StatusCode;
                    // Only 200 counts as success; a 201 or any other status leaves succeeded
                    // false.
                    succeeded = statusCode == HttpStatusCode.OK;
                }
                catch (WebException e)
                {
                    // Error statuses from the server arrive as a WebException; succeeded is not
                    // set here, so they end as failure.
                    statusCode = ((HttpWebResponse)e.Response).StatusCode;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The registration has been send
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handler runs on the UI thread after DoWork ends, so succeeded already holds its
            // final value.
            progressLabel.Visible = false;

            if (succeeded)
            {
                // The success label's text acts as a format template, with the product name filled
                // in as argument {0}.
                DevComponents.DotNetBar.MessageBoxEx.Show(this, String.Format(CultureInfo.InvariantCulture, successMessageLabel.Text, Application.ProductName), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, failureMessageLabel.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only this branch changes result; after success it keeps the Pending value
                // OnOkClick set.
                result = ActivationResult.Failed;
            }

            // Mono ignores Close on a disabled form, so the form disabled by OnOkClick is enabled first.
            Enabled = true;
            Close();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the form and fills the entry list.
        /// </summary>
        internal ActivationForm()
        {
            InitializeComponent();
            // The combo box is a drop-down list, so the user can only pick one of these entries,
            // and OK stays disabled until they do.
            entryComboBox.Items.AddRange(ResourceEntry.Entries);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ActivationForm and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose(), not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the controls
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
            headerLabel = new System.Windows.Forms.Label();
            mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            userNameLabel = new System.Windows.Forms.Label();
            licenseKeyLabel = new System.Windows.Forms.Label();
            emailLabel = new System.Windows.Forms.Label();
            userNameTextBox = new System.Windows.Forms.TextBox();
            licenseKeyTextBox = new System.Windows.Forms.TextBox();
            emailTextBox = new System.Windows.Forms.TextBox();
            buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            okButton = new ActionButton();
            cancelButton = new ActionButton();
            closeButton = new ActionButton();
            headerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            logoPictureBox = new System.Windows.Forms.PictureBox();
            headerFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            progressLabel = new System.Windows.Forms.Label();
            entryLabel = new System.Windows.Forms.Label();
            entryComboBox = new DefaultComboBox();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            successMessageLabel = new System.Windows.Forms.Label();
            failureMessageLabel = new System.Windows.Forms.Label();
            mainTableLayoutPanel.SuspendLayout();
            buttonTableLayoutPanel.SuspendLayout();
            headerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
            headerFlowLayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            // headerLabel
            //
            resources.ApplyResources(headerLabel, StringDecoder.GetString(2041806334));
            headerLabel.Name = StringDecoder4.DecodeString(2041806334);
            //
            // mainTableLayoutPanel
            //
            resources.ApplyResources(mainTableLayoutPanel, StringDecoder2.DecodeString(2041806328));
            mainTableLayoutPanel.Controls.Add(userNameLabel, 0, 1);
            mainTableLayoutPanel.Controls.Add(licenseKeyLabel, 0, 2);
            mainTableLayoutPanel.Controls.Add(emailLabel, 0, 4);
            mainTableLayoutPanel.Controls.Add(userNameTextBox, 1, 1);
            mainTableLayoutPanel.Controls.Add(licenseKeyTextBox, 1, 2);
            mainTableLayoutPanel.Controls.Add(emailTextBox, 1, 4);
            mainTableLayoutPanel.Controls.Add(buttonTableLayoutPanel, 1, 6);
            mainTableLayoutPanel.Controls.Add(headerTableLayoutPanel, 0, 0);
            mainTableLayoutPanel.Controls.Add(progressLabel, 1, 5);
            mainTableLayoutPanel.Controls.Add(entryLabel, 0, 3);
            mainTableLayoutPanel.Controls.Add(entryComboBox, 1, 3);
            mainTableLayoutPanel.Name = StringDecryptor.DecodeString(2041806329);
            //
            // userNameLabel
            //
            resources.ApplyResources(userNameLabel, StringDecoder.GetString(2041806329));
            userNameLabel.Name = StringDecoder4.DecodeString(2041806329);
            //
            // licenseKeyLabel
            //
            resources.ApplyResources(licenseKeyLabel, StringDecoder2.DecodeString(2041806331));
            licenseKeyLabel.Name = StringResolver.GetString(664850610);
            //
            // emailLabel
            //
            resources.ApplyResources(emailLabel, StringTable4.GetString(2041806328));
            emailLabel.Name = StringTable3.GetString(664850613);
            //
            // userNameTextBox
            //
            resources.ApplyResources(userNameTextBox, StringDecoder3.Decode(2041806325));
            userNameTextBox.Name = StringTable2.GetString(2041806328);
            userNameTextBox.TextChanged += new System.EventHandler(this.OnInputChanged);
            //
            // licenseKeyTextBox
            //
            resources.ApplyResources(licenseKeyTextBox, StringDecoder.GetString(2041806328));
            licenseKeyTextBox.Name = StringDecoder4.DecodeString(2041806328);
            licenseKeyTextBox.TextChanged += new System.EventHandler(this.OnInputChanged);
            //
            // emailTextBox
            //
            resources.ApplyResources(emailTextBox, StringTable3.GetString(664850610));
            emailTextBox.Name = StringTable4.GetString(2041806331);
            emailTextBox.TextChanged += new System.EventHandler(this.OnInputChanged);
            //
            // buttonTableLayoutPanel
            //
            resources.ApplyResources(buttonTableLayoutPanel, StringDecryptor.DecodeString(2041806328));
            buttonTableLayoutPanel.Controls.Add(okButton, 1, 0);
            buttonTableLayoutPanel.Controls.Add(cancelButton, 2, 0);
            buttonTableLayoutPanel.Controls.Add(closeButton, 3, 0);
            buttonTableLayoutPanel.Name = StringDecoder3.Decode(2041806324);
            //
            // okButton
            //
            okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(okButton, StringDecoder3.Decode(2041806327));
            okButton.Name = StringTable2.GetString(2041806331);
            okButton.Click += new System.EventHandler(this.OnOkClick);
            //
            // cancelButton
            //
            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cancelButton, StringDecryptor.DecodeString(2041806331));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = StringDecoder3.Decode(2041806326);
            //
            // closeButton
            //
            closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(closeButton, StringDecoder3.Decode(2041806321));
            closeButton.Name = StringTable2.GetString(2041806330);
            closeButton.Click += new System.EventHandler(this.OnCancelClick);
            //
            // headerTableLayoutPanel
            //
            resources.ApplyResources(headerTableLayoutPanel, StringDecoder.GetString(2041806331));
            mainTableLayoutPanel.SetColumnSpan(headerTableLayoutPanel, 2);
            headerTableLayoutPanel.Controls.Add(logoPictureBox, 0, 0);
            headerTableLayoutPanel.Controls.Add(headerFlowLayoutPanel, 1, 0);
            headerTableLayoutPanel.Name = StringTable3.GetString(664850611);
            //
            // logoPictureBox
            //
            resources.ApplyResources(logoPictureBox, StringDecoder3.Decode(2041806320));
            logoPictureBox.Name = StringTable2.GetString(2041806325);
            logoPictureBox.TabStop = false;
            //
            // headerFlowLayoutPanel
            //
            resources.ApplyResources(headerFlowLayoutPanel, StringTable2.GetString(2041806324));
            headerFlowLayoutPanel.Controls.Add(headerLabel);
            headerFlowLayoutPanel.Name = StringTable.GetString(2041806332);
            //
            // progressLabel
            //
            resources.ApplyResources(progressLabel, StringDecoder4.DecodeString(2041806331));
            progressLabel.Name = StringDecoder.GetString(2041806330);
            //
            // entryLabel
            //
            resources.ApplyResources(entryLabel, StringResolver.GetString(664850611));
            entryLabel.Name = StringDecoder2.DecodeString(2041806330);
            //
            // entryComboBox
            //
            resources.ApplyResources(entryComboBox, StringTable3.GetString(664850608));
            entryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            entryComboBox.FormattingEnabled = true;
            entryComboBox.Name = StringDecoder.GetString(2041806325);
            entryComboBox.TextChanged += new System.EventHandler(this.OnInputChanged);
            //
            // backgroundWorker
            //
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWork);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
            //
            // successMessageLabel
            //
            resources.ApplyResources(successMessageLabel, StringDecryptor.DecodeString(2041806330));
            successMessageLabel.Name = StringTable.GetString(2041806335);
            //
            // failureMessageLabel
            //
            resources.ApplyResources(failureMessageLabel, StringDecoder4.DecodeString(2041806330));
            failureMessageLabel.Name = StringDecoder.GetString(2041806324);
            //
            // ActivationForm
            //
            AcceptButton = okButton;
            resources.ApplyResources(this, StringTable.GetString(2041806334));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            ControlBox = false;
            Controls.Add(failureMessageLabel);
            Controls.Add(successMessageLabel);
            Controls.Add(mainTableLayoutPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = StringDecoder2.DecodeString(2041806325);
            mainTableLayoutPanel.ResumeLayout(false);
            mainTableLayoutPanel.PerformLayout();
            buttonTableLayoutPanel.ResumeLayout(false);
            buttonTableLayoutPanel.PerformLayout();
            headerTableLayoutPanel.ResumeLayout(false);
            headerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
            headerFlowLayoutPanel.ResumeLayout(false);
            headerFlowLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
