// Stand-in for the outside control suite (DevComponents.Editors): numeric inputs on the WinForms NumericUpDown.
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle;

        public IntegerInput()
        {
            backgroundStyle = new ElementStyle(this);
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public bool ShowUpDown { get; set; }
        public bool AllowEmptyState { get; set; }
        public bool AutoOverwrite { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class DoubleInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle;

        public DoubleInput()
        {
            backgroundStyle = new ElementStyle(this);
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public bool ShowUpDown { get; set; }
        public bool AllowEmptyState { get; set; }
        public bool LockUpdateChecked { get; set; }
        public bool WatermarkEnabled { get; set; }
        public string DisplayFormat { get; set; }
    }
}
