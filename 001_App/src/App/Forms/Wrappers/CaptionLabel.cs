using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Wrappers
{
    /// <summary>
    /// The caption in front of an editor of a panel.
    /// </summary>
    public class CaptionLabel : Label
    {
        public CaptionLabel()
        {
            AutoSize = true;
            TextAlign = ContentAlignment.MiddleLeft;
            Anchor = AnchorStyles.Left;
        }
    }
}
