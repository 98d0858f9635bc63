using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using App.Core;

namespace GarbeNo.Update
{
    /// <summary>
    /// The install state file next to the updater, saved after each step so an interrupted install
    /// resumes where it stopped.
    /// </summary>
    internal sealed class AppManifest
    {
        private readonly string fileLocation;
        private readonly UpdateState state = new UpdateState();

        private AppManifest(string fileLocation)
        {
            this.fileLocation = fileLocation;
        }

        /// <summary>
        /// Reads the state file; a missing file gives an idle state.
        /// </summary>
        internal static AppManifest Load(string path)
        {
            AppManifest manifest = new AppManifest(path);
            if (File.Exists(path))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                using (FileStream stream = File.OpenRead(path))
                {
                    document.Load(stream);
                }
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    manifest.state.Set(node.Name, node.InnerText);
                }
            }
            return manifest;
        }

        /// <summary>
        /// Writes the state file, making its folder when it is missing.
        /// </summary>
        internal void Save()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("manifest");
            document.AppendChild(root);
            foreach (KeyValuePair<string, string> value in state.Values())
            {
                root.AppendChild(document.CreateElement(value.Key)).InnerText = value.Value;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(fileLocation));
            document.Save(fileLocation);
        }

        internal string FileLocation()
        {
            return fileLocation;
        }

        internal UpdateState State()
        {
            return state;
        }
    }

    /// <summary>
    /// Values of an install in progress: each getter has a setter of the same name.
    /// </summary>
    internal sealed class UpdateState
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal UpdateStep State() { return (UpdateStep)Enum.Parse(typeof(UpdateStep), Get("step", "Idle")); }
        internal void State(UpdateStep value) { Set("step", value.ToString()); }
        internal int Retries() { return int.Parse(Get("retries", "0")); }
        internal void Retries(int value) { Set("retries", value.ToString()); }
        internal bool Complete() { return bool.Parse(Get("complete", "False")); }
        internal void Complete(bool value) { Set("complete", value.ToString()); }

        /// <summary>
        /// Folder the new version is prepared in.
        /// </summary>
        internal string Directory() { return Get("directory", null); }
        internal void Directory(string value) { Set("directory", value); }
        internal void TargetVersion(string value) { Set("version", value); }
        internal void Message(string value) { Set("message", value); }

        /// <summary>
        /// Download address of the new version: a folder (ending in '/') is mirrored, a file is an
        /// archive to unpack.
        /// </summary>
        internal void Secondary(string value) { Set("source", value); }
        internal string SourceUrl() { return Get("source", null); }

        internal string BootstrapFolder()
        {
            string url = SourceUrl();
            return url != null && !url.EndsWith("/") ? url : null;
        }

        /// <summary>
        /// The prepared folder, removed once installed.
        /// </summary>
        internal string Primary() { return Directory(); }

        internal IEnumerable<KeyValuePair<string, string>> Values()
        {
            return values;
        }

        internal void Set(string name, string value)
        {
            if (value == null)
            {
                values.Remove(name);
            }
            else
            {
                values[name] = value;
            }
        }

        private string Get(string name, string fallback)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : fallback;
        }
    }
}
