/*
 * Lists and edits the permission options of one login. The host sets IdLogin and Login and calls
 * Show, which fills GridScrollPermissoes from a query on xCadPerm ordered by module and option: a
 * header button opens each module, and each option gets a row button whose right column holds an
 * editor chosen by the option's type. Every editor saves its own value as soon as it changes,
 * through Registro_Salvar, and a failed save reloads the whole grid so the screen shows what is
 * stored. xCarregandoTela, set while Show runs, keeps the fill itself from triggering saves;
 * Escape or Sair raise OnFechou.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_Permissoes.xaml
    /// </summary>
    public partial class cad_Permissoes : UserControl, IKeyDown
    {
        /// <summary>
        /// Single data object shared by the query and every save; its RetNumero and RetTexto are
        /// read right after each call, so they describe only the latest one.
        /// </summary>
        private Cadastro_LoginPermissoes xCadPerm;
        /// <summary>
        /// Text an editor held when it got focus; only one editor is focused at a time, so this one
        /// field serves all of them.
        /// </summary>
        private string xValorAuxiliar = "";

        public delegate void Fechar();
        public event Fechar OnFechou;

        #region [ FUNÇÕES ]

        /// <summary>
        /// Backed by idlogin; it must be set before Show, because both the query filter and every
        /// save use it.
        /// </summary>
        public int IdLogin { 
            get
            {
                return this.idlogin;
            }
            set
            {
                this.idlogin = value;
            } 
        }

        /// <summary>
        /// Used only for the user label in Show.
        /// </summary>
        public string Login { get; set; }

        #region [ SALVAR ]

        /// <summary>
        /// Writes a single option for the current login. A RetNumero of 1 or an exception both show
        /// a message and rebuild the grid, which throws away the edited value on screen and puts
        /// back the stored one.
        /// </summary>
        private void Registro_Salvar(int xCodOpcao, string vPermissao)
        {
            try
            {
                xCadPerm.IdLogin = this.IdLogin;
                xCadPerm.CodOpcao = xCodOpcao;
                xCadPerm.VPermissao = vPermissao;

                xCadPerm.Registro_Salvar();

                if (xCadPerm.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Salvar Permissão", "Não foi possível gravar a permissão. Detalhe: " + xCadPerm.RetTexto, Mensagem.TpMensagem.Alerta);
                    this.Registro_Preencher();
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Salvar Permissão", "Ocorreu um erro ao gravar a permissão. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                this.Registro_Preencher();
            }
        }
        #endregion

        #region [ PREENCHER ]

        private void Registro_Preencher()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Permissões", "Estamos Procurando as Permissões do Usuário Selecionado");
                // Filters to the current login and orders by module, then option; the module order
                // keeps each module's rows together under one header.
                DataTable xTbPermissoes = xCadPerm.Registro_Consulta("AND cad_idLogin = " + this.IdLogin.ToString(), "ace_descModulo, ace_descOpcao", 0);

                // An error flag, a null table or no rows all end with the single placeholder row;
                // the return still passes through finally, so the loading overlay is hidden.
                if (xCadPerm.RetNumero == 1 || xTbPermissoes == null || xTbPermissoes.Rows.Count == 0)
                {
                    this.Registro_LimparGrid(true);

                    return;
                }

                this.Registro_LimparGrid(false);

                #region [ LIMPA O FOCO ]

                // A button left in Tag from a previous fill is passed to
                // Configuracoes.Grid_PDV.RetiraFocusRegistro, and Tag is then cleared, since the
                // rows it belonged to were just removed.
                if (this.GridScrollPermissoes.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)this.GridScrollPermissoes.Tag);
                }

                this.GridScrollPermissoes.Tag = null;

                #endregion

                // xCont drives the stripe and restarts at each module. Example with rows A1, A2,
                // B1: A1 adds row 0, header A goes there, row 1 is added and A1 lands in it with
                // xCont 0 (alternate colour); A2 goes to row 2 with xCont 1 (plain); B1 adds row 3
                // for header B, resets xCont and lands in row 4 as alternate.
                int xCont = 0;
                string xDescModuloAtual = "";

                Button xBtnPermissao;

                foreach (DataRow dr in xTbPermissoes.Rows)
                {
                    xCont++;

                    // Each data row adds one grid row, and a new module adds a second, so the
                    // header and the option each get their own row, always the last one added.
                    this.GridScrollPermissoes.RowDefinitions.Add(new RowDefinition());

                    if (xDescModuloAtual != Converte.CString(dr["ace_descModulo"]))
                    {
                        xDescModuloAtual = Converte.CString(dr["ace_descModulo"]);

                        xBtnPermissao = this.RetornaBtnCabecalho(xDescModuloAtual);
                        this.GridScrollPermissoes.Children.Add(xBtnPermissao);
                        Grid.SetRow(xBtnPermissao, this.GridScrollPermissoes.RowDefinitions.Count - 1);

                        xCont = 0;
                        this.GridScrollPermissoes.RowDefinitions.Add(new RowDefinition());
                    }

                    xBtnPermissao = this.RetornaBtnPermissao(Converte.CInt(dr["cad_codOpcao"]),
                        Converte.CString(dr["ace_descOpcao"]),
                        Converte.CString(dr["ace_infOpcao"]),
                        Converte.CInt(dr["ace_tpOpcao"]),
                        Converte.CDecimal(dr["ace_vMax"], 2),
                        Converte.CString(dr["cad_vPermissao"]),
                        (xCont % 2) == 0);

                    this.GridScrollPermissoes.Children.Add(xBtnPermissao);
                    Grid.SetRow(xBtnPermissao, this.GridScrollPermissoes.RowDefinitions.Count - 1);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Busca de Permissões", "Ocorreu um erro na busca de permissões. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Removes all buttons and grid rows. With xSemRegistro true it also clears Tag and adds
        /// one non-focusable placeholder button in a single row; with false the grid is left empty
        /// for the caller to fill.
        /// </summary>
        private void Registro_LimparGrid(bool xSemRegistro)
        {
            this.GridScrollPermissoes.Children.Clear();
            this.GridScrollPermissoes.RowDefinitions.Clear();

            #region [ QUANDO NÃO EXISTIR PERMISSÕES PARA PREENCHER O DATAGRIDVIEW ]

            if (xSemRegistro)
            {
                this.GridScrollPermissoes.Tag = null;

                RowDefinition xRow = new RowDefinition();

                this.GridScrollPermissoes.RowDefinitions.Add(xRow);

                Button xBtn = new Button();
                xBtn.Name = "BrdSemProd";
                xBtn.Background = (Brush)this.FindResource("Terciaria_Background");
                xBtn.Focusable = false;
                xBtn.Margin = new Thickness(0, 0, 2, 0);
                xBtn.Padding = new Thickness(20);
                xBtn.Tag = this.GridScrollPermissoes;
                xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtn.OverridesDefaultStyle = true;
                xBtn.VerticalContentAlignment = VerticalAlignment.Center;
                xBtn.HorizontalContentAlignment = HorizontalAlignment.Center;
                xBtn.Cursor = Cursors.Hand;

                TextBlock xTxtBox = new TextBlock();
                xTxtBox.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
                xTxtBox.FontSize = 24;
                xTxtBox.Inlines.Add(new Run("Nenhum Produto foi Encontrado"));

                xTxtBox.TextAlignment = TextAlignment.Center;
                xTxtBox.HorizontalAlignment = HorizontalAlignment.Center;
                xTxtBox.VerticalAlignment = VerticalAlignment.Center;
                xBtn.Content = xTxtBox;

                this.GridScrollPermissoes.Children.Add(xBtn);

                Grid.SetRow(xBtn, this.GridScrollPermissoes.RowDefinitions.Count - 1);
                Grid.SetColumn(xBtn, 0);
            }

            #endregion
        }

        #endregion

        #region [ SHOW ]

        /// <summary>
        /// True while Show fills the grid, and every editor handler returns early while it is set.
        /// It starts true, so handlers do nothing before the first Show finishes.
        /// </summary>
        private bool xCarregandoTela = true;

        /// <summary>
        /// Registro_Preencher runs synchronously, so the flag covers every event raised while the
        /// editors are built and filled. A reload started from Registro_Salvar runs with the flag
        /// already false.
        /// </summary>
        public void Show()
        {
            this.xCarregandoTela = true;

            this.lblUsuario.Text = "Usuário: " + this.Login;

            this.Registro_Preencher();
            
            this.xCarregandoTela = false;
        }

        #endregion

        #region [ BOTOES ]

        /// <summary>
        /// Builds one option row: a 2x2 inner grid whose star-sized left column holds the
        /// description (row 0, bottom aligned) and the info text (row 1, top aligned), and whose
        /// fixed 200 px right column holds the editor spanning both rows. xAlternada picks the
        /// Grid_LinhaAlternada or Grid_Linha background.
        /// </summary>
        private Button RetornaBtnPermissao(int xCodOpcao, string xDescOpcao, string xInfOpcao, int xTpOpcao, decimal vMax, string vPermissao, bool xAlternada)
        {
            Button xBtn = new Button();
            xBtn.Name = "BrdPerm" + xCodOpcao.ToString();
            xBtn.Focusable = false;
            xBtn.Background = (Brush)this.FindResource((xAlternada ? "Grid_LinhaAlternada" : "Grid_Linha"));
            xBtn.Margin = new Thickness(0, 0, 4, 4);
            xBtn.Padding = new Thickness(0, 0, 0, 0);
            xBtn.Tag = this.GridScrollPermissoes;
            xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            xBtn.OverridesDefaultStyle = true;
            xBtn.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtn.BorderThickness = new Thickness(0);
            xBtn.Cursor = null;
            xBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            xBtn.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid xGrd = new Grid();
            xGrd.Margin = new Thickness(-1);
            xGrd.ShowGridLines = false;

            RowDefinition xRow = new RowDefinition(); xRow.Height = new GridLength(1, GridUnitType.Star); xGrd.RowDefinitions.Add(xRow);
            xRow = new RowDefinition(); xRow.Height = new GridLength(1, GridUnitType.Star); xGrd.RowDefinitions.Add(xRow);

            ColumnDefinition xCol = new ColumnDefinition(); xCol.Width = new GridLength(1, GridUnitType.Star); xGrd.ColumnDefinitions.Add(xCol);
            xCol = new ColumnDefinition(); xCol.Width = new GridLength(200); xGrd.ColumnDefinitions.Add(xCol);

            TextBlock xLblCodOpcao = new TextBlock();
            xLblCodOpcao.Text = xCodOpcao.ToString();
            xLblCodOpcao.Visibility = Visibility.Collapsed;
            xGrd.Children.Add(xLblCodOpcao);

            TextBlock xLblDescOpcao = new TextBlock();
            xLblDescOpcao.Text = xDescOpcao;
            xLblDescOpcao.FontSize = 19;
            xLblDescOpcao.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 50, 50, 50));
            xLblDescOpcao.Margin = new Thickness(10, 5, 0, 0);
            xLblDescOpcao.TextWrapping = TextWrapping.Wrap;
            xLblDescOpcao.FontWeight = FontWeights.Bold;
            xLblDescOpcao.VerticalAlignment = VerticalAlignment.Bottom;
            xGrd.Children.Add(xLblDescOpcao);
            Grid.SetRow(xLblDescOpcao, 0);
            Grid.SetColumn(xLblDescOpcao, 0);

            TextBlock xLblInfOpcao = new TextBlock();
            xLblInfOpcao.Text = xInfOpcao;
            xLblInfOpcao.FontSize = 12;
            xLblInfOpcao.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 70, 70, 70));
            xLblInfOpcao.Margin = new Thickness(10, 0, 0, 5);
            xLblInfOpcao.TextWrapping = TextWrapping.Wrap;
            xLblInfOpcao.VerticalAlignment = VerticalAlignment.Top;
            xGrd.Children.Add(xLblInfOpcao);
            Grid.SetRow(xLblInfOpcao, 1);
            Grid.SetColumn(xLblInfOpcao, 0);

            // Stays an empty Control when xTpOpcao is not 0 to 4, so such an option gets no
            // editor.
            Control xCtrTipo = new Control();

            CheckBox xCheckPerm;
            MaskTextBox xTxtPerm;
            TextBox xTxtOutPerm;
            MaskTextBox xTxtInt, xTxtData;

            switch (xTpOpcao)
            {
                // Each editor keeps xCodOpcao in its Tag, which the handlers read back to know
                // which option to save. The initial value is assigned before the handlers are
                // attached, so building the row does not raise Checked.
                case 0:
                    xCheckPerm = new CheckBox();
                    xCheckPerm.Tag = xCodOpcao;
                    // The stored text is read as an integer and then as a boolean, the same form
                    // XOpcaoCheck_Checked writes back.
                    xCheckPerm.IsChecked = Converte.CBool(Converte.CInt(vPermissao));
                    xCheckPerm.Template = CheckReferencia.Template;
                    xCheckPerm.Checked += new RoutedEventHandler(this.XOpcaoCheck_Checked);
                    xCheckPerm.Unchecked += new RoutedEventHandler(this.XOpcaoCheck_Checked);
                    xCtrTipo = xCheckPerm;
                    break;
                // Types 1 to 3 differ in editor: 1 takes whole numbers up to 7 characters, 2 free
                // text up to 7, 3 a number with two decimals up to 9 characters; type 4 uses a
                // date mask.
                case 1:
                    xTxtInt = new MaskTextBox();
                    xTxtInt.Tag = xCodOpcao;
                    xTxtInt.Mask = TextBoxMask.Numero;
                    xTxtInt.CasasDecimais = 0;
                    xTxtInt.MaxLength = 7;
                    xTxtInt.Text = vPermissao;
                    xTxtInt.GotFocus += new RoutedEventHandler(this.XOpcaoTxt_GotFocus);
                    xTxtInt.LostFocus += new RoutedEventHandler(this.XOpcaoTxt_LostFocus);
                    xTxtInt.TextAlignment = TextAlignment.Center;
                    xCtrTipo = xTxtInt;
                    break;
                case 2:
                    xTxtOutPerm = new TextBox();
                    xTxtOutPerm.Tag = xCodOpcao;
                    xTxtOutPerm.Text = vPermissao;
                    xTxtOutPerm.MaxLength = 7;
                    xTxtOutPerm.GotFocus += new RoutedEventHandler(this.XOpcaoTxt_GotFocus);
                    xTxtOutPerm.LostFocus += new RoutedEventHandler(this.XOpcaoTxt_LostFocus);
                    xTxtOutPerm.TextAlignment = TextAlignment.Center;
                    xCtrTipo = xTxtOutPerm;
                    break;
                case 3:
                    xTxtInt = new MaskTextBox();
                    xTxtInt.Tag = xCodOpcao;
                    xTxtInt.Mask = TextBoxMask.Numero;
                    // The stored value is parsed and rewritten with two decimals, so a stored 3
                    // shows as 3 with two zero decimals.
                    xTxtInt.Text = Converte.CDecimal(vPermissao, 2).ToString("F2");
                    xTxtInt.CasasDecimais = 2;
                    xTxtInt.MaxLength = 9;
                    xTxtInt.GotFocus += new RoutedEventHandler(this.XOpcaoTxt_GotFocus);
                    xTxtInt.LostFocus += new RoutedEventHandler(this.XOpcaoTxt_LostFocus);
                    xTxtInt.TextAlignment = TextAlignment.Center;
                    xCtrTipo = xTxtInt;
                    break;
                case 4:
                    xTxtData = new MaskTextBox();
                    xTxtData.Tag = xCodOpcao;
                    xTxtData.Mask = TextBoxMask.Data;
                    xTxtData.Text = vPermissao;
                    xTxtData.GotFocus += new RoutedEventHandler(this.XOpcaoTxt_GotFocus);
                    xTxtData.LostFocus += new RoutedEventHandler(this.XOpcaoTxt_LostFocus);
                    xTxtData.TextAlignment = TextAlignment.Center;
                    xCtrTipo = xTxtData;
                    break;
            }

            xCtrTipo.HorizontalAlignment = HorizontalAlignment.Center;
            xCtrTipo.VerticalAlignment = VerticalAlignment.Center;

            // Only TextBox-derived editors get the fixed 150 by 25 size; a checkbox keeps the size
            // of its template.
            if (xCtrTipo is TextBox)
            {
                xCtrTipo.Width = 150;
                xCtrTipo.Height = 25;
            }

            xGrd.Children.Add(xCtrTipo);
            Grid.SetRow(xCtrTipo, 0);
            Grid.SetRowSpan(xCtrTipo, 2);
            Grid.SetColumn(xCtrTipo, 1);

            xBtn.Content = xGrd;

            return xBtn;
        }

        /// <summary>
        /// Saves only when the screen is not loading and the text differs from what GotFocus
        /// captured. Example: the box shows 10 on focus; leaving it with 15 saves 15 for the option
        /// in Tag, and leaving it with 10 saves nothing.
        /// </summary>
        private void XOpcaoTxt_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.xCarregandoTela || this.xValorAuxiliar == (sender as TextBox).Text)
                return;
            
            TextBox vTxt = sender as TextBox;
            
            this.Registro_Salvar(Converte.CInt(vTxt.Tag), vTxt.Text);
        }

        /// <summary>
        /// Records the value that LostFocus compares against; skipped while loading.
        /// </summary>
        private void XOpcaoTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.xCarregandoTela)
                return;

            this.xValorAuxiliar = (sender as TextBox).Text;
        }

        /// <summary>
        /// Handles both Checked and Unchecked, saving the integer form of IsChecked so either state
        /// is written.
        /// </summary>
        private void XOpcaoCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (this.xCarregandoTela)
                return;

            CheckBox vCheck = sender as CheckBox;
            this.Registro_Salvar(Converte.CInt(vCheck.Tag), Converte.CInt(vCheck.IsChecked).ToString());
        }

        /// <summary>
        /// Module header row: not focusable, arrow cursor, a large bold title, and a 20 px top
        /// margin that separates it from the previous module's options.
        /// </summary>
        private Button RetornaBtnCabecalho(string xDescModulo)
        {
            Button xBtn = new Button();
            xBtn.Focusable = false;
            xBtn.Background = (Brush)this.FindResource("Grid_Linha");
            xBtn.Margin = new Thickness(5, 20, 0, 10);
            xBtn.Padding = new Thickness(0, 0, 0, 0);
            xBtn.Tag = this.GridScrollPermissoes;
            xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            xBtn.OverridesDefaultStyle = true;
            xBtn.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtn.BorderThickness = new Thickness(0);
            xBtn.Cursor = Cursors.Arrow;
            xBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            xBtn.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid xGrd = new Grid();
            xGrd.Margin = new Thickness(-1);
            xGrd.ShowGridLines = false;

            TextBlock xLblDescModulo = new TextBlock();
            xLblDescModulo.Text = xDescModulo;
            xLblDescModulo.FontSize = 29;
            xLblDescModulo.FontWeight = FontWeights.Bold;
            xLblDescModulo.Name = "txtDescModulo";
            xLblDescModulo.Foreground = (Brush)this.FindResource("Label_TituloDestaqueForeground");
            xLblDescModulo.Margin = new Thickness(0, 0, 0, 0);
            xGrd.Children.Add(xLblDescModulo);

            xBtn.Content = xGrd;

            return xBtn;
        }

        #endregion

        #endregion

        #region [ EVENTOS ]

        private int idlogin = 0;
        /// <summary>
        /// Configures xCadPerm once with the connection and master/store ids from Configuracoes;
        /// the grid stays empty until Show is called.
        /// </summary>
        public cad_Permissoes()
        {
            InitializeComponent();

            #region [ CONFIGURACAO ]

            this.xCadPerm = new Cadastro_LoginPermissoes();
            this.xCadPerm.StringConexao  = Configuracoes.StringConexao;
            this.xCadPerm.Id_Master      = Configuracoes.Id_Master;
            this.xCadPerm.Id_LojaMaster  = Configuracoes.Id_Loja;

            #endregion
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            this.OnFechou?.Invoke();
        }

        #endregion

        #region [ INTERFACES ]

        /// <summary>
        /// Only Escape is handled, closing through the same path as Sair; other keys are left
        /// unhandled.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.BtnSair_Click(null, null);
                e.Handled = true;
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Isys)
            {
            }
        }
        #endregion        
    }
}
