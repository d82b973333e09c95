namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarProdutoSubCategoria", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarProdutoSubCategoriaRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xCategoria;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string xSubCategoria;

        public LocalizarProdutoSubCategoriaRequest()
        {
        }

        public LocalizarProdutoSubCategoriaRequest(string xUsuario, string xCategoria, string xSubCategoria)
        {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubCategoria = xSubCategoria;
        }
    }
}
