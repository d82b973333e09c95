/*
 * A WPF control that collects a loyalty card number, password, odometer and driver for one
 * payment, and reports the outcome through events. Registro_Inicial resets the fields and hides
 * rows according to configuration, shrinking the border and view box heights to match. In mode 2
 * it may close or confirm at once without showing anything. Confirmar checks the visible inputs
 * and raises OnConfirmou, and Cancelar raises OnFechar. A TEF object built in the constructor lets
 * the pinpad fill the card and password boxes, chaining from one field to the next, while key
 * handlers map Enter, Escape, Tab and F1 onto the same actions.
 */
using TorleRix;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using ValroLin.Fit.Modelos;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para CartaoFidelidade.xaml
    /// </summary>
    public partial class CartaoFidelidade : UserControl
    {
        public string Cartao { get; set; }
        /// <summary>
        /// Set by Registro_Inicial and handed back as-is in every OnConfirmou and OnFechar this
        /// control raises.
        /// </summary>
        private Movimentacao_Pagamento xPagDados;
        /// <summary>
        /// Both TEF fields are created together by InstanciarTef during construction; the pinpad
        /// calls always pass dadosTef to tef.
        /// </summary>
        private clTef tef = null;
        DadosTef dadosTef = null;
        /// <summary>
        /// Receives either the typed card number or, in mode 2, the client document, plus password,
        /// odometer and driver, after Confirmar's checks pass.
        /// </summary>
        public delegate void Confirmou(Movimentacao_Pagamento xPag, string xCartao, string xSenha, decimal xOdometro, string xMotorista);
        public event Confirmou OnConfirmou;
        /// <summary>
        /// Raised with 2 whenever the card or password box gets focus, a mouse press or a touch.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;
        public delegate void Fechar(Movimentacao_Pagamento xPag);
        public event Fechar OnFechar;
        
        #region Internal Methods

        /// <summary>
        /// Call before each use: it clears password, driver and odometer and refills the card box
        /// from Cartao. Heights start at 450 and 650 and lose 150 without complementary info, 90
        /// without password and 70 without card. For example, mode 2 with complementary info shown
        /// gives 450-90-70 = 290 and 650-90-70 = 490.
        /// </summary>
        internal void Registro_Inicial(Movimentacao_Pagamento xPag)
        {
            // The view box stays hidden until setup ends; both early returns below leave it
            // hidden.
            VwBox.Visibility = Visibility.Hidden;
            this.xPagDados = xPag;
            this.txtNumCartao.Text = this.Cartao;
            this.txtSenha.Password = string.Empty;
            this.txtMotorista.Text = string.Empty;
            this.txtOdometro.Text = string.Empty;

            //Configurações de formularios
            this.BrdPrincipal.Height = 450;
            // Heights are set to absolute values on each call, so the subtractions below do not
            // pile up when the control is reused.
            VwBox.MaxHeight = 650;
            if (!Configuracoes.MostrarInformacaoComplementarFidelidade)
            {
                this.lblMotorista.Visibility = Visibility.Hidden;
                this.txtMotorista.Visibility = Visibility.Hidden;
                this.lblOdometro.Visibility = Visibility.Hidden;
                this.txtOdometro.Visibility = Visibility.Hidden;
                this.BrdPrincipal.Height -= 150;
                VwBox.MaxHeight -= 150;
            }
            //Apenas o documento do cliente
            if (Configuracoes.TpAutenticacaoFidelidade != 1)
            {
                // The password row is kept only in mode 1; every other mode hides it.
                this.txtSenha.Visibility = Visibility.Hidden;
                this.lblSenha.Visibility = Visibility.Hidden;
                this.BrdPrincipal.Height -= 90;
                VwBox.MaxHeight -= 90;
            }
            // Mode 2 needs a client document with at least one alphanumeric character; otherwise
            // the user is warned and OnFechar is raised instead of showing the form.
            if (Configuracoes.TpAutenticacaoFidelidade == 2)
            {
                if (string.IsNullOrEmpty(TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.DocumentoFidelidade)))
                {
                    Configuracoes.MostrarMensagem("Cartão Fidelidade", "Para utilização do Cartão Fidelidade, selecione o Cliente desta Venda.", Mensagem.TpMensagem.Alerta);
                    OnFechar?.Invoke(xPagDados);
                    return;
                }
                this.lblCartao.Visibility = Visibility.Hidden;
                this.txtNumCartao.Visibility = Visibility.Hidden;
                this.BrdPrincipal.Height -= 70;
                VwBox.MaxHeight -= 70;
                // With no card, password or complementary rows left to fill, confirmation fires at
                // once with the document, an empty password, a zero odometer and an empty driver,
                // bypassing Confirmar's checks.
                if (!Configuracoes.MostrarInformacaoComplementarFidelidade)
                {
                    //Aplica a troca
                    OnConfirmou?.Invoke(xPagDados, TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.DocumentoFidelidade), "", 0, string.Empty);
                    return;
                }
            }

            // Confirmar disables BtnAplicar on entry, so a new call re-enables it here.
            this.BtnAplicar.IsEnabled = true;  this.BtnCancelar.IsEnabled = true;

            // The focus step runs on the UI dispatcher after a 100 ms pause on a separate thread,
            // so it happens after this method has finished and VwBox has been made visible below.
            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (this.txtNumCartao.IsVisible)
                        this.txtNumCartao.Focus();
                    else if (this.txtOdometro.IsVisible)
                        this.txtOdometro.Focus();

                    // The pinpad chain starts automatically only when SolicitarDadosPinPad is
                    // exactly 1, whereas the button is shown for any nonzero value.
                    if (Configuracoes.SolicitarDadosPinPad == 1 && tef.PermiteDigitacaoPinPad())
                        this.BtnPinPad_Click(null, null);
                }));
            }).Start();
            VwBox.Visibility = Visibility.Visible;
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Disabling BtnAplicar first makes repeated Enter presses or clicks no-ops. Only the first
        /// failing check is reported: card number (skipped in mode 2), then odometer above zero
        /// when complementary info is shown, then password in mode 1. A failure re-enables the
        /// button; success leaves it disabled until Registro_Inicial runs again.
        /// </summary>
        private void Confirmar()
        {
            if (!this.BtnAplicar.IsEnabled)
                return;
            this.BtnAplicar.IsEnabled = false;

            if (string.IsNullOrWhiteSpace(this.txtNumCartao.Text) && Configuracoes.TpAutenticacaoFidelidade != 2)
            {
                Configuracoes.MostrarMensagem("Cartão Fidelidade", "O Número do Cartão deve ser Informado", Mensagem.TpMensagem.Alerta);
                this.txtNumCartao.Focus();
                this.BtnAplicar.IsEnabled = true;
            }
            else if (Configuracoes.MostrarInformacaoComplementarFidelidade && TorleRix.Util.Converte.CDecimal(this.txtOdometro.Text) <= 0)
            {
                Configuracoes.MostrarMensagem("Cartão Fidelidade", "O odômetro deve ser informado", Mensagem.TpMensagem.Alerta);
                this.txtOdometro.Focus();
                this.BtnAplicar.IsEnabled = true;
            }
            else if (Configuracoes.TpAutenticacaoFidelidade == 1 && string.IsNullOrWhiteSpace(this.txtSenha.Password))
            {
                Configuracoes.MostrarMensagem("Cartão Fidelidade", "A senha do Cartão deve ser Informada", Mensagem.TpMensagem.Alerta);
                this.txtSenha.Focus();
                this.BtnAplicar.IsEnabled = true;
            }
            else
            {
                string xCartao = this.txtNumCartao.Text;
                if (Configuracoes.TpAutenticacaoFidelidade == 2) //usa apenas o documento do cliente
                {
                    // This passes only the alphanumeric characters of the document, as the direct
                    // path in Registro_Inicial does.
                    xCartao = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.DocumentoFidelidade);
                }

                // The card or document is stored on the main form before the event is raised, so
                // handlers can already read it there.
                Configuracoes.FrmPrincipal.NumCartao = xCartao;

                this.OnConfirmou?.Invoke(xPagDados, TorleRix.Util.Converte.CString(xCartao), TorleRix.Util.Converte.CString(this.txtSenha.Password), TorleRix.Util.Converte.CDecimal(this.txtOdometro.Text), TorleRix.Util.Converte.CString(this.txtMotorista.Text));
            }
        }

        /// <summary>
        /// Does nothing while the cancel button is disabled; otherwise it only raises OnFechar with
        /// the current payment.
        /// </summary>
        private void Cancelar()
        {
            if (!this.BtnCancelar.IsEnabled)
                return;

            this.OnFechar?.Invoke(xPagDados);
        }

        /// <summary>
        /// Move o Elemento
        /// </summary>
        /// <param name="e"></param>
        private void MoveToNextUIElement(KeyEventArgs e)
        {
            // Moves keyboard focus to the next element in tab order and marks the key handled only
            // when that move succeeds.
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;
            var request = new TraversalRequest(focusDirection);

            // Gets the element with keyboard focus.
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

            // Change keyboard focus.
            if (elementWithFocus != null && e != null)
            {
                if (elementWithFocus.MoveFocus(request))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the TEF connection data from store and terminal settings. The activation code
        /// comes from the Safrapay setting, the Aditum setting, or is empty for other communication
        /// methods, while the token always comes from the Safrapay setting.
        /// </summary>
        private void InstanciarTef()
        {
            tef = new clTef();
            dadosTef = new DadosTef
            {
                CNPJ = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                CNPJSoftwareHouse = Configuracoes.CNPJHomologacaoTEF,
                IdLoja = Configuracoes.SiTEF_IdLoja,
                IdTerminal = Configuracoes.Nro_Caixa.ToString(),
                IPServer = Configuracoes.SiTEF_IPServidor,
                NomeLoja = Configuracoes.Loja_Nome,
                CodAtivacao = Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.SafrapayTef ? Configuracoes.SAFRAPAY_ActivationCode :
                              Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.Aditum ? Configuracoes.ADITUM_ActivationCode :
                              string.Empty,
                Token = Configuracoes.SAFRAPAY_Token,
            };

            tef.OnStatusTEFAlterado += new clTef.StatusTEFAlterado(Tef_OnStatusTEFAlterado);
            
        }

        /// <summary>
        /// TEF status text is shown in the loading overlay; BtnPinPad_Click hides it after each
        /// pinpad request returns.
        /// </summary>
        private void Tef_OnStatusTEFAlterado(string xMensagem)
        {
            Configuracoes.MostrarCarregando(xMensagem, "Aguarde o retorno do PINPAD...");
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Handles keys forwarded by the host: Enter confirms, Escape cancels and Tab moves focus.
        /// Other keys are left unhandled, so F1 pinpad entry works only through the text box
        /// handlers.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Return)
            {
                xEvTecla.Handled = true;
                this.BtnAplicar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Escape)
            {
                xEvTecla.Handled = true;
                this.BtnCancelar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Tab)
            {
                xEvTecla.Handled = true;
                MoveToNextUIElement(xEvTecla);
            }
        }

        #endregion

        /// <summary>
        /// InstanciarTef must run before the pinpad button's visibility is set, because that check
        /// calls tef.PermiteDigitacaoPinPad.
        /// </summary>
        public CartaoFidelidade()
        {
            InitializeComponent();
            InstanciarTef();

            this.BtnPinPad.Visibility = Configuracoes.SolicitarDadosPinPad != 0 && tef.PermiteDigitacaoPinPad() ? Visibility.Visible : Visibility.Collapsed;

            // Configura o clique para a tela de teclado virtual
            this.txtNumCartao.GotFocus += this.Txt_Focused;
            this.txtNumCartao.MouseDown += this.Txt_Focused;
            this.txtNumCartao.TouchDown += this.Txt_Focused;

            // The password box requests the same keyboard type as the card box; the odometer and
            // driver boxes get no such handler here.
            this.txtSenha.GotFocus += this.Txt_Focused;
            this.txtSenha.MouseDown += this.Txt_Focused;
            this.txtSenha.TouchDown += this.Txt_Focused;

            Configuracoes.Cor_PDV.InicializarCores(this);
            this.ImgProduto.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        private void Txt_Focused(object sender, EventArgs e)
        {
            this.OnTecladoVirtual?.Invoke(2);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Cancelar();
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
        {
            Confirmar();
        }

        /// <summary>
        /// F1 starts pinpad entry from this box; only the card and password handlers react to F1.
        /// </summary>
        private void txtNumCartao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnAplicar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                MoveToNextUIElement(e);
            }
            else if (e.Key == Key.F1)
            {
                this.BtnPinPad_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                BtnCancelar_Click(null, null);
            }
        }

        private void txtOdometro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnAplicar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                MoveToNextUIElement(e);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                BtnCancelar_Click(null, null);
            }
        }

        private void txtMotorista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnAplicar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                MoveToNextUIElement(e);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                BtnCancelar_Click(null, null);
            }
            
        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnAplicar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                MoveToNextUIElement(e);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                BtnCancelar_Click(null, null);
            }
            else if (e.Key == Key.F1)
            {
                e.Handled = true;
                this.BtnPinPad_Click(null, null);
            }
        }

        /// <summary>
        /// Acts only when the card or password box has focus, and does nothing otherwise. After a
        /// card is read, focus goes to the password box if it is visible and this method calls
        /// itself to read the password. If only the odometer is left, focus moves there; if nothing
        /// is left, it confirms. An empty or null read stops the chain.
        /// </summary>
        private void BtnPinPad_Click(object sender, RoutedEventArgs e)
        {
            if (this.txtNumCartao.IsFocused)
            {
                string retorno = this.tef.SolicitarNroCartao(this.dadosTef);
                Configuracoes.OcultarCarregando();
                this.txtNumCartao.Text = retorno;

                // An empty or null return stops the chain.
                // The next step is password, then odometer, then confirm.
                if (!string.IsNullOrEmpty(retorno) && this.txtSenha.Visibility == Visibility.Visible)
                {
                    this.txtSenha.Focus();
                    this.BtnPinPad_Click(null, null); //chamo novamente para digitar a senha do cartão
                }
                else if (!string.IsNullOrEmpty(retorno) && this.txtOdometro.Visibility == Visibility.Visible)
                {
                    this.txtOdometro.Focus();
                }
                else if (!string.IsNullOrEmpty(retorno))
                {
                    this.BtnAplicar_Click(null, null);
                }
            }
            else if (this.txtSenha.IsFocused)
            {
                // A non-empty password from the pinpad confirms straight away, running Confirmar's
                // checks.
                string retorno = this.tef.SolicitarSenha(this.dadosTef);
                Configuracoes.OcultarCarregando();
                this.txtSenha.Password = retorno;

                if (!string.IsNullOrEmpty(retorno))
                {
                    this.BtnAplicar_Click(null, null);
                }
            }
        }
    }
}
