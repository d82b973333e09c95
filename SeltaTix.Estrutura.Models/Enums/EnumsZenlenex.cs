using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace SeltaTix.Estrutura.Models.Enums
{
    #region Enums de Parametro
    /// <summary>
    /// Names of services used as parameters; the member name is the value passed.
    /// </summary>
    public enum ServiceName
    {
        /// <summary>
        /// Only one member, so its value is 0 and it is also the default of the enum.
        /// </summary>
        ZenlenexPedido
    }
    #endregion

    #region Enums para a Área de integração

    /// <summary>
    /// Enum com os tipos de status recebidos no pedido
    /// </summary>
    [DataContract]
    public enum StatusPedidoEnum
    {
        /// <summary>
        /// 0 - Status Inválido
        /// </summary>
        [Display(Name = "Invalido")]
        [EnumMember(Value = "0 - Invalido")]
        Invalido = 0,

        /// <summary>
        /// 1 - Pedido aguardando confirmação da Loja.
        /// </summary>
        [Display(Name = "Aguardando Confirmação")]
        [EnumMember(Value = "1 - Aguardando Confirmação")]
        AguardandoConfirmacao = 1,

        /// <summary>
        /// 2 - Pedido Confirmado.
        /// </summary>
        [Display(Name = "Confirmado")]
        [EnumMember(Value = "2 - Confirmado")]
        Confirmado = 2,

        /// <summary>
        /// 3 - Pedido Em preparo.
        /// </summary>
        [Display(Name = "Em Preparo")]
        [EnumMember(Value = "3 - Em Preparo")]
        EmPreparo = 3,

        /// <summary>
        /// 4 - Pedido Enviado para Entrega. 
        /// </summary>
        [Display(Name = "Enviado")]
        [EnumMember(Value = "4 - Enviado")]
        Enviado = 4,

        /// <summary>
        /// 5 - Pedido Entregue. 
        /// </summary>
        [Display(Name = "Finalizado ou Entregue")]
        [EnumMember(Value = "5 - Finalizado ou Entregue")]
        Finalizado = 5,

        /// <summary>
        /// 6 - Pedido Cancelado. 
        /// </summary>
        [Display(Name = "Cancelado")]
        [EnumMember(Value = "6 - Cancelado")]
        Cancelados = 6,

        /// <summary>
        /// 7 - Pedido Rejeitado pela Loja.
        /// </summary>
        [Display(Name = "Rejeitado")]
        [EnumMember(Value = "7 - Rejeitado")]
        Rejeitado = 7,

        /// <summary>
        /// 8 - Pedido reprovado na integração.
        /// </summary>
        [Display(Name = "Reprovado na Integração")]
        [EnumMember(Value = "8 - Reprovado na Integração")]
        ReprovadoIntegracao = 8,

        /// <summary>
        /// 9 - Pedido reprovado.
        /// </summary>
        [Display(Name = "Reprovado")]
        [EnumMember(Value = "9 - Reprovado")]
        ReprovadoPedido = 9,

        /// <summary>
        /// Filtro de consulta: todos os status.
        /// </summary>
        [Display(Name = "Todos")]
        Todos = 99,

        // Nomes pelos quais as telas e integrações chamam os mesmos status.
        Pendente = AguardandoConfirmacao,
        Novo = AguardandoConfirmacao,
        PedidoGerado = AguardandoConfirmacao,
        Recebido = Confirmado,
        Aceito = Confirmado,
        PedidoAceito = Confirmado,
        Em_Separacao = EmPreparo,
        Entregar = Enviado,
        Em_Entrega = Enviado,
        Entregue = Finalizado,
        Cancelado = Cancelados

    }

    /// <summary>
    /// Enum para o tipo do pedido recebido no pedido
    /// </summary>
    [DataContract]
    public enum TpPedidoEnum
    {
        /// <summary>
        /// 0 - Pedido para Entrega
        /// </summary>
        [Display(Name = "Entrega")]
        [EnumMember(Value = "0 - Pedido para Entregar")]
        Entrega = 0,

        /// <summary>
        /// 1 - Pedido para Retirar
        /// </summary>
        [Display(Name = "Retirar")]
        [EnumMember(Value = "1 - Pedido para Retirar")]
        Retirar = 1,

        /// <summary>
        ///  2 - Pedido para ser em Mesa (Pedido realizado pelo totem para ser atendido na Loja) 
        /// </summary>
        [Display(Name = "Mesa")]
        [EnumMember(Value = "2 - Pedido de Mesa")]
        Mesa = 2,

        // Nomes pelos quais as telas chamam os mesmos tipos.
        Delivery = Entrega,
        Retirada = Retirar,
        MesaComanda = Mesa,
    }

    /// <summary>
    ///  Representa se a entrega do pedido e efetuada pela loja ou pelo marketPlace
    /// </summary>
    [DataContract]
    public enum TpEntregaEnum
    {
        /// <summary>
        /// 0 - Entrega da Loja
        /// </summary>
        [Display(Name = "Loja")]
        [EnumMember(Value = "0 - Entrega da Loja")]
        Loja = 0,

        /// <summary>
        /// 1 - Entrega do MarketPlace
        /// </summary>
        [Display(Name = "MarketPlace")]
        [EnumMember(Value = "1 - Entrega do MarketPlace")]
        MarketPlace = 1,

        // Entrega feita pela própria loja.
        Propria = Loja,
        Entrega = Loja,
    }

    /// <summary>
    /// Nó <Dados>, ou seja, esta classe está referenciada nos pedidos com alterações.
    /// </summary>
    [DataContract]
    public enum DadosAlteracaoEnum
    {
        /// <summary>
        /// Dado Inválido na Requisição Rest/Web service não conhecido.
        /// </summary>
        [Display(Name = "Invalido")]
        [EnumMember(Value = "0 - Invalido")]
        Invalido = 0,

        /// <summary>
        ///  1 - Razão social presente no documento fiscal.
        /// </summary>
        [Display(Name = "Razão")]
        [EnumMember(Value = "1 - Razão")]
        Razao = 1,

        /// <summary>
        ///  2 - CPF presente no documento fiscal.
        /// </summary>
        [Display(Name = "Documento")]
        [EnumMember(Value = "2 - Documento")]
        Documento = 2,

        /// <summary>
        /// 3 - Quantidade de Sacolas usadas no processamento do pedido no CAS/BDA.
        /// </summary>
        [Display(Name = "Quantidade Sacolas Secas")]
        [EnumMember(Value = "3 - Quantidade Sacolas Secas")]
        qtdSacolasSecas = 3,

        /// <summary>
        ///  4 - Quantidade de Sacolas usadas no processamento do pedido no CAS/BDA.
        /// </summary>
        [Display(Name = "Quantidade Sacolas Molhadas")]
        [EnumMember(Value = "4 - Quantidade Sacolas Molhadas")]
        qtdSacolasMolhadas = 4,

        /// <summary>
        ///  5 - Nome do Operador.
        /// </summary>
        [Display(Name = "Nome do Operador")]
        [EnumMember(Value = "5 - Nome do Operador")]
        NomeOperador = 5,
        /// <summary>
        ///  6 - Valor Total.
        /// </summary>
        [Display(Name = "Valor Total")]
        [EnumMember(Value = "6 - Valor Total")]
        ValorTotal = 6,
    }

    /// <summary>
    /// Enum que representa os status do serviço do cliente/loja
    /// </summary>
    [DataContract]
    public enum TpStatusServicoLoja
    {
        /// <summary>
        /// 0 - Inválido
        /// </summary>
        [Display(Name = "0 - Invalido")]
        [EnumMember(Value = "0 - Invalido")]
        Interno = 0,

        /// <summary>
        /// 1 - Executando
        /// </summary>
        [Display(Name = "Executando")]
        [EnumMember(Value = "1 - Executando")]
        Executando = 1,

        /// <summary>
        /// 2 - Servico Parado
        /// </summary>
        [Display(Name = "Parado")]
        [EnumMember(Value = "2 - Parado")]
        Parado = 2,
    }

    /// <summary>
    /// Enum que representa o estatus de recebimento da loja
    /// </summary>
    [DataContract]
    public enum TpStatusLoja
    {
        /// <summary>
        /// 0 - Inválido
        /// </summary>
        [Display(Name = "0 - Invalido")]
        [EnumMember(Value = "0 - Invalido")]
        Invalido = 0,

        /// <summary>
        /// 1 - Loja aberta para recebimento
        /// </summary>
        [Display(Name = "Aberta")]
        [EnumMember(Value = "1 - Aberta")]
        Aberta = 1,

        /// <summary>
        /// 2 - Loja Fechada para recebimento
        /// </summary>
        [Display(Name = "Fechada")]
        [EnumMember(Value = "2 - Fechada")]
        Fechada = 2,

        /// <summary>
        /// 3 - Loja Paralizada para recebimento
        /// </summary>
        [Display(Name = "Paralisada")]
        [EnumMember(Value = "3 - Paralisada")]
        Paralisada = 3,
        /// <summary>
        /// 4 - Erro
        /// </summary>
        [Display(Name = "Erro")]
        [EnumMember(Value = "4 - Erro")]
        Erro = 4,

        // Status da loja não informado.
        NaoInformada = Invalido,
    }

    /// <summary>
    /// Enum que representa os estatus do processamento da sessão do membro
    /// </summary>
    [DataContract]
    public enum TpSituacaoProcessamento
    {
        /// <summary>
        /// 0 - Inválido
        /// </summary>
        [Display(Name = "Invalida")]
        [EnumMember(Value = "0 - Invalida")]
        Invalida = 0,
        /// <summary>
        /// 1 - Recebido pelo servico
        /// </summary>
        [Display(Name = "Recebido")]
        [EnumMember(Value = "1 - Recebido")]
        Recebido = 1,
        /// <summary>
        /// 2 - Notificado a loja ERP
        /// </summary>
        [Display(Name = "Notificado")]
        [EnumMember(Value = "2 - Notificado")]
        Notificado = 2,
        /// <summary>
        /// 3 - Processando no ERP
        /// </summary>
        [Display(Name = "Processando")]
        [EnumMember(Value = "3 - Processando")]
        Processando = 3,
        /// <summary>
        /// 4 - Finalizado
        /// </summary>
        [Display(Name = "Finalizado")]
        [EnumMember(Value = "4 - Finalizado")]
        Finalizado = 4,
        /// <summary>
        /// 5 - Cancelado
        /// </summary>
        [Display(Name = "Cancelado")]
        [EnumMember(Value = "5 - Cancelado")]
        Cancelado = 5
    }

    /// <summary>
    /// Enum que representa os estatus do processamento da sessão do membro
    /// </summary>
    [DataContract]
    public enum TpSituacaoProcessamentoPedido
    {
        /// <summary>
        /// 0 - Inválido
        /// </summary>
        [Display(Name = "Invalida")]
        [EnumMember(Value = "0 - Invalida")]
        Invalida = 0,
        /// <summary>
        /// 1 - Processando no ERP
        /// </summary>
        [Display(Name = "Processando")]
        [EnumMember(Value = "1 - Processando")]
        Processando = 1,
        /// <summary>
        /// 2 - Finalizado
        /// </summary>
        [Display(Name = "Finalizado")]
        [EnumMember(Value = "2 - Finalizado")]
        Finalizado = 2,
        /// <summary>
        /// 3 - Cancelado
        /// </summary>
        [Display(Name = "Cancelado")]
        [EnumMember(Value = "3 - Cancelado")]
        Cancelado = 3,
    }
    #endregion
}
