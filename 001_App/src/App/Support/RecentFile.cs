using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace App.Support
{
    /// <summary>
    /// A recently used file, known by its path.
    /// </summary>
    [ComVisible(false)]
    public class RecentFile : RecentItem
    {
        private string filePath;

        public RecentFile()
        {
        }

        public RecentFile(string filePath)
        {
            this.filePath = filePath;
        }

        public string FilePath
        {
            get { return filePath; }
        }

        public override string Key
        {
            get { return filePath; }
        }

        public override bool LoadEntry(RegistryKey key, int index)
        {
            filePath = key.GetValue(GetValueName(index)) as string;
            return !string.IsNullOrEmpty(filePath);
        }

        public override void SaveEntry(RegistryKey key, int index)
        {
            key.SetValue(GetValueName(index), filePath);
        }
    }
}
