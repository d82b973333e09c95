namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarAbertoPedidosResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarAbertoPedidosResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.Data.DataTable LocalizarAbertoPedidosResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public LocalizarAbertoPedidosResponse()
        {
        }

        public LocalizarAbertoPedidosResponse(System.Data.DataTable LocalizarAbertoPedidosResult, string xRetTexto, int xRetNumero)
        {
            this.LocalizarAbertoPedidosResult = LocalizarAbertoPedidosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
