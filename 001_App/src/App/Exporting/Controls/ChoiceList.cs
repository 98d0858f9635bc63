using System;
using DevComponents.DotNetBar;

namespace App.Exporting.Controls
{
    /// <summary>
    /// Fills a menu button with choices; picking one hands its value to the handler given.
    /// </summary>
    internal static class ChoiceList
    {
        /// <summary>
        /// Puts one sub-item per choice under <paramref name="button"/>.
        /// </summary>
        internal static void Fill(ButtonItem button, ChoiceItem[] choices, Action<string> picked)
        {
            button.SubItems.Clear();
            foreach (ChoiceItem choice in choices)
            {
                ChoiceItem current = choice;
                ButtonItem item = new ButtonItem();
                item.Text = current.Text;
                item.Click += delegate { picked(current.Value); };
                button.SubItems.Add(item);
            }
        }

        /// <summary>
        /// A choice: the text shown and the value it stands for.
        /// </summary>
        internal sealed class ChoiceItem
        {
            private readonly string text;
            private readonly string value;

            internal ChoiceItem(string text, string value)
            {
                this.text = text;
                this.value = value;
            }

            internal string Text
            {
                get { return text; }
            }

            internal string Value
            {
                get { return value; }
            }
        }
    }
}
