/*
 * WCF client proxy for the ISyncService contract, built on ClientBase, which creates and opens the
 * channel that every call goes through. Each operation other than the two status calls comes in
 * three forms: a hidden explicit interface method that passes a request message object to the
 * channel, a public wrapper that builds that request from a byte array and the xSenha string and
 * unpacks the response into a return value and out parameters, and a Task-returning method that
 * passes message objects through unchanged. The public wrapper always calls through the explicit
 * method, so both synchronous paths reach the same channel call. No state is shared beyond the
 * channel held by ClientBase, so a single instance serves every operation.
 */
namespace TelriZo.TerminalServer.Classe.wsSyncService {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SyncServiceClient : System.ServiceModel.ClientBase<ISyncService>, ISyncService {
        
        /// <summary>
        /// Relies on ClientBase to find the one client endpoint for this contract in the
        /// application configuration; if there is none, or more than one, construction throws
        /// rather than picking one.
        /// </summary>
        public SyncServiceClient() {
        }
        
        /// <summary>
        /// The name must match an endpoint element in the configuration; binding and address both
        /// come from that element.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Binding and behaviors still come from the named configuration element, but this string
        /// replaces its address, which lets one configuration serve several servers.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, but takes an already built EndpointAddress, for example one
        /// carrying identity information.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration file at all: the caller supplies the binding and address in code,
        /// so timeouts and message sizes must be set on that binding.
        /// </summary>
        public SyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Unlike the byte-array operations, this sends no request message and returns the int
        /// straight from the channel, with no xRetNumero or xRetTexto to read.
        /// </summary>
        public int RetornaStatusServico() {
            return base.Channel.RetornaStatusServico();
        }
        
        /// <summary>
        /// Shares the same service operation as the synchronous call; the Task completes with the
        /// same int, or faults with the exception the synchronous call would have thrown.
        /// </summary>
        public global::System.Threading.Tasks.Task<int> RetornaStatusServicoAsync() {
            return base.Channel.RetornaStatusServicoAsync();
        }
        
        /// <summary>
        /// A second, separate status operation with the same int-only shape as
        /// RetornaStatusServico; the two are distinct contract operations and are not aliases of
        /// each other.
        /// </summary>
        public int retStatusServico() {
            return base.Channel.retStatusServico();
        }
        
        public global::System.Threading.Tasks.Task<int> retStatusServicoAsync() {
            return base.Channel.retStatusServicoAsync();
        }
        
        /// <summary>
        /// Explicit interface implementation that takes the whole request message; it is reachable
        /// only through an ISyncService reference, and the public wrapper below depends on it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retNNfMovimentacaoAtual(TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtual(request);
        }
        
        /// <summary>
        /// Wraps the arguments in a request object, sends it, then copies the response's number and
        /// text into the out parameters and returns the result bytes, so callers never handle
        /// message types.
        /// </summary>
        public byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            // The cast is required because the public overload of the same name has a different
            // signature; calling by name without it would resolve to this wrapper again instead of
            // the explicit implementation.
            TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).retNNfMovimentacaoAtual(inValue);
            // The out values are assigned only after the call returns; if the channel throws, the
            // exception propagates and the caller never receives them.
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            // Returned exactly as the response carries it, so it may be null if the service sends
            // no result; the caller must check xRetNumero and xRetTexto itself.
            return retVal.retNNfMovimentacaoAtualResult;
        }
        
        /// <summary>
        /// The async form skips the unpacking step: the caller builds the request and reads
        /// xRetNumero, xRetTexto and the result field from the completed response.
        /// </summary>
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(TelriZo.TerminalServer.Classe.wsSyncService.retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtualAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retProdutoEstoque(TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueRequest request) {
            // Same forwarding as the other explicit implementations; only the request and response
            // message types differ.
            return base.Channel.retProdutoEstoque(request);
        }
        
        /// <summary>
        /// Follows the same build, send and unpack order as retNNfMovimentacaoAtual; the bytes come
        /// from the response's retProdutoEstoqueResult field.
        /// </summary>
        public byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            // Routed through the interface cast for the same overload reason as the other
            // wrappers.
            TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).retProdutoEstoque(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retProdutoEstoqueResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueResponse> retProdutoEstoqueAsync(TelriZo.TerminalServer.Classe.wsSyncService.retProdutoEstoqueRequest request) {
            // Returns the response message unchanged; no out values exist on this path.
            return base.Channel.retProdutoEstoqueAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retCadastros(TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosRequest request) {
            return base.Channel.retCadastros(request);
        }
        
        /// <summary>
        /// Same wrapper pattern; the result bytes are taken from retCadastrosResult after
        /// xRetNumero and xRetTexto have been copied out.
        /// </summary>
        public byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).retCadastros(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retCadastrosResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosResponse> retCadastrosAsync(TelriZo.TerminalServer.Classe.wsSyncService.retCadastrosRequest request) {
            // Request must be filled by the caller, including xBytesParametros and xSenha, since
            // no wrapper builds it here.
            return base.Channel.retCadastrosAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.envArqIntegracao(TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoRequest request) {
            return base.Channel.envArqIntegracao(request);
        }
        
        /// <summary>
        /// The same request shape of parameter bytes plus xSenha; the response's
        /// envArqIntegracaoResult becomes the return value.
        /// </summary>
        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).envArqIntegracao(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.envArqIntegracaoResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoResponse> envArqIntegracaoAsync(TelriZo.TerminalServer.Classe.wsSyncService.envArqIntegracaoRequest request) {
            // Passes the caller's request object to the channel as is; nothing is copied or
            // checked before sending.
            return base.Channel.envArqIntegracaoAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evProcessarFidelidade(TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeRequest request) {
            return base.Channel.evProcessarFidelidade(request);
        }
        
        /// <summary>
        /// Same wrapper pattern, returning evProcessarFidelidadeResult and filling the two out
        /// parameters from the same response.
        /// </summary>
        public byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).evProcessarFidelidade(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evProcessarFidelidadeResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(TelriZo.TerminalServer.Classe.wsSyncService.evProcessarFidelidadeRequest request) {
            // Message-level async counterpart of the wrapper above; any unpacking is left to the
            // caller.
            return base.Channel.evProcessarFidelidadeAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retFidelidadePendente(TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteRequest request) {
            return base.Channel.retFidelidadePendente(request);
        }
        
        /// <summary>
        /// Builds retFidelidadePendenteRequest and, after the call, returns
        /// retFidelidadePendenteResult along with the number and text.
        /// </summary>
        public byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).retFidelidadePendente(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retFidelidadePendenteResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteResponse> retFidelidadePendenteAsync(TelriZo.TerminalServer.Classe.wsSyncService.retFidelidadePendenteRequest request) {
            // As with the other async forms, the returned Task carries the full response rather
            // than the bare result bytes.
            return base.Channel.retFidelidadePendenteAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarPagamentoFinanceiro(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest request) {
            return base.Channel.evSalvarPagamentoFinanceiro(request);
        }
        
        /// <summary>
        /// Same wrapper pattern for evSalvarPagamentoFinanceiro; both inputs are placed on the
        /// request unchanged, with no checks.
        /// </summary>
        public byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).evSalvarPagamentoFinanceiro(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarPagamentoFinanceiroResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest request) {
            // Sends the caller's request directly; the completed Task's response holds all three
            // output values.
            return base.Channel.evSalvarPagamentoFinanceiroAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evDeletarPagamentoFinanceiro(TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest request) {
            return base.Channel.evDeletarPagamentoFinanceiro(request);
        }
        
        /// <summary>
        /// Same build, send and unpack sequence; the return value is
        /// evDeletarPagamentoFinanceiroResult.
        /// </summary>
        public byte[] evDeletarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).evDeletarPagamentoFinanceiro(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evDeletarPagamentoFinanceiroResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroResponse> evDeletarPagamentoFinanceiroAsync(TelriZo.TerminalServer.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest request) {
            // Async message form; callers needing the out-style values read them from the
            // response.
            return base.Channel.evDeletarPagamentoFinanceiroAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarRevisoesCaixa(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaRequest request) {
            return base.Channel.evSalvarRevisoesCaixa(request);
        }
        
        /// <summary>
        /// Wraps the parameter bytes and xSenha into evSalvarRevisoesCaixaRequest and returns
        /// evSalvarRevisoesCaixaResult.
        /// </summary>
        public byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).evSalvarRevisoesCaixa(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarRevisoesCaixaResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarRevisoesCaixaRequest request) {
            // Forwards the request object unchanged and returns the channel's Task.
            return base.Channel.evSalvarRevisoesCaixaAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarMovStatus(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusRequest request) {
            return base.Channel.evSalvarMovStatus(request);
        }
        
        /// <summary>
        /// Same wrapper pattern; the number and text are assigned before the result bytes are
        /// returned.
        /// </summary>
        public byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).evSalvarMovStatus(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarMovStatusResult;
        }
        
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusResponse> evSalvarMovStatusAsync(TelriZo.TerminalServer.Classe.wsSyncService.evSalvarMovStatusRequest request) {
            // Async form with no unpacking; behaves like the other Task-returning operations.
            return base.Channel.evSalvarMovStatusAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retMovimentacoes(TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoes(request);
        }
        
        /// <summary>
        /// Last wrapper, same sequence: build retMovimentacoesRequest, call through the interface
        /// cast, copy xRetNumero and xRetTexto, then return retMovimentacoesResult.
        /// </summary>
        public byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesRequest inValue = new TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesResponse retVal = ((TelriZo.TerminalServer.Classe.wsSyncService.ISyncService)(this)).retMovimentacoes(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retMovimentacoesResult;
        }
        
        /// <summary>
        /// Like every async method here, it returns the channel's Task directly, so exceptions
        /// arrive as a faulted Task rather than being thrown at the call site.
        /// </summary>
        public global::System.Threading.Tasks.Task<TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesResponse> retMovimentacoesAsync(TelriZo.TerminalServer.Classe.wsSyncService.retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoesAsync(request);
        }
    }
}
