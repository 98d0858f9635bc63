namespace App.Forms.Wrappers
{
    public class StyledCheckBox : DevComponents.DotNetBar.Controls.CheckBoxX
    {
        public StyledCheckBox()
            : base()
        {
            base.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        }

        /// <summary>
        /// Browsable(false) keeps the property out of the designer's property grid; the setter
        /// ignores the assigned value and writes radio-button style again.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DevComponents.DotNetBar.eCheckBoxStyle CheckStyle
        {
            get
            {
                return base.CheckBoxStyle;
            }
            set
            {
                // the style is fixed and cannot be changed
                base.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            }
        }
    }
}
