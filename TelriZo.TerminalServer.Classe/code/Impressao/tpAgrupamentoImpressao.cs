/*
 * NaoAgrupar is 0, so default(tpAgrupamentoImpressao) is NaoAgrupar; Agrupar is 1.
 */
namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public enum tpAgrupamentoImpressao
    {
        NaoAgrupar,
        Agrupar
        
    }
}
