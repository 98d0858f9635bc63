/*
 * Gives a DotNetBar GroupPanel its default panel style, then a 20-pixel bottom padding and a plain
 * white background.
 */
using DevComponents.DotNetBar.Controls;

namespace App.Forms.Wrappers
{
    //
    // Just overrides the DefaultPanelStyle that is set in the SetDefaultPanelStyle method
    //
    public class PaddedGroupPanel : GroupPanel
    {
        public PaddedGroupPanel()
            : base()
        {
            // Defaults are applied first so the padding and colors assigned afterwards take
            // precedence.
            base.SetDefaultPanelStyle();
            base.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);

            this.Style.BackColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)58;
            this.Style.BackColor2SchemePart = (DevComponents.DotNetBar.eColorSchemePart)58;

            this.Style.BackColor = System.Drawing.Color.White;
            this.Style.BackColor2 = System.Drawing.Color.White;
        }
    }
}
