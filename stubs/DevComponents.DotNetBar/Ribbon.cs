// Stand-in for the outside control suite (DevComponents.DotNetBar.Ribbon): the ribbon, its tabs, panels and bars.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Ribbon
{
    /// <summary>
    /// The ribbon: a quick tool bar and a strip of tabs above the panel of the selected tab.
    /// </summary>
    public class RibbonControl : Panel
    {
        private readonly ToolStrip quickToolbar = new ToolStrip();
        private readonly ToolStrip tabStrip = new ToolStrip();
        private RibbonTabItem selected;

        public RibbonControl()
        {
            quickToolbar.GripStyle = ToolStripGripStyle.Hidden;
            tabStrip.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(tabStrip);
            Controls.Add(quickToolbar);
            tabStrip.Dock = DockStyle.Top;
            quickToolbar.Dock = DockStyle.Top;
        }

        public event EventHandler SelectedRibbonTabChanged;

        public ToolStripItemCollection Items
        {
            get { return tabStrip.Items; }
        }

        public ToolStripItemCollection QuickToolbarItems
        {
            get { return quickToolbar.Items; }
        }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { return selected; }
            set
            {
                if (value == selected)
                {
                    return;
                }
                selected = value;
                foreach (ToolStripItem item in tabStrip.Items)
                {
                    RibbonTabItem tab = item as RibbonTabItem;
                    if (tab != null)
                    {
                        tab.Checked = tab == value;
                        if (tab.Panel != null)
                        {
                            tab.Panel.Visible = tab == value;
                        }
                    }
                }
                if (SelectedRibbonTabChanged != null)
                {
                    SelectedRibbonTabChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public Rendering.eOffice2007ColorScheme Office2007ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RibbonPanel)
            {
                // docked last, so it fills the room below the strips
                e.Control.BringToFront();
            }
        }
    }

    /// <summary>
    /// A tab of the ribbon; selecting it shows its panel.
    /// </summary>
    public class RibbonTabItem : BaseItem
    {
        public RibbonPanel Panel { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            RibbonControl ribbon = Owner == null ? null : Owner.Parent as RibbonControl;
            if (ribbon != null)
            {
                ribbon.SelectedRibbonTabItem = this;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Checked)
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    /// <summary>
    /// A group of items on a ribbon panel, laid out top to bottom in columns, with its caption below.
    /// </summary>
    public class RibbonBar : ToolStrip
    {
        public RibbonBar()
        {
            AutoSize = false;
            GripStyle = ToolStripGripStyle.Hidden;
            Padding = new Padding(2, 2, 2, 16);
        }

        public bool AutoOverflowEnabled { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            // after Dock is set, which resets the layout
            LayoutStyle = ToolStripLayoutStyle.Flow;
            ((FlowLayoutSettings)LayoutSettings).FlowDirection = FlowDirection.TopDown;
            BaseItem.Expand(Items);
            base.OnHandleCreated(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, Height - 15, Width, 15);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 2, Width - 1, Height - 3);
        }
    }

    /// <summary>
    /// The client area below the ribbon.
    /// </summary>
    public class RibbonClientPanel : Panel
    {
        private readonly ElementStyle style;
        private readonly ElementStyle styleMouseDown = new ElementStyle(null);
        private readonly ElementStyle styleMouseOver = new ElementStyle(null);

        public RibbonClientPanel()
        {
            style = new ElementStyle(this);
        }

        public Color CanvasColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ElementStyle Style
        {
            get { return style; }
        }

        public ElementStyle StyleMouseDown
        {
            get { return styleMouseDown; }
        }

        public ElementStyle StyleMouseOver
        {
            get { return styleMouseOver; }
        }
    }
}
