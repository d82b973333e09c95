using Touchone.Shared.ImpressaoSetor;
namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        /// <summary>
        /// Values are implicit from PedidoSalvar = 0 upward, so each member's number is its
        /// position in this list. Inserting, removing or reordering a member shifts the number of
        /// every member after it, and any log entry already stored as an int would then read back
        /// as a different event. Add new members only at the end. The Importancia attribute rates
        /// each event with IndImportancia. Across these members it runs from 1 for TrataDados up to
        /// 10 for cancellations, transfers, service and couvert changes and the Processo events.
        /// Destructive or money-affecting actions (cancel, transfer, AlterarServico,
        /// AlterarCouvert) get 10, while plain saves get 3. Changing a member's rating changes how
        /// that event is ranked wherever the attribute is read, but leaves its stored number alone.
        /// Every event shares the underlying int type, so a value cast from storage that lies past
        /// PedidoSalvarEntregador is still a valid int yet names no member. Code reading back
        /// stored values has to allow for that case.
        /// </summary>
        public enum TpLogEnum : int
        {
            /// <summary>
            /// Salvar Pedido
            /// </summary>
            [Importancia(IndImportancia = 3)]
            PedidoSalvar = 0,

            /// <summary>
            /// Salvar Pedido Mesa
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoSalvarMesa,

            /// <summary>
            /// Salvar Pedido Comanda
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoSalvarComanda,

            /// <summary>
            /// Salvar Pedido Itens
            /// </summary>
            [Importancia(IndImportancia = 3)]
            PedidoItensSalvar,

            /// <summary>
            /// Cancelar Pedido Itens
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoItensCancelar,

            /// <summary>
            /// Deletar Pedido Itens
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoItensDeletar,

            /// <summary>
            /// Cancelar Pedido Itens Parcial
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoItensCancelarParcial,

            /// <summary>
            /// Salvar Pedido Cliente
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoSalvarCliente,

            /// <summary>
            /// Salvar Pedido Todas Informações
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoSalvarTodasInformacoes,

            /// <summary>
            /// Salvar Pedido Informações Adicionais
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoSalvarInfAdic,

            /// <summary>
            /// Cancelar Pedido
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoCancelar,

            /// <summary>
            /// Confirmar Pedido
            /// </summary>
            [Importancia(IndImportancia = 8)]
            PedidoConfirmar,

            /// <summary>
            /// Reabrir Pedido
            /// </summary>
            [Importancia(IndImportancia = 9)]
            PedidoReabrir,

            /// <summary>
            /// Reabrir Pedido do PDV
            /// </summary>
            [Importancia(IndImportancia = 9)]
            PedidoReabrirPDV,

            /// <summary>
            /// Tratar Dados
            /// </summary>
            [Importancia(IndImportancia = 1)]
            TrataDados,

            /// <summary>
            /// Transferir Pedido
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoTransferir,

            /// <summary>
            /// PedidoSolicitaFechamento
            /// </summary>
            [Importancia(IndImportancia = 7)]
            PedidoSolicitaFechamento,

            /// <summary>
            /// Imprimir Pedido
            /// </summary>
            [Importancia(IndImportancia = 5)]
            PedidoImprimir,

            /// <summary>
            /// Transferir Itens Pedido
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoTransferirItem,

            /// <summary>
            /// Alterar Serviço
            /// </summary>
            [Importancia(IndImportancia = 10)]
            AlterarServico,

            /// <summary>
            /// Alterar Couvert
            /// </summary>
            [Importancia(IndImportancia = 10)]
            AlterarCouvert,

            /// <summary>
            /// PedidoEntregaInserir
            /// </summary>
            [Importancia(IndImportancia = 5)]
            PedidoEntregaInserir,

            /// <summary>
            /// PedidoItensOpcoesSalvar
            /// </summary>
            [Importancia(IndImportancia = 7)]
            PedidoItensOpcoesSalvar,

            /// <summary>
            /// PedidoItensOpcoesCancelar
            /// </summary>
            [Importancia(IndImportancia = 8)]
            PedidoItensOpcoesCancelar,

            /// <summary>
            /// PedidoSolicitaFechamentoClientes
            /// </summary>
            [Importancia(IndImportancia = 7)]
            PedidoSolicitaFechamentoClientes,

            /// <summary>
            /// PedidoImportar
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoImportar,

            /// <summary>
            /// PedidoSalvarNroCliente
            /// </summary>
            [Importancia(IndImportancia = 5)]
            PedidoSalvarNroCliente,

            /// <summary>
            /// PedidoItensProcesso
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoItensProcesso,

            /// <summary>
            /// PedidoProcesso
            /// </summary>
            [Importancia(IndImportancia = 10)]
            PedidoProcesso,

            /// <summary>
            /// PedidoItensOpcoesSelecionados
            /// </summary>
            [Importancia(IndImportancia = 6)]
            PedidoItensOpcoesSelecionados,

            /// <summary>
            /// PedidoItensProcessoInicial
            /// </summary>
            [Importancia(IndImportancia = 5)]
            PedidoItensProcessoInicial,

            /// <summary>
            /// Pedido Retorno XML
            /// </summary>
            [Importancia(IndImportancia = 5)]
            PedidoRetXml,

            /// <summary>
            /// Pedido Salvaro Nome do Entregador
            /// </summary>
            [Importancia(IndImportancia = 7)]
            PedidoSalvarEntregador
        }
    }
}
