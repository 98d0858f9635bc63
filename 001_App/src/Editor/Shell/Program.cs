using System;
using System.Windows.Forms;
using Dialogs;
using GarbeNo.Merge.Preferences;

namespace Editor.Shell
{
    internal static class Program
    {
        /// <summary>
        /// Loads the preferences, shows the splash screen and runs the main window. A single
        /// argument is the project file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UserPreferences.Initialize();

            SplashScreen splash = new SplashScreen();
            splash.Show();
            splash.Update();

            Application.Run(new MainForm(args, splash));
        }
    }
}
