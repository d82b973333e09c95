/*
 * Builds the rows of the GridVendas results grid and runs the loyalty ("fidelidade") sales search.
 * Each call to Registro_GerarNovoFilhoGrid turns the next entry of LstApoio into one button and
 * picks the builder from xTpBuscaApoio. The click handlers only pass a search type to
 * Registro_Pesquisar. For loyalty searches, Registro_PesquisaFidelidade reads the screen filters
 * and gets XML through Registro_RetornarVendasFidelidade. It then flattens that XML into
 * RetornoRelatorio rows: open installments first, then payment history entries. GridVendas,
 * LstApoio and xTpBuscaApoio are shared state, so rows must be generated in list order against a
 * grid whose row count matches the entries already shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using static JalviVan.Fit.Classe.code.clFinanceiro;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;

using TorleRix;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros
{
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Appends one button row to GridVendas for the current search type. For most types, the
        /// LstApoio entry is chosen by the grid's current row count, not by Seq. With 3 rows
        /// already present, LstApoio[3] is read, and 3 is passed as the row position. The method
        /// therefore has to be called once per entry, in order, starting from an empty grid.
        /// Entradas reads by Seq instead. The two promotion types pass Seq as the position but
        /// still read the entry at the row count.
        /// </summary>
        private void Registro_GerarNovoFilhoGrid(Movimentacao_Historico_Vendas.RetornoRelatorio RetornoRel, int Seq)
        {
            // The row definition is created up front but is added to the grid only when a builder
            // returns a button.
            var xLinha = new RowDefinition();
            Button xBotao = null;
            // A search type with no case here leaves xBotao null. In that case no row is added, so
            // the row count (and the entry read on the next call) stays the same.
            switch (xTpBuscaApoio)
            {
                case Movimentacao_Historico_Vendas.TpBusca.HistoricoVendas:
                    // Sale-level row. The profit percentage is computed from the entry's total and
                    // profit and passed alongside the raw profit value; the last argument is an
                    // empty string.
                    xBotao = RetornaControlePrincipal(GridVendas.RowDefinitions.Count,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IdMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescTpMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescIndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NumCaixa,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NNf,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                        LstApoio[GridVendas.RowDefinitions.Count].Doc,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DestRazao,
                                                        LstApoio[GridVendas.RowDefinitions.Count].QtdItens,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VTot,
                                                        CalculaPercentualLucro(LstApoio[GridVendas.RowDefinitions.Count].VTot, LstApoio[GridVendas.RowDefinitions.Count].VLucro),
                                                        LstApoio[GridVendas.RowDefinitions.Count].VLucro,
                                                        "");
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.HistoricoPuloNumeracao:
                    // Numbering-gap rows need only the movement id, type, register number, invoice
                    // number and emission date.
                    xBotao = RetornaControlePuloNumeracao(GridVendas.RowDefinitions.Count,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IdMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].TpMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NumCaixa,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NNf,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.HistoricoVendasItem:
                    // Item-level row. Unlike the sale-level case, the profit percentage is
                    // computed from the item value rather than the sale total.
                    xBotao = RetornaControlePrincipalItem(GridVendas.RowDefinitions.Count,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IdMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescTpMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescIndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NumCaixa,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NNf,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NItem,
                                                        LstApoio[GridVendas.RowDefinitions.Count].CodProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].QProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].Medida,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VItem,
                                                        CalculaPercentualLucro(LstApoio[GridVendas.RowDefinitions.Count].VItem, LstApoio[GridVendas.RowDefinitions.Count].VLucro),
                                                        LstApoio[GridVendas.RowDefinitions.Count].VLucro);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.HistoricoVendasItemAgrupado:
                    // Grouped-by-product row. No movement, register or invoice fields are passed,
                    // only product, quantity, value, status and profit.
                    xBotao = RetornaControlePrincipalItemAgrupado(GridVendas.RowDefinitions.Count,
                                                            LstApoio[GridVendas.RowDefinitions.Count].CodProd,
                                                            LstApoio[GridVendas.RowDefinitions.Count].DescProd,
                                                            LstApoio[GridVendas.RowDefinitions.Count].QProd,
                                                            LstApoio[GridVendas.RowDefinitions.Count].Medida,
                                                            LstApoio[GridVendas.RowDefinitions.Count].VItem,
                                                            LstApoio[GridVendas.RowDefinitions.Count].IndStatus,
                                                            CalculaPercentualLucro(LstApoio[GridVendas.RowDefinitions.Count].VItem, LstApoio[GridVendas.RowDefinitions.Count].VLucro),
                                                            LstApoio[GridVendas.RowDefinitions.Count].VLucro);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.HistoricoVendasDiario:
                    // Daily summary row built from the entry's date, item and cancellation counts,
                    // totals and average value.
                    xBotao = RetornaControlePrincipalDiaria(GridVendas.RowDefinitions.Count,
                                                          LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                          LstApoio[GridVendas.RowDefinitions.Count].QtdItens,
                                                          LstApoio[GridVendas.RowDefinitions.Count].QtdCanc,
                                                          LstApoio[GridVendas.RowDefinitions.Count].VTot,
                                                          LstApoio[GridVendas.RowDefinitions.Count].VCanc,
                                                          LstApoio[GridVendas.RowDefinitions.Count].VMedio);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.Fidelidade:
                    // Both loyalty builders take the whole RetornoRelatorio entry instead of
                    // separate fields.
                    xBotao = RetornaControleFidelidade(LstApoio[GridVendas.RowDefinitions.Count], GridVendas.RowDefinitions.Count);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.FidelidadeAgrupada:
                    xBotao = RetornaControleFidelidadeAgrupado(LstApoio[GridVendas.RowDefinitions.Count], GridVendas.RowDefinitions.Count);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.FormaPagamento:
                    // Payment-method row. It carries the sale fields plus the payment value and
                    // description.
                    xBotao = RetornaControleFormaPagamento(GridVendas.RowDefinitions.Count,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IdMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescTpMov,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescIndStatus,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NumCaixa,
                                                        LstApoio[GridVendas.RowDefinitions.Count].NNf,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                        LstApoio[GridVendas.RowDefinitions.Count].Doc,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DestRazao,
                                                        LstApoio[GridVendas.RowDefinitions.Count].QtdItens,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VTot,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VPagamento,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescPagamento);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.Entradas:
                    // Entradas is the only case that uses Seq both to pick the entry and as the
                    // position, so its order depends on the caller's sequence.
                    xBotao = RetornaControleEntradas(LstApoio[Seq], Seq);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.PromocaoVendas:
                    // The register number is converted to int here, unlike the other cases, which
                    // pass it as stored.
                    xBotao = RetornaControlePromocaoVendas(Seq,
                                                        Converte.ToInt(LstApoio[GridVendas.RowDefinitions.Count].NumCaixa),
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescLancamento,
                                                        LstApoio[GridVendas.RowDefinitions.Count].CodProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].QtdItens,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VDesc,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IndStatus);
                    break;
                case Movimentacao_Historico_Vendas.TpBusca.PromocaoProdutos:
                    // Both the register number and the invoice number are converted to int before
                    // being passed.
                    xBotao = RetornaControlePromocaoProdutos(Seq,
                                                        Converte.ToInt(LstApoio[GridVendas.RowDefinitions.Count].NumCaixa),
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescTpMov,
                                                        Converte.ToInt(LstApoio[GridVendas.RowDefinitions.Count].NNf),
                                                        LstApoio[GridVendas.RowDefinitions.Count].DhEmi,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescLancamento,
                                                        LstApoio[GridVendas.RowDefinitions.Count].CodProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].DescProd,
                                                        LstApoio[GridVendas.RowDefinitions.Count].QtdItens,
                                                        LstApoio[GridVendas.RowDefinitions.Count].VTot,
                                                        LstApoio[GridVendas.RowDefinitions.Count].IndStatus);
                    break;
            }

            if (xBotao != null)
            {
                // The row is added before the child so that Count - 1 below is the index of the
                // row just created. Every button goes in column 0.
                GridVendas.RowDefinitions.Add(xLinha);
                GridVendas.Children.Add(xBotao);
                Grid.SetRow(xBotao, GridVendas.RowDefinitions.Count - 1);
                Grid.SetColumn(xBotao, 0);
            }
        }

        /// <summary>
        /// Loyalty search showing one row per open installment or payment.
        /// </summary>
        private void BtnPesquisaFidelidade_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Fidelidade);
        }

        /// <summary>
        /// Same loyalty search, but with the grouped search type, which Registro_GerarNovoFilhoGrid
        /// renders with the grouped loyalty builder.
        /// </summary>
        private void BtnPesquisaFidelidadeAgrupado_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.FidelidadeAgrupada);
        }

        /// <summary>
        /// Builds the "xmlIntegracao" request, runs the loyalty sales query and returns the raw
        /// XML. The result may be null; callers use null-conditional access on it.
        /// </summary>
        public XElement Registro_RetornarVendasFidelidade(string xFiltro, DateTime? xDInicial, DateTime? xDFinal)
        {
            XElement xRetorno = null;
            var xParam = new XElement("xmlIntegracao");
            // The domain element is always sent. Filter and dates are added only when they are not
            // null.
            xParam.Add(new XElement("Dominio", Configuracoes.Dominio));

            // An empty string is not null, so it still produces an empty Filtro element.
            // Registro_PesquisaFidelidade passes an empty string whenever the typed document fails
            // validation.
            if (xFiltro != null)
                xParam.Add(new XElement("Filtro", xFiltro));

            // The start date is pinned to the beginning of its day (00:00:00) and written
            // day/month/year. The time part of the input is dropped.
            if (xDInicial != null)
                xParam.Add(new XElement("DInicial", xDInicial.Value.ToString("dd/MM/yyyy 00:00:00")));

            // The end date is pinned to 23:59:59, so sales on the final day are included.
            if (xDFinal != null)
                xParam.Add(new XElement("DFinal", xDFinal.Value.ToString("dd/MM/yyyy 23:59:59")));

            // A new Fidelidade instance is created per call, using the configured connection
            // string.
            var cFidelidade = new Fidelidade { StringConexao = Configuracoes.StringConexao };

            xRetorno = cFidelidade.Registro_RetornaVendasFidelidade(xParam);

            // A RetNumero of 1 is turned into an exception carrying RetTexto. Any other value
            // returns the XML as it is.
            if (cFidelidade.RetNumero == 1)
                throw new Exception("Erro ao consultar as Vendas Fidelidade. Detalhe: " + cFidelidade.RetTexto);

            return xRetorno;
        }

        /// <summary>
        /// Reads dates, client and status checkboxes from the screen and returns report rows. With
        /// neither status box checked, the list is empty. When both are checked, open installments
        /// come before payment entries. Any exception, including one thrown by the query, is logged
        /// and yields an empty list.
        /// </summary>
        public List<Movimentacao_Historico_Vendas.RetornoRelatorio> Registro_PesquisaFidelidade()
        {
            try
            {
                var xRetorno = new List<Movimentacao_Historico_Vendas.RetornoRelatorio>();

                var xDtInicial = Converte.ToDate(txtDtInicial.Text);
                var xDtFinal = Converte.ToDate(txtDtFinal.Text);

                // The client text is reduced to alphanumerics and used as a filter only if it
                // validates as a document. A name or an invalid number means no client filter.
                var xFiltroCli = txtCliente.Text ?? string.Empty;
                var xFiltroCliNumeric = Converte.ToAlphaNumericString(xFiltroCli);

                var xCliCpfCnpj = Funcoes.ValidaDocumento(xFiltroCliNumeric) ? xFiltroCliNumeric : string.Empty;

                var xBuscaFidelidade = Registro_RetornarVendasFidelidade(xCliCpfCnpj, xDtInicial, xDtFinal);

                // The payment history is read once and shared by both status blocks. It is null
                // when the reply or the cad_pagamentos element is missing.
                var xHist = xBuscaFidelidade?.Element("cad_pagamentos")?.Elements("retHistoricoPag").AsQueryable();

                if (cbStatusEmAberto.IsChecked.GetValueOrDefault())
                {
                    var xParcelasAAbertos = xBuscaFidelidade?.Element("cad_transacoes")?.Elements("retFinDados").AsQueryable();
                    // The null-conditional Count gives null when the element is missing, and null
                    // > 0 is false, so that case adds no rows.
                    if (xParcelasAAbertos?.Count() > 0)
                    {
                        // Only installments with a remaining value above zero are kept. Here
                        // vRestante is converted without the dot-to-comma replacement used further
                        // down.
                        var xVendas = xBuscaFidelidade?.Element("cad_transacoes")?.Elements("retFinDados").Where(x => Converte.ToDecimal(x.Attribute("vRestante").Value) > 0M).AsQueryable();

                        if (xVendas.Count() > 0)
                        {
                            foreach (var xVenda in xVendas)
                            {
                                // Each installment's attributes are read with .Value. A missing
                                // attribute makes Attribute return null and .Value throw, and the
                                // catch below turns that into an empty result for the whole
                                // search.
                                var cFiltroMov = new { xidMov = Converte.ParseString(xVenda.Attribute("IdMov").Value) };

                                var dtUltPag = (DateTime?)null;
                                var vPago = 0M;

                                var cDados = new Movimentacao_Historico_Vendas.RetornoRelatorio();

                                var xDestNome = Converte.ParseString(xVenda.Attribute("DestNome").Value);
                                var xDocDest = Converte.ParseString(xVenda.Attribute("DocDest").Value);
                                var xNNf = Converte.ToInt(Converte.ParseString(xVenda.Attribute("nNf").Value));
                                var xDescLanc = xVenda.Attribute("descLanc").Value.ToString();
                                // Dots are replaced by commas before the decimal conversion.
                                var xvRestante = Converte.ToDecimal(xVenda.Attribute("vRestante").Value.ToString().Replace(".", ","), 2);

                                if (xHist != null)
                                {
                                    // Payments are matched when their IdMov contains the
                                    // installment's id as a substring, not only on an exact match.
                                    var xPagamento = xHist.Where(x => Converte.ParseString(x.Attribute("IdMov").Value).Contains(cFiltroMov.xidMov));

                                    if (xPagamento.Count() > 0)
                                    {
                                        foreach (var pMov in xPagamento)
                                        {
                                            // The matched payments are summed into vPago. For
                                            // example, 20 and 50 give 70.
                                            vPago += Converte.ToDecimal(pMov.Attribute("vPago").Value.ToString().Replace(".", ","));
                                        }

                                        // The latest payment is the one with the greatest dPag.
                                        // Its date becomes the last-payment date.
                                        var xDtUltPagamento = xPagamento.OrderByDescending(x => Converte.ToDate(x.Attribute("dPag").Value)).FirstOrDefault();
                                        dtUltPag = Converte.ToDateNullable(xDtUltPagamento.Attribute("dPag").Value);
                                    }
                                }

                                // Open installments are always status 0, "Em Aberto".
                                cDados.IndStatus = 0;
                                cDados.DescIndStatus = "Em Aberto";

                                cDados.VRestante = xvRestante;
                                cDados.DhEmi = Converte.ToDate(xVenda.Attribute("dEmi").Value);
                                cDados.DVencimento = Converte.ToDate(xVenda.Attribute("dVenc").Value);
                                cDados.DescLancamento = xDescLanc;
                                // The total is rebuilt as remaining plus paid. With 30 remaining
                                // and 70 paid, VTot is 100.
                                cDados.VTot = xvRestante + vPago;
                                cDados.NumDoc = xVenda.Attribute("numDoc").Value.ToString();
                                cDados.DUltimoPagamento = dtUltPag;
                                cDados.NNf = xNNf;
                                cDados.Doc = xDocDest;
                                cDados.DestRazao = xDestNome;
                                // The id is stored as a Guid, converted from the string used for
                                // matching.
                                cDados.IdMov = Converte.ToGuid(cFiltroMov.xidMov);

                                xRetorno.Add(cDados);
                            }
                        }
                    }
                }

                // Every history entry becomes its own row, whether or not its installment was
                // listed above.
                if (cbStatusEmitido.IsChecked.GetValueOrDefault())
                {
                    if (xHist != null && xHist.Count() > 0)
                    {
                        foreach (var dh in xHist)
                        {
                            var cDados = new Movimentacao_Historico_Vendas.RetornoRelatorio();

                            // These attributes go through Validadores.ToAttributeString instead of
                            // .Value.
                            var xIdMov = Validadores.ToAttributeString(dh.Attribute("IdMov"));
                            var xDestNome = Validadores.ToAttributeString(dh.Attribute("DestNome"));
                            var xDocDest = Validadores.ToAttributeString(dh.Attribute("DocDest"));
                            var xNNf = Converte.ToInt(Validadores.ToAttributeString(dh.Attribute("nNf")));
                            var xvPago = Converte.ToDecimal(Validadores.ToAttributeString(dh.Attribute("vPago")).Replace(".", ","), 2);
                            var xHistorico = Validadores.ToAttributeString(dh.Attribute("historico"));

                            // Payment rows have nothing remaining, so VTot below equals the paid
                            // value.
                            var xvRestante = Converte.ToDecimal(0, 2);

                            // The pattern takes the first run of digits and hyphens containing at
                            // least one hyphen, plus an optional colon in front. For example,
                            // "Parc 12-3" yields "12-3". Without a match, NumDoc is left unset.
                            Regex reg = new Regex(@"(:?[\d-]+-[\d-]+)");
                            var match = reg.Match(xHistorico);

                            if (match.Success)
                                cDados.NumDoc = match.Value;

                            // Payment rows are status 2, labelled "Pgto" followed by the payment
                            // description.
                            cDados.IndStatus = 2;
                            cDados.DescIndStatus = $"Pgto {Validadores.ToAttributeString(dh.Attribute("descPag"))}";

                            cDados.VRestante = xvRestante;
                            // Emission, due and last-payment dates are all taken from the payment
                            // date dPag.
                            cDados.DhEmi = Converte.ToDate(Validadores.ToAttributeString(dh.Attribute("dPag")));
                            cDados.DVencimento = Converte.ToDate(Validadores.ToAttributeString(dh.Attribute("dPag")));
                            cDados.DescLancamento = xHistorico;
                            cDados.VTot = xvRestante + xvPago;
                            cDados.DUltimoPagamento = Converte.ToDateNullable(Validadores.ToAttributeString(dh.Attribute("dPag")));
                            cDados.NNf = xNNf;
                            cDados.Doc = xDocDest;
                            cDados.DestRazao = xDestNome;
                            cDados.IdMov = Converte.ToGuid(xIdMov);

                            xRetorno.Add(cDados);
                        }
                    }
                }

                return xRetorno;
            }
            catch (Exception Ex)
            {
                // The failure is logged under this control's name with a "Vendas Fidelidade"
                // prefix. The caller gets an empty list and cannot tell an error from no results.
                Log.SalvarLogDia(nameof(ConsultaMovs), $"Vendas Fidelidade: {Ex.Message}");
                return new List<Movimentacao_Historico_Vendas.RetornoRelatorio>();
            }
        }

        /// <summary>
        /// Payment-method search; rows carry each sale's payment value and description.
        /// </summary>
        private void BtnPesquisaPagamentos_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.FormaPagamento);
        }

        /// <summary>
        /// Sales with promotions. Rows are built by RetornaControlePromocaoVendas with the discount
        /// value.
        /// </summary>
        private void BtnPesquisarPromocoes_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.PromocaoVendas);
        }

        /// <summary>
        /// Products under promotion, with product, invoice and total fields per row.
        /// </summary>
        private void BtnPromocaoProdutos_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.PromocaoProdutos);
        }

        /// <summary>
        /// Search for gaps in document numbering. Rows carry only the minimal sale identifiers.
        /// </summary>
        private void BtnPuloNumeracoes_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.HistoricoPuloNumeracao);
        }
    }
}
