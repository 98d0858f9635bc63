using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using Microsoft.Win32;
using App.Core;
using App.Packaging;
using Compression;

namespace App.Configuration
{
    public class UpdateRequest {
        private StatusKind _Product;
        private string _Language;
        public UpdateRequest(StatusKind _Product) : this(_Product, StringTable.GetString(1178160005)) { }
        public UpdateRequest(StatusKind _Product, string _Language) {
            this._Product = _Product;
            this._Language  = _Language;
        }
        public StatusKind Product {
            get {
                return this._Product;
            }
            set {
                this._Product = value;
            }
        }
        public string Language {
            get {
                return this._Language;
            }
            set {
                this._Language = value;
            }
        }
    }

    public class UpdateInfo {
        private XmlDocument _Document;
        private string _SourceURI;
        private string _ReleaseNotes, _Build, _Version, _DownloadURI, _FileName, _Signature, _Hash, _RedirectURI, _Description;

        private UpdateInfo() { }

        public string Build {
            get {
                return this._Build;
            }
            set {
                this._Build = value;
            }
        }

        public string Version {
            get {
                return this._Version;
            }
            set {
                this._Version = value;
            }
        }

        public string DownloadUrl {
            get {
                return this._DownloadURI;
            }
            set {
                this._DownloadURI = value;
            }
        }

        public string ReleaseNotes {
            get {
                return this._ReleaseNotes;
            }
            set {
                this._ReleaseNotes = value;
            }
        }

        public string FileName {
            get {
                return this._FileName;
            }
            set {
                this._FileName = value;
            }
        }

        public string Signature {
            get {
                return this._Signature;
            }
            set {
                this._Signature = value;
            }
        }

        public string Description {
            get {
                return this._Description;
            }
            set {
                this._Description = value;
            }
        }

        public string Hash {
            get {
                return this._Hash;
            }
            set {
                this._Hash = value;
            }
        }

        private string GetRedirectUrl() {
            return this._RedirectURI;
        }

        private void SetRedirectUrl(string value) {
            this._RedirectURI = value;
        }

        /// <summary>
        /// Last modification time of the remote update file.
        /// </summary>
        public DateTime LastModified {
            get {
                return UpdateDownloader.GetRemoteLastModified(this._SourceURI);
            }
        }

        /// <summary>
        /// Gets an update object from the remote URI, following any redirects.
        /// </summary>
        /// <returns>The resulting update</returns>
        public static UpdateInfo Load(string url) {
            UpdateInfo _Document = new UpdateInfo();
            _Document.LoadFrom(url);
            for (UpdateInfo next; _Document.HasRedirect(); _Document = next) {
                next = new UpdateInfo();
                next.LoadFrom(_Document.GetRedirectUrl());
            }
            return _Document;
        }

        private void LoadFrom(string url) {
            this._SourceURI = url;
            System.Net.WebClient client = new WebClient();

            string content = string.Empty;
            using (Stream stream = client.OpenRead(url)) 
            {
                content = new StreamReader(stream).ReadToEnd();
            }

            this._Document = new XmlDocument();
            this._Document.XmlResolver = null;
            this._Document.LoadXml(content);

            XmlElement root = this._Document.DocumentElement;
            XmlElement platform = null;
            if (System.IntPtr.Size == 4) {
                platform = this._Document.DocumentElement.SelectSingleNode(StringTable.GetString(1178160031)) as XmlElement;
            }
            else if (System.IntPtr.Size == 8) {
                platform = this._Document.DocumentElement.SelectSingleNode(StringTable2.Lookup(1178160004)) as XmlElement;
            }

            XmlNodeList versions = this.GetNodes(StringTable.GetString(1178160030), platform, root);
            XmlNodeList downloadUrls = this.GetNodes(StringDecoder.Decode(1178160019), platform, root);
            XmlNodeList builds = this.GetNodes(StringTable3.GetString(1178160028), platform, root);
            XmlNodeList releaseNotes = this.GetNodes(StringTable2.Lookup(1178160027), platform, root);
            XmlNodeList fileNames = this.GetNodes(StringDecoder5.DecodeString(1178160001), platform, root);
            XmlNodeList signatures = this.GetNodes(StringDecoder2.Decode(1178160013), platform, root);
            XmlNodeList hashes = this.GetNodes(StringDecoder4.DecodeString(1178160016), platform, root);
            XmlNodeList redirects = this.GetNodes(StringDecoder3.DecryptString(1178160007), platform, root);
            XmlNodeList descriptions = this.GetNodes(StringLookup.StringTable.GetString(1178160021), platform, root);
            if (versions.Count > 0 && builds.Count > 0 || redirects.Count > 0) {
                this.Version = versions.Count > 0 ? versions[0].InnerText : string.Empty;
                this.DownloadUrl = downloadUrls.Count > 0 ? downloadUrls[0].InnerText : string.Empty;
                this.Build = builds.Count > 0 ? builds[0].InnerText : StringDecoder3.DecryptString(1178160006);
                this.ReleaseNotes = releaseNotes.Count > 0 ? releaseNotes[0].InnerText : string.Empty;
                this.FileName = fileNames.Count > 0 ? fileNames[0].InnerText : StringLookup.StringTable.GetString(1178160020);
                this.Signature = signatures.Count > 0 ? signatures[0].InnerText : null;
                this.Hash = hashes.Count > 0 ? hashes[0].InnerText : null;
                this.SetRedirectUrl(redirects.Count > 0 ? redirects[0].InnerText : null);
                this.Description = descriptions.Count > 0 ? descriptions[0].InnerText : null;
                return;
            }
            this.Version = string.Empty;
            this.Build = StringTable.GetString(1178160029);
            this.ReleaseNotes = string.Empty;
            this.FileName = StringDecoder.Decode(1178160018);
            this.Signature = null;
            this.Hash = null;
            this.SetRedirectUrl(null);
            this.Description = null;
        }

        /// <summary>
        /// Helper method to get generic values in case architecture does not match
        /// </summary>
        private XmlNodeList GetNodes(string name, XmlElement platform, XmlElement root) {
            if (platform != null) 
            {
				XmlNodeList list = platform.GetElementsByTagName(name);
				if (list != null && list.Count > 0) {
					return list;
				}
			}
            return root.GetElementsByTagName(name);
        }

        /// <summary>
        /// Compare class version to another version (usually current app).
        /// Used for updates.
        /// </summary>
        /// <param name="verCompare">Compare to this version.</param>
        /// <returns>true if release is newer than the version specified in <paramref name="verCompare"/></returns>
        public bool IsNewerThan(System.Version verCompare)
        {
            try
            {
                System.Version _Document = new System.Version(this.FileName);
                return _Document > verCompare;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Class has release notes
        /// </summary>
        public bool HasReleaseNotes
        {
            get { return this._ReleaseNotes != null && this._ReleaseNotes.Length > 0; }
        }

        private bool HasRedirect()
        {
            return this._RedirectURI != null && this._RedirectURI.Length > 0;
        }

        /// <summary>
        /// Class has a download URI
        /// </summary>
        internal bool HasDownloadUrl()
        {
            return this._DownloadURI != null && this._DownloadURI.Length > 0;
        }
    }

    /// <summary>
    /// Helper class for locating application file in the registry
    /// </summary>
    sealed internal class InstallLocator
    {
        public InstallLocator()
        { }

        /// <summary>
        /// Current version installed
        /// </summary>
        internal static Version GetInstalledVersion()
        {
            string filename = GetInstallPath();
            if (filename == null)
            {
                return null;
            }
            if (!File.Exists(filename))
            {
                return null;
            }
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(filename);
            return new Version(info.FileVersion);
        }
        /// <summary>
        /// Current application directory
        /// </summary>
        internal static string GetInstallDirectory()
        {
            string filename = GetInstallPath();
            if (filename != null)
            {
                return Path.GetDirectoryName(filename);
            }
            return null;
        }
        private static string GetInstallPath()
        {
            using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(StringDecoder2.Decode(1178160012)))
            {
                if (regkey != null)
                {
                    string retVal = regkey.GetValue(String.Empty) as string;
                    if (retVal != null)
                    {
                        return retVal;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Event object carrying the update request it was raised for.
    /// </summary>
    public class UpdateEventArgs : EventArgs {
        private UpdateRequest _Request;

        internal UpdateEventArgs(UpdateRequest _Request) {
            this._Request = _Request;
        }
        /// <summary>
        /// Get the source object
        /// </summary>
        public UpdateRequest Request {
            get {
                return this._Request;
            }
        }
    }

    sealed internal class UpdateChecker
    {
        public UpdateChecker()
        { }

        public CheckResult Check(string url, Version installed, Version current)
        {
            try
            {
                var document = UpdateInfo.Load(url);

                var d1 = document.IsCompatibleWith(installed) ? CheckStatus.Compatible : CheckStatus.Incompatible;
                bool d2 = document.IsNewerThan(current);
                return new CheckResult(d1, d2, document);
            }
            catch (Exception ex)
            {
                return new CheckResult(CheckStatus.Failed, ex.Message);
            }
        }
    }

    sealed internal class XmlAttributeReader
    {
        public XmlAttributeReader()
        { }

        internal static string ReadAttribute(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute create = node.Attributes[name];
            if (create != null)
            {
                return create.Value;
            }

            return defaultValue;
        }
    }

    /// <summary>
    /// Utility class
    /// </summary>
    sealed internal class UpdateDownloader
    {
        public UpdateDownloader()
        { }

        /// <summary>
        /// Download a file
        /// </summary>
        /// <param name="url">URI to File</param>
        /// <param name="localFile">Local Filename</param>
        /// <param name="progress">Callback notified with the file name.</param>
        public static void DownloadFile(string url, string localFile, ProgressCallback progress)
        {

            // Create the web request 
            HttpWebRequest create = (HttpWebRequest)WebRequest.Create(url);

            create.Headers.Add(StringDecoder5.DecodeString(1178160006));

            // Get the file only if we don't have it or its older than the
            // one on the server
            create.Credentials = CredentialCache.DefaultCredentials;
            if (File.Exists(localFile))
            {

                // Check date to not get unnecessary files
                create.IfModifiedSince = UpdateDownloader.GetFileTime(localFile);
            }

            // Create the web response

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)create.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                HttpWebResponse response2 = (HttpWebResponse)ex.Response;
                if (response2.StatusCode == HttpStatusCode.NotModified)
                {
                    ex.Response.Close();
                    return;
                }
                ex.Response.Close();
                throw;
            }

            // Create streams for reading file and write locally
            Stream input = null;
            try
            {
                input = response.GetResponseStream();
                if (progress != null) {
                    progress(Path.GetFileName(localFile));
                }

                UpdateDownloader.SaveStream(input, localFile);
                DateTime modified = Convert.ToDateTime(response.GetResponseHeader(StringDecoder5.DecodeString(1178160005)));
                File.SetLastWriteTime(localFile, modified);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

                // Be sure these resources gets closed
                if (input != null)
                {
                    input.Close();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Download a list of files
        /// </summary>
        /// <param name="url">URI to Update File</param>
        /// <param name="localDirectory">Local directory</param>
        /// <param name="progress">Callback notified with each file name.</param>
        /// <returns>Number of files processed</returns>
        public static int DownloadAll(string url, string localDirectory, ProgressCallback progress)
        {
            Acme.Update.Resource resource;
            int totalSize = 0;

            // Get list of current resources online
            SortedList onlineResources = UpdateDownloader.FetchResources(url, false);
            foreach (DictionaryEntry de in onlineResources)
            {
                resource = (Acme.Update.Resource)de.Value;

                // Start by verifying the local directory
                if (!Directory.Exists(localDirectory))
                {
                    Directory.CreateDirectory(localDirectory);
                }

                // Only single file or folder names are placed below the local directory
                if (!UpdateDownloader.IsPlainName(resource.GetName()))
                {
                    continue;
                }

                // Download individual files
                if (!resource.IsFolder())
                {
                    totalSize++;

                    // Verify if file exists
                    string localFilePath = localDirectory + resource.GetName();
                    if (!File.Exists(localFilePath))
                    {
                        UpdateDownloader.DownloadFile(resource.GetUri(), localFilePath, progress); // Download file, no exist
                    }
                    else if (resource.GetLastModified() > UpdateDownloader.GetFileTime(localFilePath))
                    {
                        UpdateDownloader.DownloadFile(resource.GetUri(), localFilePath, progress); // File is older
                    }
                }
                else
                {
                    string localFilePath = localDirectory + resource.GetName() + StringDecoder3.DecryptString(1178160057);
                    totalSize += UpdateDownloader.DownloadAll(resource.GetUri(), localFilePath, progress);
                }
            }

            return totalSize;
        }

        private static bool IsPlainName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.Trim('.').Length > 0
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Gets the list of remote resources below the given URI.
        /// </summary>
        /// <returns>Resources keyed by their URI</returns>
        public static SortedList FetchResources(string url, bool extended)
        {
            // Start by creating a session request
            HttpWebRequest create = (HttpWebRequest)WebRequest.Create(url);

            create.Headers.Add(StringTable2.Lookup(1178160025));

            // authenticate with windows identity
            create.Credentials = CredentialCache.DefaultCredentials;

            string content = StringTable.GetString(1178160019);

            // Set the parameters
            create.Method = StringDecoder3.DecryptString(1178160026);
            if (extended)
            {
                create.Headers.Add(StringLookup.StringTable.GetString(1178160105));
            }
            else
            {
                create.Headers.Add(StringDecoder2.Decode(1178160001));
            }
            create.ContentLength = content.Length;
            create.ContentType = StringDecoder2.Decode(1178160000);

            // Get the request stream.
            Stream output = create.GetRequestStream();

            // Write request to server
            output.Write(Encoding.ASCII.GetBytes(content), 0, Encoding.ASCII.GetBytes(content).Length);
            output.Close();

            // Receive response
            HttpWebResponse response;
            StreamReader reader;
            try
            {
                response = (HttpWebResponse)create.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
            }
            catch (WebException ex)
            {
                throw ex;
            }

            // Read the response chunk by chunk
            StringBuilder xmlResponse = new StringBuilder();
            char[] chunk = new char[1024];
            int readSoFar = 0;
            readSoFar = reader.Read(chunk, 0, 1024);

            // Keep on reading
            while (readSoFar > 0)
            {
                xmlResponse.Append(chunk, 0, readSoFar);
                readSoFar = reader.Read(chunk, 0, 1024);
            }

            // Close the stream
            reader.Close();

            // Parse the response
            XmlDocument parser = new XmlDocument();
            parser.XmlResolver = null;
            parser.LoadXml(xmlResponse.ToString());

            XmlNamespaceManager mgr = new XmlNamespaceManager(parser.NameTable);
            mgr.AddNamespace(StringTable.GetString(1178160018), StringLookup.StringTable.GetString(1178160104));

            // Get results
            XmlNodeList names = parser.SelectNodes(StringDecoder4.DecodeString(1178160020), mgr);
            XmlNodeList folders = parser.SelectNodes(StringTable2.Lookup(1178160031), mgr);
            XmlNodeList releaseDate = parser.SelectNodes(StringTable.GetString(1178160017), mgr);
            XmlNodeList remoteURI = parser.SelectNodes(StringDecoder4.DecodeString(1178160107), mgr);

            SortedList retVal = new SortedList();
            {
                Acme.Update.Resource release;
                for (int i = 0; i < names.Count; ++i)
                {
                    // Skip the entry that refers to the requested location itself
                    if (remoteURI[i].InnerText.ToLower(new CultureInfo(StringLookup.StringTable.GetString(1178160111))).TrimEnd('/') != url.ToLower(new CultureInfo(StringDecoder.Decode(1178160029))).TrimEnd('/'))
                    {
                        release = new Acme.Update.Resource();
                        release.SetName(names[i].InnerText);
                        release.SetIsFolder(Convert.ToBoolean(Convert.ToInt32(folders[i].InnerText)));
                        release.SetUri(remoteURI[i].InnerText);
                        release.SetLastModified(Convert.ToDateTime(releaseDate[i].InnerText));
                        retVal.Add(release.GetUri(), release);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the last modification time of a remote file
        /// </summary>
        public static DateTime GetRemoteLastModified(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = StringDecoder3.DecryptString(1178160025);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {

                // Be sure these resources gets closed
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
                throw;
            }
            DateTime modified = Convert.ToDateTime(response.GetResponseHeader(StringTable2.Lookup(1178160024)));
            return modified;
        }

        /// <summary>
        /// The actual file download mechanics
        /// </summary>
        /// <param name="content">Stream for remote file</param>
        /// <param name="localFilePath">Local file for storage</param>
        private static void SaveStream(Stream content, string localFilePath)
        {
            // Download file with a buffer of 4K
            byte[] bytes = new byte[4096];
            int n;
            Random ran = new Random();
            string left = System.Environment.GetEnvironmentVariable(StringDecoder2.Decode(1178160007)) + StringLookup.StringTable.GetString(1178160023);
            left += localFilePath.Remove(0, localFilePath.LastIndexOf(StringDecoder5.DecodeString(1178160004)) + 1);
            left = left + ran.Next(10000).ToString() + StringDecoder.Decode(1178160017);

            FileStream fs = File.Open(left, FileMode.Create, FileAccess.ReadWrite);
            n = content.Read(bytes, 0, 4096);
            while (n > 0)
            {
                fs.Write(bytes, 0, n);
                n = content.Read(bytes, 0, 4096);
            }
            fs.Close();

            // Delete file before transfer
            if (File.Exists(localFilePath))
            {
                File.Delete(localFilePath);
            }
            File.Move(left, localFilePath);
        }

        /// <summary>
        /// Utility method to get a local file's timestamp.
        /// </summary>
        /// <param name="localFilePath">Local filename</param>
        /// <returns>Timestamp of filename</returns>
        public static DateTime GetFileTime(string localFilePath)
        {
            FileInfo f2 = new FileInfo(localFilePath);
            return f2.LastWriteTime;
        }
    }
}
