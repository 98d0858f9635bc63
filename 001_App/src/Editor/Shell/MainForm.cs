/*
 * The main window of a ribbon-based project editor. It opens, saves and tracks recent project
 * files. It hosts three switchable work areas in one client panel: the design surface, plus two
 * panels that are built lazily on first use. Startup runs in a set order. The constructor builds
 * the ribbon. OnLoad restores window bounds, which sets applicationFormShown and so turns on
 * ShowPanel and bounds persistence. OnLoad then loads or creates a project. SetProject is the
 * single point where a new project is wired in: it builds its status model, registers it with a
 * static shared session, hooks its Dirty event, and refreshes the active view and title. Field
 * editing is modal across tabs: the home tab stays disabled until the fields view reports that
 * editing has ended.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using App.Controls;
using App.Editors;
using App.Exporting.Paths;
using App.Forms.Options;
using App.Forms.Wrappers;
using App.Resources;
using App.Support;
using App.Threading;
using Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using Dialogs;
using Downloader;
using GarbeNo.Merge.Preferences;
using GarbeNo.PDFMergician.Core;
using CoreTextBox = GarbeNo.PDFMergician.Core.TextBox;
using CoreCheckBox = GarbeNo.PDFMergician.Core.CheckBox;
using Image = System.Drawing.Image;

namespace Editor.Shell
{
    public partial class MainForm : Office2007RibbonForm, IRecentItemSink<RecentFile>, IExpressionHost
    {
        /// <summary>
        /// Selects which of the three views fills the client panel. Barcodes maps to the lazily
        /// created aboutPanel, not to a barcode view.
        /// </summary>
        private enum PanelKind { Document = 0, Fields = 1, Barcodes = 2 }

        /// <summary>
        /// Command-line file names. A project is opened from it only when it holds exactly one
        /// entry.
        /// </summary>
        private readonly string[] startupFileNames;
        /// <summary>
        /// Dismissed at most once, through CloseSplashScreen.
        /// </summary>
        private SplashScreen splash;
        /// <summary>
        /// Static, so every MainForm in the process shares one session, created on first call to
        /// GetSharedSession.
        /// </summary>
        private static ProjectDocument sharedSession;
        /// <summary>
        /// Guards CloseSplashScreen, which is reached on every Application.Idle event, so that
        /// Dismiss runs only once.
        /// </summary>
        private bool splashClosed;
        /// <summary>
        /// Stays false until RestoreWindowBounds runs in OnLoad. Until then ShowPanel does nothing
        /// and moves or resizes are not written to preferences, so layout done during construction
        /// does not overwrite the saved bounds.
        /// </summary>
        private bool applicationFormShown;

        private Project project;
        private ProjectStatus projectStatus;
        private RecentFileList recentFiles;
        /// <summary>
        /// The view that currently receives the project model. It is set by ShowPanel, and
        /// undo/redo open its update scope.
        /// </summary>
        private ElementChangedHandler activeView;
        /// <summary>
        /// Wraps the fields view so it is created, and InitializeFieldsView run, only the first
        /// time Instance is read.
        /// </summary>
        private readonly LazyControl<FieldsView> fieldsView;
        private readonly LazyControl<AboutPanel> aboutPanel;
        private IContainer components;
        private RibbonControl ribbonControl;
        private RibbonPanel ribbonPanel_Home;
        private RibbonBar undoRibbonBar;
        private RibbonTabItem homeTabItem;
        private Office2007StartButton menu;
        private ItemContainer startRibbonBarMenuContainer;
        private ItemContainer startRibbonBarTopContainer;
        private ItemContainer startRibbonBarMenuItemsContainer;
        private ButtonItem NewProjectMenuButton;
        private ButtonItem OpenProjectMenuButton;
        private ButtonItem SaveProjectMenuButton;
        private ItemContainer recentDocumentsContainer;
        private LabelItem recentDocumentsLabel;
        private ButtonItem recentDocumentButton1;
        private ButtonItem recentDocumentButton2;
        private ButtonItem recentDocumentButton3;
        private ButtonItem recentDocumentButton4;
        private ItemContainer startRibbonBarBottomContainer;
        private ButtonItem exitButton;
        private ButtonItem quickSaveButton;
        private ButtonItem undoButton;
        private ButtonItem redoButton;
        private RibbonClientPanel ribbonClientPanel1;
        private DesignSurface designSurface;
        private ItemContainer undoItemContainer;
        private LabelItem undoLabel;
        private RibbonBar editFieldsRibbonBar;
        private ButtonItem editFieldsButton;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ButtonItem SaveAsProjectMenuButton;
        private RibbonPanel ribbonPanel_Fields;
        private RibbonTabItem fieldsTabItem;
        private RibbonBar fieldsEditRibbonBar;
        private ButtonItem fieldsEditButton;
        private ButtonItem discardFieldsButton;
        private SuperTooltip superTooltip1;
        private RibbonBar helpRibbonBar;
        private ItemContainer helpItemContainer;
        private ButtonItem helpButton;
        private ButtonItem webHelpButton;
        private RibbonBar createFieldRibbonBar;
        private ItemContainer createFieldItemContainer;
        private ButtonItem createTextBoxButton;
        private ButtonItem createCheckBoxButton;
        private ButtonItem createPushButtonButton;
        private ButtonItem editFieldsExtendedButton;
        private ButtonItem fieldsEditExtendedButton;
        private RibbonBar fieldsOptionRibbonBar;
        private ItemContainer fieldsOptionItemContainer;
        private ButtonItem fieldsFilterButton;
        private RibbonBar surfaceRibbonBar;
        private ItemContainer surfaceItemContainer1;
        private ButtonItem surfaceButton1;
        private ButtonItem surfaceButton2;
        private ItemContainer surfaceItemContainer2;
        private ButtonItem surfaceButton3;
        private ButtonItem surfaceButton4;
        private RibbonBar viewOptionsRibbonBar;
        private ItemContainer viewOptionsItemContainer;
        private CheckBoxItem drawFieldAlignmentCheckBox;
        private CheckBoxItem snapToFieldsCheckBox;
        private ButtonItem createBarcodeButton;
        private ButtonItem barcode128Button;
        private ButtonItem barcode2of5Button;
        private ButtonItem barcode3of9Button;
        private ButtonItem barcodeOneCodeButton;
        private ButtonItem barcodePostNetButton;
        private ButtonItem barcodePdf417Button;
        private ButtonItem createFieldButton;
        private ButtonItem examplesMenuButton;
        private RibbonPanel ribbonPanel_About;
        private RibbonTabItem aboutTabItem;
        private RibbonBar aboutSupportRibbonBar;
        private ItemContainer aboutSupportItemContainer;
        private ButtonItem aboutMessagesButton;
        private RibbonBar aboutHelpRibbonBar;
        private ItemContainer aboutHelpItemContainer;
        private ButtonItem aboutHelpButton;
        private ButtonItem aboutWebHelpButton;
        private RibbonBar aboutActionsRibbonBar;
        private ItemContainer aboutActionsItemContainer;
        private ButtonItem aboutOpenHelpButton;
        private ButtonItem aboutRefreshButton;
        private ButtonItem aboutSupportButton;
        private RibbonBar fieldsHelpRibbonBar;
        private ItemContainer fieldsHelpItemContainer;
        private ButtonItem fieldsHelpButton;
        private ButtonItem fieldsWebHelpButton;
        private ButtonItem acceptFieldsButton;

        [Obsolete("Used by designer only")]
        public MainForm()
            : this(new string[0], null)
        {
        }

        /// <summary>
        /// The lazy wrappers are created before InitializeComponent, so no panel exists yet. The
        /// constructor's ShowPanel call is a no-op because applicationFormShown is still false. The
        /// real first panel switch happens at the end of OnLoad.
        /// </summary>
        internal MainForm(string[] args, SplashScreen splash)
        {
            this.startupFileNames = args;
            this.splash = splash;

            fieldsView = new LazyControl<FieldsView>(new DeferredFactory<FieldsView>(InitializeFieldsView));
            aboutPanel = new LazyControl<AboutPanel>(new DeferredFactory<AboutPanel>(InitializeAboutPanel));

            InitializeComponent();

            designSurface.Dock = DockStyle.Fill;

            // must be done to assure events of visible tab
            ribbonControl.SelectedRibbonTabItem = homeTabItem;
            ShowPanel(PanelKind.Document, false);

            // Each example entry loads a file by name from the application data folder. These
            // entries do not touch the recent-files list.
            examplesMenuButton.SubItems.AddRange(new BaseItem[]
            {
                CreateExampleButton(StringDecoder4.DecodeString(2041806287), StringTable3.GetString(664850602), StringTable.GetString(2041806280)),
                CreateExampleButton(StringResolver.GetString(664850562), StringTable2.GetString(2041806306), StringDecoder.GetString(2041806286)),
                CreateExampleButton(StringTable3.GetString(664850589), StringTable.GetString(2041806298), StringDecoder2.DecodeString(2041806292)),
                CreateExampleButton(StringTable2.GetString(2041806289), StringDecoder.GetString(2041806323), StringTable4.GetString(2041806295)),
                CreateExampleButton(StringTable.GetString(2041806283), StringDecoder2.DecodeString(2041806321), StringDecoder3.Decode(2041806282)),
            });

            recentFiles = new RecentFileList();
            // Binds the recent-file list to this form as its sink. Choosing an entry then comes
            // back through IRecentItemSink.Add.
            recentFiles.Attach(this, StringDecoder4.DecodeString(2041806286));

            // Any change to the shared view options re-runs UpdateCommandStates, including changes
            // made by the two view checkboxes.
            ViewOptions.Instance.AddChangedHandler(new EventHandler(HandleViewOptionsChanged));
        }

        /// <summary>
        /// The click handler closes over fileName. When clicked, it joins fileName to the data
        /// folder and loads it with addToRecent false. It does nothing when the data folder is
        /// missing.
        /// </summary>
        private ButtonItem CreateExampleButton(string text, string category, string fileName)
        {
            ButtonItem item;
            item = new ButtonItem();
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.Text = text;
            item.Image = ImageResources.LoadBitmap21();
            item.Click += delegate
            {
                string rootPath = AppPaths.GetDataFolder();
                if (FileChecks.DirectoryExists(rootPath, null))
                {
                    string resourcePath = Path.Combine(rootPath, fileName);
                    LoadProject(resourcePath, false);
                }
            };
            return item;
        }

        /// <summary>
        /// Lazily creates the process-wide session on first request and returns the same instance
        /// on every later call.
        /// </summary>
        internal static ProjectDocument GetSharedSession()
        {
            if (sharedSession == null)
            {
                sharedSession = ProjectDocument.Create();
            }
            return sharedSession;
        }

        /// <summary>
        /// Closing is cancelled when the user picks Cancel at the unsaved-changes prompt, or picks
        /// Yes and then backs out of the save dialog.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!ConfirmDiscardChanges())
            {
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Order matters here. RestoreWindowBounds must come first, because it sets
        /// applicationFormShown. Without that flag the final ShowPanel call would be ignored and no
        /// view would receive the project model.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UserPreferences preferences;

            base.OnLoad(e);
            RestoreWindowBounds();
            openFileDialog.Filter = StringTable4.GetString(2041806307);
            openFileDialog.DefaultExt = StringTable3.GetString(664850601);
            saveFileDialog.Filter = StringTable4.GetString(2041806306);
            saveFileDialog.DefaultExt = StringTable3.GetString(664850601);

            new RecentFilesMenu<RecentFile>(recentFiles, recentDocumentsContainer, menu, true, ShellResources.RecentFilesOption());

            // Every 30000 ms (30 s) this calls UpdateProgressOverlay(false), which sets the
            // overlay visible again.
            UiDispatcher.Repeat<object>(this, new Action<object>(delegate { UpdateProgressOverlay(false); }), null, 30000);
            Application.Idle += new EventHandler(HandleApplicationIdle);

            AssemblyLoader.Loader = new LoadAssemblyDelegate(LoadAssembly);
            preferences = UserPreferences.Preferences;
            // The activation dialog is offered 2 s after load, and only while the user is neither
            // registered nor has opted out.
            if (!preferences.Registered && !preferences.NeverRegister)
            {
                UiDispatcher.Delay<object>(this, new Action<object>(delegate { UpdateRegistration(); }), null, 2000);
            }

            try
            {
                // The catch below keeps a bad startup file from aborting OnLoad, so the
                // untitled-project fallback still runs.
                if (startupFileNames.Length == 1)
                {
                    LoadProject(startupFileNames[0], true);
                }
            }
            catch 
            {
                // do not leave the user without an project open
            }

            // Reached when there was no startup file or it failed to load. A fresh untitled
            // project is marked clean, so closing at once asks nothing. After 1 s a tooltip is
            // shown on the start menu at client point (40,40), converted to screen coordinates.
            if (GetProject() == null)
            {
                SetProject(ProjectCommands.CreateProject(ShellResources.UntitledProjectName()));
                GetProject().MarkNotDirty();

                UiDispatcher.Delay<object>(this, new Action<object>(delegate
                {
                    superTooltip1.ShowTooltip(menu, PointToScreen(new Point(40, 40)));
                }), null, 1000);
            }
            ShowPanel(PanelKind.Document, false);
        }

        /// <summary>
        /// Writes the location to preferences only after RestoreWindowBounds has applied the saved
        /// bounds.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (applicationFormShown)
            {
                UserPreferences.Preferences.ApplicationWindowLocation = Location;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (applicationFormShown)
            {
                UserPreferences.Preferences.ApplicationWindowSize = Size;
            }
        }

        /// <summary>
        /// Hands back the assembly that contains this form, whatever name is asked for.
        /// </summary>
        private Assembly LoadAssembly(string name)
        {
            return GetType().Assembly;
        }

        /// <summary>
        /// Closes the splash first so it does not cover the modal dialog. The dialog result then
        /// sets the two preference flags: Pending marks the user registered, Failed clears the
        /// opt-out, and Cancelled sets the opt-out so OnLoad stops offering the dialog. Any other
        /// result leaves both flags as they were. Preferences are saved immediately in every case.
        /// </summary>
        private void UpdateRegistration()
        {
            CloseSplashScreen();
            ActivationForm.SetServerUrl(StringTable3.GetString(664850582));
            ActivationForm.SetSeats(26);
            using (ActivationForm form = new ActivationForm())
            {
                form.ShowDialog(this);
                UserPreferences registration;
                registration = UserPreferences.Preferences;
                switch (form.Result())
                {
                    case ActivationResult.Pending:
                        registration.Registered = true;
                        registration.NeverRegister = false;
                        break;
                    case ActivationResult.Failed:
                        registration.NeverRegister = false;
                        break;
                    case ActivationResult.Cancelled:
                        registration.NeverRegister = true;
                        break;
                }
                UserPreferences.SaveNow();
            }
        }

        private void CloseSplashScreen()
        {
            if (!splashClosed)
            {
                splashClosed = true;
                if (splash != null)
                {
                    splash.Dismiss();
                }
            }
        }
      
        /// <summary>
        /// The first idle tick after startup dismisses the splash. Later ticks are ignored through
        /// splashClosed.
        /// </summary>
        private void HandleApplicationIdle(object sender, EventArgs e)
        {
            CloseSplashScreen();
        }

        /// <summary>
        /// Saved bounds are first widened to at least 760×500. For example, a saved 600×400 becomes
        /// 760×500. The bounds are applied only if they intersect the working area of at least one
        /// screen, so a window saved on a screen that is now gone opens at its default place. The
        /// view options are then seeded from the saved preferences.
        /// </summary>
        protected void RestoreWindowBounds()
        {
            UserPreferences preferences;
            Size minSize;
            Rectangle bounds;
			bool any;

            preferences = UserPreferences.Preferences;
            minSize = new Size(760, 500);
            bounds = new Rectangle(preferences.ApplicationWindowLocation, preferences.ApplicationWindowSize);
            bounds.Width = Math.Max(bounds.Width, minSize.Width);
            bounds.Height = Math.Max(bounds.Height, minSize.Height);
			
			any = false;
			
			foreach (Screen screen in Screen.AllScreens)
			{
				any |= screen.WorkingArea.IntersectsWith(bounds);
			}
			
			if (any)
			{
				Bounds = bounds;
			}
			
            MinimumSize = minSize;

            {
                ViewOptions options = ViewOptions.Instance;
                options.ShowBorders = preferences.DrawFieldAlignment;
                options.ShowImages = preferences.SnapToFields;
                // From here on, moves and resizes are persisted and ShowPanel takes effect.
                applicationFormShown = true;
            }
        }

        #region Project

        internal Project GetProject()
        {
            return project;
        }

        /// <summary>
        /// Does nothing when the same instance is passed again. For a non-null project it builds a
        /// new status model, stamps and registers the project with the shared session, and hooks
        /// its Dirty event. For null it drops the model. Either way the active view and the title
        /// are refreshed.
        /// </summary>
        internal void SetProject(Project value)
        {
            if (project != value)
            {
                project = value;
                if (value != null)
                {
                    projectStatus = new ProjectStatus(value);
                    RegisterProject();
                    value.Dirty += new EventHandler<DirtyEventArgs>(HandleProjectDirty);
                }
                else
                {
                    projectStatus = null;
                }
                UpdateActiveModel();
                UpdateApplicationTitle();
            }
        }

        internal ProjectStatus GetProjectModel()
        {
            return projectStatus;
        }

        internal bool OpenProjectFromDialog()
        {
            // Short-circuits: the file dialog is not shown if the user cancels the unsaved-changes
            // prompt, and nothing loads if the dialog is cancelled.
            return ConfirmDiscardChanges() && openFileDialog.ShowDialog() == DialogResult.OK && LoadProject(openFileDialog.FileName, true);
        }

        /// <summary>
        /// Returns false without loading when the user cancels the discard prompt. Load errors are
        /// caught and shown in a message box with the file name, and the current project stays as
        /// it was. On success the file is added to the recent list only if addToRecent is true.
        /// </summary>
        internal bool LoadProject(string fileName, bool addToRecent)
        {
            if (ConfirmDiscardChanges())
            {
                string message;
                try
                {
                    SetProject(Project.Load(fileName));
                    App.Controls.ProjectUpdateCheck.Start(this, GetProject());
                    if (addToRecent)
                    {
                        recentFiles.AddFile(new RecentFile(fileName));
                    }
                    return true;
                }
                catch (Exception exception)
                {
                    message = string.Format(ShellResources.ProjectLoadErrorFormat(), fileName, exception.Message);
                    MessageBox.Show(message, Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when there is nothing unsaved or the user picks No. Yes returns the result
        /// of a normal save, which is false if the save dialog is cancelled. Cancel, or closing the
        /// box, returns false.
        /// </summary>
        internal bool ConfirmDiscardChanges()
        {
            string message;
            Project current = GetProject();
            if (current != null && current.IsDirty)
            {
                message = string.Format(ShellResources.ProjectChangedFormat(), current.Name);
                // The localized prompt uses a placeholder token for line breaks, which is swapped
                // for Environment.NewLine here.
                message = message.Replace(StringTable2.GetString(2041806327), Environment.NewLine);
                switch (MessageBoxEx.Show(message, Application.ProductName, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        return SaveProject(false);
                    case DialogResult.No:
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A project with no path is always saved through the dialog, even when saveAs is false.
        /// The dialog is pre-filled with the project name and the extension is changed for the
        /// dialog. Returns false only when the dialog is cancelled. The saved path is pushed onto
        /// the recent list.
        /// </summary>
        internal bool SaveProject(bool saveAs)
        {
            string path;

            path = GetProject().Path;
            if (string.IsNullOrEmpty(path))
            {
                saveAs = true;
                path = GetProject().Name + StringTable3.GetString(664850583);
            }

            if (saveAs)
            {
                saveFileDialog.FileName = Path.ChangeExtension(path, StringResolver.GetString(664850580));
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    path = saveFileDialog.FileName;
                }
                else
                {
                    return false;
                }
            }
            GetProject().SaveAs(path);
			recentFiles.AddFile(new RecentFile(path));
            return true;
        }

        /// <summary>
        /// Gives the current status model, possibly null, to whichever view is active.
        /// </summary>
        private void UpdateActiveModel()
        {
            if (activeView != null)
            {
                activeView.SetActiveModel(GetProjectModel());
            }
            UpdateCommandStates();
        }

        #endregion

        #region Project Events

        /// <summary>
        /// Dirty notifications raised while e.Updating is true are skipped. The title and command
        /// states are refreshed once those updates are over.
        /// </summary>
        private void HandleProjectDirty(object sender, DirtyEventArgs e)
        {
            if (!e.Updating)
            {
                UpdateApplicationTitle();
                UpdateCommandStates();
            }
        }

        #endregion

        /// <summary>
        /// Stamps the current project's creator fields and registers it under the shared session's
        /// application name and version. This runs on every SetProject with a non-null project, and
        /// again whenever the about panel signals a refresh.
        /// </summary>
        private void RegisterProject()
        {
            GetSharedSession().GetVersion();
            if (GetProject() != null)
            {
                GetProject().Creator = Edition.Express;
                GetProject().CreatorLicense = Edition.Express;
                GetProject().Register(GetSharedSession().GetApplication().GetName(), GetSharedSession().GetVersion(), Edition.Express, DeploymentType.free);
            }
        }

		/// <summary>
		/// The title is built from the product name, the project path (or its name when it has no
		/// path yet) and a dirty marker. On windows 800 px wide or narrower the path is shortened
		/// to 48 characters.
		/// </summary>
		private void UpdateApplicationTitle()
		{
		    if (GetProject() != null)
		    {
		        string path;

		        path = GetProject().Path;
		        if (string.IsNullOrEmpty(path))
		        {
		            path = GetProject().Name;
		        }
		        else if (Width <= 800)
		        {
		            path = PathFormatter.Shorten(path, 48);
		        }
		        string state = GetProject().IsDirty ? StringTable.GetString(2041806300) : string.Empty;
                Text = string.Format(StringDecoder3.Decode(2041806288), Application.ProductName, path, state);
                return;
		    }
		    Text = Application.ProductName;
		}

		#region Events

        /// <summary>
        /// Also wired to the design surface's undo request. The undo runs inside the active view's
        /// update scope. The finally block refreshes command states even if the undo throws.
        /// </summary>
        private void undoButton_Click(object sender, EventArgs e)
        {
            if (ProjectCommands.CanUndo(GetProject()))
            {
                try
                {
                    using (activeView.CreateUpdateScope())
                    {
                        ProjectCommands.Undo(GetProject());
                    }
                }
                finally
                {
                    UpdateCommandStates();
                }
            }
        }

        /// <summary>
        /// Mirrors undoButton_Click for redo, and is also wired to the design surface's redo
        /// request.
        /// </summary>
        private void redoButton_Click(object sender, EventArgs e)
        {
            if (ProjectCommands.CanRedo(GetProject()))
            {
                try
                {
                    using (activeView.CreateUpdateScope())
                    {
                        ProjectCommands.Redo(GetProject());
                    }
                }
                finally
                {
                    UpdateCommandStates();
                }
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NewProjectMenuButton_Click(object sender, EventArgs e)
        {
            if (ConfirmDiscardChanges())
            {
                // Nothing checks the undo button, so New gives the project with the data and output
                // document nodes that the start gives.
                if (!undoButton.Checked)
                {
                    SetProject(ProjectCommands.CreateProject(ShellResources.UntitledProjectName()));
                }
                else
                {
                    SetProject(ProjectCommands.CreateBlankProject(ShellResources.UntitledProjectName()));
                }
                GetProject().MarkNotDirty();
            }
        }

        private void OpenProjectMenuButton_Click(object sender, EventArgs e)
        {
            OpenProjectFromDialog();
        }

        private void SaveProjectMenuButton_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }

        private void SaveAsProjectMenuButton_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        /// <summary>
        /// Called when a recent-file entry is chosen. Loading with addToRecent true moves the entry
        /// back into the list.
        /// </summary>
        void IRecentItemSink<RecentFile>.Add(RecentFile item)
        {
            LoadProject(item.FilePath, true);
        }

        private void SwitchPanel(PanelKind kind)
        {
            ShowPanel(kind, true);
        }

        /// <summary>
        /// Ignored until applicationFormShown is set. The target view is chosen and given the
        /// model, the three views' visibility is toggled so only the chosen one shows, and command
        /// states are refreshed. Reading Instance on a lazy wrapper here creates that panel on its
        /// first use.
        /// </summary>
        private void ShowPanel(PanelKind kind, bool suspendLayout)
        {
            if (applicationFormShown)
            {
                using (new LayoutSuspender(suspendLayout, new Control[] { this }))
                {
                    switch (kind)
                    {
                        case PanelKind.Document:
                            activeView = designSurface;
                            break;
                        case PanelKind.Fields:
                            activeView = fieldsView.Instance;
                            break;
                        case PanelKind.Barcodes:
                            activeView = aboutPanel.Instance;
                            break;
                        default:
                            // Only reachable with a PanelKind value outside the three declared
                            // ones.
                            throw new ArgumentException(StringResolver.GetString(664850581) + kind);
                    }
                    activeView.SetActiveModel(GetProjectModel());
                    designSurface.Visible = kind == PanelKind.Document;
                    fieldsView.IsVisible = kind == PanelKind.Fields;
                    aboutPanel.IsVisible = kind == PanelKind.Barcodes;
                    UpdateCommandStates();
                }
            }
        }

        /// <summary>
        /// Keeps the client area in step with the selected ribbon tab. Selecting a tab that is not
        /// one of the three known tabs throws.
        /// </summary>
        private void ribbonControl_SelectedRibbonTabChanged(object sender, EventArgs e)
        {
            RibbonTabItem item = ribbonControl.SelectedRibbonTabItem;
            if (item == homeTabItem)
            {
                SwitchPanel(PanelKind.Document);
                return;
            }
            if (item == fieldsTabItem)
            {
                SwitchPanel(PanelKind.Fields);
                return;
            }
            if (item == aboutTabItem)
            {
                SwitchPanel(PanelKind.Barcodes);
                return;
            }
            throw new ArgumentException(StringTable.GetString(2041806303) + item);
        }

        private void editFieldsButton_Click(object sender, EventArgs e)
        {
            BeginFieldEditing(false);
        }

        private void editFieldsExtendedButton_Click(object sender, EventArgs e)
        {
            BeginFieldEditing(true);
        }

        /// <summary>
        /// Selecting the fields tab raises the tab-changed event, which switches the client area to
        /// the fields view. Disabling the home tab keeps the user on that tab until
        /// fieldsView_EditingEnded enables it again. All four edit-entry buttons are disabled so
        /// editing cannot be started twice.
        /// </summary>
        private void BeginFieldEditing(bool extended)
        {
            ribbonControl.SelectedRibbonTabItem = fieldsTabItem;
            homeTabItem.Enabled = false;
            discardFieldsButton.Enabled = true;
            acceptFieldsButton.Enabled = true;
            editFieldsButton.Enabled = fieldsEditButton.Enabled = false;
            editFieldsExtendedButton.Enabled = fieldsEditExtendedButton.Enabled = false;
            fieldsView.Instance.BeginEdit(extended);
        }

        /// <summary>
        /// Disables accept and discard before handing off. The home tab is enabled again only by
        /// the fields view's EditingEnded event.
        /// </summary>
        private void acceptFieldsButton_Click(object sender, EventArgs e)
        {
            discardFieldsButton.Enabled = false;
            acceptFieldsButton.Enabled = false;
            fieldsView.Instance.ApplyEdit();
        }

        private void discardFieldsButton_Click(object sender, EventArgs e)
        {
            discardFieldsButton.Enabled = false;
            acceptFieldsButton.Enabled = false;
            fieldsView.Instance.CancelEdit();
        }

        /// <summary>
        /// Handler added in InitializeFieldsView. It ends the modal editing state by enabling the
        /// home tab again and refreshing commands.
        /// </summary>
        private void fieldsView_EditingEnded(object sender, EventArgs e)
        {
            homeTabItem.Enabled = true;
            discardFieldsButton.Enabled = false;
            acceptFieldsButton.Enabled = false;
            UpdateCommandStates();
        }

        private void webHelpButton_Click(object sender, EventArgs e)
        {
            OpenUrl(StringDecoder2.DecodeString(2041806310));
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, StringTable4.GetString(2041806301));
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The URL is passed as the process file name, so the shell opens it. Launch failures are
        /// shown in a message box instead of being thrown.
        /// </summary>
        private void OpenUrl(string url)
        {
            try
            {
                new Process { StartInfo = { FileName = url } }.Start();
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateProgressOverlay(bool hidden)
        {
            ProgressOverlay.SetVisible(!hidden);
        }

        #endregion

        /// <summary>
        /// The field-creation buttons add a new node of the matching type to the design surface,
        /// each with the same false flag.
        /// </summary>
        private void createTextBoxButton_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<CoreTextBox>(), false);
        }

        private void createCheckBoxButton_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<CoreCheckBox>(), false);
        }

        private void createPushButtonButton_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<PushButton>(), false);
        }

        private void barcode128Button_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<Barcode128>(), false);
        }

        private void barcode2of5Button_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<Barcode2of5Interleaved>(), false);
        }

        private void barcode3of9Button_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<Barcode3of9>(), false);
        }

        private void barcodeOneCodeButton_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<BarcodeOneCode>(), false);
        }

        private void barcodePostNetButton_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<BarcodePostNet>(), false);
        }

        private void barcodePdf417Button_Click(object sender, EventArgs e)
        {
            designSurface.AddField(MergeNode.Create<BarcodePDF417>(), false);
        }

        private void fieldsFilterButton_CheckedChanged(object sender, EventArgs e)
        {
            fieldsView.Instance.SetFilter(fieldsFilterButton.Checked);
        }

        private void designSurface_EditFieldsRequested(object sender, EventArgs e)
        {
            BeginFieldEditing(false);
        }

        private void surfaceButton1_Click(object sender, EventArgs e)
        {
            designSurface.GetActiveModel();
        }

        private void surfaceButton2_Click(object sender, EventArgs e)
        {
            designSurface.HideMessages();
        }

        private void surfaceButton3_Click(object sender, EventArgs e)
        {
            designSurface.RefreshIfValid();
        }

        private void surfaceButton4_Click(object sender, EventArgs e)
        {
            designSurface.OpenHelp();
        }

        /// <summary>
        /// The checkbox updates the live view options and the saved preference together.
        /// RestoreWindowBounds reads that preference back into the view options on the next start.
        /// </summary>
        private void drawFieldAlignmentCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            ViewOptions options = ViewOptions.Instance;
            options.ShowBorders = drawFieldAlignmentCheckBox.Checked;
            UserPreferences.Preferences.DrawFieldAlignment = drawFieldAlignmentCheckBox.Checked;
        }

        private void snapToFieldsCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            ViewOptions options = ViewOptions.Instance;
            options.ShowImages = snapToFieldsCheckBox.Checked;
            UserPreferences.Preferences.SnapToFields = snapToFieldsCheckBox.Checked;
        }

        private void aboutMessagesButton_Click(object sender, EventArgs e)
        {
            aboutPanel.Instance.HideMessages();
        }

        private void aboutSupportButton_Click(object sender, EventArgs e)
        {
            aboutPanel.Instance.OpenSupport();
        }

        private void aboutOpenHelpButton_Click(object sender, EventArgs e)
        {
            aboutPanel.Instance.OpenHelp();
        }

        private void aboutRefreshButton_Click(object sender, EventArgs e)
        {
            aboutPanel.Instance.RefreshIfValid();
        }

        /// <summary>
        /// The expression dialog's size is stored in preferences, and each set is saved at once.
        /// </summary>
        Size IExpressionHost.Size
        {
            get { return UserPreferences.Preferences.ExpressionDialogSize; }
            set
            {
                UserPreferences.Preferences.ExpressionDialogSize = value;
                UserPreferences.SaveNow();
            }
        }

        /// <summary>
        /// The components container holds the designer-created components. It is disposed before
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with its three tabs, the start menu with its recent-document slots,
        /// and the quick-access save button. It sets up the design surface inside the client panel
        /// and wires every click and checked handler. The help and web-help buttons on all three
        /// tabs share the same two handlers. The design surface's undo, redo and edit-fields
        /// requests go to the same handlers as the ribbon buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.ribbonControl = new RibbonControl();
            this.ribbonPanel_Home = new RibbonPanel();
            this.helpRibbonBar = new RibbonBar();
            this.helpItemContainer = new ItemContainer();
            this.helpButton = new ButtonItem();
            this.webHelpButton = new ButtonItem();
            this.viewOptionsRibbonBar = new RibbonBar();
            this.viewOptionsItemContainer = new ItemContainer();
            this.drawFieldAlignmentCheckBox = new CheckBoxItem();
            this.snapToFieldsCheckBox = new CheckBoxItem();
            this.surfaceRibbonBar = new RibbonBar();
            this.surfaceItemContainer1 = new ItemContainer();
            this.surfaceButton1 = new ButtonItem();
            this.surfaceButton2 = new ButtonItem();
            this.surfaceItemContainer2 = new ItemContainer();
            this.surfaceButton3 = new ButtonItem();
            this.surfaceButton4 = new ButtonItem();
            this.createFieldRibbonBar = new RibbonBar();
            this.createFieldItemContainer = new ItemContainer();
            this.createFieldButton = new ButtonItem();
            this.createTextBoxButton = new ButtonItem();
            this.createCheckBoxButton = new ButtonItem();
            this.createPushButtonButton = new ButtonItem();
            this.createBarcodeButton = new ButtonItem();
            this.barcode128Button = new ButtonItem();
            this.barcode2of5Button = new ButtonItem();
            this.barcode3of9Button = new ButtonItem();
            this.barcodeOneCodeButton = new ButtonItem();
            this.barcodePostNetButton = new ButtonItem();
            this.barcodePdf417Button = new ButtonItem();
            this.undoRibbonBar = new RibbonBar();
            this.undoItemContainer = new ItemContainer();
            this.undoLabel = new LabelItem();
            this.undoButton = new ButtonItem();
            this.redoButton = new ButtonItem();
            this.editFieldsRibbonBar = new RibbonBar();
            this.editFieldsButton = new ButtonItem();
            this.editFieldsExtendedButton = new ButtonItem();
            this.ribbonPanel_Fields = new RibbonPanel();
            this.fieldsHelpRibbonBar = new RibbonBar();
            this.fieldsHelpItemContainer = new ItemContainer();
            this.fieldsHelpButton = new ButtonItem();
            this.fieldsWebHelpButton = new ButtonItem();
            this.fieldsOptionRibbonBar = new RibbonBar();
            this.fieldsOptionItemContainer = new ItemContainer();
            this.fieldsFilterButton = new ButtonItem();
            this.fieldsEditRibbonBar = new RibbonBar();
            this.fieldsEditButton = new ButtonItem();
            this.fieldsEditExtendedButton = new ButtonItem();
            this.acceptFieldsButton = new ButtonItem();
            this.discardFieldsButton = new ButtonItem();
            this.ribbonPanel_About = new RibbonPanel();
            this.aboutHelpRibbonBar = new RibbonBar();
            this.aboutHelpItemContainer = new ItemContainer();
            this.aboutHelpButton = new ButtonItem();
            this.aboutWebHelpButton = new ButtonItem();
            this.aboutActionsRibbonBar = new RibbonBar();
            this.aboutActionsItemContainer = new ItemContainer();
            this.aboutOpenHelpButton = new ButtonItem();
            this.aboutRefreshButton = new ButtonItem();
            this.aboutSupportRibbonBar = new RibbonBar();
            this.aboutSupportItemContainer = new ItemContainer();
            this.aboutMessagesButton = new ButtonItem();
            this.aboutSupportButton = new ButtonItem();
            this.homeTabItem = new RibbonTabItem();
            this.fieldsTabItem = new RibbonTabItem();
            this.aboutTabItem = new RibbonTabItem();
            this.menu = new Office2007StartButton();
            this.startRibbonBarMenuContainer = new ItemContainer();
            this.startRibbonBarTopContainer = new ItemContainer();
            this.startRibbonBarMenuItemsContainer = new ItemContainer();
            this.NewProjectMenuButton = new ButtonItem();
            this.OpenProjectMenuButton = new ButtonItem();
            this.examplesMenuButton = new ButtonItem();
            this.SaveProjectMenuButton = new ButtonItem();
            this.SaveAsProjectMenuButton = new ButtonItem();
            this.recentDocumentsContainer = new ItemContainer();
            this.recentDocumentsLabel = new LabelItem();
            this.recentDocumentButton1 = new ButtonItem();
            this.recentDocumentButton2 = new ButtonItem();
            this.recentDocumentButton3 = new ButtonItem();
            this.recentDocumentButton4 = new ButtonItem();
            this.startRibbonBarBottomContainer = new ItemContainer();
            this.exitButton = new ButtonItem();
            this.quickSaveButton = new ButtonItem();
            this.ribbonClientPanel1 = new RibbonClientPanel();
            this.designSurface = new DesignSurface();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.superTooltip1 = new SuperTooltip();
            this.ribbonControl.SuspendLayout();
            this.ribbonPanel_Home.SuspendLayout();
            this.ribbonPanel_Fields.SuspendLayout();
            this.ribbonPanel_About.SuspendLayout();
            this.ribbonClientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.CanCustomize = false;
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.Controls.Add(this.ribbonPanel_Home);
            this.ribbonControl.Controls.Add(this.ribbonPanel_Fields);
            this.ribbonControl.Controls.Add(this.ribbonPanel_About);
            this.ribbonControl.Dock = DockStyle.Top;
            this.ribbonControl.Items.AddRange(new BaseItem[] { this.homeTabItem, this.fieldsTabItem, this.aboutTabItem });
            this.ribbonControl.KeyTipsFont = new Font(StringTable3.GetString(664850580), 7F);
            this.ribbonControl.Location = new Point(4, 1);
            this.ribbonControl.Name = StringDecoder.GetString(2041806295);
            this.ribbonControl.Office2007ColorTable = eOffice2007ColorScheme.Black;
            this.ribbonControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ribbonControl.QuickToolbarItems.AddRange(new BaseItem[] { this.menu, this.quickSaveButton });
            this.ribbonControl.Size = new Size(949, 159);
            this.ribbonControl.Style = eDotNetBarStyle.Office2007;
            this.ribbonControl.TabGroupHeight = 14;
            this.ribbonControl.TabIndex = 0;
            this.ribbonControl.Text = StringDecoder3.Decode(2041806291);
            this.ribbonControl.SelectedRibbonTabChanged += new EventHandler(this.ribbonControl_SelectedRibbonTabChanged);
            // 
            // ribbonPanel_Home
            // 
            this.ribbonPanel_Home.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.ribbonPanel_Home.Controls.Add(this.helpRibbonBar);
            this.ribbonPanel_Home.Controls.Add(this.viewOptionsRibbonBar);
            this.ribbonPanel_Home.Controls.Add(this.surfaceRibbonBar);
            this.ribbonPanel_Home.Controls.Add(this.createFieldRibbonBar);
            this.ribbonPanel_Home.Controls.Add(this.undoRibbonBar);
            this.ribbonPanel_Home.Controls.Add(this.editFieldsRibbonBar);
            this.ribbonPanel_Home.Dock = DockStyle.Fill;
            this.ribbonPanel_Home.Location = new Point(0, 55);
            this.ribbonPanel_Home.Name = StringDecryptor.DecodeString(2041806307);
            this.ribbonPanel_Home.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel_Home.Size = new Size(949, 102);
            this.ribbonPanel_Home.TabIndex = 1;
            // 
            // helpRibbonBar
            // 
            this.helpRibbonBar.AutoOverflowEnabled = true;
            this.helpRibbonBar.Dock = DockStyle.Left;
            this.helpRibbonBar.Items.AddRange(new BaseItem[] { this.helpItemContainer });
            this.helpRibbonBar.LicenseKey = StringTable2.GetString(2041806300);
            this.helpRibbonBar.Location = new Point(589, 0);
            this.helpRibbonBar.Name = StringTable.GetString(2041806302);
            this.helpRibbonBar.Size = new Size(100, 99);
            this.helpRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.helpRibbonBar.TabIndex = 5;
            this.helpRibbonBar.Text = StringTable2.GetString(2041806303);
            // 
            // helpItemContainer
            // 
            this.helpItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.helpItemContainer.MultiLine = true;
            this.helpItemContainer.Name = StringDecoder2.DecodeString(2041806305);
            this.helpItemContainer.SubItems.AddRange(new BaseItem[] { this.helpButton, this.webHelpButton });
            // 
            // helpButton
            // 
            this.helpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.helpButton.Image = ImageResources.LoadBitmap33();
            this.helpButton.ImagePaddingHorizontal = 8;
            this.helpButton.Name = StringResolver.GetString(664850578);
            this.superTooltip1.SetSuperTooltip(this.helpButton, new SuperTooltipInfo(StringDecoder3.Decode(2041806290), StringDecoder4.DecodeString(2041806303), StringTable3.GetString(664850581), ImageResources.LoadBitmap33(), null, eTooltipColor.Gray));
            this.helpButton.Text = StringResolver.GetString(664850579);
            this.helpButton.Click += new EventHandler(this.helpButton_Click);
            // 
            // webHelpButton
            // 
            this.webHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.webHelpButton.Image = ImageResources.LoadBitmap19();
            this.webHelpButton.ImagePaddingHorizontal = 8;
            this.webHelpButton.Name = StringTable.GetString(2041806297);
            this.superTooltip1.SetSuperTooltip(this.webHelpButton, new SuperTooltipInfo(StringResolver.GetString(664850576), StringTable2.GetString(2041806306), StringDecoder.GetString(2041806294), ImageResources.LoadBitmap19(), null, eTooltipColor.Gray));
            this.webHelpButton.Text = StringTable.GetString(2041806296);
            this.webHelpButton.Click += new EventHandler(this.webHelpButton_Click);
            // 
            // viewOptionsRibbonBar
            // 
            this.viewOptionsRibbonBar.AutoOverflowEnabled = true;
            this.viewOptionsRibbonBar.Dock = DockStyle.Left;
            this.viewOptionsRibbonBar.Items.AddRange(new BaseItem[] { this.viewOptionsItemContainer });
            this.viewOptionsRibbonBar.LicenseKey = StringDecoder2.DecodeString(2041806304);
            this.viewOptionsRibbonBar.Location = new Point(482, 0);
            this.viewOptionsRibbonBar.Name = StringTable4.GetString(2041806300);
            this.viewOptionsRibbonBar.Size = new Size(107, 99);
            this.viewOptionsRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.viewOptionsRibbonBar.TabIndex = 4;
            this.viewOptionsRibbonBar.Text = StringDecoder2.DecodeString(2041806307);
            // 
            // viewOptionsItemContainer
            // 
            this.viewOptionsItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.viewOptionsItemContainer.Name = StringDecoder.GetString(2041806289);
            this.viewOptionsItemContainer.SubItems.AddRange(new BaseItem[] { this.drawFieldAlignmentCheckBox, this.snapToFieldsCheckBox });
            // 
            // drawFieldAlignmentCheckBox
            // 
            this.drawFieldAlignmentCheckBox.Checked = true;
            this.drawFieldAlignmentCheckBox.CheckState = CheckState.Checked;
            this.drawFieldAlignmentCheckBox.Name = StringDecoder2.DecodeString(2041806306);
            this.drawFieldAlignmentCheckBox.Text = StringResolver.GetString(664850577);
            this.drawFieldAlignmentCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(this.drawFieldAlignmentCheckBox_CheckedChanged);
            // 
            // snapToFieldsCheckBox
            // 
            this.snapToFieldsCheckBox.Checked = true;
            this.snapToFieldsCheckBox.CheckState = CheckState.Checked;
            this.snapToFieldsCheckBox.Name = StringDecoder4.DecodeString(2041806296);
            this.snapToFieldsCheckBox.Text = StringDecoder.GetString(2041806288);
            this.snapToFieldsCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(this.snapToFieldsCheckBox_CheckedChanged);
            // 
            // surfaceRibbonBar
            // 
            this.surfaceRibbonBar.AutoOverflowEnabled = true;
            this.surfaceRibbonBar.Dock = DockStyle.Left;
            this.surfaceRibbonBar.Items.AddRange(new BaseItem[] { this.surfaceItemContainer1, this.surfaceItemContainer2 });
            this.surfaceRibbonBar.LicenseKey = StringTable3.GetString(664850578);
            this.surfaceRibbonBar.Location = new Point(358, 0);
            this.surfaceRibbonBar.Name = StringTable2.GetString(2041806302);
            this.surfaceRibbonBar.Size = new Size(124, 99);
            this.surfaceRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.surfaceRibbonBar.TabIndex = 3;
            this.surfaceRibbonBar.Text = StringTable3.GetString(664850579);
            // 
            // surfaceItemContainer1
            // 
            this.surfaceItemContainer1.LayoutOrientation = eOrientation.Vertical;
            this.surfaceItemContainer1.Name = StringResolver.GetString(664850590);
            this.surfaceItemContainer1.SubItems.AddRange(new BaseItem[] { this.surfaceButton1, this.surfaceButton2 });
            // 
            // surfaceButton1
            // 
            this.surfaceButton1.ButtonStyle = eButtonStyle.ImageAndText;
            this.surfaceButton1.Image = ImageResources.LoadBitmap15();
            this.surfaceButton1.ImagePaddingHorizontal = 8;
            this.surfaceButton1.Name = StringDecoder2.DecodeString(2041806301);
            this.superTooltip1.SetSuperTooltip(this.surfaceButton1, new SuperTooltipInfo(StringTable2.GetString(2041806297), StringDecoder.GetString(2041806323), StringTable4.GetString(2041806303), ImageResources.LoadBitmap15(), null, eTooltipColor.Gray));
            this.surfaceButton1.Text = StringDecoder2.DecodeString(2041806300);
            this.surfaceButton1.Click += new EventHandler(this.surfaceButton1_Click);
            // 
            // surfaceButton2
            // 
            this.surfaceButton2.ButtonStyle = eButtonStyle.ImageAndText;
            this.surfaceButton2.Image = ImageResources.LoadBitmap34();
            this.surfaceButton2.ImagePaddingHorizontal = 8;
            this.surfaceButton2.Name = StringDecryptor.DecodeString(2041806306);
            this.superTooltip1.SetSuperTooltip(this.surfaceButton2, new SuperTooltipInfo(StringDecoder2.DecodeString(2041806303), StringDecoder3.Decode(2041806298), StringDecoder4.DecodeString(2041806299), ImageResources.LoadBitmap34(), null, eTooltipColor.Gray));
            this.surfaceButton2.Text = StringDecryptor.DecodeString(2041806301);
            this.surfaceButton2.Click += new EventHandler(this.surfaceButton2_Click);
            // 
            // surfaceItemContainer2
            // 
            this.surfaceItemContainer2.LayoutOrientation = eOrientation.Vertical;
            this.surfaceItemContainer2.Name = StringTable.GetString(2041806299);
            this.surfaceItemContainer2.SubItems.AddRange(new BaseItem[] { this.surfaceButton3, this.surfaceButton4 });
            // 
            // surfaceButton3
            // 
            this.surfaceButton3.Image = ImageResources.LoadBitmap37();
            this.surfaceButton3.ImagePaddingHorizontal = 8;
            this.surfaceButton3.Name = StringDecoder.GetString(2041806291);
            this.superTooltip1.SetSuperTooltip(this.surfaceButton3, new SuperTooltipInfo(StringTable3.GetString(664850576), StringTable.GetString(2041806298), StringDecoder2.DecodeString(2041806302), ImageResources.LoadBitmap37(), null, eTooltipColor.Gray));
            this.surfaceButton3.Click += new EventHandler(this.surfaceButton3_Click);
            // 
            // surfaceButton4
            // 
            this.surfaceButton4.Image = ImageResources.LoadBitmap38();
            this.surfaceButton4.ImagePaddingHorizontal = 8;
            this.surfaceButton4.Name = StringDecryptor.DecodeString(2041806300);
            this.superTooltip1.SetSuperTooltip(this.surfaceButton4, new SuperTooltipInfo(StringDecoder2.DecodeString(2041806297), StringDecoder3.Decode(2041806298), StringDecoder4.DecodeString(2041806298), ImageResources.LoadBitmap38(), null, eTooltipColor.Gray));
            this.surfaceButton4.Click += new EventHandler(this.surfaceButton4_Click);
            // 
            // createFieldRibbonBar
            // 
            this.createFieldRibbonBar.AutoOverflowEnabled = true;
            this.createFieldRibbonBar.Dock = DockStyle.Left;
            this.createFieldRibbonBar.Items.AddRange(new BaseItem[] { this.createFieldItemContainer });
            this.createFieldRibbonBar.LicenseKey = StringDecoder2.DecodeString(2041806304);
            this.createFieldRibbonBar.Location = new Point(262, 0);
            this.createFieldRibbonBar.Name = StringTable4.GetString(2041806302);
            this.createFieldRibbonBar.Size = new Size(96, 99);
            this.createFieldRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.createFieldRibbonBar.TabIndex = 2;
            this.createFieldRibbonBar.Text = StringDecoder2.DecodeString(2041806296);
            // 
            // createFieldItemContainer
            // 
            this.createFieldItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.createFieldItemContainer.MultiLine = true;
            this.createFieldItemContainer.Name = StringDecryptor.DecodeString(2041806303);
            this.createFieldItemContainer.SubItems.AddRange(new BaseItem[] { this.createFieldButton, this.createBarcodeButton });
            // 
            // createFieldButton
            // 
            this.createFieldButton.AutoExpandOnClick = true;
            this.createFieldButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.createFieldButton.Image = ImageResources.LoadBitmap32();
            this.createFieldButton.ImagePaddingHorizontal = 8;
            this.createFieldButton.Name = StringDecoder3.Decode(2041806285);
            this.createFieldButton.SubItems.AddRange(new BaseItem[] { this.createTextBoxButton, this.createCheckBoxButton, this.createPushButtonButton });
            this.createFieldButton.Text = StringDecoder2.DecodeString(2041806299);
            // 
            // createTextBoxButton
            // 
            this.createTextBoxButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.createTextBoxButton.Enabled = false;
            this.createTextBoxButton.Image = ImageResources.LoadBitmap18();
            this.createTextBoxButton.ImagePaddingHorizontal = 8;
            this.createTextBoxButton.Name = StringTable4.GetString(2041806297);
            this.superTooltip1.SetSuperTooltip(this.createTextBoxButton, new SuperTooltipInfo(StringTable.GetString(2041806293), StringDecoder2.DecodeString(2041806321), StringDecoder3.Decode(2041806284), null, null, eTooltipColor.Gray));
            this.createTextBoxButton.Text = StringTable4.GetString(2041806296);
            this.createTextBoxButton.Click += new EventHandler(this.createTextBoxButton_Click);
            // 
            // createCheckBoxButton
            // 
            this.createCheckBoxButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.createCheckBoxButton.Enabled = false;
            this.createCheckBoxButton.Image = ImageResources.LoadBitmap17();
            this.createCheckBoxButton.ImagePaddingHorizontal = 8;
            this.createCheckBoxButton.Name = StringTable.GetString(2041806292);
            this.superTooltip1.SetSuperTooltip(this.createCheckBoxButton, new SuperTooltipInfo(StringResolver.GetString(664850591), StringTable2.GetString(2041806306), StringDecoder.GetString(2041806290), null, null, eTooltipColor.Gray));
            this.createCheckBoxButton.Text = StringTable.GetString(2041806295);
            this.createCheckBoxButton.Click += new EventHandler(this.createCheckBoxButton_Click);
            // 
            // createPushButtonButton
            // 
            this.createPushButtonButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.createPushButtonButton.Enabled = false;
            this.createPushButtonButton.Image = ImageResources.LoadBitmap16();
            this.createPushButtonButton.ImagePaddingHorizontal = 8;
            this.createPushButtonButton.Name = StringResolver.GetString(664850588);
            this.superTooltip1.SetSuperTooltip(this.createPushButtonButton, new SuperTooltipInfo(StringDecoder3.Decode(2041806287), StringDecoder4.DecodeString(2041806303), StringTable3.GetString(664850577), null, null, eTooltipColor.Gray));
            this.createPushButtonButton.Text = StringResolver.GetString(664850589);
            this.createPushButtonButton.Click += new EventHandler(this.createPushButtonButton_Click);
            // 
            // createBarcodeButton
            // 
            this.createBarcodeButton.AutoExpandOnClick = true;
            this.createBarcodeButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.createBarcodeButton.Image = ImageResources.LoadBitmap03();
            this.createBarcodeButton.ImagePaddingHorizontal = 8;
            this.createBarcodeButton.Name = StringDecoder3.Decode(2041806286);
            this.createBarcodeButton.SubItems.AddRange(new BaseItem[] { this.barcode128Button, this.barcode2of5Button, this.barcode3of9Button, this.barcodeOneCodeButton, this.barcodePostNetButton, this.barcodePdf417Button });
            this.createBarcodeButton.Text = StringResolver.GetString(664850586);
            // 
            // barcode128Button
            // 
            this.barcode128Button.ButtonStyle = eButtonStyle.ImageAndText;
            this.barcode128Button.ImagePaddingHorizontal = 8;
            this.barcode128Button.Name = StringTable.GetString(2041806294);
            this.barcode128Button.Text = StringDecryptor.DecodeString(2041806302);
            this.barcode128Button.Click += new EventHandler(this.barcode128Button_Click);
            // 
            // barcode2of5Button
            // 
            this.barcode2of5Button.ImagePaddingHorizontal = 8;
            this.barcode2of5Button.Name = StringTable.GetString(2041806289);
            this.barcode2of5Button.Text = StringDecryptor.DecodeString(2041806297);
            this.barcode2of5Button.Click += new EventHandler(this.barcode2of5Button_Click);
            // 
            // barcode3of9Button
            // 
            this.barcode3of9Button.ImagePaddingHorizontal = 8;
            this.barcode3of9Button.Name = StringTable.GetString(2041806288);
            this.barcode3of9Button.Text = StringDecryptor.DecodeString(2041806296);
            this.barcode3of9Button.Click += new EventHandler(this.barcode3of9Button_Click);
            // 
            // barcodeOneCodeButton
            // 
            this.barcodeOneCodeButton.ImagePaddingHorizontal = 8;
            this.barcodeOneCodeButton.Name = StringTable.GetString(2041806291);
            this.barcodeOneCodeButton.Text = StringDecryptor.DecodeString(2041806299);
            this.barcodeOneCodeButton.Click += new EventHandler(this.barcodeOneCodeButton_Click);
            // 
            // barcodePostNetButton
            // 
            this.barcodePostNetButton.ImagePaddingHorizontal = 8;
            this.barcodePostNetButton.Name = StringTable.GetString(2041806290);
            this.barcodePostNetButton.Text = StringDecryptor.DecodeString(2041806298);
            this.barcodePostNetButton.Click += new EventHandler(this.barcodePostNetButton_Click);
            // 
            // barcodePdf417Button
            // 
            this.barcodePdf417Button.ImagePaddingHorizontal = 8;
            this.barcodePdf417Button.Name = StringTable.GetString(2041806285);
            this.barcodePdf417Button.Text = StringDecryptor.DecodeString(2041806293);
            this.barcodePdf417Button.Click += new EventHandler(this.barcodePdf417Button_Click);
            // 
            // undoRibbonBar
            // 
            this.undoRibbonBar.AutoOverflowEnabled = true;
            this.undoRibbonBar.Dock = DockStyle.Left;
            this.undoRibbonBar.Items.AddRange(new BaseItem[] { this.undoItemContainer });
            this.undoRibbonBar.LicenseKey = StringResolver.GetString(664850587);
            this.undoRibbonBar.Location = new Point(125, 0);
            this.undoRibbonBar.Name = StringTable3.GetString(664850590);
            this.undoRibbonBar.Size = new Size(137, 99);
            this.undoRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.undoRibbonBar.TabIndex = 1;
            this.undoRibbonBar.Text = StringResolver.GetString(664850584);
            // 
            // undoItemContainer
            // 
            this.undoItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.undoItemContainer.Name = StringDecoder4.DecodeString(2041806293);
            this.undoItemContainer.SubItems.AddRange(new BaseItem[] { this.undoLabel, this.undoButton, this.redoButton });
            // 
            // undoLabel
            // 
            this.undoLabel.Name = StringDecoder3.Decode(2041806281);
            this.undoLabel.Text = StringTable2.GetString(2041806296);
            // 
            // undoButton
            // 
            this.undoButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.undoButton.Image = ImageResources.LoadBitmap29();
            this.undoButton.ImagePaddingHorizontal = 8;
            this.undoButton.Name = StringDecoder4.DecodeString(2041806292);
            this.superTooltip1.SetSuperTooltip(this.undoButton, new SuperTooltipInfo(StringTable4.GetString(2041806299), StringDecryptor.DecodeString(2041806305), StringResolver.GetString(664850585), ImageResources.LoadBitmap29(), ImageResources.LoadBitmap29(), eTooltipColor.Gray));
            this.undoButton.Text = StringDecoder4.DecodeString(2041806295);
            this.undoButton.Click += new EventHandler(this.undoButton_Click);
            // 
            // redoButton
            // 
            this.redoButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.redoButton.Image = ImageResources.LoadBitmap20();
            this.redoButton.ImagePaddingHorizontal = 8;
            this.redoButton.Name = StringTable2.GetString(2041806299);
            this.superTooltip1.SetSuperTooltip(this.redoButton, new SuperTooltipInfo(StringDecoder4.DecodeString(2041806294), StringTable3.GetString(664850602), StringTable.GetString(2041806284), ImageResources.LoadBitmap20(), null, eTooltipColor.Gray));
            this.redoButton.Text = StringTable2.GetString(2041806298);
            this.redoButton.Click += new EventHandler(this.redoButton_Click);
            // 
            // editFieldsRibbonBar
            // 
            this.editFieldsRibbonBar.AutoOverflowEnabled = true;
            this.editFieldsRibbonBar.Dock = DockStyle.Left;
            this.editFieldsRibbonBar.Items.AddRange(new BaseItem[] { this.editFieldsButton, this.editFieldsExtendedButton });
            this.editFieldsRibbonBar.LicenseKey = StringDecoder4.DecodeString(2041806289);
            this.editFieldsRibbonBar.Location = new Point(3, 0);
            this.editFieldsRibbonBar.Name = StringResolver.GetString(664850566);
            this.editFieldsRibbonBar.Size = new Size(122, 99);
            this.editFieldsRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.editFieldsRibbonBar.TabIndex = 0;
            this.editFieldsRibbonBar.Text = StringDecoder4.DecodeString(2041806288);
            // 
            // editFieldsButton
            // 
            this.editFieldsButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.editFieldsButton.GlobalName = StringDecryptor.DecodeString(2041806292);
            this.editFieldsButton.Image = ImageResources.LoadBitmap28();
            this.editFieldsButton.ImagePaddingHorizontal = 8;
            this.editFieldsButton.ImagePosition = eImagePosition.Top;
            this.editFieldsButton.Name = StringDecoder2.DecodeString(2041806298);
            this.editFieldsButton.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.editFieldsButton, new SuperTooltipInfo(StringTable4.GetString(2041806298), StringDecryptor.DecodeString(2041806305), StringResolver.GetString(664850567), ImageResources.LoadBitmap26(), null, eTooltipColor.Gray));
            this.editFieldsButton.Text = StringDecoder4.DecodeString(2041806291);
            this.editFieldsButton.Click += new EventHandler(this.editFieldsButton_Click);
            // 
            // editFieldsExtendedButton
            // 
            this.editFieldsExtendedButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.editFieldsExtendedButton.Image = ImageResources.LoadBitmap25();
            this.editFieldsExtendedButton.ImagePaddingHorizontal = 8;
            this.editFieldsExtendedButton.ImagePosition = eImagePosition.Top;
            this.editFieldsExtendedButton.Name = StringTable4.GetString(2041806293);
            this.editFieldsExtendedButton.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.editFieldsExtendedButton, new SuperTooltipInfo(StringDecoder3.Decode(2041806280), StringDecoder4.DecodeString(2041806303), StringTable3.GetString(664850591), ImageResources.LoadBitmap25(), null, eTooltipColor.Gray));
            this.editFieldsExtendedButton.Text = StringResolver.GetString(664850564);
            this.editFieldsExtendedButton.Click += new EventHandler(this.editFieldsExtendedButton_Click);
            // 
            // ribbonPanel_Fields
            // 
            this.ribbonPanel_Fields.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.ribbonPanel_Fields.Controls.Add(this.fieldsHelpRibbonBar);
            this.ribbonPanel_Fields.Controls.Add(this.fieldsOptionRibbonBar);
            this.ribbonPanel_Fields.Controls.Add(this.fieldsEditRibbonBar);
            this.ribbonPanel_Fields.Dock = DockStyle.Fill;
            this.ribbonPanel_Fields.Location = new Point(0, 55);
            this.ribbonPanel_Fields.Name = StringTable.GetString(2041806287);
            this.ribbonPanel_Fields.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel_Fields.Size = new Size(949, 102);
            this.ribbonPanel_Fields.TabIndex = 3;
            this.ribbonPanel_Fields.Visible = false;
            // 
            // fieldsHelpRibbonBar
            // 
            this.fieldsHelpRibbonBar.AutoOverflowEnabled = true;
            this.fieldsHelpRibbonBar.Dock = DockStyle.Left;
            this.fieldsHelpRibbonBar.Items.AddRange(new BaseItem[] { this.fieldsHelpItemContainer });
            this.fieldsHelpRibbonBar.LicenseKey = StringTable3.GetString(664850578);
            this.fieldsHelpRibbonBar.Location = new Point(384, 0);
            this.fieldsHelpRibbonBar.Name = StringTable2.GetString(2041806293);
            this.fieldsHelpRibbonBar.Size = new Size(100, 99);
            this.fieldsHelpRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.fieldsHelpRibbonBar.TabIndex = 2;
            this.fieldsHelpRibbonBar.Text = StringTable3.GetString(664850588);
            // 
            // fieldsHelpItemContainer
            // 
            this.fieldsHelpItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.fieldsHelpItemContainer.MultiLine = true;
            this.fieldsHelpItemContainer.Name = StringDecoder.GetString(2041806285);
            this.fieldsHelpItemContainer.SubItems.AddRange(new BaseItem[] { this.fieldsHelpButton, this.fieldsWebHelpButton });
            // 
            // fieldsHelpButton
            // 
            this.fieldsHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.fieldsHelpButton.Image = ImageResources.LoadBitmap33();
            this.fieldsHelpButton.ImagePaddingHorizontal = 8;
            this.fieldsHelpButton.Name = StringDecoder4.DecodeString(2041806290);
            this.superTooltip1.SetSuperTooltip(this.fieldsHelpButton, new SuperTooltipInfo(StringTable4.GetString(2041806292), StringDecryptor.DecodeString(2041806305), StringResolver.GetString(664850565), ImageResources.LoadBitmap33(), null, eTooltipColor.Gray));
            this.fieldsHelpButton.Text = StringDecoder4.DecodeString(2041806285);
            this.fieldsHelpButton.Click += new EventHandler(this.helpButton_Click);
            // 
            // fieldsWebHelpButton
            // 
            this.fieldsWebHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.fieldsWebHelpButton.Image = ImageResources.LoadBitmap19();
            this.fieldsWebHelpButton.ImagePaddingHorizontal = 8;
            this.fieldsWebHelpButton.Name = StringTable2.GetString(2041806292);
            this.superTooltip1.SetSuperTooltip(this.fieldsWebHelpButton, new SuperTooltipInfo(StringDecoder4.DecodeString(2041806284), StringTable3.GetString(664850602), StringTable.GetString(2041806286), ImageResources.LoadBitmap19(), null, eTooltipColor.Gray));
            this.fieldsWebHelpButton.Text = StringTable2.GetString(2041806295);
            this.fieldsWebHelpButton.Click += new EventHandler(this.webHelpButton_Click);
            // 
            // fieldsOptionRibbonBar
            // 
            this.fieldsOptionRibbonBar.AutoOverflowEnabled = true;
            this.fieldsOptionRibbonBar.Dock = DockStyle.Left;
            this.fieldsOptionRibbonBar.Items.AddRange(new BaseItem[] { this.fieldsOptionItemContainer });
            this.fieldsOptionRibbonBar.LicenseKey = StringDecoder.GetString(2041806284);
            this.fieldsOptionRibbonBar.Location = new Point(264, 0);
            this.fieldsOptionRibbonBar.Name = StringDecoder2.DecodeString(2041806293);
            this.fieldsOptionRibbonBar.Size = new Size(120, 99);
            this.fieldsOptionRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.fieldsOptionRibbonBar.TabIndex = 1;
            this.fieldsOptionRibbonBar.Text = StringDecoder.GetString(2041806287);
            // 
            // fieldsOptionItemContainer
            // 
            this.fieldsOptionItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.fieldsOptionItemContainer.Name = StringTable.GetString(2041806281);
            this.fieldsOptionItemContainer.SubItems.AddRange(new BaseItem[] { this.fieldsFilterButton });
            // 
            // fieldsFilterButton
            // 
            this.fieldsFilterButton.AutoCheckOnClick = true;
            this.fieldsFilterButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.fieldsFilterButton.Image = ImageResources.LoadBitmap08();
            this.fieldsFilterButton.ImagePaddingHorizontal = 8;
            this.fieldsFilterButton.Name = StringDecoder3.Decode(2041806283);
            this.fieldsFilterButton.Text = StringTable2.GetString(2041806294);
            this.fieldsFilterButton.CheckedChanged += new EventHandler(this.fieldsFilterButton_CheckedChanged);
            // 
            // fieldsEditRibbonBar
            // 
            this.fieldsEditRibbonBar.AutoOverflowEnabled = true;
            this.fieldsEditRibbonBar.Dock = DockStyle.Left;
            this.fieldsEditRibbonBar.Items.AddRange(new BaseItem[] { this.fieldsEditButton, this.fieldsEditExtendedButton, this.acceptFieldsButton, this.discardFieldsButton });
            this.fieldsEditRibbonBar.LicenseKey = StringDecoder4.DecodeString(2041806289);
            this.fieldsEditRibbonBar.Location = new Point(3, 0);
            this.fieldsEditRibbonBar.Name = StringResolver.GetString(664850563);
            this.fieldsEditRibbonBar.Size = new Size(261, 99);
            this.fieldsEditRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.fieldsEditRibbonBar.TabIndex = 0;
            this.fieldsEditRibbonBar.Text = StringDecoder4.DecodeString(2041806288);
            // 
            // fieldsEditButton
            // 
            this.fieldsEditButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.fieldsEditButton.GlobalName = StringDecryptor.DecodeString(2041806292);
            this.fieldsEditButton.Image = ImageResources.LoadBitmap28();
            this.fieldsEditButton.ImagePaddingHorizontal = 8;
            this.fieldsEditButton.ImagePosition = eImagePosition.Top;
            this.fieldsEditButton.Name = StringDecoder2.DecodeString(2041806289);
            this.fieldsEditButton.SubItemsExpandWidth = 14;
            this.fieldsEditButton.Text = StringDecoder.GetString(2041806280);
            this.fieldsEditButton.Click += new EventHandler(this.editFieldsButton_Click);
            // 
            // fieldsEditExtendedButton
            // 
            this.fieldsEditExtendedButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.fieldsEditExtendedButton.Image = ImageResources.LoadBitmap25();
            this.fieldsEditExtendedButton.ImagePaddingHorizontal = 8;
            this.fieldsEditExtendedButton.ImagePosition = eImagePosition.Top;
            this.fieldsEditExtendedButton.Name = StringTable3.GetString(664850566);
            this.fieldsEditExtendedButton.SubItemsExpandWidth = 14;
            this.fieldsEditExtendedButton.Text = StringResolver.GetString(664850564);
            this.fieldsEditExtendedButton.Click += new EventHandler(this.editFieldsExtendedButton_Click);
            // 
            // acceptFieldsButton
            // 
            this.acceptFieldsButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.acceptFieldsButton.Enabled = false;
            this.acceptFieldsButton.Image = ImageResources.LoadBitmap31();
            this.acceptFieldsButton.ImagePaddingHorizontal = 8;
            this.acceptFieldsButton.ImagePosition = eImagePosition.Top;
            this.acceptFieldsButton.Name = StringTable3.GetString(664850565);
            this.acceptFieldsButton.SubItemsExpandWidth = 14;
            this.acceptFieldsButton.Text = StringResolver.GetString(664850570);
            this.acceptFieldsButton.Click += new EventHandler(this.acceptFieldsButton_Click);
            // 
            // discardFieldsButton
            // 
            this.discardFieldsButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.discardFieldsButton.Enabled = false;
            this.discardFieldsButton.Image = ImageResources.LoadBitmap05();
            this.discardFieldsButton.ImagePaddingHorizontal = 8;
            this.discardFieldsButton.ImagePosition = eImagePosition.Top;
            this.discardFieldsButton.Name = StringTable3.GetString(664850563);
            this.discardFieldsButton.SubItemsExpandWidth = 14;
            this.discardFieldsButton.Text = StringResolver.GetString(664850568);
            this.discardFieldsButton.Click += new EventHandler(this.discardFieldsButton_Click);
            // 
            // ribbonPanel_About
            // 
            this.ribbonPanel_About.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.ribbonPanel_About.Controls.Add(this.aboutHelpRibbonBar);
            this.ribbonPanel_About.Controls.Add(this.aboutActionsRibbonBar);
            this.ribbonPanel_About.Controls.Add(this.aboutSupportRibbonBar);
            this.ribbonPanel_About.Dock = DockStyle.Fill;
            this.ribbonPanel_About.Location = new Point(0, 55);
            this.ribbonPanel_About.Name = StringTable.GetString(2041806275);
            this.ribbonPanel_About.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel_About.Size = new Size(949, 102);
            this.ribbonPanel_About.TabIndex = 4;
            this.ribbonPanel_About.Visible = false;
            // 
            // aboutHelpRibbonBar
            // 
            this.aboutHelpRibbonBar.AutoOverflowEnabled = true;
            this.aboutHelpRibbonBar.Dock = DockStyle.Left;
            this.aboutHelpRibbonBar.Items.AddRange(new BaseItem[] { this.aboutHelpItemContainer });
            this.aboutHelpRibbonBar.LicenseKey = StringTable3.GetString(664850578);
            this.aboutHelpRibbonBar.Location = new Point(209, 0);
            this.aboutHelpRibbonBar.Name = StringTable2.GetString(2041806286);
            this.aboutHelpRibbonBar.Size = new Size(96, 99);
            this.aboutHelpRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.aboutHelpRibbonBar.TabIndex = 2;
            this.aboutHelpRibbonBar.Text = StringTable3.GetString(664850588);
            // 
            // aboutHelpItemContainer
            // 
            this.aboutHelpItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.aboutHelpItemContainer.Name = StringResolver.GetString(664850569);
            this.aboutHelpItemContainer.SubItems.AddRange(new BaseItem[] { this.aboutHelpButton, this.aboutWebHelpButton });
            // 
            // aboutHelpButton
            // 
            this.aboutHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutHelpButton.Image = ImageResources.LoadBitmap33();
            this.aboutHelpButton.ImagePaddingHorizontal = 8;
            this.aboutHelpButton.Name = StringDecoder2.DecodeString(2041806284);
            this.superTooltip1.SetSuperTooltip(this.aboutHelpButton, new SuperTooltipInfo(StringTable2.GetString(2041806281), StringDecoder.GetString(2041806323), StringTable4.GetString(2041806283), ImageResources.LoadBitmap33(), null, eTooltipColor.Gray));
            this.aboutHelpButton.Text = StringDecoder2.DecodeString(2041806287);
            this.aboutHelpButton.Click += new EventHandler(this.helpButton_Click);
            // 
            // aboutWebHelpButton
            // 
            this.aboutWebHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutWebHelpButton.Image = ImageResources.LoadBitmap19();
            this.aboutWebHelpButton.ImagePaddingHorizontal = 8;
            this.aboutWebHelpButton.Name = StringDecryptor.DecodeString(2041806287);
            this.superTooltip1.SetSuperTooltip(this.aboutWebHelpButton, new SuperTooltipInfo(StringDecoder2.DecodeString(2041806281), StringDecoder3.Decode(2041806298), StringDecoder4.DecodeString(2041806273), ImageResources.LoadBitmap19(), null, eTooltipColor.Gray));
            this.aboutWebHelpButton.Text = StringDecryptor.DecodeString(2041806283);
            this.aboutWebHelpButton.Click += new EventHandler(this.webHelpButton_Click);
            // 
            // aboutActionsRibbonBar
            // 
            this.aboutActionsRibbonBar.AutoOverflowEnabled = true;
            this.aboutActionsRibbonBar.Dock = DockStyle.Left;
            this.aboutActionsRibbonBar.Items.AddRange(new BaseItem[] { this.aboutActionsItemContainer });
            this.aboutActionsRibbonBar.LicenseKey = StringResolver.GetString(664850587);
            this.aboutActionsRibbonBar.Location = new Point(131, 0);
            this.aboutActionsRibbonBar.Name = StringTable3.GetString(664850574);
            this.aboutActionsRibbonBar.Size = new Size(78, 99);
            this.aboutActionsRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.aboutActionsRibbonBar.TabIndex = 1;
            this.aboutActionsRibbonBar.Text = StringResolver.GetString(664850677);
            // 
            // aboutActionsItemContainer
            // 
            this.aboutActionsItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.aboutActionsItemContainer.Name = StringDecoder4.DecodeString(2041806272);
            this.aboutActionsItemContainer.SubItems.AddRange(new BaseItem[] { this.aboutOpenHelpButton, this.aboutRefreshButton });
            // 
            // aboutOpenHelpButton
            // 
            this.aboutOpenHelpButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutOpenHelpButton.Image = ImageResources.LoadBitmap04();
            this.aboutOpenHelpButton.ImagePaddingHorizontal = 8;
            this.aboutOpenHelpButton.Name = StringDecoder.GetString(2041806272);
            this.aboutOpenHelpButton.Text = StringDecoder4.DecodeString(2041806275);
            this.aboutOpenHelpButton.Click += new EventHandler(this.aboutOpenHelpButton_Click);
            // 
            // aboutRefreshButton
            // 
            this.aboutRefreshButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutRefreshButton.Image = ImageResources.LoadBitmap02();
            this.aboutRefreshButton.ImagePaddingHorizontal = 8;
            this.aboutRefreshButton.Name = StringTable2.GetString(2041806277);
            this.aboutRefreshButton.Text = StringDecoder3.Decode(2041806268);
            this.aboutRefreshButton.Click += new EventHandler(this.aboutRefreshButton_Click);
            // 
            // aboutSupportRibbonBar
            // 
            this.aboutSupportRibbonBar.AutoOverflowEnabled = true;
            this.aboutSupportRibbonBar.Dock = DockStyle.Left;
            this.aboutSupportRibbonBar.Items.AddRange(new BaseItem[] { this.aboutSupportItemContainer });
            this.aboutSupportRibbonBar.LicenseKey = StringDecoder4.DecodeString(2041806289);
            this.aboutSupportRibbonBar.Location = new Point(3, 0);
            this.aboutSupportRibbonBar.Name = StringResolver.GetString(664850672);
            this.aboutSupportRibbonBar.Size = new Size(128, 99);
            this.aboutSupportRibbonBar.Style = eDotNetBarStyle.Office2007;
            this.aboutSupportRibbonBar.TabIndex = 0;
            this.aboutSupportRibbonBar.Text = StringDecoder4.DecodeString(2041806268);
            // 
            // aboutSupportItemContainer
            // 
            this.aboutSupportItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.aboutSupportItemContainer.Name = StringDecryptor.DecodeString(2041806277);
            this.aboutSupportItemContainer.SubItems.AddRange(new BaseItem[] { this.aboutMessagesButton, this.aboutSupportButton });
            // 
            // aboutMessagesButton
            // 
            this.aboutMessagesButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutMessagesButton.Image = ImageResources.LoadBitmap06();
            this.aboutMessagesButton.ImagePaddingHorizontal = 8;
            this.aboutMessagesButton.Name = StringTable.GetString(2041806265);
            this.aboutMessagesButton.Text = StringDecryptor.DecodeString(2041806279);
            this.aboutMessagesButton.Click += new EventHandler(this.aboutMessagesButton_Click);
            // 
            // aboutSupportButton
            // 
            this.aboutSupportButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.aboutSupportButton.Image = ImageResources.LoadBitmap35();
            this.aboutSupportButton.ImagePaddingHorizontal = 8;
            this.aboutSupportButton.Name = StringTable3.GetString(664850570);
            this.aboutSupportButton.Text = StringTable4.GetString(2041806278);
            this.aboutSupportButton.Click += new EventHandler(this.aboutSupportButton_Click);
            // 
            // homeTabItem
            // 
            this.homeTabItem.Checked = true;
            this.homeTabItem.ImagePaddingHorizontal = 8;
            this.homeTabItem.Name = StringDecoder2.DecodeString(2041806272);
            this.homeTabItem.Panel = this.ribbonPanel_Home;
            this.homeTabItem.Text = StringDecoder2.DecodeString(2041806275);
            // 
            // fieldsTabItem
            // 
            this.fieldsTabItem.ImagePaddingHorizontal = 8;
            this.fieldsTabItem.Name = StringDecoder.GetString(2041806271);
            this.fieldsTabItem.Panel = this.ribbonPanel_Fields;
            this.fieldsTabItem.Text = StringDecoder.GetString(2041806265);
            // 
            // aboutTabItem
            // 
            this.aboutTabItem.ImagePaddingHorizontal = 8;
            this.aboutTabItem.Name = StringTable.GetString(2041806267);
            this.aboutTabItem.Panel = this.ribbonPanel_About;
            this.aboutTabItem.Text = StringTable.GetString(2041806266);
            // 
            // menu
            // 
            this.menu.AutoExpandOnClick = true;
            this.menu.CanCustomize = false;
            this.menu.HotTrackingStyle = eHotTrackingStyle.Image;
            this.menu.Image = ImageResources.LoadBitmap21();
            this.menu.ImagePaddingHorizontal = 2;
            this.menu.ImagePaddingVertical = 2;
            this.menu.Name = StringTable2.GetString(2041806275);
            this.menu.ShowSubItems = false;
            this.menu.SubItems.AddRange(new BaseItem[] { this.startRibbonBarMenuContainer });
            this.superTooltip1.SetSuperTooltip(this.menu, new SuperTooltipInfo(StringTable4.GetString(2041806272), StringDecryptor.DecodeString(2041806305), StringResolver.GetString(664850681), ImageResources.LoadBitmap21(), null, eTooltipColor.Gray));
            this.menu.Text = StringDecoder4.DecodeString(2041806261);
            // 
            // startRibbonBarMenuContainer
            // 
            this.startRibbonBarMenuContainer.BackgroundStyle.Class = StringDecoder2.DecodeString(2041806269);
            this.startRibbonBarMenuContainer.LayoutOrientation = eOrientation.Vertical;
            this.startRibbonBarMenuContainer.Name = StringDecoder.GetString(2041806267);
            this.startRibbonBarMenuContainer.SubItems.AddRange(new BaseItem[] { this.startRibbonBarTopContainer, this.startRibbonBarBottomContainer });
            // 
            // startRibbonBarTopContainer
            // 
            this.startRibbonBarTopContainer.BackgroundStyle.Class = StringDecryptor.DecodeString(2041806273);
            this.startRibbonBarTopContainer.ItemSpacing = 0;
            this.startRibbonBarTopContainer.Name = StringDecoder3.Decode(2041806261);
            this.startRibbonBarTopContainer.SubItems.AddRange(new BaseItem[] { this.startRibbonBarMenuItemsContainer, this.recentDocumentsContainer });
            // 
            // startRibbonBarMenuItemsContainer
            // 
            this.startRibbonBarMenuItemsContainer.BackgroundStyle.Class = StringTable3.GetString(664850679);
            this.startRibbonBarMenuItemsContainer.LayoutOrientation = eOrientation.Vertical;
            this.startRibbonBarMenuItemsContainer.MinimumSize = new Size(120, 0);
            this.startRibbonBarMenuItemsContainer.Name = StringTable4.GetString(2041806271);
            this.startRibbonBarMenuItemsContainer.SubItems.AddRange(new BaseItem[] { this.NewProjectMenuButton, this.OpenProjectMenuButton, this.examplesMenuButton, this.SaveProjectMenuButton, this.SaveAsProjectMenuButton });
            // 
            // NewProjectMenuButton
            // 
            this.NewProjectMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.NewProjectMenuButton.Image = ImageResources.LoadBitmap10();
            this.NewProjectMenuButton.ImagePaddingHorizontal = 8;
            this.NewProjectMenuButton.Name = StringTable4.GetString(2041806270);
            this.NewProjectMenuButton.Shortcuts.Add(eShortcut.CtrlN);
            this.NewProjectMenuButton.SubItemsExpandWidth = 24;
            this.NewProjectMenuButton.Text = StringTable3.GetString(664850677);
            this.NewProjectMenuButton.Click += new EventHandler(this.NewProjectMenuButton_Click);
            // 
            // OpenProjectMenuButton
            // 
            this.OpenProjectMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.OpenProjectMenuButton.Image = ImageResources.LoadBitmap11();
            this.OpenProjectMenuButton.ImagePaddingHorizontal = 8;
            this.OpenProjectMenuButton.Name = StringDecoder.GetString(2041806260);
            this.OpenProjectMenuButton.SubItemsExpandWidth = 24;
            this.OpenProjectMenuButton.Text = StringTable.GetString(2041806263);
            this.OpenProjectMenuButton.Click += new EventHandler(this.OpenProjectMenuButton_Click);
            // 
            // examplesMenuButton
            // 
            this.examplesMenuButton.AutoExpandOnClick = true;
            this.examplesMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.examplesMenuButton.Image = ImageResources.LoadBitmap23();
            this.examplesMenuButton.ImagePaddingHorizontal = 8;
            this.examplesMenuButton.Name = StringResolver.GetString(664850661);
            this.examplesMenuButton.Text = StringDecoder2.DecodeString(2041806311);
            // 
            // SaveProjectMenuButton
            // 
            this.SaveProjectMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.SaveProjectMenuButton.GlobalName = StringDecoder.GetString(2041806263);
            this.SaveProjectMenuButton.Image = ImageResources.LoadBitmap13();
            this.SaveProjectMenuButton.ImagePaddingHorizontal = 8;
            this.SaveProjectMenuButton.Name = StringDecoder3.Decode(2041806263);
            this.SaveProjectMenuButton.Shortcuts.Add(eShortcut.CtrlS);
            this.SaveProjectMenuButton.SubItemsExpandWidth = 24;
            this.SaveProjectMenuButton.Text = StringTable2.GetString(2041806268);
            this.SaveProjectMenuButton.Click += new EventHandler(this.SaveProjectMenuButton_Click);
            // 
            // SaveAsProjectMenuButton
            // 
            this.SaveAsProjectMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.SaveAsProjectMenuButton.Image = ImageResources.LoadBitmap14();
            this.SaveAsProjectMenuButton.ImagePaddingHorizontal = 8;
            this.SaveAsProjectMenuButton.Name = StringDecoder2.DecodeString(2041806271);
            this.SaveAsProjectMenuButton.Shortcuts.Add(eShortcut.CtrlShiftS);
            this.SaveAsProjectMenuButton.Text = StringTable4.GetString(2041806264);
            this.SaveAsProjectMenuButton.Click += new EventHandler(this.SaveAsProjectMenuButton_Click);
            // 
            // recentDocumentsContainer
            // 
            this.recentDocumentsContainer.BackgroundStyle.Class = StringDecryptor.DecodeString(2041806271);
            this.recentDocumentsContainer.LayoutOrientation = eOrientation.Vertical;
            this.recentDocumentsContainer.MinimumSize = new Size(180, 0);
            this.recentDocumentsContainer.Name = StringTable.GetString(2041806258);
            this.recentDocumentsContainer.SubItems.AddRange(new BaseItem[] { this.recentDocumentsLabel, this.recentDocumentButton1, this.recentDocumentButton2, this.recentDocumentButton3, this.recentDocumentButton4 });
            // 
            // recentDocumentsLabel
            // 
            this.recentDocumentsLabel.BorderSide = eBorderSide.Bottom;
            this.recentDocumentsLabel.BorderType = eBorderType.SingleLine;
            this.recentDocumentsLabel.CanCustomize = false;
            this.recentDocumentsLabel.Name = StringTable.GetString(2041806253);
            this.recentDocumentsLabel.PaddingBottom = 2;
            this.recentDocumentsLabel.PaddingTop = 2;
            this.recentDocumentsLabel.Stretch = true;
            this.recentDocumentsLabel.Text = StringResolver.GetString(664850657);
            // 
            // recentDocumentButton1
            // 
            this.recentDocumentButton1.ImagePaddingHorizontal = 8;
            this.recentDocumentButton1.Name = StringDecoder4.DecodeString(2041806258);
            this.recentDocumentButton1.Text = StringDecoder.GetString(2041806258);
            // 
            // recentDocumentButton2
            // 
            this.recentDocumentButton2.ImagePaddingHorizontal = 8;
            this.recentDocumentButton2.Name = StringTable.GetString(2041806252);
            this.recentDocumentButton2.Text = StringDecryptor.DecodeString(2041806265);
            // 
            // recentDocumentButton3
            // 
            this.recentDocumentButton3.ImagePaddingHorizontal = 8;
            this.recentDocumentButton3.Name = StringDecoder3.Decode(2041806258);
            this.recentDocumentButton3.Text = StringTable2.GetString(2041806265);
            // 
            // recentDocumentButton4
            // 
            this.recentDocumentButton4.ImagePaddingHorizontal = 8;
            this.recentDocumentButton4.Name = StringTable3.GetString(664850673);
            this.recentDocumentButton4.Text = StringTable4.GetString(2041806263);
            // 
            // startRibbonBarBottomContainer
            // 
            this.startRibbonBarBottomContainer.BackgroundStyle.Class = StringTable2.GetString(2041806264);
            this.startRibbonBarBottomContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
            this.startRibbonBarBottomContainer.Name = StringTable3.GetString(664850686);
            this.startRibbonBarBottomContainer.SubItems.AddRange(new BaseItem[] { this.exitButton });
            // 
            // exitButton
            // 
            this.exitButton.ButtonStyle = eButtonStyle.ImageAndText;
            this.exitButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.exitButton.Image = (Image)resources.GetObject(StringDecryptor.DecodeString(2041806264));
            this.exitButton.ImagePaddingHorizontal = 8;
            this.exitButton.Name = StringDecoder4.DecodeString(2041806253);
            this.exitButton.SubItemsExpandWidth = 24;
            this.exitButton.Text = StringDecryptor.DecodeString(2041806267);
            this.exitButton.Click += new EventHandler(this.exitButton_Click);
            // 
            // quickSaveButton
            // 
            this.quickSaveButton.GlobalName = StringDecoder4.DecodeString(2041806252);
            this.quickSaveButton.Image = ImageResources.LoadBitmap12();
            this.quickSaveButton.ImagePaddingHorizontal = 8;
            this.quickSaveButton.Name = StringTable2.GetString(2041806267);
            this.quickSaveButton.Text = StringDecoder3.Decode(2041806253);
            this.quickSaveButton.Click += new EventHandler(this.SaveProjectMenuButton_Click);
            // 
            // ribbonClientPanel1
            // 
            this.ribbonClientPanel1.CanvasColor = SystemColors.Control;
            this.ribbonClientPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.ribbonClientPanel1.Controls.Add(this.designSurface);
            this.ribbonClientPanel1.Dock = DockStyle.Fill;
            this.ribbonClientPanel1.Location = new Point(4, 160);
            this.ribbonClientPanel1.Name = StringTable2.GetString(2041806266);
            this.ribbonClientPanel1.Padding = new System.Windows.Forms.Padding(8);
            this.ribbonClientPanel1.Size = new Size(949, 338);
            this.ribbonClientPanel1.Style.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.ribbonClientPanel1.Style.BackColorGradientAngle = 90;
            this.ribbonClientPanel1.Style.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.ribbonClientPanel1.Style.BackgroundImagePosition = eStyleBackgroundImage.Tile;
            this.ribbonClientPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.ribbonClientPanel1.Style.BorderBottomWidth = 1;
            this.ribbonClientPanel1.Style.BorderColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.ribbonClientPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.ribbonClientPanel1.Style.BorderLeftWidth = 1;
            this.ribbonClientPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.ribbonClientPanel1.Style.BorderRightWidth = 1;
            this.ribbonClientPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.ribbonClientPanel1.Style.BorderTopWidth = 1;
            this.ribbonClientPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.ribbonClientPanel1.Style.TextColorSchemePart = eColorSchemePart.ItemText;
            this.ribbonClientPanel1.StyleMouseDown.BackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.ribbonClientPanel1.StyleMouseDown.BackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.ribbonClientPanel1.StyleMouseDown.BorderColorSchemePart = eColorSchemePart.ItemPressedBorder;
            this.ribbonClientPanel1.StyleMouseDown.TextColorSchemePart = eColorSchemePart.ItemPressedText;
            this.ribbonClientPanel1.StyleMouseOver.BackColor2SchemePart = eColorSchemePart.ItemHotBackground2;
            this.ribbonClientPanel1.StyleMouseOver.BackColorSchemePart = eColorSchemePart.ItemHotBackground;
            this.ribbonClientPanel1.StyleMouseOver.BorderColorSchemePart = eColorSchemePart.ItemHotBorder;
            this.ribbonClientPanel1.StyleMouseOver.TextColorSchemePart = eColorSchemePart.ItemHotText;
            this.ribbonClientPanel1.TabIndex = 1;
            // 
            // designSurface
            // 
            this.designSurface.BackColor = Color.DarkGray;
            this.designSurface.Dock = DockStyle.Fill;
            this.designSurface.Location = new Point(8, 8);
            this.designSurface.Name = StringTable3.GetString(664850687);
            this.designSurface.Size = new Size(933, 322);
            this.designSurface.TabIndex = 0;
            this.designSurface.AddUndoRequestedHandler(new EventHandler(this.undoButton_Click));
            this.designSurface.AddEditFieldsRequestedHandler(new EventHandler(this.designSurface_EditFieldsRequested));
            this.designSurface.AddRedoRequestedHandler(new EventHandler(this.redoButton_Click));
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = StringDecoder.GetString(2041806284);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(957, 500);
            this.Controls.Add(this.ribbonClientPanel1);
            this.Controls.Add(this.ribbonControl);
            this.Icon = (Icon)resources.GetObject(StringTable2.GetString(2041806261));
            this.Name = StringDecryptor.DecodeString(2041806266);
            this.Text = StringTable2.GetString(2041806260);
            this.ribbonControl.ResumeLayout(false);
            this.ribbonControl.PerformLayout();
            this.ribbonPanel_Home.ResumeLayout(false);
            this.ribbonPanel_Fields.ResumeLayout(false);
            this.ribbonPanel_About.ResumeLayout(false);
            this.ribbonClientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Run once by the lazy wrapper when the fields view is first created. The view is docked
        /// into the same client panel as the design surface, and ShowPanel switches between them by
        /// visibility.
        /// </summary>
        private void InitializeFieldsView(FieldsView control)
        {
            control.Dock = DockStyle.Fill;
            control.AddEditingEndedHandler(new EventHandler(fieldsView_EditingEnded));
            ribbonClientPanel1.Controls.Add(control);
        }

        /// <summary>
        /// Run once when the about panel is first created. It is given the shared session, and its
        /// refresh callback re-registers the current project.
        /// </summary>
        private void InitializeAboutPanel(AboutPanel control)
        {
            control.Dock = DockStyle.Fill;
            control.SetActiveProject(GetSharedSession());
            control.RegisterRefreshListener(new EventHandler(delegate { RegisterProject(); }));
            ribbonClientPanel1.Controls.Add(control);
        }

        /// <summary>
        /// Registered with the shared view options in the constructor.
        /// </summary>
        private void HandleViewOptionsChanged(object sender, EventArgs e)
        {
            UpdateCommandStates();
        }
    }
}
