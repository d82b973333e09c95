/*
 * Declares the Cabecalho text builder; qtdColunas precedes pedidoDados, unlike siblings.
 */
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressaoCabecalho
    {
        StringBuilder RetCabecalho(int qtdColunas, PedidoDados pedidoDados);
    }
}
