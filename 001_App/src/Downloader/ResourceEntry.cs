using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Downloader
{
    /// <summary>
    /// Represents a key and value pair read from an embedded resource.
    /// </summary>
    public class ResourceEntry
    {
        private readonly string mKey;
        private readonly string mValue;
        private static ResourceEntry[] mEntries;

        private ResourceEntry(string key, string value)
        {
            mKey = key;
            mValue = value;
        }

        /// <summary>
        /// Gets the name of the embedded resource which holds the entries.
        /// </summary>
        private static string ResourceName
        {
            get { return App.Resources.StringTable2.GetString(2041806317); }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key
        {
            get { return mKey; }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public string Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets all entries, loading them on first use.
        /// </summary>
        public static ResourceEntry[] Entries
        {
            get
            {
                // The result is loaded once and cached, including an empty or partial result after
                // a failure, so a failed load is not retried.
                if (mEntries == null)
                {
                    mEntries = LoadEntries();
                }

                return mEntries;
            }
        }

        private static ResourceEntry[] LoadEntries()
        {
            List<ResourceEntry> entries = new List<ResourceEntry>();

            try
            {
                Type type = typeof(ResourceEntry);

                // A missing resource yields a null stream, which the reader constructor rejects.
                // The catch below then reports it.
                using (Stream stream = type.Assembly.GetManifestResourceStream(ResourceName))
                {
                    // Each line holds a key and a value, separated by a semicolon.
                    TextReader reader = new StreamReader(stream);
                    string line;

                    while ((line = reader.ReadLine()) != null)
                    {
                        // Only the first semicolon splits the line, so "a;b;c" gives key "a" and
                        // value "b;c". A line without a semicolon makes Substring throw, which
                        // ends the load with the entries read so far.
                        int separator = line.IndexOf(';');
                        entries.Add(new ResourceEntry(line.Substring(0, separator), line.Substring(separator + 1)));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(App.Resources.StringResolver.GetString(664850618), ResourceName, ex.Message, ex.StackTrace));
            }

            return entries.ToArray();
        }
    }
}
