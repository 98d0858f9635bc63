using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace App.Editors
{
    /// <summary>
    /// A menu editor whose button opens a menu with edit and clear items.
    /// </summary>
    public partial class ItemMenuEditor : MenuEditorBase
    {
        public ItemMenuEditor()
        {
        }

        /// <summary>
        /// Adds the edit and clear items to the menu button.
        /// </summary>
        protected override void InitializeMenu(ButtonItem button)
        {
            ButtonItem editItem = new ButtonItem();
            editItem.Text = App.Exporting.Events.LocalizedResources.EditItemText();
            editItem.Image = App.Exporting.Events.LocalizedResources.EditItemImage();
            editItem.Click += new EventHandler(EditClick);

            ButtonItem clearItem = new ButtonItem();
            clearItem.Text = App.Exporting.Events.LocalizedResources.ClearItemText();
            clearItem.Image = App.Exporting.Events.LocalizedResources.ClearItemImage();
            clearItem.Click += new EventHandler(ClearItemClick);

            // The edit and clear items are added here, in place of the direct click handler that
            // the base class attaches.
            button.SubItems.AddRange(new BaseItem[] { editItem, clearItem });
            button.AutoExpand = true;
            button.AutoExpandOnClick = true;
            // Sub items start hidden; AutoExpandOnClick opens them when the button is clicked.
            button.ShowSubItems = false;
            button.PopupAnimation = ePopupAnimation.Unfold;
        }

        private void EditClick(object sender, EventArgs e)
        {
            EditItem();
        }
    }
}
