/*
 * Builds the sales-history reports from one set of search filters that the caller sets on the
 * object's properties. Registro_RetornoRelatorio picks the report by TpBusca. Four report kinds
 * call typed history functions on the data context and map each result row onto RetornoRelatorio
 * by hand. Every other kind runs sp_relHistoricoMovimentacoes through a SqlCommand and copies its
 * columns into RetornoRelatorio by property name. Blank filters go through FiltroNnf, FiltroCaixa
 * and Texto and are passed as null. Two more queries give the per-store sales summary and the
 * numbering gaps, using the same dates and cash-register filter.
 */
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        /// <summary>
        /// Relatórios do histórico de movimentações, com os filtros da consulta de vendas.
        /// </summary>
        public class Movimentacao_Historico_Vendas : clPropriedades
        {
            /// <summary>
            /// Tipo do relatório (o tpRelatorio de sp_relHistoricoMovimentacoes). A tela chama o
            /// mesmo relatório por nomes diferentes na pesquisa, na lista e no rodapé; esses nomes
            /// têm o mesmo valor.
            /// </summary>
            public enum TpBusca : byte
            {
                /// <summary>
                /// Nenhum has no case in Registro_RetornoRelatorio, so it falls to the default
                /// branch and reaches the stored procedure as tpRelatorio 0.
                /// </summary>
                Nenhum = 0,
                /// <summary>Uma linha por movimentação.</summary>
                Resumido = 1, Pesquisa_Quantidade = 1, HistoricoVendas = 1, VendasAnalitico = 1,
                /// <summary>Uma linha por item vendido.</summary>
                Analitico = 2, Pesquisa_Itens = 2, HistoricoVendasItem = 2, VendasSintatico = 2,
                /// <summary>Os itens agrupados por produto.</summary>
                Produto = 3, Pesquisa_Item_Agrupado = 3, HistoricoVendasItemAgrupado = 3, ProdutosVendidos = 3,
                /// <summary>Uma linha por dia: cupons emitidos e cancelados, valores e média.</summary>
                DataMovimento = 4, Pesquisa_Diaria = 4, HistoricoVendasDiario = 4, FinanceiroDiario = 4, FECHAMENTO = 4,
                /// <summary>Uma linha por pagamento das movimentações.</summary>
                Venda = 5, FormaPagamento = 5, TiposRecebimento = 5,
                /// <summary>Os itens das notas de entrada.</summary>
                Entrada = 6, Entradas = 6, Pesquisa_Entrada = 6,
                /// <summary>Os descontos de promoção por venda.</summary>
                Promocao = 7, PromocaoVendas = 7, Descontos = 7,
                /// <summary>Os descontos de promoção por produto.</summary>
                ReimpressaoCupom = 8, PromocaoProdutos = 8,
                /// <summary>Os números pulados na numeração.</summary>
                PuloNumeracao = 9, HistoricoPuloNumeracao = 9,
                /// <summary>As vendas a prazo (fidelidade).</summary>
                Fidelidade = 10, VendasCrediario = 10, TodasAsMovimentacoesDeFidelidade = 10,
                /// <summary>As vendas a prazo agrupadas por cliente.</summary>
                TicketMedio = 11, FidelidadeAgrupada = 11, Recebimento_Crediario = 11, RelListaNotasFidelidade = 11,
                /// <summary>
                /// Trocas has no case in the switch, so it is served by
                /// sp_relHistoricoMovimentacoes with tpRelatorio 12.
                /// </summary>
                Trocas = 12,
                /// <summary>
                /// Canceladas has no case in the switch either, so it reaches the stored procedure
                /// with tpRelatorio 13.
                /// </summary>
                Canceladas = 13
            }

            /// <summary>Uma linha de relatório; cada relatório preenche os campos que mostra.</summary>
            public class RetornoRelatorio
            {
                /// <summary>
                /// Nullable because the per-product and daily reports never set it, so their rows
                /// keep null here.
                /// </summary>
                public Guid? IdMov { get; set; }
                public int TpMov { get; set; }
                public string DescTpMov { get; set; }
                public int NumCaixa { get; set; }
                public int NNf { get; set; }
                public string ChaveNF { get; set; }
                public DateTime DhEmi { get; set; }
                public string Doc { get; set; }
                public string DestRazao { get; set; }
                public int IndStatus { get; set; }
                public string DescIndStatus { get; set; }
                public int NItem { get; set; }
                public string CodProd { get; set; }
                public string DescProd { get; set; }
                public string Medida { get; set; }
                public decimal QProd { get; set; }
                /// <summary>
                /// The meaning depends on the report. Resumido puts the movement's item count here.
                /// Analitico and Produto put the quantity truncated to int, so 2.75 becomes 2.
                /// DataMovimento puts the number of coupons issued that day.
                /// </summary>
                public int QtdItens { get; set; }
                public int QtdVendas { get; set; }
                public int QtdCanc { get; set; }
                public decimal VOriginal { get; set; }
                public decimal VDesc { get; set; }
                public decimal VOutros { get; set; }
                public decimal VItem { get; set; }
                public decimal VTot { get; set; }
                public decimal VCanc { get; set; }
                public decimal VMedio { get; set; }
                public decimal VLucro { get; set; }
                public decimal PercLucro { get; set; }
                public decimal VPagamento { get; set; }
                public string DescPagamento { get; set; }
                public string DescLancamento { get; set; }
                public string NumDoc { get; set; }
                public decimal VRestante { get; set; }
                /// <summary>
                /// Not nullable: a row from the stored procedure with no column or a DBNull for
                /// this field leaves it at DateTime.MinValue.
                /// </summary>
                public DateTime DVencimento { get; set; }
                public DateTime? DUltimoPagamento { get; set; }
            }

            /// <summary>
            /// Both dates go unchanged to every query in the class; a null date is sent as DBNull
            /// to the stored procedure.
            /// </summary>
            public DateTime? DInicial { get; set; }
            public DateTime? DFinal { get; set; }
            /// <summary>
            /// Zero or a negative number means no document-number filter; see FiltroNnf.
            /// </summary>
            public int Nnf { get; set; }
            /// <summary>
            /// Zero or a negative number means no cash-register filter; this is also the only
            /// register filter for the central sales and numbering-gap queries.
            /// </summary>
            public int NumCaixa { get; set; }
            public string DestDoc { get; set; }
            public string DestNome { get; set; }
            /// <summary>Só as movimentações com documento do destinatário.</summary>
            public bool IndDoc { get; set; }
            public string XProd { get; set; }
            public string Vendedor { get; set; }
            public string Categoria { get; set; }
            public string Subcategoria { get; set; }
            public string Marca { get; set; }
            /// <summary>Tipos de movimentação aceitos (XML); null aceita todos.</summary>
            public XElement TpMov { get; set; }
            /// <summary>Situações aceitas (XML); null aceita todas.</summary>
            public XElement TpStatus { get; set; }
            /// <summary>Formas de pagamento aceitas (XML); null aceita todas.</summary>
            public XElement FormaPag { get; set; }
            /// <summary>
            /// Passed to all four history functions and to the stored procedure.
            /// </summary>
            public decimal? ValorInicial { get; set; }
            /// <summary>
            /// Resumido does not pass this to its function; it filters in memory after the query
            /// with an inclusive comparison on mov_vTot. For example, ValorFinal 100 keeps a 100.00
            /// movement and drops 100.01.
            /// </summary>
            public decimal? ValorFinal { get; set; }

            /// <summary>
            /// Turns the "not filled" value into null. For example, Nnf 0 gives null and Nnf 1532
            /// gives 1532.
            /// </summary>
            private int? FiltroNnf => Nnf > 0 ? Nnf : (int?)null;
            private int? FiltroCaixa => NumCaixa > 0 ? NumCaixa : (int?)null;
            /// <summary>
            /// Empty or whitespace-only text becomes null. Other text is passed as typed, without
            /// trimming, so " ab" stays " ab".
            /// </summary>
            private static string Texto(string xValor) => string.IsNullOrWhiteSpace(xValor) ? null : xValor;

            /// <summary>
            /// As linhas do relatório xTpBusca com os filtros preenchidos. Movimentações, itens, itens
            /// agrupados e o resumo diário vêm das funções do histórico; os demais relatórios, de
            /// sp_relHistoricoMovimentacoes. Lista vazia quando a consulta falha (RetNumero 1).
            /// </summary>
            public List<RetornoRelatorio> Registro_RetornoRelatorio(TpBusca xTpBusca)
            {
                // The whole switch runs inside one Consultar callback, so the default branch
                // builds its SqlCommand on the same data context and connection as the typed
                // functions.
                return Procedimentos.Consultar(this, db =>
                {
                    // Each case label stands for every alias with that value. For example,
                    // Pesquisa_Itens and VendasSintatico both reach the Analitico case. Two
                    // aliases of the same value cannot both appear as labels.
                    switch (xTpBusca)
                    {
                        case TpBusca.Resumido:
                            // ToList runs the function first, so the ValorFinal filter and the
                            // mapping below run in memory on every returned row.
                            return db.fn_retHistoricoMovs(DInicial, DFinal, FiltroNnf, FiltroCaixa, Texto(DestDoc), Texto(DestNome), IndDoc, Texto(XProd), Texto(Vendedor),
                                                          Texto(Categoria), Texto(Subcategoria), Texto(Marca), TpMov, TpStatus, FormaPag, ValorInicial).ToList()
                                .Where(tb => ValorFinal == null || tb.mov_vTot <= ValorFinal)
                                .Select(tb => new RetornoRelatorio
                                {
                                    IdMov = tb.mov_idMov, TpMov = tb.mov_tpMov, DescTpMov = tb.mov_tpmovDesc, NumCaixa = tb.mov_nCaixa, NNf = tb.mov_nNf, DhEmi = tb.mov_dhEmi,
                                    Doc = tb.mov_docDest, DestRazao = tb.mov_xNome, QtdItens = tb.mov_totItens, VTot = tb.mov_vTot, IndStatus = tb.mov_indStatus,
                                    DescIndStatus = tb.mov_xIndStatus, PercLucro = tb.mov_percLucro, VLucro = tb.mov_vLucro
                                }).ToList();
                        // Unlike Resumido, this function also receives ValorFinal, so the value
                        // range is applied in the database.
                        case TpBusca.Analitico:
                            return db.fn_retHistoricoItens(DInicial, DFinal, FiltroNnf, FiltroCaixa, Texto(DestDoc), Texto(DestNome), IndDoc, Texto(XProd), Texto(Vendedor),
                                                           Texto(Categoria), Texto(Subcategoria), Texto(Marca), TpMov, TpStatus, FormaPag, ValorInicial, ValorFinal).ToList()
                                .Select(tb => new RetornoRelatorio
                                {
                                    IdMov = tb.mov_idMov, TpMov = tb.mov_tpMov, DescTpMov = tb.mov_tpmovDesc, NumCaixa = tb.mov_nCaixa, NNf = tb.mov_nNf, DhEmi = tb.mov_dhEmi,
                                    Doc = tb.mov_docDest, DestRazao = tb.mov_xNome, NItem = tb.mov_nItem, CodProd = tb.mov_codProd, DescProd = tb.mov_descProd, Medida = tb.mov_medida,
                                    QProd = tb.mov_qtdProd, QtdItens = (int)tb.mov_qtdProd, VOriginal = tb.mov_vOriginal, VDesc = tb.mov_vDesc, VOutros = tb.mov_vOutros, VItem = tb.mov_vItem,
                                    VTot = tb.mov_vFinal, IndStatus = tb.mov_indStatus, DescIndStatus = tb.mov_xIndStatus, PercLucro = tb.mov_percLucro, VLucro = tb.mov_vLucro
                                }).ToList();
                        // Grouped rows carry no movement id, register, number or date. Null profit
                        // values from the function become 0 through GetValueOrDefault.
                        case TpBusca.Produto:
                            return db.fn_retHistoricoItensAgrupado(DInicial, DFinal, FiltroNnf, FiltroCaixa, Texto(DestDoc), Texto(DestNome), IndDoc, Texto(XProd), Texto(Vendedor),
                                                                   Texto(Categoria), Texto(Subcategoria), Texto(Marca), TpMov, TpStatus, FormaPag, ValorInicial).ToList()
                                .Select(tb => new RetornoRelatorio
                                {
                                    TpMov = tb.mov_tpMov, DescTpMov = tb.mov_tpmovDesc, CodProd = tb.mov_codProd, DescProd = tb.mov_descProd, Medida = tb.mov_medida,
                                    QProd = tb.mov_qtdProd, QtdItens = (int)tb.mov_qtdProd, VOriginal = tb.mov_vOriginal, VDesc = tb.mov_vDesc, VOutros = tb.mov_vOutros,
                                    VItem = tb.mov_vFinal, VTot = tb.mov_vFinal, IndStatus = Converte.CInt(tb.mov_indStatus), DescIndStatus = tb.mov_xIndStatus,
                                    PercLucro = tb.mov_percLucro.GetValueOrDefault(), VLucro = tb.mov_vLucro.GetValueOrDefault()
                                }).ToList();
                        // One row per day. QtdItens and QtdCanc hold coupon counts, not item
                        // counts, and VMedio comes from the function already computed.
                        case TpBusca.DataMovimento:
                            return db.fn_retHistoricoDiario(DInicial, DFinal, FiltroNnf, FiltroCaixa, Texto(DestDoc), Texto(DestNome), IndDoc, Texto(XProd), Texto(Vendedor),
                                                            Texto(Categoria), Texto(Subcategoria), Texto(Marca), TpMov, TpStatus, FormaPag, ValorInicial, ValorFinal).ToList()
                                .Select(tb => new RetornoRelatorio
                                {
                                    DhEmi = tb.mov_dhEmi, QtdItens = tb.mov_qCupom, QtdCanc = tb.mov_qCupomCanc, VTot = tb.mov_vFinal, VCanc = tb.mov_vFinalCanc, VMedio = tb.mov_vMedio
                                }).ToList();
                        // Covers Nenhum and every value from 5 upward, including aliases such as
                        // FormaPagamento or Descontos.
                        default:
                            return Registro_Relatorio(db, xTpBusca);
                    }
                }, new List<RetornoRelatorio>());
            }

            /// <summary>
            /// O relatório xTpBusca de sp_relHistoricoMovimentacoes; cada coluna vai para o campo de
            /// RetornoRelatorio de mesmo nome.
            /// </summary>
            private List<RetornoRelatorio> Registro_Relatorio(dbPDVDataContext db, TpBusca xTpBusca)
            {
                // The connection is cast from the data context and not opened here.
                // SqlDataAdapter.Fill opens a closed connection for the call and closes it again,
                // or leaves an already open one open.
                SqlCommand xComando = new SqlCommand("dbo.sp_relHistoricoMovimentacoes", (SqlConnection)db.Connection) { CommandType = CommandType.StoredProcedure };
                // Sent as the enum's byte value, so TiposRecebimento, Venda and FormaPagamento all
                // send 5.
                xComando.Parameters.AddWithValue("@tpRelatorio", (byte)xTpBusca);
                // Each optional filter is replaced by DBNull.Value when null, because an ADO.NET
                // parameter whose Value is null is treated as not supplied.
                xComando.Parameters.AddWithValue("@dInicial", (object)DInicial ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@dFinal", (object)DFinal ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@nNf", (object)FiltroNnf ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@numCaixa", (object)FiltroCaixa ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@destDoc", (object)Texto(DestDoc) ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@destNome", (object)Texto(DestNome) ?? DBNull.Value);
                // Always sent, so false is an explicit value and not a missing filter.
                xComando.Parameters.AddWithValue("@indDoc", IndDoc);
                xComando.Parameters.AddWithValue("@Prod", (object)Texto(XProd) ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@Vendedor", (object)Texto(Vendedor) ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@Categoria", (object)Texto(Categoria) ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@SubCategoria", (object)Texto(Subcategoria) ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@Marca", (object)Texto(Marca) ?? DBNull.Value);
                // The XML filters are sent as their string form with an explicit Xml type;
                // AddWithValue would type a string as nvarchar.
                xComando.Parameters.Add("@tpMov", SqlDbType.Xml).Value = (object)TpMov?.ToString() ?? DBNull.Value;
                xComando.Parameters.Add("@tpStatus", SqlDbType.Xml).Value = (object)TpStatus?.ToString() ?? DBNull.Value;
                xComando.Parameters.Add("@formaPag", SqlDbType.Xml).Value = (object)FormaPag?.ToString() ?? DBNull.Value;
                xComando.Parameters.AddWithValue("@valorInicial", (object)ValorInicial ?? DBNull.Value);
                xComando.Parameters.AddWithValue("@valorFinal", (object)ValorFinal ?? DBNull.Value);

                DataTable xTabela = new DataTable();
                using (SqlDataAdapter xAdaptador = new SqlDataAdapter(xComando))
                {
                    // Loads every returned row into memory before mapping, so the size of the
                    // report is limited only by the procedure's result.
                    xAdaptador.Fill(xTabela);
                }

                List<RetornoRelatorio> xLista = new List<RetornoRelatorio>();
                // The property list is read once and reused for every row.
                PropertyInfo[] xCampos = typeof(RetornoRelatorio).GetProperties();
                foreach (DataRow xLinha in xTabela.Rows)
                {
                    RetornoRelatorio xItem = new RetornoRelatorio();
                    foreach (PropertyInfo xCampo in xCampos)
                    {
                        // Columns are matched to properties by name. A column with no matching
                        // property is ignored, and a property with no column or a DBNull value
                        // keeps its default: null, 0 or DateTime.MinValue.
                        if (!xTabela.Columns.Contains(xCampo.Name) || xLinha[xCampo.Name] == DBNull.Value)
                            continue;
                        // Unwraps Nullable so that Guid? and DateTime? properties convert to Guid
                        // and DateTime.
                        Type xTipo = Nullable.GetUnderlyingType(xCampo.PropertyType) ?? xCampo.PropertyType;
                        object xValor = xLinha[xCampo.Name];
                        // Guid gets its own branch because Convert.ChangeType cannot produce a
                        // Guid. A text value that does not parse throws FormatException. Numeric
                        // conversions round to even, so a decimal 12.5 set into an int property
                        // gives 12, and 13.5 gives 14.
                        xCampo.SetValue(xItem, xTipo == typeof(Guid) ? Guid.Parse(xValor.ToString()) : Convert.ChangeType(xValor, xTipo));
                    }
                    xLista.Add(xItem);
                }
                return xLista;
            }

            /// <summary>
            /// O resumo de vendas de cada loja no período (dbo.fn_retCentralVendaPrincipal): vendas
            /// emitidas e canceladas, itens e valores, no caixa NumCaixa; lista vazia quando falha.
            /// </summary>
            public List<fn_retCentralVendaPrincipalResult> Registro_CentralVendas()
            {
                // The register filter comes first and the dates after it in this function's
                // argument order. A NumCaixa of zero sends null.
                return Procedimentos.Consultar(this, db => db.fn_retCentralVendaPrincipal(FiltroCaixa, DInicial, DFinal).ToList(), new List<fn_retCentralVendaPrincipalResult>());
            }

            /// <summary>
            /// Os números que faltam na sequência dos documentos do período (sp_evMovRetornarPuloNumeracao),
            /// no caixa NumCaixa; lista vazia quando a consulta falha.
            /// </summary>
            public List<RetornoRelatorio> Registro_RetornoPuloNumeracao()
            {
                // The third argument is null, so Nnf is never applied here. A row without an
                // approximate date gets DateTime.MinValue in DhEmi, and the other fields of
                // RetornoRelatorio stay at their defaults.
                return Procedimentos.Consultar(this, db => db.sp_evMovRetornarPuloNumeracao(DInicial, DFinal, null, FiltroCaixa).ToList()
                    .Select(tb => new RetornoRelatorio
                    {
                        IdMov = tb.mov_idMov,
                        TpMov = Converte.CInt(tb.mov_tpMov),
                        NumCaixa = Converte.CInt(tb.mov_nroCaixa),
                        NNf = Converte.CInt(tb.mov_nNF),
                        DhEmi = tb.mov_dhAproximada.GetValueOrDefault()
                    }).ToList(), new List<RetornoRelatorio>());
            }
        }
    }
}
