using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using App.Forms.Options;
using App.Support;
using Downloader;
using Xunit;

namespace Tests
{
    public class AboutTests
    {
        [Fact]
        public void RefreshButtonTellsTheListenersOnlyForAValidSession()
        {
            using (Form window = new Form())
            using (AboutPanel panel = new AboutPanel())
            {
                window.Controls.Add(panel);
                window.Show();
                int refreshed = 0;
                panel.RegisterRefreshListener(delegate { refreshed++; });
                ActionButton refresh = Field<ActionButton>(panel, "refreshButton");
                refresh.PerformClick();
                Assert.Equal(0, refreshed);
                panel.SetActiveProject(ProjectDocument.Create());
                refresh.PerformClick();
                Assert.Equal(1, refreshed);
            }
        }

        [Fact]
        public void MessagesButtonHidesTheMessages()
        {
            using (Form window = new Form())
            using (AboutPanel panel = new AboutPanel())
            {
                panel.Dock = DockStyle.Fill;
                window.Controls.Add(panel);
                window.Show();
                ProgressOverlay.SetVisible(true);
                Panel overlay = (Panel)typeof(ProgressOverlay).GetField("overlay", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.True(overlay.Visible);
                Field<ActionButton>(panel, "messagesButton").PerformClick();
                Assert.False(overlay.Visible);
            }
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
