/*
 * Builds a settings screen at run time from configuration rows, lets the user filter them by text,
 * and writes edited values back to register-level or store-level settings. Registro_Preencher
 * fills GridScrollConfig with a header per group and rows of label-over-input pairs. It also links
 * the controls through their Tag values: each label's Tag points to its input, and each input's
 * Tag holds {tpConfig, cai_cod}. Registro_Filtrar reads those links to show or hide items, and
 * Registro_Salvar reads the int pair to decide where each value goes. Show must run first, because
 * it builds every control the other methods walk. While saving, certain store values are gathered
 * into a fiscal request, which a background thread sends when a code 50 or 60 value is "NFCe
 * Sincrono".
 */
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_LojaConfigs.xaml
    /// </summary>
    public partial class cad_LojaConfigs : UserControl, IKeyDown
    {
        /// <summary>
        /// Store-level settings object reused for every tpConfig 1 value: Cod and VConfig are
        /// overwritten before each Registro_Salvar, and a RetNumero of 1 afterwards marks that save
        /// as failed.
        /// </summary>
        private JalviVan.Fit.Classe.code.clConfiguracao.Loja_Configuracao xLjCfg;
        /// <summary>
        /// Register-level settings object. It supplies the query that builds the screen and saves
        /// every tpConfig 0 value except code 0, and its IdCaixa ties it to the current register.
        /// </summary>
        private JalviVan.Fit.Classe.code.clCaixa.Caixa_Config xCxCfg;

        /// <summary>
        /// Puts the edit banner back five seconds after a save. Show and Registro_Salvar stop it
        /// first, so a tick left over from an earlier save cannot overwrite a fresh banner.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer xTimerMensagem;

        /// <summary>
        /// Set while building the screen when a "Texto" row has cai_cod 611; BtnVinculoAC_Click
        /// writes the generated signature into it. It stays null when the query returns no such
        /// row.
        /// </summary>
        private System.Windows.Controls.TextBox xTxtAcSAT;
        /// <summary>
        /// Set for the "Texto" row with cai_cod 610; its text is the second document sent for
        /// signing in BtnVinculoAC_Click.
        /// </summary>
        private System.Windows.Controls.TextBox xTxtCNPJSat;

        /// <summary>
        /// Width budget for one row of settings, summed from cai_xWidth. When the running total
        /// plus the next width reaches or exceeds 632, that setting starts a new row Grid.
        /// </summary>
        private const int WidthMaximo = 632;

        /// <summary>
        /// When true, the query is limited to tpConfig = 0, so only register settings appear and
        /// nothing is saved to store settings. It must be set before Show to take effect.
        /// </summary>
        public bool PdvClient = false;

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public cad_LojaConfigs()
        {
            InitializeComponent();

            // Collapses the hint panel when it reports closing, so it no longer takes space over
            // the settings.
            LojaConfigsDica.OnFechou += LojaConfigsDica_OnFechou;

            xTimerMensagem = new System.Windows.Threading.DispatcherTimer();
            // Both settings objects copy the connection string and ids once, at construction, so
            // later changes to Configuracoes do not reach them.
            xLjCfg = new JalviVan.Fit.Classe.code.clConfiguracao.Loja_Configuracao()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master
            };
            xCxCfg = new JalviVan.Fit.Classe.code.clCaixa.Caixa_Config()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master,
                IdCaixa = Configuracoes.Id_Caixa
            };
        }

        #region Eventos

        /// <summary>
        /// Evento acionado quando a dica é fechada
        /// </summary>
        private void LojaConfigsDica_OnFechou()
        {
            LojaConfigsDica.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Evento acionado quando o botão btnSair receber um click (ou ENTER)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        /// <summary>
        /// Evento acionado quando o botão btnSalvar receber um click (ou ENTER)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        /// <summary>
        /// Evento acionado quando o botão btnDica receber um click (ou ENTER)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDica_Click(object sender, RoutedEventArgs e)
        {
            // Made visible before Show so the panel is on screen when it loads the settings hint
            // content.
            LojaConfigsDica.Visibility = Visibility.Visible;
            LojaConfigsDica.Show(cad_Dica.TpDica.Configs);
        }

        /// <summary>
        /// Evento acionado quando o botão btnVinculoAC for clicado (ou ENTER)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnVinculoAC_Click(object sender, RoutedEventArgs e)
        {
            // Loads the current store's data to get its document, then asks the web service to
            // sign the store document together with the text typed in the 610 field. The result
            // goes into the 611 field. It is only persisted when the user later saves.
            try
            {
                JalviVan.Fit.Classe.code.clConfiguracao.Loja_Dados xLj = new JalviVan.Fit.Classe.code.clConfiguracao.Loja_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdLoja = Configuracoes.Id_Loja
                };
                xLj.Registro_LocalizarID();
                // RetNumero 1 marks a failed lookup; throwing with RetTexto routes the detail to
                // the alert in the catch below.
                if (xLj.RetNumero == 1)
                {
                    throw new Exception(xLj.RetTexto);
                }

                CyveLix.Master.Code.WsMaster.Consultas xConsul = new CyveLix.Master.Code.WsMaster.Consultas();
                // Both documents are reduced to letters and digits first, so a typed
                // "12.345.678/0001-90" is sent as "12345678000190".
                string Assinatura = xConsul.Registro_Asssinar_CNPJ(TorleRix.Util.Converte.ToAlphaNumericString(xLj.Doc), TorleRix.Util.Converte.ToAlphaNumericString(xTxtCNPJSat.Text));
                xTxtAcSAT.Text = Assinatura;
                xTxtAcSAT.Focus();
            }
            catch (Exception xr)
            {
                Configuracoes.MostrarMensagem("Vínculo AC-SAT", "Não foi possível gerar o Código de Vínculo AC-SAT. Detalhe: " + xr.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// Evento acionado quando o botão BtnConfigurarCor for clicado (ou ENTER)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnConfigurarCor_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the colour window is closed.
            ConfiguracaoCores xCores = new ConfiguracaoCores();
            xCores.ShowDialog();
        }

        /// <summary>
        /// Evento acionado para realizar o controle das teclas do teclado físico do PC
        /// </summary>
        /// <param name="e"></param>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Enter moves focus to the next element, like Tab does. Setting Handled tells the
            // caller the key was consumed.
            if (e.Key == Key.Return)
            {
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus != null)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // Escape closes the screen through the same OnFechou path as the Sair button.
                FecharTela();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Evento acionado se o display à ser utilizado for um Pole0
        /// </summary>
        public void Registro_Display()
        {
            if (JalviVan.Fit.Code.clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.NoritechNVX3015)
            {
            }
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Método responsável por exibir o User Control e populá-lo com os dados necessários
        /// </summary>
        public void Show()
        {
            // Order matters: the controls are rebuilt first, then layout runs, then the current
            // filter text is applied to the new controls. Finally the banner is reset and the
            // timer stopped.
            Registro_Preencher();
            UpdateLayout();
            Registro_Filtrar();

            LblEdicaoTela.Text = "Você está editando este registro";
            ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
            xTimerMensagem.Stop();
        }

        /// <summary>
        /// Evento único para filtro das configurações gravadas
        /// </summary>
        private void Registro_Filtrar()
        {
            // Works in three passes. The first pass tags each row Grid with the header that
            // precedes it and shows or hides each label together with its input. The second pass
            // hides every header. The third pass shows a header again only if its Grid still has a
            // visible child. The header link depends on Registro_Preencher adding each header
            // before its row Grids.
            FrameworkElement xGridCabec = null;

            foreach (FrameworkElement c in GridScrollConfig.Children)
            {
                // Headers are recognised only by the "txtCabec" name prefix given in
                // Registro_Preencher; the latest one seen is kept for the Grids that follow.
                if (c.Name.Contains("txtCabec"))
                {
                    xGridCabec = c;
                }

                if (c.GetType() == typeof(System.Windows.Controls.Grid))
                {
                    c.Tag = xGridCabec;

                    foreach (FrameworkElement xGrid in ((System.Windows.Controls.Grid)c).Children)
                    {
                        // An empty filter makes every child visible, inputs included, which undoes
                        // any earlier filtering.
                        if (txtFiltro.Text.Length == 0)
                        {
                            xGrid.Visibility = Visibility.Visible;
                            continue;
                        }
                        else if (xGrid.Name.Contains("lblTitulo"))
                        {
                            // The match ignores accents and case and checks both the label text
                            // and its tooltip (the group name). Filter "configuracao" therefore
                            // matches a label "Configuração", and typing a group name shows every
                            // item in that group.
                            if (TorleRix.Util.ZenlenexXml.RetiraAcentos(((System.Windows.Controls.TextBlock)xGrid).Text.ToLower()).Contains(TorleRix.Util.ZenlenexXml.RetiraAcentos(txtFiltro.Text).ToLower())
                                || TorleRix.Util.ZenlenexXml.RetiraAcentos(TorleRix.Util.Converte.ParseString(((System.Windows.Controls.TextBlock)xGrid).ToolTip).ToLower()).Contains(TorleRix.Util.ZenlenexXml.RetiraAcentos(txtFiltro.Text).ToLower()))
                            {
                                // The label's Tag is its input control, so both are shown or
                                // hidden together. Input controls are skipped here because their
                                // names lack "lblTitulo".
                                xGrid.Visibility = Visibility.Visible;
                                ((FrameworkElement)xGrid.Tag).Visibility = Visibility.Visible;
                            }
                            else
                            {
                                xGrid.Visibility = Visibility.Collapsed;
                                ((FrameworkElement)xGrid.Tag).Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }

            GridScrollConfig.UpdateLayout();

            foreach (FrameworkElement c in GridScrollConfig.Children)
            {
                if (c.Name.Contains("txtCabec"))
                {
                    c.Visibility = Visibility.Collapsed;
                }
            }

            // A header comes back if any child of one of its Grids is visible. A group with no
            // matching label stays hidden; its Grids stay in place but have no visible children.
            foreach (FrameworkElement c in GridScrollConfig.Children)
            {
                if (c.GetType() == typeof(System.Windows.Controls.Grid))
                {
                    foreach (FrameworkElement xGrid in ((System.Windows.Controls.Grid)c).Children)
                    {
                        if (xGrid.Visibility == Visibility.Visible) ((FrameworkElement)c.Tag).Visibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Método responsável por montar a tela com as configurações gravadas
        /// </summary>
        private void Registro_Preencher()
        {
            try
            {
                JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Procurando Configurações", "Estamos Procurando as Configurações do Sistema");
                // Rows are ordered by tpConfig, then group, then cai_xOrdem, so each group's rows
                // are contiguous within a tpConfig, which the group-change test below relies on.
                // The same group name under both tpConfig values therefore yields two headers. The
                // extra filters drop codes 1000 and 1003 unless FidelidadeOnline is set, keep rows
                // with no register or this register, drop the listed codes unless contingency is
                // allowed, and limit to tpConfig 0 for PdvClient.
                DataTable xTb = xCxCfg.Registro_ConsultaMontarTelaConfig("tpConfig, cai_xGrupoConfig, cai_xOrdem", (!JalviVan.Fit.Code.Configuracoes.FidelidadeOnline ? " AND cai_cod NOT IN (1000, 1003) " : "")
                                                                                                                + $" AND ISNULL(cai_idCaixa, {JalviVan.Fit.Code.Configuracoes.Id_Caixa}) = {JalviVan.Fit.Code.Configuracoes.Id_Caixa} "
                                                                                                                + (!JalviVan.Fit.Code.Configuracoes.PermiteContingencia ? $" AND cai_cod NOT IN (49, 60, 61, 62, 63, 64, 65, 66, 67, 68, 69) " : "")
                                                                                                                + (PdvClient ? $" AND tpConfig = 0 " : ""));
                // A failure flag, a null table or zero rows all throw. The catch shows the error
                // and closes the screen, and the finally hides the loading overlay in every case.
                if (xCxCfg.RetNumero == 1 || xTb == null || xTb.Rows.Count == 0)
                {
                    throw new Exception(xCxCfg.RetTexto);
                }

                // Clears the previous build so Show can be called again without duplicating
                // controls.
                GridScrollConfig.Children.Clear();
                GridScrollConfig.RowDefinitions.Clear();
                GridScrollConfig.ShowGridLines = false;
                GridScrollConfig.ColumnDefinitions.Clear();

                string xGrupo = "";
                int xColuna = 0;
                Grid xGridAtual = null;

                foreach (DataRow xr in xTb.Rows)
                {
                    // A new group value starts a header row. The displayed text drops the first
                    // three characters of the group value, so "01 Geral" shows as "Geral". A value
                    // shorter than three characters throws, which the outer catch reports.
                    if (xGrupo != TorleRix.Util.Converte.CString(xr["cai_xGrupoConfig"]))
                    {
                        xGrupo = TorleRix.Util.Converte.CString(xr["cai_xGrupoConfig"]);
                        GridScrollConfig.RowDefinitions.Add(new RowDefinition());

                        // The GUID, with hyphens removed, keeps each Name unique and a valid WPF
                        // identifier; the prefix is what Registro_Filtrar looks for.
                        System.Windows.Controls.TextBlock txtCabec = new System.Windows.Controls.TextBlock
                        {
                            Name = "txtCabec" + Guid.NewGuid().ToString().Replace("-", ""),
                            Text = xGrupo.Substring(3),
                            FontSize = 21d,
                            Foreground = (System.Windows.Media.Brush)this.FindResource("Label_TituloDestaqueForeground"),
                            Margin = new Thickness(5, 10, 0, 10)
                        };
                        GridScrollConfig.Children.Add(txtCabec);
                        Grid.SetRow(txtCabec, GridScrollConfig.RowDefinitions.Count - 1);

                        // Setting the total to the full budget forces the next check to open a new
                        // row Grid, so a group never continues on the previous group's row.
                        xColuna = WidthMaximo;
                    }

                    // Row packing, with widths 300, 300 and 100 after a header. 300 opens a Grid
                    // (632+300 ≥ 632) and the total becomes 300. 300 more gives 600 < 632, so a
                    // column is added. 100 more gives 700 ≥ 632, so a new Grid starts. Star widths
                    // split each Grid's space in proportion to these numbers.
                    if ((xColuna + TorleRix.Util.Converte.ToInt(xr["cai_xWidth"])) >= WidthMaximo)
                    {
                        xGridAtual = ConfiguraNovaGrid(TorleRix.Util.Converte.ToInt(xr["cai_xWidth"]));
                        GridScrollConfig.Children.Add(xGridAtual);
                        GridScrollConfig.RowDefinitions.Add(new RowDefinition());

                        Grid.SetRow(xGridAtual, GridScrollConfig.RowDefinitions.Count - 1);

                        // The reset is followed by adding this setting's width below, so the new
                        // Grid's total starts at that width.
                        xColuna = 0;
                    }
                    else
                    {
                        ColumnDefinition xColDef = new ColumnDefinition();
                        xColDef.Width = new GridLength(TorleRix.Util.Converte.ToInt(xr["cai_xWidth"]), GridUnitType.Star);
                        xGridAtual.ColumnDefinitions.Add(xColDef);
                    }

                    xColuna += TorleRix.Util.Converte.ToInt(xr["cai_xWidth"]);

                    // The label goes in row 0 of the newest column. Its "lblTitulo" prefix and its
                    // group tooltip are what the filter tests.
                    System.Windows.Controls.TextBlock xLabel = new System.Windows.Controls.TextBlock
                    {
                        Margin = new Thickness(10, 0, 0, 0),
                        Name = "lblTitulo" + Guid.NewGuid().ToString().Replace("-", ""),
                        Text = TorleRix.Util.Converte.CString(xr["cai_descConfig"]),
                        VerticalAlignment = VerticalAlignment.Bottom,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        ToolTip = TorleRix.Util.Converte.CString(xr["cai_xGrupoConfig"])
                    };
                    xGridAtual.Children.Add(xLabel);
                    Grid.SetRow(xLabel, 0);
                    Grid.SetColumn(xLabel, xGridAtual.ColumnDefinitions.Count - 1);

                    // Placeholder kept for any control type or text subtype not handled below. It
                    // is still placed and tagged, but Registro_Salvar skips it because it is not a
                    // TextBox, PasswordBox or ComboBox.
                    Control xElemento = new Control();

                    switch (TorleRix.Util.Converte.CInt(xr["cai_xTpControle"]))
                    {
                        case 0:
                            switch (TorleRix.Util.Converte.CString(xr["cai_xTpTxtZenlenex"]))
                            {
                                case "Texto":
                                    System.Windows.Controls.TextBox txtControle = new System.Windows.Controls.TextBox();
                                    txtControle.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("TxtPadrao");
                                    txtControle.Text = TorleRix.Util.Converte.CString(xr["cai_vConfig"]);
                                    txtControle.Margin = new Thickness(10, 0, 0, 5);

                                    // References to the 611 and 610 fields are kept for the AC-SAT
                                    // button handler.
                                    if (TorleRix.Util.Converte.ToInt(xr["cai_cod"]) == 611)
                                    {
                                        xTxtAcSAT = txtControle;
                                    }
                                    if (TorleRix.Util.Converte.ToInt(xr["cai_cod"]) == 610)
                                    {
                                        xTxtCNPJSat = txtControle;
                                    }

                                    xElemento = txtControle;
                                    break;
                                case "Numero":
                                    MaskTextBox xTxtNum = new MaskTextBox();
                                    xTxtNum.Mask = TextBoxMask.Numero;
                                    xTxtNum.Margin = new Thickness(10, 0, 0, 5);
                                    // Allows as many characters as long.MaxValue has digits, which
                                    // is 19.
                                    xTxtNum.MaxLength = long.MaxValue.ToString().Length;
                                    xTxtNum.CasasDecimais = 0;
                                    xTxtNum.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("TxtPadrao");

                                    // If assigning the stored text throws, the error is ignored
                                    // and the numeric box is still used with whatever text it
                                    // holds.
                                    try
                                    {
                                        xTxtNum.Text = TorleRix.Util.Converte.CString(xr["cai_vConfig"]);
                                        xElemento = xTxtNum;
                                    }
                                    catch { xElemento = xTxtNum; }
                                    break;
                            }

                            break;
                        case 1:
                            System.Windows.Controls.ComboBox xCmb = new System.Windows.Controls.ComboBox();
                            xCmb.IsSynchronizedWithCurrentItem = true;
                            xCmb.IsEditable = false;
                            xCmb.Margin = new Thickness(10, 0, 0, 5);

                            xCmb.Style = (System.Windows.Style)this.FindResource("CmbPadrao");
                            xCmb.Foreground = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_ForeColor");
                            xCmb.Background = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Background");
                            xCmb.BorderBrush = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_BorderColor");
                            xCmb.BorderThickness = (Thickness)this.FindResource("Primaria_Control_BorderSize");

                            ZenlenexControlExtender.SetBackgroundFocus(xCmb, (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Focus"));
                            ZenlenexControlExtender.SetBackgroundHover(xCmb, (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Hover"));
                            ZenlenexControlExtender.SetBorderRadius(xCmb, (CornerRadius)this.FindResource("Primaria_Control_CornerRadius"));

                            // Item labels come from a "|"-separated list, with empty entries
                            // removed.
                            string[] xDrops = TorleRix.Util.Converte.CString(xr["cai_xItemDropZenlenex"]).Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                            // Equal min and max mean a literal list. Each item's text is also its
                            // saved Tag, "null" entries are left out, and the item whose text
                            // exactly equals the stored value is preselected.
                            if (TorleRix.Util.Converte.ToDecimal(xr["cai_xVmin"], 4) == TorleRix.Util.Converte.ToDecimal(xr["cai_xVmax"], 4))
                            {
                                for (int i = 0; i < xDrops.Length; i++)
                                {
                                    if (xDrops[i] == "null") continue;

                                    System.Windows.Controls.ComboBoxItem xItem = new System.Windows.Controls.ComboBoxItem();
                                    xItem.Content = xDrops[i];
                                    xItem.Tag = xDrops[i];

                                    if (xDrops[i] == TorleRix.Util.Converte.CString(xr["cai_vConfig"]))
                                    {
                                        xItem.IsSelected = true;
                                    }

                                    xCmb.Items.Add(xItem);
                                }
                            }
                            else
                            {
                                // A numeric range from min to max in steps of cai_xAcresc, where c
                                // indexes the label list. With min 0, max 2, step 1 and labels
                                // "Não|Sim", the items are Não (0), Sim (1) and "2" (2). A "null"
                                // label drops that value from the list, and a single label is
                                // reused for every value after the first. The Tag is always the
                                // number, and the item whose number equals the stored value is
                                // preselected.
                                int c = 0;
                                for (decimal x = TorleRix.Util.Converte.ToDecimal(xr["cai_xVmin"], 4); x <= TorleRix.Util.Converte.ToDecimal(xr["cai_xVmax"], 4); x += TorleRix.Util.Converte.ToDecimal(xr["cai_xAcresc"], 4))
                                {
                                    System.Windows.Controls.ComboBoxItem xItem = new System.Windows.Controls.ComboBoxItem();

                                    if ((xDrops.Length != 0) && (!(xDrops.Length - (c + 1) < 0)))
                                    {
                                        xItem.Content = xDrops[c];
                                        if (xDrops[c] == "null")
                                        {
                                            c++;
                                            continue;
                                        }
                                    }
                                    else if (xDrops.Length == 1)
                                    {
                                        xItem.Content = xDrops[0];
                                    }
                                    else
                                    {
                                        xItem.Content = x.ToString("G0");
                                    }
                                    xItem.Tag = x.ToString("G0");

                                    if (x.Equals(TorleRix.Util.Converte.ToDecimal(xr["cai_vConfig"], 4)))
                                    {
                                        xItem.IsSelected = true;
                                    }

                                    xCmb.Items.Add(xItem);
                                    c++;
                                }
                            }
                            // For code 531, when no item matched the stored value, the item tagged
                            // "0" is selected if one exists.
                            if (TorleRix.Util.Converte.ToInt(xr["cai_cod"]) == 531 && xCmb.SelectedItem == null)
                            {
                                var ufEx = xCmb.Items.OfType<System.Windows.Controls.ComboBoxItem>()
                                    .FirstOrDefault(x => TorleRix.Util.Converte.CString(x.Tag) == "0");
                                if (ufEx != null)
                                {
                                    ufEx.IsSelected = true;
                                }
                            }
                            xElemento = xCmb;
                            break;
                        case 2:
                            PasswordBox xPwd = new PasswordBox();
                            xPwd.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("TxtPadrao");
                            xPwd.Password = TorleRix.Util.Converte.CString(xr["cai_vConfig"]);
                            xPwd.Margin = new Thickness(10, 0, 0, 5);

                            xElemento = xPwd;
                            break;
                        case 5:
                            // Type 5 builds a checkbox multi-select and type 4 a single-select,
                            // both filled by running the row's SQL.
                            System.Windows.Controls.ComboBox xCmbMulti = Registro_CriarComboQuery(xr, true);
                            xElemento = xCmbMulti;
                            break;
                        case 4:
                            System.Windows.Controls.ComboBox xCmbQuery = Registro_CriarComboQuery(xr, false);
                            xElemento = xCmbQuery;
                            break;
                    }

                    // The label-to-input link drives filtering. The int pair {tpConfig, cai_cod}
                    // is the only thing Registro_Salvar uses to decide where a value is stored.
                    xLabel.Tag = xElemento;
                    xElemento.Tag = new int[2] { TorleRix.Util.Converte.ToInt(xr["tpConfig"]), TorleRix.Util.Converte.ToInt(xr["cai_cod"]) };

                    xElemento.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    xElemento.Height = 25;
                    xGridAtual.Children.Add(xElemento);
                    Grid.SetRow(xElemento, 1);
                    Grid.SetColumn(xElemento, xGridAtual.ColumnDefinitions.Count - 1);
                }
            }
            catch (Exception xErro)
            {
                // Any error during the build shows a message and closes the screen through
                // OnFechou.
                Configuracoes.MostrarMensagem("Busca de Configurações", "Ocorreu um erro na busca das configurações. Detalhe: " + xErro.Message, Mensagem.TpMensagem.Erro);
                FecharTela();
            }
            finally
            {
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Método responsável por salvar os dados
        /// </summary>
        private void Registro_Salvar()
        {
            // Walks every control, saves each value, then shows the success banner. A failure for
            // one value either shows an alert or is silently skipped, and the loop moves on to the
            // next value.
            xTimerMensagem.Stop();
            JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Salvando Configurações", "Gravando as configurações do sistema");

            string xCnpj = "";
            string xCer = "";
            bool msgAtualizacaoManutencao = false;

            // Request defaults; the store codes handled in the switch below fill the remaining
            // fields. It is sent only when msgAtualizacaoManutencao ends up true.
            var modelFiscalToken = new JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal.ConfiguracaoFiscalRequestModel()
            {
                TpAmb = JalviVan.Fit.Classe.code.touchone.promocoes.Models.TipoAmbEnum.Producao,
                TpCertificado = JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal.TipoCertificadoEnum.A1,
                ManifestoAutomatico = false,
                AutorizarDigValDiferente = Configuracoes.AutorizacaoSemDigVal
            };

            // Only Controls are visited, so the TextBlock labels and headers are not. CheckBoxes
            // are skipped explicitly; their Tag is a string, and their state is read through their
            // combo.
            IEnumerable<System.Windows.Controls.Control> xColTb = Configuracoes.GetControles<System.Windows.Controls.Control>(GridScrollConfig);
            foreach (System.Windows.Controls.Control xEditText in xColTb)
            {
                if (xEditText == null || xEditText.Tag == null || xEditText is System.Windows.Controls.CheckBox) continue;

                try
                {
                    int[] xInfo = xEditText.Tag as int[];
                    // Only controls carrying the int[2] set in Registro_Preencher are saved.
                    if (xInfo == null || xInfo.Length < 2) continue;

                    string xValorEditado = "";
                    if (xEditText is System.Windows.Controls.TextBox)
                    {
                        xValorEditado = ((System.Windows.Controls.TextBox)xEditText).Text;
                    }
                    else if (xEditText is System.Windows.Controls.PasswordBox)
                    {
                        xValorEditado = ((System.Windows.Controls.PasswordBox)xEditText).Password;
                    }
                    else if (xEditText is System.Windows.Controls.ComboBox)
                    {
                        var xCmb = xEditText as System.Windows.Controls.ComboBox;
                        // A combo whose items are CheckBoxes is a multi-select. The Tags of the
                        // checked boxes are joined with ";", so ticks on "1" and "3" save "1;3"
                        // and no ticks save "". Registro_CriarComboQueryMulti splits the same
                        // format when the screen is rebuilt.
                        var multiChecks = xCmb.Items.OfType<System.Windows.Controls.CheckBox>().ToList();
                        if (multiChecks.Count > 0)
                        {
                            xValorEditado = string.Join(";", multiChecks
                                .Where(c => c.IsChecked.GetValueOrDefault())
                                .Select(c => TorleRix.Util.Converte.CString(c.Tag)));
                        }
                        else
                        {
                            // A single-select saves the selected item's Tag, not its displayed
                            // label.
                            xValorEditado = TorleRix.Util.Converte.CString((xCmb.SelectedItem as System.Windows.Controls.ComboBoxItem)?.Tag);
                        }
                    }
                    else
                    {
                        continue;
                    }

                    // tpConfig 0 goes to register settings. Code 0 is not saved as a setting: its
                    // value is converted to an integer and applied as the register's number.
                    if (xInfo[0] == 0)
                    {
                        if (xInfo[1] == 0)
                        {
                            JalviVan.Fit.Classe.code.clCaixa.Caixa_Dados xCx = new JalviVan.Fit.Classe.code.clCaixa.Caixa_Dados()
                            {
                                Id_LojaMaster = Configuracoes.Id_Loja,
                                Id_Master = Configuracoes.Id_Master,
                                StringConexao = Configuracoes.StringConexao,
                                IdCaixa = Configuracoes.Id_Caixa,
                                NumCaixa = TorleRix.Util.Converte.CInt(xValorEditado)
                            };
                            xCx.Registro_AlterarNumero();
                            continue;
                        }
                        else
                        {
                            // Codes 50 and 60 set with "NFCe Sincrono" trigger the fiscal update
                            // after the loop. Once set, the flag stays true for the rest of the
                            // loop.
                            if (xInfo[1] == 50 || xInfo[1] == 60)
                            {
                                if (xValorEditado == "NFCe Sincrono")
                                    msgAtualizacaoManutencao = true;
                            }

                            xCxCfg.Cod = xInfo[1];
                            xCxCfg.VConfig = xValorEditado;

                            xCxCfg.Registro_Salvar();

                            if (xCxCfg.RetNumero == 1)
                            {
                                Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração do caixa código " + xInfo[1].ToString() + ". Detalhe: " + xCxCfg.RetTexto, Mensagem.TpMensagem.Alerta);
                            }
                            else if (xInfo[1] == 120) // Formas de Pagamento (Caixa_config cai_cod 120) → reavalia disponibilidade
                            {
                                // Reached only when the save did not report failure.
                                JalviVan.Fit.Code.Configuracoes.AtualizarFormasPagamentoDisponiveis(xValorEditado);
                            }
                        }
                    }
                    else if (xInfo[0] == 1)
                    {
                        // For code 99, the stored value is looked up first. A change asks for
                        // confirmation, and any answer other than "Sim" skips only this code. If
                        // the lookup fails, the value is saved without asking.
                        if (xInfo[1] == 99) // Configuração da Ciptografia do Login
                        {
                            xLjCfg.Registro_LocalizarCod(99);

                            if (xLjCfg.RetNumero == 0)
                            {
                                if (xLjCfg.VConfig != xValorEditado)
                                {
                                    if (Configuracoes.MostrarMensagem("Salvar Configurações", "Você optou pela troca da criptografia do login, isso irá impedir seu próximo login caso não redefina MANUALMENTE as senhas dos usuários. Deseja continuar com este procedimento?", Mensagem.TpMensagem.Pergunta) != "Sim")
                                    {
                                        continue;
                                    }
                                }
                            }
                        }

                        xLjCfg.Cod = xInfo[1];
                        xLjCfg.VConfig = xValorEditado;
                        xLjCfg.Registro_Salvar();

                        if (xLjCfg.RetNumero == 1)
                        {
                            Configuracoes.MostrarMensagem("Salvar Configurações", "Não foi possível salvar a configuração da loja código " + xInfo[1].ToString() + ". Detalhe: " + xLjCfg.RetTexto, Mensagem.TpMensagem.Alerta);
                        }

                        // Runs even after a failed save, so the fiscal request carries the typed
                        // values. Store code 120 is separate from register code 120 because the
                        // tpConfig branch was taken first.
                        switch (xInfo[1])
                        {
                            case 119:
                                // Only the digits are kept; this value is the fallback key for
                                // finding the certificate.
                                xCnpj = TorleRix.Util.Converte.CStringNumeros(xValorEditado);
                                break;
                            case 120:
                                xCer = xValorEditado;
                                break;
                            case 518:
                                modelFiscalToken.CIdToken = xValorEditado;
                                break;
                            case 519:
                                modelFiscalToken.CSC = xValorEditado;
                                break;
                            case 129:
                                modelFiscalToken.DocumentoContabilidade = TorleRix.Util.Converte.ToAlphaNumericString(xValorEditado);
                                break;
                            case 180:
                                modelFiscalToken.CNPJ = TorleRix.Util.Converte.ToAlphaNumericString(xValorEditado);
                                break;
                            case 181:
                                modelFiscalToken.xContato = xValorEditado;
                                break;
                            case 182:
                                modelFiscalToken.email = xValorEditado;
                                break;
                            case 183:
                                modelFiscalToken.fone = xValorEditado;
                                break;
                            case 184:
                                modelFiscalToken.idCSRT = TorleRix.Util.Converte.ToIntNullable(xValorEditado);
                                break;
                            case 185:
                                modelFiscalToken.hashCSRT = xValorEditado;
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch { }
            }

            // The certificate is looked up by the code 120 value. Only when that value is
            // non-empty and the lookup finds nothing is the code 119 digits value tried. If the
            // code 120 value is empty, no certificate is looked up, and the request goes without
            // the PFX fields.
            if (msgAtualizacaoManutencao)
            {
                TorleRix.Util.Certificado xCert = new TorleRix.Util.Certificado();
                System.Security.Cryptography.X509Certificates.X509Certificate2 xCertificado = null;
                if (!string.IsNullOrEmpty(xCer))
                {
                    try { xCertificado = xCert.RetornarCertificado(xCer); } catch { }
                }
                if (!string.IsNullOrEmpty(xCer) && xCertificado == null)
                {
                    try { xCertificado = xCert.RetornarCertificado(xCnpj); } catch { }
                }

                byte[] xByteArray = null;
                if (xCertificado != null)
                {
                    try
                    {
                        // Export errors are ignored, leaving the bytes null; the same password is
                        // put into Senha below.
                        xByteArray = xCertificado.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pfx, "PFX_PASSWORD_PLACEHOLDER");
                    }
                    catch (Exception)
                    {

                    }
                }

                // The static settings of the fiscal emission class are refreshed from
                // Configuracoes before the background call starts.
                Classe.code.nfe.EmissaoFiscalTouchone.AutorizarDigValDiferente = Configuracoes.AutorizacaoSemDigVal;
                Classe.code.nfe.EmissaoFiscalTouchone.CodCobranca = Configuracoes.CodCobranca;
                Classe.code.nfe.EmissaoFiscalTouchone.LojaDoc = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                Classe.code.nfe.EmissaoFiscalTouchone.SistemaId = Configuracoes.SistemaId;
                Classe.code.nfe.EmissaoFiscalTouchone.ContingenciaLocal = Configuracoes.ContingenciaLocal;
                Classe.code.nfe.EmissaoFiscalTouchone.TokenKeyMaster = Configuracoes.Touchone_TokenKeyMaster;
                Classe.code.nfe.EmissaoFiscalTouchone.UrlAPIFiscal = Configuracoes.UrlAPIFiscal;
                Classe.code.nfe.EmissaoFiscalTouchone.UrlAPITouchone = Configuracoes.UrlAPITouchone;
                Classe.code.nfe.EmissaoFiscalTouchone.TimeoutTransmissaoFiscal = Configuracoes.TimeoutTransmissaoFiscal;

                if (xByteArray != null)
                {
                    modelFiscalToken.PFXBase64 = Convert.ToBase64String(xByteArray);
                    modelFiscalToken.Senha = "PFX_PASSWORD_PLACEHOLDER";
                }

                try
                {
                    // The maintenance call runs and is waited on in a separate thread, so the UI
                    // thread does not block; the try covers only creating and starting the thread.
                    System.Threading.Thread tt = new System.Threading.Thread(() => Classe.code.nfe.EmissaoFiscalTouchone.ManutencaoConfigsAsync(modelFiscalToken, true).Wait());
                    tt.Name = "ThreadAtualizacaoManutencao";
                    tt.Start();
                }
                catch { }
            }


            // The success banner is shown after the loop, even when individual codes showed an
            // alert.
            LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
            ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
            xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
            // After five seconds the banner returns to edit mode and the timer stops itself.
            xTimerMensagem.Tick += (s, e) =>
            {
                LblEdicaoTela.Text = "Você está editando este registro";
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                xTimerMensagem.Stop();
            };
            xTimerMensagem.Start();

            JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Metodo que cria a combo com estilos padrao.
        /// </summary>
        /// <returns></returns>
        private System.Windows.Controls.ComboBox Registro_CriarComboPadrao()
        {
            // Same styling as the inline combo used for type 1 rows, shared by both query-driven
            // combos.
            System.Windows.Controls.ComboBox xCmb = new System.Windows.Controls.ComboBox();
            xCmb.IsSynchronizedWithCurrentItem = true;
            xCmb.IsEditable = false;
            xCmb.Margin = new Thickness(10, 0, 0, 5);
            xCmb.Style = (System.Windows.Style)this.FindResource("CmbPadrao");
            xCmb.Foreground = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_ForeColor");
            xCmb.Background = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Background");
            xCmb.BorderBrush = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_BorderColor");
            xCmb.BorderThickness = (Thickness)this.FindResource("Primaria_Control_BorderSize");
            ZenlenexControlExtender.SetBackgroundFocus(xCmb, (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Focus"));
            ZenlenexControlExtender.SetBackgroundHover(xCmb, (System.Windows.Media.Brush)this.FindResource("Primaria_Control_Hover"));
            ZenlenexControlExtender.SetBorderRadius(xCmb, (CornerRadius)this.FindResource("Primaria_Control_CornerRadius"));
            return xCmb;
        }
        private System.Windows.Controls.ComboBox Registro_CriarComboQuery(System.Data.DataRow xr, bool multi)
        {
            if (multi) return Registro_CriarComboQueryMulti(xr);
            System.Windows.Controls.ComboBox xCmb = Registro_CriarComboPadrao();
            // With subtype "Numero" (any case), column 0 is the saved value; otherwise the label
            // in column 1 is. A row (5, "Dinheiro") gets Tag "5" or "Dinheiro" accordingly.
            bool xNumValues = string.Equals(
                TorleRix.Util.Converte.CString(xr["cai_xTpTxtZenlenex"]),
                "Numero",
                StringComparison.OrdinalIgnoreCase);
            string xCurrent = TorleRix.Util.Converte.CString(xr["cai_vConfig"]);
            System.Data.DataTable xDT = Registro_ConsultaQueryDrop(TorleRix.Util.Converte.CString(xr["cai_xItemDropZenlenex"]));
            // The query in cai_xItemDropZenlenex must return at least two columns, value then
            // label; otherwise the combo stays empty.
            if (xDT != null && xDT.Columns.Count >= 2)
            {
                foreach (System.Data.DataRow row in xDT.Rows)
                {
                    string valueCol = TorleRix.Util.Converte.CString(row[0]);
                    string labelCol = TorleRix.Util.Converte.CString(row[1]);
                    string itemTag = xNumValues ? valueCol : labelCol;
                    System.Windows.Controls.ComboBoxItem xItem = new System.Windows.Controls.ComboBoxItem
                    { Content = labelCol, Tag = itemTag };
                    // Preselection compares the Tag with the stored value, ignoring case.
                    if (string.Equals(itemTag, xCurrent, StringComparison.OrdinalIgnoreCase))
                        xItem.IsSelected = true;
                    xCmb.Items.Add(xItem);
                }
            }
            return xCmb;
        }
        private System.Windows.Controls.ComboBox Registro_CriarComboQueryMulti(System.Data.DataRow xr)
        {
            System.Windows.Controls.ComboBox cmbMulti = Registro_CriarComboPadrao();
            // Editable so Text can show a summary of the ticked items, and StaysOpenOnEdit so the
            // list remains open while items are ticked.
            cmbMulti.IsSynchronizedWithCurrentItem = false;
            cmbMulti.IsEditable = true;
            cmbMulti.StaysOpenOnEdit = true;
            cmbMulti.MaxDropDownHeight = 280;
            // The stored ";"-separated value becomes a case-insensitive set with entries trimmed,
            // so "1; 3" ticks the boxes tagged "1" and "3".
            var selSet = new HashSet<string>(
                (TorleRix.Util.Converte.CString(xr["cai_vConfig"]) ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()),
                StringComparer.OrdinalIgnoreCase);
            bool multiNumValues = string.Equals(
                TorleRix.Util.Converte.CString(xr["cai_xTpTxtZenlenex"]),
                "Numero",
                StringComparison.OrdinalIgnoreCase);
            System.Data.DataTable xDT = Registro_ConsultaQueryDrop(
                TorleRix.Util.Converte.CString(xr["cai_xItemDropZenlenex"]));
            if (xDT != null && xDT.Columns.Count >= 2)
            {
                foreach (System.Data.DataRow row in xDT.Rows)
                {
                    string valueCol = TorleRix.Util.Converte.CString(row[0]);
                    string labelCol = TorleRix.Util.Converte.CString(row[1]);
                    string tg = multiNumValues ? valueCol : labelCol;
                    System.Windows.Controls.CheckBox chk = new System.Windows.Controls.CheckBox
                    {
                        Tag = tg,
                        Margin = new Thickness(4, 1, 4, 1),
                        VerticalAlignment = System.Windows.VerticalAlignment.Center
                    };
                    chk.Content = new System.Windows.Controls.TextBlock
                    {
                        Text = labelCol,
                        Foreground = (System.Windows.Media.Brush)this.FindResource("Primaria_Control_ForeColor")
                    };
                    chk.IsChecked = selSet.Contains(tg);
                    // Handling the preview click stops the ComboBox from selecting the item and
                    // closing the list. The box is toggled here instead, and the summary text is
                    // refreshed.
                    chk.PreviewMouseLeftButtonDown += delegate (object s, System.Windows.Input.MouseButtonEventArgs e)
                    {
                        e.Handled = true;
                        chk.IsChecked = !chk.IsChecked.GetValueOrDefault();
                        Registro_AtualizarTextoComboMulti(cmbMulti);
                    };
                    cmbMulti.Items.Add(chk);
                }
            }
            // Sets the initial summary so the closed combo shows the stored selection.
            Registro_AtualizarTextoComboMulti(cmbMulti);
            return cmbMulti;
        }
        /// <summary>
        /// Labels of the ticked boxes are joined with " / ", for example "A / C". With none ticked,
        /// or on any error, the text is "Nenhum selecionado".
        /// </summary>
        private void Registro_AtualizarTextoComboMulti(System.Windows.Controls.ComboBox cmb)
        {
            try
            {
                var xLabels = new List<string>();
                foreach (object o in cmb.Items)
                {
                    System.Windows.Controls.CheckBox chk = o as System.Windows.Controls.CheckBox;
                    if (chk == null || !chk.IsChecked.GetValueOrDefault()) continue;
                    System.Windows.Controls.TextBlock txt = chk.Content as System.Windows.Controls.TextBlock;
                    xLabels.Add(txt != null ? txt.Text : TorleRix.Util.Converte.CString(chk.Tag));
                }
                cmb.Text = xLabels.Count == 0 ? "Nenhum selecionado" : string.Join(" / ", xLabels);
            }
            catch { cmb.Text = "Nenhum selecionado"; }
        }
        /// <summary>
        /// Runs the SQL stored in the configuration row on a new connection that is closed in
        /// finally. Blank SQL, a failed open or any exception returns null, and callers then leave
        /// the combo empty.
        /// </summary>
        private System.Data.DataTable Registro_ConsultaQueryDrop(string xSql)
        {
            if (string.IsNullOrWhiteSpace(xSql)) return null;
            TorleRix.Util.Conexao xCon = new TorleRix.Util.Conexao();
            try
            {
                xCon.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
                xCon.AbreConexao();
                if (xCon.RetNumero == 1) return null;
                return xCon.MDataTable(xSql);
            }
            catch { return null; }
            finally { xCon.FecharConexao(); }
        }
        /// <summary>
        /// Método responsável por criar uma nova grid
        /// </summary>
        private System.Windows.Controls.Grid ConfiguraNovaGrid(int xColuna)
        {
            // Two Auto rows (label, then input) and one star column weighted by the first
            // setting's width; later settings add their own columns.
            System.Windows.Controls.Grid xGridAtual = new System.Windows.Controls.Grid();

            RowDefinition xRowDefTitulo = new RowDefinition();
            xRowDefTitulo.Height = GridLength.Auto;
            RowDefinition xRowDefDados = new RowDefinition();
            xRowDefDados.Height = GridLength.Auto;

            ColumnDefinition xColDef = new ColumnDefinition();
            xColDef.Width = new GridLength(xColuna, GridUnitType.Star);

            xGridAtual.RowDefinitions.Add(xRowDefTitulo);
            xGridAtual.RowDefinitions.Add(xRowDefDados);
            xGridAtual.ColumnDefinitions.Add(xColDef);

            return xGridAtual;
        }

        /// <summary>
        /// Método responsável por fechar a tela
        /// </summary>
        private void FecharTela()
        {
            // Raises OnFechou only when the host has subscribed; closing the screen is left to
            // that handler.
            OnFechou?.Invoke();
        }

        /// <summary>
        /// Evento chamado quando a tela tenta ser fechada
        /// </summary>
        public event Fechar OnFechou;
        public delegate void Fechar();
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que busca os itens conforme entra texto no txtFiltro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFiltro_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke; each run sets visibility again from the full filter text.
            Registro_Filtrar();
        }
        #endregion
    }
}
