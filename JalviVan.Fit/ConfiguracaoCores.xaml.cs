/*
 * Lets the user tune one primary color by hue, saturation and brightness, preview it live on this
 * window, and store it as store settings 900 to 908. On load, CarregarCores reads the nine stored
 * values into a clCores.CorPadrao and applies it, and Window_Loaded then copies its primary values
 * into the sliders and text boxes. Moving a slider rebuilds CorPadrao, putting each slider's value
 * into all three slots of its group, and reapplies it. Editing text pushes the three values into
 * the sliders. The shared flag xCarregandoTela mutes those handlers while the code fills the
 * controls itself, and saving writes the nine codes in order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Fit.Classe.code;
using TorleRix.Util;
using JalviVan.Fit.Code;
using TorleRix.WPF.Toolkit;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using System.ServiceModel;

namespace JalviVan.Fit
{
    public partial class ConfiguracaoCores : Window
    {
        /// <summary>
        /// Handlers in this window always raise it with 2.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        /// <summary>
        /// Null while nobody subscribes, so each raise checks it first.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Current color set: built by CarregarCores, rebuilt on every slider change, and read by
        /// Window_Loaded for the starting values.
        /// </summary>
        private clCores.CorPadrao xCores;
        /// <summary>
        /// While true, the slider and text handlers return at once, so values the code assigns
        /// itself don't rebuild the colors or bounce between sliders and text boxes.
        /// </summary>
        private bool xCarregandoTela;

        public ConfiguracaoCores()
        {
            xCarregandoTela = false;

            Configuracoes.AlterarRenderizacao(this);
            // Set before InitializeComponent because applying XAML values to sliders and text
            // boxes can already raise their change handlers.
            xCarregandoTela = true;
            
            InitializeComponent();

            Configuracoes.WhiteLabel(this, "Configurações de Cores");

            // Starts from the application-wide color set; Window_Loaded later swaps in the stored
            // one.
            Configuracoes.Cor_PDV.InicializarCores(this);

            Configuracoes.AlterarRenderizacao(this);

            // Both button images get the same handler from the shared color set when they load.
            ImgRestaurar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgBtnSalvarCor.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            
            // From here on, user edits reach the handlers.
            xCarregandoTela = false;

        }

        /// <summary>
        /// Returns nothing; it replaces xCores and applies it to the window. Codes 900 to 902 are
        /// read as integers and 903 to 908 as decimals through Converte.CDecimal with 5.
        /// </summary>
        private void CarregarCores()
        {
            // Instanciamos a classe config
            Loja_Configuracao xConfig = new Loja_Configuracao();
            // The owner, store and connection must be set before Registro_LocalizarConfigs so the
            // lookup reads this store's records.
            xConfig.Id_Master = Configuracoes.Id_Master;
            xConfig.Id_LojaMaster = Configuracoes.Id_Loja;
            xConfig.StringConexao = Configuracoes.StringConexao;
            
            // Localizamos as configuracoes nos registros
            xConfig.Registro_LocalizarConfigs();
                       
            // Instanciamos a Classe de Cores, mas carregamos com as informações das configurações
            xCores = new clCores.CorPadrao(Converte.CInt(xConfig.Registro_RetornaConfig(900)),
                                      Converte.CInt(xConfig.Registro_RetornaConfig(901)),
                                      Converte.CInt(xConfig.Registro_RetornaConfig(902)),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(903),5),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(904),5),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(905),5),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(906),5),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(907),5),
                                      Converte.CDecimal(xConfig.Registro_RetornaConfig(908),5));

            // Carregamos as cores na tela
            xCores.InicializarCores(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Without the flag, each assignment below would fire sldCor_ValueChanged and rebuild
            // the colors from a mix of new and old slider values.
            xCarregandoTela = true;
            
            CarregarCores();

            // Only the primary values are shown, and each slider and its text box get the same
            // value, converted through CDecimal with 2.
            sldCorPrimaria.Value = Convert.ToDouble(Converte.CDecimal(xCores.Hue_Primaria.ToString(), 2));
            txtCor.Text = Convert.ToDouble(Converte.CDecimal(xCores.Hue_Primaria.ToString(), 2)).ToString();

            sldSaturationPrimaria.Value = Convert.ToDouble(Converte.CDecimal(xCores.Saturation_Primaria.ToString(), 2));
            txtSaturacao.Text = Convert.ToDouble(Converte.CDecimal(xCores.Saturation_Primaria.ToString(), 2)).ToString();

            sldBrightnessPrimaria.Value = Convert.ToDouble(Converte.CDecimal(xCores.Brightness_Primaria.ToString(), 2));
            txtBrilho.Text = Convert.ToDouble(Converte.CDecimal(xCores.Brightness_Primaria.ToString(), 2)).ToString();

            // Cleared only after all six controls hold loaded values.
            xCarregandoTela = false;
        }

        /// <summary>
        /// Closes without writing anything.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Logs the window type, the element kept in Tag (its Name, else its type name, or NULL)
        /// and the key. Errors are swallowed so logging can't break keyboard input.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                FrameworkElement xElemento = this.Tag as FrameworkElement;
                string xNomeElemento = xElemento == null ? null : string.IsNullOrEmpty(xElemento.Name) ? xElemento.GetType().Name : xElemento.Name;

                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (xElemento == null ? "NULL" : xNomeElemento) + " TECLA: " + e.Key.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// A left-button press drags the whole window. DragMove throws when the button is no longer
        /// down, and that exception is ignored.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    this.DragMove();
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Asks subscribers for keyboard type 2.
        /// </summary>
        private void AbrirTeclado_MouseDown(object sender, EventArgs e)
        {
            if (OnTecladoVirtual != null)
                OnTecladoVirtual(2);
        }

        /// <summary>
        /// Same request as the mouse handler, raised for touch input.
        /// </summary>
        private void AbrirTeclado_TouchDown(object sender, TouchEventArgs e)
        {
            if (OnTecladoVirtual != null)
                OnTecladoVirtual(2);
        }

        /// <summary>
        /// Hue 210 with saturation and brightness 0 are the defaults. Each assignment that changes
        /// a value fires sldCor_ValueChanged, so the preview updates as each default is set.
        /// Nothing is saved until BtnSalvarCor_Click.
        /// </summary>
        private void BtnRestaurarCor_Click(object sender, RoutedEventArgs e)
        {
            sldCorPrimaria.Value = 210;
            sldSaturationPrimaria.Value = 0;
            sldBrightnessPrimaria.Value = 0;
        }

        /// <summary>
        /// One handler serves all three sliders and always rebuilds from all three. For example,
        /// hue 120, saturation 0.5 and brightness 0.2 give CorPadrao(120, 120, 120, 0.5, 0.5, 0.5,
        /// 0.2, 0.2, 0.2).
        /// </summary>
        private void sldCor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (xCarregandoTela)
                return;

            try
            {
                xCores = new clCores.CorPadrao(Converte.CInt(sldCorPrimaria.Value),
                                          Converte.CInt(sldCorPrimaria.Value),
                                          Converte.CInt(sldCorPrimaria.Value),
                                          Converte.CDecimal(sldSaturationPrimaria.Value,5),
                                          Converte.CDecimal(sldSaturationPrimaria.Value,5),
                                          Converte.CDecimal(sldSaturationPrimaria.Value,5),
                                          Converte.CDecimal(sldBrightnessPrimaria.Value,5),
                                          Converte.CDecimal(sldBrightnessPrimaria.Value,5),
                                          Converte.CDecimal(sldBrightnessPrimaria.Value,5));

                // Hue is shown as an integer and the other two pass through CDecimal with 5.
                txtCor.Text = Converte.CString((Converte.CInt(sldCorPrimaria.Value)));
                txtSaturacao.Text = Converte.CString((Converte.CDecimal(sldSaturationPrimaria.Value, 5)));
                txtBrilho.Text = Converte.CString((Converte.CDecimal(sldBrightnessPrimaria.Value, 5)));

                xCores.InicializarCores(this);
            }
            catch (Exception ex)
            {
                // The message holds the full exception text, and the preview keeps the last colors
                // that were applied.
                Configuracoes.MostrarMensagem("Alterar Cor", "Não foi possível alterar a cor. Detalhe: " + ex, Mensagem.TpMensagem.Alerta);                
                return;
            }
        }

        /// <summary>
        /// One config object is reused for all nine codes. After each Registro_Salvar, RetNumero 1
        /// means failure: the code and RetTexto are shown and saving stops, so codes already
        /// written stay changed. The window closes only if all nine succeed.
        /// </summary>
        private void BtnSalvarCor_Click(object sender, RoutedEventArgs e)
        {
            Loja_Configuracao xConfig = new Loja_Configuracao();
            xConfig.Id_Master = Configuracoes.Id_Master;
            xConfig.Id_LojaMaster = Configuracoes.Id_Loja;
            xConfig.StringConexao = Configuracoes.StringConexao;

            // The same integer hue string goes into codes 900, 901 and 902.
            string xValorConfig = Converte.CString(Converte.CInt(sldCorPrimaria.Value));

            xConfig.Cod = 900;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 901;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 902;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // Saturation fills codes 903 to 905.
            xValorConfig = Converte.CString(Converte.CDecimal(sldSaturationPrimaria.Value, 5));

            xConfig.Cod = 903;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 904;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 905;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }
            
            // Brightness fills codes 906 to 908.
            xValorConfig = Converte.CString(Converte.CDecimal(sldBrightnessPrimaria.Value, 5));
            xConfig.Cod = 906;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 907;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            xConfig.Cod = 908;
            xConfig.VConfig = xValorConfig;
            xConfig.Registro_Salvar();

            if (xConfig.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xConfig.Cod + ". Detalhe: " + xConfig.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // The stored colors take effect only after a restart. This window's preview is already
            // applied.
            Configuracoes.MostrarMensagem("Salvar Configurações", "Os dados foram salvo com sucesso!" + "\nÉ necessario reiniciar o PDV para carregar as alterações das cores.", Mensagem.TpMensagem.Sucesso);
            
            Close();
        }

        /// <summary>
        /// Reads all three boxes whichever one changed, so a bad value in one blocks updates from
        /// the others and shows the alert.
        /// </summary>
        private void txtCor_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (xCarregandoTela)
                return;

            try
            {
                // Each slider assignment that changes a value fires sldCor_ValueChanged, which
                // rebuilds the preview and rewrites the boxes.
                sldCorPrimaria.Value = Converte.CInt(txtCor.Text);
                

                sldSaturationPrimaria.Value = Convert.ToDouble(Converte.CDecimal(txtSaturacao.Text.Replace(".", ","), 2).ToString("F2"));

                sldBrightnessPrimaria.Value = Convert.ToDouble(Converte.CDecimal(txtBrilho.Text.Replace(".", ","), 2).ToString("F2"));
            }
            catch (Exception ex)
            {
               // The sliders keep any values assigned before the failing line.
               Configuracoes.MostrarMensagem("Alterar Cor", "Não foi possível alterar a cor. Detalhe: " + ex, Mensagem.TpMensagem.Alerta);
            }
        }

    }
}
