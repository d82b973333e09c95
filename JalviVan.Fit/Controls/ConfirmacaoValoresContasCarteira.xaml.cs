/*
 * Lets the operator confirm payment of a set of invoices (BaixaFatura): Registro_Inicial totals
 * their Valor and Juros, prefills the amount and history, and fills a list of payment-method
 * buttons. Keyboard input arrives through ManipulaTeclaForm and mouse or touch through the row
 * handlers, editing the document number, history and received amount according to the grid row
 * that holds the BrdFoco marker. Registro_CalcularValores compares the received amount with the
 * total, and the Sim/Não radios then let Registro_CalculaDescAcrescimo turn the difference into a
 * discount, a fine, change or a partial payment. While the control's own Tag equals GridScrollFPag
 * the keys move through the payment list, and GridScrollFPag.Tag holds the highlighted button.
 * Registro_Pagar validates, prorates interest and raises OnConfirmarVenda, while Escape outside
 * the list raises OnCancelar.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
    public partial class ConfirmacaoValoresContasCarteira : UserControl
    {
        #region Eventos
        public delegate void Cancelar();
        /// <summary>
        /// Raised by Registro_Pagar with the chosen method, document number, history, amount
        /// supplied, the signed discount or fine, the possibly prorated interest and the invoice
        /// total.
        /// </summary>
        public delegate void ConfirmarVendas(
            int xIdFormaPag,
            string xFormaPag,
            string xNumDoc,
            string xHistorico,
            decimal xValorSuprimento,
            decimal xValorDescAcres,
            decimal xJuros,
            decimal xVTotal);
        public delegate void TecladoVirtual(int xTpTeclado);

        public event ConfirmarVendas OnConfirmarVenda;
        public event Cancelar OnCancelar;
        public event TecladoVirtual OnTecladoVirtual;
        #endregion

        #region Propriedades
        private int idpagsel;
        /// <summary>
        /// 0 means no method is chosen; while it is nonzero, Registro_Preencher_FormaPags lists
        /// only the method with this id.
        /// </summary>
        public int IdPagamentoSelecionado
        {
            get { return idpagsel; }
            set { idpagsel = value; }
        }

        private string descpagsel;
        public string DescPagamentoSelecionado
        {
            get { return descpagsel; }
            set { descpagsel = value; }
        }

        /// <summary>
        /// Sum of the invoices' Valor, set in Registro_Inicial; the received amount and the
        /// interest proration are measured against it.
        /// </summary>
        private decimal ValorTotal;
        /// <summary>
        /// Parsed from TxtValorRecebido on each Registro_CalcularValores call.
        /// </summary>
        private decimal ValorRecebido;
        /// <summary>
        /// Signed adjustment: negative for a discount on underpayment, positive for a fine on
        /// overpayment, 0 for change, a partial payment or an exact amount.
        /// </summary>
        private decimal ValorDescAcresc;
        /// <summary>
        /// Sum of the invoices' Juros; Registro_Pagar may scale it in place before raising the
        /// event.
        /// </summary>
        private decimal ValorJuros;
        /// <summary>
        /// xCarregandoTela is true from the constructor until Registro_Inicial finishes, so
        /// TextChanged and Checked handlers ignore the changes made while the screen is set up.
        /// </summary>
        bool xCarregandoTela; private int TpLancamento;
        private List<BaixaFatura> Faturas;
        #endregion

        #region Internal
        /// <summary>
        /// A single invoice gives e.g. "Ana - Mensalidade - PDV: 007" (the client part is dropped
        /// when Cliente is empty), several give a generic text with today's date; "000" pads the
        /// till number to three digits.
        /// </summary>
        private string Registro_RetornaHistorico()
        {
            if (Faturas.Count == 1)
            {
                return (string.IsNullOrEmpty(Faturas.FirstOrDefault().Cliente) ? "" : Faturas.FirstOrDefault().Cliente + " - ") + Faturas.FirstOrDefault().Descricao + " - PDV: " + Configuracoes.Nro_Caixa.ToString("000");
            }
            else
            {
                return "Recebimento de Lançamentos - " + DateTime.Today.ToShortDateString() + " - PDV: " + Configuracoes.Nro_Caixa.ToString("000");
            }
        }

        /// <summary>
        /// Entry point the host calls after construction, since Faturas starts null. TpLancamento
        /// selects which payment-method kinds are queried.
        /// </summary>
        public void Registro_Inicial(List<BaixaFatura> xFaturas, int xTpLancamento)
        {
            Faturas = xFaturas;
            TpLancamento = xTpLancamento;
            ValorTotal = Faturas.Sum(x => x.Valor);
            ValorJuros = Faturas.Sum(x => x.Juros);
            ValorRecebido = 0;
            ValorDescAcresc = 0;
            // The focus marker starts on row 0, the payment-method row.
            Registro_CorrigirFoco(0);
            try
            {
                // Clearing first zeroes the selection and every field, so the values assigned
                // below are the ones that stay.
                Registro_Limpar();
                TxtValorRecebido.Text = Converte.CStringDecimal(ValorTotal, 2);
                // Tag true marks the text as a prefilled value; ValidarDigitacao erases it on the
                // first typed key so typing replaces it instead of appending.
                TxtValorRecebido.Tag = true;

                // The supplied amount uses RetornaValor formatting, and Registro_Pagar strips
                // Configuracoes.Moeda from it before parsing.
                TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorTotal, 2);
                TxtValorTotal.Text = TxtVlSuprimento.Text;


                TxtHistorico.Text = Registro_RetornaHistorico();
                TxtHistorico.Tag = true;
                TxtNumDocumento.Tag = true;

                // Preselects the default method, so the list shows only it; if it is not among the
                // results, the fill retries with the full list.
                idpagsel = Configuracoes.Id_Pagamento;
                Registro_Preencher_FormaPags();
                // Cleared after the fill, so keyboard input starts outside list mode whatever the
                // fill left in Tag.
                this.Tag = null;

                // The received amount equals the total here, so this takes the equal branch and
                // sets the supplied amount to the total.
                Registro_CalcularValores();

                xCarregandoTela = false;
            }
            catch { }
        }

        private void Registro_CorrigirFoco(int xFoco)
        {
            Grid.SetRow(BrdFoco, xFoco);
        }

        /// <summary>
        /// Rebuilds the payment-method buttons from the database, showing only the selected method
        /// when one is set, highlights a button, and shows or hides the entry fields through
        /// Registro_PagAberto.
        /// </summary>
        private void Registro_Preencher_FormaPags()
        {
            try
            {
                Configuracoes.MostrarCarregando("Localizando Formas de Pagamento", "Aguarde enquanto Localizamos as Formas de Pagamento Disponíveis");
                Classe.code.clPagamento.Pagamento_Dados xPagementos = new Classe.code.clPagamento.Pagamento_Dados()
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao
                };
                // Type 1 queries only kind 0; any other type queries kinds 0 and 1.
                DataTable xRetPagamentos = xPagementos.Registro_LocalizarFormasPagamentoFidelidade(TpLancamento == 1 ? new int[] { 0 } : new int[] { 0, 1 });
                Configuracoes.FiltrarFormasPagamento(xRetPagamentos);
                // RetNumero equal to 1 is handled the same as an empty result.
                if (xRetPagamentos == null || xRetPagamentos.Rows.Count == 0 || xPagementos.RetNumero == 1)
                {
                    GridScrollFPag.Limpar("Nenhuma Localizada", GridExtensao.TpPadraoCor.Terciaria);
                    return;
                }
                GridScrollFPag.Limpar();
                // Puts the control into list mode, where Enter, arrows and Escape act on the
                // buttons.
                Tag = GridScrollFPag;
                // Removes the highlight from the button highlighted before the rebuild.
                if (GridScrollFPag.Tag != null) { Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPag.Tag); }
                GridScrollFPag.Tag = null;

                Button xBtnAtual = null;
                int xRow = -1;
                int xRowAtual = -1;
                foreach (DataRow xRegistro in xRetPagamentos.Rows)
                {
                    bool xRetorna = true;
                    // With a method selected, every other row is skipped.
                    if (IdPagamentoSelecionado > 0)
                    {
                        if (xRegistro["pag_idPag"].ToInt() != IdPagamentoSelecionado) { xRetorna = false; }
                    }
                    if (xRetorna)
                    {
                        xRow++;
                        RowDefinition xRowDef = new RowDefinition();
                        GridScrollFPag.RowDefinitions.Add(xRowDef);
                        Button xBotao = new Button();
                        // The newly created Button is replaced at once by the card built for this
                        // row.
                        xBotao = RetornaGridReg_FormaPag(xRegistro["pag_idPag"].ToInt(), xRegistro["pag_descPag"].ParseString());
                        GridScrollFPag.Children.Add(xBotao);
                        Grid.SetRow(xBotao, GridScrollFPag.RowDefinitions.Count - 1);
                        Grid.SetColumn(xBotao, 0);
                        // Remembers the button of the default method so it can receive the initial
                        // highlight.
                        if (xRegistro["pag_idPag"].ToInt() == Configuracoes.Id_Pagamento) { xBtnAtual = (Button)GridScrollFPag.Children[GridScrollFPag.Children.Count - 1]; xRowAtual = xRow; }
                    }
                }
                // Only reached when the selected id matched no row; rows were checked to exist, so
                // the retry with id 0 adds them all and does not recurse again.
                if (GridScrollFPag.Children.Count == 0)
                {
                    // The selected method is not available, so the full list is shown again.
                    IdPagamentoSelecionado = 0;
                    DescPagamentoSelecionado = "";
                    Configuracoes.OcultarCarregando();
                    Registro_Preencher_FormaPags();
                    return;
                }
                // Without the default method in the list, the first button is highlighted.
                if (xBtnAtual == null) { xBtnAtual = (Button)GridScrollFPag.Children[0]; }
                if (GridScrollFPag.Children.Count > 0)
                {
                    // The highlight is applied from a 1 ms timer, so it runs on a later dispatcher
                    // pass after the new buttons are added; the timer stops itself after one tick.
                    DispatcherTimer xTime = new DispatcherTimer();
                    GridScrollFPag.Tag = xBtnAtual;
                    xTime.Tick += new EventHandler((s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFPag, GridScrollFPag, xBtnAtual, true, this);
                        GridScrollFPag.Tag = xBtnAtual;
                        ((DispatcherTimer)s).Stop();
                    });
                    xTime.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    xTime.Start();
                }
                // A single button means either the preselected method or a query that returned one
                // method; either way it becomes the selection and list mode ends.
                if (GridScrollFPag.Children.Count == 1)
                {
                    // Children[0] is the hidden id TextBlock and Children[1] the description, in
                    // the order RetornaGridReg_FormaPag adds them.
                    IdPagamentoSelecionado = ((TextBlock)((Grid)xBtnAtual.Content).Children[0]).Text.ToInt();
                    DescPagamentoSelecionado = ((TextBlock)((Grid)xBtnAtual.Content).Children[1]).Text;
                    Tag = null;
                }

                Registro_PagAberto();

                Configuracoes.OcultarCarregando();
            }
            catch
            {
                GridScrollFPag.Limpar("Nenhuma Localizada", GridExtensao.TpPadraoCor.Terciaria);
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Builds one card button whose content Grid holds the hidden id text first and the visible
        /// description second; the selection code reads the children by these indexes.
        /// </summary>
        private Button RetornaGridReg_FormaPag(int xIdPagamento, string xDescricao)
        {
            try
            {
                Button xCard = new Button();
                // A WPF Name must be a valid identifier, so the minus sign of a negative id is
                // removed.
                xCard.Name = "BrdFPag" + xIdPagamento.ToString().Replace("-", "");
                xCard.Click += new RoutedEventHandler(btnGridFPag_Click);
                xCard.Focusable = false;
                xCard.Background = (Brush)FindResource("Terciaria_Background");
                xCard.Margin = new Thickness(0, 0, 0, 0);
                xCard.Padding = new Thickness(0);
                // Points back to the list grid that owns the card.
                xCard.Tag = GridScrollFPag;
                xCard.Template = (ControlTemplate)FindResource("BotaoPadrao");
                xCard.OverridesDefaultStyle = true;
                xCard.Height = 50;
                xCard.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                xCard.BorderThickness = new Thickness(2);
                xCard.ToolTip = "Clique para Selecionar esta Forma de Pagamento";
                xCard.Cursor = Cursors.Hand;
                xCard.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xCard.VerticalContentAlignment = VerticalAlignment.Stretch;
                xCard.VerticalAlignment = VerticalAlignment.Top;

                Grid xGridPro = new Grid();
                xGridPro.Margin = new Thickness(-1);
                RowDefinition xRow = new RowDefinition();
                xRow.Height = new GridLength(1, GridUnitType.Star);
                xGridPro.RowDefinitions.Add(xRow);
                ColumnDefinition xCol = new ColumnDefinition();
                xCol.Width = new GridLength(1, GridUnitType.Star);
                xGridPro.ColumnDefinitions.Add(xCol);

                TextBlock xTxtID = new TextBlock();
                xTxtID.Text = xIdPagamento.ToString();
                xTxtID.Visibility = Visibility.Collapsed;
                xGridPro.Children.Add(xTxtID);

                TextBlock xTextPro = new TextBlock();
                xTextPro.Text = xDescricao.ToString();
                xTextPro.FontSize = 17;
                xTextPro.Margin = new Thickness(10, 0, 0, 0);
                xTextPro.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
                xTextPro.TextWrapping = TextWrapping.NoWrap;
                xTextPro.TextTrimming = TextTrimming.CharacterEllipsis;
                xTextPro.TextAlignment = TextAlignment.Left;
                xTextPro.VerticalAlignment = VerticalAlignment.Center;
                xGridPro.Children.Add(xTextPro);

                Grid.SetRow(xTxtID, 0);
                Grid.SetRow(xTextPro, 0);
                Grid.SetColumn(xTextPro, 0);
                Grid.SetColumn(xTxtID, 0);
                xCard.Content = xGridPro;

                return xCard;
            }
            catch
            {
                // On any error a blank button is returned, so the caller still gets a child to
                // add.
                return new Button();
            }
        }

        /// <summary>
        /// Resets selection, text fields and totals to zero, then reruns the value calculation on
        /// the now empty received amount.
        /// </summary>
        private void Registro_Limpar()
        {
            IdPagamentoSelecionado = 0;
            DescPagamentoSelecionado = "";
            TxtNumDocumento.Text = "";
            TxtHistorico.Text = "";
            TxtValorRecebido.Text = "";
            TxtValorTotal.Text = Configuracoes.RetornaValor(0, 2);
            txtVlDescTroco.Text = Configuracoes.RetornaValor(0, 2);
            TxtVlSuprimento.Text = Configuracoes.RetornaValor(0, 2);
            GridExcedente.Visibility = Visibility.Collapsed;
            Registro_CalcularValores();
        }

        /// <summary>
        /// With 200 owed and 10 interest, paying 100 without a discount gives 100 - 0 ≠ 200, so
        /// interest becomes 10 × (100×100/200) / 100 = 5.
        /// </summary>
        private void Registro_Pagar()
        {
            if (!Registro_ValidarCampos()) { return; }

            decimal xVlSupr = TxtVlSuprimento.Text.Replace(Configuracoes.Moeda, "").ToDecimal();
            // Discounts are negative and fines positive, so a full settlement still matches: 150
            // paid with a 50 discount gives 150 - (-50) = 200, and 250 with a 50 fine gives 250 -
            // 50 = 200, leaving interest unchanged.
            if (xVlSupr - ValorDescAcresc != ValorTotal)
            {
                if (ValorJuros > 0)
                {
                    // Interest is scaled by the share of the total being paid and rounded to two
                    // decimals.
                    ValorJuros = (ValorJuros * ((xVlSupr * 100) / ValorTotal) / 100).ToDecimal(2);
                }
            }
            OnConfirmarVenda?.Invoke(IdPagamentoSelecionado.ToInt(), DescPagamentoSelecionado, TxtNumDocumento.Text.ParseString(), TxtHistorico.Text.ParseString(), xVlSupr, ValorDescAcresc, ValorJuros, ValorTotal);
        }

        /// <summary>
        /// Shows an alert and returns false when no method is chosen or the supplied amount, with
        /// the currency symbol removed, is empty or zero.
        /// </summary>
        private bool Registro_ValidarCampos()
        {
            if (IdPagamentoSelecionado == 0)
            {
                Configuracoes.MostrarMensagem("Pagar Faturas", "A forma de pagamento é obrigatória", Mensagem.TpMensagem.Alerta);
                return false;
            }
            if (string.IsNullOrEmpty(TxtVlSuprimento.Text) || TxtVlSuprimento.Text.Replace(Configuracoes.Moeda, "").CDecimal(2) == 0)
            {
                Configuracoes.MostrarMensagem("Pagar Faturas", "O valor pago é obrigatório", Mensagem.TpMensagem.Alerta);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the received amount with the total and sets up the Sim/Não question; it only
        /// enables GridContExcedente when the two differ.
        /// </summary>
        private void Registro_CalcularValores()
        {
            ValorRecebido = TxtValorRecebido.Text.CDecimal(2);
            GridContExcedente.IsEnabled = false;
            GridContExcedente.Opacity = 0.3;
            if (ValorRecebido < ValorTotal)
            {
                lblDescAcresc.Text = "Desconto de Pagamento?";
                lblExplicacao.Inlines.Clear();
                lblExplicacao.Inlines.Add(new Bold(new Run("Sim: ")));
                lblExplicacao.Inlines.Add(new Run("Será aplicado um desconto com o valor da diferença do Pagamento Total"));
                lblExplicacao.Inlines.Add(new LineBreak());
                lblExplicacao.Inlines.Add(new Bold(new Run("Não: ")));
                lblExplicacao.Inlines.Add(new Run("Será realizado um pagamento parcial das Receitas Selecionadas"));

                lblVlDescTroco.Text = "Valor do Desconto";
                GridContExcedente.Opacity = 1;
                GridContExcedente.IsEnabled = true;
                // RdNao is set after RdSim, so for an underpayment the Não (partial payment)
                // figures are the last ones applied by the Checked handlers.
                RdSim.IsChecked = true;
                RdNao.IsChecked = true;
            }
            else if (ValorRecebido > ValorTotal)
            {
                lblDescAcresc.Text = "Multa de Pagamento?";
                lblExplicacao.Inlines.Clear();
                lblExplicacao.Inlines.Add(new Bold(new Run("Sim: ")));
                lblExplicacao.Inlines.Add(new Run("Valor total pago será aplicado como multa ao recebimento da despesa"));
                lblExplicacao.Inlines.Add(new LineBreak());
                lblExplicacao.Inlines.Add(new Bold(new Run("Não: ")));
                lblExplicacao.Inlines.Add(new Run("O Operador devolveu o troco ao cliente"));

                lblVlDescTroco.Text = "Valor do Troco";
                GridContExcedente.Opacity = 1;
                GridContExcedente.IsEnabled = true;
                // Here RdSim is set last, so an overpayment defaults to Sim, counting the excess
                // as a fine.
                RdNao.IsChecked = true;
                RdSim.IsChecked = true;
            }
            else
            {
                // When the amounts match, there is no adjustment and the supplied amount is the
                // total.
                ValorDescAcresc = 0;
                txtVlDescTroco.Text = Configuracoes.RetornaValor(0, 2);
                TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorTotal, 2);
            }
        }

        /// <summary>
        /// For a total of 200: receiving 150 with Sim gives adjustment -50, discount shown 50,
        /// supplied 150; with Não, adjustment 0, supplied 150 as a partial payment. Receiving 250
        /// with Sim gives adjustment +50, supplied 250; with Não, change 50, supplied 200.
        /// </summary>
        private void Registro_CalculaDescAcrescimo(bool xSim)
        {
            if (ValorRecebido < ValorTotal)
            {
                if (xSim)
                {
                    ValorDescAcresc = (ValorTotal - ValorRecebido) * -1;
                    txtVlDescTroco.Text = Configuracoes.RetornaValor(ValorTotal - ValorRecebido, 2);
                    TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorRecebido, 2);
                }
                else
                {
                    ValorDescAcresc = 0;
                    txtVlDescTroco.Text = Configuracoes.RetornaValor(0, 2);
                    TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorRecebido, 2);
                }
            }
            else
            {
                // Also covers equal amounts, though the radios are only enabled when the amounts
                // differ.
                if (xSim)
                {
                    ValorDescAcresc = ValorRecebido - ValorTotal;
                    txtVlDescTroco.Text = Configuracoes.RetornaValor(0, 2);
                    TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorRecebido, 2);
                }
                else
                {
                    ValorDescAcresc = 0;
                    txtVlDescTroco.Text = Configuracoes.RetornaValor(ValorRecebido - ValorTotal, 2);
                    TxtVlSuprimento.Text = Configuracoes.RetornaValor(ValorTotal, 2);
                }
            }
        }

        /// <summary>
        /// Raises OnCancelar; the host decides what closing means.
        /// </summary>
        private void Registro_FecharTela()
        {
            OnCancelar?.Invoke();
        }

        /// <summary>
        /// Chooses a clicked or Enter-selected method: highlights it, reads its id and description
        /// from the card, then rebuilds the list so only that method shows and the fields open.
        /// </summary>
        private void Registro_SelecionarFormaPag(Button xSelecao)
        {
            try
            {
                // Once a method is chosen, clicks on its card are ignored; BtnTrocar clears the
                // choice to reopen the list.
                if (IdPagamentoSelecionado > 0) return;
                if (GridScrollFPag.Tag != null) { Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPag.Tag); }
                Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFPag, GridScrollFPag, xSelecao, true, this);
                GridScrollFPag.Tag = xSelecao;
                IdPagamentoSelecionado = ((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[0]).Text.ToInt();
                DescPagamentoSelecionado = ((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[1]).Text;
                Registro_Preencher_FormaPags();
                Registro_CalcularValores();
            }
            catch
            { }
            finally
            {
                // List mode ends even when the selection throws.
                Tag = null;
            }
        }

        /// <summary>
        /// With no method chosen only the scrollable list shows; with one chosen the entry panels
        /// appear and the list stops scrolling.
        /// </summary>
        private void Registro_PagAberto()
        {
            if (IdPagamentoSelecionado == 0)
            {
                ScrollFPag.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                GridDoc.Visibility = Visibility.Collapsed;
                GridExcedente.Visibility = Visibility.Collapsed;
                GridHistorico.Visibility = Visibility.Collapsed;
                GridRecebido.Visibility = Visibility.Collapsed;
                GridResumo.Visibility = Visibility.Collapsed;
                BtnTrocar.Visibility = Visibility.Collapsed;
                BrdFoco.Visibility = Visibility.Collapsed;
            }
            else
            {
                GridDoc.Visibility = Visibility.Visible;
                GridExcedente.Visibility = Visibility.Visible;
                GridHistorico.Visibility = Visibility.Visible;
                GridRecebido.Visibility = Visibility.Visible;
                GridResumo.Visibility = Visibility.Visible;
                BtnTrocar.Visibility = Visibility.Visible;
                BrdFoco.Visibility = Visibility.Visible;
                ScrollFPag.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
        }

        /// <summary>
        /// The host forwards its key events here, since focus stays with the host while this
        /// control is shown.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                // Tag equal to GridScrollFPag means the payment list is active.
                if (Tag == GridScrollFPag)
                {
                    // Escape in the list returns to the default method instead of closing the
                    // screen.
                    IdPagamentoSelecionado = Configuracoes.Id_Pagamento;
                    Registro_Preencher_FormaPags();
                    Registro_CalcularValores();
                    Tag = null;
                    xEvTecla.Handled = true;
                }
                else
                {
                    Registro_FecharTela();
                }
            }
            else if (xEvTecla.Key == Key.F1)
            {
                // F1 pays through the same path as the Pay button.
                BtnPagar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Return)
            {
                if (Tag == GridScrollFPag)
                {
                    // GridScrollFPag.Tag holds the highlighted card, which Enter selects.
                    if (GridScrollFPag.Tag != null) { Registro_SelecionarFormaPag((Button)GridScrollFPag.Tag); }
                }
                else
                {
                    // Enter on row 0, the payment-method row, reopens the full list like
                    // BtnTrocar.
                    int xRow = Grid.GetRow(BrdFoco);
                    if (xRow == 0)
                    {
                        BtnTrocar_Click(null, null);
                        xEvTecla.Handled = true;
                    }
                }
            }
            else if (xEvTecla.Key == Key.Tab || xEvTecla.Key == Key.Down)
            {
                if (Tag == GridScrollFPag)
                {
                    // Grid_PDV moves the highlight through the list buttons.
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFPag, GridScrollFPag, xEvTecla.Key, this, true, 0);
                }
                else
                {
                    Registro_ManipularFoco(true);
                }
            }
            else if (xEvTecla.Key == Key.Up)
            {
                if (Tag == GridScrollFPag)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFPag, GridScrollFPag, xEvTecla.Key, this, true, 0);
                }
                else
                {
                    Registro_ManipularFoco(false);
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                int xRow = Grid.GetRow(BrdFoco);
                // Row 4 holds the Sim/Não question; Left and Right flip the answer.
                if (xRow == 4)
                {
                    if (GridContExcedente.Visibility == Visibility.Visible)
                    {
                        // Toggling RdNao and checking RdSim when RdNao goes off keeps one answer
                        // selected; the Checked handlers then recalculate.
                        RdNao.IsChecked = !RdNao.IsChecked;
                        if (!RdNao.IsChecked.Value) RdSim.IsChecked = true;
                    }
                }
            }
            else
            {
                // Any other key edits the field of the focused row: 1 document number, 2 history,
                // 3 received amount.
                int xRow = Grid.GetRow(BrdFoco);
                switch (xRow)
                {
                    case 1:
                        TxtNumDocumento.Text = Configuracoes.RetornaStringControle(TxtNumDocumento.Text, xEvTecla, false, false);
                        break;
                    case 2:
                        TxtHistorico.Text = Configuracoes.RetornaStringControle(TxtHistorico.Text, xEvTecla, false, false);
                        break;
                    case 3:
                        {
                            // Runs before the key is applied so the first key replaces the
                            // prefilled amount.
                            ValidarDigitacao(TxtValorRecebido, xEvTecla);
                            // The true argument marks this field as numeric input.
                            TxtValorRecebido.Text = Configuracoes.RetornaStringControle(TxtValorRecebido.Text, xEvTecla, true, false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the focus marker one row down or up with wraparound, skipping row 4 when the
        /// excess question is disabled.
        /// </summary>
        private void Registro_ManipularFoco(bool xBaixo)
        {
            int xRow = Grid.GetRow(BrdFoco);
            if (xBaixo)
            {
                xRow++;
                // Jumping to the row count makes the next check wrap the marker to row 0.
                if (!GridContExcedente.IsEnabled && xRow > 3) xRow = GridCampos.RowDefinitions.Count;
                if (xRow + 1 > GridCampos.RowDefinitions.Count - 2)
                {
                    xRow = 0;
                }
            }
            else
            {
                xRow--;
                if (xRow < 0)
                {
                    if (GridContExcedente.IsEnabled)
                        xRow = 4;
                    else
                        xRow = 3;
                }
            }
            Registro_CorrigirFoco(xRow);
        }

        /// <summary>
        /// Erases a prefilled field on the first editing key and resets the mark; Escape, Up, Down
        /// and Return leave the text as it is.
        /// </summary>
        private void ValidarDigitacao(TextBox txt, KeyEventArgs xEvTecla)
        {
            if ((txt.Tag.ToBoolean() && xEvTecla.Key != Key.Escape && xEvTecla.Key != Key.Up && xEvTecla.Key != Key.Down) && (xEvTecla.Key != Key.Return))
            {
                txt.Text = "";
                txt.Tag = false;
            }
        }
        #endregion

        #region Inicialização
        public ConfirmacaoValoresContasCarteira()
        {
            // The loading flag is raised before InitializeComponent so events fired while building
            // the XAML are ignored.
            xCarregandoTela = true; TpLancamento = 0; Faturas = null;
            InitializeComponent();
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgUp.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgDown.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            Registro_FecharTela();
        }
        #endregion

        private void BtnPagar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pagar();
        }

        private void RdSim_Checked(object sender, RoutedEventArgs e)
        {
            if (xCarregandoTela) return;
            Registro_CalculaDescAcrescimo(true);
        }

        private void RdNao_Checked(object sender, RoutedEventArgs e)
        {
            if (xCarregandoTela) return;
            Registro_CalculaDescAcrescimo(false);
        }

        private void BtnTrocar_Click(object sender, RoutedEventArgs e)
        {
            IdPagamentoSelecionado = 0;
            DescPagamentoSelecionado = "";
            Registro_Preencher_FormaPags();
        }
        #region Eventos

        /// <summary>
        /// The card's content Grid has the card itself as Parent, so this passes the clicked button
        /// to the selection.
        /// </summary>
        private void btnGridFPag_Click(object sender, EventArgs e)
        {
            Registro_SelecionarFormaPag((Button)((Grid)((Button)sender).Content).Parent);
        }
        #endregion

        /// <summary>
        /// After loading, each edit of the received amount recomputes the discount or fine setup.
        /// </summary>
        private void TxtValorRecebido_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (xCarregandoTela) return;
            Registro_CalcularValores();
        }

        /// <summary>
        /// RowN handlers move the marker to grid row N-1, so Row1 is row 0, the payment method.
        /// </summary>
        private void Row1_TouchDown(object sender, TouchEventArgs e)
        {
            Registro_CorrigirFoco(0);
        }

        private void Row1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Registro_CorrigirFoco(0);
        }

        private void Row2_TouchDown(object sender, TouchEventArgs e)
        {
            Registro_CorrigirFoco(1);
        }

        private void Row2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Registro_CorrigirFoco(1);
        }

        private void Row3_TouchDown(object sender, TouchEventArgs e)
        {
            Registro_CorrigirFoco(2);
        }

        private void Row3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Registro_CorrigirFoco(2);
        }

        private void Row4_TouchDown(object sender, TouchEventArgs e)
        {
            Registro_CorrigirFoco(3);
        }

        private void Row4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Registro_CorrigirFoco(3);
        }
        /// <summary>
        /// Row 4 can only take focus while the excess question is enabled.
        /// </summary>
        private void Row5_TouchDown(object sender, TouchEventArgs e)
        {
            if (GridContExcedente.IsEnabled) Registro_CorrigirFoco(4);
        }

        private void Row5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (GridContExcedente.IsEnabled) Registro_CorrigirFoco(4);
        }
    }
}
