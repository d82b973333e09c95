namespace JalviVan.Fit.Code.Integracoes.Yandeh.Enums
{
    //Fator de Cancelamento
    public enum EnumCancelationFlag
    {
        /// <summary>
        /// No explicit values: S is 0 and N is 1. If this is serialized by number, reordering the
        /// members swaps their meaning.
        /// </summary>
        S, N
    }

    // Operação a ser Realizada
    public enum EnumOperation
    {
        /// <summary>
        /// The order fixes the numbers (E is 0 and NULL is 5). Add new members at the end.
        /// </summary>
        E, //Entrada de Estoque
        S, //Saida de Estoque
        DE, //Devolução de Entrada
        DS, //Devolução de Saida
        N,
        NULL
    }

    //Produto Ativo ou Inativo
    public enum EnumProductStatus
    {
        /// <summary>
        /// A is 0, so an unset status reads as active.
        /// </summary>
        A, I
    }

    /// <summary>
    /// Tipo de Produto
    /// </summary>
    public enum EnumProductType
    {
        /// <summary>
        /// Members are numbered in declaration order, starting with Simple at 0.
        /// </summary>
        Simple, //Produto Simples
        Configurable, //Produto Configurável
        Grouped, //Produto Agrupado
        Virtual, //Produto Virtual
        Bundle, //Produto Kit
        Downloadable, //Produto para Download
    }

    /// <summary>
    /// Tipo
    /// </summary>
    public enum EnumTipo
    {
        /// <summary>
        /// Keep in declaration order: ECF is 0. EnumTp lists the same kinds in lower case and in a
        /// different order, so their numbers do not match.
        /// </summary>
        ECF,
        NFCE,
        SAT,
        NFE
    }
    //    J - Entrada;
    //P - Entrada por Invoice;
    //S - Saída por Invoice;
    //E – Conclusão da nota
    //D – Devolução – Atenção por enquanto isto somente tem em nota entrada e saída
    //T – Transferência
    //R – Recebimento
    //V – Venda
    //C - Cancelamento

    /// <summary>
    /// Operação
    /// </summary>
    public enum EnumTransactionType
    {
        // Devolução
        J, // Devolução (Venda de acordo com o estoque Yandeh)
        /// <summary>
        /// The letters are the transaction codes. Numerically J is 0 and C is 8, so insert nothing
        /// among them.
        /// </summary>
        P, // Devolução de Entrada Invoice (Venda com Devolução Invoice)

        // Venda
        S, // Venda Entrada de Estoque
        E, // Venda Saida de Estoque
        D, // Venda Devolução
        T, // Venda Transferência

        /// <summary>
        /// R and V have no note here. The list above the enum describes them as receipt and sale.
        /// </summary>
        R,
        V,

        //Cancelamento
        C  // Cancelamento
    }
}
