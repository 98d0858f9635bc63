using App.Exporting.Paths;
using App.Forms.Options;
using App.Forms.Wrappers;
using App.Resources;
using App.Support;
using Downloader;
using Editor.Shell;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace App.Controls
{
	internal sealed class AboutPanel : ElementChangedHandler
	{
		#region Event Handler

		/// <summary>
		/// Occurs when the view has been refreshed after a successful validation.
		/// </summary>
		private EventHandler refreshed;

		/// <summary>
		/// Adds an event handler that is called when the view has been refreshed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void RegisterRefreshListener(EventHandler handler)
		{
			// The Synchronized attribute locks on the instance while the delegate is combined;
			// adding the same handler twice makes it run twice per refresh.
			refreshed += handler;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Holds the active project.
		/// </summary>
		private ProjectDocument activeProject;

		#endregion

		#region My Properties

		/// <summary>
		/// Gets the active project.
		/// </summary>
		/// <value>The active project.</value>
		[global::System.Runtime.CompilerServices.SpecialName]
		internal ProjectDocument GetActiveModel()
		{
			return activeProject;
		}

		/// <summary>
		/// Sets the active project and updates the view.
		/// </summary>
		/// <value>The active project.</value>
		[global::System.Runtime.CompilerServices.SpecialName]
		internal void SetActiveProject(ProjectDocument project)
		{
			// The field must be set before UpdateView, which reads it rather than taking a
			// parameter.
			activeProject = project;
			UpdateView();
		}

		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Creates a new instance of the <see cref="AboutPanel"/> class.
		/// </summary>
		public AboutPanel()
		{
			// InitializeComponent must come first because it creates the labels assigned below;
			// the placeholder texts it sets are then overwritten.
			InitializeComponent();

			titleLabel.Text = string.Format(StringDecoder2.DecodeString(2041806260), Application.ProductName);
			productNameLabel.Text = string.Format(StringTable2.GetString(2041806253), GetProductTitle());
			copyrightLinkLabel.Text = AssemblyInfo.GetCopyright(GetType().Assembly);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the Click event of the help button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
		private void OnHelpButtonClick(object sender, EventArgs e)
		{
			OpenHelp();
		}

		/// <summary>
		/// Handles the Click event of the support button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
		private void OnSupportButtonClick(object sender, EventArgs e)
		{
			OpenSupport();
		}

		/// <summary>
		/// Shells the specified file.
		/// </summary>
		/// <param name="file">The file.</param>
		private void Shell(string file)
		{
			try
			{
				// Any exception from starting the process is caught and discarded, so a link that
				// cannot be opened leaves the panel as it was.
				System.Diagnostics.Process.Start(file);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles the Click event of the refresh button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
		private void OnRefreshButtonClick(object sender, EventArgs e)
		{
			RefreshIfValid();
		}

		/// <summary>
		/// Handles the Click event of the messages button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnMessagesButtonClick(object sender, EventArgs e)
		{
			HideMessages();
		}

		#endregion

		#region Event Dispatchers

		/// <summary>
		/// Hides the progress messages.
		/// </summary>
		internal void HideMessages()
		{
			ProgressOverlay.SetVisible(false);
		}

		/// <summary>
		/// Updates the view and triggers the refreshed event if the active project is valid.
		/// </summary>
		internal void RefreshIfValid()
		{
			// GetActiveModel may return null if no project was ever set; whatever Validate decides
			// for that case decides whether anything happens.
			if (ProjectValidator.Validate(GetActiveModel()))
			{
				// The view is updated before the event fires, so listeners already see the new
				// label texts.
				UpdateView();
				// Raising a null delegate would throw, so listeners are notified only when at
				// least one is registered.
				if (refreshed != null)
				{
					refreshed(this, EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Link Navigation

		/// <summary>
		/// Navigates to the help link.
		/// </summary>
		internal void OpenHelp()
		{
			Shell(StringDecoder4.DecodeString(2041806255));
		}

		/// <summary>
		/// Navigates to the support link.
		/// </summary>
		internal void OpenSupport()
		{
			Shell(StringResolver.GetString(664850671));
		}

		#endregion

		#region My Methods

		/// <summary>
		/// Get the title of this exemplar assembly.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private string GetProductTitle()
		{
			Assembly assembly = GetType().Assembly;
			return AssemblyInfo.GetTitle(assembly);
		}

		/// <summary>
		/// Updates this control.
		/// </summary>
		private void UpdateView()
		{
			// With no project, both the mode label and the details label keep whatever text they
			// last had.
			if (this.activeProject != null)
			{
				string owner = this.activeProject.GetDetails().GetOwner().GetDisplayName();
				string text;
				// Each case picks a different format string with the owner's display name as its
				// argument; any SizeMode value other than the four listed falls through to the
				// default format.
				switch (this.activeProject.GetSizeMode())
				{
					case SizeMode.Small:
						text = string.Format(StringDecoder3.Decode(2041806252), owner);
						break;
					case SizeMode.Compact:
						text = string.Format(StringTable.GetString(2041806254), owner);
						break;
					case SizeMode.Medium:
						text = string.Format(StringDecoder4.DecodeString(2041806254), owner);
						break;
					case SizeMode.Custom:
						text = string.Format(StringDecoder2.DecodeString(2041806266), owner);
						break;
					default:
						text = string.Format(StringTable3.GetString(664850685), owner);
						break;
				}

				this.modeLabel.Text = text;
				// The details line is rewritten on every update whatever the size mode, so both
				// labels always change together.
				detailsLabel.Text = string.Format(StringTable2.GetString(2041806256), activeProject.GetDetails().GetDescription());
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components starts as null and is disposed only when it was assigned and disposal
			// comes from Dispose rather than a finalizer.
			if (disposing && this.components != null)
			{
				components.Dispose();
			}

			// The base call runs in every case so the control itself and its child controls are
			// released.
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These fields are created and placed in InitializeComponent; the constructor and
		/// UpdateView then replace the texts of some labels.
		/// </summary>
		TableLayoutPanel mainLayoutPanel;
		PictureBox productPictureBox;
		Label productNameLabel;
		GradientLabel companyNameLabel;
		Label detailsLabel;
		Label modeLabel;
		TableLayoutPanel productButtonsPanel;
		ActionButton helpButton;
		ActionButton refreshButton;
		TableLayoutPanel companyButtonsPanel;
		ActionButton messagesButton;
		ActionButton supportButton;
		LinkLabel copyrightLinkLabel;
		PictureBox companyPictureBox;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			mainLayoutPanel = new TableLayoutPanel();
			copyrightLinkLabel = new LinkLabel();
			this.modeLabel = new Label();
			detailsLabel = new Label();
			this.companyNameLabel = new GradientLabel();
			titleLabel = new GradientLabel();
			productPictureBox = new PictureBox();
			productNameLabel = new Label();
			productButtonsPanel = new TableLayoutPanel();
			helpButton = new ActionButton();
			refreshButton = new ActionButton();
			companyButtonsPanel = new TableLayoutPanel();
			messagesButton = new ActionButton();
			this.supportButton = new ActionButton();
			companyPictureBox = new PictureBox();
			mainLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(productPictureBox)).BeginInit();
			productButtonsPanel.SuspendLayout();
			companyButtonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(companyPictureBox)).BeginInit();
			SuspendLayout();
			// 
			// mainLayoutPanel
			// 
			mainLayoutPanel.BackColor = System.Drawing.Color.White;
			mainLayoutPanel.ColumnCount = 2;
			mainLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			mainLayoutPanel.Controls.Add(copyrightLinkLabel, 0, 8);
			mainLayoutPanel.Controls.Add(this.modeLabel, 1, 5);
			mainLayoutPanel.Controls.Add(detailsLabel, 1, 4);
			mainLayoutPanel.Controls.Add(this.companyNameLabel, 0, 3);
			mainLayoutPanel.Controls.Add(titleLabel, 0, 0);
			mainLayoutPanel.Controls.Add(productPictureBox, 0, 1);
			mainLayoutPanel.Controls.Add(productNameLabel, 1, 1);
			mainLayoutPanel.Controls.Add(productButtonsPanel, 1, 6);
			mainLayoutPanel.Controls.Add(companyButtonsPanel, 1, 2);
			mainLayoutPanel.Controls.Add(companyPictureBox, 0, 4);
			mainLayoutPanel.Dock = DockStyle.Fill;
			mainLayoutPanel.Location = new System.Drawing.Point(16, 16);
			mainLayoutPanel.Name = StringDecoder.GetString(2041806253);
			mainLayoutPanel.Padding = new Padding(8);
			mainLayoutPanel.RowCount = 9;
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			mainLayoutPanel.Size = new System.Drawing.Size(664, 481);
			mainLayoutPanel.TabIndex = 0;
			mainLayoutPanel.SetColumnSpan(copyrightLinkLabel, 2);
			copyrightLinkLabel.Dock = DockStyle.Top;
			copyrightLinkLabel.LinkArea = new LinkArea(0, 0);
			copyrightLinkLabel.Location = new System.Drawing.Point(11, 450);
			copyrightLinkLabel.Name = StringTable4.GetString(2041806257);
			copyrightLinkLabel.Size = new System.Drawing.Size(642, 23);
			copyrightLinkLabel.TabIndex = 14;
			copyrightLinkLabel.Text = StringTable3.GetString(664850682);
			copyrightLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// modeLabel
			// 
			this.modeLabel.Dock = DockStyle.Top;
			this.modeLabel.Location = new System.Drawing.Point(152, 268);
			this.modeLabel.Name = StringResolver.GetString(664850668);
			this.modeLabel.Size = new System.Drawing.Size(501, 23);
			this.modeLabel.TabIndex = 12;
			this.modeLabel.Text = StringDecoder2.DecodeString(2041806261);
			this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// detailsLabel
			// 
			detailsLabel.Dock = DockStyle.Top;
			detailsLabel.Location = new System.Drawing.Point(152, 245);
			detailsLabel.Margin = new Padding(3, 3, 3, 0);
			detailsLabel.Name = StringTable2.GetString(2041806259);
			detailsLabel.Size = new System.Drawing.Size(501, 23);
			detailsLabel.TabIndex = 11;
			detailsLabel.Text = StringDecoder3.Decode(2041806255);
			detailsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// companyNameLabel
			// 
			mainLayoutPanel.SetColumnSpan(this.companyNameLabel, 2);
			this.companyNameLabel.Dock = DockStyle.Top;
			this.companyNameLabel.Font = new System.Drawing.Font(StringTable4.GetString(2041806256), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.companyNameLabel.ForeColor = SystemColors.ControlText;
			this.companyNameLabel.Location = new System.Drawing.Point(11, 219);
			this.companyNameLabel.Margin = new Padding(3, 48, 3, 0);
			this.companyNameLabel.Name = StringDecoder.GetString(2041806252);
			this.companyNameLabel.Size = new System.Drawing.Size(642, 23);
			this.companyNameLabel.TabIndex = 10;
			this.companyNameLabel.Text = StringDecoder4.DecodeString(2041806249);
			// 
			// titleLabel
			// 
			mainLayoutPanel.SetColumnSpan(titleLabel, 2);
			titleLabel.Dock = DockStyle.Top;
			titleLabel.Font = new System.Drawing.Font(StringDecoder.GetString(2041806255), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			titleLabel.ForeColor = SystemColors.ControlText;
			titleLabel.Location = new System.Drawing.Point(11, 11);
			titleLabel.Name = StringDecoder.GetString(2041806254);
			titleLabel.Size = new System.Drawing.Size(642, 23);
			titleLabel.TabIndex = 2;
			titleLabel.Text = StringDecoder4.DecodeString(2041806248);
			// 
			// productPictureBox
			// 
			productPictureBox.Image = ((Image)(ImageResources.LoadBitmap22()));
			productPictureBox.Location = new System.Drawing.Point(11, 40);
			productPictureBox.Margin = new Padding(3, 3, 10, 3);
			productPictureBox.Name = StringTable2.GetString(2041806258);
			mainLayoutPanel.SetRowSpan(productPictureBox, 2);
			productPictureBox.Size = new System.Drawing.Size(128, 128);
			productPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			productPictureBox.TabIndex = 6;
			productPictureBox.TabStop = false;
			// 
			// productNameLabel
			// 
			productNameLabel.Dock = DockStyle.Top;
			productNameLabel.Location = new System.Drawing.Point(152, 40);
			productNameLabel.Margin = new Padding(3, 3, 3, 0);
			productNameLabel.Name = StringDecoder4.DecodeString(2041806251);
			productNameLabel.Size = new System.Drawing.Size(501, 23);
			productNameLabel.TabIndex = 8;
			productNameLabel.Text = StringDecoder.GetString(2041806249);
			productNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// productButtonsPanel
			// 
			productButtonsPanel.AutoSize = true;
			productButtonsPanel.ColumnCount = 2;
			productButtonsPanel.ColumnStyles.Add(new ColumnStyle());
			productButtonsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			productButtonsPanel.Controls.Add(helpButton, 0, 0);
			productButtonsPanel.Controls.Add(refreshButton, 1, 0);
			productButtonsPanel.Dock = DockStyle.Top;
			productButtonsPanel.Location = new System.Drawing.Point(149, 301);
			productButtonsPanel.Margin = new Padding(0, 10, 0, 0);
			productButtonsPanel.Name = StringDecoder4.DecodeString(2041806250);
			productButtonsPanel.RowCount = 1;
			productButtonsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			productButtonsPanel.Size = new System.Drawing.Size(507, 36);
			productButtonsPanel.TabIndex = 13;
			// 
			// helpButton
			// 
			helpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			helpButton.AutoSize = true;
			helpButton.Image = ((Image)(ImageResources.LoadBitmap04()));
			helpButton.Location = new System.Drawing.Point(3, 3);
			helpButton.Name = StringDecoder.GetString(2041806272);
			helpButton.Size = new System.Drawing.Size(52, 30);
			helpButton.TabIndex = 0;
			helpButton.Text = StringDecoder4.DecodeString(2041806245);
			helpButton.Click += OnHelpButtonClick;
			// 
			// refreshButton
			// 
			refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			refreshButton.AutoSize = true;
			refreshButton.Image = ((Image)(ImageResources.LoadBitmap02()));
			refreshButton.Location = new System.Drawing.Point(66, 3);
			refreshButton.Margin = new Padding(8, 3, 3, 3);
			refreshButton.Name = StringTable4.GetString(2041806259);
			refreshButton.Size = new System.Drawing.Size(75, 30);
			refreshButton.TabIndex = 1;
			refreshButton.Text = StringTable3.GetString(664850683);
			refreshButton.Click += OnRefreshButtonClick;
			// 
			// companyButtonsPanel
			// 
			companyButtonsPanel.AutoSize = true;
			companyButtonsPanel.ColumnCount = 2;
			companyButtonsPanel.ColumnStyles.Add(new ColumnStyle());
			companyButtonsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			companyButtonsPanel.Controls.Add(messagesButton, 0, 0);
			companyButtonsPanel.Controls.Add(this.supportButton, 1, 0);
			companyButtonsPanel.Dock = DockStyle.Top;
			companyButtonsPanel.Location = new System.Drawing.Point(149, 73);
			companyButtonsPanel.Margin = new Padding(0, 10, 0, 0);
			companyButtonsPanel.Name = StringDecryptor.DecodeString(2041806261);
			companyButtonsPanel.RowCount = 1;
			companyButtonsPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			companyButtonsPanel.Size = new System.Drawing.Size(507, 36);
			companyButtonsPanel.TabIndex = 15;
			// 
			// messagesButton
			// 
			messagesButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			messagesButton.AutoSize = true;
			messagesButton.Image = ((Image)(ImageResources.LoadBitmap06()));
			messagesButton.Location = new System.Drawing.Point(3, 3);
			messagesButton.Name = StringTable3.GetString(664850680);
			messagesButton.Size = new System.Drawing.Size(123, 30);
			messagesButton.TabIndex = 0;
			messagesButton.Text = StringTable4.GetString(2041806258);
			messagesButton.Click += OnMessagesButtonClick;
			// 
			// supportButton
			// 
			this.supportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.supportButton.AutoSize = true;
			this.supportButton.Image = ((Image)(ImageResources.LoadBitmap35()));
			this.supportButton.Location = new System.Drawing.Point(137, 3);
			this.supportButton.Margin = new Padding(8, 3, 3, 3);
			this.supportButton.Name = StringTable.GetString(2041806249);
			this.supportButton.Size = new System.Drawing.Size(75, 30);
			this.supportButton.TabIndex = 1;
			this.supportButton.Text = StringDecryptor.DecodeString(2041806260);
			this.supportButton.Click += OnSupportButtonClick;
			// 
			// companyPictureBox
			// 
			companyPictureBox.Image = ((Image)(ImageResources.LoadBitmap01()));
			companyPictureBox.Location = new System.Drawing.Point(11, 245);
			companyPictureBox.Margin = new Padding(3, 3, 10, 3);
			companyPictureBox.Name = StringDecoder3.Decode(2041806254);
			mainLayoutPanel.SetRowSpan(companyPictureBox, 3);
			companyPictureBox.Size = new System.Drawing.Size(128, 128);
			companyPictureBox.TabIndex = 16;
			companyPictureBox.TabStop = false;
			// 
			// AboutPanel
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mainLayoutPanel);
			Name = StringDecoder.GetString(2041806248);
			Padding = new Padding(16);
			Size = new System.Drawing.Size(696, 513);
			mainLayoutPanel.ResumeLayout(false);
			mainLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(productPictureBox)).EndInit();
			productButtonsPanel.ResumeLayout(false);
			productButtonsPanel.PerformLayout();
			companyButtonsPanel.ResumeLayout(false);
			companyButtonsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(companyPictureBox)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Although declared outside the designer region, this label is created in
		/// InitializeComponent like the others, and its text is replaced in the constructor.
		/// </summary>
		GradientLabel titleLabel;
    }
}
