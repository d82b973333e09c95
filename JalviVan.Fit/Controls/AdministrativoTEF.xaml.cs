/*
 * Drives TEF administrative operations from one screen: installing the capture point, opening the
 * Sitef administrative screen, reprinting the last coupon and cancelling the running transaction.
 * Buttons and the F1–F3 keys start operations on the clTef instance built in the constructor. Its
 * status and completion events come back through OnStatusTEFAlterado and OnTransacaoFinalizada,
 * which queue their UI work on the control's dispatcher. GridMensagem's visibility acts as the
 * busy flag: while it is visible, function keys do nothing and Escape tries to cancel instead of
 * closing. On completion the panel is hidden, any message is shown and the receipts are printed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
    public partial class AdministrativoTEF
    {

        /// <summary>
        /// Raised only by Escape when no message panel is showing; listeners do the actual closing.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;

        #region EventosTECLA

        /// <summary>
        /// Keyboard entry point, also reached from BtnCancelarTela_Click with a built Escape event;
        /// it sets Handled on every key it consumes.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            switch (xEvTecla.Key)
            {
                case Key.Escape:
                    {
                        // Cancela operação em execução antes de fechar a tela
                        if (GridMensagem.Visibility == Visibility.Visible)
                        {
                            // The cancel request is sent only if the cancel button is visible, but
                            // Escape is marked handled either way, so the screen never closes
                            // while an operation is showing.
                            if (BtCancelarTransacaoAtual.Visibility == Visibility.Visible) BtCancelarTransacaoAtual_Click(null, null);

                            xEvTecla.Handled = true;
                        }

                        // Reached unhandled only when the message panel was not visible, so
                        // closing happens only when idle.
                        if (!xEvTecla.Handled)
                        {
                            OnFechar?.Invoke();
                            xEvTecla.Handled = true;
                        }

                        break;
                    }
                // F1 to F3 are ignored while busy; when idle the key is marked handled even if its
                // button is disabled, so it is consumed without effect.
                case Key.F1:
                    if (GridMensagem.Visibility != Visibility.Visible)
                    {
                        if (BtInstalacao.IsEnabled) BtInstalacao_Click(null, null);
                        xEvTecla.Handled = true;
                    }
                    break;
                case Key.F2:
                    if (GridMensagem.Visibility != Visibility.Visible)
                    {
                        if (BtAdministrativoSitef.IsEnabled) BtAdministrativoSitef_Click(null, null);
                        xEvTecla.Handled = true;
                    }
                    break;
                case Key.F3:
                    if (GridMensagem.Visibility != Visibility.Visible)
                    {
                        if (BtReimpressao.IsEnabled) BtReimpressao_Click(null, null);
                        xEvTecla.Handled = true;
                    }
                    break;
            }
        }
        #endregion


        #region CONSTRUTOR

        // Código
        private JalviVan.Fit.Code.clTef tef;

        /// <summary>
        /// Subscribes to the clTef events before any button can start an operation; Install and
        /// Sitef admin compare the same setting against different methods, so at most one of them
        /// is enabled.
        /// </summary>
        public AdministrativoTEF()
        {
            InitializeComponent();
            ImgVoltar.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded);
            JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this);

            // Inicializa variáveis
            tef = new JalviVan.Fit.Code.clTef();
            tef.OnStatusTEFAlterado += new JalviVan.Fit.Code.clTef.StatusTEFAlterado(OnStatusTEFAlterado);
            tef.OnFinalizouTransacao += new JalviVan.Fit.Code.clTef.FinalizouTransacao(OnTransacaoFinalizada);

            BtInstalacao.IsEnabled = JalviVan.Fit.Code.Configuracoes.MetodoComunicacaoTef == JalviVan.Fit.Code.Configuracoes.TpMetodoTef.PayGoDll;
            BtAdministrativoSitef.IsEnabled = JalviVan.Fit.Code.Configuracoes.MetodoComunicacaoTef == JalviVan.Fit.Code.Configuracoes.TpMetodoTef.Sitef;
            ImgPOS.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageSecundaria_Loaded);
            ImgReimpressao.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageSecundaria_Loaded);
            ImgAdm.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageSecundaria_Loaded);
        }
        #endregion

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            var source = PresentationSource.FromDependencyObject(this);
            // A synthetic Escape with timestamp 0 lets the on-screen back button reuse the exact
            // keyboard rules.
            KeyEventArgs xEventos = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape)
            {
                RoutedEvent = Keyboard.KeyDownEvent
            };
            ManipulaTeclaForm(xEventos);
        }

        private void BtInstalacao_Click(object sender, RoutedEventArgs e)
        {
            // Showing the status first makes GridMensagem visible, which blocks F keys and turns
            // Escape into cancel before clTef starts.
            OnStatusTEFAlterado("Iniciando Instalação");
            JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Instalando Ponto de Captura", "Por favor, aguarde enquanto realizamos a comunicação com o Servidor de TEF.");
            tef.InstalarPontoDeCaptura();
        }

        public void OnStatusTEFAlterado(string Mensagem)
        {
            // BeginInvoke queues the update and returns at once, so the panel changes after this
            // method returns, on the control's thread.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                GridMensagem.Visibility = Visibility.Visible;
                TxtTituloRetorno.Text = "Processando";
                TxtRetorno.Text = Mensagem;
            }));
        }

        /// <summary>
        /// Completion handler: resets the message panel, reports the result and prints any
        /// receipts, all queued on the dispatcher.
        /// </summary>
        public void OnTransacaoFinalizada(Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs xPag, int xRetNumero, string xRetTexto, ValroLin.Fit.Modelos.DadosRetornoTransacao retornoTransacao, List<ValroLin.Fit.PayGo.CustomObjects.PW_Parameter> parametrosRetorno)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
                GridMensagem.Visibility = Visibility.Hidden;
                TxtTituloRetorno.Text = "";
                TxtRetorno.Text = "";

                // -2491 gets fixed text; for any other code, xRetTexto is shown only if non-blank,
                // so a blank text shows no message.
                if (xRetNumero == -2491) // Solicitação cancelada pelo usuário
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Retorno da Operação", "Transação cancelada pelo usuário.", Mensagem.TpMensagem.Alerta);
                else if (!string.IsNullOrWhiteSpace(xRetTexto)) JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Retorno da Operação", xRetTexto, Mensagem.TpMensagem.Alerta);

                // The customer receipt comes first, then the establishment receipt, each followed
                // by "<guilhotina>"; for example both "C" and "E" give
                // "C<guilhotina>E<guilhotina>". A null retornoTransacao leaves it empty and
                // nothing is printed.
                var xRecibo = "";
                if (!string.IsNullOrWhiteSpace(retornoTransacao?.ReciboCliente))
                {
                    xRecibo += retornoTransacao.ReciboCliente + "<guilhotina>";
                }
                if (!string.IsNullOrWhiteSpace(retornoTransacao?.ReciboEstabelecimento))
                {
                    xRecibo += retornoTransacao.ReciboEstabelecimento + "<guilhotina>";
                }

                if (!string.IsNullOrWhiteSpace(xRecibo))
                {
                    // The thermal printer is preferred; the ECF is used only when no thermal
                    // printer is set, and nothing prints if both are null.
                    var xImp = JalviVan.Fit.Code.clDispositivos.ImpressoraTermica;
                    if (xImp == null)
                        xImp = JalviVan.Fit.Code.clDispositivos.ImpressoraECF;

                    if (xImp != null)
                    {
                        if (xImp != null && xImp != JalviVan.Fit.Code.clDispositivos.ImpressoraECF)
                        {
                            TorleRix.Util.Impressao.ImprimirPorta(JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor.Impressor, xRecibo, JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
                        }
                        else if (xImp != null && xImp == JalviVan.Fit.Code.clDispositivos.ImpressoraECF)
                        {
                            // The ECF path formats the text with the "GENERICO" layout and prints
                            // it as a RelatorioGerencial.
                            var RetornoImpressao = TorleRix.Util.Impressao.RetornaImpressao("GENERICO", xRecibo.ToString());
                            xImp.Impressor.RelatorioGerencial(RetornoImpressao);
                        }
                    }
                }
            }));
        }

        private void BtReimpressao_Click(object sender, RoutedEventArgs e)
        {
            OnStatusTEFAlterado("Iniciando Comunicação");
            JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Solicitando reimpressão do Último Cupom", "Por favor, aguarde enquanto realizamos a comunicação com o Servidor de TEF.");
            tef.ReimprimirUltimoCupom();
        }

        private void BtAdministrativoSitef_Click(object sender, RoutedEventArgs e)
        {
            OnStatusTEFAlterado("Iniciando Comunicação");
            JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Solicitando Tela Administrativa", "Por favor, aguarde enquanto realizamos a comunicação com o Servidor de TEF.");
            tef.TransacaoAdministrativa();
        }

        /// <summary>
        /// Only forwards the cancel request to clTef; no UI state is changed here.
        /// </summary>
        private void BtCancelarTransacaoAtual_Click(object sender, RoutedEventArgs e)
        {
            tef.CancelarTransacaoAtual();
        }
    }
}
