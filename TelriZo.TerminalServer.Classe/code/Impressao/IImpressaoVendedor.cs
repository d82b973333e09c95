/*
 * Declares RetVendedor, whose List<string> matches the xVendedores list RetProdutos receives by
 * ref.
 */
using System.Collections.Generic;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoVendedor
    {
        StringBuilder RetVendedor(List<string> vendedores, PedidoDados pedidoDados, int qtdColunas);
    }
}
