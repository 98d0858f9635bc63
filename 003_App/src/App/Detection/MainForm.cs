/*
 * Shows a dialog with a checkable list of update items, forwards events from each item and from
 * the tray controller back to the form, and turns user actions into calls on the items and the
 * controller. LoadItems must run first. It stores the controller that OnClosing and the
 * button-state logic use, and it tags every row with its UpdateItem so handlers can map a row back
 * to its entry. Item and controller events may arrive on other threads, so their handlers re-enter
 * themselves through Invoke before touching controls. ListView_SelectedIndexChanged is the one
 * place that recomputes which buttons and progress controls are enabled, and the list and status
 * handlers all end up calling it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Configuration;
using App.Core;

namespace App.Detection
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by LoadItems; OnClosing and ListView_SelectedIndexChanged dereference it, so both
        /// rely on LoadItems having run.
        /// </summary>
        private TrayController _checker;
        private IContainer components;
        private Label _ListLabel;
        private ListView _ListView;
        private ColumnHeader _NameColumn;
        private ColumnHeader _StatusColumn;
        private ColumnHeader _NewVersionColumn;
        private Button _InstallButton;
        private Button _ModifyButton;
        private Panel _progressGroupBox;
        private Label _CurrentDetailLabel;
        private ProgressBar _ProgressBar;
        private Label _ProgressLabel;
        private ContextMenuStrip _ContextMenu;
        private ToolStripMenuItem _ModifyMenuitem;
        private ToolStripSeparator _MenuSeparator;
        private ToolStripMenuItem _AddButton;
        private NotifyIcon _NotifyIcon;
        private Button _FrequencyButton;
        private Button _CloseButton;
        private ToolTip _ToolTip;
        private ColumnHeader _CurrentVersionColumn;

        public MainForm()
        {
            // Controls and the designer title must exist before the title is extended below with
            // the product version.
            InitializeComponent();

            // Make sure to update the title with the current version
            this.Text = this.Text + string.Format(StringDecoder5.DecodeString(1178160016), Application.ProductVersion);
        }

        /// <summary>
        /// Builds one row per entry, with the name in the first column and three empty subitems for
        /// RefreshItem to fill, and subscribes the form to the controller and to each entry.
        /// BeginUpdate and EndUpdate batch the inserts into one redraw. An empty array leaves the
        /// list empty but still stores the controller and sets the button states.
        /// </summary>
        internal void LoadItems(UpdateItem[] entries, TrayController checker)
        {
            this._ListView.BeginUpdate();

            this._checker = checker;
            checker.AddStateListener(new EventHandler(HandleCheckerStatusChanged));

            foreach (UpdateItem entry in entries)
            {
                ListViewItem item = new ListViewItem(entry.GetSource().GetName());
                // Every handler maps a row back to its UpdateItem through this Tag, comparing by
                // reference.
                item.Tag = entry;
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(string.Empty);

                entry.AddChangedHandler(new EventHandler(this.Handle_EntryStatusChanged));
                entry.AddStateHandler(new SelectionEventHandler(Handle_update_DetailsRequest));

                RefreshItem(item, true);

                this._ListView.Items.Add(item);
            }

            this._ListView.EndUpdate();

            // The name column fits its longest text, the status and current-version columns fit
            // their headers, and the new-version column keeps its designer width of 120.
            this._ListView.AutoResizeColumn(0, System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
            this._ListView.AutoResizeColumn(1, System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
            this._ListView.AutoResizeColumn(2, System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);

            // Sets the initial enabled states once all rows exist; the null sender is harmless
            // because the method never reads it.
            this.ListView_SelectedIndexChanged(null, EventArgs.Empty);
        }

        internal NotifyIcon GetTrayIcon()
        {
            return this._NotifyIcon;
        }

        /// <summary>
        /// Cancels the close whenever the controller's IsBusy returns false, so the form closes
        /// only while it returns true, as on the cancelled path of HandleCheckerStatusChanged.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!this._checker.IsBusy())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on every controller state change, possibly from a worker thread, so it first
        /// re-invokes itself on the UI thread.
        /// </summary>
        void HandleCheckerStatusChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(HandleCheckerStatusChanged), sender, e);
                return;
            }

            ListView_SelectedIndexChanged(sender, e);

            // When IsBusy is true, the check time is recorded; a Cancelled flag then closes the
            // form, and otherwise the pending notices are taken and summed up in one message box.
            if (this._checker.IsBusy())
            {
                this._checker.RecordCheckTime();

                // if cancelled, close
                if ((this._checker.GetStatus() & WorkStatus.Cancelled) != 0)
                {
                    this.Close();
                    return;
                }

                PendingNotice[] items = this._checker.TakePending(true);

                if (items.Length > 0)
                {
                    List<string> successfulEntries = new List<string>();
                    List<string> failedEntries = new List<string>();

                    foreach (PendingNotice item in items)
                    {
                        if (item.IsAvailable())
                        {
                            successfulEntries.Add(item.GetItem().GetSource().GetName());
                        }
                        else
                        {
                            failedEntries.Add(item.GetItem().GetSource().GetName());
                        }
                    }

                    string message;
                    MessageBoxIcon icon;

                    // All available gives an information box, none available gives an error box,
                    // and a mix gives a warning listing both groups; for example, two available
                    // notices and one failed notice produce the warning.
                    if (failedEntries.Count == 0)
                    {
                        message = string.Format(StringResources.ResourceText03, string.Join(StringDecoder2.Decode(1178160024), successfulEntries.ToArray()));
                        icon = MessageBoxIcon.Information;
                    }
                    else if (successfulEntries.Count == 0)
                    {
                        message = string.Format(StringResources.ResourceText02, string.Join(StringDecoder3.DecryptString(1178160029), failedEntries.ToArray()));
                        icon = MessageBoxIcon.Error;
                    }
                    else
                    {
                        message = string.Format(StringResources.ResourceText17, string.Join(StringDecoder4.DecodeString(1178160099), failedEntries.ToArray()), string.Join(StringLookup.StringTable.GetString(1178160103), successfulEntries.ToArray()));
                        icon = MessageBoxIcon.Warning;
                    }

                    // Every occurrence of the looked-up token is turned into Environment.NewLine
                    // before display.
                    message = message.Replace(StringTable2.Lookup(1178160016), Environment.NewLine);

                    MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, icon);
                }
            }
        }

        /// <summary>
        /// Refreshes the row of the entry that raised the event. Events that arrive before the
        /// window handle exists are dropped, since Invoke needs a handle.
        /// </summary>
        void Handle_EntryStatusChanged(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(Handle_EntryStatusChanged), sender, e);
                    return;
                }

                ListView_SelectedIndexChanged(sender, e);

                UpdateItem entry = (UpdateItem)sender;

                foreach (ListViewItem item in this._ListView.Items)
                {
                    // Only the first row whose Tag is this entry is refreshed.
                    if (item.Tag == entry)
                    {
                        RefreshItem(item, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user edit the entry's path in an InputDialog. The path is written back only on
        /// OK, so Cancel leaves the event arguments unchanged.
        /// </summary>
        void Handle_update_DetailsRequest(object sender, SelectionEventArgs e)
        {
            if (this.InvokeRequired)
            {
                SelectionEventHandler handler = new SelectionEventHandler(Handle_update_DetailsRequest);
                this.Invoke(handler, sender, e);
                return;
            }

            InputDialog form = new InputDialog();
            form.InputText = e.GetPath();

            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                e.SetPath(form.InputText);
            }
        }

        /// <summary>
        /// Install counts checked rows whose entry is Available. Modify needs exactly one selected
        /// entry that CanBeModified. The context-menu add item needs exactly one selected entry
        /// with an upgrade choice. For example, three checked Available rows enable Install and use
        /// ResourceText13.
        /// </summary>
        void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selectedItems = this._ListView.SelectedItems.Count;
                int availableItems = 0;
                bool modifiable = false;
                bool running = this._checker.IsBusy();
                bool allowAdd = false;

                foreach (ListViewItem item in this._ListView.CheckedItems)
                {
                    UpdateItem entry = (UpdateItem)item.Tag;

                    if (entry.GetState() == ItemStatus.Available)
                    {
                        availableItems++;
                    }
                }

                foreach (ListViewItem item in this._ListView.SelectedItems)
                {
                    UpdateItem entry = (UpdateItem)item.Tag;
                    modifiable |= entry.CanBeModified();
                    allowAdd |= entry.HasUpgradeChoice();
                }

                this._ModifyButton.Enabled = modifiable && selectedItems == 1;
                this._InstallButton.Enabled = availableItems > 0;
                this._InstallButton.Text = availableItems <= 1 ? StringResources.ResourceText12 : StringResources.ResourceText13;

                this._ModifyMenuitem.Enabled = this._ModifyButton.Enabled;
                this._AddButton.Enabled = allowAdd && selectedItems == 1;

                // progress
                this._progressGroupBox.Enabled = !running;
                // While IsBusy is true the progress area is disabled, Close is enabled and the bar
                // is reset to its minimum in Blocks style; otherwise the bar shows a marquee.
                this._ProgressBar.Enabled = !running;
                this._CloseButton.Enabled = running;

                if (running)
                {
                    this._ProgressBar.Style = ProgressBarStyle.Blocks;
                    this._ProgressBar.Value = this._ProgressBar.Minimum;

                    this._CurrentDetailLabel.Text = StringResources.ResourceText14;
                    this._NotifyIcon.Text = StringResources.ResourceText14;
                }
                else
                {
                    this._ProgressBar.Style = ProgressBarStyle.Marquee;
                }
            }
            catch
            {
            }
        }

        void _ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Queues every checked entry for install, but first waits on each entry that is in use. OK
        /// re-checks the same entry, and Cancel ends the whole click before any entry is marked.
        /// </summary>
        private void _InstallButton_Click(object sender, EventArgs e)
        {
            // make a copy of the list of items because the event can alter it
            List<UpdateItem> items = new List<UpdateItem>();

            foreach (ListViewItem item in this._ListView.CheckedItems)
            {
                items.Add((UpdateItem)item.Tag);
            }

            foreach (UpdateItem entry in items)
            {
                // If an entry is still in use after the user presses OK twice, a third prompt
                // appears; the loop moves on only once IsInUse returns false.
                while (entry.IsInUse())
                {
                    string message = string.Format(StringResources.ResourceText05, entry.GetSource().GetName());

                    DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    switch (result)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.OK:
                            break;
                    }
                }
            }

            foreach (UpdateItem entry in items)
            {
                // MarkForInstall itself skips entries that are not Available, so checked rows in
                // other states are ignored here.
                entry.MarkForInstall();
            }
        }

        /// <summary>
        /// Shared by the context-menu item and the Modify button. Only the first selected row is
        /// used, and only when its entry passes CanBeModified.
        /// </summary>
        void _ModifyMenuitem_Click(object sender, EventArgs e)
        {
            if (this._ListView.SelectedItems.Count > 0)
            {
                UpdateItem item = (UpdateItem)this._ListView.SelectedItems[0].Tag;

                if (item.CanBeModified())
                {
                    SetupForm form = new SetupForm();
                    form.LoadItem(item);
                    form.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// The second RefreshItem argument is false only for Available entries.
        /// </summary>
        void _ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }

            UpdateItem entry = (UpdateItem)e.Item.Tag;
            RefreshItem(e.Item, entry.GetState() != ItemStatus.Available);
            ListView_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// On OK, sets the descriptor's kind to the chosen product and queues a new check through
        /// MarkForCheck.
        /// </summary>
        private void _AddButton_Click(object sender, EventArgs e)
        {
            if (this._ListView.SelectedItems.Count > 0)
            {
                UpdateItem entry = (UpdateItem)this._ListView.SelectedItems[0].Tag;
                ProductListForm program = new ProductListForm();
                program.LoadProducts(entry);

                if (program.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    entry.GetSource().SetKind(program.SelectedProduct);
                    entry.MarkForCheck();
                }
            }
        }

        void _FrequencyButton_Click(object sender, EventArgs e)
        {
            UpdateFrequencyForm form = new UpdateFrequencyForm();
            form.ShowDialog(this);
        }

        /// <summary>
        /// An entry's checked flag becomes true only if its row is selected and Shift or Ctrl is
        /// held at the moment of the click; every other entry is cleared. Then the controller's
        /// pending notices are cleared.
        /// </summary>
        private void _CloseButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this._ListView.Items)
            {
                UpdateItem entry = (UpdateItem)item.Tag;
                entry.SetChecked(item.Selected && (ModifierKeys & (Keys.Shift | Keys.Control)) != 0);
            }

            this._checker.ClearPending();
        }

        /// <summary>
        /// The designer container owns the context menu, tray icon and tooltip, so they are
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the check-box list with four columns, the context menu, the progress
        /// panel with a 0–20 bar, the tray icon and four bottom buttons, plus their event hookups.
        /// The Modify button and the Modify menu item share one click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this._ListLabel = new Label();
            this._ListView = new ListView();
            this._NameColumn = new ColumnHeader();
            this._StatusColumn = new ColumnHeader();
            this._CurrentVersionColumn = new ColumnHeader();
            this._NewVersionColumn = new ColumnHeader();
            this._ContextMenu = new ContextMenuStrip(this.components);
            this._ModifyMenuitem = new ToolStripMenuItem();
            this._MenuSeparator = new ToolStripSeparator();
            this._AddButton = new ToolStripMenuItem();
            this._progressGroupBox = new Panel();
            this._CurrentDetailLabel = new Label();
            this._ProgressBar = new ProgressBar();
            this._ProgressLabel = new Label();
            this._NotifyIcon = new NotifyIcon(this.components);
            this._CloseButton = new Button();
            this._FrequencyButton = new Button();
            this._ModifyButton = new Button();
            this._InstallButton = new Button();
            this._ToolTip = new ToolTip(this.components);
            this._ContextMenu.SuspendLayout();
            this._progressGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ListLabel
            // 
            this._ListLabel.AutoSize = true;
            this._ListLabel.Location = new Point(8, 8);
            this._ListLabel.Name = StringTable3.GetString(1178160106);
            this._ListLabel.Size = new Size(67, 13);
            this._ListLabel.TabIndex = 0;
            this._ListLabel.Text = StringLookup.StringTable.GetString(1178160123);
            // 
            // _ListView
            // 
            this._ListView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._ListView.CheckBoxes = true;
            this._ListView.Columns.AddRange(new ColumnHeader[] {
                this._NameColumn,
                this._StatusColumn,
                this._CurrentVersionColumn,
                this._NewVersionColumn});
            this._ListView.ContextMenuStrip = this._ContextMenu;
            this._ListView.FullRowSelect = true;
            this._ListView.HideSelection = false;
            this._ListView.Location = new Point(8, 24);
            this._ListView.Name = StringDecoder2.Decode(1178160029);
            this._ListView.Size = new Size(505, 136);
            this._ListView.TabIndex = 1;
            this._ListView.UseCompatibleStateImageBehavior = false;
            this._ListView.View = View.Details;
            this._ListView.ItemChecked += new ItemCheckedEventHandler(this._ListView_ItemChecked);
            this._ListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this._ListView_ItemSelectionChanged);
            // 
            // _NameColumn
            // 
            this._NameColumn.Text = StringDecoder.Decode(1178160104);
            this._NameColumn.Width = 173;
            // 
            // _StatusColumn
            // 
            this._StatusColumn.Text = StringDecoder.Decode(1178160111);
            this._StatusColumn.Width = 100;
            // 
            // _CurrentVersionColumn
            // 
            this._CurrentVersionColumn.Text = StringDecoder.Decode(1178160110);
            this._CurrentVersionColumn.Width = 100;
            // 
            // _NewVersionColumn
            // 
            this._NewVersionColumn.Text = StringDecoder.Decode(1178160108);
            this._NewVersionColumn.Width = 120;
            // 
            // _ContextMenu
            // 
            this._ContextMenu.Items.AddRange(new ToolStripItem[] {
                this._ModifyMenuitem,
                this._MenuSeparator,
                this._AddButton});
            this._ContextMenu.Name = StringTable2.Lookup(1178160021);
            this._ContextMenu.Size = new Size(180, 54);
            // 
            // _ModifyMenuitem
            // 
            this._ModifyMenuitem.Name = StringTable3.GetString(1178160105);
            this._ModifyMenuitem.Size = new Size(179, 22);
            this._ModifyMenuitem.Text = StringDecoder.Decode(1178160099);
            this._ModifyMenuitem.Click += new EventHandler(this._ModifyMenuitem_Click);
            // 
            // _MenuSeparator
            // 
            this._MenuSeparator.Name = StringTable.GetString(1178160109);
            this._MenuSeparator.Size = new Size(176, 6);
            // 
            // _AddButton
            // 
            this._AddButton.Name = StringLookup.StringTable.GetString(1178160120);
            this._AddButton.Size = new Size(179, 22);
            this._AddButton.Text = StringDecoder3.DecryptString(1178160023);
            this._AddButton.Click += new EventHandler(this._AddButton_Click);
            // 
            // _progressGroupBox
            // 
            this._progressGroupBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._progressGroupBox.Controls.Add(this._CurrentDetailLabel);
            this._progressGroupBox.Controls.Add(this._ProgressBar);
            this._progressGroupBox.Controls.Add(this._ProgressLabel);
            this._progressGroupBox.Location = new Point(8, 168);
            this._progressGroupBox.Name = StringDecoder.Decode(1178160097);
            this._progressGroupBox.Size = new Size(502, 64);
            this._progressGroupBox.TabIndex = 5;
            // 
            // _CurrentDetailLabel
            // 
            this._CurrentDetailLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._CurrentDetailLabel.Location = new Point(8, 48);
            this._CurrentDetailLabel.Name = StringTable3.GetString(1178160111);
            this._CurrentDetailLabel.Size = new Size(486, 16);
            this._CurrentDetailLabel.TabIndex = 2;
            this._CurrentDetailLabel.Text = StringLookup.StringTable.GetString(1178160127);
            // 
            // _ProgressBar
            // 
            this._ProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._ProgressBar.Location = new Point(8, 24);
            this._ProgressBar.Maximum = 20;
            this._ProgressBar.Name = StringTable2.Lookup(1178160107);
            this._ProgressBar.Size = new Size(486, 16);
            this._ProgressBar.Style = ProgressBarStyle.Marquee;
            this._ProgressBar.TabIndex = 1;
            // 
            // _ProgressLabel
            // 
            this._ProgressLabel.AutoSize = true;
            this._ProgressLabel.Location = new Point(0, 0);
            this._ProgressLabel.Name = StringTable3.GetString(1178160110);
            this._ProgressLabel.Size = new Size(51, 13);
            this._ProgressLabel.TabIndex = 0;
            this._ProgressLabel.Text = StringLookup.StringTable.GetString(1178160125);
            // 
            // _NotifyIcon
            // 
            this._NotifyIcon.Icon = (Icon)resources.GetObject(StringDecoder2.Decode(1178160018));
            this._NotifyIcon.Text = StringDecoder4.DecodeString(1178160122);
            this._NotifyIcon.Visible = true;
            // 
            // _CloseButton
            // 
            this._CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._CloseButton.Image = ImageResources.FourthBitmap;
            this._CloseButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._CloseButton.Location = new Point(392, 240);
            this._CloseButton.Name = StringDecoder4.DecodeString(1178160121);
            this._CloseButton.Size = new Size(120, 23);
            this._CloseButton.TabIndex = 7;
            this._CloseButton.Text = StringTable2.Lookup(1178160105);
            this._CloseButton.UseVisualStyleBackColor = true;
            this._CloseButton.Click += new EventHandler(this._CloseButton_Click);
            // 
            // _FrequencyButton
            // 
            this._FrequencyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._FrequencyButton.Image = ImageResources.ThirdBitmap;
            this._FrequencyButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._FrequencyButton.Location = new Point(264, 240);
            this._FrequencyButton.Name = StringTable.GetString(1178160099);
            this._FrequencyButton.Size = new Size(120, 24);
            this._FrequencyButton.TabIndex = 6;
            this._FrequencyButton.Text = StringDecoder4.DecodeString(1178160120);
            this._FrequencyButton.UseVisualStyleBackColor = true;
            this._FrequencyButton.Click += new EventHandler(this._FrequencyButton_Click);
            // 
            // _ModifyButton
            // 
            this._ModifyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._ModifyButton.Image = ImageResources.SecondBitmap;
            this._ModifyButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._ModifyButton.Location = new Point(136, 240);
            this._ModifyButton.Name = StringTable2.Lookup(1178160104);
            this._ModifyButton.Size = new Size(120, 24);
            this._ModifyButton.TabIndex = 4;
            this._ModifyButton.Text = StringTable.GetString(1178160098);
            this._ToolTip.SetToolTip(this._ModifyButton, StringDecoder.Decode(1178160103));
            this._ModifyButton.UseVisualStyleBackColor = true;
            this._ModifyButton.Click += new EventHandler(this._ModifyMenuitem_Click);
            // 
            // _InstallButton
            // 
            this._InstallButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._InstallButton.Image = ImageResources.FirstBitmap;
            this._InstallButton.ImageAlign = ContentAlignment.MiddleLeft;
            this._InstallButton.Location = new Point(8, 240);
            this._InstallButton.Name = StringDecoder3.DecryptString(1178160022);
            this._InstallButton.Size = new Size(120, 24);
            this._InstallButton.TabIndex = 2;
            this._InstallButton.Text = StringDecoder5.DecodeString(1178160023);
            this._ToolTip.SetToolTip(this._InstallButton, StringDecoder2.Decode(1178160016));
            this._InstallButton.UseVisualStyleBackColor = true;
            this._InstallButton.Click += new EventHandler(this._InstallButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(523, 273);
            this.Controls.Add(this._progressGroupBox);
            this.Controls.Add(this._ModifyButton);
            this.Controls.Add(this._FrequencyButton);
            this.Controls.Add(this._CloseButton);
            this.Controls.Add(this._ListView);
            this.Controls.Add(this._ListLabel);
            this.Controls.Add(this._InstallButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject(StringLookup.StringTable.GetString(1178160124));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable3.GetString(1178160109);
            this.Text = StringTable.GetString(1178160097);
            this._ContextMenu.ResumeLayout(false);
            this._progressGroupBox.ResumeLayout(false);
            this._progressGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
