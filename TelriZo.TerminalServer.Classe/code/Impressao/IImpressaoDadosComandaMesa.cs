/*
 * ComandaMesa section builder; parameters match RetDadosCliente in type and order.
 */
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoDadosComandaMesa
    {
        StringBuilder RetDadosComandaMesa(PedidoDados pedidoDados, int qtdColunas);
    }
}
