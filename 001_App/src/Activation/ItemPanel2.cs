using System.ComponentModel;
using System.Windows.Forms;
using App.Support;

namespace Activation
{
    /// <summary>
    /// NavigationPanel with choice Buttons.
    /// </summary>
    public class ItemPanel2 : CollapsiblePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Starts as an empty array rather than null, so readers of Items never meet null before
        /// the first assignment.
        /// </summary>
        private PanelItem[] items = new PanelItem[] { };


        /// <summary>
        /// Initialize a new instance of the ItemPanel2 class.
        /// </summary>
        public ItemPanel2()
        {
            InitializeComponent();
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DynamicList
            // 
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets/sets the collection of items in the list panel.
        /// </summary>
        public PanelItem[] Items
        {
            get
            {
                return items;
            }
            set
            {
                // An array equal to the current one is ignored, which avoids rebuilding the
                // layout. Only a changed array replaces the items and triggers a refresh.
                if (!ArrayHelper.AreEqual<PanelItem>(items, value))
                {
                    items = value;
                    // This calls the overridable layout step. In this class it does nothing, so a
                    // derived panel must override RefreshLayout to build controls for the items.
                    RefreshLayout();
                }
            }
        }
    }
}
