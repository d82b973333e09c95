namespace TelriZo.TerminalServer.Classe.wsSyncService {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retNNfMovimentacaoAtual", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retNNfMovimentacaoAtualRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public retNNfMovimentacaoAtualRequest() {
        }
        
        public retNNfMovimentacaoAtualRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retNNfMovimentacaoAtualResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retNNfMovimentacaoAtualResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retNNfMovimentacaoAtualResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public retNNfMovimentacaoAtualResponse() {
        }
        
        public retNNfMovimentacaoAtualResponse(byte[] retNNfMovimentacaoAtualResult, int xRetNumero, string xRetTexto) {
            this.retNNfMovimentacaoAtualResult = retNNfMovimentacaoAtualResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retProdutoEstoque", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retProdutoEstoqueRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public retProdutoEstoqueRequest() {
        }
        
        public retProdutoEstoqueRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retProdutoEstoqueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retProdutoEstoqueResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retProdutoEstoqueResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public retProdutoEstoqueResponse() {
        }
        
        public retProdutoEstoqueResponse(byte[] retProdutoEstoqueResult, int xRetNumero, string xRetTexto) {
            this.retProdutoEstoqueResult = retProdutoEstoqueResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retCadastros", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retCadastrosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public retCadastrosRequest() {
        }
        
        public retCadastrosRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retCadastrosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retCadastrosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retCadastrosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public retCadastrosResponse() {
        }
        
        public retCadastrosResponse(byte[] retCadastrosResult, int xRetNumero, string xRetTexto) {
            this.retCadastrosResult = retCadastrosResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="envArqIntegracao", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class envArqIntegracaoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public envArqIntegracaoRequest() {
        }
        
        public envArqIntegracaoRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="envArqIntegracaoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class envArqIntegracaoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] envArqIntegracaoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public envArqIntegracaoResponse() {
        }
        
        public envArqIntegracaoResponse(byte[] envArqIntegracaoResult, int xRetNumero, string xRetTexto) {
            this.envArqIntegracaoResult = envArqIntegracaoResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evProcessarFidelidade", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evProcessarFidelidadeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public evProcessarFidelidadeRequest() {
        }
        
        public evProcessarFidelidadeRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evProcessarFidelidadeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evProcessarFidelidadeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evProcessarFidelidadeResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public evProcessarFidelidadeResponse() {
        }
        
        public evProcessarFidelidadeResponse(byte[] evProcessarFidelidadeResult, int xRetNumero, string xRetTexto) {
            this.evProcessarFidelidadeResult = evProcessarFidelidadeResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retFidelidadePendente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retFidelidadePendenteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public retFidelidadePendenteRequest() {
        }
        
        public retFidelidadePendenteRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retFidelidadePendenteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retFidelidadePendenteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retFidelidadePendenteResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public retFidelidadePendenteResponse() {
        }
        
        public retFidelidadePendenteResponse(byte[] retFidelidadePendenteResult, int xRetNumero, string xRetTexto) {
            this.retFidelidadePendenteResult = retFidelidadePendenteResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarPagamentoFinanceiro", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarPagamentoFinanceiroRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public evSalvarPagamentoFinanceiroRequest() {
        }
        
        public evSalvarPagamentoFinanceiroRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarPagamentoFinanceiroResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarPagamentoFinanceiroResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evSalvarPagamentoFinanceiroResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public evSalvarPagamentoFinanceiroResponse() {
        }
        
        public evSalvarPagamentoFinanceiroResponse(byte[] evSalvarPagamentoFinanceiroResult, int xRetNumero, string xRetTexto) {
            this.evSalvarPagamentoFinanceiroResult = evSalvarPagamentoFinanceiroResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evDeletarPagamentoFinanceiro", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evDeletarPagamentoFinanceiroRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public evDeletarPagamentoFinanceiroRequest() {
        }
        
        public evDeletarPagamentoFinanceiroRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evDeletarPagamentoFinanceiroResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evDeletarPagamentoFinanceiroResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evDeletarPagamentoFinanceiroResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public evDeletarPagamentoFinanceiroResponse() {
        }
        
        public evDeletarPagamentoFinanceiroResponse(byte[] evDeletarPagamentoFinanceiroResult, int xRetNumero, string xRetTexto) {
            this.evDeletarPagamentoFinanceiroResult = evDeletarPagamentoFinanceiroResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarRevisoesCaixa", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarRevisoesCaixaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public evSalvarRevisoesCaixaRequest() {
        }
        
        public evSalvarRevisoesCaixaRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarRevisoesCaixaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarRevisoesCaixaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evSalvarRevisoesCaixaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public evSalvarRevisoesCaixaResponse() {
        }
        
        public evSalvarRevisoesCaixaResponse(byte[] evSalvarRevisoesCaixaResult, int xRetNumero, string xRetTexto) {
            this.evSalvarRevisoesCaixaResult = evSalvarRevisoesCaixaResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarMovStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarMovStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public evSalvarMovStatusRequest() {
        }
        
        public evSalvarMovStatusRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evSalvarMovStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evSalvarMovStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evSalvarMovStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public evSalvarMovStatusResponse() {
        }
        
        public evSalvarMovStatusResponse(byte[] evSalvarMovStatusResult, int xRetNumero, string xRetTexto) {
            this.evSalvarMovStatusResult = evSalvarMovStatusResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retMovimentacoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retMovimentacoesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSenha;
        
        public retMovimentacoesRequest() {
        }
        
        public retMovimentacoesRequest(byte[] xBytesParametros, string xSenha) {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retMovimentacoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retMovimentacoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retMovimentacoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public retMovimentacoesResponse() {
        }
        
        public retMovimentacoesResponse(byte[] retMovimentacoesResult, int xRetNumero, string xRetTexto) {
            this.retMovimentacoesResult = retMovimentacoesResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
}
