// Stand-in for the outside control suite (DevComponents.DotNetBar.Controls): thin subclasses of the WinForms controls.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A check box; in the radio-button style it unchecks its sibling radio buttons and does not uncheck itself on a click.
    /// </summary>
    public class CheckBoxX : CheckBox
    {
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked)
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    CheckBoxX other = control as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>
    /// A combo box that draws its own items when it is owner-drawn.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class GroupPanel : Panel
    {
        private readonly ElementStyle style;

        public GroupPanel()
        {
            style = new ElementStyle(this);
        }

        public ElementStyle Style
        {
            get { return style; }
        }

        protected void SetDefaultPanelStyle()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }
    }

    public class ListViewEx : ListView
    {
        private readonly ElementStyle border = new ElementStyle(null);

        public ElementStyle Border
        {
            get { return border; }
        }
    }

    public class TextBoxX : TextBox
    {
        private readonly ElementStyle border = new ElementStyle(null);

        public ElementStyle Border
        {
            get { return border; }
        }

        public bool WatermarkEnabled { get; set; }
    }
}
