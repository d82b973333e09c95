namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "retPedidoEntregaDadosResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class retPedidoEntregaDadosResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public byte[] retPedidoEntregaDadosResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public retPedidoEntregaDadosResponse()
        {
        }

        public retPedidoEntregaDadosResponse(byte[] retPedidoEntregaDadosResult, string xRetTexto, int xRetNumero)
        {
            this.retPedidoEntregaDadosResult = retPedidoEntregaDadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
