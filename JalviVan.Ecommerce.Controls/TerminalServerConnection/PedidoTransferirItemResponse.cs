namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoTransferirItemResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoTransferirItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoTransferirItemResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoTransferirItemResponse() {
        }
        
        public PedidoTransferirItemResponse(int PedidoTransferirItemResult, string xRetTexto, int xRetNumero) {
            this.PedidoTransferirItemResult = PedidoTransferirItemResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
