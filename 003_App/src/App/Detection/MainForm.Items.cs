using System;
using System.Windows.Forms;
using App.Core;

namespace App.Detection
{
    public partial class MainForm
    {
        /// <summary>
        /// Fills the status, installed version and new version of a row. With updateCheck the row is
        /// checked exactly when its update is available.
        /// </summary>
        private void RefreshItem(ListViewItem item, bool updateCheck)
        {
            UpdateItem entry = (UpdateItem)item.Tag;
            Version installed = entry.GetSource().GetVersion();
            CheckResult result = entry.GetInfo();

            item.SubItems[1].Text = entry.GetStatusText().Length > 0 ? entry.GetStatusText() : entry.GetState().ToString();
            item.SubItems[2].Text = installed != null ? installed.ToString() : string.Empty;
            if (result == null)
            {
                item.SubItems[3].Text = string.Empty;
            }
            else
            {
                item.SubItems[3].Text = result.GetStatus() == CheckStatus.Failed ? result.GetError() : result.GetInfo().FileName;
            }

            if (updateCheck)
            {
                item.Checked = entry.GetState() == ItemStatus.Available;
            }
        }
    }
}
