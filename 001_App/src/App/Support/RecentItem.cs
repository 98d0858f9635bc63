using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace App.Support
{
    /// <summary>
    /// An entry of a <see cref="RecentList{TItem}"/>: its key, and how it is kept in the registry,
    /// one value per slot.
    /// </summary>
    [ComVisible(false)]
    public abstract class RecentItem
    {
        /// <summary>
        /// Identifies the entry; pushing an entry with the same key moves it to the top.
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// Reads the entry of the slot. Returns false when the slot is empty.
        /// </summary>
        public abstract bool LoadEntry(RegistryKey key, int index);

        /// <summary>
        /// Writes the entry into the slot.
        /// </summary>
        public abstract void SaveEntry(RegistryKey key, int index);

        /// <summary>
        /// Empties the slot.
        /// </summary>
        public void ClearEntry(RegistryKey key, int index)
        {
            key.DeleteValue(GetValueName(index), false);
        }

        /// <summary>
        /// The name of a slot's registry value: its number.
        /// </summary>
        protected static string GetValueName(int index)
        {
            return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
