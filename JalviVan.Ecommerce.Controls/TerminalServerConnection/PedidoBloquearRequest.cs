namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoBloquear", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoBloquearRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoBloquearRequest() {
        }
        
        public PedidoBloquearRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
}
