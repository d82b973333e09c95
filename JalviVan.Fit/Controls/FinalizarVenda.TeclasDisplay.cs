/*
 * Routes keyboard input and customer-display text for the sale-finalization control, based on
 * which panel or modal is active. The active panel is the element held in this.Tag.
 * ManipulaTeclaForm dispatches each key by that panel. Escape backs out of the panel, arrows move
 * the highlighted row through Configuracoes.Grid_PDV, function keys act as shortcuts, Return
 * confirms, A, D and P open modals, Tab swaps between the two payment grids, and other keys feed
 * digits into the active field. Registro_Display writes a two-line summary of the same panel
 * through clDispositivos. Each modal saves the previous Tag in its own Tag when shown and restores
 * it when hidden, so a modal must be shown before it is hidden.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Code;
using JalviVan.Fit.Service;
using TelriZo.TerminalServer.Classe;
using TelriZo.TerminalServer.Microterminal;
using TelriZo.TerminalServer.Service;
using TorleRix;
using System;
using System.Data;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Touchone.Shared.ImpressaoSetor;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for FinalizarVenda.xaml
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        #region  Eventos/Funções

        /// <summary>
        /// Only one key branch runs per event. Handled is set to true for arrows, Return, Tab and
        /// Escape on panels other than payment entry. Function keys, A/D/P, Delete and digit entry
        /// leave Handled unchanged.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // The negated clause is true only for Return, Escape, F1 or F2, and F3 is added
            // separately. So the counter stops for those five keys, and only while the finalizer
            // grid is visible.
            if (GridFinalizador.Visibility == Visibility.Visible && (!(xEvTecla.Key != Key.Return && xEvTecla.Key != Key.Escape && xEvTecla.Key != Key.F1 && xEvTecla.Key != Key.F2) || xEvTecla.Key == Key.F3))
            {
                Registro_PararContador();
            }

            // A nested screen that implements IKeyDown takes the key unless it is already handled.
            // If it is already handled, the key falls through to the branches below even though
            // Tag is an IKeyDown.
            if (this.Tag is IKeyDown && !xEvTecla.Handled)
            {
                (this.Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
            else if (xEvTecla.Key == Key.Escape)
            {
                // Escape on payment entry resets the split count to 1 before trying any of the
                // three exits, so the split is lost even when only the screen is cleared.
                if (this.Tag == GridInserirPag)
                {
                    QtdPessoas = 1;

                    // When Registro_LimparEscTela returns true, this Escape does nothing else and
                    // the payment is neither cancelled nor sent back to the invoice.
                    if (Registro_LimparEscTela())
                    {
                        return;
                    }
                    else if (IdPagamento == Configuracoes.Id_Pagamento && IdPlano == Configuracoes.Id_Plano && ValorRecebido > 0)
                    {
                        // Reached only when the selected payment and plan match the configured
                        // ones and some amount has already been received. Otherwise Escape returns
                        // to the invoice.
                        Registro_Cancelar_Pagamento();
                    }
                    else
                    {
                        Registro_VoltarFatura();
                    }
                }
                else
                {
                    // Each remaining panel has its own close action. If Tag matches none of them,
                    // Escape only marks the event handled.
                    if (this.Tag == GridTransacao)
                    {
                        BtCancelarTransacaoAtual_Click(null, null);
                    }
                    else if (this.Tag == GridScrollPlanos)
                    {
                        FecharPlanos();
                    }
                    else if (this.Tag == GridScrollParcelamento)
                    {
                        VoltarDoParcelamento();
                    }
                    else if (this.Tag == GridPagRealizados)
                    {
                        Registro_Cancelar_Pagamento();
                    }
                    else if (this.Tag == MdlDescAcresc)
                    {
                        OcultarDescontoAcrescimo();
                    }
                    else if (this.Tag == MdlTotalPorPessoas)
                    {
                        OcultarDivisaoPagamento();
                    }
                    else if (this.Tag == MdlMostrarFAut)
                    {
                        Registro_FecharInformacoesPOS();
                    }
                    else if (this.Tag == GridScrollBandeira)
                    {
                        // Escape on the brand list does not just close it. It assigns the fixed id
                        // 9 with description "Outros" and continues as though that brand had been
                        // picked.
                        IdBandeira = 9;
                        DescBandeira = "Outros";

                        Registro_Preencher_Bandeiras();
                    }
                    xEvTecla.Handled = true;
                }

            }
            else if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
            {
                if (this.Tag == GridInserirPag)
                {
                    // GridScrollFPags.Tag holds the highlighted button, and null means no
                    // highlighted row to move from. It is checked again after the move before
                    // recalculating the selected payment.
                    if (GridScrollFPags.Tag != null)
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(null, GridScrollFPags, xEvTecla.Key, this, false);

                        if (GridScrollFPags.Tag != null)
                        {
                            Registro_CalcularPagSelecionado();
                        }
                    }
                }
                else if (this.Tag == GridPagRealizados)
                {
                    if (GridScrollPagamentosRealizados.Tag != null)
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(null, GridScrollPagamentosRealizados, xEvTecla.Key, this, false);
                    }
                }
                else if (this.Tag == GridScrollParcelamento)
                {
                    // Unlike the payment grids, the installments grid is moved without first
                    // checking for a highlighted row. The recalculation still waits for one.
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollParcelamento, GridScrollParcelamento, xEvTecla.Key, this, true);

                    if (GridScrollParcelamento.Tag != null)
                    {
                        Registro_CalcularParcSelecionado();
                    }
                }
                else if (this.Tag == GridScrollPlanos)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPlanos, GridScrollPlanos, xEvTecla.Key, this, true);
                }
                else if (this.Tag == GridScrollBandeira)
                {
                    // The brand grid moves only when TbBandeiras exists and has at least one row.
                    if (TbBandeiras != null && TbBandeiras.Rows.Count > 0)
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollBandeira, GridScrollBandeira, xEvTecla.Key, this, true);
                    }
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F1 || xEvTecla.Key == Key.F2 || xEvTecla.Key == Key.F3 ||
                        xEvTecla.Key == Key.F4 || xEvTecla.Key == Key.F5 || xEvTecla.Key == Key.F6 ||
                        xEvTecla.Key == Key.F7 || xEvTecla.Key == Key.F8 || xEvTecla.Key == Key.F9 ||
                        xEvTecla.Key == Key.F10 || xEvTecla.Key == Key.F11 || xEvTecla.Key == Key.F12)
            {
                if (this.Tag == GridScrollPlanos)
                {
                    // The key name minus its leading letter becomes the shortcut number. Key.F7
                    // gives "F7", which becomes "7" and then 7. Key.F12 gives 12, so i ranges from
                    // 1 to 12.
                    int i = Converte.ToInt(xEvTecla.Key.ToString().Substring(1));
                    SelecionarPlanoPeloAtalho(i);
                }
                else if (this.Tag == GridInserirPag)
                {
                    int i = Converte.ToInt(xEvTecla.Key.ToString().Substring(1));
                    SelecionarFormaPeloAtalho(i);
                }
                else if (this.Tag == MdlMostrarFAut)
                {
                    // F2 in the POS information modal clears the chosen brand and refills the
                    // brand list, unlike Escape on the brand list, which picks id 9.
                    if (xEvTecla.Key == Key.F2)
                    {
                        IdBandeira = 0;
                        DescBandeira = "";
                        Registro_Preencher_Bandeiras();
                    }
                }
                else if (this.Tag == GridPagRealizados && xEvTecla.Key == Key.F2 && BtnGerarVale.IsEnabled)
                {
                    Registro_GerarVale();
                }
                else if (this.Tag == GridPagRealizados && xEvTecla.Key == Key.F3 && BtnViaPresente.IsEnabled)
                {
                    Registro_AbrirViaPresente();
                }
            }
            else if (xEvTecla.SystemKey == Key.F1 || xEvTecla.SystemKey == Key.F2 || xEvTecla.SystemKey == Key.F3 ||
                xEvTecla.SystemKey == Key.F4 || xEvTecla.SystemKey == Key.F5 || xEvTecla.SystemKey == Key.F6 ||
                xEvTecla.SystemKey == Key.F7 || xEvTecla.SystemKey == Key.F8 || xEvTecla.SystemKey == Key.F9 ||
                xEvTecla.SystemKey == Key.F10 || xEvTecla.SystemKey == Key.F11 || xEvTecla.SystemKey == Key.F12)
            {
                // WPF reports F10 and Alt-combined keys with Key set to Key.System and the real
                // key in SystemKey. This branch repeats the function-key shortcuts for those keys.
                if (this.Tag == GridScrollPlanos)
                {
                    int i = Converte.ToInt(xEvTecla.SystemKey.ToString().Substring(1));
                    SelecionarPlanoPeloAtalho(i);
                }
                else if (this.Tag == GridInserirPag)
                {
                    int i = Converte.ToInt(xEvTecla.SystemKey.ToString().Substring(1));
                    SelecionarFormaPeloAtalho(i);
                }
                else if (this.Tag == MdlMostrarFAut)
                {
                    if (xEvTecla.SystemKey == Key.F2)
                    {
                        IdBandeira = 0;
                        DescBandeira = "";
                        Registro_Preencher_Bandeiras();
                    }
                }
                else if (this.Tag == GridPagRealizados && xEvTecla.SystemKey == Key.F2 && BtnGerarVale.IsEnabled)
                {
                    Registro_GerarVale();
                }
                else if (this.Tag == GridPagRealizados && xEvTecla.SystemKey == Key.F3 && BtnViaPresente.IsEnabled)
                {
                    Registro_AbrirViaPresente();
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                // Left and right behave like up and down for the payment grid and the plans grid.
                // In the discount/surcharge modal they toggle the input mode instead.
                if (this.Tag == GridInserirPag)
                {
                    if (GridScrollFPags.Tag != null)
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(null, GridScrollFPags, xEvTecla.Key, this, false);

                        if (GridScrollFPags.Tag != null)
                        {
                            Registro_CalcularPagSelecionado();
                        }
                    }
                }
                else if (this.Tag == GridScrollPlanos)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPlanos, GridScrollPlanos, xEvTecla.Key, this, true);
                }
                else if (this.Tag == MdlDescAcresc)
                {
                    // Switching between percentage and value keeps the typed digits and only
                    // changes where the comma goes.
                    if (Converte.CBool(RdPorcentagem.IsChecked))
                    {
                        RdValor.IsChecked = true;
                    }
                    else
                    {
                        RdPorcentagem.IsChecked = true;
                    }

                    string tag = TxtDescAcresc.Tag.ToString();
                    // TxtDescAcresc.Tag keeps the raw digit string after the key is applied, and
                    // Text shows it formatted. A result of "000" is treated as empty.
                    tag = Configuracoes.RetornaStringControle(tag, xEvTecla, true);
                    if (tag == "000") tag = String.Empty;
                    TxtDescAcresc.Tag = tag;

                    string value = TxtDescAcresc.Tag.ToString();
                    // Value mode uses 2 decimal places and percentage mode uses 3. Raw "1234"
                    // shows as "12,34" in value mode and as "1,234" in percentage mode. A string
                    // no longer than the decimal count, such as "5", is shown without a comma.
                    if (tag.Length > (RdValor.IsChecked.Value ? 2 : 3))
                    {
                        value = value.Substring(0, (value.Length - (RdValor.IsChecked.Value ? 2 : 3))) + "," + value.Substring((value.Length - (RdValor.IsChecked.Value ? 2 : 3)));
                    }
                    TxtDescAcresc.Text = value;
                }
            }
            else if (xEvTecla.Key == Key.Return)
            {
                if (this.Tag == GridInserirPag)
                {
                    // Return on payment entry casts the highlighted payment button without a null
                    // check. The plans grid checks for null first.
                    SelecionarPagamentoPlano((Button)GridScrollFPags.Tag);
                }
                else if (this.Tag == GridScrollPlanos)
                {
                    if (GridScrollPlanos.Tag != null)
                        SelecionarPagamentoPlano((Button)GridScrollPlanos.Tag);
                }
                else if (this.Tag == GridScrollParcelamento)
                {
                    SelecionarOpcaoPagamento((Button)GridScrollParcelamento.Tag);
                }
                else if (this.Tag == GridPagRealizados)
                {
                    Registro_AvancarFatura();
                }
                else if (this.Tag == MdlDescAcresc)
                {
                    // BtnAplicar.Tag carries the flag stored by MostrarDescontoAcrescimo, which is
                    // true for a discount and false for a surcharge.
                    Registro_Salvar_Acrescimo_Desconto(Converte.CBool(BtnAplicar.Tag));
                }
                else if (this.Tag == MdlTotalPorPessoas)
                {
                    Registro_AplicarDivisaoPagamento();
                }
                else if (this.Tag == GridScrollBandeira)
                {
                    Registro_SelecionarBandeira((Button)GridScrollBandeira.Tag);
                }
                else if (this.Tag == MdlMostrarFAut)
                {
                    Registro_ConfirmarInformacoesPOS();
                }
                // Return is marked handled on every panel, including one that matches none of the
                // branches.
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.A)
            {
                // A opens the surcharge modal, D the discount modal and P the split modal, each
                // only from the payment-entry panel.
                if (this.Tag == GridInserirPag)
                {
                    MostrarDescontoAcrescimo(false);
                }
            }
            else if (xEvTecla.Key == Key.D)
            {
                if (this.Tag == GridInserirPag)
                {
                    MostrarDescontoAcrescimo(true);
                }
            }
            else if (xEvTecla.Key == Key.P)
            {
                if (this.Tag == GridInserirPag)
                {
                    MostrarDivisaoPagamento();
                }
            }
            else if (xEvTecla.Key == Key.Delete)
            {
                if (this.Tag == GridPagRealizados)
                {
                    // Delete cancels the highlighted realized payment, passing the button held in
                    // the grid's Tag.
                    Registro_CancelarPagamentoSelecionado((Button)GridScrollPagamentosRealizados.Tag);
                }
            }
            else if (xEvTecla.Key == Key.Tab)
            {
                if (this.Tag == GridInserirPag)
                {
                    // Tag is switched first, and then the highlight moves from one grid's current
                    // button to the other's. Later keys and Registro_Display then follow the newly
                    // focused grid.
                    this.Tag = GridPagRealizados;

                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPags.Tag);
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPagamentosRealizados, GridScrollPagamentosRealizados, (Button)GridScrollPagamentosRealizados.Tag, true, this);
                }
                else if (this.Tag == GridPagRealizados)
                {
                    this.Tag = GridInserirPag;

                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollPagamentosRealizados.Tag);
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(null, GridScrollFPags, (Button)GridScrollFPags.Tag, false, this);
                }
                xEvTecla.Handled = true;
            }
            else
            {
                if (this.Tag == GridInserirPag)
                {
                    // Typed digits count toward the amount only after both a payment and a plan
                    // are chosen, so both ids must be above zero.
                    if (IdPagamento > 0 && IdPlano > 0)
                    {
                        string tag = TxtValorAPagar.Tag.ToString();
                        tag = Configuracoes.RetornaStringControle(tag, xEvTecla, true);
                        if (tag == "000") tag = String.Empty;

                        // The typed digits are formatted first and the selected payment is
                        // recalculated next. ValorRestante is then taken from the valorrestante
                        // field these calls leave behind.
                        FormatarValorDigitado(tag);
                        Registro_CalcularPagSelecionado();

                        ValorRestante = valorrestante;
                    }
                }
                else if (this.Tag == MdlDescAcresc)
                {
                    string tag = TxtDescAcresc.Tag.ToString();
                    tag = Configuracoes.RetornaStringControle(tag, xEvTecla, true);
                    if (tag == "000") tag = String.Empty;
                    TxtDescAcresc.Tag = tag;

                    string value = TxtDescAcresc.Tag.ToString();
                    // This uses the same comma placement as the Left/Right toggle: value mode uses
                    // 2 decimals and percentage mode uses 3.
                    if(tag.Length > (RdValor.IsChecked.Value ? 2 : 3))
                    {
                        value = value.Substring(0, (value.Length - (RdValor.IsChecked.Value ? 2 : 3))) + "," + value.Substring((value.Length - (RdValor.IsChecked.Value ? 2 : 3)));
                    }
                    TxtDescAcresc.Text = value;
                }
                else if (this.Tag == MdlTotalPorPessoas)
                {
                    // The person count is edited through Text, not Tag, so it is never given a
                    // comma. Registro_AplicarDivisaoPagamento parses it on Return.
                    string tag = TxtQtdPessoas.Text.ToString();
                    tag = Configuracoes.RetornaStringControle(tag, xEvTecla, true);
                    if (tag == "000") tag = String.Empty;
                    TxtQtdPessoas.Text = tag;
                }
            }
        }

        /// <summary>
        /// Writes nothing when the control is hidden. Any exception while building or sending lines
        /// is swallowed, so display errors never reach the caller.
        /// </summary>
        public void Registro_Display()
        {
            if (!IsVisible) return;

            try
            {
                if (this.Tag is IKeyDown)
                {
                    (this.Tag as IKeyDown).Registro_Display();
                }
                else if (this.Tag == GridInserirPag)
                {
                    string[] display = new string[2];

                    string vendaTotal = "TOTAL: " + Configuracoes.RetornaValor(ValorVendaTotal);
                    display[0] = vendaTotal + Alinhamento.AlinhaDireita("PAGO: " + Configuracoes.RetornaValor(ValorRecebido), " ", clDispositivos.Display.Colunas - vendaTotal.Length);

                    // vendaTotal is reused as the line-2 prefix. It holds the typed amount, or the
                    // mask text when nothing is typed, right-aligned in 10 columns and followed by
                    // "_ " as a cursor mark.
                    vendaTotal = "RECEBER: " + Alinhamento.AlinhaDireita((String.IsNullOrEmpty(TxtValorAPagar.Text) ? TxtMaskValorAPagar.Text : TxtValorAPagar.Text), " ", 10) + "_ ";

                    if (this.GridScrollFPags.Tag != null)
                    {
                        Button btn = this.GridScrollFPags.Tag as Button;
                        // The button content must be a Grid whose child 2 is the payment name.
                        // Child 3 adds the plan text only when it is named txtDescPlano.
                        TextBlock t1 = (TextBlock)((Grid)btn.Content).Children[2];
                        FrameworkElement t2 = (FrameworkElement)((Grid)btn.Content).Children[3];

                        String seta1 = "";
                        // The "<" and ">" arrows appear only when the grid holds more than one
                        // option.
                        if (this.GridScrollFPags.Children.Count > 1) seta1 = " < ";
                        String seta2 = "";
                        if (this.GridScrollFPags.Children.Count > 1) seta2 = " >";

                        String spag = t1.Text;
                        if (t2.Name == "txtDescPlano")
                        {
                            spag = t1.Text + " " + ((TextBlock)t2).Text;
                        }

                        // When the prefix, arrows and payment text overflow the line, the payment
                        // text is shortened by the combined length of the prefix and arrows.
                        if ((vendaTotal + seta1 + spag + seta2).Length > clDispositivos.Display.Colunas)
                        {
                            spag = Converte.CString(spag, spag.Length - ((seta1 + seta2 + vendaTotal).Length));
                        }

                        // The payment text is centred in the columns left over after the prefix
                        // and both arrows.
                        spag = vendaTotal + seta1 + Alinhamento.AlinhaCentro(spag, " ", clDispositivos.Display.Colunas - (seta1 + vendaTotal + seta2).Length) + seta2;
                        display[1] = spag;
                    }

                    clDispositivos.EscreverDisplay(display[0], 1, Alinhamento.Orientacao.Esquerda, 168, false);
                    clDispositivos.EscreverDisplay(display[1], 2, Alinhamento.Orientacao.Esquerda, 168, false);

                }
                else if (this.Tag == GridScrollParcelamento)
                {
                    String[] display = new String[2];
                    display[0] = "OPÇÕES DE PAGAMENTO - " + Configuracoes.RetornaValor(ValorReceber, 2);

                    if (this.GridScrollParcelamento.Tag != null)
                    {
                        Button btn = this.GridScrollParcelamento.Tag as Button;
                        TextBlock t1 = (TextBlock)((Grid)btn.Content).Children[1];

                        string seta1 = "";
                        if (this.GridScrollParcelamento.Children.Count > 1) seta1 = "< ";
                        string seta2 = "";
                        if (this.GridScrollParcelamento.Children.Count > 1) seta2 = " >";

                        // The leading "_" marks the highlighted installment option, in the same
                        // way "_ " marks the amount on the entry screen.
                        string txtPar = "_" + t1.Text;
                        if ((seta1 + txtPar + seta2).Length > clDispositivos.Display.Colunas)
                        {
                            txtPar = Converte.CString(txtPar, txtPar.Length - (seta1 + seta2).Length);
                        }

                        txtPar = seta1 + Alinhamento.AlinhaCentro(txtPar, " ", clDispositivos.Display.Colunas - (seta1 + seta2).Length) + seta2;
                        display[1] = txtPar;
                    }

                    clDispositivos.EscreverDisplay(display[0], 1, Alinhamento.Orientacao.Esquerda, 168, false);
                    clDispositivos.EscreverDisplay(display[1], 2, Alinhamento.Orientacao.Esquerda, 168, false);
                }
                else if (this.Tag == GridTransacao)
                {
                    String[] display = new String[2];
                    display[0] = "Prossessando TEF";
                    display[1] = lblStatus.Text;

                    // TEF processing passes 169 where the payment screens pass 168. The second
                    // line mirrors the current lblStatus text.
                    clDispositivos.EscreverDisplay(display[0], 1, Alinhamento.Orientacao.Esquerda, 169, false);
                    clDispositivos.EscreverDisplay(display[1], 2, Alinhamento.Orientacao.Esquerda, 169, false);
                }
                else if (this.Tag == GridPagRealizados)
                {
                    String[] display = new String[2];
                    String aux = "TOTAL: " + Alinhamento.AlinhaDireita(Configuracoes.RetornaValor(ValorVendaTotal), " ", 13) + "  PAGO: ";
                    display[0] = aux + Alinhamento.AlinhaDireita(Configuracoes.RetornaValor(ValorRecebido), " ", clDispositivos.Display.Colunas - aux.Length);

                    if (ValorTrocoVale > 0)
                    {
                        aux = Alinhamento.AlinhaEsquerda(Converte.CString(Converte.ParseString(TxtMensagem.Tag), 20), " ", 20) + "  VALE: ";
                        display[1] = aux + Alinhamento.AlinhaDireita(Configuracoes.RetornaValor(ValorTrocoVale), " ", clDispositivos.Display.Colunas - aux.Length);
                    }
                    else if (ValorGorjeta > 0)
                    {
                        aux = Alinhamento.AlinhaEsquerda(Converte.CString(Converte.ParseString(TxtMensagem.Tag), 20), " ", 20) + "  GORJETA: ";
                        display[1] = aux + Alinhamento.AlinhaDireita(Configuracoes.RetornaValor(ValorGorjeta), " ", clDispositivos.Display.Colunas - aux.Length);
                    }
                    else
                    {
                        aux = Alinhamento.AlinhaEsquerda(Converte.CString(Converte.ParseString(TxtMensagem.Tag), 20), " ", 20) + "  TROCO: ";
                        display[1] = aux + Alinhamento.AlinhaDireita(Configuracoes.RetornaValor(ValorTrocoDinheiro), " ", clDispositivos.Display.Colunas - aux.Length);
                    }

                    clDispositivos.EscreverDisplay(display[0], 1, Alinhamento.Orientacao.Esquerda, 168, false);
                    clDispositivos.EscreverDisplay(display[1], 2, Alinhamento.Orientacao.Esquerda, 168, false);
                }
                else if (this.Tag == MdlTotalPorPessoas)
                {
                    string value = TxtQtdPessoas.Text;

                    clDispositivos.EscreverDisplay("INFORME O NÚMERO DE PESSOAS", 1, Alinhamento.Orientacao.Esquerda, 169, false);
                    // Shows the digits typed so far, followed by "_" as the cursor, inside the
                    // prompt.
                    clDispositivos.EscreverDisplay("DIVIDIR EM: " + value + "_ PESSOAS", 2, Alinhamento.Orientacao.Esquerda, 169, false);
                }
            }
            catch { }
        }

        #region DescAcresc

        /// <summary>
        /// Each opening resets the modal to percentage mode with empty input and picks the icon and
        /// labels for discount or surcharge. It also records the previous panel and the discount
        /// flag, and requests virtual keyboard mode 3.
        /// </summary>
        private void MostrarDescontoAcrescimo(Boolean xDesconto)
        {
            MdlDescAcresc.Visibility = Visibility.Visible;

            TxtDescAcresc.Text = String.Empty;
            TxtDescAcresc.Tag = String.Empty;
            RdPorcentagem.IsChecked = true;
            RdValor.IsChecked = false;

            String aux = "Desconto";
            ImgDescAcresc.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Desconto.png"));
            if (!xDesconto) //Acréscimo
            {
                aux = "Acréscimo";
                ImgDescAcresc.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Acrescimo.png"));
            }

            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgDescAcresc, null);

            LblTpDescAcresc.Text = "Aplicar " + aux;
            LblTxtDescAcresc.Text = aux + ": ";

            // Only one level is saved. Opening the modal again before hiding it would overwrite
            // the saved panel with the modal itself.
            MdlDescAcresc.Tag = this.Tag;
            this.Tag = MdlDescAcresc;

            BtnAplicar.Tag = xDesconto;

            OnTecladoVirtual?.Invoke(3);
        }
        /// <summary>
        /// Restores the panel saved at opening and clears the saved reference. In self-service mode
        /// it sends 0 to the virtual keyboard handler.
        /// </summary>
        private void OcultarDescontoAcrescimo()
        {
            MdlDescAcresc.Visibility = Visibility.Collapsed;
            this.Tag = MdlDescAcresc.Tag;
            MdlDescAcresc.Tag = null;

            if (Configuracoes.AutoAtendimento)
                OnTecladoVirtual?.Invoke(0);
        }

        #endregion

        #region DivisãoPagamento

        /// <summary>
        /// Does nothing in self-service mode when the account divider is disabled.
        /// </summary>
        private void MostrarDivisaoPagamento()
        {
            if (Configuracoes.AutoAtendimento && Configuracoes.DesabilitarDivisorConta)
                return;

            MdlTotalPorPessoas.Visibility = Visibility.Visible;

            TxtQtdPessoas.Text = String.Empty;
            TxtQtdPessoas.Tag = String.Empty;
            // Shows the amount to receive divided by the current count. For example, 90 with
            // QtdPessoas at 3 shows 30. The count is kept at 1 or more by the Escape reset and by
            // Registro_AplicarDivisaoPagamento.
            TxtValorADividir.Text = Configuracoes.RetornaValor((ValorReceber / QtdPessoas));

            MdlTotalPorPessoas.Tag = this.Tag;
            this.Tag = MdlTotalPorPessoas;

            OnTecladoVirtual?.Invoke(3);
        }
        private void OcultarDivisaoPagamento()
        {
            MdlTotalPorPessoas.Visibility = Visibility.Collapsed;
            this.Tag = MdlTotalPorPessoas.Tag;
            MdlTotalPorPessoas.Tag = null;

            if (Configuracoes.AutoAtendimento)
                OnTecladoVirtual?.Invoke(0);
        }
        /// <summary>
        /// Values below 1 become 1. ValorDigitado is cleared before the selected payment is
        /// recalculated, and the modal is then closed, restoring the saved panel.
        /// </summary>
        private void Registro_AplicarDivisaoPagamento()
        {
            QtdPessoas = Converte.CInt(TxtQtdPessoas.Text);
            if (QtdPessoas < 1) QtdPessoas = 1;
            ValorDigitado = 0;
            Registro_CalcularPagSelecionado();
            OcultarDivisaoPagamento();
        }

        #endregion

        #endregion
    }
}
