namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensProcesso", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensProcessoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public PedidoItensProcessoRequest() {
        }
        
        public PedidoItensProcessoRequest(string xUsuario, int xIdItem, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
            this.xIndProc = xIndProc;
        }
    }
}
