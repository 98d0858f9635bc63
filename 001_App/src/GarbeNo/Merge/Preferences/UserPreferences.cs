namespace GarbeNo.Merge.Preferences
{
    #region Using directives

    using System;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using System.IO;
    using System.Xml.Serialization;
    using App.Resources;
    using App.Support;

    #endregion
    /// <summary>
    /// This classing stores some global preferences
    /// You can access the instance by calling UserPreferences.Preferences
    /// </summary>
    public class UserPreferences
    {
        private static XmlSerializer serializerCache;
        private bool dirty = false;
        private bool registered = false;
        private bool neverRegister = false;
        Size appWindowSize = new Size(700, 620);
        Point appWindowLocation = new Point(0, 0);
        /// <summary>
        /// The default target directory is the temporary folder when no saved value exists.
        /// </summary>
        string targetDirectory = Path.GetTempPath();
        Size exprDialogSize = new Size(300, 100);
        bool drawFieldAlignment = true;
        bool snapToFields = true;

        /// <summary>
        /// 
        /// </summary>
        public UserPreferences()
        {
        }

        /// <summary>
        /// The static access and initial preferences object
        /// </summary>
        private static UserPreferences instance = new UserPreferences();

        /// <summary>
        /// Gets the User Preferences object instance
        /// </summary>
        public static UserPreferences Preferences
        {
            get
            {
                // Load may replace this instance. Callers must not cache it before Initialize
                // runs.
                return instance;
            }
        }

        /// <summary>
        /// Initialization method. Should be called before start using
        /// </summary>
        public static void Initialize()
        {
            // load preferences
            Load();
            // Ensure save on application close
            Application.ApplicationExit += new System.EventHandler(SavePreferences);
            // ensure save when idle
            Application.Idle += new System.EventHandler(SavePreferences);
        }

        /// <summary>
        /// Gets/sets the Application window size, build up from width and height
        /// </summary>
        public Size ApplicationWindowSize
        {
            get { return appWindowSize; }
            set { appWindowSize = value; SetDirty(); }
        }

        /// <summary>
        /// Gets/sets the Application window location, from left corner X and Y
        /// </summary>
        public Point ApplicationWindowLocation
        {
            get { return appWindowLocation; }
            set { appWindowLocation = value; SetDirty(); }
        }

        /// <summary>
        /// Gets/sets the Expression Dialog size, from width and height
        /// </summary>
        public Size ExpressionDialogSize
        {
            get { return exprDialogSize; }
            set { exprDialogSize = value; SetDirty(); }
        }

        /// <summary>
        /// Whether we are registered
        /// </summary>
        public bool Registered
        {
            get { return registered; }
            set { registered = value; SetDirty(); }
        }

        /// <summary>
        /// Never nag about registering the program
        /// </summary>
        public bool NeverRegister
        {
            get { return neverRegister; }
            set { neverRegister = value; SetDirty(); }
        }

        /// <summary>
        /// Whether to draw alignment lines when moving a field
        /// </summary>
        public bool DrawFieldAlignment
        {
            get { return drawFieldAlignment; }
            set { drawFieldAlignment = value; SetDirty(); }
        }

        /// <summary>
        /// Whether the controls snap to rectangles of fields when moving near
        /// </summary>
        public bool SnapToFields
        {
            get { return snapToFields; }
            set { snapToFields = value; SetDirty(); }
        }

        /// <summary>
        /// Marks the preferences as dirty, to be saved when idle
        /// </summary>
        private void SetDirty()
        {
            // Setters never write to disk. Changes persist at the next idle tick or at exit.
            dirty = true;
        }

        /// <summary>
        /// Save preferences to xml
        /// </summary>
        private void Save()
        {
            if (dirty)
            {
                // Save to disk
                string path = GetPath();
                // ensure directory exists
                string directoryName = Path.GetDirectoryName(path);
                // The settings folder may not exist yet on first run.
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                // FileMode.Create truncates the old file. If serialization throws, the file is
                // left partial and the dirty flag stays set.
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    // Use XmlSerializer to generate save data
                    XmlSerializer serializer = Serializer;
                    serializer.Serialize(stream, this);
                }
                // The flag is cleared only after a complete write, so a failed save is retried on
                // the next idle tick.
                dirty = false;
            }
        }

        /// <summary>
        /// Loads the preferences from file, and assigns the shared instance
        /// </summary>
        private static void Load()
        {
            string path = GetPath();
            if (File.Exists(path))
            {
                // A missing or unreadable file keeps the default instance. Errors are silently
                // ignored.
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = Serializer;
                        // XmlSerializer uses the public constructor and public properties, so the
                        // private fields are only restored through their setters.
                        UserPreferences pref = (UserPreferences)serializer.Deserialize(stream);
                        // Deserializing goes through the setters, which mark the new instance
                        // dirty, so it is written back at the first idle tick.
                        instance = pref;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gets a cached Xml Serializer
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if(serializerCache==null)
                {
                    // Building an XmlSerializer is costly, so a single instance is reused for both
                    // load and save.
                    serializerCache = new XmlSerializer(typeof(UserPreferences));
                }
                return serializerCache;
            }
        }

        /// <summary>
        /// Gets the path of the local user settings path
        /// </summary>
        /// <returns></returns>
        private static string GetPath()
        {
            // Get filename
            string filename = string.Format(StringTable2.GetString(2041806307), typeof(UserPreferences).Assembly.GetName().Name);
            // Portable?
            if (AppEnvironment.IsPortable())
            {
                return Path.Combine(AppEnvironment.GetPortableDataFolder(), filename);
            }
            else
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(Path.Combine(appData, StringTable3.GetString(664850604)), filename);
            }
        }

        /// <summary>
        /// Save preferences to disk when the program is closing or idle
        /// </summary>
        static void SavePreferences(object sender, EventArgs e)
        {
            // Runs on Idle and ApplicationExit. Exceptions from Save are not caught here.
            instance.Save();
        }

        /// <summary>
        /// Save now, when your nervous about not having them stored right now.
        /// </summary>
        public static void SaveNow()
        {
            if (instance != null)
            {
                instance.Save();
            }
        }

    }
}
