using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Activation
{
    /// <summary>
    /// General navigation panel with caption.
    /// </summary>
    public partial class CollapsiblePanel : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The caption strip is docked to the top and the body fills the rest, so a caption is
        /// always present when the body is shown.
        /// </summary>
        private System.Windows.Forms.Panel captionPanel;
        private System.Windows.Forms.Panel bodyPanel;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.Label captionLabel;
        protected System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Only the Collapsed setter and ContentHeight read this flag, and neither restores the
        /// height when it turns false.
        /// </summary>
        private bool collapsed = false;
        private Color captionBackColor = Color.LightCyan;
        private Color captionBorderColor = Color.Black;
        /// <summary>
        /// Matches the one-pixel left, right and bottom padding the designer gives bodyPanel, so
        /// the first real change to BorderWidth is the one that takes effect.
        /// </summary>
        private int borderWidth = 1;


        //
        //  constructor
        //

        /// <summary>
        /// Initialize a new instance of the NavigationPanel class.
        /// </summary>
        public CollapsiblePanel()
        {
            InitializeComponent();
        }

        //
        //  methods
        //

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            captionPanel = new System.Windows.Forms.Panel();
            captionLabel = new System.Windows.Forms.Label();
            bodyPanel = new System.Windows.Forms.Panel();
            containerPanel = new System.Windows.Forms.Panel();
            toolTip = new System.Windows.Forms.ToolTip(components);
            captionPanel.SuspendLayout();
            bodyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionPanel
            // 
            captionPanel.Controls.Add(this.captionLabel);
            captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            captionPanel.Location = new System.Drawing.Point(0, 0);
            captionPanel.Name = "captionPanel";
            captionPanel.Size = new System.Drawing.Size(288, 24);
            captionPanel.TabIndex = 1;
            captionPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.CaptionPanel_Paint);
            // 
            // captionLabel
            // 
            captionLabel.BackColor = System.Drawing.Color.Transparent;
            captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            captionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            captionLabel.Location = new System.Drawing.Point(0, 0);
            captionLabel.Name = "captionLabel";
            captionLabel.Size = new System.Drawing.Size(288, 24);
            captionLabel.TabIndex = 0;
            captionLabel.Text = "Caption";
            captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bodyPanel
            // 
            bodyPanel.Controls.Add(this.containerPanel);
            bodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            bodyPanel.Location = new System.Drawing.Point(0, 24);
            bodyPanel.Name = "bodyPanel";
            bodyPanel.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            bodyPanel.Size = new System.Drawing.Size(288, 232);
            bodyPanel.TabIndex = 2;
            // 
            // containerPanel
            // 
            containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            containerPanel.Location = new System.Drawing.Point(1, 0);
            containerPanel.Name = "containerPanel";
            containerPanel.Size = new System.Drawing.Size(286, 231);
            containerPanel.TabIndex = 0;
            // 
            // NavigationPanel
            // 
            this.Controls.Add(bodyPanel);
            this.Controls.Add(captionPanel);
            this.Name = "NavigationPanel";
            this.Size = new System.Drawing.Size(288, 256);
            this.VisibleChanged += new System.EventHandler(this.HandleVisibleChanged);
            captionPanel.ResumeLayout(false);
            bodyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get
            {
                return captionLabel.Text;
            }
            set
            {
                captionLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption font.
        /// </summary>
        public Font CaptionFont
        {
            get
            {
                return captionLabel.Font;
            }
            set
            {
                captionLabel.Font = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption image.
        /// </summary>
        public Image CaptionImage
        {
            get
            {
                return captionLabel.Image;
            }
            set
            {
                captionLabel.Image = value;
            }
        }

        /// <summary>
        /// Set the panel border color.
        /// </summary>
        public Color BodyColor
        {
            get
            {
                return bodyPanel.BackColor;
            }
            set
            {
                bodyPanel.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the border around the content.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                // Setting the same width again does nothing, which also skips the repaint.
                if (borderWidth != value)
                {
                    borderWidth = value;
                    // Top padding is left at zero so the body sits flush under the caption strip.
                    bodyPanel.DockPadding.Left = value;
                    bodyPanel.DockPadding.Right = value;
                    bodyPanel.DockPadding.Bottom = value;

                    // Passing true invalidates the child panels as well, so the border area around
                    // the content is repainted.
                    this.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption panel background color.
        /// </summary>
        public Color CaptionBackColor
        {
            get
            {
                return captionBackColor;
            }
            set
            {
                // No equality check here, so every assignment triggers a full repaint even if the
                // color is unchanged.
                captionBackColor = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Gets or sets the caption panel fore color.
        /// </summary>
        public Color HeaderForeColor
        {
            get
            {
                return captionLabel.ForeColor;
            }
            set
            {
                captionLabel.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the control background color.
        /// </summary>
        public Color ContentBackColor
        {
            get
            {
                return containerPanel.BackColor;
            }
            set
            {
                containerPanel.BackColor = value;
            }
        }

        /// <summary>
        /// Get or sets a value indicating whether the navigation panel is collapsed.
        /// </summary>
        public bool Collapsed
        {
            get
            {
                return collapsed;
            }
            set
            {
                collapsed = value;
                // Collapsing zeroes the height, but setting false leaves the height at zero until
                // ContentHeight is set again.
                if (value)
                {
                    this.Height = 0;
                }
            }
        }

        /// <summary>
        /// Get the panel for the derived control.
        /// </summary>
        protected System.Windows.Forms.Panel ContentPanel
        {
            get
            {
                return containerPanel;
            }
        }

        /// <summary>
        /// Change the height of this control so that it is just high enough to contain content of the given height.
        /// </summary>
        protected int ContentHeight
        {
            set
            {
                // A collapsed panel keeps a height of zero whatever content height a derived
                // control asks for.
                if (collapsed)
                {
                    this.Height = 0;
                }
                else
                {
                    // Height adds the caption height, the container offset and the body's top and
                    // bottom padding to the content height. With the designer sizes and a content
                    // height of 100, that is 24 + 0 + 100 + 0 + 1 = 125.
                    this.SetBounds
                    (
                        this.Left
                        , this.Top
                        , this.Width
                        , bodyPanel.Top + containerPanel.Top + Math.Max(value, 10) + bodyPanel.DockPadding.Top + bodyPanel.DockPadding.Bottom
                    );
                }
                // Repaints even when the height did not change, so derived controls can call this
                // after rebuilding their items.
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// When derived, updates the child controls.
        /// </summary>
        internal virtual void RefreshLayout()
        {
        }

        /// <summary>
        /// Occurs when the control is displayed or is hidden.
        /// </summary>
        private void HandleVisibleChanged(object sender, System.EventArgs e)
        {
            // Only a visible panel rebuilds its layout, so a panel hidden while its items change
            // is brought up to date when it is shown.
            if (this.Visible)
            {
                this.RefreshLayout();
            }
        }
    }
}
