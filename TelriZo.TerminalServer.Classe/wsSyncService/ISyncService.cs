#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.wsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsSyncService.ISyncService")]
    public interface ISyncService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        int RetornaStatusServico();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        System.Threading.Tasks.Task<int> RetornaStatusServicoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        int retStatusServico();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        System.Threading.Tasks.Task<int> retStatusServicoAsync();
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        retNNfMovimentacaoAtualResponse retNNfMovimentacaoAtual(retNNfMovimentacaoAtualRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        System.Threading.Tasks.Task<retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(retNNfMovimentacaoAtualRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        retProdutoEstoqueResponse retProdutoEstoque(retProdutoEstoqueRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        System.Threading.Tasks.Task<retProdutoEstoqueResponse> retProdutoEstoqueAsync(retProdutoEstoqueRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
		retCadastrosResponse retCadastros(retCadastrosRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
        System.Threading.Tasks.Task<retCadastrosResponse> retCadastrosAsync(retCadastrosRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        envArqIntegracaoResponse envArqIntegracao(envArqIntegracaoRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        System.Threading.Tasks.Task<envArqIntegracaoResponse> envArqIntegracaoAsync(envArqIntegracaoRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        evProcessarFidelidadeResponse evProcessarFidelidade(evProcessarFidelidadeRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        System.Threading.Tasks.Task<evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(evProcessarFidelidadeRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        retFidelidadePendenteResponse retFidelidadePendente(retFidelidadePendenteRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        System.Threading.Tasks.Task<retFidelidadePendenteResponse> retFidelidadePendenteAsync(retFidelidadePendenteRequest request);
        
		
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        evSalvarPagamentoFinanceiroResponse evSalvarPagamentoFinanceiro(evSalvarPagamentoFinanceiroRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        System.Threading.Tasks.Task<evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(evSalvarPagamentoFinanceiroRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        evDeletarPagamentoFinanceiroResponse evDeletarPagamentoFinanceiro(evDeletarPagamentoFinanceiroRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        System.Threading.Tasks.Task<evDeletarPagamentoFinanceiroResponse> evDeletarPagamentoFinanceiroAsync(evDeletarPagamentoFinanceiroRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        evSalvarRevisoesCaixaResponse evSalvarRevisoesCaixa(evSalvarRevisoesCaixaRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        System.Threading.Tasks.Task<evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(evSalvarRevisoesCaixaRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        evSalvarMovStatusResponse evSalvarMovStatus(evSalvarMovStatusRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        System.Threading.Tasks.Task<evSalvarMovStatusResponse> evSalvarMovStatusAsync(evSalvarMovStatusRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        retMovimentacoesResponse retMovimentacoes(retMovimentacoesRequest request);
        
        // CODEGEN: Generating message contract since the return is an array type
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        System.Threading.Tasks.Task<retMovimentacoesResponse> retMovimentacoesAsync(retMovimentacoesRequest request);

    }
}

#pragma warning restore 1591
