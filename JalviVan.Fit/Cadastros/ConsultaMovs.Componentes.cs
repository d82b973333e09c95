/*
 * Builds and runs the parts of a movement and sales history query screen: the constructor sets up
 * the history data object from Configuracoes, and RetornaControleFormaPagamento turns one
 * movement's values into a clickable card for GridVendas. PreencherFormaPag loads payment forms
 * into a combo of checkboxes, with an "all" entry tagged -1. checkCombo_Checked keeps that entry
 * and the individual ones consistent, and Registro_PreencherTextDropCheck writes the summary text.
 * Keys, buttons and the filter border route to Registro_Pesquisar with a TpBusca, to
 * Registro_Exportar, or to the filter panel toggle. Scrolling near the bottom adds further rows
 * from LstApoio. The xCarregandoTela flag is shared by the combo handlers and makes them ignore
 * events while it is true.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interação lógica para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Search type kept by the screen; it starts as TpBusca.Nenhum.
        /// </summary>
        private Movimentacao_Historico_Vendas.TpBusca xTpBuscaApoio = Movimentacao_Historico_Vendas.TpBusca.Nenhum;
        /// <summary>
        /// List the scroll handler compares against GridVendas.RowDefinitions.Count to decide
        /// whether more rows remain to be added; while it is null no rows are added on scroll.
        /// </summary>
        private List<Movimentacao_Historico_Vendas.RetornoRelatorio> LstApoio = null;
        private List<Movimentacao_Historico_Vendas.RetornoRelatorio> LstApoioSecundario = null;

        /// <summary>
        /// Starts true. While it is true, checkCombo_Checked and cmbCategoria_SelectionChanged
        /// return at once. checkCombo_Checked also sets it during its own work so that the
        /// IsChecked changes it makes don't re-enter it.
        /// </summary>
        private bool xCarregandoTela = true;

        #region Construtor + Registro Componentes

        public ConsultaMovs()
        {
            // Runs first so the named XAML controls exist before the colours are applied to them.
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this, null);

            // Data object for the history queries, bound to the connection, store and master ids
            // held in Configuracoes.
            xMov = new Movimentacao_Historico_Vendas()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master
            };
        }

        /// <summary>
        /// Returns a fixed-height (60) button whose content is a 6-row by 8-column grid of labels
        /// for one movement, coloured by status. Any exception, for example a missing "BotaoPadrao"
        /// resource, is swallowed and null is returned, so callers must check for null before
        /// adding the result.
        /// </summary>
        private Button RetornaControleFormaPagamento(int xSeqId, Guid? xIdPedido, string xTpMov, int xStatus, string xDescStatus, int xNumCaixa, int xNNF, DateTime xData, string xDoc, string xNomeCliente, int xQtdItens, decimal xVProd, decimal xVPagamento, string xDescPagamento)
        {
            try
            {
                // Text brush and background brush both depend on the status code, so every label
                // on the card shares one colour scheme.
                Brush xBrushFont = Registro_RetFontColorStatus(xStatus);
                Brush xBrushColor = Registro_RetColorStatus(xStatus);

                Button xRet = new Button();
                xRet.Name = "btnPrincipal" + xSeqId.ToString();
                xRet.Focusable = false;
                xRet.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 0, 0));
                xRet.Background = xBrushColor;
                xRet.Margin = new Thickness(0, 0, 4, 4);
                xRet.Padding = new Thickness(0, 0, 0, 0);
                // The card carries the GridVendas panel it is meant for in its Tag.
                xRet.Tag = GridVendas;
                xRet.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xRet.OverridesDefaultStyle = true;
                xRet.BorderThickness = new Thickness(2);
                xRet.Cursor = System.Windows.Input.Cursors.Hand;
                xRet.Height = 60;
                xRet.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xRet.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid xGrid = new Grid();
                xGrid.Margin = new Thickness(-1);

                #region Rows's Grid Principal

                // Six equal star rows let labels be placed by top, middle or bottom thirds through
                // row plus row span rather than by fixed offsets.
                RowDefinition xRow0 = new RowDefinition();
                xRow0.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xRow1 = new RowDefinition();
                xRow1.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xRow2 = new RowDefinition();
                xRow2.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xRow3 = new RowDefinition();
                xRow3.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xRow4 = new RowDefinition();
                xRow4.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xRow5 = new RowDefinition();
                xRow5.Height = new GridLength(1, GridUnitType.Star);

                xGrid.RowDefinitions.Add(xRow0);
                xGrid.RowDefinitions.Add(xRow1);
                xGrid.RowDefinitions.Add(xRow2);
                xGrid.RowDefinitions.Add(xRow3);
                xGrid.RowDefinitions.Add(xRow4);
                xGrid.RowDefinitions.Add(xRow5);

                #endregion

                #region Columns's Grid Principal

                // Column 0 has zero pixel width and holds nothing, so the content effectively
                // starts at column 1. Column 3 is the only star column, so the client name takes
                // whatever width the Auto columns with minimum widths leave.
                ColumnDefinition xCol0 = new ColumnDefinition();
                xCol0.Width = new GridLength(0, GridUnitType.Pixel);

                ColumnDefinition xCol1 = new ColumnDefinition();
                xCol1.Width = new GridLength(0, GridUnitType.Auto); // Seq de ID

                ColumnDefinition xCol2 = new ColumnDefinition();
                xCol2.Width = new GridLength(0, GridUnitType.Auto); // Origem
                xCol2.MinWidth = 80;

                ColumnDefinition xCol3 = new ColumnDefinition();
                xCol3.Width = new GridLength(1, GridUnitType.Star); // TextBlock responsivo para o Cliente

                ColumnDefinition xCol4 = new ColumnDefinition();
                xCol4.Width = new GridLength(0, GridUnitType.Auto);  // Quantidade de Itens
                xCol4.MinWidth = 100;

                ColumnDefinition xCol5 = new ColumnDefinition();
                xCol5.Width = new GridLength(0, GridUnitType.Auto);
                xCol5.MinWidth = 150;

                ColumnDefinition xCol6 = new ColumnDefinition();
                xCol6.Width = new GridLength(0, GridUnitType.Auto);
                xCol6.MinWidth = 150;

                ColumnDefinition xCol7 = new ColumnDefinition();
                xCol7.Width = new GridLength(0, GridUnitType.Auto);
                xCol7.MinWidth = 150;

                xGrid.ColumnDefinitions.Add(xCol0);
                xGrid.ColumnDefinitions.Add(xCol1);
                xGrid.ColumnDefinitions.Add(xCol2);
                xGrid.ColumnDefinitions.Add(xCol3);
                xGrid.ColumnDefinitions.Add(xCol4);
                xGrid.ColumnDefinitions.Add(xCol5);
                xGrid.ColumnDefinitions.Add(xCol6);
                xGrid.ColumnDefinitions.Add(xCol7);

                #endregion

                #region Componentes Internos do Grid

                TextBlock xlblCaixa = new TextBlock();
                // The till number is zero-padded to three digits under the word CAIXA, for example
                // 7 becomes "007".
                xlblCaixa.Inlines.Add(new Run("CAIXA" + Environment.NewLine + xNumCaixa.ToString("000")));
                xlblCaixa.FontSize = 20;
                xlblCaixa.FontWeight = FontWeights.Bold;
                xlblCaixa.Foreground = xBrushFont;
                xlblCaixa.Margin = new Thickness(20, 0, 20, 0);
                xlblCaixa.TextAlignment = TextAlignment.Center;
                xlblCaixa.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblCaixa);

                TextBlock xlblTpMov = new TextBlock();
                // Movement type followed by the fiscal number in bold, as in "TYPE: 123".
                xlblTpMov.Inlines.Add(new Run("" + xTpMov + ": "));
                xlblTpMov.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                xlblTpMov.Foreground = xBrushFont;
                xlblTpMov.TextAlignment = System.Windows.TextAlignment.Left;
                xlblTpMov.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                xlblTpMov.Margin = new Thickness(10, 0, 10, 0);
                xlblTpMov.FontSize = 17;

                xGrid.Children.Add(xlblTpMov);

                TextBlock xlblData = new TextBlock();
                xlblData.Inlines.Add(new Bold(new Run(xDescStatus + " - ")));
                // Status text in bold, then day/month and hour:minute with no year.
                xlblData.Inlines.Add(new Run(xData.ToString("dd/MM HH:mm")));
                xlblData.FontSize = 17;
                xlblData.Foreground = xBrushFont;
                xlblData.Margin = new Thickness(10, 5, 10, 0);
                xlblData.TextAlignment = System.Windows.TextAlignment.Center;
                xlblData.VerticalAlignment = VerticalAlignment.Bottom;

                xGrid.Children.Add(xlblData);

                TextBlock xlblDoc = new TextBlock();

                // A document equal to Configuracoes.Doc_Cliente_Padrao is treated like an empty
                // one and shows "Sem Documento"; only other non-empty documents go through
                // Funcoes.FormataDocumento.
                xlblDoc.Inlines.Add(new Run((String.IsNullOrEmpty((xDoc == Configuracoes.Doc_Cliente_Padrao ? "" : xDoc)) ? "Sem Documento" : Funcoes.FormataDocumento(xDoc))));

                xlblDoc.FontSize = 15;
                xlblDoc.Foreground = xBrushFont;
                xlblDoc.Margin = new Thickness(30, 0, 10, 0);
                xlblDoc.TextWrapping = TextWrapping.NoWrap;
                xlblDoc.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblDoc.VerticalAlignment = VerticalAlignment.Bottom;

                xGrid.Children.Add(xlblDoc);

                TextBlock xlblNomeCliente = new TextBlock();
                // The name falls back to "Consumidor" when the document is the default client
                // document or when the name itself is null or empty; otherwise the given name is
                // shown.
                xlblNomeCliente.Inlines.Add(new Run((String.IsNullOrEmpty((xDoc == Configuracoes.Doc_Cliente_Padrao ? "" : xNomeCliente)) ? "Consumidor" : xNomeCliente)));
                xlblNomeCliente.FontSize = 21;
                xlblNomeCliente.Foreground = xBrushFont;
                xlblNomeCliente.Margin = new Thickness(30, -5, 10, 0);
                xlblNomeCliente.TextWrapping = TextWrapping.NoWrap;
                xlblNomeCliente.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblNomeCliente.VerticalAlignment = VerticalAlignment.Top;
                xGrid.Children.Add(xlblNomeCliente);

                TextBlock xlblQtd = new TextBlock();
                // Count wording: 0 gives "Nenhum Item", 1 gives "1 Item", 5 gives "5 Itens".
                xlblQtd.Text = (xQtdItens == 0 ? "Nenhum Item" : (xQtdItens == 1 ? "1 Item" : xQtdItens.ToString() + " Itens"));
                xlblQtd.FontSize = 15;
                xlblQtd.Foreground = xBrushFont;
                xlblQtd.Margin = new Thickness(15, 0, 15, 0);
                xlblQtd.TextAlignment = TextAlignment.Center;
                xlblQtd.TextWrapping = TextWrapping.NoWrap;
                xlblQtd.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblQtd.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblQtd);

                TextBlock xlblTituloVenda = new TextBlock();
                xlblTituloVenda.Text = "Valor da Venda";
                xlblTituloVenda.FontSize = 12;
                xlblTituloVenda.Foreground = xBrushFont;
                xlblTituloVenda.Margin = new Thickness(15, 0, 15, 0);
                xlblTituloVenda.TextAlignment = TextAlignment.Right;
                xlblTituloVenda.TextWrapping = TextWrapping.NoWrap;
                xlblTituloVenda.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblTituloVenda.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblTituloVenda);

                TextBlock xlblValorVenda = new TextBlock();
                // Amounts are formatted through Configuracoes.RetornaValor with 2 decimal places.
                xlblValorVenda.Text = Configuracoes.RetornaValor(xVProd, 2);
                xlblValorVenda.FontSize = 22;
                xlblValorVenda.FontWeight = FontWeights.Bold;
                xlblValorVenda.Foreground = xBrushFont;
                xlblValorVenda.Margin = new Thickness(15, 0, 15, 0);
                xlblValorVenda.TextAlignment = TextAlignment.Right;
                xlblValorVenda.TextWrapping = TextWrapping.NoWrap;
                xlblValorVenda.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblValorVenda.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblValorVenda);

                TextBlock xlblValorPagamento = new TextBlock();
                xlblValorPagamento.Text = "Valor do Pagamento";
                xlblValorPagamento.FontSize = 12;
                xlblValorPagamento.Foreground = xBrushFont;
                xlblValorPagamento.Margin = new Thickness(15, 0, 15, 0);
                xlblValorPagamento.TextAlignment = TextAlignment.Right;
                xlblValorPagamento.TextWrapping = TextWrapping.NoWrap;
                xlblValorPagamento.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblValorPagamento.VerticalAlignment = VerticalAlignment.Top;

                xGrid.Children.Add(xlblValorPagamento);

                TextBlock xlblValorPag = new TextBlock();
                xlblValorPag.Text = Configuracoes.RetornaValor(xVPagamento, 2);
                xlblValorPag.FontSize = 22;
                xlblValorPag.FontWeight = FontWeights.Bold;
                xlblValorPag.Foreground = xBrushFont;
                xlblValorPag.Margin = new Thickness(15, 0, 15, 0);
                xlblValorPag.TextAlignment = TextAlignment.Right;
                xlblValorPag.TextWrapping = TextWrapping.NoWrap;
                xlblValorPag.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblValorPag.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblValorPag);

                TextBlock xlblFPag = new TextBlock();
                xlblFPag.Text = xDescPagamento;
                xlblFPag.FontSize = 18;
                xlblFPag.FontWeight = FontWeights.Bold;
                xlblFPag.Foreground = xBrushFont;
                xlblFPag.Margin = new Thickness(15, 0, 15, 0);
                xlblFPag.TextAlignment = TextAlignment.Center;
                xlblFPag.TextWrapping = TextWrapping.NoWrap;
                xlblFPag.TextTrimming = TextTrimming.CharacterEllipsis;
                xlblFPag.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xlblFPag);

                #region Definições Posição

                // Rows and spans together set the vertical place of each label. The caixa label
                // spans all 6 rows and centres, the date spans rows 0 to 2 aligned bottom, and the
                // type and number span rows 3 to 5 aligned top. Those two share column 2 and form
                // two lines.
                Grid.SetRow(xlblCaixa, 0);
                Grid.SetRow(xlblData, 0);
                Grid.SetRow(xlblTpMov, 3);
                Grid.SetRow(xlblDoc, 0);
                Grid.SetRow(xlblNomeCliente, 3);
                Grid.SetRow(xlblQtd, 0);

                Grid.SetRow(xlblTituloVenda, 1);
                Grid.SetRow(xlblValorVenda, 2);
                Grid.SetRow(xlblFPag, 0);
                Grid.SetRow(xlblValorPagamento, 1);
                Grid.SetRow(xlblValorPag, 2);

                #endregion

                #region RowSpan

                // xlblNomeCliente gets its row span set twice. The later call, with 6, is the
                // value that holds, so the name spans rows 3 onward.
                Grid.SetRowSpan(xlblData, 3);
                Grid.SetRowSpan(xlblTpMov, 3);
                Grid.SetRowSpan(xlblDoc, 3);
                Grid.SetRowSpan(xlblNomeCliente, 3);
                Grid.SetRowSpan(xlblCaixa, 6);

                Grid.SetRowSpan(xlblValorVenda, 3);
                Grid.SetRowSpan(xlblQtd, 6);
                Grid.SetRowSpan(xlblValorPagamento, 2);
                Grid.SetRowSpan(xlblValorPag, 3);
                Grid.SetRowSpan(xlblNomeCliente, 6);
                Grid.SetRowSpan(xlblFPag, 6);

                #endregion

                #region ColumnSpan

                # endregion

                #region Column

                // Column 3 holds both the document and the client name, and columns 5 and 7 each
                // hold a small title above a large value.
                Grid.SetColumn(xlblCaixa, 1);
                Grid.SetColumn(xlblData, 2);
                Grid.SetColumn(xlblTpMov, 2);
                Grid.SetColumn(xlblDoc, 3);
                Grid.SetColumn(xlblNomeCliente, 3);
                Grid.SetColumn(xlblQtd, 4);

                Grid.SetColumn(xlblValorVenda, 5);
                Grid.SetColumn(xlblTituloVenda, 5);
                Grid.SetColumn(xlblFPag, 6);
                Grid.SetColumn(xlblValorPag, 7);
                Grid.SetColumn(xlblValorPagamento, 7);
                # endregion

                #endregion

                xRet.Content = xGrid;

                return xRet;
            }
            catch
            {
                return null;
            }
        }

        #endregion Construtor + Registro Componentes

        #region Registro Combos

        /// <summary>
        /// Fills cmbFPag with one checkbox per payment form from the database. If the query returns
        /// null, or RetNumero is 1, or filling fails, the combo is left with a single "Não
        /// Encontrado" entry tagged -1.
        /// </summary>
        public void PreencherFormaPag()
        {
            try
            {

                Pagamento_Dados xPag = new Pagamento_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };

                // Queried with empty filters and 0; the rows must expose "pag_idPag" and
                // "pag_descPag", the columns read below.
                DataTable xDt = xPag.Registro_Consulta(string.Empty, string.Empty, 0);
                if (xDt == null || xPag.RetNumero == 1)
                {
                    throw new Exception("Erro ao Consultar o Banco: " + xPag.RetTexto);
                }

                Registro_PreencherCombo(
                    xDt,
                    cmbFPag,
                    "pag_idPag",
                    "pag_descPag");

                // Sets the combo's summary text once the checkboxes exist, which with everything
                // checked collapses to the "all" label.
                Registro_PreencherTextDropCheck(cmbFPag);
            }
            catch
            {
                cmbFPag.Items.Clear();
                cmbFPag.Items.Add(Registro_RetChkCombo(-1, "Não Encontrado"));
            }
        }

        /// <summary>
        /// Rebuilds the combo as an "all" checkbox tagged -1, a separator, and one checkbox per row
        /// tagged with the row's id. A null table throws, and the catch rethrows, so the error
        /// reaches the caller; PreencherFormaPag turns it into the "Não Encontrado" entry.
        /// </summary>
        public void Registro_PreencherCombo(DataTable xdt, ComboBox xCombo, string xColunaId, string xColunaDesc)
        {
            try
            {
                if (xdt == null)
                {
                    throw new Exception("Erro ao Consultar o Banco");
                }

                CheckBox xChkTodos = Registro_RetChkCombo(-1, "Todas as Formas de Pagamento");
                xCombo.Items.Clear();
                xCombo.Items.Add(xChkTodos);

                Separator xSep = new Separator()
                {
                    Height = 1,
                    Background = (Brush)FindResource("Primaria_Control_BorderColor"),
                    Margin = new Thickness(0, 5, 0, 5)
                };
                // The separator is not a CheckBox, so the loops in checkCombo_Checked and
                // Registro_PreencherTextDropCheck skip it.
                xCombo.Items.Add(xSep);

                foreach (DataRow dr in xdt.Rows)
                {
                    xCombo.Items.Add(Registro_RetChkCombo(Converte.ToInt(dr[xColunaId]), Converte.CString(dr[xColunaDesc])));
                }

                xChkTodos.IsChecked = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a checked checkbox whose Tag holds the id and whose content is a TextBlock with
        /// the text. Registro_PreencherTextDropCheck relies on that TextBlock to read the label
        /// back.
        /// </summary>
        public CheckBox Registro_RetChkCombo(int xId, string xDesc)
        {
            CheckBox xRet = new CheckBox();
            xRet.Tag = xId;

            // Checked and Unchecked share one handler, so it must read IsChecked to know which way
            // the box went.
            xRet.Checked += checkCombo_Checked;
            xRet.Unchecked += checkCombo_Checked;

            TextBlock xLbl = new TextBlock();
            xLbl.Text = xDesc;
            xLbl.FontSize = 16;
            xLbl.Margin = new Thickness(0);

            xLbl.Foreground = (Brush)FindResource("Primaria_Control_ForeColor");
            xRet.Content = xLbl;

            // Set after the handlers are attached, so it raises Checked; checkCombo_Checked
            // ignores it while xCarregandoTela is true.
            xRet.IsChecked = true;

            return xRet;
        }

        #endregion Registro Combos

        #region IKeyDown + PainelFiltro

        /// <summary>
        /// Keys are handled here only when Tag is null: Escape goes back, Enter runs the quantity
        /// search, F2 toggles the extra filters, and each marks the event handled. When Tag holds
        /// another IKeyDown, every key is forwarded to it instead. Other Tag values, or other keys,
        /// are left unhandled.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (Tag == null)
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Enter)
                {
                    Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Quantidade);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.F2)
                {
                    Registro_AlterarFiltros(GridMaisFiltros.Visibility == Visibility.Collapsed ? true : false);
                    xEvTecla.Handled = true;
                }
            }
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_AlterarFiltros(bool xVisible)
        {
            // After setting the visibility, Registro_FormatarFiltros updates the F2 hint so it
            // matches the panel's new state.
            GridMaisFiltros.Visibility = (xVisible == true ? Visibility.Visible : Visibility.Collapsed);
            Registro_FormatarFiltros();
        }

        public void Registro_FormatarFiltros()
        {
            // The hint offers the opposite of the current state: collapsed shows "Mais Filtros",
            // visible shows "Menos Filtros".
            if (GridMaisFiltros.Visibility == Visibility.Collapsed)
            {
                LblFiltros.Text = "F2 - Mais Filtros";
            }
            else
            {
                LblFiltros.Text = "F2 - Menos Filtros";
            }
        }

        #endregion IKeyDown + PainelFiltro

        #region Registro Display

        public void Registro_Display()
        {
            if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Cliente_Box)
            {
            }
        }

        #endregion Registro Display

        #region Eventos Componentes

        private void BtnImprimir_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag must hold the movement id, which is converted to a Guid and sent to
            // the thermal printer.
            clEmissaoFiscal.Registro_ImprimirCupom(Converte.CGuid((sender as Button).Tag), clDispositivos.ImpressoraTermica, false);
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            // The search buttons differ only in the TpBusca passed to Registro_Pesquisar; this one
            // matches what Enter does from the keyboard.
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Quantidade);
        }

        private void BtnPesquisarProdutos_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Itens);
        }

        private void BtnPesquisarProdAgrupado_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Item_Agrupado);
        }

        private void BtnPesquisarEntradas_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Entrada);
        }

        private void BtnPesquisarDiaria_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(Movimentacao_Historico_Vendas.TpBusca.Pesquisa_Diaria);
        }

        private void BtnExportarExcel_Click(object sender, RoutedEventArgs e)
        {
            // Registro_Exportar receives 1 from the Excel button and 2 from the text button.
            Registro_Exportar(1);
        }

        private void BtnExportarTxt_Click(object sender, RoutedEventArgs e)
        {
            Registro_Exportar(2);
        }


        /// <summary>
        /// Keeps the "all" box (Tag -1) and the individual boxes consistent. Toggling "all" checks
        /// or unchecks every box. Toggling an individual box checks everything when all ids of 0 or
        /// more are now checked; otherwise it unchecks "all", and unchecks everything if no
        /// individual box is still checked. Example with three forms, all checked: unchecking one
        /// leaves two checked and clears "all"; checking it again re-checks "all".
        /// </summary>
        private void checkCombo_Checked(object sender, RoutedEventArgs e)
        {
            // Skips events raised while the screen is loading and the nested events raised by this
            // handler's own IsChecked changes below.
            if (this.xCarregandoTela)
                return;

            this.xCarregandoTela = true;

            try
            {
                CheckBox xSender = (CheckBox)sender;

                int xId = Converte.ToInt(xSender.Tag);

                var xChecked = false;
                var xUnchecked = true;
                var xUncheckedRestante = true;

                // For the "all" box, its new state decides everything. Checked gives xUnchecked
                // true, so every box is checked. Unchecked gives xUncheckedRestante true, so every
                // box is unchecked.
                if (Converte.ToInt(xSender.Tag) == -1)
                {
                    xChecked = xSender.IsChecked.Value;
                    xUnchecked = xChecked;
                    xUncheckedRestante = !xChecked;
                }
                else
                {
                    // Only boxes with Tag 0 or more count here. Any checked one clears
                    // xUncheckedRestante, and any unchecked one clears xUnchecked, so xUnchecked
                    // stays true only when every individual box is checked.
                    foreach (var xItemRow in (xSender.Parent as ComboBox).Items)
                    {
                        if (xItemRow is CheckBox xItem)
                        {
                            if (xItem.IsChecked.Value)
                            {
                                if (Converte.ToInt(xItem.Tag) >= 0)
                                    xUncheckedRestante = false;
                            }
                            else
                            {
                                if (Converte.ToInt(xItem.Tag) >= 0 && !xItem.IsChecked.Value)
                                    xUnchecked = false;
                            }
                        }
                    }
                }

                foreach (var xItemRow in (xSender.Parent as ComboBox).Items)
                {
                    if (xItemRow is CheckBox xItem)
                    {
                        if (xChecked == true || xUnchecked == true)
                        {
                            xItem.IsChecked = true;
                        }
                        else
                        {
                            // In this branch the "all" box is always cleared, and the others are
                            // cleared only when none of them was left checked.
                            if (Converte.ToInt(xItem.Tag) == -1 || xUncheckedRestante == true)
                            {
                                xItem.IsChecked = false;
                            }
                        }
                    }
                }

                // The sender's parent is taken to be the ComboBox; if it is not, the null use
                // throws and the empty catch leaves the boxes and text as they were.
                Registro_PreencherTextDropCheck(xSender.Parent as ComboBox);

            }
            catch
            {
            }
            finally
            {
                // Runs even after a failure, so the flag is cleared when this handler finishes.
                this.xCarregandoTela = false;
            }
        }

        /// <summary>
        /// Joins the labels of the checked boxes with " / " and trims the trailing separator, so
        /// "Dinheiro / Pix / " becomes "Dinheiro / Pix". If the first checked box has Tag -1 or 0,
        /// the text becomes only that box's label and the scan stops.
        /// </summary>
        private void Registro_PreencherTextDropCheck(ComboBox xSender)
        {
            try
            {
                string xRet = string.Empty;

                foreach (var xItemRow in xSender.Items)
                {
                    if (xItemRow is CheckBox xItem)
                    {
                        if (xItem.IsChecked.Value)
                        {
                            xRet += (xItem.Content as TextBlock).Text + " / ";
                            if (Converte.CInt(xItem.Tag) == -1)
                            {
                                xRet = (xItem.Content as TextBlock).Text + " / ";
                                break;
                            }
                            else if (Converte.CInt(xItem.Tag) == 0)
                            {
                                xRet = (xItem.Content as TextBlock).Text + " / ";
                                break;
                            }
                        }
                    }
                }

                // With no box checked the string is empty and Substring gets a length of -3, which
                // throws, so the catch shows "- Selecione -".
                xSender.Text = xRet.Substring(0, (xRet.Length - 3));

            }
            catch
            {
                xSender.Text = "- Selecione -";
            }
        }

        private void BtnAbrirPesquisar_Click(object sender, RoutedEventArgs e)
        {
            // Shows the search buttons panel when it is hidden and hides it when it is shown.
            GridBotoes.Visibility = (GridBotoes.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible);
        }

        private void cbCliCPFCPNJ_Checked(object sender, RoutedEventArgs e)
        {
            // A checked box clears and disables the client text box; the other branch turns it
            // back on but leaves it empty.
            if (cbCliCPFCPNJ.IsChecked.Value)
            {
                txtCliente.Text = string.Empty;
                txtCliente.IsEnabled = false;
            }
            else
            {
                txtCliente.IsEnabled = true;
            }
        }

        private void cmbCategoria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.xCarregandoTela)
                return;

            // The subcategory reload is left to xTimerCombo_Tick rather than done inside the
            // selection event.
            xTimerCombo.Start();
        }

        private void XTimerCombo_Tick(object sender, EventArgs e)
        {
            // A category with a value above 0 loads its subcategories by the category text;
            // otherwise Criptografia.Criptografar's result is passed in place of a category name.
            if (Converte.ToInt(cmbCategoria.SelectedValue) > 0)
                PreencheDrop.Subcategoria(cmbSubcategoria, cmbCategoria.Text, true);
            else
                PreencheDrop.Subcategoria(cmbSubcategoria, Criptografia.Criptografar("ophd0202", "CHAVE_CRIPTOGRAFIA_AQUI"), true);

            // Picks the last subcategory entry; with no entries this sets -1, which leaves nothing
            // selected.
            cmbSubcategoria.SelectedIndex = cmbSubcategoria.Items.Count - 1;

            // Stopping here makes each Start of the timer fill the subcategories once.
            xTimerCombo.Stop();
        }

        private void BrdFiltros_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the filter border toggles the panel the same way F2 does.
            Registro_AlterarFiltros(GridMaisFiltros.Visibility == Visibility.Collapsed);
        }

        private void ScrollVendas_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange != 0)
            {
                // Fires once a vertical scroll brings the viewport within 100 units of the end of
                // the content.
                if (e.VerticalOffset + e.ViewportHeight + 100 >= e.ExtentHeight)
                {
                    if (LstApoio != null && GridVendas.RowDefinitions.Count > 0)
                    {
                        // Adds one row only while GridVendas has fewer rows than LstApoio has
                        // entries. For example, 20 rows and 50 entries gives 21 <= 50, so a row is
                        // added; 50 rows and 50 entries adds nothing. An empty grid never grows
                        // here.
                        if (GridVendas.RowDefinitions.Count + 1 <= LstApoio.Count)
                        {
                            Registro_GerarNovoFilhoGrid(null, 0);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
