using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using App.Core;
using App.Detection;

namespace App
{
    internal static class Program
    {
        /// <summary>
        /// With no argument the updater shows its window and checks at once. With an argument it
        /// stays in the tray, and only when a check is due.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool showWindow = args.Length == 0;
            UpdateSettings settings = UpdateSettings.Default;
            if (!showWindow && DateTime.Now.Ticks - settings.LastUpdateCheck < TimeSpan.FromDays(settings.CheckFrequency).Ticks)
            {
                return;
            }

            TrayController controller = new TrayController(LoadSources());
            controller.RunTray(showWindow);
        }

        /// <summary>
        /// The applications to keep up to date: each appSettings entry whose key starts with
        /// UpdateSource holds "name|install folder|descriptor", the descriptor's address taken
        /// relative to the UpdateServer entry.
        /// </summary>
        internal static ItemDescriptor[] LoadSources()
        {
            List<ItemDescriptor> sources = new List<ItemDescriptor>();
            Uri server = new Uri(ConfigurationManager.AppSettings["UpdateServer"]);
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                if (key.StartsWith("UpdateSource", StringComparison.Ordinal))
                {
                    string[] parts = ConfigurationManager.AppSettings[key].Split('|');
                    sources.Add(new ForwardingSource(new InstalledProduct(parts[0], new Uri(server, parts[2]).ToString(), parts[1])));
                }
            }
            return sources.ToArray();
        }
    }
}
