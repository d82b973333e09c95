namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensCancelarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensCancelarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoItensCancelarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensCancelarResponse() {
        }
        
        public PedidoItensCancelarResponse(bool PedidoItensCancelarResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensCancelarResult = PedidoItensCancelarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
