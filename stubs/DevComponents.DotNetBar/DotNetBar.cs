// Stand-in for the outside control suite (DevComponents.DotNetBar): forms, message box, tooltip, colours, enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarDockedBorder, ItemText, ItemHotBackground, ItemHotBackground2, ItemHotBorder,
        ItemHotText, ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, ItemPressedText
    }
    public enum eTooltipColor { Default, Gray }
    public enum eDotNetBarStyle { Office2003, Office2007 }
    public enum ePopupAnimation { None, Unfold }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eOrientation { Horizontal, Vertical }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eHotTrackingStyle { Default, Image }
    public enum eBorderSide { None, Bottom }
    public enum eBorderType { None, SingleLine }
    public enum eHorizontalItemsAlignment { Left, Right }
    public enum eButtonColor { Default, OrangeWithBackground }
    public enum eStyleBackgroundImage { Stretch, Tile }
    public enum eStyleBorderType { None, Solid }
    public enum eStyleTextAlignment { Near, Center }

    /// <summary>Keyboard shortcuts, as WinForms key combinations.</summary>
    public enum eShortcut
    {
        CtrlN = Keys.Control | Keys.N,
        CtrlS = Keys.Control | Keys.S,
        CtrlShiftS = Keys.Control | Keys.Shift | Keys.S
    }

    /// <summary>
    /// Style of a control or item; a back colour is handed to the control it belongs to.
    /// </summary>
    public class ElementStyle
    {
        private readonly Control owner;
        private Color backColor;

        public ElementStyle(Control owner)
        {
            this.owner = owner;
        }

        public string Class { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (owner != null)
                {
                    owner.BackColor = value;
                }
            }
        }
    }

    public class Office2007Form : Form
    {
        public string TitleText
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class Office2007RibbonForm : Office2007Form
    {
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo(string headerText, string bodyText, string footerText, Image footerImage, Image bodyImage, eTooltipColor color)
        {
            HeaderText = headerText;
            BodyText = bodyText;
            FooterText = footerText;
        }

        public string HeaderText { get; private set; }
        public string BodyText { get; private set; }
        public string FooterText { get; private set; }
    }

    /// <summary>
    /// Tooltips for controls and items, shown by a WinForms ToolTip.
    /// </summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip tip = new ToolTip();

        public string LicenseKey { get; set; }

        public void SetSuperTooltip(object target, SuperTooltipInfo info)
        {
            List<string> parts = new List<string>();
            foreach (string part in new string[] { info.HeaderText, info.BodyText, info.FooterText })
            {
                if (!String.IsNullOrEmpty(part))
                {
                    parts.Add(part);
                }
            }
            string text = String.Join(Environment.NewLine, parts.ToArray());
            Control control = target as Control;
            if (control != null)
            {
                tip.SetToolTip(control, text);
            }
            else
            {
                ((ToolStripItem)target).ToolTipText = text;
            }
        }

        public void ShowTooltip(object target, Point screenLocation)
        {
            Control control = target as Control;
            ToolStripItem item = target as ToolStripItem;
            string text = control != null ? tip.GetToolTip(control) : item.ToolTipText;
            if (control == null)
            {
                control = item.Owner;
            }
            if (control != null && !String.IsNullOrEmpty(text))
            {
                tip.Show(text, control, control.PointToClient(screenLocation), 5000);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Item colours, taken from the WinForms tool strip colour table.
    /// </summary>
    public class ColorScheme
    {
        private static readonly ProfessionalColorTable table = new ProfessionalColorTable();

        public ColorScheme(eDotNetBarStyle style)
        {
        }

        public Color ItemCheckedBackground { get { return table.ButtonCheckedGradientBegin; } }
        public Color ItemCheckedBackground2 { get { return table.ButtonCheckedGradientEnd; } }
        public Color ItemCheckedBorder { get { return table.ButtonPressedBorder; } }
        public Color ItemCheckedText { get { return SystemColors.ControlText; } }
        public int ItemCheckedBackgroundGradientAngle { get { return 90; } }
        public Color ItemPressedBackground { get { return table.ButtonPressedGradientBegin; } }
        public Color ItemPressedBackground2 { get { return table.ButtonPressedGradientEnd; } }
        public Color ItemPressedBorder { get { return table.ButtonPressedBorder; } }
        public Color ItemPressedText { get { return SystemColors.ControlText; } }
        public int ItemPressedBackgroundGradientAngle { get { return 90; } }
        public Color ItemHotBackground { get { return table.ButtonSelectedGradientBegin; } }
        public Color ItemHotBackground2 { get { return table.ButtonSelectedGradientEnd; } }
        public Color ItemHotBorder { get { return table.ButtonSelectedBorder; } }
        public Color ItemHotText { get { return SystemColors.ControlText; } }
        public int ItemHotBackgroundGradientAngle { get { return 90; } }
        public Color ItemBackground { get { return table.ToolStripGradientBegin; } }
        public Color ItemBackground2 { get { return table.ToolStripGradientEnd; } }
        public Color ItemDesignTimeBorder { get { return SystemColors.ControlDark; } }
        public Color ItemText { get { return SystemColors.ControlText; } }
        public int ItemBackgroundGradientAngle { get { return 90; } }
    }

    public class PopupOpenEventArgs : EventArgs
    {
    }

    public class CheckBoxChangeEventArgs : EventArgs
    {
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        // WinForms drop-downs close themselves; popups need no registration.
        public void RegisterPopup(BaseItem popup)
        {
        }

        public void UnregisterPopup(BaseItem popup)
        {
        }
    }
}
