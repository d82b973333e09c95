/*
 * Declares RetProdutos; the ref parameters let one call update the caller's xVendedores, vTotal,
 * qtdeTotal and qtdItens besides returning text.
 */
using TelriZo.TerminalServer.Classe.linq;
using System.Collections.Generic;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoProdutos
    {
        StringBuilder RetProdutos(List<vwPedidoItens> produtos, PedidoDados pedidoDados, int qtdColunas, ref List<string> xVendedores, ref decimal vTotal, ref decimal qtdeTotal, ref int qtdItens);
    }
}
