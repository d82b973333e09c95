/*
 * Runs a sales-history search for the chosen report type and shows its rows and totals on screen.
 * Registro_Pesquisar checks the date range and fetches rows through Registro_RetListPesquisa. It
 * stores them in LstApoio and clears the grid, then a switch on the report type sets labels,
 * visibility and the quantity, value and profit sums. It then draws up to twenty rows with
 * Registro_GerarNovoFilhoGrid and, unless the case wrote its own footer, fills the footer from
 * those sums. The loading overlay is shown just before the switch and hidden after the try block
 * ends, whether normally or through the catch.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {

        /// <summary>
        /// The chosen type is kept in xTpBuscaApoio, and the fetched rows become LstApoio unless
        /// the search comes back empty.
        /// </summary>
        private void Registro_Pesquisar(JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca xTpBusca)
        {
            try
            {
                // The button grid is hidden before anything else, so a search that returns early
                // also leaves it hidden.
                GridBotoes.Visibility = Visibility.Collapsed;

                // If date validation fails, the method returns before fetching and before the
                // loading overlay is shown.
                if (!Configuracoes.ValidarDataInicialFinal(txtDtInicial, txtDtFinal, true, "Validação de Data", ""))
                    return;

                xTpBuscaApoio = xTpBusca;
                var lstretorno = Registro_RetListPesquisa(xTpBusca);
                // A RetNumero of 1 on xMov is treated like an empty result: the grid is cleared
                // with true and the method returns, so LstApoio keeps its previous rows.
                if (xMov.RetNumero == 1 || lstretorno == null || lstretorno.Count == 0)
                {
                    Registro_LimparGrid(true);
                    return;
                }

                LstApoio = lstretorno;
                // Reset here so that only the Entradas case leaves a secondary list set.
                LstApoioSecundario = null;

                Registro_LimparGrid(false);


                // These sums stay at zero for any case that does not assign them, and the footer
                // then shows those zeros.
                decimal qtdItens = 0;
                decimal vItens = 0;
                decimal vPercLucro = 0;
                decimal vlucro = 0;
                // Visibility and label texts are put back to their defaults because a previous
                // search may have collapsed or renamed them. TxtQtdVendas is emptied so that the
                // fallback after the switch can tell whether a case filled it.
                lblQtdItens.Visibility = Visibility.Visible;
                TxtQtdItens.Visibility = Visibility.Visible;
                TxtVLucro.Visibility = Visibility.Visible;
                lblTotalLucro.Visibility = Visibility.Visible;
                lblTotalVendas.Visibility = Visibility.Visible;
                TxtQtdVendas.Text = string.Empty;
                lblValorTotal.Text = "Valor Total";
                lblTotalVendas.Text = "Qtde. Vendas";
                lblQtdItens.Text = "Qtde. Total Itens";
                // Cases that write their own footer values set this to false, so the common footer
                // block is skipped.
                bool lEnableRodape = true;

                Configuracoes.MostrarCarregando("Carregando Conteúdo", "Estamos Procurando as Vendas que se adequam ao Filtro Escolhido");
                switch (xTpBusca)
                {
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.VendasAnalitico:
                        {
                            // The item count covers every row, but value and profit count only
                            // rows whose IndStatus is 2. For rows with QtdItens 3 (status 2) and 2
                            // (status 1), qtdItens is 5 and only the first row adds value.
                            qtdItens = lstretorno.Sum(x => x.QtdItens);
                            vItens = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VTot);
                            vlucro = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VLucro);
                            lblTotalLucro.Text = "Lucro R$ (%)";
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.VendasSintatico:
                        {
                            qtdItens = lstretorno.Sum(x => x.QProd);
                            vItens = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VItem);
                            vlucro = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VLucro);
                            lblQtdItens.Text = "Qtde. Total Itens";
                            lblTotalVendas.Text = "Qtde. Vendas";
                            break;
                        }

                    // Only the label changes here, so the footer shows zero quantity, value and
                    // profit.
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.TiposRecebimento:
                        {
                            lblTotalVendas.Text = "Total de Cupons";
                            break;
                        }

                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.ProdutosVendidos:
                        {
                            lblQtdItens.Text = "Qtde. Total";
                            lblTotalVendas.Text = "Produtos";
                            qtdItens = lstretorno.Sum(x => x.QProd);
                            vItens = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VItem);
                            vlucro = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VLucro);
                            // The sales count is the number of distinct CodProd values. For
                            // example, five rows covering two products give "2".
                            TxtQtdVendas.Text = lstretorno.GroupBy(x => x.CodProd).Count().ToString();
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.FinanceiroDiario:
                        {
                            lblQtdItens.Visibility = Visibility.Collapsed;
                            TxtQtdItens.Visibility = Visibility.Collapsed;
                            TxtVLucro.Visibility = Visibility.Collapsed;
                            lblTotalLucro.Visibility = Visibility.Collapsed;
                            lblTotalVendas.Text = "Dias";
                            // Every row's VTot is summed with no IndStatus filter, and the profit
                            // fields are hidden.
                            vItens = lstretorno.Sum(x => x.VTot);
                            break;
                        }
                    // This case writes the footer text itself. TxtQtdVendas stays empty, so the
                    // fallback below fills it with the count of distinct IdMov.
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.VendasCrediario:
                        {
                            lblQtdItens.Visibility = Visibility.Collapsed;
                            TxtQtdItens.Visibility = Visibility.Collapsed;
                            txtValorFinal.Visibility = Visibility.Collapsed;
                            lblTotalVendas.Text = "Qtd. Vendas";
                            lblTotalVendas.Visibility = Visibility.Visible;
                            lblValorTotal.Text = "Total Vendas";
                            lblValorTotal.Visibility = Visibility.Visible;
                            TxtVProd.Visibility = Visibility.Visible;
                            TxtVProd.Text = lstretorno.Sum(x => x.VTot).RetornaValor();
                            lblTotalLucro.Text = "Total Receber";
                            TxtVLucro.Visibility = Visibility.Visible;
                            lblTotalLucro.Visibility = Visibility.Visible;
                            TxtVLucro.Text = lstretorno.Sum(x => x.VRestante).RetornaValor();
                            lEnableRodape = false;
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.Recebimento_Crediario:
                        {
                            txtValorFinal.Visibility = Visibility.Collapsed;
                            lblTotalVendas.Text = "Qtd. Vendas";
                            lblTotalVendas.Visibility = Visibility.Visible;
                            TxtQtdVendas.Text = lstretorno.Sum(x => x.QtdVendas).ToString();
                            lblValorTotal.Text = "Total Receber";
                            lblValorTotal.Visibility = Visibility.Visible;
                            TxtVProd.Visibility = Visibility.Visible;
                            TxtVProd.Text = lstretorno.Sum(x => x.VRestante).RetornaValor();
                            lblTotalLucro.Text = "Total Vendas";
                            TxtVLucro.Visibility = Visibility.Visible;
                            lblTotalLucro.Visibility = Visibility.Visible;
                            TxtVLucro.Text = lstretorno.Sum(x => x.VTot).RetornaValor();
                            lblQtdItens.Text = "Total Recebido";
                            lblQtdItens.Visibility = Visibility.Visible;
                            TxtQtdItens.Visibility = Visibility.Visible;
                            // The amount received per row is VTot minus VRestante. For example,
                            // VTot 100 with VRestante 30 adds 70.
                            TxtQtdItens.Text = lstretorno.Sum(x => (x.VTot - x.VRestante)).RetornaValor();
                            lEnableRodape = false;
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.Trocas:
                        {
                            lblQtdItens.Text = "Itens";
                            lblTotalVendas.Text = "Qtde. Vendas";
                            // Rows can repeat per IdMov, so only the first row's QtdItens in each
                            // group is used. Two rows for IdMov 7, each with QtdItens 4, add 4,
                            // not 8.
                            qtdItens = lstretorno.GroupBy(x => x.IdMov).Select(x => new { QtdItens = x.First().QtdItens }).Sum(x => x.QtdItens);
                            vItens = lstretorno.Where(y => y.IndStatus == 2).Sum(x => x.VPagamento);
                            vlucro = 0;
                            lblTotalLucro.Visibility = Visibility.Collapsed;
                            TxtVLucro.Visibility = Visibility.Collapsed;
                            break;
                        }

                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.Entradas:
                        {
                            // At this point LstApoio still holds the raw rows, so they are kept in
                            // LstApoioSecundario. LstApoio then becomes one summary row per NNf,
                            // Doc, ChaveNF and DestRazao, with the latest DhEmi, the row count as
                            // QtdItens and summed VTot and QProd, ordered by DhEmi. The grid below
                            // shows these summaries.
                            LstApoioSecundario = LstApoio;
                            LstApoio = lstretorno.GroupBy(x => new { x.NNf, x.Doc, x.ChaveNF, x.DestRazao }).Select(newGroup => new Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.RetornoRelatorio() { NNf = newGroup.Key.NNf, DhEmi = newGroup.Max(x => x.DhEmi), Doc = newGroup.Key.Doc, ChaveNF = newGroup.Key.ChaveNF, DestRazao = newGroup.Key.DestRazao, QtdItens = newGroup.Count(), VTot = newGroup.Sum(x => x.VTot), QProd = newGroup.Sum(x => x.QProd) }).OrderBy(x => x.DhEmi).ToList();
                            // The totals still come from the raw rows, not from the grouped ones.
                            qtdItens = lstretorno.Sum(x => x.QProd);
                            vItens = lstretorno.Sum(x => x.VTot);
                            vlucro = 0;
                            int nqtdEntradas = LstApoio.Count();
                            lblTotalVendas.Text = "Entradas";
                            TxtQtdVendas.Text = nqtdEntradas.ToString();
                            TxtQtdItens.Text = qtdItens.RetornaQuantidade();
                            TxtVProd.Text = vItens.RetornaValor();
                            lblTotalLucro.Visibility = Visibility.Collapsed;
                            TxtVLucro.Visibility = Visibility.Collapsed;
                            lEnableRodape = false;
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.Descontos:
                        {
                            TxtVLucro.Visibility = Visibility.Collapsed;
                            lblTotalLucro.Visibility = Visibility.Collapsed;
                            lblQtdItens.Text = "Qtde. Total";
                            lblTotalVendas.Text = "Qtde. Registros";
                            lblValorTotal.Text = "Total Desconto";
                            // Quantity and discount sum only rows with IndStatus 2, while the
                            // record count uses every row.
                            qtdItens = lstretorno.Where(x => x.IndStatus == 2).Sum(s => s.QtdItens);
                            vItens = lstretorno.Where(x => x.IndStatus == 2).Sum(s => s.VDesc);
                            TxtQtdVendas.Text = lstretorno.Count().ToString("G0");
                            break;
                        }
                    case JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.Canceladas:
                        {
                            TxtVLucro.Visibility = Visibility.Collapsed;
                            lblTotalLucro.Visibility = Visibility.Collapsed;
                            lblQtdItens.Text = "Qtde. Total";
                            lblTotalVendas.Text = "Qtde. Registros";
                            lblValorTotal.Text = "Valor Total";
                            // Same rule as Descontos, but it sums VTot instead of VDesc.
                            qtdItens = lstretorno.Where(x => x.IndStatus == 2).Sum(s => s.QtdItens);
                            vItens = lstretorno.Where(x => x.IndStatus == 2).Sum(s => s.VTot);
                            TxtQtdVendas.Text = lstretorno.Count().ToString("G0");
                            break;
                        }
                }

                // Add New Child
                ScrollVendas.ScrollToTop();
                // At most the first 20 entries of LstApoio are drawn here, each with its index.
                for (int i = 0; i < (LstApoio.Count > 20 ? 20 : LstApoio.Count); i++)
                {
                    Registro_GerarNovoFilhoGrid(LstApoio[i], i);
                }



                // Cases that did not set a positive count get the number of distinct IdMov in the
                // raw rows. For example, six rows from three movements show "3".
                if (string.IsNullOrEmpty(TxtQtdVendas.Text) || !(TxtQtdVendas.Text.ToInt() > 0))
                    TxtQtdVendas.Text = lstretorno.GroupBy(x => x.IdMov).Count().ToString();

                if (lEnableRodape)
                {
                    // The percentage comes from the value and profit sums and is shown to two
                    // decimals after the profit amount.
                    vPercLucro = CalculaPercentualLucro(vItens, vlucro);

                    TxtQtdItens.Text = qtdItens.RetornaQuantidade();
                    TxtVProd.Text = vItens.RetornaValor();
                    TxtVLucro.Text = vlucro.RetornaValor() + " (" + vPercLucro.ToString("F2") + "%)";
                }
                // The buttons are hidden again and the footer is shown once the rows are drawn.
                GridBotoes.Visibility = Visibility.Collapsed;
                GridRodape.Visibility = Visibility.Visible;
            }
            catch
            {
                // Any exception is swallowed after hiding the overlay, so the grid and footer may
                // be left partly filled.
                Configuracoes.OcultarCarregando();
            }
            // Runs after a normal finish and also after the catch.
            Configuracoes.OcultarCarregando();
        }
    }
}
