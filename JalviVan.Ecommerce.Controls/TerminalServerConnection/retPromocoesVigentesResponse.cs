namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "retPromocoesVigentesResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class retPromocoesVigentesResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public byte[] retPromocoesVigentesResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public retPromocoesVigentesResponse()
        {
        }

        public retPromocoesVigentesResponse(byte[] retPromocoesVigentesResult, string xRetTexto, int xRetNumero)
        {
            this.retPromocoesVigentesResult = retPromocoesVigentesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
