using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;


namespace Activation   {
    /// <summary>
    /// Office-styled form with consistent title bar.
    /// </summary>
    public class ThemedForm : Office2007Form   {


        //
        //  construction
        //

        /// <summary>
        /// Creates a new instance of the ThemedForm class.
        /// </summary>
        public ThemedForm()   {
            // Runs in the constructor so every derived form gets the same title bar before its own
            // setup code runs.
            ApplyTheme();
        }


        //
        //  methods
        //

        /// <summary>
        /// Initializes the form.
        /// </summary>
        protected void ApplyTheme ()   {

            //  title bar color
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Black);
        }


    }   //  class ThemedForm
}   //  namespace here
