/*
 * Declares the DetalhesPedido builder; its produtos, vTotal, qtdeTotal and itens arguments match
 * the StringBuilder and ref totals RetProdutos fills.
 */
using System.Collections.Generic;
using System.Text;
using TelriZo.TerminalServer.Classe.linq;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoDetalhesPedido
    {
        StringBuilder RetDetalhesPedido(PedidoDados pedidoDados, StringBuilder produtos, List<tbPedidoPagamentos> pagamentos, bool cobrarCouvertGarcon, int qtdColunas, decimal vTotal, decimal qtdeTotal, int itens);
    }
}
