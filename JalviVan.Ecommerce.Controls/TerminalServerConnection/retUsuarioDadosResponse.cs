namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "retUsuarioDadosResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class retUsuarioDadosResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public byte[] retUsuarioDadosResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public retUsuarioDadosResponse()
        {
        }

        public retUsuarioDadosResponse(byte[] retUsuarioDadosResult, string xRetTexto, int xRetNumero)
        {
            this.retUsuarioDadosResult = retUsuarioDadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
