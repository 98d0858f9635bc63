using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.IO;
using App.Core;
using App.Packaging;
using Compression;
using GarbeNo.Update;
using ArchiveEntry = GarbeNo.PDFMergician.Native.ArchiveEntry;

namespace App.Configuration
{
    public partial class Updater : IDisposable
    {
        private UpdateInfo Config;
        private AppManifest Manifest = null;
        private InstallationInfo installation;
        private Thread m_Worker;
        private bool _updaterOnly;
        private EventHandler _started;
        private EventHandler _completed;
        private StatusEventHandler _status;
        private ProgressCallback _messageLogged;
        private ProgressCallback _stepChanged;
        private ProgressCallback _downloadProgress;

        public Updater()
        {
        }

        #region Events

        public event EventHandler Started
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _started += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _started -= value; }
        }

        public event EventHandler Completed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public event StatusEventHandler Status
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _status += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _status -= value; }
        }

        public event ProgressCallback MessageLogged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _messageLogged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _messageLogged -= value; }
        }

        public event ProgressCallback StepChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _stepChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _stepChanged -= value; }
        }

        public event ProgressCallback DownloadProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadProgress -= value; }
        }

        #endregion

        public void Dispose()
        {
            _started = null;
            _completed = null;
            _status = null;
            _messageLogged = null;
            _stepChanged = null;
            _downloadProgress = null;
            m_Worker = null;
        }

        public string UpdateLocation { set; get; }

        public string InstallDirectory { set; get; }

        public void StartAsync(UpdateInfo info, bool updaterOnly)
        {
            Config = info;
            _updaterOnly = updaterOnly;
            m_Worker = new Thread(UpdateThread);
            m_Worker.Name = StringDecoder.Decode(1178160031);
            m_Worker.Start();
        }

        public void Run(UpdateInfo info, bool updaterOnly)
        {
            Config = info;
            _updaterOnly = updaterOnly;
            UpdateThread();
        }

        // End thread gracefuly
        public void Stop()
        {
            if (m_Worker != null)
            {
                m_Worker.Join(1000);
                if ((m_Worker != null) && (m_Worker.ThreadState != System.Threading.ThreadState.Stopped))
                {
                    m_Worker.Abort();
                }
                m_Worker = null;
            }
        }

        // Update thread function
        // Its responsible for whole update operation and raising all callbacks
        private void UpdateThread()
        {
            if (_started != null)
            {
                _started(this, EventArgs.Empty);
            }
            try
            {
                installation = new InstallationInfo(UpdateLocation, InstallDirectory);
                string xmlManifestFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + StringTable3.GetString(1178160024);
                string updateManifest = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);
                updateManifest += StringTable3.GetString(1178160031);
                xmlManifestFile = System.IO.Path.Combine(xmlManifestFile, updateManifest);
                this.Manifest = AppManifest.Load(xmlManifestFile);

                if (_updaterOnly)
                {
                    StartNewUpdater();
                }
                else
                {
                    PerformUpdate();
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                ReportStatus(new UpdateRequest(StatusKind.Error, StringTable2.Lookup(1178160007)));
            }
            catch (Exception ex)
            {
                ReportStatus(new UpdateRequest(StatusKind.Error, ex.Message));
            }
            if (Manifest == null || Manifest.State().State() != UpdateStep.Idle)
			{
				CleanUp();
                ReportStatus(new UpdateRequest(StatusKind.Error, StringDecoder5.DecodeString(1178160012)));
			}
			else
			{
				Done();
				ReportStatus(new UpdateRequest(StatusKind.Completed));
			}
			if (_completed != null)
			{
				_completed(this, EventArgs.Empty);
			}
			m_Worker = null;
        }

        // Starts the download of the new updater and performs basic setup
        internal bool DownloadAndLaunch(UpdateInfo info, bool wait)
        {
            ReportUpdateStatus(StringDecoder.Decode(1178160030));
            string webFile = info.Signature;
            string fileName = System.IO.Path.GetFileName(new Uri(webFile).LocalPath);
            string localFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
            UpdateDownloader.DownloadFile(webFile, localFile, new ProgressCallback(this.HandleProgress));
            ReportUpdateStatus(StringLookup.StringTable.GetString(1178160018));
            Process proc = new Process();
            proc.StartInfo.FileName = localFile;
            if (wait)
            {
				proc.StartInfo.Arguments = StringDecoder4.DecodeString(1178160024);
            }
            if (!String.IsNullOrEmpty(info.Hash))
            {
                if ( String.IsNullOrEmpty(proc.StartInfo.Arguments) )
                {
                    proc.StartInfo.Arguments = info.Hash;
                }
                else
                {
                    proc.StartInfo.Arguments += (StringDecoder5.DecodeString(1178160003) + info.Hash);
                }
            }
            proc.StartInfo.UseShellExecute = false;
            proc.Start();
            if (wait)
            {
                proc.WaitForExit();
                return ((proc.ExitCode) == 0);
            }
            return true;
        }

        // Starts download of the patcher and performs basic patcher setup
        internal void LaunchInstaller(UpdateInfo info)
        {
            ReportUpdateStatus(StringDecoder2.Decode(1178160008));
            string webFile = info.Description;
            string fileName = System.IO.Path.GetFileName(new Uri(webFile).LocalPath);
            string localFile = System.IO.Path.Combine(AppEnvironment.PatchPath(), fileName);
            UpdateDownloader.DownloadFile(webFile, localFile, new ProgressCallback(this.HandleProgress));
            ReportUpdateStatus(StringTable2.Lookup(1178160006));
            Process proc = new Process();
            proc.StartInfo.FileName = localFile;
            proc.StartInfo.UseShellExecute = false;
            proc.Start();
        }

        // Downloads and starts the new updater without waiting for it
        private void StartNewUpdater()
        {
            this.DownloadAndLaunch(Config, false);
        }

        // Performs update of the app
        private void PerformUpdate()
        {
            if (Manifest.State().State() == UpdateStep.Idle)
            {
                ReportUpdateStatus(StringDecoder4.DecodeString(1178160031));
                Manifest.State().State(UpdateStep.Scan);
                Manifest.State().Retries(0);
                Manifest.State().Complete(false);
                Manifest.State().Directory(this.GetTempDateFolder());
                Manifest.State().TargetVersion(Config.Version);
                Manifest.State().Secondary(null);
                if (Config.HasDownloadUrl())
                {
                    Manifest.State().Secondary(Config.DownloadUrl);
                }
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Scan)
            {
                ReportUpdateStatus(StringTable.GetString(1178160025));
                this.MigrateToTemp();
                Manifest.State().State(UpdateStep.Download);
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Download)
            {
                ReportUpdateStatus(StringLookup.StringTable.GetString(1178160017));
                this.Download();
                Manifest.State().State(UpdateStep.Backup);
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Backup)
            {
                ReportUpdateStatus(StringDecoder3.DecryptString(1178160002));
                this.MigrateToTemp(Path.GetDirectoryName(installation.ApplicationPath), Manifest.State().Directory());
                Manifest.State().State(UpdateStep.Compare);
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Compare)
            {
                ReportUpdateStatus(StringTable3.GetString(1178160030));
                Compare(Manifest.State().Directory());
                Manifest.State().State(UpdateStep.Inflate);
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Inflate)
            {
                ReportUpdateStatus(StringLookup.StringTable.GetString(1178160016));
                this.Inflate();
                Manifest.State().State(UpdateStep.Remove);
                Manifest.Save();
            }
            if (Manifest.State().State() == UpdateStep.Remove)
            {
                ReportUpdateStatus(StringDecoder3.DecryptString(1178160001));
                RemoveFromInstall(Manifest.State().Primary());
            }
            Manifest.State().State(UpdateStep.Idle);
            Manifest.State().Retries(0);
            Manifest.State().Complete(false);
            Manifest.State().TargetVersion(StringDecoder3.DecryptString(1178160015));
            Manifest.State().Directory(StringDecoder5.DecodeString(1178160013));
            Manifest.State().Message(StringDecoder.Decode(1178160045));
            Manifest.Save();
        }

        private void ReportStatus(UpdateRequest status)
        {
            if (_status != null)
            {
                _status(this, new UpdateEventArgs(status));
            }
        }

        private void Done()
        {
        }

        // Counts a failed attempt and resets the update state after too many retries
		void CleanUp()
		{	
			if ( Manifest != null )
			{
				Manifest.State().Complete(true);
				Manifest.State().Retries(Manifest.State().Retries()+1);
				Manifest.Save();
				if ( Manifest.State().Retries() >= 3 )
				{
					Manifest.State().State(UpdateStep.Idle);
					Manifest.State().Complete(false);
					Manifest.State().Retries(0);
					Manifest.State().TargetVersion(StringDecoder5.DecodeString(1178160013));
					Manifest.State().Directory(StringDecoder.Decode(1178160045));
					Manifest.Save();
				}
			}
		}

        // Downloads the update files, retrying on failure
        private void Download()
        {
            bool working = true;
            int attempt = 0;
            int timeout = 0;
            while (working)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(timeout));
                timeout = 60;
                attempt++;
                System.Diagnostics.Trace.WriteLine(StringTable2.Lookup(1178160005) + this.Manifest.State().SourceUrl());
                try
                {
                    bool normalDownload = true;
                    if (this.Manifest.State().BootstrapFolder() != null)
                    {
                        try
                        {
                            string bootstrapFolder = this.Manifest.State().BootstrapFolder();
                            string localBoot = this.Manifest.State().Directory();
                            string localBootSave = Path.Combine(localBoot, Path.GetFileName(new Uri(bootstrapFolder).LocalPath));
                            UpdateDownloader.DownloadFile(bootstrapFolder, localBootSave, new ProgressCallback(this.HandleProgress));
                            ReportUpdateStatus(StringDecoder4.DecodeString(1178160030));
                            this.ExtractFiles(localBootSave, localBoot);
                            System.IO.File.Delete(localBootSave);
                            normalDownload = false;
                        }
                        catch (Exception)
                        {
                            // Ignore and download it normally
                        }
                    }
                    if (normalDownload)
                    {
                        UpdateDownloader.DownloadAll(this.Manifest.State().SourceUrl(), this.Manifest.State().Directory(), new ProgressCallback(this.HandleProgress));
                    }
                    working = false;
                }
                catch (System.Net.WebException wex)
                {
                    if (attempt >= 3)
                    {
                        throw wex;
                    }
                }
                catch (System.IO.IOException write)
                {
                    if (attempt >= 3)
                    {
                        throw write;
                    }
                }
                catch (Exception ex)
                {
                    if (attempt >= 3)
                    {
                        throw ex;
                    }
                }
            }
        }

        private int ExtractFiles(string target, string destination)
        {
            int count = 0;
            using (FileStream fs = new FileStream(target, FileMode.Open, FileAccess.Read))
            {
                using (ArchiveReader pis = new ArchiveReader(fs))
                {
                    ArchiveEntry pkg;
                    while ((pkg = pis.GetNextFile()) != null)
                    {
                        if (pkg.IsFile())
                        {
                            this.WriteFile(pkg, pis, destination);
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        private void WriteFile(ArchiveEntry pkg, ArchiveReader pis, string location)
        {
            string root = Path.GetFullPath(String.IsNullOrEmpty(location) ? "." : location);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string destination = Path.GetFullPath(Path.Combine(location, pkg.GetName()));
            if (!destination.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArchiveFormatException("Invalid archive entry name: " + pkg.GetName());
            }
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            using (FileStream fs = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[32768];
                int n;
                while ((n = pis.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fs.Write(buffer, 0, n);
                }
            }
        }

        // Forwards download progress to subscribers
        private void HandleProgress(string message)
        {
            ReportDownloadProgress(message);
        }

        private void MigrateToTemp()
        {
            DirectoryInfo diAppDir = new DirectoryInfo(GetApplicationFolder());
            DirectoryInfo[] d = diAppDir.GetDirectories();
            foreach (DirectoryInfo di in d)
            {
                if ((TrimSlash(di.FullName).ToLower(new System.Globalization.CultureInfo(StringDecoder5.DecodeString(1178160002))) != GetApplicationFolder().ToLower(new System.Globalization.CultureInfo(StringDecoder.Decode(1178160029))))
                    && TrimSlash(di.FullName).ToLower(new System.Globalization.CultureInfo(StringDecoder2.Decode(1178160015))) != installation.ApplicationPath.ToLower(new System.Globalization.CultureInfo(StringDecoder4.DecodeString(1178160029)))
                        && (di.Name.ToLower(new System.Globalization.CultureInfo(StringTable3.GetString(1178160029))) != StringTable.GetString(1178160024)))
                {
                }
            }
        }

        private void MigrateToTemp(string startPath, string destination)
        {
            try
            {
                DirectoryInfo source = new DirectoryInfo(startPath);
                DirectoryInfo target;
                if (!Directory.Exists(destination))
                {
                    Directory.CreateDirectory(destination);
                    target = new DirectoryInfo(destination);
                    target.Attributes = source.Attributes;
                }

                FileInfo[] files = source.GetFiles();
                foreach (FileInfo fi in files)
                {
                    if (!File.Exists(Path.Combine(destination, fi.Name)))
                    {
                        if (!IgnoreFile(fi.Name))
                        {
                            fi.CopyTo(Path.Combine(destination, fi.Name), true);
                        }
                    }
                }
                DirectoryInfo[] subdirs = source.GetDirectories();
                foreach (DirectoryInfo dirInfo in subdirs)
                {
                    MigrateToTemp(Path.Combine(startPath, dirInfo.Name), Path.Combine(destination, dirInfo.Name));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string GetTempDateFolder()
        {
            int cc = 0;
            Random r = new Random();
            string res = StringDecoder2.Decode(1178160011);

            string rootFolder = GetApplicationFolder();
            string tempFolderPath;
            do
            {
                tempFolderPath = Path.Combine(rootFolder,
                                       StringDecoder4.DecodeString(1178160019) + res) +
                                       StringLookup.StringTable.GetString(1178160023);
                res = StringDecoder4.DecodeString(1178160018) + r.Next(10000).ToString();
                cc++;
            } while ((cc <= 50 && Directory.Exists(tempFolderPath)));
            if (cc >= 50)
            {
                throw new Exception(StringLookup.StringTable.GetString(1178160022));
            }
            try
            {
                Directory.CreateDirectory(tempFolderPath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempFolderPath;
        }

        private string GetDestinationFolder()
        {
            string str1 = Manifest.State().Directory();
            str1 += installation.ApplicationFile;
            string str2 = GetVersions(str1);
            string destFolder = GetOldDest(Manifest.State().Directory());
            string end = StringTable.GetString(1178160005);

            int versionCode = 1;
            bool found = false;
            string newVersionPath = StringDecoder.Decode(1178160045);

            do
            {
                end = destFolder + str2 + newVersionPath + StringDecoder3.DecryptString(1178160057);
                newVersionPath = StringDecoder2.Decode(1178160014) + versionCode.ToString();
                versionCode++;
                try
                {
                    if (!Directory.Exists(end))
                    {
                        Directory.CreateDirectory(end);
                        found = true;
                    }
                }
                catch (Exception)
                {
                    found = false;
                }
            } while ((versionCode <= 999 && !found));
            if (versionCode >= 999)
            {
                end = Manifest.State().Directory();
            }
            return end;
        }

        private string TrimSlash(string s)
        {
            if (s.EndsWith(StringDecoder.Decode(1178160028)))
            {
                return s;
            }
            return s + StringTable3.GetString(1178160024);
        }

        private void DirectoryCopy(string startPath, string destPath)
        {
            try
            {
                DirectoryInfo source = new DirectoryInfo(startPath);
                DirectoryInfo target;
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                    target = new DirectoryInfo(destPath);
                    target.Attributes = source.Attributes;
                }

                FileInfo[] files = source.GetFiles();
                foreach (FileInfo fi in files)
                {
                    if (!File.Exists(Path.Combine(destPath, fi.Name)))
                    {
                        fi.CopyTo(Path.Combine(destPath, fi.Name), true);
                    }
                }
                DirectoryInfo[] subdirs = source.GetDirectories();
                foreach (DirectoryInfo dirInfo in subdirs)
                {
                    DirectoryCopy(Path.Combine(startPath, dirInfo.Name), Path.Combine(destPath, dirInfo.Name));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void RemoveDirectory(string dirPath)
        {
            try
            {
                if (!Directory.Exists(dirPath))
                {
                    return;
                }
                DirectoryInfo directory = new DirectoryInfo(dirPath);
                directory.Attributes = FileAttributes.Normal;
                FileInfo[] files = directory.GetFiles();
                foreach (FileInfo fi in files)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                DirectoryInfo[] subdirs = directory.GetDirectories();
                foreach (DirectoryInfo di in subdirs)
                {
                    RemoveDirectory(Path.Combine(dirPath, di.Name));
                }
                directory.Delete(true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string GetVersions(string end)
        {
            AssemblyName name = System.Reflection.AssemblyName.GetAssemblyName(end);
            return name.Version.ToString();
        }

        private string GetOldDest(string dest)
        {
            string str = dest;
            DirectoryInfo info = new DirectoryInfo(str.Trim(new char[] { '\\' }));
            return info.Parent.FullName + StringDecoder.Decode(1178160028);
        }

        private bool IgnoreFile(string fileName)
        {
            string name = Path.GetFileName(Manifest.FileLocation());
            if (name.ToLower(new System.Globalization.CultureInfo(StringDecoder2.Decode(1178160015))) == fileName.ToLower(new System.Globalization.CultureInfo(StringDecoder3.DecryptString(1178160000))))
            {
                return true;
            }
            return false;
        }

        private string GetApplicationFolder()
        {
            return System.IO.Directory.GetParent(System.IO.Path.GetDirectoryName(installation.ApplicationPath)).FullName;
        }

        #region Report Download Status

        private void ReportMessage(string message)
        {
            if (_messageLogged != null)
            {
                _messageLogged(message);
            }
        }

        private void ReportDownloadProgress(string message)
        {
            if (_downloadProgress != null)
            {
                _downloadProgress(message);
            }
        }

        private void ReportUpdateStatus(string currStat)
        {
            if (_stepChanged != null)
            {
                _stepChanged(currStat);
            }
        }
        #endregion
    }
}
