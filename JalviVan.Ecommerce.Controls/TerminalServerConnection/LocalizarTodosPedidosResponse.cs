namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarTodosPedidosResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarTodosPedidosResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.Data.DataTable LocalizarTodosPedidosResult;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xRetTexto;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int xRetNumero;

        public LocalizarTodosPedidosResponse()
        {
        }

        public LocalizarTodosPedidosResponse(System.Data.DataTable LocalizarTodosPedidosResult, string xRetTexto, int xRetNumero)
        {
            this.LocalizarTodosPedidosResult = LocalizarTodosPedidosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
