/*
 * Copies the master id, store-master id and connection string from another clPropriedades instance
 * into this one, so a derived service works against the same store and database.
 */
using TorleRix.Util;

namespace JalviVan.Fit.Classe.code
{
    public abstract class PropriedadesService : clPropriedades
    {
        public void CarregarPropriedades(clPropriedades propriedades)
        {
            Id_LojaMaster = propriedades.Id_LojaMaster;
            Id_Master = propriedades.Id_Master;
            StringConexao = propriedades.StringConexao;
        }
    }
}
