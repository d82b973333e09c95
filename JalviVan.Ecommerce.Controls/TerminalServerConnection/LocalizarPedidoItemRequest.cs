namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarPedidoItem", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarPedidoItemRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int xIdItem;

        public LocalizarPedidoItemRequest()
        {
        }

        public LocalizarPedidoItemRequest(string xUsuario, int xIdItem)
        {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
}
