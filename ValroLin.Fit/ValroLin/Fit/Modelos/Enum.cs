namespace ValroLin.Fit.Modelos
{
    /// <summary>
    /// Zero is Aberta, so a transaction whose state was never set reads as open. The explicit
    /// numbers keep stored values stable if members are reordered.
    /// </summary>
    public enum StatusTransacao
    {
        Aberta = 0,
        Confirmada = 1,
        Estornada = 2,
        ConfirmacaoPendente = 3,
        EstornoPendente = 4,
        EstornoAberto = 5,
        ConfirmacaoEstornoPentende = 6,
        Ignorado = 7,
        // Names under which providers report the same states.
        Aguardando_Confirmacao = ConfirmacaoPendente,
        PagamentoRealizado = ConfirmacaoPendente,
        PagamentoConfirmado = Confirmada,
        CancelamentoRealizado = EstornoPendente,
        CancelamentoConfirmado = Estornada
    }

    /// <summary>
    /// Tipo de resposta de uma transação
    /// </summary>
    public enum TipoParametro
    {
        /// <summary>
        /// The explicit values keep the mapping fixed if members are added or reordered.
        /// </summary>
        Texto = 0,
        Menu = 1,
        SimNao = 2
    }

}
