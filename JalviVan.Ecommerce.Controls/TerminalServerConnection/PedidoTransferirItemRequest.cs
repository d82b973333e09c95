namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoTransferirItem", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoTransferirItemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItemOrigem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xComandaDestino;
        
        public PedidoTransferirItemRequest() {
        }
        
        public PedidoTransferirItemRequest(string xUsuario, int xIdItemOrigem, string xComandaDestino) {
            this.xUsuario = xUsuario;
            this.xIdItemOrigem = xIdItemOrigem;
            this.xComandaDestino = xComandaDestino;
        }
    }
}
