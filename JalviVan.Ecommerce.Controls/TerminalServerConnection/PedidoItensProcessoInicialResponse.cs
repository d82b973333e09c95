namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensProcessoInicialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensProcessoInicialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoItensProcessoInicialResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensProcessoInicialResponse() {
        }
        
        public PedidoItensProcessoInicialResponse(bool PedidoItensProcessoInicialResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensProcessoInicialResult = PedidoItensProcessoInicialResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
