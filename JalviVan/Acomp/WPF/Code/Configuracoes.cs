/*
 * Loads a connection string from JalviVan.xml in Funcoes.CurrentDirectory and exposes it in two
 * forms: as read, in StringConexao, and with its initial catalog replaced by dbsaurus_sync, in
 * StringConexaoTerminal. Both properties stay null until CarregarDados runs, and calling it again
 * rereads the file and overwrites both.
 */
using System.Data;
using System.Data.SqlClient;

using TorleRix.Util;

namespace JalviVan.Acomp.WPF.Code
{
    public static class Configuracoes
    {
        public static string StringConexao { get; private set; }
        public static string StringConexaoTerminal { get; private set; }

        public static void CarregarDados()
        {
            DataSet ds = new DataSet("dsZenlenexConexao");
            ds.ReadXml(Funcoes.CurrentDirectory + "\\JalviVan.xml");

            // Throws if the file has no JalviVan table or that table has no rows.
            string connectionString = ds.Tables["JalviVan"].Rows[0]["StringConexao"].ToString();

            SqlConnectionStringBuilder connectionBuilderPdv = new SqlConnectionStringBuilder(connectionString);
            connectionBuilderPdv.InitialCatalog = "dbsaurus_sync";

            StringConexaoTerminal = connectionBuilderPdv.ToString();

            StringConexao = connectionString;
        }
    }
}
