/*
 * Collects a typed value, a barcode or a technical password for a PayGo step. Show colours the
 * image, clears both boxes and the title, focuses TxtValor after 50 ms, and then formats the
 * screen for the capture type from DadosTransacao. OK takes TxtValor's text, or the password when
 * the text is empty, clears both boxes and raises OnAcaoSelecionada. Cancel raises OnFechar.
 * ManipulaTeclaForm maps Enter and Escape to those two buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using JalviVan.Fit.Style;
using static ValroLin.Fit.PayGo.CustomObjects;
using System.Windows.Threading;
using JalviVan.Fit.Code;
using TorleRix.Util;
using ValroLin.Fit;

namespace JalviVan.Fit.Controls.Tef
{
    /// <summary>
    /// Lógica interna para EntradaDigitada.xam
    /// </summary>
    public partial class EntradaDigitada : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public delegate void Acao(string xVlParam);

        public PW_GetData DadosTransacao { get; set; }

        public event Fechar OnFechar;
        public event Acao OnAcaoSelecionada;
        public EntradaDigitada()
        {
            InitializeComponent();

            // Colouring and the image Loaded hook are queued on the dispatcher, so they run after
            // the constructor returns.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                Code.Configuracoes.Cor_PDV.InicializarCores(this);
                ImgMensagem.Loaded += Code.Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            }));

            TxtValor.Mask = TextBoxMask.Nenhum;
            TxtValor.TpEntrada = TextTpEntrada.Todos;
        }
        public void Show(Objetos.tpCaptura xTipo)
        {
            // Colours the image directly on every Show, not only when its Loaded event fires.
            Code.Configuracoes.Cor_PDV.ImagePrimaria_Loaded(ImgMensagem, null);
            Registro_Limpar();
            Registro_FormataTela(xTipo);
        }
        private void Registro_Limpar()
        {
            TxtValor.Text = "";
            TxtSenha.Password = "";
            TxtTitulo.Text = "";

            // This one-shot timer moves focus to TxtValor 50 ms after clearing, then stops itself.
            DispatcherTimer _Timer = new DispatcherTimer();
            _Timer.Tick += (s, e) =>
            {
                this.Focus();
                TxtValor.Focus();
                ((DispatcherTimer)s).Stop();
            };
            _Timer.Interval = new TimeSpan(0, 0, 0, 0, 50);
            _Timer.Start();
        }
        private void Registro_FormataTela(Objetos.tpCaptura xTipo)
        {
            switch (xTipo)
            {
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_ENTRADA_DIGITADA:
                    Registro_FormataTela_EntradaDigitada();
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_CODIGO_DE_BARRAS:
                    Registro_FormataTela_CodBarras();
                    break;
                case Objetos.tpCaptura.PW_RFU_TIPO_CAPTURA_SENHA_TECNICA:
                    Registro_FormataTela_SenhaTecnica();
                    break;
            }
        }

        private void Registro_FormataTela_EntradaDigitada()
        {
            TxtTitulo.Text = DadosTransacao.szPrompt;
            TxtValor.FormatoMascara = DadosTransacao.szMascaraDeCaptura;
            // Input is hidden only when bOcultarDadosDigitados is exactly 1.
            TxtValor.Password = DadosTransacao.bOcultarDadosDigitados == 1;
            TxtValor.MaxLength = 50;

            // bTiposEntradaPermitidos is converted directly to TextTpEntrada, so the two sets of
            // numbers must line up.
            TxtValor.TpEntrada = Converte.CEnum<TextTpEntrada>(DadosTransacao.bTiposEntradaPermitidos);
            // Validation codes 3, 4 and 5 pick the CPF/CNPJ, month/year and day/month/year masks.
            // Any other code falls to Personalizado alongside the FormatoMascara set above.
            switch (DadosTransacao.bValidacaoDado)
            {
                case 3:
                    TxtValor.Mask = TextBoxMask.CpfCnpj;
                    break;
                case 4:
                    TxtValor.Mask = TextBoxMask.MesAno;
                    break;
                case 5:
                    TxtValor.Mask = TextBoxMask.DDMMAA;
                    break;
                default:
                    TxtValor.Mask = TextBoxMask.Personalizado;
                    break;
            }
        }
        private void Registro_FormataTela_CodBarras()
        {

        }
        private void Registro_FormataTela_SenhaTecnica()
        {
            // Only the operator and technical pinpad identifiers get a title. Any other identifier
            // leaves the title empty from Registro_Limpar.
            switch (Converte.CEnum<Objetos.tpParametros>(DadosTransacao.wIdentificador))
            {
                case Objetos.tpParametros.PW_pinpadSenhaOperador:
                    TxtTitulo.Text = "Senha Lojista";
                    break;
                case Objetos.tpParametros.PW_pinpadSenhaTecnica:
                    TxtTitulo.Text = "Senha Técnica";
                    break;
            }
                
            // Hidden input with no mask and at most 10 characters.
            TxtValor.Password = true;
            TxtValor.Mask = TextBoxMask.Nenhum;
            TxtValor.MaxLength = 10;
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // TxtValor wins when it is non-empty. Both boxes are cleared before the event, so the
            // next use starts empty.
            String vl = ((TxtValor.Text != String.Empty) ? TxtValor.Text : TxtSenha.Password);
            TxtValor.Text = String.Empty;
            TxtSenha.Password = String.Empty;
            OnAcaoSelecionada?.Invoke(vl);
        }

        #region TECLADO
        /// <summary>
        /// Escape acts as Cancel and Enter as OK. The button handlers ignore their arguments, so
        /// passing nulls is enough. All other keys are ignored.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                BtnCancelar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                BtnOk_Click(null, null);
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
