using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace App.Forms.Options
{
    /// <summary>
    /// Combo box that lists enum values with a description
    /// </summary>
    public class EnumComboBox<TEnum> : DefaultComboBox where TEnum : struct
    {
        #region Public methods and properties
        /// <summary>
        /// Constructor
        /// </summary>
        public EnumComboBox(ComboBoxStyle style)
        {
            DropDownStyle = style;
        }

        /// <summary>
        /// Constructor with TypeDescription converter
        /// </summary>
        /// <param name="style"></param>
        /// <param name="converter"></param>
        public EnumComboBox(ComboBoxStyle style, TypeConverter converter)
        {
            DropDownStyle = style;
            // The converter must return TEnum values. Any other type throws InvalidCastException
            // in this foreach.
            foreach (TEnum value in converter.GetStandardValues())
            {
                AddItem(converter.ConvertToString(value), value);
            }
        }

        /// <summary>
        /// Add an entry to the list
        /// </summary>
        /// <param name="description">Text description of the entry</param>
        /// <param name="value">Entry value</param>
        protected void AddItem(string description, TEnum value)
        {
            Items.Add(new EnumItem(description, value));
        }
        /// <summary>
        /// Property in order to access the selected item directly as an enum
        /// </summary>
        public TEnum SelectedValue
        {
            get
            {
                // When nothing is selected, the getter returns default(TEnum), which is the value
                // 0. A member with value 0 cannot be told apart from no selection.
                if (SelectedItem is EnumItem item) return item.GetValue();
                return default(TEnum);
            }
            set
            {
                // This assumes every entry is an EnumItem. Items added directly through the Items
                // collection would throw here.
                foreach (EnumItem item in Items)
                {
                    if (item.GetValue().Equals(value))
                    {
                        SelectedItem = item;
                        return;
                    }
                }
                // A value with no matching entry clears the selection instead of keeping the old
                // one.
                SelectedItem = null;
            }
        }
        #endregion
        #region Helper class
        /// <summary>
        /// Private class to hold a description of an entry and its corresponding value
        /// </summary>
        private class EnumItem
        {
            private readonly string description;
            private readonly TEnum value;

            internal EnumItem(string description, TEnum value)
            {
                this.description = description;
                this.value = value;
            }
            
            /// <summary>
            /// Return the enum value
            /// </summary>
            /// <returns></returns>
            internal TEnum GetValue()
            {
                return value;
            }
            /// <summary>
            /// Override the ToString method with the value for easier user display
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // The combo box displays this text for the entry.
                return description;
            }
        }
        #endregion
    }
}
