namespace JalviVan.Fit.Classe.wsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsSyncService.ISyncService")]
    public interface ISyncService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        int RetornaStatusServico();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        System.Threading.Tasks.Task<int> RetornaStatusServicoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        int retStatusServico();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        System.Threading.Tasks.Task<int> retStatusServicoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        JalviVan.Fit.Classe.wsSyncService.retNNfMovimentacaoAtualResponse retNNfMovimentacaoAtual(JalviVan.Fit.Classe.wsSyncService.retNNfMovimentacaoAtualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(JalviVan.Fit.Classe.wsSyncService.retNNfMovimentacaoAtualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        JalviVan.Fit.Classe.wsSyncService.retProdutoEstoqueResponse retProdutoEstoque(JalviVan.Fit.Classe.wsSyncService.retProdutoEstoqueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.retProdutoEstoqueResponse> retProdutoEstoqueAsync(JalviVan.Fit.Classe.wsSyncService.retProdutoEstoqueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
        JalviVan.Fit.Classe.wsSyncService.retCadastrosResponse retCadastros(JalviVan.Fit.Classe.wsSyncService.retCadastrosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.retCadastrosResponse> retCadastrosAsync(JalviVan.Fit.Classe.wsSyncService.retCadastrosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        JalviVan.Fit.Classe.wsSyncService.envArqIntegracaoResponse envArqIntegracao(JalviVan.Fit.Classe.wsSyncService.envArqIntegracaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.envArqIntegracaoResponse> envArqIntegracaoAsync(JalviVan.Fit.Classe.wsSyncService.envArqIntegracaoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        JalviVan.Fit.Classe.wsSyncService.evProcessarFidelidadeResponse evProcessarFidelidade(JalviVan.Fit.Classe.wsSyncService.evProcessarFidelidadeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(JalviVan.Fit.Classe.wsSyncService.evProcessarFidelidadeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        JalviVan.Fit.Classe.wsSyncService.retFidelidadePendenteResponse retFidelidadePendente(JalviVan.Fit.Classe.wsSyncService.retFidelidadePendenteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.retFidelidadePendenteResponse> retFidelidadePendenteAsync(JalviVan.Fit.Classe.wsSyncService.retFidelidadePendenteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        JalviVan.Fit.Classe.wsSyncService.evSalvarPagamentoFinanceiroResponse evSalvarPagamentoFinanceiro(JalviVan.Fit.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(JalviVan.Fit.Classe.wsSyncService.evSalvarPagamentoFinanceiroRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        JalviVan.Fit.Classe.wsSyncService.evDeletarPagamentoFinanceiroResponse evDeletarPagamentoFinanceiro(JalviVan.Fit.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.evDeletarPagamentoFinanceiroResponse> evDeletarPagamentoFinanceiroAsync(JalviVan.Fit.Classe.wsSyncService.evDeletarPagamentoFinanceiroRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        JalviVan.Fit.Classe.wsSyncService.evSalvarRevisoesCaixaResponse evSalvarRevisoesCaixa(JalviVan.Fit.Classe.wsSyncService.evSalvarRevisoesCaixaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(JalviVan.Fit.Classe.wsSyncService.evSalvarRevisoesCaixaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        JalviVan.Fit.Classe.wsSyncService.evSalvarMovStatusResponse evSalvarMovStatus(JalviVan.Fit.Classe.wsSyncService.evSalvarMovStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.evSalvarMovStatusResponse> evSalvarMovStatusAsync(JalviVan.Fit.Classe.wsSyncService.evSalvarMovStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        JalviVan.Fit.Classe.wsSyncService.retMovimentacoesResponse retMovimentacoes(JalviVan.Fit.Classe.wsSyncService.retMovimentacoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        System.Threading.Tasks.Task<JalviVan.Fit.Classe.wsSyncService.retMovimentacoesResponse> retMovimentacoesAsync(JalviVan.Fit.Classe.wsSyncService.retMovimentacoesRequest request);
    }

}
