namespace ValroLin.Fit.Properties {
    
    
    /// <summary>
    /// Application settings: the TEF rows kept locally until they reach the database
    /// (dbvalrolin), the flag that upgrades settings once after an update, and the connection
    /// string of the TEF data context, and the address of the local PayTef agent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataTable dbvalrolin {
            get {
                return ((global::System.Data.DataTable)(this["dbvalrolin"]));
            }
            set {
                this["dbvalrolin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Nova_Atualizacao {
            get {
                return ((bool)(this["Nova_Atualizacao"]));
            }
            set {
                this["Nova_Atualizacao"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(localdb)\\MSSQLLocalDB;Initial Catalog=dbjalvivanfit;Integrated " +
            "Security=True;Connect Timeout=30;TrustServerCertificate=False")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string dbjalvivanfitConnectionString {
            get {
                return ((string)(this["dbjalvivanfitConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8097/")]
        public string UrlPayTef {
            get {
                return ((string)(this["UrlPayTef"]));
            }
        }
    }
}
