/*
 * Collects a document, a name and a value, creates a voucher through ZenlenexValeAPI, and then
 * confirms or cancels it depending on what the host's OnValeGerado handler returns.
 * Registro_Preencher must run first, because it stores the type and the reference in fields that
 * Registro_GerarVale later copies into the voucher. The value is checked locally, and the service
 * calls run under a loading indicator that is hidden again on every exit path. The screen closes
 * itself through OnFechar only after a confirmed voucher or on cancel; on refusal or error it
 * stays open and shows a message.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Gera um vale (troca, troco em vale, desconto ou vasilhame) no serviço de vales, para o
    /// documento e o valor informados.
    /// </summary>
    public partial class AdicionarVale : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        public delegate void AbrirValeAutomatico();
        public event AbrirValeAutomatico OnAbrirValeAutomatico;

        /// <summary>
        /// Raised after the service created the voucher; a status other than 0 makes the screen
        /// cancel it again with the message as reason.
        /// </summary>
        public delegate (int status, string msg) ValeGerado(Vale xVale, int xUsuarioPermissao, string xLoginPermissao);
        public event ValeGerado OnValeGerado;

        /// <summary>
        /// Only Registro_Preencher sets these, and Registro_GerarVale reads them; without a prior
        /// Registro_Preencher call the voucher goes out with the default Vale.TpVale value and a
        /// null reference.
        /// </summary>
        private Vale.TpVale tipo;
        private Guid? referencia;

        public AdicionarVale()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Prepares the screen for a voucher of xTipo tied to xReferencia (the invoice or the cash
        /// session). A value given (change turned into a voucher) cannot be edited. False when the
        /// voucher service is not configured.
        /// </summary>
        public bool Registro_Preencher(Vale.TpVale xTipo, string xDocumento, decimal xValor, Guid? xReferencia)
        {
            // This check runs before anything is assigned, so a false return leaves the screen and
            // the stored type and reference as they were.
            if (string.IsNullOrWhiteSpace(Configuracoes.UrlAPIVale))
            {
                Configuracoes.MostrarMensagem("Vale", "O serviço de vales não está configurado neste PDV.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            tipo = xTipo;
            referencia = xReferencia;

            TxtTitulo.Text = "Gerar Vale - " + xTipo.ToString();
            // An invalid or empty document leaves the field blank rather than showing the raw
            // text.
            txtDocumento.Text = Funcoes.ValidaDocumento(xDocumento) ? Funcoes.FormataDocumento(xDocumento) : string.Empty;
            txtNome.Text = string.Empty;
            // A positive value is shown formatted and locked, while zero or a negative value
            // leaves the field empty and editable so the operator can type it.
            txtValor.Text = xValor > 0 ? Configuracoes.RetornaValor(xValor, 2) : string.Empty;
            txtValor.IsReadOnly = xValor > 0;
            // The automatic-voucher button appears only for ValeTroca.
            BtnValeAutomatico.Visibility = xTipo == Vale.TpVale.ValeTroca ? Visibility.Visible : Visibility.Collapsed;

            txtDocumento.Focus();
            return true;
        }

        private void Registro_GerarVale()
        {
            // The currency symbol is stripped before parsing to two decimals; text that parses to
            // zero or less is refused here, before any call to the service.
            decimal xValor = Converte.CDecimal(txtValor.Text.Replace(Configuracoes.Moeda, ""), 2);
            if (xValor <= 0)
            {
                Configuracoes.MostrarMensagem("Vale", "Informe o valor do vale.", Mensagem.TpMensagem.Alerta);
                txtValor.Focus();
                return;
            }

            // The voucher is created and activated now and expires one year later. Document fields
            // are reduced to alphanumerics, and the store's own name and document go in as issuer.
            Vale xVale = new Vale
            {
                ReferenceId = referencia,
                Tipo = tipo,
                Valor = xValor,
                ClienteDocumento = Converte.ToAlphaNumericString(txtDocumento.Text),
                ClienteNome = txtNome.Text,
                Emitente = Configuracoes.Loja_Nome,
                EmitenteDocumento = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                UsuarioCriacao = Configuracoes.Login_Master,
                DtCriacao = DateTime.Now,
                DtAtivacao = DateTime.Now,
                DtExpiracao = DateTime.Now.AddYears(1),
                LogStatus = new List<ValeStatus>(),
                TrocaItens = new List<ValeTrocaItens>()
            };

            try
            {
                Configuracoes.MostrarCarregando("Vale", "Gerando o Vale");
                // The object returned by the service replaces the local one, so the Id used below
                // for cancelling is the one the service assigned.
                xVale = ZenlenexValeAPI.Registro_GerarVale(xVale);

                (int status, string msg) xRetorno = OnValeGerado?.Invoke(xVale, Configuracoes.Id_Master, Configuracoes.Login_Master) ?? (0, string.Empty);
                // With no handler attached, the result defaults to (0, empty), which counts as
                // accepted and goes straight to confirmation.
                if (xRetorno.status != 0)
                {
                    // Cancelling happens while the loading indicator is still shown; afterwards
                    // the screen stays open with the handler's message instead of closing.
                    ZenlenexValeAPI.Registro_CancelarVale(xVale.Id.Value, xRetorno.msg, Configuracoes.Login_Master);
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Vale", xRetorno.msg, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Only a voucher the handler accepted reaches confirmation, and the screen closes
                // after it.
                ZenlenexValeAPI.Registro_ConfirmarVale(xVale, Configuracoes.Login_Master, null);
                Configuracoes.OcultarCarregando();
                OnFechar?.Invoke();
            }
            catch (Exception ex)
            {
                // An exception from the create, cancel or confirm calls, or from the handler, ends
                // here: the indicator is hidden and the screen stays open with the exception text.
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Vale", "Não foi possível gerar o vale. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Escape acts as the cancel button and closes the screen.
            if (e.Key == Key.Escape)
            {
                BtnCancelar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                e.Handled = true;
                // Enter on the value field submits the voucher; on any other field it only moves
                // focus to the next focusable element.
                if (Keyboard.FocusedElement == txtValor)
                    Registro_GerarVale();
                else
                    (Keyboard.FocusedElement as UIElement)?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        public void Registro_Display()
        {
        }

        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            // The value field asks the host for keyboard type 3, and every other field asks for
            // type 2.
            OnTecladoVirtual?.Invoke(sender == txtValor ? 3 : 2);
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarVale();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnValeAutomatico_Click(object sender, RoutedEventArgs e)
        {
            OnAbrirValeAutomatico?.Invoke();
        }
    }
}
