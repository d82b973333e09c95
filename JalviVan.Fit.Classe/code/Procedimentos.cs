using TorleRix.Util;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Execução dos procedimentos e consultas da base com o retorno (RetNumero/RetTexto) no registro
    /// que os chama.
    /// </summary>
    internal static class Procedimentos
    {
        /// <summary>Chamada de um procedimento que devolve a mensagem de erro em ret e o id gravado em retId.</summary>
        internal delegate int Procedimento(dbPDVDataContext db, ref string ret, ref Guid? retId);

        /// <summary>
        /// Executa o procedimento com a conexão de xRegistro. A mensagem de ret vai para RetTexto;
        /// sem id gravado (retId nulo) é falha, RetNumero 1. Devolve o retId.
        /// </summary>
        internal static Guid? Executar(clPropriedades xRegistro, Procedimento xProcedimento)
        {
            return Consultar(xRegistro, db =>
            {
                string ret = string.Empty;
                Guid? retId = null;
                xProcedimento(db, ref ret, ref retId);
                xRegistro.RetTexto = ret;
                if (retId == null)
                    xRegistro.RetNumero = 1;
                return retId;
            }, null);
        }

        /// <summary>Chamada de um procedimento que devolve a mensagem em ret e o id (numérico) gravado em retId.</summary>
        internal delegate int ProcedimentoId(dbPDVDataContext db, ref string ret, ref int? retId);

        /// <summary>
        /// Executa o procedimento com a conexão de xRegistro. A mensagem de ret vai para RetTexto;
        /// sem id gravado (retId nulo ou 0) é falha, RetNumero 1. Devolve o retId.
        /// </summary>
        internal static int? Executar(clPropriedades xRegistro, ProcedimentoId xProcedimento)
        {
            return Consultar(xRegistro, db =>
            {
                string ret = string.Empty;
                int? retId = null;
                xProcedimento(db, ref ret, ref retId);
                xRegistro.RetTexto = ret;
                if (Converte.CInt(retId) == 0)
                {
                    xRegistro.RetNumero = 1;
                    if (string.IsNullOrEmpty(ret))
                        xRegistro.RetTexto = "O Registro não foi gravado";
                }
                return retId;
            }, null);
        }

        /// <summary>
        /// Executa a consulta com a conexão de xRegistro; em erro deixa RetNumero 1 com o motivo e
        /// devolve xPadrao.
        /// </summary>
        internal static T Consultar<T>(clPropriedades xRegistro, Func<dbPDVDataContext, T> xConsulta, T xPadrao)
        {
            xRegistro.RetNumero = 0;
            xRegistro.RetTexto = string.Empty;
            try
            {
                using (dbPDVDataContext db = new dbPDVDataContext(xRegistro.StringConexao.ToString()))
                {
                    return xConsulta(db);
                }
            }
            catch (SqlException exc)
            {
                xRegistro.RetNumero = 1;
                xRegistro.RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
            }
            catch (Exception exc)
            {
                xRegistro.RetNumero = 1;
                xRegistro.RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
            }
            return xPadrao;
        }

        /// <summary>
        /// Localiza um registro: sem ele, RetNumero 1 ("O Registro não existe ou foi deletado") e
        /// nada é preenchido.
        /// </summary>
        internal static bool Localizar<T>(clPropriedades xRegistro, Func<dbPDVDataContext, T> xConsulta, Action<T> xPreencher) where T : class
        {
            T xret = Consultar(xRegistro, xConsulta, null);
            if (xret == null)
            {
                if (xRegistro.RetNumero == 0)
                {
                    xRegistro.RetNumero = 1;
                    xRegistro.RetTexto = "O Registro não existe ou foi deletado";
                }
                return false;
            }
            xPreencher(xret);
            return true;
        }

        /// <summary>
        /// Busca genérica em xFonte (tabela ou view), como as Registro_Consulta das outras classes:
        /// xWhere começa por " AND ", xTopRegistros &gt; 0 limita as linhas. Null quando falha.
        /// </summary>
        internal static DataTable Consulta(clPropriedades xRegistro, string xFonte, string xWhere, string xOrderby, int xTopRegistros)
        {
            xRegistro.RetNumero = 0;
            xRegistro.RetTexto = string.Empty;
            Conexao conexao = new Conexao();
            try
            {
                conexao.StringConexao = xRegistro.StringConexao;
                conexao.AbreConexao();
                xRegistro.RetTexto = conexao.RetTexto;
                if (conexao.RetNumero == 1)
                {
                    xRegistro.RetNumero = 1;
                    return null;
                }
                string sql = " SELECT ";
                if (xTopRegistros > 0)
                    sql += "TOP " + xTopRegistros + " ";
                sql += " * FROM [" + xFonte + "] ";
                if (xWhere.Length > 0)
                    sql += " WHERE " + xWhere.Substring(4);
                if (xOrderby.Length > 0)
                    sql += " ORDER BY " + xOrderby;
                DataTable table = conexao.MDataTable(sql);
                if (conexao.RetNumero == 1)
                {
                    xRegistro.RetNumero = 1;
                    xRegistro.RetTexto = conexao.RetTexto;
                    return null;
                }
                return table;
            }
            catch (Exception exc)
            {
                xRegistro.RetNumero = 1;
                xRegistro.RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                return null;
            }
            finally
            {
                conexao.FecharConexao();
            }
        }

        /// <summary>
        /// As linhas da consulta numa tabela, com os nomes das colunas da base.
        /// </summary>
        internal static DataTable Tabela(dbPDVDataContext db, IQueryable xConsulta)
        {
            DataTable xTabela = new DataTable();
            using (SqlDataAdapter xAdaptador = new SqlDataAdapter((SqlCommand)db.GetCommand(xConsulta)))
            {
                xAdaptador.Fill(xTabela);
            }
            return xTabela;
        }
    }
}
