namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarPedidoItemResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarPedidoItemResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.Data.DataTable LocalizarPedidoItemResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public LocalizarPedidoItemResponse()
        {
        }

        public LocalizarPedidoItemResponse(System.Data.DataTable LocalizarPedidoItemResult, string xRetTexto, int xRetNumero)
        {
            this.LocalizarPedidoItemResult = LocalizarPedidoItemResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
