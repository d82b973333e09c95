/*
 * Reads and writes store terminals and their per-terminal settings, using LINQ queries on the data
 * context and stored procedures. Caixa_Dados loads one terminal by id or by key into IdCaixa,
 * NumCaixa and Chave, and renumbers a terminal. Caixa_Config saves or reads one setting value for
 * a terminal and code, and lists the settings screen rows. The lookups first reset RetNumero and
 * RetTexto, then set RetNumero 1 with a message when the row is missing or an exception is thrown.
 */
using TorleRix.Util;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Caixas (terminais) da loja: tbCaixaDados e suas configurações tbCaixaConfigs.
    /// </summary>
    public class clCaixa
    {
        public class Caixa_Dados : clPropriedades
        {
            public int IdCaixa { get; set; }
            public int NumCaixa { get; set; }
            public string Chave { get; set; }

            public void Registro_LocalizarID()
            {
                Registro_Localizar(tb => tb.cai_idCaixa == this.IdCaixa);
            }

            /// <summary>
            /// Localiza o caixa pela chave (a chave do PDV, configuração Chave de clPDV).
            /// </summary>
            public void Registro_LocalizarChave()
            {
                // The key is trimmed into a local, and the filter captures that local rather than
                // the property.
                string xChave = Converte.CString(Chave).Trim();
                Registro_Localizar(tb => tb.cai_chave == xChave);
            }

            /// <summary>
            /// Troca o número do caixa IdCaixa por NumCaixa (sp_tbCaixaDados, ação 'A').
            /// </summary>
            public void Registro_AlterarNumero()
            {
                // Action 'A' sends IdCaixa and NumCaixa, so both must be set before the call; the
                // two arguments after them go as null.
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                    db.sp_tbCaixaDados('A', IdCaixa, NumCaixa, null, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>
            /// The filter is an expression, so the data context turns it into SQL. FirstOrDefault
            /// has no ordering, so if several rows match, the one taken is whichever the database
            /// returns first.
            /// </summary>
            private void Registro_Localizar(System.Linq.Expressions.Expression<Func<tbCaixaDados, bool>> xFiltro)
            {
                // Clearing the result pair first keeps an earlier error from showing up after a
                // later successful lookup.
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        tbCaixaDados xret = db.tbCaixaDados.FirstOrDefault(xFiltro);
                        // On a miss, IdCaixa, NumCaixa and Chave keep their previous values, so
                        // callers must check RetNumero before using them.
                        if (xret == null)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        IdCaixa = xret.cai_idCaixa;
                        NumCaixa = xret.cai_numCaixa;
                        Chave = xret.cai_chave;
                    }
                }
                catch (SqlException exc)
                {
                    // Database errors pass their SQL error number and true to ErrosXml; any other
                    // exception passes 0 and false.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                }
            }
        }

        public class Caixa_Config : clPropriedades
        {
            public int IdCaixa { get; set; }
            public int Cod { get; set; }
            public string VConfig { get; set; }

            /// <summary>
            /// Grava VConfig na configuração Cod do caixa IdCaixa (sp_tbCaixaConfigs).
            /// </summary>
            public void Registro_Salvar()
            {
                // IdCaixa, Cod and VConfig must all be set before saving, since the procedure
                // takes them as they stand.
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                    db.sp_tbCaixaConfigs(IdCaixa, Cod, VConfig, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>
            /// Linhas da tela de configurações do sistema (vwTelaConfiguracoesSistema); xWhere começa
            /// por " AND ", como nas outras consultas.
            /// </summary>
            public DataTable Registro_ConsultaMontarTelaConfig(string xOrderby, string xWhere = "")
            {
                // The row count is passed as 0, the same value Registro_Consulta_Docs uses as its
                // default.
                return Procedimentos.Consulta(this, "vwTelaConfiguracoesSistema", xWhere, xOrderby, 0);
            }

            /// <summary>
            /// Lê a configuração xCod do caixa IdCaixa; RetNumero 1 quando não existe.
            /// </summary>
            public void Registro_LocalizarCod(int xCod)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                // VConfig is cleared up front, so a missing row or a failure leaves it empty
                // rather than holding the value of an earlier lookup.
                VConfig = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // The row must match both the terminal and the code. The code comes from
                        // the xCod argument, so the Cod property is neither read nor updated here.
                        tbCaixaConfigs xret = db.tbCaixaConfigs.FirstOrDefault(tb => tb.cai_idCaixa == this.IdCaixa && tb.cai_cod == xCod);
                        if (xret == null)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        VConfig = Converte.CString(xret.cai_vConfig);
                    }
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                }
            }
        }
    }
}
