/*
 * Wraps a drop-down-list combo box that lists FontItem entries taken from a ᜐᜁ.FontMapper, and
 * raises its selection changes again as SelectionChanged. The mapper is passed to the constructor
 * or later to BindFontMapper, and both rebuild the list through LoadFonts. AddFontsByName only
 * appends to the list. SelectedFont reads and sets the selection as a FontItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace App.Forms.Wrappers
{
    public class FontPicker : UserControl
    {
        private EventHandler selectionChanged;
        private App.Forms.Options.DefaultComboBox comboBox;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates an empty list; fonts appear only after BindFontMapper is called.
        /// </summary>
        [System.Obsolete("Use ctor with FontMapper instead")]
        public FontPicker()
            : this(null)
        {
        }

        public FontPicker(ᜐᜁ.FontMapper fontMapper)
        {
            InitializeComponent();
            // A null mapper leaves the list empty instead of loading.
            if (fontMapper != null)
            {
                LoadFonts(fontMapper);
            }
        }

        public event EventHandler SelectionChanged
        {
            add
            {
                selectionChanged += value;
            }
            remove
            {
                selectionChanged -= value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox = new App.Forms.Options.DefaultComboBox();
            this.SuspendLayout();
            // 
            // InternalComboBox
            // 
            this.comboBox.Dock = DockStyle.Fill;
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox.Location = new Point(0, 0);
            this.comboBox.Name = App.Resources.StringTable4.GetString(2041806275);
            this.comboBox.Size = new Size(312, 21);
            this.comboBox.TabIndex = 0;
            this.comboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // FontColorListBox
            // 
            this.Controls.Add(this.comboBox);
            this.Name = App.Resources.StringTable3.GetString(664850568);
            this.Size = new Size(312, 24);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// There is no need to call this method unless you create the instance with the default constructor
        /// </summary>
        /// <param name="fontMapper"></param>
        public void BindFontMapper(ᜐᜁ.FontMapper fontMapper)
        {
            // Replaces the current items, since LoadFonts clears the list first.
            LoadFonts(fontMapper);
        }

        public ᜐᜁ.FontItem SelectedFont
        {
            get
            {
                // Returns null when nothing is selected, because the as-cast turns a null item
                // into null.
                return this.comboBox.SelectedItem as ᜐᜁ.FontItem;
            }
            set
            {
                this.comboBox.SelectedItem = value;
            }
        }

        public ᜐᜁ.FontItem[] FontItems
        {
            get
            {
                // Copies the items into a new array, so changing the array does not alter the
                // list; the foreach casts each item to FontItem.
                List<ᜐᜁ.FontItem> items = new List<ᜐᜁ.FontItem>();
                foreach(ᜐᜁ.FontItem item in this.comboBox.Items)
                {
                    items.Add(item);
                }
                return items.ToArray();
            }
        }

        /// <summary>
        /// Add extra fonts to the listbox
        /// </summary>
        /// <param name="fontMapper"></param>
        /// <param name="fontName"></param>
        public void AddFontsByName(ᜐᜁ.FontMapper fontMapper, string fontName)
        {
            // Appends each item the mapper returns for fontName after the existing entries,
            // without clearing the list or checking for items already listed.
            foreach (ᜐᜁ.FontItem item in fontMapper.ᜇ(fontName))
            {
                this.comboBox.Items.Add(item);
            }
        }

        private void OnSelectionChanged()
        {
            if (this.selectionChanged != null)
            {
                this.selectionChanged(this, EventArgs.Empty);
            }
        }

        private void LoadFonts(ᜐᜁ.FontMapper fontMapper)
        {
            // Clearing first keeps repeated binding from piling up items; entries from ᜈ() come
            // before those from ᜇ().
            this.comboBox.Items.Clear();
            foreach (ᜐᜁ.FontItem item in fontMapper.ᜈ())
            {
                this.comboBox.Items.Add(item);
            }

            foreach (ᜐᜁ.FontItem extraItem in fontMapper.ᜇ())
            {
                this.comboBox.Items.Add(extraItem);
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires on every selected-index change, including a change made through SelectedFont
            // when the index moves.
            this.OnSelectionChanged();
        }
    }
}
