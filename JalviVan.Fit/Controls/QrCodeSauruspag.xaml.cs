/*
 * Drives a WPF panel that waits for the outcome of a Venda, Estorno or Vinculacao flow against the
 * S2Pay API and reports it to the host. One of three Show methods fills the shared fields and
 * picks a layout, then Registro_IniciarThreadConsulta starts background threads that either poll
 * on a timer or read pushed IOTMensagem notifications; both paths reach VerificarPagamento on the
 * UI thread, which calls Registro_ConsultaStatusS2Pay. That method looks up the payment record,
 * may cancel the order with the provider, maps a found payment into a ResultadoComunicacao raised
 * through OnGravarTransacao, and closes through FecharModal. FecharModal stops the threads,
 * deletes an unpaid sale's fatura record and raises OnFechar; threads stop when
 * thConsultaTransacao is set to null.
 */
#region Usings

using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using ObvaVan.Models;
using JalviVan.Dispositivos.Display;
using JalviVan.Dispositivos.Impressor;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;
using JalviVan.Fit.Code.Notificacoes;
using ValroLin.Fit;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using static TorleRix.Util.Alinhamento;
using static TorleRix.Util.Converte;
using static JalviVan.Fit.Code.Configuracoes;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;
using static JalviVan.Fit.Code.Integracoes.S2PayHelper;
using static JalviVan.Fit.Code.Notificacoes.CentralNotificacoes;

#endregion

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Lógica interna para QrCodeSauruspag.xaml
    /// </summary>
    public partial class QrCodeS2Pay : UserControl, IKeyDown
    {
        #region Eventos

        /// <summary>
        /// Raised by FecharModal with the mode the panel was opened in (TpAbertura), so the host
        /// knows which flow ended; FecharModal(false) skips it.
        /// </summary>
        public delegate void Fechar(TpTela xTpTela);
        public event Fechar OnFechar;

        /// <summary>
        /// Raised from Registro_ConsultaStatusS2Pay whenever a payment record is found, with the
        /// fatura id and the transaction type cast to int; it fires before the status decides
        /// whether the panel closes, so it also fires for open or Estornada payments.
        /// </summary>
        public delegate void GravarTransacao(ResultadoComunicacao xResult, Guid? xIdFaturaPag, int? tpTrasacaoTef = null);
        public event GravarTransacao OnGravarTransacao;

        #endregion

        #region Enums

        /// <summary>
        /// Opening mode; it selects how VerificarPagamento, Enter, Escape and FecharModal behave.
        /// Vinculacao and Venda both map to a Pagamento order in ConverteEnum.
        /// </summary>
        public enum TpTela { Vinculacao, Venda, Estorno }
        /// <summary>
        /// Reason passed to Registro_ConsultaStatusS2Pay: ConsultaAgendada for timer, notification
        /// and Enter queries, OperadorCancelou from Escape, QrCodeExpirou once
        /// DtExpiracaoPreferencia has passed, AbrirVincular from the link button, PedidoCancelado
        /// when a status notification reports Cancelado; RecuperacaoVenda makes the search try both
        /// record kinds and closes without raising OnFechar.
        /// </summary>
        public enum TpConsultaS2 { ConsultaAgendada, OperadorCancelou, QrCodeExpirou, AbrirVincular, RecuperacaoVenda, PedidoCancelado }

        #endregion

        #region Variáveis

        /// <summary>
        /// Movement id; resolved from IdFaturaPag via Registro_LocalizarIDMov when the caller
        /// passes null, and passed back to ShowPinPad after linking.
        /// </summary>
        Guid? IdMov;
        /// <summary>
        /// Payment record the panel waits on; notifications carrying any other IdFaturaPag are
        /// dropped in VerificarPagamento, and FecharModal deletes this record when a Venda ends
        /// unpaid.
        /// </summary>
        Guid? IdFaturaPag;
        TpTela TpAbertura;
        /// <summary>
        /// Set true before each QR download and false by ImgQrCode_ImageFailed; in Vinculacao a
        /// link notification is only checked while it is true, otherwise the QR is fetched again.
        /// </summary>
        bool QrCodeSucessDownload;
        /// <summary>
        /// Expiry shown in the countdown and on the printed receipt; null is replaced with now plus
        /// 10 minutes when the expiry thread starts.
        /// </summary>
        DateTime? DtExpiracaoPreferencia;
        /// <summary>
        /// Key encoded into the binding QR, copied from Configuracoes in ShowVinculo so
        /// VerificarPagamento and VerificarVinculacao can regenerate the same code.
        /// </summary>
        string ChavePublica;
        /// <summary>
        /// Transaction type of the current operation; it picks texts, colours, polling period and
        /// receipt title. ShowVinculo does not set it.
        /// </summary>
        S2PayEnums.TpTransacaoPagamento TpTransacaoAtual;

        /// <summary>
        /// Nested binding panel opened from the AbrirVincular path; while this.Tag points at it,
        /// key presses are forwarded to it.
        /// </summary>
        QrCodeS2Pay xTelaVinculo = null;

        #endregion

        public QrCodeS2Pay()
        {
            // The error image is loaded up front so ImgQrCode_ImageFailed normally only has to
            // make it visible.
            InitializeComponent();
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Erro.png", UriKind.Absolute);
            logo.EndInit();
            this.ImgError.Source = logo;
        }

        #region Inicializa Cor

        /// <summary>
        /// On each call it resets the pinpad image and polling period to defaults, then applies
        /// type-specific overrides before building the colour scheme. For example PayFace sets
        /// _timerSleepThread to 400, so the progress bar maximum becomes 400 and
        /// Thread_ConsultaQrCode queries every 400 ticks instead of 1000.
        /// </summary>
        void InicializaCoresPagamento(TpTransacaoPagamento xTpTransacao)
        {
            // Value handed to clCores.CorPadrao; types without a case in the switch keep this
            // default.
            int nCorPrimariaESecundaria = 260;
            ImgPinPad.Source = new BitmapImage(new Uri("pack://application:,,,/Images/PinPadHelp.png"));
            // Reset here because an earlier PayFace call would otherwise leave the shorter 400
            // period in place for the next type.
            _timerSleepThread = 1000;
            switch (xTpTransacao)
            {
                case TpTransacaoPagamento.GrynCash:
                    ImgPinPad.Source = new BitmapImage(new Uri("pack://application:,,,/Images/PinPadGryncash.png"));
                    nCorPrimariaESecundaria = 200;
                    break;
                case TpTransacaoPagamento.AliPay:
                    nCorPrimariaESecundaria = 70;
                    break;
                case TpTransacaoPagamento.PicPay:
                    nCorPrimariaESecundaria = 110;
                    break;
                case TpTransacaoPagamento.S2Pay_PIX:
                    nCorPrimariaESecundaria = 110;
                    break;
                case TpTransacaoPagamento.MyCredit:
                    nCorPrimariaESecundaria = 10;
                    break;
                case TpTransacaoPagamento.Mercado_Pago_Pix:
                case TpTransacaoPagamento.S2Pay:
                    nCorPrimariaESecundaria = 230;
                    break;
                case TpTransacaoPagamento.PayFace:
                    ImgPinPad.Source = new BitmapImage(new Uri("pack://application:,,,/Images/payFace.png"));
                    ImgPinPad.Margin = new Thickness(20, 0, 20, 0);
                    _timerSleepThread = 400;
                    nCorPrimariaESecundaria = 142;
                    break;
                case TpTransacaoPagamento.Bips:
                    nCorPrimariaESecundaria = 220;
                    break;
            }
            // The progress bar counts ticks up to _timerSleepThread, so it fills exactly once per
            // polling cycle.
            pgrbVerificaPagamentoQr.Maximum = _timerSleepThread;
            clCores xCor = new clCores.CorPadrao(nCorPrimariaESecundaria, nCorPrimariaESecundaria, nCorPrimariaESecundaria, 0, 0, 0, 0, 0, 0);
            // Colours are applied to the whole control first, then specific images are tinted
            // individually.
            xCor.InicializarCores(this);
            xCor.ImagePreto_Loaded(ImgError, null);
            xCor.ImageTerciaria_Loaded(ImgVoltar, null);
            xCor.ImagePreto_Loaded(ImgImpressora, null);
            xCor.ImageTerciaria_Loaded(ImgVoltarCodeQr, null);
            xCor.ImageSecundaria_Loaded(ImgError, null);

        }

        #endregion
        #region QRCode... Threads..

        /// <summary>
        /// Every consultation loop runs while thConsultaTransacao is non-null, so assigning null
        /// (FinalizarThreads) is how they are stopped; the expiry thread checks this same field,
        /// not its own.
        /// </summary>
        Thread thConsultaTransacao = null;
        Thread thExpiracaoQRCode = null;
        /// <summary>
        /// Number of 10 ms ticks between queries in Thread_ConsultaQrCode; 1000 ticks give roughly
        /// 10 seconds, 400 roughly 4 seconds.
        /// </summary>
        int _timerSleepThread = 1000;
        /// <summary>
        /// True once a matching approved order or payment record is found; FecharModal reads it to
        /// decide whether to delete the fatura record.
        /// </summary>
        bool PagamentoRealizado = false;
        /// <summary>
        /// Pinpad count cached from ApiS2PayComunicacao the first time it is needed and kept for
        /// the control's lifetime.
        /// </summary>
        int? NumPinPads = null;

        #endregion
        #region Métodos Públicos

        /// <summary>
        /// Opens the panel in Vinculacao mode: asks the API to bind the PDV, and on failure only
        /// shows an alert without starting any thread. On success it looks up the terminal, shows
        /// the binding layout (mode 0) with a QR built from the key, and starts consultation; since
        /// mode 0 hides MdlQrCode that is the notification thread unless TpTransacaoAtual still
        /// holds PayFace.
        /// </summary>
        public void ShowVinculo()
        {
            // S2Pay colours and the default 1000-tick period are used for binding whatever the
            // current transaction type is.
            InicializaCoresPagamento(TpTransacaoPagamento.S2Pay);
            PagamentoRealizado = false;
            TpAbertura = TpTela.Vinculacao;
            TxtSubtitulo.FontSize = 14;
            // TxtSubtitulo is narrowed to a single grid row in the binding and QR layouts.
            TxtSubtitulo.SetValue(Grid.RowSpanProperty, 1);
            ChavePublica = JalviVan.Fit.Code.Configuracoes.ChavePublica;
            (S2PayResponse<TerminalVenda> TerminalVenda, bool Sucesso) vVincularPdv = JalviVan.Fit.Code.Configuracoes.ApiS2PayComunicacao.VincularPDV();
            // Both a terminal and the success flag are required; RetTexto carries the API's reason
            // into the alert.
            if (vVincularPdv.TerminalVenda == null || !vVincularPdv.Sucesso)
            {
                MostrarMensagem("s2 Pay", "Não foi possível Verificar o Pdv. " + JalviVan.Fit.Code.Configuracoes.ApiS2PayComunicacao.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                (TerminalVenda Terminal, int NumPinPads, bool Sucesso) ret = JalviVan.Fit.Code.Configuracoes.ApiS2PayComunicacao.ConsultarTerminal(vVincularPdv.TerminalVenda);
                // Only the first lookup is stored; later calls keep the cached count.
                if (NumPinPads == null)
                    NumPinPads = JalviVan.Fit.Code.Configuracoes.ApiS2PayComunicacao.NumPinPads;

                string texto = "Leia o Código QR abaixo com o PinPad para fazer a vinculação com o PDV.\n Quando finalizar a vinculação clique no botão abaixo";
                (List<Inline> retHeader, List<Inline> retTitulo, List<Inline> retDescricao, bool BtnVincular) Display = RetornaImplementacaoInterface(TpTransacaoPagamento.S2Pay).DisplayName(TpTransacaoPagamento.S2Pay, Pagamento_Dados.tpMod.haNaoFiscal, IndStatusPedido.Aprovado);
                // Only the header is filled in binding mode; title and description keep whatever
                // they held.
                Registro_PreencherTextBlock(ref txtHeader, Display.retHeader);
                Registro_ExibirS2PayQr(0);
                // Passing the terminal skips the re-authentication that Registro_PreencherQRCode
                // performs when it gets null.
                Registro_PreencherQRCode(texto, ChavePublica, ret.Terminal);
                Registro_IniciarThreadConsulta();
            }
        }

        /// <summary>
        /// Opens the pinpad layout (mode 2) for a Venda or Estorno on an existing payment record
        /// and starts consultation, by notifications or, for PayFace, by timer polling. Header,
        /// title, description and the link button come from the type's DisplayName with status
        /// Aprovado; the link button only reacts in Venda mode.
        /// </summary>
        public void ShowPinPad(TpTela xTpAbertura, Guid? xIdMov, Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao)
        {
            InicializaCoresPagamento(xTpTransacao);
            PagamentoRealizado = false;
            TpAbertura = xTpAbertura;
            IdFaturaPag = xIdFaturaPag;
            TpTransacaoAtual = xTpTransacao;


            // When no movement id is supplied it is looked up from the payment record id, using
            // the store and master ids from Configuracoes.
            if (xIdMov == null)
            {
                Movimentacao_Pagamento xMovPag = new Movimentacao_Pagamento() { Id_LojaMaster = Id_Loja, Id_Master = Id_Master, StringConexao = StringConexao, IdFaturaPag = xIdFaturaPag };
                xIdMov = xMovPag.Registro_LocalizarIDMov();
            }

            IdMov = xIdMov;
            (List<Inline> retHeader, List<Inline> retTitulo, List<Inline> retDescricao, bool BtnVincular) Display = RetornaImplementacaoInterface(TpTransacaoAtual).DisplayName(TpTransacaoAtual, Pagamento_Dados.tpMod.haNaoFiscal, IndStatusPedido.Aprovado);
            Registro_PreencherTextBlock(ref txtHeader, Display.retHeader);
            Registro_PreencherTextBlock(ref txtTitulo, Display.retTitulo);
            Registro_PreencherTextBlock(ref txtDescricao, Display.retDescricao);
            BtnVincularTerminal.Visibility = Display.BtnVincular ? Visibility.Visible : Visibility.Collapsed;
            Registro_ExibirS2PayQr(2);
            Registro_IniciarThreadConsulta();
        }

        /// <summary>
        /// Opens the QR layout (mode 1) showing a QR image for xDadosQrCode and starts both the
        /// timer polling and the expiry countdown threads. The raw payload is stored in
        /// ImgCodeQr.Tag so the receipt printed by GrdImprimir_MouseDown carries the same code.
        /// </summary>
        public void ShowQrCode(TpTela xTpAbertura, Guid? xIdMov, Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, string xDadosQrCode, DateTime? xDVencimento)
        {
            InicializaCoresPagamento(xTpTransacao);
            TpAbertura = xTpAbertura;
            IdFaturaPag = xIdFaturaPag;
            PagamentoRealizado = false;
            TpTransacaoAtual = xTpTransacao;
            if (xIdMov == null)
            {
                Movimentacao_Pagamento xMovPag = new Movimentacao_Pagamento() { Id_LojaMaster = Id_Loja, Id_Master = Id_Master, StringConexao = StringConexao, IdFaturaPag = xIdFaturaPag };
                xIdMov = xMovPag.Registro_LocalizarIDMov();
            }
            // A random value from 1 to 9999 is added to the query so two openings with the same
            // payload still request different URLs.
            Random xRandom = new Random();
            int rAleatorio = xRandom.Next(1, 10000);
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = logo.UriSource = new Uri($"https://webservices.example/retCodigo.aspx?tpCodigo=qrcode&vCodigo={CBase64(xDadosQrCode)}&x={rAleatorio}", UriKind.Absolute);
            logo.EndInit();
            ImgCodeQr.Source = logo;
            ImgCodeQr.Tag = xDadosQrCode;
            // A null expiry is later replaced by now plus 10 minutes in
            // Thread_ControlaDtExpiracaoQRCode.
            DtExpiracaoPreferencia = xDVencimento;
            (List<Inline> retHeader, List<Inline> retTitulo, List<Inline> retDescricao, bool BtnVincular) Display = RetornaImplementacaoInterface(TpTransacaoAtual).DisplayName(TpTransacaoAtual, Pagamento_Dados.tpMod.haQRCode, IndStatusPedido.Aprovado);
            // QR mode uses haQRCode texts and fills only the QR header and description.
            Registro_PreencherTextBlock(ref txtHeaderTelaQr, Display.retHeader);
            Registro_PreencherTextBlock(ref txtDescricaoQr, Display.retDescricao);
            IdMov = xIdMov;
            TpAbertura = xTpAbertura;
            TxtSubtitulo.FontSize = 14;
            TxtSubtitulo.SetValue(Grid.RowSpanProperty, 1);
            // Mode 1 makes MdlQrCode visible, which makes Registro_IniciarThreadConsulta choose
            // polling instead of notifications.
            Registro_ExibirS2PayQr(1);
            Registro_IniciarThreadConsulta();
        }

        /// <summary>
        /// Switches between three layouts: 0 binding, 1 QR only, 2 or any other value pinpad. The
        /// MdlQrCode and MdlS2Pay visibility set here is what later code tests to know which flow
        /// is active.
        /// </summary>
        private void Registro_ExibirS2PayQr(int xTpExibir)
        {
            switch (xTpExibir)
            {
                case 0: //S2PayConfiguração
                    gridS2Pay.Visibility = Visibility.Visible;
                    MdlS2Pay.Visibility = Visibility.Visible;
                    gridPinPad.Visibility = Visibility.Collapsed;
                    MdlQrCode.Visibility = Visibility.Collapsed;
                    ImgCodeQr.Visibility = Visibility.Collapsed;
                    break;
                // gridS2Pay is left as it was in this mode.
                case 1: //Somente Qrcode
                    ImgCodeQr.Visibility = Visibility.Visible;
                    MdlQrCode.Visibility = Visibility.Visible;
                    MdlS2Pay.Visibility = Visibility.Collapsed;
                    gridPinPad.Visibility = Visibility.Collapsed;
                    break;
                case 2: //PinPad
                default:
                    MdlS2Pay.Visibility = Visibility.Visible;
                    gridPinPad.Visibility = Visibility.Visible;
                    gridS2Pay.Visibility = Visibility.Collapsed;
                    MdlQrCode.Visibility = Visibility.Collapsed;
                    ImgCodeQr.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Shows a status text and downloads a QR image for the given key into Img. With no
        /// terminal, ApiS2PayComunicacao and ApiS2Pay both restart authentication first, as happens
        /// whenever the QR is refreshed from VerificarPagamento or VerificarVinculacao.
        /// </summary>
        public void Registro_PreencherQRCode(string xTextoComErro, string xChavePublica, TerminalVenda xTerminal = null)
        {
            S2Pay S2Pay = JalviVan.Fit.Code.Configuracoes.ApiS2PayComunicacao;
            if (xTerminal == null)
            {
                S2Pay.Registro_IniciarAutenticacao();
                Configuracoes.ApiS2Pay.Registro_IniciarAutenticacao(false, null);
            }
            // Marked successful before the download; ImgQrCode_ImageFailed resets it if the image
            // cannot be fetched.
            QrCodeSucessDownload = true;
            ImgError.Visibility = Visibility.Collapsed;
            Random xRandom = new Random();
            // Random query value, 1 to 9999, so repeated requests for the same key use different
            // URLs.
            int rAleatorio = xRandom.Next(1, 10000);

            TxtSubtitulo.Text = xTextoComErro;

            BitmapImage logo = new BitmapImage();
            logo.CacheOption = BitmapCacheOption.None;
            logo.BeginInit();
            logo.UriSource = new Uri($"https://webservices.example/retCodigo.aspx?tpCodigo=qrcode&vCodigo={CBase64(xChavePublica)}&x={rAleatorio}", UriKind.Absolute);
            logo.EndInit();
            Img.Visibility = Visibility.Visible;
            Img.Source = logo;
        }

        /// <summary>
        /// Swaps the QR for the error image and marks the download as failed, so the next link
        /// notification regenerates the QR instead of checking the terminal. The error bitmap is
        /// only reloaded if its source was cleared.
        /// </summary>
        private void ImgQrCode_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            TxtSubtitulo.Text = "Ocorreu um erro ao enviar a solicitação. Verificar a conexão com a internet.";
            QrCodeSucessDownload = false;
            Img.Visibility = Visibility.Collapsed;
            ImgError.Visibility = Visibility.Visible;
            if (ImgError.Source == null)
            {
                BitmapImage logo = new BitmapImage();
                logo.BeginInit();
                logo.UriSource = new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Erro.png", UriKind.Absolute);
                logo.EndInit();
                this.ImgError.Source = logo;
            }

        }
        /// <summary>
        /// Maps the panel mode to the order type sent to the provider and compared in the status
        /// handling: Vinculacao and Venda give Pagamento, Estorno gives Estorno; the final default
        /// is only reached for values outside the enum.
        /// </summary>
        private S2PayEnums.TpTransacaoPedido ConverteEnum(TpTela xTpTela)
        {
            switch (xTpTela)
            {
                case TpTela.Vinculacao:
                case TpTela.Venda:
                    return TpTransacaoPedido.Pagamento;
                case TpTela.Estorno:
                    return S2PayEnums.TpTransacaoPedido.Estorno;
            }
            return default;
        }

        /// <summary>
        /// Starts consultation only if none is running, so repeated Show calls or restarts do not
        /// create duplicate loops. QR mode or PayFace gets the timer polling thread plus the expiry
        /// countdown; otherwise a notification reader is used. The expiry thread starts first but
        /// loops on thConsultaTransacao, which is already assigned by then.
        /// </summary>
        public void Registro_IniciarThreadConsulta()
        {
            if (this.thConsultaTransacao == null)
            {
                if (MdlQrCode.Visibility == Visibility.Visible || TpTransacaoAtual == TpTransacaoPagamento.PayFace)
                {
                    this.thConsultaTransacao = new Thread(Thread_ConsultaQrCode);
                    this.thExpiracaoQRCode = new Thread(Thread_ControlaDtExpiracaoQRCode);
                    thExpiracaoQRCode.Start();
                }
                else
                {
                    this.thConsultaTransacao = new Thread(Thread_NotificacaoS2);
                }
                thConsultaTransacao.Start();
            }
        }

        /// <summary>
        /// Reads pushed messages every 100 ms until stopped. In Vinculacao only terminal-linked
        /// messages are read; otherwise a status-changed message is preferred and a payment-done
        /// message is read only when none is pending.
        /// </summary>
        private void Thread_NotificacaoS2()
        {
            while (thConsultaTransacao != null)
            {
                Thread.Sleep(100);
                IOTMensagem ret = null;
                if (TpAbertura == TpTela.Vinculacao)
                {
                    ret = CentralNotificacoes.LerMensagem(IOTMensagem.TpMensagem.S2PayTerminalVinculado, out int x);
                }
                else
                {
                    ret = CentralNotificacoes.LerMensagem(IOTMensagem.TpMensagem.S2PayStatusMudou, out int x);
                    if (ret == null)
                    {
                        ret = CentralNotificacoes.LerMensagem(IOTMensagem.TpMensagem.S2PayPagamentoRealizado, out int xy);
                    }
                }

                if (ret != null)
                {
                    // VerificarPagamento touches WPF elements, so it runs through
                    // Dispatcher.Invoke, blocking this thread until it finishes; the loop then
                    // waits a further second before reading again.
                    this.Dispatcher.Invoke(() =>
                    {
                        VerificarPagamento(ret);
                    });
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Timer poll: each iteration sleeps 10 ms and pushes the tick count to the progress bar.
        /// When the count reaches _timerSleepThread it resets, runs VerificarPagamento(null) on the
        /// UI thread as a scheduled query, then calls Registro_Display. With the default 1000 that
        /// is about one query every 10 seconds plus dispatch time.
        /// </summary>
        private void Thread_ConsultaQrCode()
        {
            int x = 0;
            while (thConsultaTransacao != null)
            {
                Thread.Sleep(10);
                this.Dispatcher.Invoke(() =>
                {
                    pgrbVerificaPagamentoQr.Value = x;
                });
                if (x == _timerSleepThread)
                {
                    x = 0;

                    this.Dispatcher.Invoke(() =>
                    {
                        VerificarPagamento(null);
                    });

                    Registro_Display();
                }
                // Incremented after the reset, so after a query the count restarts at 1.
                x++;
            }
        }

        /// <summary>
        /// Refreshes the countdown every 100 ms until stopped, e.g. 9 minutes 59 seconds left shows
        /// 00:09:59; past the expiry it shows Expirado. The expiry itself is acted on in
        /// VerificarPagamento, not here.
        /// </summary>
        private void Thread_ControlaDtExpiracaoQRCode()
        {
            // Default validity of 10 minutes from when this thread starts.
            if (DtExpiracaoPreferencia == null)
                DtExpiracaoPreferencia = DateTime.Now.AddMinutes(10);
            while (thConsultaTransacao != null)
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (DateTime.Now <= DtExpiracaoPreferencia.Value)
                        txtExpiracao.Text = (DtExpiracaoPreferencia.Value - DateTime.Now).ToString(@"hh\:mm\:ss");
                    else
                    { txtExpiracao.Text = "Expirado"; }

                });
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Routes a message, or null from the polling thread, to the matching check. In Vinculacao
        /// a link message with a successful QR download triggers VerificarVinculacao; anything else
        /// regenerates the binding QR. In Venda or Estorno it derives the query reason and runs
        /// Registro_ConsultaStatusS2Pay.
        /// </summary>
        public void VerificarPagamento(IOTMensagem xMensagem)
        {
            switch (TpAbertura)
            {
                case TpTela.Vinculacao:
                    if (QrCodeSucessDownload && xMensagem.Tipo == IOTMensagem.TpMensagem.S2PayTerminalVinculado)
                        VerificarVinculacao();
                    else
                    {
                        string texto = "Leia o Código QR abaixo com o PinPad para fazer a vinculação com o PDV.\n Quando finalizar a vinculação clique no botão abaixo";
                        Registro_PreencherQRCode(texto, ChavePublica);
                    }
                    break;
                case TpTela.Venda:
                case TpTela.Estorno:
                    // Null messages keep this default, so timer polls act as scheduled queries.
                    TpConsultaS2 xTipo = TpConsultaS2.ConsultaAgendada;
                    if (xMensagem != null)
                    {
                        if (xMensagem.Tipo == IOTMensagem.TpMensagem.S2PayStatusMudou)
                        {
                            try
                            {
                                // The message body is a JSON object of string values, from which
                                // the IndStatus and IdFaturaPag keys are read. Missing keys, bad
                                // JSON or conversion errors are swallowed by the catch, and
                                // processing continues with the reason as set so far.
                                var ret = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(xMensagem.Conteudo);
                                if (ret != null)
                                {
                                    IndStatusPedido xStatus = ToEnum<IndStatusPedido>(ret["IndStatus"]);
                                    // Messages about other payment records end the handling
                                    // without any query.
                                    if (ToGuid(ret["IdFaturaPag"]) != IdFaturaPag) return;
                                    // Only the pinpad layout shows live status texts, rebuilt here
                                    // for the reported status.
                                    if (MdlS2Pay.Visibility == Visibility.Visible)
                                    {
                                        (List<Inline> retHeader, List<Inline> retTitulo, List<Inline> retDescricao, bool BtnVincular) retS2 = RetornaImplementacaoInterface(TpTransacaoAtual).DisplayName(TpTransacaoAtual, Pagamento_Dados.tpMod.haNaoFiscal, xStatus);
                                        Registro_PreencherTextBlock(ref txtHeader, retS2.retHeader);
                                        Registro_PreencherTextBlock(ref txtTitulo, retS2.retTitulo);
                                        Registro_PreencherTextBlock(ref txtDescricao, retS2.retDescricao);
                                        BtnVincularTerminal.Visibility = retS2.BtnVincular ? Visibility.Visible : Visibility.Collapsed;
                                    }
                                    // A Cancelado status changes the reason so the query closes
                                    // the panel with the aborted message instead of recording a
                                    // cancellation.
                                    if (xStatus == IndStatusPedido.Cancelado)
                                        xTipo = TpConsultaS2.PedidoCancelado;
                                }
                            }
                            catch { }
                        }
                        else if (xMensagem.Tipo == IOTMensagem.TpMensagem.S2PayPagamentoRealizado)
                        {
                            try
                            {
                                var ret = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(xMensagem.Conteudo);
                                if (ret != null)
                                {
                                    // Payment-done messages only filter by record; the reason
                                    // stays ConsultaAgendada and the query then finds the payment.
                                    if (ToGuid(ret["IdFaturaPag"]) != IdFaturaPag) return;
                                }
                            }
                            catch { }
                        }
                    }
                    // In the pinpad layout the query runs after a 500 ms delay from a short-lived
                    // thread, marshalled back to the UI thread.
                    if (MdlS2Pay.Visibility == Visibility.Visible)
                    {

                        new Thread(() =>
                        {
                            Thread.Sleep(500);
                            this.Dispatcher.Invoke(() =>
                            {
                                Registro_ConsultaStatusS2Pay(IdFaturaPag, xTipo);
                            });
                        }).Start();
                    }
                    else if (MdlQrCode.Visibility == Visibility.Visible)
                    {
                        // In QR mode an expired preference turns the query into QrCodeExpirou,
                        // which cancels the order unless it was already paid.
                        if (DtExpiracaoPreferencia < DateTime.Now)
                        {
                            xTipo = TpConsultaS2.QrCodeExpirou;
                        }
                        Registro_ConsultaStatusS2Pay(IdFaturaPag, xTipo);
                    }
                    break;
            }
        }

        /// <summary>
        /// Queries and settles a payment record, retrying on exceptions until the operator chooses
        /// to ignore. It returns true only when the flow completes: a confirmed sale, an Estornada
        /// record in Estorno mode, or a PayFace order found Estornada during a scheduled query.
        /// Every other path returns false, sometimes after closing the panel. The loading overlay
        /// is shown on each attempt and hidden by the finally block, also before a retry.
        /// </summary>
        public bool Registro_ConsultaStatusS2Pay(Guid? xIdFaturaPag, TpConsultaS2 xTipo)
        {

            while (true)
            {
                Configuracoes.MostrarCarregando("s2 Pay", "Consultando status do pagamento");
                bool PossuiPinPad = false;
                try
                {
                    Movimentacao_Pagamento.Fatura_Tefs xFatura = new Movimentacao_Pagamento.Fatura_Tefs() { StringConexao = Configuracoes.StringConexao, Id_Master = Configuracoes.Id_Master, Id_LojaMaster = Configuracoes.Id_Loja, IdFaturaPag = ToGuid(xIdFaturaPag) };
                    xFatura.Registro_LocalizarFaturaPag();
                    // A RetNumero of 1 from the record lookup closes the panel immediately,
                    // raising OnFechar.
                    if (xFatura.RetNumero == 1)
                    {
                        FecharModal(true);
                        return false;
                    }
                    // The stored transaction type, not TpTransacaoAtual, selects the provider
                    // implementation below.
                    var TpTransacao = ToEnum<S2PayEnums.TpTransacaoPagamento>(xFatura.TpTransacao);

                    // Reset so that only a match found in this call counts as paid.
                    PagamentoRealizado = false;
                    // These reasons can end in cancelling the order, so the provider's current
                    // order is checked first.
                    if (xTipo == TpConsultaS2.OperadorCancelou || xTipo == TpConsultaS2.QrCodeExpirou || xTipo == TpConsultaS2.AbrirVincular || xTipo == TpConsultaS2.PedidoCancelado)
                    {
                        TerminalVenda RetPedido = Configuracoes.ApiS2PayComunicacao.ConsultarStatusPedido();
                        // PossuiPinPad is true when the provider's current order has a pinpad id;
                        // it decides whether an operator cancel asks for confirmation and whether
                        // the panel closes at the end.
                        PossuiPinPad = RetPedido.PedidoAtual != null && RetPedido.PedidoAtual.IdPinPad.HasValue;
                        // A matching order in Aprovado state sets PagamentoRealizado, which
                        // skips the cancellation branch below.
                        if (RetPedido.PedidoAtual != null && RetPedido.PedidoAtual.IndStatus == IndStatusPedido.Aprovado && RetPedido.PedidoAtual.FormaPagamento?.IdFaturaPag == xIdFaturaPag)
                        {
                            PagamentoRealizado = true;
                        }
                        // The cancellation branch runs only for unpaid orders whose type passes
                        // ValidaIntegracaoTEF; otherwise the flow falls through to the payment
                        // search.
                        if (!PagamentoRealizado && ValidaIntegracaoTEF(TpTransacao))
                        {
                            (string hea, string txt) = RetornaImplementacaoInterface(TpTransacao).RetornaMensagemDeCancelamento(TpTransacao, Pagamento_Dados.tpMod.haNaoFiscal);
                            // Threads are stopped before any dialog, so each early return below
                            // leaves consultation stopped unless it is explicitly restarted.
                            FinalizarThreads();
                            // Orders the provider already aborted close straight away, without
                            // calling CriarPreferencia.
                            if ((xTipo == TpConsultaS2.PedidoCancelado || (xTipo == TpConsultaS2.OperadorCancelou && RetPedido.PedidoAtual?.IndStatus == IndStatusPedido.Cancelado)))
                            {
                                FecharModal(true);
                                MostrarMensagem(hea, "Pagamento Abortado - Verifique o retorno no Equipamento", Mensagem.TpMensagem.Alerta);
                                return false;
                            }
                            else if (xTipo == TpConsultaS2.QrCodeExpirou)
                            {
                                FecharModal(true);
                                MostrarMensagem(hea, "O Tempo de Validade do Pedido Expirou e nenhum pagamento foi constatado. Operação cancelada.", Mensagem.TpMensagem.Alerta);
                                return false;
                            }
                            else if (xTipo == TpConsultaS2.OperadorCancelou && (PossuiPinPad || (TpTransacao == TpTransacaoPagamento.MyCredit || TpTransacao == TpTransacaoPagamento.S2Pay || TpTransacao == TpTransacaoPagamento.Mercado_Pago_Pix || TpTransacao == TpTransacaoPagamento.PicPay)) &&
                            MostrarMensagem(hea, txt, Mensagem.TpMensagem.Alerta, new[] { "Confirmar Cancelamento", "Continuar Operação" }, "Continuar Operação") != "Confirmar Cancelamento")
                            {
                                // Reached when the operator chose Continuar Operação for an order
                                // with a pinpad or of one of the listed types; polling is
                                // restarted and the panel stays open. Operator cancels of other
                                // types without a pinpad skip the question and are cancelled
                                // directly.
                                if (thConsultaTransacao == null) Registro_IniciarThreadConsulta();
                                return false;
                            }
                            // Reaching this point means cancellation was confirmed or not
                            // required, so the order is recorded as Cancelado with the provider;
                            // RetNumero 0 means it was accepted.
                            Configuracoes.ApiS2PayComunicacao.CriarPreferencia(xIdFaturaPag, ConverteEnum(TpAbertura), IndStatusPedido.Cancelado, RetPedido.PedidoAtual?.FormaPagamento?.TpTransacao ?? TpTransacao, RetPedido?.PedidoAtual?.FormaPagamento?.External_id);
                            if (Configuracoes.ApiS2PayComunicacao.RetNumero == 0)
                            {
                                // For AbrirVincular a nested binding panel replaces the content of
                                // GridAux; its OnFechar returns control through XQr_OnFechar.
                                if (xTipo == TpConsultaS2.AbrirVincular)
                                {
                                    xTelaVinculo = new QrCodeS2Pay();
                                    xTelaVinculo.OnFechar += XQr_OnFechar;
                                    xTelaVinculo.ShowVinculo();
                                    xTelaVinculo.Visibility = Visibility.Visible;
                                    MdlBackground.Visibility = Visibility.Collapsed;
                                    // Tag marks the nested panel as active so ManipulaTeclaForm
                                    // forwards keys to it.
                                    this.Tag = xTelaVinculo;
                                    GridAux.Children.Clear();
                                    GridAux.Children.Add(xTelaVinculo);
                                }
                                else
                                {
                                    // Otherwise the panel closes; PagamentoRealizado is false
                                    // here, so in Venda mode the fatura record is deleted.
                                    FecharModal(true);
                                }
                                return false;
                            }
                            else
                            {
                                // Consultation threads were stopped above and are not restarted on
                                // this path.
                                Configuracoes.MostrarMensagem("s2 Pay", "Não foi possível fazer o cancelamento da forma de pagamento. " + Configuracoes.ApiS2PayComunicacao.RetTexto, Mensagem.TpMensagem.Alerta);
                                return false;
                            }
                        }
                    }
                    // Search for the provider's payment: Estorno searches with true, Venda with
                    // false, RecuperacaoVenda tries true and then false; in Vinculacao nothing is
                    // searched and xPagamento stays null.
                    Guid? xRIdFaturaPag = ToGuid(xIdFaturaPag);
                    Pagamento xPagamento = null;
                    if (xTipo == TpConsultaS2.RecuperacaoVenda)
                    {
                        xPagamento = RetornaImplementacaoInterface(TpTransacao).BuscarPagamento(xRIdFaturaPag.GetValueOrDefault(), true);
                        if (xPagamento == null)
                            xPagamento = RetornaImplementacaoInterface(TpTransacao).BuscarPagamento(xRIdFaturaPag.GetValueOrDefault(), false);
                    }
                    else
                    {
                        if (TpAbertura == TpTela.Estorno)
                            xPagamento = RetornaImplementacaoInterface(TpTransacao).BuscarPagamento(xRIdFaturaPag.GetValueOrDefault(), true);
                        else if (TpAbertura == TpTela.Venda)
                            xPagamento = RetornaImplementacaoInterface(TpTransacao).BuscarPagamento(xRIdFaturaPag.GetValueOrDefault(), false);
                    }
                    // Paid status now depends only on whether a record was found, whatever its
                    // status.
                    PagamentoRealizado = xPagamento != null;

                    ResultadoComunicacao xResult = null;
                    if (xPagamento != null)
                    {
                        // Copies the provider's payment into the TEF result fields; the return
                        // date is split into ddMMyyyy and HHmmss strings.
                        xResult = new ResultadoComunicacao();
                        xResult.IdTef = xPagamento.id;
                        xResult._001_Identificacao = xPagamento.IdTef;
                        xResult._012_NSU = xPagamento.CodNSU;
                        xResult._013_CodAut = xPagamento.CodAut;
                        xResult._022_dComp = xPagamento.DRetorno.ToString("ddMMyyyy");
                        xResult._023_hComp = xPagamento.DRetorno.ToString("HHmmss");
                        xResult._027_codControle = xPagamento.CodControle;
                        xResult._713_viaCliente = xPagamento.ViaCliente;
                        xResult._030_MsgOp = xPagamento.MsgOperador;
                        xResult._715_viaEstab = xPagamento.ViaEstabelecimento;
                        xResult._732_1_financiamento = xPagamento.Financiamento;
                        xResult._740_numCartao = xPagamento.NumCartao;
                        xResult._742_bandeira = xPagamento.Bandeira;
                        xResult._arquivo = xPagamento.ArqRetorno;
                        xResult.TpComunicacao = ResultadoComunicacao.tpComunicacao.Venda;

                        // Confirmada maps to Confirmada, EmAberto to Aberta, and every other
                        // payment status to Estornada.
                        switch (xPagamento.IndStatus)
                        {
                            case IndStatusPagamento.Confirmada:
                                xResult.IndStatusComunicacao = ValroLin.Fit.Modelos.StatusTransacao.Confirmada;
                                break;
                            case IndStatusPagamento.EmAberto:
                                xResult.IndStatusComunicacao = ValroLin.Fit.Modelos.StatusTransacao.Aberta;
                                break;
                            default:
                                xResult.IndStatusComunicacao = ValroLin.Fit.Modelos.StatusTransacao.Estornada;
                                break;
                        }
                        // Raised for any found record, before the checks below decide whether to
                        // close.
                        OnGravarTransacao?.Invoke(xResult, xIdFaturaPag, (int)TpTransacao);
                    }

                    if (xResult != null)
                    {
                        switch (xResult.IndStatusComunicacao)
                        {
                            case ValroLin.Fit.Modelos.StatusTransacao.Aberta:
                                // Open payments only produce a notice on scheduled queries; the
                                // panel stays open.
                                if (xTipo == TpConsultaS2.ConsultaAgendada) Configuracoes.MostrarMensagem("s2 Pay", "O pagamento ainda não foi identificado.", Mensagem.TpMensagem.Alerta);
                                break;
                            case ValroLin.Fit.Modelos.StatusTransacao.Confirmada:
                                // A confirmed payment while in Estorno mode is reported as estorno
                                // not identified and the panel stays open.
                                if (ConverteEnum(TpAbertura) == S2PayEnums.TpTransacaoPedido.Estorno)
                                {
                                    Configuracoes.MostrarMensagem("s2 Pay", "O estorno não foi identificado.", Mensagem.TpMensagem.Alerta);
                                }
                                else
                                {
                                    if (xTipo == TpConsultaS2.OperadorCancelou) Configuracoes.MostrarMensagem("s2 Pay", "O pagamento foi identificado e não poderá ser cancelado.\n\nO pagamento será concluído.", Mensagem.TpMensagem.Alerta);
                                    // RecuperacaoVenda closes without raising OnFechar; every
                                    // other reason raises it. PagamentoRealizado is true here, so
                                    // the record is kept.
                                    FecharModal(xTipo != TpConsultaS2.RecuperacaoVenda);
                                    return true;
                                }
                                break;
                            case ValroLin.Fit.Modelos.StatusTransacao.Estornada:
                                if (ConverteEnum(TpAbertura) == S2PayEnums.TpTransacaoPedido.Estorno)
                                {
                                    FecharModal(xTipo != TpConsultaS2.RecuperacaoVenda);
                                    return true;
                                }
                                else if (xTipo == TpConsultaS2.ConsultaAgendada)
                                {
                                    // For PayFace, a scheduled query that finds an Estornada
                                    // record counts as a completed cancellation: the mode is
                                    // forced to Venda and the paid flag cleared so FecharModal
                                    // deletes the fatura record.
                                    if (TpTransacaoAtual == TpTransacaoPagamento.PayFace)
                                    {
                                        Configuracoes.MostrarMensagem("PayFace", "Foi solicitado o cancelamento do pedido, o pedido foi cancelado com sucesso.", Mensagem.TpMensagem.Alerta);
                                        PagamentoRealizado = false;
                                        TpAbertura = TpTela.Venda;
                                        FecharModal(true);
                                        return true;
                                    }
                                    Configuracoes.MostrarMensagem("s2 Pay", "O pagamento foi identificado mas não foi aprovado.", Mensagem.TpMensagem.Alerta);
                                }
                                break;
                        }
                    }
                    // An operator cancel without a pinpad closes the panel here, whether or not a
                    // payment was found.
                    if (xTipo == TpConsultaS2.OperadorCancelou && !PossuiPinPad)
                    {
                        FecharModal(xTipo != TpConsultaS2.RecuperacaoVenda);
                    }

                    return false;
                }
                catch (Exception x)
                {
                    // Any answer other than Ignorar Transação retries the whole query from the
                    // top.
                    if (Configuracoes.MostrarMensagem("Consultar Pagamentos", "Não foi possível consultar os pagamentos em aberto. Detalhe: " + x.Message + ". Deseja tentar novamente?", Mensagem.TpMensagem.Alerta, new[] { "Tentar Novamente", "Ignorar Transação" }, "Tentar Novamente") != "Ignorar Transação")
                    {
                        continue;
                    }
                    else
                    {
                        FecharModal(xTipo != TpConsultaS2.RecuperacaoVenda);
                        return false;
                    }
                }
                finally
                {
                    Configuracoes.OcultarCarregando();
                }
            }
        }

        /// <summary>
        /// Deletes the payment record in the configured store; FecharModal calls it for sales that
        /// ended unpaid.
        /// </summary>
        private void Registro_DeletarFaturaPag(Guid? xIdFaturaPag)
        {
            Movimentacao_Pagamento xFatura = new Movimentacao_Pagamento();
            xFatura.StringConexao = Configuracoes.StringConexao;
            xFatura.Id_Master = Configuracoes.Id_Master;
            xFatura.Id_LojaMaster = Configuracoes.Id_Loja;
            xFatura.IdFaturaPag = xIdFaturaPag;
            xFatura.Registro_Deletar();
        }

        /// <summary>
        /// Checks whether the terminal is now linked, using the third tuple item, the success flag.
        /// When linked, Vinculacao shows success and closes, while other modes return to the pinpad
        /// layout with the stored ids. When not, the API's message replaces the subtitle and the QR
        /// is regenerated, re-authenticating because no terminal is passed.
        /// </summary>
        private void VerificarVinculacao()
        {
            if (Configuracoes.ApiS2PayComunicacao.ConsultarTerminal().Item3)
            {
                if (TpAbertura == TpTela.Vinculacao)
                {
                    Configuracoes.MostrarMensagem("s2 Pay", "O PinPad foi vinculado com Sucesso!", Mensagem.TpMensagem.Sucesso);
                    FecharModal(true);
                }
                else
                    ShowPinPad(TpAbertura, IdMov, IdFaturaPag, TpTransacaoAtual);
            }
            else
            {
                if (NumPinPads == null)
                    NumPinPads = Configuracoes.ApiS2PayComunicacao.NumPinPads;
                TxtSubtitulo.Text = Configuracoes.ApiS2PayComunicacao.RetTexto;

                string texto = "Leia o Código QR abaixo com o PinPad para fazer a vinculação com o PDV.\n Quando finalizar a vinculação clique no botão abaixo";
                Registro_PreencherQRCode(texto, ChavePublica);
            }
        }

        /// <summary>
        /// Clearing the field ends both background loops at their next check; the threads are not
        /// joined. The binding QR image is cleared as well.
        /// </summary>
        private void FinalizarThreads()
        {
            thConsultaTransacao = null;
            thExpiracaoQRCode = null;
            Img.Source = null;
        }

        /// <summary>
        /// Ends the panel: stops the threads, deletes the fatura record for a Venda that ended
        /// unpaid, then raises OnFechar when asked. Estorno and Vinculacao never delete the record.
        /// </summary>
        private void FecharModal(bool InvokeEvento)
        {

            FinalizarThreads();
            if (!PagamentoRealizado && TpAbertura == TpTela.Venda)
                Registro_DeletarFaturaPag(IdFaturaPag);
            if (InvokeEvento) OnFechar?.Invoke(TpAbertura);
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (this.Tag == xTelaVinculo && xTelaVinculo != null)
            {
                xTelaVinculo.ManipulaTeclaForm(e);
            }
            else
            {
                if (e.Key == Key.Escape)
                {
                    BtnVoltarTela_Click(null, null);
                    e.Handled = true;
                }
                else if (e.Key == Key.F5)
                {
                    BtnVincularTerminal_Click(null, null);
                    e.Handled = true;
                }
                else if (e.Key == Key.Enter)
                {
                    Registro_ENTER_Pressionado();
                    e.Handled = true;
                }
                else if (e.Key == Key.I)
                {
                    if (MdlQrCode.Visibility == Visibility.Visible)
                    {
                        GrdImprimir_MouseDown(null, null);
                    }
                }
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.Terminal_Mercury_970)
            {
            }
        }

        /// <summary>
        /// Replaces both the plain text and the inlines with the given list; an empty list leaves
        /// the block blank.
        /// </summary>
        public void Registro_PreencherTextBlock(ref TextBlock TxtTela, List<Inline> xTexto)
        {
            TxtTela.Text = "";
            TxtTela.Inlines.Clear();
            if (xTexto.Count > 0)
            {
                foreach (var inline in xTexto)
                {
                    TxtTela.Inlines.Add(inline);
                }
            }
        }
        #endregion

        #region Ações do Controle
        //Ocorre quando o botão enter é pressionado no formulário
        private void Registro_ENTER_Pressionado()
        {
            // Enter rechecks linking in Vinculacao and runs a scheduled query in Venda or Estorno,
            // which shows a notice if the payment is still open.
            switch (TpAbertura)
            {
                case TpTela.Vinculacao:
                    VerificarVinculacao();
                    break;
                case TpTela.Venda:
                case TpTela.Estorno:
                    Registro_ConsultaStatusS2Pay(IdFaturaPag, TpConsultaS2.ConsultaAgendada);
                    break;
            }
        }

        /// <summary>
        /// Escape closes the binding panel directly; in Venda or Estorno it goes through
        /// OperadorCancelou, which may cancel the order, ask for confirmation, or find the payment
        /// already done.
        /// </summary>
        private void BtnVoltarTela_Click(object sender, RoutedEventArgs e)
        {
            switch (TpAbertura)
            {
                case TpTela.Vinculacao:
                    FecharModal(true);
                    break;
                case TpTela.Venda:
                case TpTela.Estorno:
                    Registro_ConsultaStatusS2Pay(IdFaturaPag, TpConsultaS2.OperadorCancelou);
                    break;
            }
        }


        /// <summary>
        /// Prints a receipt with the QR payload from ImgCodeQr.Tag, only when a thermal printer is
        /// configured. The text uses the printer markup tags as written, lines are sized to the
        /// printer's column count, and separators are '-' filled to that width.
        /// </summary>
        private void GrdImprimir_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (clDispositivos.ImpressoraTermica != null)
            {
                int colunas = clDispositivos.ImpressoraTermica.Impressor.Colunas;
                StringBuilder sb = new StringBuilder();
                sb.Append("<cond><centro>");
                sb.AppendLine(AlinhaCentro(Cabecalho1, " ", colunas));
                sb.AppendLine(AlinhaEsquerda("-", "-", colunas));
                sb.Append("<centro><grande>");
                // Title by transaction type; types without a case print QR CODE.
                switch (TpTransacaoAtual)
                {
                    case TpTransacaoPagamento.Mercado_Pago_Pix:
                        sb.Append("MERCADO PAGO");
                        break;
                    case TpTransacaoPagamento.PicPay:
                        sb.Append("PIC PAY");
                        break;
                    case TpTransacaoPagamento.Iti:
                        sb.Append("ITI");
                        break;
                    case TpTransacaoPagamento.MyCredit:
                        sb.Append("MYCREDIT");
                        break;
                    case TpTransacaoPagamento.S2Pay:
                        sb.Append("S2PAY");
                        break;
                    default:
                        sb.Append("QR CODE");
                        break;

                }
                sb.AppendLine("</grande>");
                sb.Append("<cond><centro>");
                sb.AppendLine(AlinhaEsquerda("-", "-", colunas));
                sb.AppendLine("<qrCODE>" + ParseString(ImgCodeQr.Tag) + "</qrCODE>");
                sb.Append("<cond><centro>");
                sb.AppendLine(AlinhamentoMultiLinhasNovo(Orientacao.Esquerda, "Para realizar o pagamento, efetue a leitura deste QrCode atraves do aplicativo. Apos a aprovacao informe o operador.", colunas, " "));
                sb.Append("<br><n>");
                // The validity line is printed only when an expiry is set, formatted as dd/MM/yyyy
                // HH:mm:ss.
                if (DtExpiracaoPreferencia != null)
                {
                    sb.AppendLine(AlinhaEsquerda("-", "-", colunas));
                    sb.AppendLine(AlinhamentoMultiLinhasNovo(Orientacao.Esquerda, "QrCode valido ate as " + DtExpiracaoPreferencia.Value.ToString("dd/MM/yyyy HH:mm:ss"), colunas, " "));
                    sb.Append("</n>");
                }
                sb.Append("<guilhotina>");
                TorleRix.Util.Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, sb.ToString(), clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
            }
        }

        /// <summary>
        /// Acts only in Venda with the pinpad layout visible. When the cancellation path runs and
        /// the provider accepts it, the nested binding panel opens.
        /// </summary>
        private void BtnVincularTerminal_Click(object sender, RoutedEventArgs e)
        {
            if (MdlS2Pay.Visibility != Visibility.Visible || TpAbertura != TpTela.Venda)
                return;
            Registro_ConsultaStatusS2Pay(IdFaturaPag, TpConsultaS2.AbrirVincular);
        }

        #endregion

        /// <summary>
        /// Runs when the nested binding panel closes: removes it, restores the background and
        /// clears Tag so keys come back here, restarts consultation, then closes this panel as well
        /// with OnFechar.
        /// </summary>
        private void XQr_OnFechar(TpTela xTpTela)
        {
            this.Tag = null;
            xTelaVinculo.Visibility = Visibility.Collapsed;
            MdlBackground.Visibility = Visibility.Visible;
            GridAux.Children.Clear();
            Registro_IniciarThreadConsulta();
            xTelaVinculo = null;
            FecharModal(true);
        }
    }
}
