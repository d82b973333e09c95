namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    using System.CodeDom.Compiler;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoTransferirItemV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoTransferirItemV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItemOrigem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public decimal xQtde;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xComandaDestino;
        
        public PedidoTransferirItemV2Request() {
        }
        
        public PedidoTransferirItemV2Request(string xUsuario, int xIdItemOrigem, decimal xQtde, string xComandaDestino) {
            this.xUsuario = xUsuario;
            this.xIdItemOrigem = xIdItemOrigem;
            this.xQtde = xQtde;
            this.xComandaDestino = xComandaDestino;
        }
    }
}
