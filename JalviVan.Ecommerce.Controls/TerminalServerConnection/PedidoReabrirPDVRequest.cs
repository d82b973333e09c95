namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoReabrirPDV", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoReabrirPDVRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoReabrirPDVRequest() {
        }
        
        public PedidoReabrirPDVRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
}
