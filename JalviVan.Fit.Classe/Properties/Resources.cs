namespace JalviVan.Fit.Classe.Properties {

    /// <summary>
    /// Default configuration models that clPDV hands to the database (config_atualizar*Pdv,
    /// config_limparDados). Each is an XML file embedded beside this class.
    /// </summary>
    internal static class Resources {

        internal static string configcaixapdv {
            get { return Ler("configcaixapdv.xml"); }
        }

        internal static string configlojapdv {
            get { return Ler("configlojapdv.xml"); }
        }

        internal static string modulospdv {
            get { return Ler("modulospdv.xml"); }
        }

        private static string Ler(string nome) {
            using (global::System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("JalviVan.Fit.Classe.Properties." + nome))
            using (global::System.IO.StreamReader r = new global::System.IO.StreamReader(s)) {
                return r.ReadToEnd();
            }
        }
    }
}
