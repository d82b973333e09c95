namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoLocalizarItem", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoLocalizarItemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodigo;
        
        public PedidoLocalizarItemRequest() {
        }
        
        public PedidoLocalizarItemRequest(string xUsuario, int xIdPedido, string xCodigo) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xCodigo = xCodigo;
        }
    }
}
