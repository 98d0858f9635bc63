using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Downloader;
using Xunit;

namespace Tests
{
    public class DownloadFormTests
    {
        [Fact]
        public void DownloadFormFetchesTheFileWhileItShows()
        {
            string folder = Path.Combine(Path.GetTempPath(), "download-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "served"));
            File.WriteAllText(Path.Combine(folder, "served", "setup.exe"), "installer");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            try
            {
                using (new UpdateServer.Server(port, Path.Combine(folder, "served")))
                using (DownloadForm form = new DownloadForm())
                {
                    form.UriValue = "http://127.0.0.1:" + port + "/setup.exe";
                    form.DownloadLocation = Path.Combine(folder, "down", "setup.exe");
                    // An earlier download's file is replaced.
                    Directory.CreateDirectory(Path.Combine(folder, "down"));
                    File.WriteAllText(form.DownloadLocation, "old");
                    bool completed = false;
                    form.Completed += delegate { completed = true; };
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.True(completed);
                    Assert.Equal("installer", File.ReadAllText(form.DownloadLocation));
                    Assert.Equal(1, Directory.GetFiles(Path.Combine(folder, "down")).Length);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
