/*
 * Exposes two application-scoped connection strings through one shared synchronized instance. Each
 * getter reads its value by key from the settings store, and the default in the property's
 * attribute applies when configuration supplies none.
 */
namespace JalviVan.Fit.Classe.Properties {

    /// <summary>
    /// Connection strings used by the parameterless data contexts. Every caller in the program
    /// passes its own connection string; these are only the defaults.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the instance so that reads from several threads share one lock. It is
        /// built once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application scope leaves the value read-only at run time. The special-setting mark
        /// identifies it as a connection string.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost;Initial Catalog=dbjalvivanfit;Integrated Security=True")]
        public string dbjalvivanfitConnectionString4 {
            get {
                // The key must match the property name exactly, or the lookup fails.
                return ((string)(this["dbjalvivanfitConnectionString4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost;Initial Catalog=dbsaurus_recepcoes;Integrated Security=True")]
        public string dbsaurus_recepcoesConnectionString {
            get {
                return ((string)(this["dbsaurus_recepcoesConnectionString"]));
            }
        }
    }
}
