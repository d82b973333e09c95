/*
 * Application-scoped settings that expose one connection string through a shared synchronized
 * instance.
 */
namespace JalviVan.Opcoes.Properties {

    /// <summary>
    /// Connection string of the parameterless dbZenlenexTerminalDataContext (catalog dbsaurus_sync).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the instance so reads from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application scope makes it read-only at run time; the value comes from the configuration
        /// file's connection strings, falling back to the default below.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost;Initial Catalog=dbsaurus_sync;Integrated Security=True")]
        public string dbsaurus_syncConnectionString {
            get {
                return ((string)(this["dbsaurus_syncConnectionString"]));
            }
        }
    }
}
