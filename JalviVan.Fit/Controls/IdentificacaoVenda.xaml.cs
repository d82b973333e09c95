/*
 * Collects how a sale is identified: a table number, a responsible person's name or a pager
 * number, chosen by the global Configuracoes.TipoIdentificacaoVenda setting. Registro_Limpar
 * empties the input, sets the texts for that type, picks the full or numeric keyboard layout and
 * writes the prompt to the external display. Physical keys arrive through ManipulaTeclaForm and
 * on-screen buttons through xTecla_Selecionada. Apart from Escape and Back, both routes go through
 * Registro_Envia_Tecla, which edits TxtFiltro or confirms. Confirming raises OnSelecionou with the
 * text, and Escape on an empty input raises OnFechar.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Key = System.Windows.Input.Key;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para IdentificacaoVenda.xaml
    /// </summary>
    public partial class IdentificacaoVenda : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Subscribers receive the typed identification. An empty string means the sale continues
        /// without identification.
        /// </summary>
        public delegate void Selecionou(string xConteudo);
        public event Selecionou OnSelecionou;

        /// <summary>
        /// Raised only by Escape, or by the cancel button, when the input is already empty.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;

        public IdentificacaoVenda()
        {
            InitializeComponent();
            // Applies the PDV colour scheme to the control, and styles the back image once it has
            // loaded.
            JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
            ImgVoltar.Loaded += JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        public void Registro_Limpar()
        {
            TxtFiltro.Text = string.Empty;

            // For Nome the layout changes only when TecladoVirtual is on; otherwise rows and
            // keyboard stay as a previous call left them. The default case leaves both labels and
            // keyboard untouched.
            switch (JalviVan.Fit.Code.Configuracoes.TipoIdentificacaoVenda)
            {
                case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Mesa:
                    TxtLabel.Text = "Informe o Número da mesa o garçom entregar o pedido corretamente.";
                    TxtTituloTela.Text = "Informe o Número da Mesa para Entrega";
                    ExibirTeclado(TpTeclado.Numeros);
                    break;

                case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Nome:
                    TxtLabel.Text = "Informe o responsável pelo pedido para chamar quando o pedido for finalizado.";
                    TxtTituloTela.Text = "Informe o Nome do Responsável";
                    if (JalviVan.Fit.Code.Configuracoes.TecladoVirtual)
                        ExibirTeclado(TpTeclado.Compelto);
                    break;

                case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Pager:
                    TxtLabel.Text = "Informe o Número do Pager para chamar quando o pedido for finalizado.";
                    TxtTituloTela.Text = "Informe o Pager para Chamada";
                    ExibirTeclado(TpTeclado.Numeros);
                    break;

                default:
                    break;
            }



            // Refreshes the display so it shows the empty prompt, for example "MESA:_" in table
            // mode.
            Registro_Display();
        }

        /// <summary>
        /// Método que define se deverá ser exibido o teclado completo ou apenas os números.
        /// </summary>
        /// <param name="tpTeclado">Indica o tipo de teclado.</param>
        private void ExibirTeclado(TpTeclado tpTeclado)
        {
            // The full keyboard gets 60 of 100 star units against 40 for the general row, and the
            // confirmation button grid is hidden. The numeric layout collapses the keyboard row to
            // zero, gives the general row 95 and shows the confirmation buttons.
            if (tpTeclado == TpTeclado.Compelto)
            {
                RowTeclado.Height = new GridLength(60, GridUnitType.Star);
                RowGeral.Height = new GridLength(40, GridUnitType.Star);

                TecladoCompletoGeral.TipoTeclado = Teclado.TpTeclado.Completo;
                TecladoCompletoGeral.Registro_Preencher(true);
                BrdTecladoCompletoGeral.Visibility = System.Windows.Visibility.Visible;
                TecladoCompletoGeral.Visibility = System.Windows.Visibility.Visible;
                grdBtnConfirmacao.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (tpTeclado == TpTeclado.Numeros)
            {
                RowTeclado.Height = new GridLength(0, GridUnitType.Star);
                RowGeral.Height = new GridLength(95, GridUnitType.Star);
                BrdTecladoCompletoGeral.Visibility = System.Windows.Visibility.Collapsed;
                TecladoCompletoGeral.Visibility = System.Windows.Visibility.Collapsed;
                grdBtnConfirmacao.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// An exception thrown by an OnSelecionou handler is caught here and shown as an alert. The
        /// finally block hides the loading indicator whether or not the handler failed.
        /// </summary>
        private void Registro_ConfirmarIdentificacao()
        {
            try
            {
                if (OnSelecionou != null)
                    OnSelecionou(TxtFiltro.Text);
            }
            catch (Exception ex)
            {
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Erro ao Confirmar", "Erro ao confirmar sua Solicitação. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Tag values: "Confirmar" confirms only when text exists, so an empty input is ignored.
        /// "SemIdentificacao" confirms with an empty string. "Backspace" removes the last
        /// character. Any other tag is appended, so tags "1" then "2" give "12". A null Tag throws
        /// in ToString and is silently swallowed by the empty catch.
        /// </summary>
        private void Registro_Envia_Tecla(object Tag)
        {
            try
            {
                if (Tag.ToString() == "Confirmar")
                {
                    if (TxtFiltro.Text.Length > 0)
                        Registro_ConfirmarIdentificacao();
                }
                else if (Tag.ToString() == "SemIdentificacao")
                {
                    // In self-service mode identification is mandatory. The message shows the enum
                    // name, such as "Pager", and nothing is confirmed.
                    if (JalviVan.Fit.Code.Configuracoes.AutoAtendimento)
                    {
                        JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Não é possível prosseguir", string.Format("Obrigatório informar {0} para continuar!", JalviVan.Fit.Code.Configuracoes.TipoIdentificacaoVenda), Mensagem.TpMensagem.Alerta);
                        return;
                    }

                    TxtFiltro.Text = "";
                    Registro_ConfirmarIdentificacao();
                }
                else if (Tag.ToString() == "Backspace")
                {
                    if (TxtFiltro.Text.Length > 0)
                        TxtFiltro.Text = TxtFiltro.Text.Substring(0, TxtFiltro.Text.Length - 1);
                }
                else
                {
                    TxtFiltro.Text += Tag.ToString();
                    TxtFiltro.Text = TxtFiltro.Text;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Método que escreve no display a identificação que está sendo informada.
        /// </summary>
        public void Registro_Display()
        {
            // Display failures are ignored so that typing can continue without the external
            // display.
            try
            {
                string xChamada = "IDENTIFICACAO:";

                switch (JalviVan.Fit.Code.Configuracoes.TipoIdentificacaoVenda)
                {
                    case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Mesa:
                        xChamada = "MESA:";
                        break;
                    case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Nome:
                        xChamada = "NOME:";
                        break;
                    case JalviVan.Fit.Code.Configuracoes.TpIdentificacaoVenda.Pager:
                        xChamada = "PAGER:";
                        break;
                    default:
                        break;
                }


                // The trailing underscore acts as a cursor. With pager 7 the display receives
                // "PAGER:7_".
                JalviVan.Fit.Code.clDispositivos.EscreverDisplay(xChamada + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda, 131, false);
            }
            catch
            { }
        }

        /// <summary>
        /// This method does not refresh the display itself. BtnCancelarTela_Click calls
        /// Registro_Display after it.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // The first Escape clears typed text. A second Escape on the empty input closes the
            // control.
            if (xEvTecla.Key == Key.Escape)
            {
                if (TxtFiltro.Text.Length > 0)
                {
                    TxtFiltro.Text = string.Empty;
                }
                else
                {
                    if (OnFechar != null)
                        OnFechar();
                }
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter confirms when text exists, and otherwise proceeds as "no identification",
                // which is subject to the self-service block.
                Registro_Envia_Tecla(TxtFiltro.Text.Length > 0 ? "Confirmar" : "SemIdentificacao");
            }
            else if (xEvTecla.Key == Key.F1)
            {
                // F1 with an empty input does nothing, because "Confirmar" requires text.
                Registro_Envia_Tecla("Confirmar");
            }
            else if (xEvTecla.Key == Key.F2)
            {
                Registro_Envia_Tecla("SemIdentificacao");
            }
            else if (xEvTecla.Key == Key.Back)
            {
                // Back is handled directly here with the same effect as the "Backspace" tag.
                if (TxtFiltro.Text.Length > 0)
                    TxtFiltro.Text = TxtFiltro.Text.Substring(0, TxtFiltro.Text.Length - 1);
            }
            else
            {
                // Any other key is turned into text. Nome keeps the returned string as is, while
                // every other type passes it through ToNumericString before appending.
                string xPar = string.Empty;
                switch (JalviVan.Fit.Code.Configuracoes.TipoIdentificacaoVenda)
                {
                    case Configuracoes.TpIdentificacaoVenda.Nome:
                        xPar = JalviVan.Fit.Code.Configuracoes.RetornaStringControle("", xEvTecla,false,false);
                        Registro_Envia_Tecla(xPar);
                        break;
                    default:
                        xPar = JalviVan.Fit.Code.Configuracoes.RetornaStringControle("", xEvTecla, true, false);
                        Registro_Envia_Tecla(xPar.ToNumericString());
                        break;
                }

            }
        }

        /// <summary>
        /// Builds a synthetic Escape key event so the cancel button follows the same
        /// clear-then-close rule as the keyboard.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            PresentationSource source = PresentationSource.FromDependencyObject(this);

            var args = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape);
            args.RoutedEvent = UIElement.KeyDownEvent;

            ManipulaTeclaForm(args);
            Registro_Display();
        }

        private void xTecla_Selecionada(object sender, RoutedEventArgs e)
        {
            // On-screen keys carry their action or character in Tag, which is interpreted by
            // Registro_Envia_Tecla.
            Registro_Envia_Tecla(((Button)sender).Tag);
        }

        /// <summary>
        /// Selects the layout applied by ExibirTeclado.
        /// </summary>
        private enum TpTeclado
        {
            Compelto,
            Numeros
        }
    }
}
