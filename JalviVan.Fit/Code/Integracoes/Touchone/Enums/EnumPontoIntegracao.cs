/*
 * Enums for counter and hall use, waste, cancellation reasons, order types, payment situations,
 * product types and order situation and status. Most members carry two texts: an EnumMember value
 * of the form "number - name", whose number always repeats the member's own numeric value, and a
 * DataAnnotations Display name for labels. Only TipoPedidoEnum and TipoPedidoPagamentoSituacaoEnum
 * are marked [DataContract].
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Enums
{
    /// <summary>
    /// Starts at 1, like TipoStatusSalaoEnum, so an unset field holding 0 matches no named member.
    /// </summary>
    public enum TipoBalcaoSalaoEnum
    {
        Utiliza = 1,
        NaoUtiliza = 2
    }

    public enum TipoDesperdicioEnum
    {
        /// <summary>
        /// Zero is a named member here, so an unset value reads as NaoSeAplica.
        /// </summary>
        [EnumMember(Value = "0 - Não se aplica")]
        [Display(Name = "Não se aplica")]
        NaoSeAplica = 0,

        [EnumMember(Value = "1 - Não produzido")]
        [Display(Name = "Não produzido")]
        NaoProduzido = 1,

        [EnumMember(Value = "2 - Produzido")]
        [Display(Name = "Produzido")]
        Produzido = 2,

        [EnumMember(Value = "3 - Consumido")]
        [Display(Name = "Consumido")]
        Consumido = 3
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a defined cancellation reason.
    /// </summary>
    public enum TipoMotivoCancelamentoEnum
    {
        [EnumMember(Value = "1 - Disponivel")]
        [Display(Name = "Disponivel")]
        Disponivel = 1,

        [EnumMember(Value = "2 - Indisponivel")]
        [Display(Name = "Indispovivel")]
        Indisponivel = 2,

        [EnumMember(Value = "3 - Desistencia")]
        [Display(Name = "Desistencia")]
        Desistencia = 3,

        [EnumMember(Value = "4 - Trocado")]
        [Display(Name = "Trocado")]
        Trocado = 4
    }

    /// <summary>
    /// With [DataContract] on the enum, DataContractSerializer includes only members carrying
    /// [EnumMember] and writes each one's Value, so Entrega goes out as "0 - Pedido para Entregar"
    /// rather than as 0 or as its name.
    /// </summary>
    [DataContract()]
    public enum TipoPedidoEnum
    {
        [EnumMember(Value = "0 - Pedido para Entregar")]
        [Display(Name = "Entrega")]
        Entrega = 0,

        [EnumMember(Value = "1 - Pedido para Retirar")]
        [Display(Name = "Retirar")]
        Retirar = 1,

        [EnumMember(Value = "2 - Pedido Local")]
        [Display(Name = "Local")]
        Local = 2
    }

    /// <summary>
    /// Also a data contract, so Adiantado is written as "3 - Adiantado" and editing that text
    /// changes the serialized form.
    /// </summary>
    [DataContract()]
    public enum TipoPedidoPagamentoSituacaoEnum
    {
        [EnumMember(Value = "1 - Aprovado")]
        [Display(Name = "Aprovado")]
        Aprovado = 1,

        [EnumMember(Value = "2 - Cancelado")]
        [Display(Name = "Cancelado")]
        Cancelado = 2,

        [EnumMember(Value = "3 - Adiantado")]
        [Display(Name = "Adiantado")]
        Adiantado = 3
    }

    /// <summary>
    /// Same names and numbers 0 to 5 as TpMovimentacao, so a cast between the two keeps each
    /// member's meaning.
    /// </summary>
    public enum TipoProdutoEnum
    {
        [EnumMember(Value = "0 - Produto")]
        [Display(Name = "Produto")]
        Produto = 0,

        [EnumMember(Value = "1 - Produto com sub item")]
        [Display(Name = "Produto com sub item")]
        ProdutoComSubItem = 1,

        [EnumMember(Value = "2 - Combo")]
        [Display(Name = "Combo")]
        Combo = 2,

        [EnumMember(Value = "3 - Insumo")]
        [Display(Name = "Insumo")]
        Insumo = 3,

        [EnumMember(Value = "4 - Opcional")]
        [Display(Name = "Opcional")]
        Opcional = 4,

        [EnumMember(Value = "5 - Adicional")]
        [Display(Name = "Adicional")]
        Adicional = 5
    }

    /// <summary>
    /// Kept apart from TipoStatusPedidoEnum below: both have Finalizado, a cancelled member and
    /// Importado, but at 3, 4 and 5 here against 5, 6 and 8 there, so converting between them needs
    /// a name match or a mapping, not a cast.
    /// </summary>
    public enum TipoSituacaoPedidoEnum
    {
        [EnumMember(Value = "1 - Aberto")]
        [Display(Name = "Aberto")]
        Aberto = 1,

        [EnumMember(Value = "2 - Bloqueado")]
        [Display(Name = "Bloqueado")]
        Bloqueado = 2,

        [EnumMember(Value = "3 - Finalizado")]
        [Display(Name = "Finalizado")]
        Finalizado = 3,

        [EnumMember(Value = "4 - Cancelado")]
        [Display(Name = "Cancelado")]
        Cancelado = 4,

        [EnumMember(Value = "5 - Importado")]
        [Display(Name = "Importado")]
        Importado = 5,

        [EnumMember(Value = "6 - Fechamento Parcial")]
        [Display(Name = "Fechamento Parcial")]
        FechamentoParcial = 6
    }

    public enum TipoStatusPedidoEnum
    {
        [EnumMember(Value = "1 - Aguardando Confirmação")]
        [Display(Name = "Aguardando Confirmação")]
        AguardandoConfirmacao = 1,

        [EnumMember(Value = "2 - Confirmado")]
        [Display(Name = "Confirmado")]
        Confirmado = 2,

        [EnumMember(Value = "3 - Em Preparo")]
        [Display(Name = "Em Preparo")]
        EmPreparo = 3,

        [EnumMember(Value = "4 - Enviado")]
        [Display(Name = "Enviado")]
        Enviado = 4,

        [EnumMember(Value = "5 - Finalizado ou Entregue")]
        [Display(Name = "Finalizado ou Entregue")]
        Finalizado = 5,

        [EnumMember(Value = "6 - Cancelado")]
        [Display(Name = "Cancelado")]
        Cancelados = 6,

        /// <summary>
        /// The EnumMember text "7 - EmFechamento" has no space while the Display name "Em
        /// Fechamento" has one, so a match against one text does not match the other.
        /// </summary>
        [EnumMember(Value = "7 - EmFechamento")]
        [Display(Name = "Em Fechamento")]
        EmFechamento = 7,

        [EnumMember(Value = "8 - Importado")]
        [Display(Name = "Importado")]
        Importado = 8
    }

    public enum TipoStatusSalaoEnum
    {
        Ativo = 1,
        Inativo = 2
    }
}
