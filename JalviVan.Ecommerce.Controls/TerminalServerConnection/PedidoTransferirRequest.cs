namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoTransferir", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoTransferirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedidoOrigem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xComandaDestino;
        
        public PedidoTransferirRequest() {
        }
        
        public PedidoTransferirRequest(string xUsuario, int xIdPedidoOrigem, string xComandaDestino) {
            this.xUsuario = xUsuario;
            this.xIdPedidoOrigem = xIdPedidoOrigem;
            this.xComandaDestino = xComandaDestino;
        }
    }
}
