/*
 * Keeps one user-scoped setting, lastRootFolder, whose default is an empty string, and exposes it
 * through the shared Default instance.
 */
namespace zensatia.Properties
{
    /// <summary>
    /// Ustawienia użytkownika programu (ostatnio wybrany folder z plikami).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that reads and writes from several threads are
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastRootFolder
        {
            get
            {
                return ((string)(this["lastRootFolder"]));
            }
            set
            {
                this["lastRootFolder"] = value;
            }
        }
    }
}
