/*
 * Drives the payment-selection steps of the sale-closing screen. A tapped or F-key-chosen payment
 * button either opens the list of plans for that payment form or goes straight to installment
 * calculation. When nothing is left to pay, the screen switches to a summary that can close the
 * sale by itself after a countdown. For POS payments, a modal offers card brands and an
 * authorization code, and a final section resolves which registered customer a loyalty link goes
 * to. The steps share state through the control's Tag, the Tag of each button grid, and fields
 * such as idPagPlanoAberto, idpagamento, idplano, IdBandeira and thFinalizarVenda.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using SeltaTix.Shared;
using CyveLix.Master.Code;
using System;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using JalviVan.Dispositivos;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ProgressBar;
using System.Windows.Controls.Primitives;
using Button = System.Windows.Controls.Button;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Microsoft.Azure.Devices;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Input;
using JalviVan.Fit;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Windows.Interop;
using System.Text.Json;

namespace JalviVan.Fit.Controls
{
    public partial class FinalizarVenda : System.Windows.Controls.UserControl
    {
        #region Métodos auxiliares para os botões de Plano e Parcelamento
        /// <summary>
        /// Método auxiliar para verificar se a forma está relacionada com algum Plano e, caso esteja, já irá exibir os planos disponíveis
        /// </summary>
        private void SelecionarPagamentoPlano(Button xButton)
        {
            // Both ids stay 0 if the button content is not laid out as expected, because the empty
            // catch below swallows the cast or index error.
            int xIdPagamento = 0;
            int xIdPlano = 0;
            try
            {
                // Payment buttons carry their ids as text: the first TextBlock in the button's
                // Grid holds the payment id and the second holds the plan id.
                xIdPagamento = Converte.CInt(((TextBlock)((Grid)xButton.Content).Children[0]).Text);
                xIdPlano = Converte.CInt(((TextBlock)((Grid)xButton.Content).Children[1]).Text);
            }
            catch { }
            // With grouping on, a button that carries a payment form but no plan stands for the
            // whole group, so its plans are listed. Any other button goes to installments, where a
            // zero id produces the "invalid form" warning.
            if (agruparFormasPagamento && xIdPlano == 0 && xIdPagamento > 0)
                MostrarPlanosDaForma(xIdPagamento);
            else
            {
                // The plans modal is hidden only when a concrete form and plan were chosen, so
                // picking one plan from the list closes that list.
                if (xIdPagamento > 0 && xIdPlano > 0)
                    MdlMostrarPlanos.Visibility = Visibility.Hidden;
                MostrarOpcaoParcelamento(xIdPagamento, xIdPlano);
            }
        }
        /// <summary>
        /// Both the empty-table and no-match cases end in the same alert, so callers never see an
        /// empty plans modal.
        /// </summary>
        private void MostrarPlanosDaForma(int xIdPag)
        {
            if (TbOpcoesPlanos == null)
                Configuracoes.MostrarMensagem("Forma de Pagamento", "Não há planos disponíveis para esta forma.", Mensagem.TpMensagem.Alerta);
            else
            {
                // DataTable.Select filter expression; for xIdPag = 7 it becomes "idPag = 7".
                DataRow[] xRegistrosPlano = TbOpcoesPlanos.Select("idPag = " + xIdPag.ToString());
                if (xRegistrosPlano.Length == 0)
                    Configuracoes.MostrarMensagem("Forma de Pagamento", "Não há planos disponíveis para esta forma.", Mensagem.TpMensagem.Alerta);
                else
                {
                    // A single plan skips the list and goes straight to installments.
                    if (xRegistrosPlano.Length == 1)
                    { // Exibindo a única opção do plano
                        // Clearing idPagPlanoAberto makes VoltarDoParcelamento return to the main
                        // selection instead of reopening a list the user never saw.
                        idPagPlanoAberto = 0;
                        MostrarOpcaoParcelamento(xIdPag, Converte.CInt(xRegistrosPlano[0]["idPlano"]));
                    }
                    else
                    { // Exibindo os planos disponíveis para a forma escolhida
                        // Remembered so that VoltarDoParcelamento can rebuild this same list when
                        // the user backs out of the installment step.
                        idPagPlanoAberto = xIdPag;
                        // Clone copies only the columns, and ImportRow then copies in the matching
                        // rows, so TbPlanosAbertos holds just this form's plans.
                        TbPlanosAbertos = TbOpcoesPlanos.Clone();
                        foreach (DataRow xRow in xRegistrosPlano)
                            TbPlanosAbertos.ImportRow(xRow);
                        TxtTituloPlanos.Text = Converte.CString(xRegistrosPlano[0]["descPag"]);
                        // The grid is emptied and its selection reference cleared before
                        // rebuilding, so buttons from a previously opened form do not remain.
                        GridScrollPlanos.Children.Clear();
                        GridScrollPlanos.RowDefinitions.Clear();
                        GridScrollPlanos.Tag = null;

                        // xSeq is the 1-based position of each button, which equals the child
                        // index plus one used by SelecionarPlanoPeloAtalho.
                        int xSeq = 0;
                        Button xFoco = null;
                        foreach (DataRow xRow in TbPlanosAbertos.Rows)
                        {
                            xSeq++;
                            int xIdPlano = Converte.CInt(xRow["idPlano"]);
                            JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao xTpT = Converte.CEnum<JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao>(Converte.CInt(xRow["tpTransacao"]));
                            int xTpMod = Converte.CInt(xRow["tpMod"]);
                            string xDescPag = Converte.CString(xRow["descPag"]);
                            string xDescPlano = Converte.CString(xRow["descPlano"]);
                            string xInfAdic = Converte.CString(xRow["infAdic"]);
                            // Positions 1 to 12 are passed as they are; the thirteenth plan onward
                            // gets 0.
                            Button xBtn = RetornaGridRegistro_Opcao(xIdPag, xIdPlano, xTpT, xTpMod, xDescPag, xDescPlano, xInfAdic, xRow, xSeq > 12 ? 0 : xSeq, new RoutedEventHandler(btnPlanoAgrupado_Click));
                            // The running seqBotaoPlano counter keeps names unique across repeated
                            // openings, e.g. "MdlPlano7x3n15" for payment 7, plan 3, fifteenth
                            // button built.
                            xBtn.Name = "MdlPlano" + xIdPag.ToString() + "x" + xIdPlano.ToString() + "n" + seqBotaoPlano++.ToString();
                            xBtn.Margin = new Thickness(0.0);
                            xBtn.BorderThickness = new Thickness(3.0);
                            RowDefinition xRowDef = new RowDefinition();
                            // Each plan gets its own row, and the button is placed in the row just
                            // added (Count - 1).
                            GridScrollPlanos.RowDefinitions.Add(xRowDef);
                            GridScrollPlanos.Children.Add(xBtn);
                            System.Windows.Controls.Grid.SetRow(xBtn, GridScrollPlanos.RowDefinitions.Count - 1);

                            // Se não tiver escolhido uma forma que está nesta lista, usará o primeiro item como referência de foco
                            if (xFoco == null) xFoco = xBtn;
                            // The button matching the currently configured payment and plan wins
                            // over the first-item default.
                            if (xIdPag == Configuracoes.Id_Pagamento && xIdPlano == Configuracoes.Id_Plano) xFoco = xBtn;
                        }
                        // GridScrollPlanos.Tag holds the selected button; FocarBotaoNoGrid and the
                        // timer below keep it current.
                        GridScrollPlanos.Tag = xFoco;
                        MdlMostrarPlanos.Visibility = Visibility.Visible;
                        // The control's Tag records the active area; here the plans list becomes
                        // the target.
                        Tag = GridScrollPlanos;
                        if (xFoco == null) return;
                        Button btnFoco = xFoco;

                        // The highlight is applied from a one-shot 1 ms DispatcherTimer, so it
                        // runs on a later dispatcher pass after this method has added the buttons
                        // and shown the modal. The handler stops the timer so it fires once.
                        DispatcherTimer xT = new DispatcherTimer();
                        xT.Tick += (s, ev) =>
                        {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPlanos, GridScrollPlanos, btnFoco, true, this);
                            GridScrollPlanos.Tag = btnFoco;
                            ((DispatcherTimer)s).Stop();
                        };
                        xT.Interval = new TimeSpan(0,0,0,0,1);
                        xT.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Closes the plans list, returns the active area to payment entry and re-highlights the
        /// payment button stored in GridScrollFPags.Tag, if any.
        /// </summary>
        private void FecharPlanos()
        {
            idPagPlanoAberto = 0;
            MdlMostrarPlanos.Visibility = Visibility.Hidden;
            Tag = GridInserirPag;
            var xBtnSelected = GridScrollFPags.Tag as Button;
            if (xBtnSelected != null)
                FocarBotaoNoGrid(GridScrollFPags, null, xBtnSelected);
        }
        /// <summary>
        /// Leaving the installment step reopens the grouped plans list when one was open; otherwise
        /// it returns to the general selection view.
        /// </summary>
        private void VoltarDoParcelamento()
        {
            MdlMostrarFPag.Visibility = Visibility.Hidden;
            if (agruparFormasPagamento && idPagPlanoAberto > 0)
                MostrarPlanosDaForma(idPagPlanoAberto);
            else
                MostrarOpcaoSelecionada();
        }
        #endregion

        #region Método auxiliar para os atalhos da Forma de Pagamento / Finalizador
        /// <summary>
        /// Removes the highlight from every other Button child of the grid, highlights btn through
        /// Grid_PDV, and stores btn in grid.Tag as the current selection. Null grid or button is
        /// ignored.
        /// </summary>
        private void FocarBotaoNoGrid(Grid grid, ScrollViewer scroll, Button btn)
        {
            if (grid == null || btn == null) return;

            foreach (UIElement child in grid.Children)
            {
                Button b = child as Button;
                if (b != null && b != btn)
                    Configuracoes.Grid_PDV.RetiraFocusRegistro(b);
            }

            Configuracoes.Grid_PDV.AdicionaFocusRegistro(scroll, grid, btn, true, this);
            grid.Tag = btn;
        }
        /// <summary>
        /// xTeclaF is 1-based: F3 selects Children[2]. Out-of-range keys, non-button children and
        /// disabled buttons are ignored.
        /// </summary>
        private void SelecionarFormaPeloAtalho(int xTeclaF)
        {
            if (xTeclaF <= 0 || GridScrollFPags.Children.Count < xTeclaF) return;
            var btn = GridScrollFPags.Children[xTeclaF - 1] as Button;
            if (btn == null || !btn.IsEnabled) return;

            // Highlighting first and then running the same path as a click keeps keyboard and
            // mouse selection consistent before the display refresh.
            FocarBotaoNoGrid(GridScrollFPags, null, btn);
            SelecionarPagamentoPlano(btn);
            Registro_Display();
        }
        /// <summary>
        /// Same as the form shortcut, but for the open plans list and its scroll viewer.
        /// </summary>
        private void SelecionarPlanoPeloAtalho(int xTeclaF)
        {
            if (xTeclaF <= 0 || GridScrollPlanos.Children.Count < xTeclaF) return;
            var btn = GridScrollPlanos.Children[xTeclaF - 1] as Button;
            if (btn == null || !btn.IsEnabled) return;

            FocarBotaoNoGrid(GridScrollPlanos, ScrollPlanos, btn);
            SelecionarPagamentoPlano(btn);
            Registro_Display();
        }
        /// <summary>
        /// Reads the installment count from the first TextBlock of the option button and saves the
        /// payment with it.
        /// </summary>
        private void SelecionarOpcaoPagamento(Button xButton)
        {
            // Capturando o valor correspondente da opção de pagamento
            // Caso seja acima de 60x o sistema irá pedir confirmação
            int xParcela = 0;
            try
            {
                xParcela = Converte.CInt(((TextBlock)((Grid)xButton.Content).Children[0]).Text);
                // For example, 72 installments triggers the Yes/No question, and any answer other
                // than "Sim" leaves without saving.
                if (xParcela > 60)
                {
                    if (Configuracoes.MostrarMensagem("Condições de Pagamento", "A Quantidade de Parcelas Selecionadas Ultrapassa o Limite de 60 Parcelas.\nDeseja Realmente Continuar?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Sim") != "Sim")
                    {
                        return;
                    }
                }
            }
            catch { }
            // If reading the button failed, the empty catch leaves xParcela at 0, and that value
            // is still stored and saved.
            qtdparc = xParcela;

            // Enviando para Método para Salvar Pagamento
            Registro_Salvar_Pagamento(null);
        }
        #endregion

        #region Método auxiliar para apresentar o final da venda
        /// <summary>
        /// Chooses between two layouts depending on ValorRestante: payment entry while something is
        /// still owed, or the change/summary view once the amount is covered.
        /// </summary>
        private void MostrarOpcaoSelecionada()
        {
            // Every modal of the selection flow is closed first, so both branches start from the
            // same state.
            idPagPlanoAberto = 0;
            MdlMostrarPlanos.Visibility = Visibility.Hidden;
            MdlMostrarFPag.Visibility = Visibility.Hidden;
            GridFinalizador.Visibility = Visibility.Hidden;
            if (ValorRestante > 0)
            {
                // Clearing thFinalizarVenda makes any running auto-finalize countdown stop at its
                // next check, because the thread compares this field with itself.
                thFinalizarVenda = null;
                Tag = GridInserirPag;
                BrdAReceber.Visibility = Visibility.Visible;
                GridTroco.Visibility = Visibility.Hidden;
                // Finish stays disabled and dimmed while an amount is still owed.
                BtnFinalizar.IsEnabled = false;
                BtnFinalizar.Opacity = 0.5;
                GridInserirPag.Visibility = Visibility.Visible;
                GridConteudo.Height = 700;
                if (Configuracoes.TecladoVirtual || Configuracoes.ModoRetrato)
                {
                    GridInserirPag.Visibility = Visibility.Visible;
                    GridPagRealizados.Visibility = Visibility.Hidden;
                    GridResumo.Visibility = Visibility.Hidden;
                }
                // Outside self-service mode, the virtual keyboard is raised with code 3.
                if (!Configuracoes.AutoAtendimento)
                    OnTecladoVirtual?.Invoke(3);
            }
            else
            {
                BrdAReceber.Visibility = Visibility.Hidden;
                BtnFinalizar.IsEnabled = true;
                BtnFinalizar.Opacity = 1;
                GridTroco.Visibility = Visibility.Visible;
                GridInserirPag.Visibility = Visibility.Hidden;
                // The content area grows to 1000 in portrait mode and stays at 700 otherwise.
                GridConteudo.Height = Configuracoes.ModoRetrato ? 1000 : 700;
                if (Configuracoes.TecladoVirtual || Configuracoes.ModoRetrato)
                {
                    GridInserirPag.Visibility = Visibility.Hidden;
                    // In portrait mode the list of payments made is collapsed, so it takes up no
                    // space.
                    GridPagRealizados.Visibility = Configuracoes.ModoRetrato ? Visibility.Collapsed : Visibility.Visible;
                    GridResumo.Visibility = Visibility.Visible;
                }
                else
                {
                    GridPagRealizados.Visibility = Visibility.Visible;
                    GridResumo.Visibility = Visibility.Visible;
                }
                // ToggleOcultarCancelarFormaPagamento has an empty body, so this call has no
                // effect.
                ToggleOcultarCancelarFormaPagamento(true);

                //Contar Caso não tenha mais o que pagar na fatura.
                int i = 0;
                // With no IdFatura, i stays 0.
                if (IdFatura != null)
                {
                    // Position of the current invoice row. This assumes IdFatura is present
                    // in TbMovFaturas, because Select(...)[0] throws when no row matches.
                    i = TbMovFaturas.Rows.IndexOf(TbMovFaturas.Select(" idFatura = '" + IdFatura.ToString() + "'")[0]);
                }

                // The summary step runs only on the last invoice row. With 3 invoices, index 2
                // passes (2 >= 2) and index 1 does not. With no IdFatura it passes only when the
                // table has at most one row. The active area must also be payment entry or the
                // payments-made grid.
                if (i >= TbMovFaturas.Rows.Count - 1 && (Tag == GridInserirPag || Tag == GridPagRealizados))
                {
                    // Code -1 is sent to the virtual keyboard handler before the active area moves
                    // to the payments-made grid.
                    OnTecladoVirtual?.Invoke(-1);
                    Tag = GridPagRealizados;
                    BtnViaPresente.IsEnabled = true;
                    BtnGerarVale.IsEnabled = false;

                    // Definindo a visibilidade de cada Grid com base nos valores de troco, vale e gorjeta
                    GridTroco.Visibility = Visibility.Visible;
                    GridGorjeta.Visibility = Visibility.Hidden;
                    GridVale.Visibility = Visibility.Hidden;
                    // Only one panel is shown, in this order of priority: cash change (which also
                    // enables voucher generation), then voucher change, then tip.
                    if (ValorTrocoDinheiro > 0)
                    {
                        BtnGerarVale.IsEnabled = true;
                    }
                    else if (ValorTrocoVale > 0)
                    {
                        GridTroco.Visibility = Visibility.Hidden;
                        GridVale.Visibility = Visibility.Visible;
                    }
                    else if (ValorGorjeta > 0)
                    {
                        GridTroco.Visibility = Visibility.Hidden;
                        GridGorjeta.Visibility = Visibility.Visible;
                    }

                    // A setting of -1 closes the sale at once without showing the summary, and the
                    // return also skips the default-form selection below.
                    if (Configuracoes.TempoResumoPags == -1)
                    {
                        BtnFinalizar_Click(null, null);
                        return;
                    }

                    GridFinalizador.Visibility = Visibility.Visible;
                    TxtCountDown.Text = "";
                    TxtMensagem.Text = "Aguardando Usuário";
                    TxtMensagem.Tag = TxtMensagem.Text;
                    // The countdown starts only when the setting is positive and PermContador
                    // allows it. A setting of 0 leaves the summary waiting for the user.
                    if (Configuracoes.TempoResumoPags > 0 && PermContador)
                    {
                        TxtCountDown.Text = Configuracoes.TempoResumoPags.ToString();
                        TxtMensagem.Text = "Aguardando Usuário";
                        TxtMensagem.Tag = TxtMensagem.Text;

                        // A countdown already running is replaced by a new one.
                        thFinalizarVenda = null;

                        if (thFinalizarVenda == null)
                        {
                            //Iniciar thread para Finalizar Venda, caso o usuário não clique no botão Finalizar antes do tempo definido.
                            int xCountDown = Configuracoes.TempoResumoPags * 100;
                            // xEste is assigned before Start, so the lambda can compare its own
                            // thread with thFinalizarVenda.
                            Thread xEste = null;
                            xEste = new Thread(() =>
                            {
                                try
                                {
                                    Thread.Sleep(1000);
                                    while (xCountDown >= 100)
                                    {
                                        // The thread gives up as soon as thFinalizarVenda no
                                        // longer points to it, for example when a new countdown
                                        // replaced it or the screen went back to payment entry.
                                        if (thFinalizarVenda != xEste)
                                        {
                                            return;
                                        }
                                        // The current value is copied before the asynchronous UI
                                        // update, because xCountDown keeps changing on this
                                        // thread.
                                        int xC = xCountDown;
                                        this.Dispatcher.BeginInvoke(new Action(() =>
                                        {
                                            // Integer division shows whole seconds, so 450 appears
                                            // as 4.
                                            TxtCountDown.Text = (Converte.CInt(xC / 100)).ToString();
                                            TxtMensagem.Tag = "Aguarde " + TxtCountDown.Text + "s";
                                            Registro_Display();
                                        }));
                                        Thread.Sleep(100);
                                        xCountDown -= 10;
                                    }

                                    // The ownership check runs twice: once on the worker thread
                                    // and again on the UI thread just before BtnFinalizar_Click. A
                                    // replacement that happens in between still cancels the
                                    // finalize.
                                    if (thFinalizarVenda == xEste)
                                    {
                                        this.Dispatcher.BeginInvoke(new Action(() =>
                                        {
                                            if (thFinalizarVenda == xEste)
                                                BtnFinalizar_Click(null, null);
                                        }));
                                    }
                                }
                                catch { }
                                // Cleared on every exit path, including exceptions, unless a newer
                                // countdown has taken its place, so a later call to
                                // MostrarOpcaoSelecionada can start a new countdown.
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    if (thFinalizarVenda == xEste)
                                        thFinalizarVenda = null;
                                }));
                            });
                            // The field is set before Start so the thread's first check finds
                            // itself as the owner.
                            thFinalizarVenda = xEste;
                            thFinalizarVenda.Start();
                        }
                    }
                }
            }
            // Runs after both branches, except the immediate-finalize case, which returned
            // earlier.
            Registro_SelecionarFPagPadrao();
        }
        #endregion

        #region Métodos auxiliares de parcelamento e operadoras
        // Auxiliar para ocultar/exibir o cancelamento de uma forma de pagamento, para evitar que ele seja cancelado sem querer por eventos automáticos
        private void ToggleOcultarCancelarFormaPagamento(bool ocultar)
        {
        }

        /// <summary>
        /// Any zero id is rejected with a warning. Otherwise the ids are stored in idpagamento and
        /// idplano, which the two Registro_ calls then use to compute the payment and fill the
        /// installment options. Exceptions are swallowed.
        /// </summary>
        private void MostrarOpcaoParcelamento(int xId_Pagamento, int xId_Plano)
        {
            try
            {
                if (xId_Pagamento == 0 || xId_Plano == 0)
                {
                    Configuracoes.MostrarMensagem("Forma de Pagamento", "A Forma de Pagamento selecionada é Inválida", Mensagem.TpMensagem.Alerta);
                    return;
                }

                idpagamento = xId_Pagamento;
                idplano = xId_Plano;
                Registro_CalcularPagSelecionado();
                Registro_PreencherParcelamento();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens the authorization modal with the brand preset to id 9 and "Outros". Because
        /// IdBandeira is positive, Registro_Preencher_Bandeiras limits the list to that brand and
        /// shows the authorization-code fields.
        /// </summary>
        private void MostrarOpcaoPOS()
        {
            this.Tag = MdlMostrarFAut;
            TxtCodAutorizacao.Text = string.Empty;

            IdBandeira = 9;
            DescBandeira = "Outros";

            Registro_Preencher_Bandeiras();
            // A background thread waits 100 ms and then focuses the code box on the UI thread,
            // which is after the modal has been made visible below.
            var xT = new Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.TxtCodAutorizacao.Focus();
                }));
            });
            xT.Start();
            this.MdlMostrarFAut.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Always empties the brand grid. With xSemRegistro, it also clears the selection and adds
        /// one non-focusable "Nenhuma Localizada" placeholder so the list is not blank.
        /// </summary>
        private void Registro_LimparGrid_Bandeiras(bool xSemRegistro)
        {
            try
            {
                this.GridScrollBandeira.Children.Clear();
                this.GridScrollBandeira.RowDefinitions.Clear();
                if (xSemRegistro)
                {
                    this.GridScrollBandeira.Tag = null;

                    var xGridD = new RowDefinition();
                    this.GridScrollBandeira.RowDefinitions.Add(xGridD);

                    var xGrid = new Button();
                    xGrid.Name = "BrdSemProd";
                    xGrid.Background = (System.Windows.Media.Brush)this.FindResource("Primaria_Background");
                    xGrid.Focusable = false;
                    xGrid.Margin = new System.Windows.Thickness(0.0);
                    xGrid.Padding = new System.Windows.Thickness(0.0);
                    xGrid.Tag = this.GridScrollBandeira;
                    xGrid.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("BotaoPadrao");
                    xGrid.OverridesDefaultStyle = true;
                    xGrid.Height = 48;
                    xGrid.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                    xGrid.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    xGrid.BorderBrush = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#00FFFFFF");
                    xGrid.BorderThickness = new System.Windows.Thickness(3);
                    xGrid.Cursor = System.Windows.Input.Cursors.Hand;

                    var xText = new System.Windows.Controls.TextBlock();
                    xText.Foreground = (System.Windows.Media.Brush)this.FindResource("Primaria_DestaqueForeColor");
                    xText.FontSize = 20.0;
                    xText.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    xText.Text = "Nenhuma Localizada";
                    xText.TextAlignment = System.Windows.TextAlignment.Center;
                    xText.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                    xGrid.Content = xText;

                    this.GridScrollBandeira.Children.Add(xGrid);
                    System.Windows.Controls.Grid.SetRow(xGrid, this.GridScrollBandeira.RowDefinitions.Count - 1);
                    System.Windows.Controls.Grid.SetColumn(xGrid, 0);
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Loads the brands and rebuilds the brand buttons. When a brand is already chosen
        /// (IdBandeira &gt; 0), only that brand's row is shown together with the authorization-code
        /// entry; otherwise all brands fill the list.
        /// </summary>
        private void Registro_Preencher_Bandeiras()
        {
            #region Preencher_Bandeiras
            try
            {
                Configuracoes.MostrarCarregando("Localizando Bandeiras", "Aguarde enquanto Localizamos as Bandeiras Disponíveis");
                JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados xDadosPag = new JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados();
                TbBandeiras = xDadosPag.Registro_ConsultaBandeira();

                // A null or empty table, or RetNumero equal to 1, is treated as nothing found, and
                // the placeholder is shown instead. The finally block still hides the loading
                // message.
                if (TbBandeiras == null || TbBandeiras.Rows.Count == 0 || xDadosPag.RetNumero == 1)
                {
                    Registro_LimparGrid_Bandeiras(true);
                    return;
                }

                Registro_LimparGrid_Bandeiras(false);
                this.Tag = GridScrollBandeira;
                // The old button's highlight is removed before the grid Tag is cleared, so no
                // stale highlight remains.
                if (this.GridScrollBandeira.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro(((System.Windows.Controls.Button)this.GridScrollBandeira.Tag));
                }
                this.GridScrollBandeira.Tag = null;

                Button xBtnAtual = null;
                int xSeqBandeira = -1;
                foreach (DataRow xRow in TbBandeiras.Rows)
                {
                    bool xPreenche = true;
                    // A row is kept only when its ban_idBandeira equals the chosen brand; with no
                    // chosen brand, every row is kept.
                    if (this.IdBandeira > 0)
                    {
                        if (Converte.CInt(xRow["ban_idBandeira"]) != this.IdBandeira)
                        {
                            xPreenche = false;
                        }

                    }
                    // Se xPreenche for falso, pula essa opção.
                    if (!xPreenche) continue;

                    // Sequência do Botão na Lista
                    xSeqBandeira++;

                    // Criando Definição de Linha na Tela
                    var xGridD = new RowDefinition();
                    // One row per brand, with the button placed in the row just added.
                    this.GridScrollBandeira.RowDefinitions.Add(xGridD);

                    // Criando Botão
                    var xGrid = new System.Windows.Controls.Button();
                    xGrid = RetornaGridReg_Bandeira(Converte.CInt(xRow["ban_idBandeira"]), Converte.CString(xRow["ban_descBandeira"]), 50);

                    //Adicionando o Botão (não será mais um status, e sim um botão).
                    this.GridScrollBandeira.Children.Add(xGrid);

                    //Definindo posição na tela do botão
                    System.Windows.Controls.Grid.SetRow(xGrid, this.GridScrollBandeira.RowDefinitions.Count - 1);
                    System.Windows.Controls.Grid.SetColumn(xGrid, 0);
                }

                // xBtnAtual is never assigned in the loop, so the first button is always the one
                // highlighted.
                if (xBtnAtual == null)
                {
                    xBtnAtual = (Button)this.GridScrollBandeira.Children[0];
                }
                // The highlight is deferred with a one-shot 1 ms timer, as in
                // MostrarPlanosDaForma.
                if (this.GridScrollBandeira.Children.Count > 0)
                {
                    this.GridScrollBandeira.Tag = xBtnAtual;
                    DispatcherTimer xT = new DispatcherTimer();
                    xT.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollBandeira, GridScrollBandeira, xBtnAtual, true, this);
                        this.GridScrollBandeira.Tag = xBtnAtual;
                        ((DispatcherTimer)s).Stop();
                    };
                    xT.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    xT.Start();
                }

                if (IdBandeira > 0)
                {
                    TxtCodAutorizacao.Visibility = System.Windows.Visibility.Visible;
                    LblCodAut.Visibility = System.Windows.Visibility.Visible;
                    BtnAutConfirmar.Visibility = System.Windows.Visibility.Visible;
                    LblDica.Visibility = System.Windows.Visibility.Visible;
                    // With one brand chosen, the list spans one row, leaving room for the code
                    // entry. Without a choice it spans three rows and the code controls are
                    // hidden.
                    System.Windows.Controls.Grid.SetRowSpan(ScrollBandeira, 1);
                    Tag = MdlMostrarFAut;
                }
                else
                {
                    TxtCodAutorizacao.Visibility = System.Windows.Visibility.Hidden;
                    LblCodAut.Visibility = System.Windows.Visibility.Hidden;
                    BtnAutConfirmar.Visibility = System.Windows.Visibility.Hidden;
                    LblDica.Visibility = System.Windows.Visibility.Hidden;
                    System.Windows.Controls.Grid.SetRowSpan(ScrollBandeira, 3);
                }

                Configuracoes.OcultarCarregando();
            }
            catch
            {
                Registro_LimparGrid_Bandeiras(true);
            }
            finally { Configuracoes.OcultarCarregando(); }
            #endregion
        }
        /// <summary>
        /// Builds a brand button whose Grid holds a hidden TextBlock with the id at child 0 and the
        /// description at child 1. Registro_SelecionarBandeira reads those two indices back.
        /// </summary>
        private Button RetornaGridReg_Bandeira(int xIdPagamento, string xDescricao, int xHeight)
        {
            try
            {
                var xGrid = new Button();
                // The minus sign is removed because a WPF element Name cannot contain '-'; id -3
                // becomes "BrdBand3".
                xGrid.Name = "BrdBand" + xIdPagamento.ToString().Replace("-", "");
                xGrid.Click += btnGridBandeira_Click;
                xGrid.Focusable = false;
                xGrid.Background = (System.Windows.Media.Brush)this.FindResource("Terciaria_Background");
                xGrid.Margin = new System.Windows.Thickness(0.0);
                xGrid.Padding = new System.Windows.Thickness(0.0);
                // The button's Tag points back to the grid it belongs to.
                xGrid.Tag = this.GridScrollBandeira;
                xGrid.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("BotaoPadrao");
                xGrid.OverridesDefaultStyle = true;
                xGrid.Height = xHeight;
                xGrid.BorderBrush = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#00FFFFFF");
                xGrid.BorderThickness = new System.Windows.Thickness(2);
                xGrid.ToolTip = "Clique para Selecionar esta Forma de Pagamento";
                xGrid.Cursor = System.Windows.Input.Cursors.Hand;
                xGrid.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                xGrid.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                xGrid.VerticalAlignment = System.Windows.VerticalAlignment.Top;

                var xG = new System.Windows.Controls.Grid();
                xG.Margin = new System.Windows.Thickness(-1);

                //Definindo a Grid da Linha
                var xR = new RowDefinition();
                xR.Height = new GridLength(1, GridUnitType.Star);
                xG.RowDefinitions.Add(xR);

                var xC = new ColumnDefinition();
                xC.Width = new GridLength(1, GridUnitType.Star);
                xG.ColumnDefinitions.Add(xC);

                var xI = new System.Windows.Controls.TextBlock();
                xI.Text = xIdPagamento.ToString();
                xI.Visibility = System.Windows.Visibility.Hidden;
                xG.Children.Add(xI);

                var xN = new System.Windows.Controls.TextBlock();
                xN.Text = xDescricao.ToString();
                xN.FontSize = 17;
                xN.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                xN.Foreground = (System.Windows.Media.Brush)this.FindResource("Terciaria_DestaqueForeColor");
                xN.TextWrapping = System.Windows.TextWrapping.NoWrap;
                xN.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis;
                xN.TextAlignment = System.Windows.TextAlignment.Left;
                xN.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                xG.Children.Add(xN);

                System.Windows.Controls.Grid.SetRow(xI, 0);
                System.Windows.Controls.Grid.SetRow(xN, 0);
                System.Windows.Controls.Grid.SetColumn(xN, 0);
                System.Windows.Controls.Grid.SetColumn(xI, 0);

                xGrid.Content = xG;

                return xGrid;
            }
            catch
            {
                // If building the button fails, a blank button is returned, so the caller still
                // adds a row.
                return new Button();
            }
        }
        /// <summary>
        /// Moves the highlight to the clicked brand, reads its id and description from the button's
        /// hidden text, then reloads the list. With IdBandeira now positive, the list shrinks to
        /// that brand and the authorization fields appear.
        /// </summary>
        private void Registro_SelecionarBandeira(Button xSelecao)
        {
            #region Seleciona Bandeira
            if (GridScrollBandeira.Tag != null)
            {
                Configuracoes.Grid_PDV.RetiraFocusRegistro((System.Windows.Controls.Button)GridScrollBandeira.Tag);
            }

            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollBandeira, GridScrollBandeira, xSelecao, true, this);

            GridScrollBandeira.Tag = xSelecao;
            //Capturando Informçãoes
            IdBandeira = Converte.CInt(((System.Windows.Controls.TextBlock)((System.Windows.Controls.Grid)((System.Windows.Controls.Button)GridScrollBandeira.Tag).Content).Children[0]).Text);

            //Capturando Descrição da Bandeira
            DescBandeira = ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Grid)((System.Windows.Controls.Button)GridScrollBandeira.Tag).Content).Children[1]).Text;
            
            // Preenche as Bandeiras da opção selecionada.

            Registro_Preencher_Bandeiras();

            this.Tag = MdlMostrarFAut;
            #endregion
        }
        /// <summary>
        /// Returns the active area to payment entry and reloads the invoice before hiding the
        /// authorization modal.
        /// </summary>
        private void Registro_FecharInformacoesPOS()
        {
            #region Registro_FecharInformacoesPOS
            this.Tag = GridInserirPag;
            Registro_CarregarFatura();
            this.MdlMostrarFAut.Visibility = System.Windows.Visibility.Hidden;
            #endregion
        }

        #endregion

        #region Métodos auxiliares para fidelidade
        /// <summary>
        /// Resolve o IdCadastro do cliente para vincular a fidelidade.
        /// Ordem:
        ///   1) IdCadastroFidelidade salvo em Frm_Principal.
        ///   2) Localização pelo NumCartao informado ou o de Frm_Principal.
        /// Retorna null se nenhum identificador válido estiver disponível.
        /// </summary>
        private System.Nullable<int> Registro_ResolverIdCadastroFidelidade(string xNumCartao)
        {
            // A missing FrmPrincipal counts as 0, which skips straight to the card lookup.
            int xIdFrmP = Configuracoes.FrmPrincipal?.IdCadastroFidelidade ?? 0;
            // The default (walk-in) customer id is never returned, from this step or from the card
            // lookup.
            if (xIdFrmP > 0 && xIdFrmP != Configuracoes.Id_Cliente_Padrao)
                return xIdFrmP;

            if (string.IsNullOrEmpty(xNumCartao))
                xNumCartao = Configuracoes.FrmPrincipal?.NumCartao;

            if (!string.IsNullOrEmpty(xNumCartao))
            {
                var xLocCart = new JalviVan.Fit.Classe.code.clCadastro.Cadastro_Cartoes() { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master, NumCartao = xNumCartao };
                xLocCart.Registro_LocalizarCartao();
                // Only a lookup with RetNumero 0 and a real, non-default IdCadastro is accepted;
                // anything else falls through to null.
                if (xLocCart.RetNumero == 0 && xLocCart.IdCadastro > 0 && xLocCart.IdCadastro != Configuracoes.Id_Cliente_Padrao)
                    return xLocCart.IdCadastro;
            }

            return null;
        }

        /// <summary>
        /// Retorno da consulta do cliente.
        /// Extrai idCliente e docCliente do XML <ret>root</ret>.
        /// </summary>
        private void Registro_VincularDestinoFidelidadeRetorno(System.Xml.Linq.XElement xRet)
        {
            // Nothing happens when the reply or its root element is missing.
            if (xRet?.Element("root") == null) return;

            int xIdCli = Converte.CIntElement(xRet.Element("root").Element("idCliente"));
            string xDoc = Converte.CStringElement(xRet.Element("root").Element("docCliente"));

            // Determinando se está vinculando fidelidade ou ativação do PDV.
            if (Configuracoes.TpAtivacaoPDV == Configuracoes.TpAtivacao.CNPJ)
            {
                // In CNPJ activation mode the id and document are passed on without the id check
                // below, so 0 or the default customer id can reach this call.
                Registro_VincularDestinoFidelidadeAtivacaoCnpj(xIdCli, null, xDoc);
            }
            else
            {
                // For loyalty linking, a missing id or the default customer id stops the link.
                if (xIdCli <= 0 || xIdCli == Configuracoes.Id_Cliente_Padrao) return;

                // Vincular Cliente a Fidelidade.
                Registro_VincularDestinoFidelidade(xIdCli, xDoc);
            }
        }
        #endregion
    }
}
