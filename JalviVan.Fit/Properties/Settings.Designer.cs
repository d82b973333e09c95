namespace JalviVan.Fit.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservices.provider.example/consultas/movs.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string WpfApplication1_wsConsultaMov_movs {
            get {
                return ((string)(this["WpfApplication1_wsConsultaMov_movs"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservices.provider.example/consultas/tef.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string JalviVan_WPF_Fit_wsTelriZoTefs_tef {
            get {
                return ((string)(this["JalviVan_WPF_Fit_wsTelriZoTefs_tef"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservices.provider.example/consultas/movs.asmx")]
        public string JalviVan_WPF_wsConsultaMov_movs {
            get {
                return ((string)(this["JalviVan_WPF_wsConsultaMov_movs"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservices.provider.example/consultas/tef.asmx")]
        public string JalviVan_WPF_wsTelriZoTefs_tef {
            get {
                return ((string)(this["JalviVan_WPF_wsTelriZoTefs_tef"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioCargaBalancaFilizola {
            get {
                return ((string)(this["DiretorioCargaBalancaFilizola"]));
            }
            set {
                this["DiretorioCargaBalancaFilizola"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioCargaBalancaToledo {
            get {
                return ((string)(this["DiretorioCargaBalancaToledo"]));
            }
            set {
                this["DiretorioCargaBalancaToledo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ServidorSync {
            get {
                return ((bool)(this["ServidorSync"]));
            }
            set {
                this["ServidorSync"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IpServidorSync {
            get {
                return ((string)(this["IpServidorSync"]));
            }
            set {
                this["IpServidorSync"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NovaAtualizacao {
            get {
                return ((bool)(this["NovaAtualizacao"]));
            }
            set {
                this["NovaAtualizacao"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioCargaBalancaFilizolaSetor {
            get {
                return ((string)(this["DiretorioCargaBalancaFilizolaSetor"]));
            }
            set {
                this["DiretorioCargaBalancaFilizolaSetor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioBuscarPrecoTanca {
            get {
                return ((string)(this["DiretorioBuscarPrecoTanca"]));
            }
            set {
                this["DiretorioBuscarPrecoTanca"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost\\sqlexpress;Initial Catalog=dbjalvivan;Integrated Securi" +
            "ty=True")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string dbjalvivanConnectionString {
            get {
                return ((string)(this["dbjalvivanConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost\\SqlExpress;Initial Catalog=dbsaurus_cx22;Integrated Sec" +
            "urity=True")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string dbsaurus_cx22ConnectionString {
            get {
                return ((string)(this["dbsaurus_cx22ConnectionString"]));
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioCargaBalancaSweda {
            get {
                return ((string)(this["DiretorioCargaBalancaSweda"]));
            }
            set {
                this["DiretorioCargaBalancaSweda"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioCargaBalancaElgin {
            get {
                return ((string)(this["DiretorioCargaBalancaElgin"]));
            }
            set {
                this["DiretorioCargaBalancaElgin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiretorioBuscarPrecoGertec {
            get {
                return ((string)(this["DiretorioBuscarPrecoGertec"]));
            }
            set {
                this["DiretorioBuscarPrecoGertec"] = value;
            }
        }
    }
}
