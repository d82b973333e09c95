namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensCancelarParcialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensCancelarParcialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoItensCancelarParcialResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensCancelarParcialResponse() {
        }
        
        public PedidoItensCancelarParcialResponse(bool PedidoItensCancelarParcialResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensCancelarParcialResult = PedidoItensCancelarParcialResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
