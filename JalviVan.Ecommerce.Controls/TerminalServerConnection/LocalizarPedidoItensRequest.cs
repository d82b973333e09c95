namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarPedidoItens", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarPedidoItensRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int xIdPedido;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xIndStatus;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public int xIndProc;

        public LocalizarPedidoItensRequest()
        {
        }

        public LocalizarPedidoItensRequest(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xIndStatus = xIndStatus;
            this.xIndProc = xIndProc;
        }
    }
}
