namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarProdutoCategoriaResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarProdutoCategoriaResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.Data.DataTable LocalizarProdutoCategoriaResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public LocalizarProdutoCategoriaResponse()
        {
        }

        public LocalizarProdutoCategoriaResponse(System.Data.DataTable LocalizarProdutoCategoriaResult, string xRetTexto, int xRetNumero)
        {
            this.LocalizarProdutoCategoriaResult = LocalizarProdutoCategoriaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
