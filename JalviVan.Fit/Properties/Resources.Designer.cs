namespace JalviVan.Fit.Properties {
    
    
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // through a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retorna a instância de cache de ResourceManager usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalviVan.Fit.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.IO.UnmanagedMemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream botao {
            get {
                return ResourceManager.GetStream("botao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string crt {
            get {
                return ResourceManager.GetString("crt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_cofins {
            get {
                return ResourceManager.GetString("cst_cofins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_ibcbs {
            get {
                return ResourceManager.GetString("cst_ibcbs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_icms {
            get {
                return ResourceManager.GetString("cst_icms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_ipi {
            get {
                return ResourceManager.GetString("cst_ipi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_is {
            get {
                return ResourceManager.GetString("cst_is", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string cst_pis {
            get {
                return ResourceManager.GetString("cst_pis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.IO.UnmanagedMemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream erro {
            get {
                return ResourceManager.GetStream("erro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string iedest {
            get {
                return ResourceManager.GetString("iedest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string imposto_origem {
            get {
                return ResourceManager.GetString("imposto_origem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string modbc_icms {
            get {
                return ResourceManager.GetString("modbc_icms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string modbc_icmsst {
            get {
                return ResourceManager.GetString("modbc_icmsst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string motdes_icms {
            get {
                return ResourceManager.GetString("motdes_icms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string origem {
            get {
                return ResourceManager.GetString("origem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Ícone).
        /// </summary>
        public static System.Drawing.Icon PDV {
            get {
                object obj = ResourceManager.GetObject("PDV", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlcategoriaTerminalServer {
            get {
                return ResourceManager.GetString("sqlcategoriaTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlclientesTerminalServer {
            get {
                return ResourceManager.GetString("sqlclientesTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlconsultaTerminalServer {
            get {
                return ResourceManager.GetString("sqlconsultaTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlentregadores {
            get {
                return ResourceManager.GetString("sqlentregadores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlenviaTerminalServer {
            get {
                return ResourceManager.GetString("sqlenviaTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlprodutosestoqueTerminalServer {
            get {
                return ResourceManager.GetString("sqlprodutosestoqueTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlprodutosTerminalServer {
            get {
                return ResourceManager.GetString("sqlprodutosTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlsubcategoriaTerminalServer {
            get {
                return ResourceManager.GetString("sqlsubcategoriaTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string sqlusuariosTerminalServer {
            get {
                return ResourceManager.GetString("sqlusuariosTerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string TerminalServer {
            get {
                return ResourceManager.GetString("TerminalServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string uf {
            get {
                return ResourceManager.GetString("uf", resourceCulture);
            }
        }
    }
}
