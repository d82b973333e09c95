/*
 * Lists the payment forms and plans that dbo.fn_retFatOp offers an invoice for a given amount,
 * discount and surcharge. The rows are reduced to one per form and plan and returned as a
 * DataTable whose columns mirror fn_retFatOpResult. A failure returns null, with RetNumero 1 and
 * the message in RetTexto.
 */
using TorleRix.Util;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        public partial class Movimentacao_Pagamento
        {
            /// <summary>
            /// As formas e planos de pagamento da fatura (dbo.fn_retFatOp) para o valor informado,
            /// uma linha por forma e plano (a de menos parcelas), na ordem de exibição. Null quando a
            /// consulta falha.
            /// </summary>
            public DataTable Registro_Retorna_Opcoes_Pagamento(Guid? xIdFatura, decimal xValor, decimal? xDesc, decimal? xAcresc)
            {
                // Reset first so that a status left by an earlier call on the same object does not
                // survive a successful one.
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // ToList runs the function before grouping, so grouping and sorting happen
                        // in memory. Example: rows for idPag 1 and idPlano 2 with qParc 1 and 3
                        // collapse into the qParc 1 row.
                        var xOpcoes = db.fn_retFatOp(xIdFatura, xValor, xDesc, xAcresc).ToList()
                                        .GroupBy(tb => new { tb.idPag, tb.idPlano })
                                        .Select(g => g.OrderBy(tb => tb.qParc).First())
                                        .OrderBy(tb => tb.ordem).ThenBy(tb => tb.descPag).ThenBy(tb => tb.descPlano);

                        var xColunas = typeof(fn_retFatOpResult).GetProperties();
                        DataTable xTabela = new DataTable("fn_retFatOp");
                        // DataTable columns cannot be Nullable<T>, so a decimal? property becomes
                        // a decimal column. Its null values are stored as DBNull when the rows are
                        // added below.
                        foreach (var xColuna in xColunas)
                            xTabela.Columns.Add(xColuna.Name, Nullable.GetUnderlyingType(xColuna.PropertyType) ?? xColuna.PropertyType);
                        foreach (var xOpcao in xOpcoes)
                            xTabela.Rows.Add(xColunas.Select(c => c.GetValue(xOpcao) ?? DBNull.Value).ToArray());
                        return xTabela;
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
                // Reached only after a caught exception.
                return null;
            }
        }
    }
}
