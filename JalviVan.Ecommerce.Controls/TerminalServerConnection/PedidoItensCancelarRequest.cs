namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensCancelar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensCancelarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public PedidoItensCancelarRequest() {
        }
        
        public PedidoItensCancelarRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
}
