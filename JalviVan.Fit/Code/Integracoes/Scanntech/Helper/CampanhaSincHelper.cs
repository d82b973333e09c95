/*
 * Looks up the campaign sync record stored under a given reference, using a Sincronizar built from
 * the current configuration, with the master id falling back to 1 when it is not positive. If
 * nothing matches, the result is null.
 */
using Sincronizar = JalviVan.Fit.Classe.code.clCampanha.Sincronizar;
using JalviVan.Fit.Classe.code.Integracoes.Campanha;
using System.Linq;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Helper
{
    public static class CampanhaSincHelper
    {

        internal static CampanhaModel LocalizaReferencia(string referencia)
        {
            var objSinc = new Sincronizar
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
            };
            return objSinc.Registro_ObterPorReferencia(referencia).FirstOrDefault();
        }
    }
}
