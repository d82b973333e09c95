namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarProdutoCategoria", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarProdutoCategoriaRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xCategoria;

        public LocalizarProdutoCategoriaRequest()
        {
        }

        public LocalizarProdutoCategoriaRequest(string xUsuario, string xCategoria)
        {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
        }
    }
}
