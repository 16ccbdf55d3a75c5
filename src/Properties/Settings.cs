using System.Configuration;

namespace UndoIt.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The scan period: 0 last week, 1 last 3 months, 2 last num_year_scan years, 3 the beginning of time.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int last_time
        {
            get { return (int)this["last_time"]; }
            set { this["last_time"] = value; }
        }

        /// <summary>
        /// 0 English, 1 French, 2 German, 3 Spanish, 4 Japanese.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int language
        {
            get { return (int)this["language"]; }
            set { this["language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int num_year_scan
        {
            get { return (int)this["num_year_scan"]; }
            set { this["num_year_scan"] = value; }
        }
    }
}
