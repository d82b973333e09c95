/*
 * Shows one of three child controls (CtrlCartao, CtrlMenu, CtrlEntrada) for a payment capture step
 * and hands the result back through OnRetParametroTransacao. Registro_IniciarForm picks the
 * control from the PayGo capture type, while IniciarMenu and IniciarTexto build a menu or a
 * free-text prompt from caller data. Each entry point does its UI work in a Dispatcher.BeginInvoke
 * callback, so it returns before anything is shown. That callback first hides every child with
 * Registro_Limpar, then shows one child and points Tag at it, so Window_KeyDown can forward keys
 * to it through IKeyDown. Ctrl_OnFechar and Ctrl_OnAcaoSelecionada turn a child's cancel or chosen
 * value into a single event call and then hide the window with Hide rather than Close. A 50 ms
 * one-shot DispatcherTimer shows the virtual keyboard once the queued UI work has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using ValroLin.Fit;
using JalviVan.Fit.Code;
using System.Windows.Threading;
using JalviVan.Fit.Style;
using static ValroLin.Fit.PayGo.CustomObjects;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;

namespace JalviVan.Fit.Controls.Tef
{
    /// <summary>
    /// Lógica interna para CapturaDados.xam
    /// </summary>
    public partial class CapturaDados : Window
    {
        /// <summary>
        /// Raised once per finished step, with the typed or chosen value, a cancel word from
        /// Ctrl_OnFechar, or the int.MinValue text for a blank value.
        /// </summary>
        public event RetParametroTransacao OnRetParametroTransacao;
        public enum TpCaptura
        {
            /// <summary>
            /// VAL: 0
            /// </summary>
            Menu = 0,
            /// <summary>
            /// VAL: 1
            /// </summary>
            Cartao = 1,
            /// <summary>
            /// VAL: 2
            /// </summary>
            Digitacao = 2,
            /// <summary>
            /// VAL: 3
            /// </summary>
            CodigoBarras = 3,
            /// <summary>
            /// VAL: 4
            /// </summary>
            SenhaTecnica = 4
        }

        /// <summary>
        /// Makes Cor_PDV.InicializarCores run on the window and on the keyboard only on the first
        /// Registro_IniciarForm, IniciarMenu or IniciarTexto call, since all three check and set
        /// it.
        /// </summary>
        private bool CorInicializada = false;
        public CapturaDados()
		{
            // Runs before InitializeComponent, so it acts on the window before the XAML content is
            // built.
            Code.Configuracoes.AlterarRenderizacao((Window)this);

            InitializeComponent();
        }
        public PW_Parameter Retorno { get; set; }
        public delegate void RetParametroTransacao(string xParam);
        /// <summary>
        /// Passes no PayGo data, so xTpCaptura stays NENHUM and the switch falls to the default
        /// branch, which shows CtrlCartao with null DadosTransacao. Cartao.Show does nothing for
        /// NENHUM.
        /// </summary>
        public void Registro_IniciarForm(object TagForm, bool PossuiBackground)
        {
            Registro_IniciarForm(null, 0x00, TagForm, PossuiBackground);
        }
        [STAThread]
        public void Registro_IniciarForm(PW_GetData? xDados, ushort xIndiceAtual, object TagForm, bool PossuiBackground)
        {
            Objetos.tpCaptura xTpCaptura = Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_NENHUM;
            if(xDados.HasValue)
            {
                // The raw bTipoDeDado byte is converted straight to the enum, so its numbers must
                // match the tpCaptura values.
                xTpCaptura = Converte.CEnum<Objetos.tpCaptura>(xDados.Value.bTipoDeDado);
            }

            Code.Configuracoes.WhiteLabel(this, "Captura de Dados");
            // Runs asynchronously, so callers must not expect a visible control when this method
            // returns. xDados, the index and both flags are captured by the closure.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                Registro_Limpar();
                if (!CorInicializada)
                {
                    Code.Configuracoes.Cor_PDV.InicializarCores(this);
                    Code.Configuracoes.Cor_PDV.InicializarCores(TecladoCompletoGeral);
                    CorInicializada = true;
                }

                if (TagForm != null)
                {
                    this.Tag = TagForm;
                }

                // Only typed entry gets the keyboard later. Barcode and technical password also
                // use CtrlEntrada, but their keyboard stays hidden.
                bool xPossuiTextBox = Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_ENTRADA_DIGITADA == xTpCaptura;

                // null collapses the keyboard and zeroes its row without calling
                // Registro_Preencher.
                MostrarTecladoVirtual(null);
                if (PossuiBackground)
                {
                    BrdBackground.Visibility = Visibility.Visible;
                }
                else
                {
                    BrdBackground.Visibility = Visibility.Collapsed;
                }

                switch (xTpCaptura)
                {
                    case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_MENU:
                        CtrlMenu.Visibility = Visibility.Visible;
                        // The menu case is only reached when xDados has a value, because a null
                        // xDados leaves the type at NENHUM.
                        CtrlMenu.DadosTransacao = xDados.Value;

                        Tag = CtrlMenu;
                        CtrlMenu.Show();
                        break;
                    case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_ENTRADA_DIGITADA:
                    case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_CODIGO_DE_BARRAS:
                    case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_SENHA_TECNICA:
                        InicializarControleInput(xDados.Value, xTpCaptura);
                        break;
                    default:
                        // Takes every card-reader step and also NENHUM, cancel and any unlisted
                        // type. xDados is passed on still nullable.
                        InicializarControleCartao(xDados, xTpCaptura, xIndiceAtual);
                        break;
                }

                // This one-shot timer fires once after 50 ms and then stops itself.
                // MostrarTecladoVirtual sizes the keyboard row from ActualWidth, so it is called
                // from the timer rather than straight away.
                DispatcherTimer _Timer = new DispatcherTimer();
                _Timer.Tick += (s, e) =>
                {
                    if (xPossuiTextBox)
                    {
                        MostrarTecladoVirtual(true);
                    }

                    ((DispatcherTimer)s).Stop();
                };
                _Timer.Interval = new TimeSpan(0, 0, 0, 0, 50);
                _Timer.Start();
            }));
        }
        /// <summary>
        /// Builds the menu from the caller's title and options rather than PayGo data. It hides the
        /// keyboard and does not show it again later.
        /// </summary>
        public void IniciarMenu(string Titulo, List<ValroLin.Fit.Modelos.DadosOpcoesMenu> menu)
        {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                Registro_Limpar();
                if (!CorInicializada)
                {
                    Code.Configuracoes.Cor_PDV.InicializarCores(this);
                    Code.Configuracoes.Cor_PDV.InicializarCores(TecladoCompletoGeral);
                    CorInicializada = true;
                }

                MostrarTecladoVirtual(null);
                CtrlMenu.Visibility = Visibility.Visible;
                Tag = CtrlMenu;
                CtrlMenu.Show(Titulo, menu);
            }));
        }
        /// <summary>
        /// Sets up a free-text prompt. The upper-cased title picks the field and its limits: the
        /// supervisor code uses the password box, the security code takes at most 5 digits, and the
        /// card number takes at most 19 digits.
        /// </summary>
        public void IniciarTexto(string Titulo)
        {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                Registro_Limpar();
                if (!CorInicializada)
                {
                    Code.Configuracoes.Cor_PDV.InicializarCores(this);
                    Code.Configuracoes.Cor_PDV.InicializarCores(TecladoCompletoGeral);
                    CorInicializada = true;
                }

                MostrarTecladoVirtual(null);
                CtrlEntrada.Visibility = Visibility.Visible;
                CtrlEntrada.TxtTitulo.Text = Titulo;
                Tag = CtrlEntrada;
                CtrlEntrada.TxtValor.TpEntrada = TextTpEntrada.Todos;
                CtrlEntrada.TxtValor.Mask = TextBoxMask.Nenhum;

                if (Titulo.ToUpper() == "FORNECA O CODIGO DO SUPERVISOR")
                {
                    CtrlEntrada.TxtValor.Visibility = Visibility.Collapsed;
                    CtrlEntrada.TxtSenha.Visibility = Visibility.Visible;
                    CtrlEntrada.TxtSenha.Focus();
                }
                else
                {
                    CtrlEntrada.TxtValor.Visibility = Visibility.Visible;
                    CtrlEntrada.TxtSenha.Visibility = Visibility.Collapsed;
                    CtrlEntrada.TxtValor.Focus();
                }

                if (Titulo.ToUpper() == "CODIGO DE SEGURANCA DO CARTAO")
                {
                    CtrlEntrada.TxtValor.MaxLength = 5;
                    CtrlEntrada.TxtValor.TpEntrada = TextTpEntrada.Numerico;
                }
                else
                {
                    // MaxLength is set on every call, so a 5 left by an earlier security-code
                    // prompt does not carry over.
                    CtrlEntrada.TxtValor.MaxLength = 0;
                }

                if (Titulo.ToUpper().Equals("FORNECA O NUMERO DO CARTAO"))
                {
                    // Comes after the if/else above, so for the card-number prompt this 19
                    // overrides the 0 set in the else branch.
                    CtrlEntrada.TxtValor.MaxLength = 19;
                    CtrlEntrada.TxtValor.TpEntrada = TextTpEntrada.Numerico;
                }

                DispatcherTimer _Timer = new DispatcherTimer();
                _Timer.Tick += (s, e) =>
                {
                    MostrarTecladoVirtual(true);
                    // Focus is set again after the keyboard is shown, on the same box chosen
                    // above.
                    if (Titulo.ToUpper() == "FORNECA O CODIGO DO SUPERVISOR")
                        CtrlEntrada.TxtSenha.Focus();
                    else
                        CtrlEntrada.TxtValor.Focus();

                    ((DispatcherTimer)s).Stop();
                };
                _Timer.Interval = new TimeSpan(0, 0, 0, 0, 50);
                _Timer.Start();
            }));
        }
        /// <summary>
        /// Clears Tag as well as hiding the children, so keys reach no child until a new one is
        /// shown.
        /// </summary>
        private void Registro_Limpar()
        {
            CtrlCartao.Visibility = Visibility.Collapsed;
            CtrlMenu.Visibility = Visibility.Collapsed;
            CtrlEntrada.Visibility = Visibility.Collapsed;
            Tag = null;
        }
        /// <summary>
        /// Hides the window, so the same instance can be shown again. If Hide throws, it is tried
        /// once more from a 50 ms one-shot timer, and that retry has no try/catch around it.
        /// </summary>
        public void Registro_Fechar()
        {
            //Só tentar fechar, se der erro, fecha de outra maneira
            try
            {
                this.Hide();
            }
            catch
            {
                DispatcherTimer _Timer = new DispatcherTimer();
                _Timer.Interval = new TimeSpan(0, 0, 0, 0, 50);
                _Timer.Tick += (s, e) =>
                {
                    ((DispatcherTimer)s).Stop();
                    this.Hide();
                };
                _Timer.Start();
            }
        }
        private void Ctrl_OnFechar()
        {
            // Sitef receives "VOLTAR"; every other TEF method receives "CANCELAR". In both cases
            // the window is hidden afterwards.
            if (Code.Configuracoes.MetodoComunicacaoTef == Code.Configuracoes.TpMetodoTef.Sitef)
            {
                OnRetParametroTransacao?.Invoke("VOLTAR");
            }
            else
            {
                OnRetParametroTransacao?.Invoke("CANCELAR");
            }
            Registro_Fechar();
        }
        private void Ctrl_OnAcaoSelecionada(string xVlParam)
        {
            // A null or blank value becomes int.MinValue as text, for example "-2147483648", so
            // listeners never receive an empty string.
            if (String.IsNullOrWhiteSpace(xVlParam)) xVlParam = int.MinValue.ToString();

            OnRetParametroTransacao?.Invoke(xVlParam);
            Registro_Fechar();
        }

        #region TECLADO
        /// <summary>
        /// Writes the window type, the control in Tag and the key to the daily log. Errors while
        /// logging are swallowed so that the key is still forwarded.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var frm = this.Tag as FrameworkElement;
                // Uses the element's Name, or its type name when Name is empty. With no
                // FrameworkElement in Tag, the log shows "NULL".
                var TagName = frm == null ? null : String.IsNullOrEmpty(frm.Name) ? frm.GetType().Name : frm.Name;
                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (frm == null ? "NULL" : TagName) + " TECLA: " + e.Key.ToString());
            }
            catch
            {

            }

            // Forwards the key only when Tag holds an IKeyDown control. After Registro_Limpar, Tag
            // is null and the key is dropped.
            if (Tag is IKeyDown) (Tag as IKeyDown).ManipulaTeclaForm(e);
        }
        #endregion

        #region INICIALIZA REGISTRO

        /// <summary>
        /// DadosTransacao and IndiceAtual are set before Show because Cartao.Show reads both of
        /// them.
        /// </summary>
        private void InicializarControleCartao(PW_GetData? xDados, Objetos.tpCaptura xTpCaptura, ushort xIndiceAtual)
        {
            CtrlCartao.Visibility = Visibility.Visible;

            CtrlCartao.DadosTransacao = xDados;
            CtrlCartao.IndiceAtual = xIndiceAtual;

            Tag = CtrlCartao;
            CtrlCartao.Show(xTpCaptura);
        }

        private void InicializarControleInput(PW_GetData xDados, Objetos.tpCaptura xTpCaptura)
        {
            CtrlEntrada.Visibility = Visibility.Visible;

            CtrlEntrada.DadosTransacao = xDados;

            Tag = CtrlEntrada;
            CtrlEntrada.Show(xTpCaptura);
        }

        #endregion

        /// <summary>
        /// null only hides the keyboard. false hides it but still refreshes it, and true shows and
        /// sizes it. Both false and true do nothing unless Configuracoes.TecladoVirtual is on.
        /// </summary>
        private void MostrarTecladoVirtual(bool? xExibir)
        {
            BrdTecladoCompletoGeral.Visibility = Visibility.Collapsed;
            SplitterTecladoHorizontal.Visibility = Visibility.Collapsed;
            RowTeclado.MinHeight = 0;
            RowTeclado.MaxHeight = 0;

            if (Code.Configuracoes.TecladoVirtual && xExibir.HasValue)
            {
                if (xExibir == true)
                {
                    SplitterTecladoHorizontal.Visibility = Visibility.Visible;
                    BrdTecladoCompletoGeral.Visibility = Visibility.Visible;

                    // Keeps the row between 30% of the screen height and the screen height minus
                    // 390. For example, with HeightTela 1080 the row can be 324 to 690 pixels.
                    RowTeclado.MinHeight = Code.Configuracoes.HeightTela * 30 / 100;
                    RowTeclado.MaxHeight = Code.Configuracoes.HeightTela - 390;

                    // Derives the height from the window width. For example, with ActualWidth
                    // 1200: 200*1200/600 = 400, plus 20 gives 420 pixels, which the row's Min and
                    // Max then bound.
                    int xAltura = Converte.CInt(200 * this.ActualWidth / 600) + 20;
                    RowTeclado.Height = new GridLength(xAltura, GridUnitType.Pixel);
                }
                TecladoCompletoGeral.Registro_Preencher(false);
            }
        }
    }
}
