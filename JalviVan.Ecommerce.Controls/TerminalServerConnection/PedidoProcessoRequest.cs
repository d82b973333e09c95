namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoProcesso", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoProcessoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xNroPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public PedidoProcessoRequest() {
        }
        
        public PedidoProcessoRequest(string xUsuario, int xNroPedido, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xNroPedido = xNroPedido;
            this.xIndProc = xIndProc;
        }
    }
}
