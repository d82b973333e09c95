namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubcategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xDescricao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xMarca;
        
        public LocalizarProdutoStrRequest() {
        }
        
        public LocalizarProdutoStrRequest(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xCodigo = xCodigo;
            this.xDescricao = xDescricao;
            this.xMarca = xMarca;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoStrResponse() {
        }
        
        public LocalizarProdutoStrResponse(string LocalizarProdutoStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoStrResult = LocalizarProdutoStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSetores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public LocalizarPedidoItensSetoresStrRequest() {
        }
        
        public LocalizarPedidoItensSetoresStrRequest(string xUsuario, string xSetores, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xSetores = xSetores;
            this.xIndProc = xIndProc;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensSetoresStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensSetoresStrResponse() {
        }
        
        public LocalizarPedidoItensSetoresStrResponse(string LocalizarPedidoItensSetoresStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensSetoresStrResult = LocalizarPedidoItensSetoresStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarOpcoesStrRequest() {
        }
        
        public LocalizarOpcoesStrRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarOpcoesStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarOpcoesStrResponse() {
        }
        
        public LocalizarOpcoesStrResponse(string LocalizarOpcoesStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarOpcoesStrResult = LocalizarOpcoesStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarPedidoItensOpcoesStrRequest() {
        }
        
        public LocalizarPedidoItensOpcoesStrRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensOpcoesStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensOpcoesStrResponse() {
        }
        
        public LocalizarPedidoItensOpcoesStrResponse(string LocalizarPedidoItensOpcoesStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensOpcoesStrResult = LocalizarPedidoItensOpcoesStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCodigo;
        
        public LocalizarProdutoEstoqueStrRequest() {
        }
        
        public LocalizarProdutoEstoqueStrRequest(string xUsuario, string xCodigo) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoEstoqueStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoEstoqueStrResponse() {
        }
        
        public LocalizarProdutoEstoqueStrResponse(string LocalizarProdutoEstoqueStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoEstoqueStrResult = LocalizarProdutoEstoqueStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xUsuarioTerm;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xSenha;
        
        public LocalizarUsuarioStrRequest() {
        }
        
        public LocalizarUsuarioStrRequest(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
            this.xUsuarioTerm = xUsuarioTerm;
            this.xNome = xNome;
            this.xSenha = xSenha;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarUsuarioStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUsuarioStrResponse() {
        }
        
        public LocalizarUsuarioStrResponse(string LocalizarUsuarioStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUsuarioStrResult = LocalizarUsuarioStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public ListaMesasStrRequest() {
        }
        
        public ListaMesasStrRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ListaMesasStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public ListaMesasStrResponse() {
        }
        
        public ListaMesasStrResponse(string ListaMesasStrResult, string xRetTexto, int xRetNumero) {
            this.ListaMesasStrResult = ListaMesasStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoEntregaDadosXml", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidoEntregaDadosXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xPedIdEntrega;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xPedIdReferencia;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xDocumento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int xIndStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int xTpEntrega;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int xTop;
        
        public retPedidoEntregaDadosXmlRequest() {
        }
        
        public retPedidoEntregaDadosXmlRequest(int xIdPedido, int xPedIdEntrega, string xPedIdReferencia, string xDocumento, string xNome, string xEndereco, string xData, int xIndStatus, int xTpEntrega, int xTop) {
            this.xIdPedido = xIdPedido;
            this.xPedIdEntrega = xPedIdEntrega;
            this.xPedIdReferencia = xPedIdReferencia;
            this.xDocumento = xDocumento;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xData = xData;
            this.xIndStatus = xIndStatus;
            this.xTpEntrega = xTpEntrega;
            this.xTop = xTop;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoEntregaDadosXmlResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidoEntregaDadosXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string retPedidoEntregaDadosXmlResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public retPedidoEntregaDadosXmlResponse() {
        }
        
        public retPedidoEntregaDadosXmlResponse(string retPedidoEntregaDadosXmlResult, string xRetTexto, int xRetNumero) {
            this.retPedidoEntregaDadosXmlResult = retPedidoEntregaDadosXmlResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatorioGestor", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatorioGestorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xDominio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSistema;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xTpRelatorio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xXMLFiltro;
        
        public GerarRelatorioGestorRequest() {
        }
        
        public GerarRelatorioGestorRequest(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro) {
            this.xDominio = xDominio;
            this.xSistema = xSistema;
            this.xTpRelatorio = xTpRelatorio;
            this.xXMLFiltro = xXMLFiltro;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatorioGestorResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatorioGestorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GerarRelatorioGestorResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public GerarRelatorioGestorResponse() {
        }
        
        public GerarRelatorioGestorResponse(string GerarRelatorioGestorResult, string xRetTexto, int xRetNumero) {
            this.GerarRelatorioGestorResult = GerarRelatorioGestorResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
