/*
 * Runs one PayGo pinpad operation per card capture step. Show clears the cancel flag and title,
 * calls the InteropPayGo function that matches the capture type with IndiceAtual, and then raises
 * OnAcaoSelecionada with an empty string. CapturaDados turns that empty string into the
 * int.MinValue text. The cancel flag is set by the Cancel button or Escape and is returned by the
 * two Transacoes_ handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using JalviVan.Fit.Code;
using static ValroLin.Fit.PayGo.CustomObjects;
using ValroLin.Fit;

namespace JalviVan.Fit.Controls.Tef
{
    /// <summary>
    /// Lógica interna para Cartao.xam
    /// </summary>
    public partial class Cartao : UserControl, IKeyDown
    {
        /// <summary>
        /// Set by BtnCancelar_Click or by Escape, cleared by Registro_Limpar at each Show, and
        /// returned by Transacoes_OnDisplayTransacao and Transacoes_OnAbortarTransacao.
        /// </summary>
        private bool CancelarTransacao;
        public PW_GetData? DadosTransacao { get; set; }
        public ushort IndiceAtual { get; set; }

        public delegate void Acao(string xVlParam);
        public event Acao OnAcaoSelecionada;
        public Cartao()
        {
            InitializeComponent();
            Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }
        public void Show(Objetos.tpCaptura xTpCaptura)
        {
            Registro_Limpar();

            switch (xTpCaptura)
            {
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_LEITURA_CARTAO:
                    // DadosTransacao.Value is read here. When ulTipoEntradaCartao is 1, no pinpad
                    // call and no event happen, and the control stays up.
                    if (DadosTransacao.Value.ulTipoEntradaCartao != 1)
                    {
                        ValroLin.Fit.PayGo.InteropPayGo.PW_iPPGetCard(IndiceAtual);
                        // The empty string tells the host the step is done; no data is passed
                        // through this event.
                        OnAcaoSelecionada?.Invoke("");
                    }
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_DADO_AUTORIZACAO:
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPGetData(IndiceAtual);
                    OnAcaoSelecionada?.Invoke("");
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_VISUALIZAR_SENHA:
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPGetPIN(IndiceAtual);
                    OnAcaoSelecionada?.Invoke("");
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_REALIZAR_CHIP:
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPGoOnChip(IndiceAtual);
                    OnAcaoSelecionada?.Invoke("");
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_FINALIZAR_CHIP:
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPFinishChip(IndiceAtual);
                    OnAcaoSelecionada?.Invoke("");
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_CONFIRMAR_DADO:
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPConfirmData(IndiceAtual);
                    OnAcaoSelecionada?.Invoke("");
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_REMOVER_CARTAO:
                    // This is the only pinpad call made without IndiceAtual.
                    ValroLin.Fit.PayGo.InteropPayGo.PW_iPPRemoveCard();
                    OnAcaoSelecionada?.Invoke("");
                    break;

                // These types, and any type not listed, raise no event, so the host window is not
                // hidden by this control.
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_NENHUM:
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_CANCELAR:
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_CODIGO_DE_BARRAS:
                    break;
            }
        }
        /// <summary>
        /// Updates the title asynchronously on the UI thread and at once returns the current cancel
        /// flag to the caller.
        /// </summary>
        private bool Transacoes_OnDisplayTransacao(string xMensagem)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                TxtTitulo.Text = xMensagem;
            }));

            return CancelarTransacao;
        }
        private bool Transacoes_OnAbortarTransacao()
        {
            return CancelarTransacao;
        }
        private void Registro_Limpar()
        {
            CancelarTransacao = false;
            TxtTitulo.Text = "";
        }
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            CancelarTransacao = true;
        }

        #region TECLADO
        void IKeyDown.ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelarTransacao = true;
            }
        }
        #endregion

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.UART)
            {
            }
        }
    }
}
