namespace JalviVan.Fit.wsTerminalServer {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComanda", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoComandaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xPedidoComanda;
        
        public LocalizarPedidoComandaRequest() {
        }
        
        public LocalizarPedidoComandaRequest(string xUsuario, string xPedidoComanda) {
            this.xUsuario = xUsuario;
            this.xPedidoComanda = xPedidoComanda;
        }
    }
}
