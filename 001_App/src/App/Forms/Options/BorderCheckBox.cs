namespace App.Forms.Options
{
    /// <summary>
    /// A check box of the option panels: a border or another setting on or off.
    /// </summary>
    public class BorderCheckBox : DevComponents.DotNetBar.Controls.CheckBoxX
    {
        public BorderCheckBox()
        {
            AutoSize = true;
        }
    }
}
