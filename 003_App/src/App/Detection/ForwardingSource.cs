using System;
using System.Collections.Generic;
using System.Xml;
using App.Core;

namespace App.Detection {

	internal sealed class ForwardingSource : ItemDescriptor {
        private readonly ItemDescriptor inner;
        internal ForwardingSource(ItemDescriptor inner) {
            this.inner = inner;
        }

        internal override string GetName() {
            return inner.GetName();
        }
        internal override string GetKey() {
            return inner.GetKey();
        }
        internal override bool IsEnabled() {
            return inner.IsEnabled();
        }
        internal override bool IsVisible() {
            return inner.IsVisible();
        }
        internal override bool IsExpandable() {
            return inner.IsExpandable();
        }

        internal override Version GetVersion()
        {
            return inner.GetVersion();
        }

        internal override string GetDescription() {
            return inner.GetDescription();
        }

        /// <summary>
        /// Get the current version installed
        /// </summary>
        internal override VersionKey GetKind() {
            try {
                string appID = ReadSetting(StringLookup.StringTable.GetString(1178160126));
                string programName = ReadSetting(StringDecoder.Decode(1178160096));
                string installDirectory = GetDescription();

                string file = System.IO.Path.Combine(System.IO.Path.Combine(installDirectory, appID), programName);
                if (System.IO.File.Exists(file)) {
                    System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                    return new VersionKey(new Version(version.FileVersion), appID);
                }
            } catch (Exception) { }
            return new VersionKey(new Version(0, 0), String.Empty);
        }

        /// <summary>
        /// Save current version
        /// </summary>
        /// <param name="version"></param>
        internal override void SetKind(VersionKey version)
        {
            WriteSetting(StringTable2.Lookup(1178160106), version.Name());
        }

        /// <summary>
        /// Get installed versions
        /// </summary>
        internal override VersionKey[] GetChildren()
        {
            List<VersionKey> retval = new List<VersionKey>();
            if (IsExpandable()) {
                string exe = ReadSetting(StringTable.GetString(1178160108));
                string installed = GetDescription();

                if (exe != null && installed != null) {
                    foreach (string directory in System.IO.Directory.GetDirectories(installed)) {
                        string file = System.IO.Path.Combine(directory, exe);
                        if (System.IO.File.Exists(file)) {
                            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                            retval.Add(new VersionKey(new Version(version.FileVersion), System.IO.Path.GetFileName(directory)));
                        }
                    }
                }
            }
            retval.Sort();
            return retval.ToArray();
        }

        internal override string GetIconKey()
        {
            return inner.GetIconKey();
        }

        private string ReadSetting(string path) {
            try {
                string file = System.IO.Path.Combine(GetDescription(), StringDecoder.Decode(1178160024));
                if (System.IO.File.Exists(file)) {
                    XmlDocument document = new XmlDocument();
                    document.Load(file);
                    XmlNode node = document.DocumentElement.SelectSingleNode(path);
                    if (node != null) {
                        return node.InnerText;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        private bool WriteSetting(string path, string value) {
            try {
                string file = System.IO.Path.Combine(GetDescription(), StringDecoder2.Decode(1178160017));
                if (System.IO.File.Exists(file)) {
                    XmlDocument document = new XmlDocument();
                    document.Load(file);
                    XmlNode node = document.DocumentElement.SelectSingleNode(path);
                    if (node != null) {
                        node.InnerText = value;
                        document.Save(file);
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

    }
}
