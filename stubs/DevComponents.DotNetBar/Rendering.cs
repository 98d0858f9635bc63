// Stand-in for the outside control suite (DevComponents.DotNetBar.Rendering): colour schemes.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Black }

    public static class RibbonPredefinedColorSchemes
    {
        // The stand-in forms draw with the system colours, so there is no colour table to change.
        public static void ChangeOffice2007ColorTable(Control control, eOffice2007ColorScheme scheme)
        {
        }
    }
}
