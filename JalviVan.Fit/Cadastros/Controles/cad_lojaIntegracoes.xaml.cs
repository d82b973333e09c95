/*
 * Builds a settings editor for a store's integration options at run time from a table of
 * configuration rows, then writes the edited values back one at a time. Show fills the scroll grid
 * through Registro_Preencher, which puts rows under group headings, packs fields into horizontal
 * strips by their width, and creates a text box, numeric box or combo box for each. Every
 * generated control carries its row's type and code in its Tag, which Registro_Salvar later reads
 * to save each value through the shared Loja_Integracao object. The constructor must run before
 * Show or a save, because it creates the timer and sets up that object. Closing by Escape, by the
 * exit button or by a failed load is reported through OnFechou.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using TorleRix;
using System.Windows.Threading;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_lojaIntegracoes.xaml
    /// </summary>
    public partial class cad_lojaIntegracoes : UserControl, JalviVan.Fit.Code.IKeyDown
    {
        /// <summary>
        /// Signature of the close notification; handlers take no arguments.
        /// </summary>
        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela, so listeners learn of Escape, the exit button and a failed load in
        /// the same way.
        /// </summary>
        public event Fechar OnFechou;

        /// <summary>
        /// Data object shared by loading and saving. The constructor gives it the connection string
        /// and store ids, and each save overwrites its Cod and VConfig before writing.
        /// </summary>
        Loja_Integracao xLjCfg;
        /// <summary>
        /// Width budget for one strip of fields. The packing test in Registro_Preencher compares
        /// against the same 632, written there as a literal.
        /// </summary>
        private const int WidthMaximo = 632;
        /// <summary>
        /// Drives the five-second return of the status banner to its editing state after a save.
        /// </summary>
        DispatcherTimer xTimerMensagem = null; 

        /// <summary>
        /// Rebuilds all fields from the database and resets the banner. Stopping the timer cancels
        /// any banner reset still pending from an earlier save.
        /// </summary>
        public void Show()
        {
            Registro_Preencher();

            LblEdicaoTela.Text = "Você está editando este registro";

            ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));

            xTimerMensagem.Stop();
        }

        /// <summary>
        /// Rows come ordered by type, group and order, so rows of a group are adjacent and a
        /// heading is added only when the group value changes. Any exception shows an error and
        /// closes the screen, and the loading overlay is hidden in every case.
        /// </summary>
        private void Registro_Preencher()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Configurações", "Estamos Procurando as Configurações de Integração");

                DataTable xConfigs = xLjCfg.Registro_ConsultaMontarTelaConfig("tpConfig, api_xGrupoConfig, api_xOrdem");

                // Clearing children and definitions lets Show be called again without stacking old
                // fields under new ones.
                GridScrollConfig.Children.Clear();
                GridScrollConfig.RowDefinitions.Clear();
                GridScrollConfig.ColumnDefinitions.Clear();

                string xGrupo = "";
                int xColunaTamanho = 0;
                Grid xGradeBase = null;

                foreach (DataRow xRow in xConfigs.Rows)
                {
                    if (xGrupo != TorleRix.Util.Converte.CString(xRow["api_xGrupoConfig"]))
                    {
                        xGrupo = TorleRix.Util.Converte.CString(xRow["api_xGrupoConfig"]);

                        // The heading gets its own auto-sized row of the scroll grid.
                        GridScrollConfig.RowDefinitions.Add(new RowDefinition());

                        TextBlock xLblGrupo = new TextBlock();
                        xLblGrupo.Text = xGrupo;
                        xLblGrupo.FontSize = 21;
                        xLblGrupo.Foreground = (System.Windows.Media.Brush)FindResource("Label_TituloDestaqueForeground");
                        xLblGrupo.Margin = new System.Windows.Thickness(5, 10, 0, 10);

                        GridScrollConfig.Children.Add(xLblGrupo);
                        Grid.SetRow(xLblGrupo, GridScrollConfig.RowDefinitions.Count - 1);

                        // Setting the running width to the maximum forces the first field of each
                        // group into a new strip below its heading.
                        xColunaTamanho = WidthMaximo;
                    }

                    // Example with widths 300, 300 and 100 in one group. The first starts a strip
                    // because 632+300 is not below 632. The second joins it because 300+300=600.
                    // The third starts a new strip because 600+100=700. Widths become star column
                    // weights, so fields share a strip in proportion.
                    if (!(((xColunaTamanho + TorleRix.Util.Converte.CInt(xRow["api_xWidth"])) < 632)))
                    {
                        //Caso o próximo campo ultrapasse o meu max width, eu devo criar uma nova linha que abrigará também essa grade dos controles
                        xGradeBase = ConfiguraNovaGrid(TorleRix.Util.Converte.CInt(xRow["api_xWidth"]));

                        GridScrollConfig.Children.Add(xGradeBase);
                        
                        RowDefinition xLinha = new RowDefinition();
                        xLinha.Height = new GridLength(50, GridUnitType.Pixel);
                        GridScrollConfig.RowDefinitions.Add(xLinha);
                        Grid.SetRow(xGradeBase, GridScrollConfig.RowDefinitions.Count - 1);
                        // Reset to zero; the field's own width is added just below, in both
                        // branches.
                        xColunaTamanho = 0;
                    }
                    else
                    {
                        // Joining the current strip means adding one more star column, weighted by
                        // the field's width.
                        ColumnDefinition xColuna = new ColumnDefinition();
                        xColuna.Width = new GridLength(TorleRix.Util.Converte.CInt(xRow["api_xWidth"]), GridUnitType.Star);
                        xGradeBase.ColumnDefinitions.Add(xColuna);
                    }

                    xColunaTamanho = xColunaTamanho + TorleRix.Util.Converte.CInt(xRow["api_xWidth"]);

                    TextBlock xLblDesc = new TextBlock();
                    xLblDesc.Text = TorleRix.Util.Converte.CString(xRow["api_descConfig"]);
                    xLblDesc.VerticalAlignment = VerticalAlignment.Bottom;
                    xLblDesc.HorizontalAlignment = HorizontalAlignment.Left;

                    // The caption sits in row 0 of the strip, in the column just added; the input
                    // goes in row 1 of the same column.
                    xGradeBase.Children.Add(xLblDesc);
                    Grid.SetRow(xLblDesc, 0);
                    Grid.SetColumn(xLblDesc, xGradeBase.ColumnDefinitions.Count - 1);

                    // Placeholder kept when the control type or text kind matches no case. It is
                    // still placed and tagged, but saving skips it because it is neither a text
                    // box nor a combo box.
                    Control xControle = new Control();
                    switch (TorleRix.Util.Converte.CInt(xRow["api_xTpControle"]))
                    {
                        case (0):
                            switch (TorleRix.Util.Converte.CString(xRow["api_xTpTxtZenlenex"]))
                            {
                                case ("Texto"):
                                    TextBox xTxt = new TextBox();
                                    xTxt.Template = (ControlTemplate)FindResource("TxtPadrao");
                                    xTxt.Text = TorleRix.Util.Converte.CString(xRow["api_vConfig"]);

                                    xControle = xTxt;
                                    break;
                                case ("Numero"):
                                    JalviVan.Fit.Style.MaskTextBox xTxtNum = new JalviVan.Fit.Style.MaskTextBox();
                                    xTxtNum.Mask = JalviVan.Fit.Style.TextBoxMask.Numero;
                                    // int.MaxValue has ten digits, so the box accepts at most ten
                                    // characters.
                                    xTxtNum.MaxLength = int.MaxValue.ToString().Length;
                                    xTxtNum.CasasDecimais = 0;
                                    xTxtNum.Template = (ControlTemplate)FindResource("TxtPadrao");
                                    // A stored value the mask rejects is dropped, and the box is
                                    // shown without it instead of stopping the load.
                                    try
                                    {
                                        xTxtNum.Text = TorleRix.Util.Converte.CString(xRow["api_vConfig"]);
                                    }
                                    catch
                                    { }

                                    xControle = xTxtNum;
                                    break;
                            }
                            break;
                        case (1):
                            ComboBox xCmb = new ComboBox();
                            xCmb.IsSynchronizedWithCurrentItem = true;
                            xCmb.IsEditable = false;
                            xCmb.Style = (System.Windows.Style)FindResource("CmbPadrao");
                            xCmb.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_Control_ForeColor");
                            xCmb.Background = (System.Windows.Media.Brush)FindResource("Primaria_Control_Background");
                            xCmb.BorderBrush = (System.Windows.Media.Brush)FindResource("Primaria_Control_BorderColor");
                            xCmb.BorderThickness = (Thickness)FindResource("Primaria_Control_BorderSize");
                            ZenlenexControlExtender.SetBackgroundFocus(xCmb, (Brush)FindResource("Primaria_Control_Focus"));
                            ZenlenexControlExtender.SetBackgroundHover(xCmb, (Brush)FindResource("Primaria_Control_Hover"));
                            ZenlenexControlExtender.SetBorderRadius(xCmb, (CornerRadius)FindResource("Primaria_Control_CornerRadius"));

                            var xItemsDrop = TorleRix.Util.Converte.CString(xRow["api_xItemDropZenlenex"]).Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                            // Equal minimum and maximum mean the list itself is the set of
                            // choices, and each pipe-separated entry is both shown and saved as it
                            // stands.
                            if (TorleRix.Util.Converte.CDecimal(xRow["api_xVmin"]) == TorleRix.Util.Converte.CDecimal(xRow["api_xVmax"]))
                            {
                                for (int i = 0; i < xItemsDrop.Length; i++)
                                {
                                    if (xItemsDrop[i] == "null") //Para não mostrar configurações obsoletas ou não desejadas
                                    continue;

                                    ComboBoxItem xItem = new ComboBoxItem();
                                    xItem.Content = xItemsDrop[i];
                                    xItem.Tag = xItemsDrop[i];

                                    // The item is selected only on an exact text match with the
                                    // stored value.
                                    if (xItemsDrop[i] == TorleRix.Util.Converte.CString(xRow["api_vConfig"]))
                                    {
                                        xItem.IsSelected = true;
                                    }

                                    xCmb.Items.Add(xItem);
                                }
                                
                            }
                            else
                            {
                                // i walks the label list in step with the numbers. Example: min 1,
                                // max 3, step 1 and labels "A|null|C" give items A (tag 1) and C
                                // (tag 3). Number 2 is left out because its label is "null".
                                int i = 0;
                                for (var xNumb = TorleRix.Util.Converte.CDecimal(xRow["api_xVmin"]); xNumb <= TorleRix.Util.Converte.CDecimal(xRow["api_xVmax"]); xNumb += TorleRix.Util.Converte.CDecimal(xRow["api_xAcresc"]))
                                {
                                    ComboBoxItem xItem = new ComboBoxItem();

                                    // The test equals i < Length, so the label at position i is
                                    // used while labels remain.
                                    if (xItemsDrop.Length > 0 && xItemsDrop.Length - (i + 1) >= 0)
                                    {
                                        xItem.Content = xItemsDrop[i];
                                        if (xItemsDrop[i] == "null")//Para não mostrar configurações obsoletas ou não desejadas
                                        {
                                            ++i;
                                            continue;
                                        }
                                    }
                                    else if (xItemsDrop.Length == 1)
                                    {
                                        // Reached only after the single label has been used, so
                                        // every number after the first repeats that one label.
                                        xItem.Content = xItemsDrop[0];
                                    }
                                    else
                                    {
                                        // With no labels, the number itself is shown.
                                        xItem.Content = xNumb.ToString("G0");
                                    }

                                    // Registro_Salvar writes the Tag, not the shown text. In this
                                    // mode the number is saved even when a label is displayed.
                                    xItem.Tag = xNumb.ToString("G0");

                                    // The stored value is converted to decimal and compared with
                                    // the number, so selection does not depend on how the number
                                    // is written.
                                    if (xNumb.Equals(TorleRix.Util.Converte.CDecimal(xRow["api_vConfig"])))
                                    {
                                        xItem.IsSelected = true;
                                    }

                                    xCmb.Items.Add(xItem);
                                    ++i;
                                }
                            }

                            xControle = xCmb;
                            break;
                        default:
                            break;
                    }
                    // Index 1, the row's code, is what Registro_Salvar uses to choose the record;
                    // index 0 is carried along but not read there.
                    xControle.Tag = new int[] { TorleRix.Util.Converte.CInt(xRow["tpConfig"]),  TorleRix.Util.Converte.CInt(xRow["api_cod"]) };
                    xControle.Margin = new Thickness(0, 0, 5, 0);
                    xControle.VerticalAlignment = VerticalAlignment.Top;
                    // Fixed height of 25 inside the strip's 30-pixel input row.
                    xControle.Height = 25;
                    xGradeBase.Children.Add(xControle);
                    Grid.SetRow(xControle, 1);
                    Grid.SetColumn(xControle, xGradeBase.ColumnDefinitions.Count - 1);
                }
            }
            catch (Exception xEx)
            {
                Configuracoes.MostrarMensagem("Busca de Configurações", "Ocorreu um erro na busca das configurações. Detalhe: " + xEx.Message, Mensagem.TpMensagem.Erro);
                // Closing through OnFechou hands control back to the host instead of leaving a
                // partly built form.
                FecharTela();
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Collects every Control under the scroll grid and saves each tagged text or combo value
        /// under its code. Failures are reported per field without stopping the loop. Afterwards
        /// the banner shows success for five seconds.
        /// </summary>
        private void Registro_Salvar()
        {
            xTimerMensagem.Stop();

            Configuracoes.MostrarCarregando("Salvando Configurações", "Gravando as configurações do sistema");

            var xGridChildren = Configuracoes.GetControles<System.Windows.Controls.Control>(GridScrollConfig);

            int[] xIntsTag;

            foreach (var control in xGridChildren)
            {
                // Untagged controls are skipped, so only controls given a code by
                // Registro_Preencher are saved.
                if (control?.Tag == null)
                    continue;

                // A failure on one field is reported, and the loop goes on with the next field.
                try
                {
                    xIntsTag = (control.Tag as int[]);
                    var xValue = "";

                    if (control is TextBox)
                    {
                        xValue = (control as TextBox).Text;
                    }
                    else if (control is ComboBox)
                    {
                        // The saved combo value is the selected item's Tag, which in range mode is
                        // the number rather than the label.
                        xValue = TorleRix.Util.Converte.CString(((control as ComboBox).SelectedItem as ComboBoxItem).Tag);
                    }
                    else
                    {
                        continue;
                    }

                    xLjCfg.Cod = xIntsTag[1];
                    xLjCfg.VConfig = xValue;
                    xLjCfg.Registro_Salvar();

                    // RetNumero 1 marks a rejected save. The message names the code and the text
                    // returned by the data object.
                    if (xLjCfg.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xIntsTag[1] + ". Detalhe: " + xLjCfg.RetTexto, Mensagem.TpMensagem.Alerta);
                    }
                }
                catch (Exception xEx)
                {
                    Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar uma configuração da loja. Detalhe: " + xEx.Message, Mensagem.TpMensagem.Erro);
                }
            }

            LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";

            ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

            xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
            // The handler restores the editing banner and stops the timer, so the reset happens
            // once per start.
            xTimerMensagem.Tick += (s, e) =>
            {
                LblEdicaoTela.Text = "Você está editando este registro";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                xTimerMensagem.Stop();
            };
            xTimerMensagem.Start();

            Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Builds a strip with a 20-pixel caption row over a 30-pixel input row and one star column
        /// weighted by the first field's width. Later fields in the strip add their own columns.
        /// </summary>
        private Grid ConfiguraNovaGrid(int xColuna)
        {
            Grid xGradeBase = new Grid();

            RowDefinition xRowTitulo = new RowDefinition();
            xRowTitulo.Height = new System.Windows.GridLength(20, System.Windows.GridUnitType.Pixel);

            RowDefinition xRow = new RowDefinition();
            xRow.Height = new System.Windows.GridLength(30, System.Windows.GridUnitType.Pixel);

            ColumnDefinition xColunaBase = new ColumnDefinition();
            xColunaBase.Width = new System.Windows.GridLength(xColuna, System.Windows.GridUnitType.Star);

            xGradeBase.RowDefinitions.Add(xRowTitulo);
            xGradeBase.RowDefinitions.Add(xRow);
            xGradeBase.ColumnDefinitions.Add(xColunaBase);

            return xGradeBase;
        }

        /// <summary>
        /// Single exit path; when nothing is subscribed, nothing happens.
        /// </summary>
        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        /// The timer and the data object are created here because Show and Registro_Salvar both use
        /// them.
        /// </summary>
        public cad_lojaIntegracoes()
        {
            InitializeComponent();

            xTimerMensagem = new DispatcherTimer();

            xLjCfg = new Loja_Integracao();
            xLjCfg.StringConexao = Configuracoes.StringConexao;
            xLjCfg.Id_LojaMaster = Configuracoes.Id_Loja;
            xLjCfg.Id_Master = Configuracoes.Id_Master;
        }

        /// <summary>
        /// Enter moves focus to the next element, like Tab, so fields can be filled from the
        /// keyboard, and Escape closes. Both mark the key as handled so it does not reach other
        /// handlers.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TraversalRequest xTre = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement xFocado = Keyboard.FocusedElement as UIElement;
                // Without a focused element Enter is still consumed, and focus stays where it is.
                if (xFocado != null)
                {
                    xFocado.MoveFocus(xTre);
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                FecharTela();
                e.Handled = true;
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.ElginI7)
            { }
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

    }
}
