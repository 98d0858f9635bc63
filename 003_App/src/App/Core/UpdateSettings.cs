using System;
using System.Configuration;

namespace App.Core
{
    /// <summary>
    /// The updater's own settings, kept between runs by the provider of <see cref="AppSettings"/>.
    /// </summary>
    public class UpdateSettings : ApplicationSettingsBase
    {
        private static UpdateSettings defaultInstance;

        /// <summary>
        /// Created on first use, so <see cref="SaveIfLoaded"/> saves only settings that were read.
        /// </summary>
        public static UpdateSettings Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    defaultInstance = new AppSettings();
                }
                return defaultInstance;
            }
        }

        public static void SaveIfLoaded()
        {
            if (defaultInstance != null)
            {
                defaultInstance.Save();
            }
        }

        /// <summary>
        /// Time of the last check, in ticks.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long LastUpdateCheck
        {
            get { return (long)this["LastUpdateCheck"]; }
            set { this["LastUpdateCheck"] = value; }
        }

        /// <summary>
        /// Days between two checks at start; 0 checks at every start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("7")]
        public int CheckFrequency
        {
            get { return (int)this["CheckFrequency"]; }
            set { this["CheckFrequency"] = value; }
        }
    }
}
