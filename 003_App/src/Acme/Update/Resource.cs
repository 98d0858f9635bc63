using System;

namespace Acme.Update
{
    /// <summary>
    /// A file or folder of a remote folder listing.
    /// </summary>
    internal sealed class Resource
    {
        private string name;
        private bool folder;
        private string uri;
        private DateTime lastModified;

        internal string GetName() { return name; }
        internal void SetName(string value) { name = value; }
        internal bool IsFolder() { return folder; }
        internal void SetIsFolder(bool value) { folder = value; }
        internal string GetUri() { return uri; }
        internal void SetUri(string value) { uri = value; }
        internal DateTime GetLastModified() { return lastModified; }
        internal void SetLastModified(DateTime value) { lastModified = value; }
    }
}
