/*
 * Part of ConsultaMovs that holds the screen setup, the movement cards and the export of the last
 * search. Show refills the filter lists and starts a 100 ms timer. The search results feed
 * LstApoio and xTpBuscaApoio, which Registro_Exportar reads, and each result becomes a card button
 * in GridVendas. Cards are built by RetornaControlePrincipal for movements and by
 * RetornaControlePuloNumeracao for skipped numbers. Both take their colours from the status
 * helpers, which turn a cancelled movement (status 3) gray. Registro_LimparGrid empties the cards;
 * when nothing was found it also drops LstApoio, so export refuses until the next search.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Cadastros
{
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Raised by Registro_BotaoVoltar so the host can close this screen.
        /// </summary>
        public event Fechar OnFechou;

        /// <summary>
        /// Holds the filters of the last search; the constructor sets its connection and store.
        /// </summary>
        private Movimentacao_Historico_Vendas xMov;

        /// <summary>
        /// Created once by Show with a 100 ms interval and started again at the end of each Show.
        /// XTimerCombo_Tick handles its ticks.
        /// </summary>
        private DispatcherTimer xTimerCombo;

        /// <summary>
        /// Fills the payment, category and brand lists each time the screen is shown. The dates are
        /// filled only when empty, so reopening keeps the last period searched.
        /// </summary>
        public void Show()
        {
            // xCarregandoTela stays true while the lists and filters are being refilled and is
            // cleared just before the timer starts.
            xCarregandoTela = true;

            // The null check keeps Show from creating a second timer or adding the Tick handler
            // again when the screen is shown repeatedly.
            if (xTimerCombo == null)
            {
                xTimerCombo = new DispatcherTimer() { Interval = new TimeSpan(0, 0, 0, 0, 100) };
                xTimerCombo.Tick += XTimerCombo_Tick;
            }

            if (string.IsNullOrWhiteSpace(txtDtInicial.Text))
            {
                txtDtInicial.Text = DateTime.Now.ToString("dd/MM/yyyy");
                txtDtFinal.Text = DateTime.Now.ToString("dd/MM/yyyy");
            }

            PreencherFormaPag();
            PreencheDrop.Categoria(cmbCategoria, true);
            PreencheDrop.Marca(cmbMarca, true);
            // Each list starts on its last entry every time the screen is shown.
            cmbCategoria.SelectedIndex = cmbCategoria.Items.Count - 1;
            cmbMarca.SelectedIndex = cmbMarca.Items.Count - 1;

            // Runs after all the lists are filled, so it sees the final selections.
            Registro_FormatarFiltros();
            xCarregandoTela = false;
            xTimerCombo.Start();
            txtDtInicial.Focus();
        }

        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        /// Clears the cards and hides the footer. With xSemRegistro true, one card tells that
        /// nothing was found and the last list is dropped, so scrolling adds nothing to it.
        /// </summary>
        private void Registro_LimparGrid(bool xSemRegistro)
        {
            GridRodape.Visibility = Visibility.Hidden;

            // Both the children and the row definitions are cleared, because the cards are placed
            // by row index.
            GridVendas.Children.Clear();
            GridVendas.RowDefinitions.Clear();

            if (xSemRegistro)
            {
                // With LstApoio null, Registro_Exportar shows its warning instead of exporting.
                LstApoio = null;
                // A single row holds the message card at row 0.
                GridVendas.RowDefinitions.Add(new RowDefinition());

                Button xBrdPrincipal = new Button();
                xBrdPrincipal.Background = (Brush)FindResource("Terciaria_Background");
                xBrdPrincipal.Focusable = false;
                xBrdPrincipal.Padding = new Thickness(20);
                // The Tag is GridVendas, as on the movement cards.
                xBrdPrincipal.Tag = GridVendas;
                xBrdPrincipal.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xBrdPrincipal.OverridesDefaultStyle = true;
                xBrdPrincipal.Content = new TextBlock()
                {
                    Text = "Nenhuma Venda foi Localizada",
                    FontSize = 24,
                    Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                    TextAlignment = TextAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                GridVendas.Children.Add(xBrdPrincipal);
                Grid.SetRow(xBrdPrincipal, 0);
            }
        }

        /// <summary>
        /// A cancelled movement (status 3) is shown gray and a little darker; any other status keeps
        /// the theme background.
        /// </summary>
        private Brush Registro_RetColorStatus(int xStatus)
        {
            // For status 3 the theme colour loses all saturation and then 0.1 of brightness.
            // Statuses 0, 1, 2 or any other value return the resource unchanged.
            if (xStatus == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_Background");
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCor.Color, decimal.Zero), -0.1m));
            }
            return (Brush)FindResource("Secundaria_Background");
        }

        /// <summary>
        /// Same rule as Registro_RetColorStatus for the text, darkened by 0.2 to stay readable.
        /// </summary>
        private Brush Registro_RetFontColorStatus(int xStatus)
        {
            if (xStatus == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_ForeColor");
                // Same steps as the background but darker by 0.2.
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCor.Color, decimal.Zero), -0.2m));
            }
            return (Brush)FindResource("Secundaria_ForeColor");
        }

        /// <summary>
        /// The payment methods checked in cmbFPag as &lt;root&gt;&lt;idPag&gt;..&lt;/idPag&gt;&lt;/root&gt;. With
        /// the all box (Tag -1) checked no filter is sent; with nothing checked the single idPag
        /// int.MaxValue matches no method, as on the contingency screen.
        /// </summary>
        private XElement RetFormaPag()
        {
            XElement xRet = new XElement("root");
            // Only CheckBox items count, and the first checked one tagged -1 ends the loop with
            // null even if others are checked. With boxes tagged 1 and 3 checked the result is
            // <root><idPag>1</idPag><idPag>3</idPag></root>.
            foreach (var xItem in cmbFPag.Items)
            {
                if (xItem is CheckBox xChk && xChk.IsChecked.Value)
                {
                    if (Converte.ToInt(xChk.Tag) == -1)
                        return null;
                    xRet.Add(new XElement("idPag", Converte.ToInt(xChk.Tag)));
                }
            }
            if (!xRet.HasElements)
                xRet.Add(new XElement("idPag", int.MaxValue));
            return xRet;
        }

        /// <summary>
        /// The screen offers no status choice of its own, so every status is searched.
        /// </summary>
        private XElement Registro_RetStatus()
        {
            return null;
        }

        /// <summary>
        /// The screen offers no movement type choice of its own, so every type is searched.
        /// </summary>
        private XElement Registro_RetTpMov()
        {
            return null;
        }

        /// <summary>
        /// Profit as a percentage of the value, with two decimals; 0 when there is no value.
        /// For example, 25.00 of profit on 200.00 gives 12.50.
        /// </summary>
        private decimal CalculaPercentualLucro(decimal xVTotal, decimal xVLucro)
        {
            // Guards the division; a zero value gives 0 percent whatever the profit.
            if (xVTotal == 0)
                return 0;
            // Math.Round on a decimal rounds midpoints to even by default, so 1.00 of profit on
            // 800.00 gives 0.125, which becomes 0.12.
            return Math.Round(xVLucro / xVTotal * 100, 2);
        }

        /// <summary>
        /// Preview writes the report with the GENERICO model to visurelatorio.txt in the current
        /// directory and opens it; printing sends it to the thermal printer.
        /// </summary>
        private void Registro_Visualizar(bool xModoSimulacao, string xTexto)
        {
            if (xModoSimulacao)
            {
                // The fixed file name means each preview overwrites the last one.
                string xArquivo = Path.Combine(Funcoes.CurrentDirectory, "visurelatorio.txt");
                Impressao.ImprimirPorta("GENERICO", xTexto, xArquivo, 1);
                // Process.Start opens the text file with the program Windows associates with it.
                Process.Start(xArquivo);
            }
            else
            {
                // The printer model and port come from clDispositivos.ImpressoraTermica, and one
                // copy is printed.
                Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, xTexto, clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
            }
        }

        /// <summary>
        /// Exports the last search: 1 writes its table to a CSV file in the current directory, 2
        /// prints (or previews) the text report of that kind of search.
        /// </summary>
        private void Registro_Exportar(int xTpExportacao)
        {
            // Nothing is exported until a search has filled LstApoio with at least one row.
            if (LstApoio == null || LstApoio.Count == 0)
            {
                Configuracoes.MostrarMensagem("Histórico de Movimentos", "Pesquise as vendas para poder exportar.", Mensagem.TpMensagem.Alerta);
                return;
            }

            try
            {
                if (xTpExportacao == 1)
                {
                    // The CSV takes the table of the last search kind. The timestamp in the name
                    // goes down to the second, and the method returns without printing.
                    Configuracoes.Registro_ExportarCSV(Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio), Path.Combine(Funcoes.CurrentDirectory, "historico-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
                    return;
                }

                // Each search kind prints its own report. Fidelidade and TicketMedio share the
                // "Crediário" report, and a kind not listed here prints nothing.
                switch (xTpBuscaApoio)
                {
                    case Movimentacao_Historico_Vendas.TpBusca.Resumido:
                        Registro_ExportarTxtVenda("Histórico de Vendas", "", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Analitico:
                        Registro_ExportarTxtProduto("Itens Vendidos", "", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Produto:
                        Registro_ExportarSumarizarProduto("Produtos Vendidos", "", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.DataMovimento:
                        Registro_ExportarSumarizarDia("Financeiro Diário", "", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Venda:
                        Registro_ExportarTxtFormaPagamento("Formas de Pagamento", "", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Entrada:
                        Registro_ExportarEntradas("Entradas");
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Promocao:
                        Registro_ExportarPromocaoAplicadas("Promoções", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.ReimpressaoCupom:
                        Registro_ExportarPromocaoProdutos("Promoções por Produto", txtDtInicial.Text, txtDtFinal.Text);
                        break;
                    case Movimentacao_Historico_Vendas.TpBusca.Fidelidade:
                    case Movimentacao_Historico_Vendas.TpBusca.TicketMedio:
                        Registro_ExportarFidelidade("Crediário");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the CSV or a report is shown as an error message instead of
                // ending the screen.
                Configuracoes.MostrarMensagem("Histórico de Movimentos", "Não foi possível exportar. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Builds the card of one movement: the print button, the till, the number with status and
        /// time, the customer, the item count and the value with its profit. Returns null if any
        /// step fails, like the other cards.
        /// </summary>
        private Button RetornaControlePrincipal(int xSeqId, Guid? xIdMov, string xTpMov, int xStatus, string xDescStatus, int xNumCaixa, int xNNF, DateTime xData, string xDoc, string xNomeCliente, decimal xQtdItens, decimal xVProd, decimal xPercLucro, decimal xVLucro, string xObservacao)
        {
            try
            {
                // The two brushes are computed once and reused by every part of the card, so
                // status 3 grays the whole card.
                Brush xFontC = Registro_RetFontColorStatus(xStatus);
                Brush xBkgC = Registro_RetColorStatus(xStatus);

                Button xRet = new Button();
                // The name is made unique per card by xSeqId.
                xRet.Name = "btnPrincipal" + xSeqId.ToString();
                xRet.Focusable = false;
                xRet.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                xRet.Background = xBkgC;
                xRet.Margin = new Thickness(0, 0, 4, 4);
                xRet.Padding = new Thickness(0);
                xRet.Tag = GridVendas;
                xRet.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xRet.OverridesDefaultStyle = true;
                xRet.BorderThickness = new Thickness(2);
                xRet.Height = 60;
                xRet.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xRet.VerticalContentAlignment = VerticalAlignment.Stretch;
                // The observation appears as a tooltip only when it has text.
                if (!string.IsNullOrEmpty(xObservacao))
                    xRet.ToolTip = xObservacao;

                // Two rows and six columns: print button, till, status and number, customer,
                // quantity, then value and profit. Only the customer column is star-sized, so it
                // takes the remaining width and its texts are trimmed with an ellipsis.
                Grid xGrid = new Grid() { Margin = new Thickness(-1) };
                xGrid.RowDefinitions.Add(new RowDefinition());
                xGrid.RowDefinitions.Add(new RowDefinition());
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(55) });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 80 });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 100 });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 250 });

                // The print button carries the movement id that BtnImprimir_Click reprints.
                Button xBtnImprimir = new Button();
                xBtnImprimir.Content = new Image()
                {
                    Source = Configuracoes.Cor_PDV.MontarImagem(new BitmapImage(new Uri("pack://application:,,,/Images/Impressora.png")), ((SolidColorBrush)xFontC).Color),
                    Width = 32,
                    Height = 32
                };
                xBtnImprimir.ToolTip = "Clique para Imprimir esta Venda";
                xBtnImprimir.Focusable = false;
                xBtnImprimir.Width = 46;
                xBtnImprimir.Height = 46;
                xBtnImprimir.Margin = new Thickness(1);
                xBtnImprimir.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xBtnImprimir.Background = xBkgC;
                xBtnImprimir.BorderThickness = new Thickness(0);
                // The Tag is the movement id (possibly null) that BtnImprimir_Click reads.
                xBtnImprimir.Tag = xIdMov;
                xBtnImprimir.Click += BtnImprimir_Click;
                Grid.SetRowSpan(xBtnImprimir, 2);
                xGrid.Children.Add(xBtnImprimir);

                // The till is padded to three digits, so till 7 shows as "CAIXA" over "007".
                TextBlock xlblCaixa = new TextBlock() { Text = "CAIXA" + Environment.NewLine + xNumCaixa.ToString("000"), FontSize = 20, FontWeight = FontWeights.Bold, Foreground = xFontC, Margin = new Thickness(20, 0, 20, 0), TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRowSpan(xlblCaixa, 2);
                Grid.SetColumn(xlblCaixa, 1);
                xGrid.Children.Add(xlblCaixa);

                TextBlock xlblData = new TextBlock() { FontSize = 17, Foreground = xFontC, Margin = new Thickness(10, 5, 10, 0), VerticalAlignment = VerticalAlignment.Bottom };
                xlblData.Inlines.Add(new Bold(new Run(xDescStatus + " - ")));
                // The upper line shows the status and the day, month and time, without the year.
                xlblData.Inlines.Add(new Run(xData.ToString("dd/MM HH:mm")));
                Grid.SetColumn(xlblData, 2);
                xGrid.Children.Add(xlblData);

                TextBlock xlblNumero = new TextBlock() { FontSize = 17, Foreground = xFontC, Margin = new Thickness(10, 0, 10, 0), VerticalAlignment = VerticalAlignment.Top };
                xlblNumero.Inlines.Add(new Run(xTpMov + ": "));
                xlblNumero.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                Grid.SetRow(xlblNumero, 1);
                Grid.SetColumn(xlblNumero, 2);
                xGrid.Children.Add(xlblNumero);

                // The store's default customer document counts as no document, as on the other
                // sale screens.
                bool xSemCliente = string.IsNullOrEmpty(xDoc) || xDoc == Configuracoes.Doc_Cliente_Padrao;
                TextBlock xlblDoc = new TextBlock() { Text = xSemCliente ? "Sem Documento" : Funcoes.FormataDocumento(xDoc), FontSize = 15, Foreground = xFontC, Margin = new Thickness(30, 0, 10, 0), TextTrimming = TextTrimming.CharacterEllipsis, VerticalAlignment = VerticalAlignment.Bottom };
                Grid.SetColumn(xlblDoc, 3);
                xGrid.Children.Add(xlblDoc);

                // The name shows "Consumidor" when there is no real document or no name. A stored
                // name is hidden when the document is the default one.
                TextBlock xlblCliente = new TextBlock() { Text = xSemCliente || string.IsNullOrEmpty(xNomeCliente) ? "Consumidor" : xNomeCliente, FontSize = 21, Foreground = xFontC, Margin = new Thickness(30, -5, 10, 0), TextTrimming = TextTrimming.CharacterEllipsis, VerticalAlignment = VerticalAlignment.Top };
                Grid.SetRow(xlblCliente, 1);
                Grid.SetColumn(xlblCliente, 3);
                xGrid.Children.Add(xlblCliente);

                // 0 gives "Nenhum Item" and 1 gives "1 Item". Any other amount is formatted by
                // RetornaQuantidade and followed by " Itens".
                TextBlock xlblQtd = new TextBlock() { Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : Configuracoes.RetornaQuantidade(xQtdItens) + " Itens", FontSize = 21, Foreground = xFontC, Margin = new Thickness(15, 0, 15, 0), TextAlignment = TextAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRowSpan(xlblQtd, 2);
                Grid.SetColumn(xlblQtd, 4);
                xGrid.Children.Add(xlblQtd);

                TextBlock xlblValor = new TextBlock() { Text = Configuracoes.RetornaValor(xVProd, 2), FontSize = 26, FontWeight = FontWeights.Bold, Foreground = xFontC, Margin = new Thickness(15, 0, 15, 0), TextAlignment = TextAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
                Grid.SetColumn(xlblValor, 5);
                xGrid.Children.Add(xlblValor);

                // The percentage always has two decimals, so 12.5 shows as 12.50.
                TextBlock xlblLucro = new TextBlock() { Text = $"Lucro: {Configuracoes.RetornaValor(xVLucro, 2)} ({xPercLucro.ToString("F2")}%)", FontSize = 14, Foreground = xFontC, Margin = new Thickness(15, 0, 15, 0), TextAlignment = TextAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRow(xlblLucro, 1);
                Grid.SetColumn(xlblLucro, 5);
                xGrid.Children.Add(xlblLucro);

                xRet.Content = xGrid;
                return xRet;
            }
            catch
            {
                // Any exception yields null instead of a card, so the caller receives no control
                // for that movement.
                return null;
            }
        }

        /// <summary>
        /// Builds the card of one number missing from the sequence: the till, the number and the
        /// approximate time it should have been issued. Returns null if any step fails.
        /// </summary>
        private Button RetornaControlePuloNumeracao(int xSeqId, Guid? xIdMov, int xTpMov, int xNumCaixa, int xNNF, DateTime xData)
        {
            try
            {
                // Status 0 never matches the cancelled rule, so skipped numbers always use the
                // normal theme colours.
                Brush xFontC = Registro_RetFontColorStatus(0);

                Button xRet = new Button();
                xRet.Name = "btnPrincipal" + xSeqId.ToString();
                xRet.Focusable = false;
                xRet.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                xRet.Background = Registro_RetColorStatus(0);
                xRet.Margin = new Thickness(0, 0, 4, 4);
                xRet.Padding = new Thickness(0);
                xRet.Tag = GridVendas;
                xRet.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xRet.OverridesDefaultStyle = true;
                xRet.BorderThickness = new Thickness(2);
                xRet.Height = 60;
                xRet.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xRet.VerticalContentAlignment = VerticalAlignment.Stretch;

                // A single row with three columns: till, the skipped number (star-sized), then the
                // approximate time.
                Grid xGrid = new Grid() { Margin = new Thickness(-1) };
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                xGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 250 });

                TextBlock xlblCaixa = new TextBlock() { Text = "CAIXA" + Environment.NewLine + xNumCaixa.ToString("000"), FontSize = 20, FontWeight = FontWeights.Bold, Foreground = xFontC, Margin = new Thickness(20, 0, 20, 0), TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                xGrid.Children.Add(xlblCaixa);

                TextBlock xlblNumero = new TextBlock() { FontSize = 21, Foreground = xFontC, Margin = new Thickness(30, 0, 10, 0), VerticalAlignment = VerticalAlignment.Center };
                xlblNumero.Inlines.Add(new Run("Numeração Pulada: "));
                xlblNumero.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                Grid.SetColumn(xlblNumero, 1);
                xGrid.Children.Add(xlblNumero);

                // Unlike the movement card, this time includes the year.
                TextBlock xlblData = new TextBlock() { Text = "Aproximadamente " + xData.ToString("dd/MM/yyyy HH:mm"), FontSize = 17, Foreground = xFontC, Margin = new Thickness(15, 0, 15, 0), TextAlignment = TextAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
                Grid.SetColumn(xlblData, 2);
                xGrid.Children.Add(xlblData);

                xRet.Content = xGrid;
                return xRet;
            }
            catch
            {
                // As with the movement card, a failure gives null instead of a card.
                return null;
            }
        }
    }
}
