/*
 * Event handlers for the sale-finalization control, which wire its buttons and child panels
 * (voucher creation and redemption, QR-code payment, gift receipt, TEF) to the Registro_* methods
 * that hold the payment logic. Most handlers run one Registro_* or show/hide step and then call
 * Registro_Display. The control's Tag holds whichever grid is currently active. Closing a child
 * panel hides it, sets Tag back to GridInserirPag or GridPagRealizados, and reloads the invoice.
 * BtnCancelarTela_Click reads Tag to decide whether cancelling undoes payments or steps the
 * invoice back.
 */
using TorleRix.Util;
using ObvaVan.Models;
using JalviVan.Dispositivos;
using JalviVan.Fit.Code;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Controls.Tef;
using JalviVan.Fit.Loading;
using JalviVan.Fit.Style;
using SeltaTix.Shared.Util;
using ValroLin.Fit;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
    public partial class FinalizarVenda : UserControl
    {
        public delegate void Execucao();
        public delegate void ExibirQrCode(string xChavePdv);
        public delegate void Finalizou(bool xFuncionou, bool xErroEmissao);
        /// <summary>
        /// Signature for handlers that show a QR code for one invoice payment; the expiry date may
        /// be null.
        /// </summary>
        public delegate void OnExibirQrCode(QrCodeS2Pay.TpTela xTpAbertura, Guid xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, string xDadosQrCode, DateTime? xDVencimento);

        #region Configurações gerais do autoatendimento

        public void ExibirDadosAutoatendimento()
        {
            // The split button is disabled only when self-service and DesabilitarDivisorConta are
            // both true: self-service on with the setting on gives false, and self-service off
            // gives true whatever the setting says.
            BtnDividirPag.IsEnabled = !Configuracoes.AutoAtendimento || !Configuracoes.DesabilitarDivisorConta;
            if (Configuracoes.AutoAtendimento)
            {
                GridAcrescDesconto.Visibility = Visibility.Collapsed;
                BtnGerarVale.Visibility = Visibility.Collapsed;
                BtnViaPresente.Visibility = Visibility.Collapsed;

                // With only one star column, the weight of 100 takes the whole width; any positive
                // weight would give the same layout.
                var gCol1 = new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) };
                // The columns are cleared before adding so that repeated calls rebuild the grid
                // rather than pile up columns.
                grdConfirmacaoPagamento.ColumnDefinitions.Clear();
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol1);

                Grid.SetColumn(BtnFinalizar, 0);
            }
            else
            {
                GridAcrescDesconto.Visibility = Visibility.Visible;
                BtnGerarVale.Visibility = Visibility.Visible;
                BtnViaPresente.Visibility = Visibility.Visible;

                // Three equal star columns for the three buttons, with 10-pixel gutters at indexes
                // 1 and 3; this is why the buttons go in columns 0, 2 and 4.
                var gCol1 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                var gCol2 = new ColumnDefinition { Width = new GridLength(10, GridUnitType.Pixel) };
                var gCol3 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                var gCol4 = new ColumnDefinition { Width = new GridLength(10, GridUnitType.Pixel) };
                var gCol5 = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                grdConfirmacaoPagamento.ColumnDefinitions.Clear();
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol1);
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol2);
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol3);
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol4);
                grdConfirmacaoPagamento.ColumnDefinitions.Add(gCol5);

                Grid.SetColumn(BtnFinalizar, 0);
                Grid.SetColumn(BtnGerarVale, 2);
                Grid.SetColumn(BtnViaPresente, 4);
            }
        }

        #endregion

        #region Teclado/Gaveta

        private void CtrlFinalizarVale_OnTecladoVirtual(int xTpTeclado)
        {
            OnTecladoVirtual?.Invoke(xTpTeclado);
        }

        #endregion

        #region Criar Vale Zenlenex

        // The voucher the change of an invoice became, cancelled if the payments are undone.
        private (Guid? IdFatura, Guid? IdVale) valetrocogerado;

        /// <summary>
        /// Returns status 0 with a success message, or 1 with the exception message. The change is
        /// flagged first, so if Registro_AlterarTroco throws, valetrocogerado keeps its previous
        /// pair.
        /// </summary>
        private (int status, string msg) CtrlAdicionarVale_OnValeGerado(Vale xVale, int xUsuarioPermissao, string xLoginPermissao)
        {
            try
            {
                Registro_AlterarTroco(true);
                // Pairs the new voucher with the invoice currently loaded in IdFatura.
                valetrocogerado = (IdFatura, xVale.Id);
                return (0, "Vale Criado com Sucesso!");
            }
            catch (Exception ex)
            {
                return (1, ex.Message);
            }
        }

        private void CtrlAdicionarVale_OnTecladoVirtual(int xTpTeclado)
        {
            OnTecladoVirtual?.Invoke(xTpTeclado);
        }

        /// <summary>
        /// Sets Tag back to the payment-entry grid and reloads the current invoice into the screen.
        /// </summary>
        private void CtrlAdicionarVale_OnFechar()
        {
            CtrlAdicionarVale.Visibility = Visibility.Collapsed;
            this.Tag = GridInserirPag;
            Registro_PreencherFatura(IdFatura);
        }

        /// <summary>
        /// After the gift receipt closes, the active panel becomes the list of payments already
        /// made.
        /// </summary>
        private void CtrlViaPresente_OnFechar()
        {
            CtrlViaPresente.Visibility = Visibility.Collapsed;
            this.Tag = GridPagRealizados;

            Registro_Display();
        }

        /// <summary>
        /// Any inserted value advances the invoice; the payment id and amount are not read here.
        /// </summary>
        private void CtrlAdicionarValores_OnValorInserido(int xIdPag, decimal xValor)
        {
            Registro_AvancarFatura();
        }

        #endregion

        #region Finalizar Vale Zenlenex
        /// <summary>
        /// The payment is saved first because its returned id is needed to link the TEF record; the
        /// record is flagged with the voucher transaction type.
        /// </summary>
        private void CtrlFinalizarVale_OnGravarTransacao(ValroLin.Fit.ResultadoComunicacao xResult, Movimentacao_Pagamento xPag)
        {
            var vIdFaturaPag = Registro_Salvar_Pagamento(xPag);
            Registro_GravarTef(xResult, vIdFaturaPag, TpTransacaoTEF.ZenlenexVale, true);
            CtrlFinalizarVale_OnFechar();
        }

        /// <summary>
        /// Reloads and redisplays the invoice so the redeemed voucher appears among its payments.
        /// </summary>
        private void CtrlFinalizarVale_OnFechar()
        {
            this.Tag = GridInserirPag;
            CtrlFinalizarVale.Visibility = Visibility.Collapsed;

            Registro_CarregarFatura();
            Registro_Display();
        }
        #endregion



        #region QrCodeS2Pay
        private void CtrlQrCode_OnFechar(QrCodeS2Pay.TpTela xTpTela)
        {
            this.Tag = GridInserirPag;
            CtrlQrCode.Visibility = Visibility.Collapsed;

            // Only the sale screen reloads the invoice; closing any other QR screen just hides the
            // panel.
            if (xTpTela == QrCodeS2Pay.TpTela.Venda)
            {
                Registro_CarregarFatura();
                Registro_Display();
            }
        }

        private void CtrlQrCode_OnGravarTransacao(ValroLin.Fit.ResultadoComunicacao xResult, Guid? xIdFaturaPag, int? tpTrasacaoTef = null)
        {
            // The caller must supply tpTrasacaoTef, because .Value on a null nullable throws
            // InvalidOperationException.
            Registro_GravarTef(xResult, xIdFaturaPag, (TpTransacaoTEF)tpTrasacaoTef.Value, true);
        }
        #endregion
        




        /// <summary>
        /// O método verifica se existe uma transacao pendente.
        /// </summary>
        public void VerificaTransacaoPendenteTEF()
        {            
            // The TEF screen is switched on before the pending-transaction check runs.
            ToggleTelaTEF(true);
            tef.VerificaTransacaoPendente();
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
        {
            // The boolean stored in the Apply button's Tag is converted with CBool and passed on
            // to choose how the adjustment is saved.
            Registro_Salvar_Acrescimo_Desconto(BtnAplicar.Tag.CBool());
            Registro_Display();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OcultarDescontoAcrescimo();
            Registro_Display();
        }

        private void BtnConfirmaValor_Click(object sender, RoutedEventArgs e)
        {
            // Passing null saves the payment from the values on screen, unlike the voucher path,
            // which passes a ready payment.
            Registro_Salvar_Pagamento(null);
            Registro_Display();
        }

        private void BtnRefazerFPag_Click(object sender, RoutedEventArgs e)
        {
            // The countdown is stopped before the payments are undone so it cannot finish the sale
            // in the meantime.
            Registro_PararContador();
            Registro_Cancelar_Pagamento();
            Registro_Display();
        }

        private void BtnFinalizar_Click(object sender, RoutedEventArgs e)
        {
            Registro_PararContador();
            Registro_AvancarFatura();
            Registro_Display();
        }

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            // On the payments-made panel, cancelling undoes the payments without calling
            // Registro_Display; on any other panel it stops the countdown and steps the invoice
            // back.
            if (this.Tag == GridPagRealizados)
                Registro_Cancelar_Pagamento();
            else
            {
                Registro_PararContador();
                Registro_VoltarFatura();
                Registro_Display();
            }
        }

        /// <summary>
        /// Clears the permission flag and the thread reference, blanks the countdown text, and sets
        /// the same waiting message as both the Text and Tag of TxtMensagem.
        /// </summary>
        private void Registro_PararContador()
        {
            PermContador = false;
            thFinalizarVenda = null;
            TxtCountDown.Text = "";
            TxtMensagem.Text = "Aguardando Usuário";
            TxtMensagem.Tag = "Aguardando Usuário";
        }

        private void BtnDividirPag_Click(object sender, RoutedEventArgs e)
        {
            MostrarDivisaoPagamento();
            Registro_Display();
        }

        private void BtnCancelarTotPessoas_Click(object sender, RoutedEventArgs e)
        {
            OcultarDivisaoPagamento();
            Registro_Display();
        }

        private void BtnAplicarTotPessoas_Click(object sender, RoutedEventArgs e)
        {
            Registro_AplicarDivisaoPagamento();
            Registro_Display();
        }

        private void BtnVoltarMdlFPag_Click(object sender, RoutedEventArgs e)
        {
            VoltarDoParcelamento();
            Registro_Display();
        }

        private void BtnVoltarMdlPlanos_Click(object sender, RoutedEventArgs e)
        {
            FecharPlanos();
            Registro_Display();
        }

        private void BtnAlterarAcrescimo_Click(object sender, RoutedEventArgs e)
        {
            MostrarDescontoAcrescimo(false);
            Registro_Display();
        }

        private void BtnAlterarDesconto_Click(object sender, RoutedEventArgs e)
        {
            MostrarDescontoAcrescimo(true);
            Registro_Display();
        }

        private void BtnLimpar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LimparEscTela();
            Registro_Display();
        }

        private void BtnParcConfirmar_Click(object sender, RoutedEventArgs e)
        {
            // The option to confirm is the button kept in the installment scroll grid's Tag.
            SelecionarOpcaoPagamento((Button)GridScrollParcelamento.Tag);
            Registro_Display();
        }

        private void BtnVoltarMdlFAut_Click(object sender, RoutedEventArgs e)
        {
            Registro_FecharInformacoesPOS();
            Registro_Display();
        }

        private void BtnAutConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConfirmarInformacoesPOS();
            Registro_Display();
        }

        private void BtnTrocar_Click(object sender, RoutedEventArgs e)
        {
            // The selected card brand is cleared before the brand list is filled again.
            IdBandeira = 0;
            DescBandeira = "";
            Registro_Preencher_Bandeiras();
            Registro_Display();
        }

        private void btnGridBandeira_Click(object sender, System.EventArgs e)
        {
            // The sender is a button whose Content is a Grid; that Grid's Parent is passed on, so
            // any other layout fails the casts with InvalidCastException.
            Registro_SelecionarBandeira((Button)((Grid)((Button)sender).Content).Parent);
            Registro_Display();
        }

        private void BtCancelarTransacaoAtual_Click(object sender, RoutedEventArgs e)
        {
            // The current TEF transaction is cancelled before the screen is redisplayed.
            tef.CancelarTransacaoAtual();
            Registro_Display();
        }

        /// <summary>
        /// Any exception from showing the link QR panel is caught and discarded, so the panel may
        /// simply stay hidden.
        /// </summary>
        private void ApiS2Pay_OnApresentarQRCode(string xChavePublica)
        {
            try
            {
                CtrlQrCode.ShowVinculo();

                CtrlQrCode.Visibility = Visibility.Visible;
                Registro_Display();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// The countdown is stopped first so it cannot finish the sale while the voucher is being
        /// created.
        /// </summary>
        private void BtnGerarVale_Click(object sender, RoutedEventArgs e)
        {
            Registro_PararContador();
            Registro_GerarVale();
        }

        private void BtnViaPresente_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirViaPresente();
        }
    }
}
