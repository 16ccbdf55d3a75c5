/*
 * Keeps the panels' culture as a user-scoped setting, reached through the one Synchronized
 * instance in Default. Program overwrites it with its first argument.
 */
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
        /// The panels' culture: en-US, es-US, fr-FR, de-DE or ja-JP.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string language
        {
            get { return (string)this["language"]; }
            set { this["language"] = value; }
        }
    }
}
