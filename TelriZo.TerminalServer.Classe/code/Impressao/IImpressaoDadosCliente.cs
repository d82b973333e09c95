/*
 * Declares the DadosCliente builder: pedidoDados plus qtdColunas in, StringBuilder out.
 */
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoDadosCliente
    {
        StringBuilder RetDadosCliente(PedidoDados pedidoDados, int qtdColunas);
    }
}
