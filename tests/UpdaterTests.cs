using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Configuration;
using App.Core;
using App.Detection;
using App.Packaging;
using GarbeNo.Update;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The updater's jobs against the stand-in update server, and the rules they rest on.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "updater-tests-" + Guid.NewGuid().ToString("N"));

        public UpdaterTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        string MakeFolder(string name, string readme)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(path);
            File.Copy(typeof(UpdateServer.Server).Assembly.Location, Path.Combine(path, "Demo.exe"));
            File.WriteAllText(Path.Combine(path, "readme.txt"), readme);
            return path;
        }

        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void CheckAgainstServerThenResumedInstall()
        {
            string app = MakeFolder("app", "old");
            File.WriteAllText(Path.Combine(app, "kept.txt"), "kept");
            string served = Path.Combine(folder, "srv");
            Directory.CreateDirectory(served);
            File.WriteAllText(Path.Combine(served, "update.xml"), "<?xml version=\"1.0\"?><descriptor/>");
            int port = FreePort();

            // The check reads the served descriptor. Its element paths are hidden strings, which are
            // empty in this build, so the check ends as a reported failure and offers nothing to install.
            TrayController checker = new TrayController(new ItemDescriptor[0]);
            TaskQueue queue = new TaskQueue();
            UpdateItem item = new UpdateItem(checker, new InstalledProduct("Demo", "http://127.0.0.1:" + port + "/update.xml", app), queue);
            using (new UpdateServer.Server(port, served))
            {
                item.MarkForCheck();
                queue.Start();
                for (int i = 0; i < 300 && !queue.IsIdle(); i++)
                {
                    Thread.Sleep(100);
                }
                queue.Stop();
            }
            Assert.Equal(ItemStatus.NotAvailable, item.GetState());
            Assert.Equal(CheckStatus.Failed, item.GetInfo().GetStatus());
            Assert.Empty(checker.TakePending(true));
            item.MarkForInstall();
            Assert.Equal(ItemStatus.NotAvailable, item.GetState());

            // An install interrupted after its download resumes from the state file next to the
            // updater: the prepared folder replaces the installed files, then it is removed.
            string prepared = MakeFolder("prepared", "new");
            string location = typeof(Updater).Assembly.Location;
            string manifestPath = Path.Combine(Path.GetDirectoryName(location) + StringTable3.GetString(1178160024), Path.GetFileNameWithoutExtension(location) + StringTable3.GetString(1178160031));
            AppManifest manifest = AppManifest.Load(manifestPath);
            manifest.State().State(UpdateStep.Backup);
            manifest.State().Directory(prepared);
            manifest.Save();
            StatusKind outcome = StatusKind.Error;
            try
            {
                using (Updater updater = new Updater())
                {
                    updater.InstallDirectory = app;
                    updater.Status += delegate(object sender, UpdateEventArgs e) { outcome = e.Request.Product; };
                    updater.Run(null, false);
                }
                Assert.Equal(StatusKind.Completed, outcome);
                Assert.Equal("new", File.ReadAllText(Path.Combine(app, "readme.txt")));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(app, "kept.txt")));
                Assert.False(Directory.Exists(prepared));
                Assert.Equal(UpdateStep.Idle, AppManifest.Load(manifestPath).State().State());
            }
            finally
            {
                File.Delete(manifestPath);
            }
        }

        [Fact]
        public void VersionsCompareByNumberAndOnlyNewerCompatibleUpdatesAreOffered()
        {
            VersionKey[] keys = { new VersionKey(new Version(10, 0), "b"), new VersionKey(new Version(9, 1), "a"), new VersionKey(null, "c") };
            Array.Sort(keys);
            Assert.Equal(new[] { "c", "a", "b" }, Array.ConvertAll(keys, k => k.Name()));

            Assert.True(new CheckResult(CheckStatus.Compatible, true, null).IsAvailable());
            Assert.False(new CheckResult(CheckStatus.Compatible, false, null).IsAvailable());
            Assert.False(new CheckResult(CheckStatus.Incompatible, true, null).IsAvailable());
        }

        [Fact]
        public void DescriptorThatCannotBeReadGivesAFailedCheck()
        {
            string served = Path.Combine(folder, "srv");
            Directory.CreateDirectory(served);
            File.WriteAllText(Path.Combine(served, "update.xml"), "not a descriptor");
            int port = FreePort();
            using (new UpdateServer.Server(port, served))
            {
                foreach (string name in new[] { "update.xml", "missing.xml" })
                {
                    CheckResult result = new UpdateChecker().Check("http://127.0.0.1:" + port + "/" + name, new Version(1, 0), new Version(1, 0));
                    Assert.Equal(CheckStatus.Failed, result.GetStatus());
                    Assert.False(result.IsAvailable());
                }
            }
        }

        [Fact]
        public void ArchiveReaderGivesFilesInOrderAndRejectsOtherData()
        {
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                archive.CreateEntry("sub/");
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("sub/a.txt").Open()))
                {
                    writer.Write("content");
                }
            }
            zip.Position = 0;
            using (ArchiveReader reader = new ArchiveReader(zip))
            {
                Assert.False(reader.GetNextFile().IsFile());
                GarbeNo.PDFMergician.Native.ArchiveEntry file = reader.GetNextFile();
                Assert.True(file.IsFile());
                Assert.Equal("sub/a.txt", file.GetName());
                byte[] buffer = new byte[64];
                Assert.Equal("content", Encoding.UTF8.GetString(buffer, 0, reader.Read(buffer, 0, buffer.Length)));
                Assert.Null(reader.GetNextFile());
            }
            Assert.Throws<ArchiveFormatException>(() => new ArchiveReader(new MemoryStream(Encoding.ASCII.GetBytes("not an archive at all"))));
        }
    }
}
