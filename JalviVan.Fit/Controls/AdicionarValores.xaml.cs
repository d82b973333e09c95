/*
 * Implements a keyboard-driven WPF panel for entering one cash-session value movement of the kind
 * set in TpLancamento. The panel has a payment-method list, an optional responsible-user list with
 * a note field, and a value field. Registro_PreencherTela must run first: it reads the
 * extra-information setting, resets the fields (including TxtValor.Tag, which key handling reads)
 * and lays out the grid for the movement type. The host forwards keys to ManipulaTeclaForm, where
 * LinhaRegistro is the active line and the control's Tag marks an open list. Accepting runs
 * Registro_Inserir_Valor, which checks permissions and balance, saves, may print and raises
 * OnValorInserido.
 */
using TorleRix;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Code;
using JalviVan.Dispositivos.Impressor.NF;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for AdicionarValores.xaml
    /// </summary>
    public partial class AdicionarValores : UserControl
    {
        /// <summary>
        /// Raised with the payment id and the amount whenever Registro_Inserir_Valor gets past all
        /// its early returns. That is after a successful save, even one whose printing failed, or,
        /// when InserirBD is false, without any database work.
        /// </summary>
        public delegate void ValorInserido(int xIdPag, decimal xValor);
        public event ValorInserido OnValorInserido = null;

        #region Properties...
        /// <summary>
        /// Movement type. It drives the layout chosen in Registro_PreencherTela, the permission
        /// codes checked on insert, the negative-balance check and the print call, so it must be
        /// set before the screen is filled.
        /// </summary>
        private Configuracoes.TpLanc tplanc;
        public Configuracoes.TpLanc TpLancamento
        {
            get { return tplanc; }
            set { tplanc = value; }
        }
        /// <summary>
        /// Login id passed in through WithAutorization. Registro_Inserir_Valor takes it as the
        /// authorizing user when AberturaGavetaAntesMovValores is 1, then sets it back to 0.
        /// </summary>
        public int IdLogin
        {
            get { return Converte.CInt(idlogin); }
            set { idlogin = Converte.CInt(value); }
        }
        /// <summary>
        /// Selected responsible user. Zero means the responsible list is open for choosing; any
        /// other value collapses the list to that single user and shows the value controls.
        /// </summary>
        public int IdResponsavelSelecionado
        {
            get { return Converte.CInt(idrespsel); }
            set { idrespsel = Converte.CInt(value); }
        }
        public string ResponsavelSelecionado
        {
            get { return Converte.CString(respsel); }
            set { respsel = Converte.CString(value); }
        }
        /// <summary>
        /// Selected payment method id. Zero opens the full payment list; a positive id shows only
        /// that method and enables value entry.
        /// </summary>
        public int IdPagamentoSelecionado
        {
            get { return Converte.CInt(idpagsel); }
            set { idpagsel = Converte.CInt(value); }
        }
        /// <summary>
        /// Result of the last payment-method query. Arrow keys only scroll the payment list when
        /// this table exists and has rows.
        /// </summary>
        public DataTable TbFormaPagamento { get; set; } = null;
        public DataTable TbUsuarios
        {
            get { return tbusuarios; }
            set { tbusuarios = value; }
        }
        /// <summary>
        /// When false, accepting skips permission checks, saving, printing and sync; it only clears
        /// the fields and raises OnValorInserido.
        /// </summary>
        public bool InserirBD
        {
            get { return Converte.CBool(inserirbd); }
            set { inserirbd = Converte.CBool(value); }
        }

        /// <summary>
        /// Active input line: 0 payment, 1 responsible, 2 note (or the value when there is no note
        /// line), 3 value.
        /// </summary>
        private int linha_reg = 0;
        public int LinhaRegistro
        {
            get { return linha_reg; }
            set
            {
                // The line number wraps around: below 0 becomes 3, above 3 becomes 0. Without the
                // note and responsible lines, anything above 2 also becomes 0.
                if (value < 0) value = 3;
                else if (value > 3 || (value > 2 && !IsInfAdic())) value = 0;

                // Without those lines only 0 and 2 are used, so Up and Down toggle between them.
                // Down from 0 gives 1, which is pushed on to 2. Up from 2 gives 1, which falls
                // back to 0. Up from 0 gives -1, which wraps to 3 and then becomes 2 in the last
                // branch.
                if (!IsInfAdic() && value == 1 && linha_reg < value)
                {
                    value = 2;
                }
                else if (!IsInfAdic() && value == 1 && linha_reg > value)
                {
                    value = 0;
                }
                else if (!IsInfAdic() && value == 2 && linha_reg < value && linha_reg != 0)
                {
                    value = 0;
                }
                else if (!IsInfAdic() && value == 3 && linha_reg < value && linha_reg != 2)
                {
                    value = 2;
                }

                Grid.SetRow(BrdSel, value * 2);

                linha_reg = value;
            }
        }

        /// <summary>
        /// Reduces to infadic || Despesa || Receita. The note and responsible lines are therefore
        /// always shown for Despesa and Receita, and for other types only when setting 913 enables
        /// them.
        /// </summary>
        private bool IsInfAdic()
        {
            return !(!infadic && TpLancamento != Configuracoes.TpLanc.Despesa) || TpLancamento == Configuracoes.TpLanc.Receita;
        }
        /// <summary>
        /// Covers Abertura and Fechamento only. FechamentoSangria is laid out like them in
        /// Registro_PreencherTela, but it is not matched here.
        /// </summary>
        private bool IsAbertura_Fechamento()
        {
            return TpLancamento == Configuracoes.TpLanc.Abertura || TpLancamento == Configuracoes.TpLanc.Fechamento;
        }
        #endregion
        /// <summary>
        /// Hooks the four scroll-arrow images to the theme handler and applies theme colours. No
        /// data is loaded until Registro_PreencherTela is called.
        /// </summary>
        public AdicionarValores()
        {
            InitializeComponent();

            // Efeitos no Scroll
            ImgUp.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            ImgDown.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            ImgUpResp.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            ImgDownResp.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;

            // Inicializando cores
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        #region REGISTRO...
        /// <summary>
        /// Backing field for InserirBD; it stays false unless the host sets the property.
        /// </summary>
        private bool inserirbd;
        /// <summary>
        /// Loaded from setting 913 in Registro_PreencherTela. Until then IsInfAdic depends only on
        /// the movement type.
        /// </summary>
        private bool infadic = false;

        private int idpagsel = 0;
        private int idrespsel = 0;
        private string respsel;
        private int idlogin = 0;
        /// <summary>
        /// Result of the user query. It stays null unless the responsible line is used, because
        /// only that path loads users.
        /// </summary>
        private DataTable tbusuarios = null;

        /// <summary>
        /// Resets and lays out the whole panel for the current TpLancamento. Any exception is
        /// swallowed, leaving the panel as far as it got.
        /// </summary>
        public void Registro_PreencherTela()
        {
            try
            {
                #region INFORMAÇÕES ADICIONAIS...
                // Setting 913 is read under Id_Master 999. Extra information is enabled only when
                // the lookup succeeds (RetNumero 0) and its value converts to 1.
                Loja_Configuracao tbConfig = new Loja_Configuracao() { Id_Master = 999, StringConexao = Configuracoes.StringConexao };
                tbConfig.Registro_LocalizarCod(913);
                infadic = tbConfig.RetNumero == 0 && Converte.CInt(tbConfig.VConfig) == 1;
                #endregion

                // TxtValor.Tag holds the digits typed so far and TxtValor.Text holds the formatted
                // amount. Both start at zero or empty, and ManipulaTeclaForm calls ToString() on
                // the Tag, so the Tag must not stay null.
                TxtValor.Text = Configuracoes.RetornaValor(decimal.Zero);
                TxtValor.Tag = string.Empty;

                TxtInfAdic.Text = string.Empty;

                // Starts with the default payment method and the logged-in user as responsible, so
                // both lists open collapsed on those entries.
                IdPagamentoSelecionado = Configuracoes.Id_Pagamento;
                IdResponsavelSelecionado = Configuracoes.Id_Master;
                ResponsavelSelecionado = Configuracoes.Login_Master;

                // Filled before the switch so that infadic is already loaded when this runs. The
                // LinhaRegistro value it sets is overwritten below.
                Registro_Preencher_FormaPags();

                BrdSel.Visibility = Visibility.Visible;

                switch (TpLancamento)
                {
                    case Configuracoes.TpLanc.Abertura:
                    case Configuracoes.TpLanc.Fechamento:
                    case Configuracoes.TpLanc.FechamentoSangria:
                        // Opening and closing have no responsible, note, hint or selection border.
                        // The responsible row definition is removed so the grid shrinks to 180.
                        GridControles.RowDefinitions.Remove(LinResp);
                        BtnTrocar.Visibility = Visibility.Collapsed;

                        TxtResponsavel.Visibility = Visibility.Collapsed;
                        ScrollResp.Visibility = Visibility.Collapsed;
                        GridScrollResp.Visibility = Visibility.Collapsed;
                        BtnTrocarResp.Visibility = Visibility.Collapsed;
                        LblInfAdic.Visibility = Visibility.Collapsed;
                        TxtInfAdic.Visibility = Visibility.Collapsed;
                        BrdSel.Visibility = Visibility.Collapsed;
                        LblDica.Visibility = Visibility.Collapsed;

                        // The cursor goes straight to the value line: 3 when the note line exists,
                        // 2 otherwise.
                        LinhaRegistro = IsInfAdic() ? 3 : 2;
                        GridControles.MinHeight = 180;
                        break;
                    default:
                        if (IsInfAdic())
                        {
                            LinhaRegistro = 3;

                            if (!GridControles.RowDefinitions.Contains(LinResp))
                            {
                                GridControles.RowDefinitions.Insert(3, LinResp);

                                LinhaRegistro = 0;

                                Grid.SetRow(LblValor, 6);
                                Grid.SetRow(TxtValor, 7);
                                Grid.SetRow(BtnAceitar, 7);
                            }

                            GridControles.MinHeight = 365;

                            TxtResponsavel.Visibility = Visibility.Visible;
                            ScrollResp.Visibility = Visibility.Visible;
                            GridScrollResp.Visibility = Visibility.Visible;
                            BtnTrocarResp.Visibility = Visibility.Visible;
                            LblInfAdic.Visibility = Visibility.Visible;
                            TxtInfAdic.Visibility = Visibility.Visible;

                            // Only this branch loads the user list.
                            Registro_Preencher_Responsaveis();
                        }
                        else
                        {
                            LinhaRegistro = 2;

                            // Without the note line, the value label, field and accept button move
                            // up to rows 4 and 5, right under the payment list.
                            GridControles.RowDefinitions.Remove(LinResp);

                            TxtResponsavel.Visibility = Visibility.Collapsed;
                            ScrollResp.Visibility = Visibility.Collapsed;
                            GridScrollResp.Visibility = Visibility.Collapsed;
                            BtnTrocarResp.Visibility = Visibility.Collapsed;
                            LblInfAdic.Visibility = Visibility.Collapsed;
                            TxtInfAdic.Visibility = Visibility.Collapsed;

                            Grid.SetRow(LblValor, 4);
                            Grid.SetRow(TxtValor, 5);
                            Grid.SetRow(BtnAceitar, 5);

                            GridControles.MinHeight = 225;
                        }

                        LblDica.Visibility = Visibility.Visible;
                        break;
                }

                Registro_Teclado();

                // Leaves list-navigation mode that the list fills switched on, so the next keys
                // act on LinhaRegistro.
                Tag = null;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Rebuilds the payment list from the database. With IdPagamentoSelecionado at zero it
        /// lists every allowed method for choosing and hides the value controls. With a positive id
        /// it shows only that method and reveals value entry. Any exception shows the empty-list
        /// placeholder.
        /// </summary>
        public void Registro_Preencher_FormaPags()
        {
            try
            {
                #region FORMAS DE PAGAMENTO...
                Configuracoes.MostrarCarregando("Localizando Formas de Pagamento", "Aguarde enquanto Localizamos as Formas de Pagamento Disponíveis");

                Pagamento_Dados tb = new Pagamento_Dados() { Id_Master = Configuracoes.Id_Master, StringConexao = Configuracoes.StringConexao };
                string sWhere = string.Empty;

                if (IsAbertura_Fechamento())
                {
                    IdPagamentoSelecionado = Configuracoes.Id_Pagamento;
                    // Opening and closing are limited to the configured default method, which is
                    // also forced as the selection.
                    sWhere += " AND pag_idPag  = " + Configuracoes.Id_Pagamento.ToString();
                }
                else
                {
                    if (!Configuracoes.PermMovimentacaoIntegrada) //Se lojas for integradas pode permitir movimentação do caixa, se não, apenas dinheiro.
                        sWhere += " AND pag_tpTransacao = 0 ";
                }

                TbFormaPagamento = tb.Registro_Consulta(sWhere);
                // The shared filter works on the table in place before the row count is checked.
                Configuracoes.FiltrarFormasPagamento(TbFormaPagamento);

                // A null table, an empty table or an error flag from the query shows the
                // placeholder instead of a list.
                if (TbFormaPagamento == null || TbFormaPagamento.Rows.Count == 0 || tb.RetNumero == 1)
                {
                    Registro_LimparGrid_FormaPags(true);
                }
                else
                {
                    Registro_LimparGrid_FormaPags(false);

                    // Marks the payment list as the one under keyboard navigation. Callers that
                    // finish a selection set Tag back to null.
                    Tag = GridScrollFPag;

                    // Removes the highlight from the previously selected button before its list is
                    // cleared.
                    if (GridScrollFPag.Tag != null)
                    {
                        Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPag.Tag);
                    }
                    GridScrollFPag.Tag = null;
                    Button xBtnAtual = null;

                    int i = -1;
                    int rowatual = -1;
                    foreach (DataRow Linha in TbFormaPagamento.Rows)
                    {
                        bool add = true;

                        // With a selection, every other row is skipped, so the list collapses to a
                        // single button.
                        if (IdPagamentoSelecionado > 0)
                        {
                            if (Converte.CInt(Linha["pag_idPag"]) != IdPagamentoSelecionado)
                            {
                                add = false;
                            }
                        }

                        if (add)
                        {
                            #region ADD BUTTONS GRID
                            i++;
                            RowDefinition row = new RowDefinition();
                            GridScrollFPag.RowDefinitions.Add(row);
                            Button btn = new Button();
                            // Each added row gets one 50-pixel button carrying the row's id and
                            // description, placed on a newly appended grid row in query order.
                            btn = RetornaGridReg_FormaPag(Converte.CInt(Linha["pag_idPag"]), Converte.CString(Linha["pag_descPag"]), 50);
                            GridScrollFPag.Children.Add(btn);
                            Grid.SetRow(btn, GridScrollFPag.RowDefinitions.Count - 1);
                            Grid.SetColumn(btn, 0);
                            #endregion

                            // Highlights the selected method, or the default method when nothing
                            // is selected. For example, with selection 0 and default 1, the button
                            // for id 1 is highlighted.
                            if (Converte.CInt(Linha["pag_idPag"]) == (IdPagamentoSelecionado == 0 ? Configuracoes.Id_Pagamento : IdPagamentoSelecionado))
                            {
                                xBtnAtual = (Button)GridScrollFPag.Children[GridScrollFPag.Children.Count - 1];
                                rowatual = i;
                            }
                        }
                    }

                    // Falls back to the first button. If a positive selected id matches no row,
                    // the grid has no children, this index throws, and the catch shows the
                    // placeholder.
                    if (xBtnAtual == null)
                    {
                        xBtnAtual = (Button)GridScrollFPag.Children[0];
                    }

                    #region EFEITO NA SELECAO
                    if (GridScrollFPag.Children.Count > 0)
                    {
                        // The focus effect runs through a one-shot 1 ms timer that stops itself on
                        // its first tick. This defers the effect to a later dispatcher pass
                        // instead of running it while the buttons are being added.
                        DispatcherTimer PaginaCarregada = new DispatcherTimer();
                        PaginaCarregada.Tick += delegate {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFPag, GridScrollFPag, xBtnAtual, true, this);
                            ((DispatcherTimer)PaginaCarregada).Stop();
                        };
                        // The selection is stored right away, before the timer fires. Enter,
                        // insertion and the display therefore read the new button at once.
                        GridScrollFPag.Tag = xBtnAtual;
                        PaginaCarregada.Interval = new TimeSpan(0, 0, 0, 0, 1);
                        PaginaCarregada.Start();
                    }
                    #endregion

                    // Collapsed mode shows value entry. The change button, responsible line and
                    // hint appear only for movements other than Abertura and Fechamento.
                    if (IdPagamentoSelecionado > 0)
                    {
                        TxtDescricao.Text = "Tipo de valor a ser Movimentado";

                        TxtValor.Visibility = Visibility.Visible;
                        LblValor.Visibility = Visibility.Visible;
                        BtnAceitar.Visibility = Visibility.Visible;

                        if (!IsAbertura_Fechamento())
                        {
                            BtnTrocar.Visibility = Visibility.Visible;

                            if (IsInfAdic())
                            {
                                LinhaRegistro = 3;
                                TxtResponsavel.Visibility = Visibility.Visible;
                                ScrollResp.Visibility = Visibility.Visible;
                                BtnTrocarResp.Visibility = Visibility.Visible;
                                TxtInfAdic.Visibility = Visibility.Visible;
                                LblInfAdic.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                LinhaRegistro = 2;
                            }

                            LblDica.Visibility = Visibility.Visible;
                        }

                        // The collapsed list takes one row.
                        Grid.SetRowSpan(ScrollFPag, 1);
                    }
                    else
                    {
                        TxtDescricao.Text = "Tipo de valor a ser Movimentado";

                        TxtValor.Visibility = Visibility.Collapsed;
                        BtnAceitar.Visibility = Visibility.Collapsed;
                        BtnTrocar.Visibility = Visibility.Collapsed;

                        LblDica.Visibility = Visibility.Collapsed;

                        LblValor.Visibility = Visibility.Collapsed;
                        TxtResponsavel.Visibility = Visibility.Collapsed;
                        ScrollResp.Visibility = Visibility.Collapsed;
                        BtnTrocarResp.Visibility = Visibility.Collapsed;
                        LblInfAdic.Visibility = Visibility.Collapsed;
                        TxtInfAdic.Visibility = Visibility.Collapsed;

                        // The open list spans three rows, taking the space of the hidden value
                        // controls.
                        Grid.SetRowSpan(ScrollFPag, 3);
                    }
                }

                // OcultarCarregando runs again in finally, so the loading screen is hidden on
                // every path, including the catch.
                Configuracoes.OcultarCarregando();
                #endregion
            }
            catch
            {
                Registro_LimparGrid_FormaPags(true);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// Rebuilds the responsible list using the same collapsed/open rules as the payment list.
        /// It lists active registrations whose login holds option 5302 with value '1', reading only
        /// the login id and name.
        /// </summary>
        public void Registro_Preencher_Responsaveis()
        {
            try
            {
                #region USUÁRIOS...
                Configuracoes.MostrarCarregando("Localizando Usuários", "Aguarde enquanto Localizamos os Usuários do Sistema");

                Cadastro_Login tb = new Cadastro_Login() { Id_Master = Configuracoes.Id_Master, StringConexao = Configuracoes.StringConexao };
                TbUsuarios = tb.Registro_Consulta_Completa("[tbCadastroDados].cad_indStatus = 0 " +
                    " AND Exists ( SELECT 1 FROM tbCadastroLoginPermissoes WHERE [tbCadastroLoginPermissoes].cad_idLogin = [tbCadastroLogins].cad_idLogin" +
                    " AND [tbCadastroLoginPermissoes].cad_codOpcao = 5302 AND [tbCadastroLoginPermissoes].cad_vPermissao = '1')",
                    string.Empty, 0,
                    "[tbCadastroLogins].cad_idLogin,[tbCadastroLogins].cad_login");

                // A null or empty result, or an error flag, shows the 'Nenhum Localizado'
                // placeholder.
                if (TbUsuarios == null || TbUsuarios.Rows.Count == 0 || tb.RetNumero == 1)
                {
                    Registro_LimparGrid_Usuarios(true);
                }
                else
                {
                    Registro_LimparGrid_Usuarios(false);

                    // Marks the responsible list as the one under navigation.
                    Tag = GridScrollResp;
                    if (GridScrollResp.Tag != null)
                    {
                        Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollResp.Tag);
                    }
                    GridScrollResp.Tag = null;
                    Button xBtnAtual = null;

                    int i = -1;
                    int rowatual = -1;
                    foreach (DataRow Linha in TbUsuarios.Rows)
                    {
                        bool add = true;

                        // With a chosen user, every other login is skipped, so the list shows just
                        // that user.
                        if (IdResponsavelSelecionado > 0)
                        {
                            if (Converte.ToInt(Linha["cad_idLogin"]) != IdResponsavelSelecionado)
                            {
                                add = false;
                            }
                        }

                        if (add)
                        {
                            #region ADD BUTTONS GRID
                            i++;
                            RowDefinition row = new RowDefinition();
                            GridScrollResp.RowDefinitions.Add(row);
                            Button btn = new Button();
                            btn = RetornaGridReg_Resp(Converte.ToInt(Linha["cad_idLogin"]),
                                Converte.ParseString(Linha["cad_login"]), 50);
                            GridScrollResp.Children.Add(btn);
                            Grid.SetRow(btn, GridScrollResp.RowDefinitions.Count - 1);
                            #endregion

                            // Highlights the chosen user, or the logged-in user when nothing is
                            // chosen. If neither appears, the first button is used.
                            if (Converte.ToInt(Linha["cad_idLogin"]) == (IdResponsavelSelecionado == 0 ? Configuracoes.Id_Master : IdResponsavelSelecionado))
                            {
                                xBtnAtual = (Button)GridScrollResp.Children[GridScrollResp.Children.Count - 1];
                                rowatual = i;
                            }
                        }
                    }

                    if (xBtnAtual == null)
                    {
                        xBtnAtual = (Button)GridScrollResp.Children[0];
                    }

                    #region EFEITO NA SELECAO
                    if (GridScrollResp.Children.Count > 0)
                    {
                        DispatcherTimer PaginaCarregada = new DispatcherTimer();
                        // The chosen button is stored before the deferred focus effect runs, as in
                        // the payment list.
                        GridScrollResp.Tag = xBtnAtual;
                        PaginaCarregada.Tick += delegate {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollResp, GridScrollResp, xBtnAtual, true, this);
                            ((DispatcherTimer)PaginaCarregada).Stop();
                        };
                        PaginaCarregada.Interval = new TimeSpan(0, 0, 0, 0, 1);
                        PaginaCarregada.Start();
                    }
                    #endregion

                    TxtResponsavel.Visibility = Visibility.Visible;

                    // With a user chosen, the responsible label and list go to rows 2 and 3 under
                    // the payment list. While choosing, they move to rows 0 and 1 and span three
                    // rows over the hidden payment list and value controls.
                    if (IdResponsavelSelecionado > 0)
                    {
                        TxtDescricao.Visibility = Visibility.Visible;

                        TxtValor.Visibility = Visibility.Visible;
                        LblValor.Visibility = Visibility.Visible;
                        BtnAceitar.Visibility = Visibility.Visible;

                        if (!IsAbertura_Fechamento())
                        {
                            BtnTrocar.Visibility = Visibility.Visible;
                            ScrollFPag.Visibility = Visibility.Visible;
                            BtnTrocarResp.Visibility = Visibility.Visible;
                            BtnTrocar.Visibility = Visibility.Visible;
                            TxtInfAdic.Visibility = Visibility.Visible;
                            LblInfAdic.Visibility = Visibility.Visible;
                        }

                        LblDica.Visibility = Visibility.Visible;

                        Grid.SetRow(TxtResponsavel, 2);
                        Grid.SetRow(ScrollResp, 3);
                        Grid.SetRowSpan(ScrollResp, 1);
                    }
                    else
                    {
                        TxtDescricao.Visibility = Visibility.Collapsed;
                        TxtValor.Visibility = Visibility.Collapsed;
                        BtnAceitar.Visibility = Visibility.Collapsed;
                        BtnTrocarResp.Visibility = Visibility.Collapsed;
                        LblDica.Visibility = Visibility.Collapsed;

                        LblValor.Visibility = Visibility.Collapsed;
                        ScrollFPag.Visibility = Visibility.Collapsed;
                        BtnTrocar.Visibility = Visibility.Collapsed;
                        LblInfAdic.Visibility = Visibility.Collapsed;
                        TxtInfAdic.Visibility = Visibility.Collapsed;

                        Grid.SetRow(TxtResponsavel, 0);
                        Grid.SetRow(ScrollResp, 1);
                        Grid.SetRowSpan(ScrollResp, 3);
                    }
                }

                Configuracoes.OcultarCarregando();
                #endregion
            }
            catch
            {
                // This method has no finally block, so the loading screen is also hidden here on
                // failure.
                Registro_LimparGrid_Usuarios(true);
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// Stores the id of a user validated elsewhere. Registro_Inserir_Valor reads it on the
        /// first permission pass when the drawer opens before value entry, then resets it to 0.
        /// </summary>
        public void WithAutorization(int xIdLogin)
        {
            IdLogin = xIdLogin;
        }

        /// <summary>
        /// Empties the payment list's rows and buttons. With xSemRegistro true it clears the
        /// selection and adds a single non-focusable 'Nenhuma Localizada' button with no Click
        /// handler. With false it leaves the grid empty for the caller to fill. Exceptions are
        /// rethrown to the caller's catch.
        /// </summary>
        private void Registro_LimparGrid_FormaPags(bool xSemRegistro)
        {
            #region GRID REGISTROS...

            try
            {

                GridScrollFPag.Children.Clear();
                GridScrollFPag.RowDefinitions.Clear();

                if (xSemRegistro)
                {
                    GridScrollFPag.Tag = null;
                    RowDefinition Linha1 = new RowDefinition();
                    GridScrollFPag.RowDefinitions.Add(Linha1);
                    Button BrdMsg = new Button();
                    BrdMsg.Name = "BrdSemProd";
                    BrdMsg.Background = (Brush)FindResource("Primaria_Background");
                    BrdMsg.Focusable = false;
                    BrdMsg.Margin = new Thickness(0);
                    BrdMsg.Padding = new Thickness(0);
                    BrdMsg.Tag = GridScrollFPag;
                    BrdMsg.Template = (ControlTemplate)FindResource("BotaoPadrao");
                    BrdMsg.OverridesDefaultStyle = true;
                    BrdMsg.Height = 48;
                    BrdMsg.VerticalContentAlignment = VerticalAlignment.Center;
                    BrdMsg.HorizontalContentAlignment = HorizontalAlignment.Center;
                    BrdMsg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                    BrdMsg.BorderThickness = new Thickness(3);
                    BrdMsg.Cursor = Cursors.Hand;
                    TextBlock LblMSG1 = new TextBlock();
                    LblMSG1.Foreground = (Brush)FindResource("Primaria_DestaqueForeColor");
                    LblMSG1.FontSize = 20;
                    LblMSG1.VerticalAlignment = VerticalAlignment.Center;
                    LblMSG1.Text = "Nenhuma Localizada";
                    LblMSG1.TextAlignment = TextAlignment.Center;
                    LblMSG1.HorizontalAlignment = HorizontalAlignment.Center;
                    BrdMsg.Content = LblMSG1;
                    GridScrollFPag.Children.Add(BrdMsg);
                    Grid.SetRow(BrdMsg, GridScrollFPag.RowDefinitions.Count - 1);
                    Grid.SetColumn(BrdMsg, 0);
                }
            }
            catch
            {
                throw;
            }

            #endregion
        }
        /// <summary>
        /// Does the same for the responsible list, using the 'Nenhum Localizado' text.
        /// </summary>
        private void Registro_LimparGrid_Usuarios(bool xSemRegistro)
        {
            #region GRID REGISTROS...

            try
            {

                GridScrollResp.Children.Clear();
                GridScrollResp.RowDefinitions.Clear();

                if (xSemRegistro)
                {
                    GridScrollResp.Tag = null;
                    RowDefinition Linha1 = new RowDefinition();
                    GridScrollResp.RowDefinitions.Add(Linha1);
                    Button BrdMsg = new Button();
                    BrdMsg.Name = "BrdSemProd";
                    BrdMsg.Background = (Brush)FindResource("Primaria_Background");
                    BrdMsg.Focusable = false;
                    BrdMsg.Margin = new Thickness(0);
                    BrdMsg.Padding = new Thickness(0);
                    BrdMsg.Tag = GridScrollFPag;
                    BrdMsg.Template = (ControlTemplate)FindResource("BotaoPadrao");
                    BrdMsg.OverridesDefaultStyle = true;
                    BrdMsg.Height = 48;
                    BrdMsg.VerticalContentAlignment = VerticalAlignment.Center;
                    BrdMsg.HorizontalContentAlignment = HorizontalAlignment.Center;
                    BrdMsg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                    BrdMsg.BorderThickness = new Thickness(3);
                    BrdMsg.Cursor = Cursors.Hand;
                    TextBlock LblMSG1 = new TextBlock();
                    LblMSG1.Foreground = (Brush)FindResource("Primaria_DestaqueForeColor");
                    LblMSG1.FontSize = 20;
                    LblMSG1.VerticalAlignment = VerticalAlignment.Center;
                    LblMSG1.Text = "Nenhum Localizado";
                    LblMSG1.TextAlignment = TextAlignment.Center;
                    LblMSG1.HorizontalAlignment = HorizontalAlignment.Center;
                    BrdMsg.Content = LblMSG1;
                    GridScrollResp.Children.Add(BrdMsg);
                    Grid.SetRow(BrdMsg, GridScrollResp.RowDefinitions.Count - 1);
                    Grid.SetColumn(BrdMsg, 0);
                }
            }
            catch
            {
                throw;
            }

            #endregion
        }
        /// <summary>
        /// Builds one clickable payment entry. Its content Grid holds a collapsed TextBlock with
        /// the id at index 0 and the bold description at index 1. Selection, insertion and display
        /// code read these two children by index, so their order must not change.
        /// </summary>
        private Button RetornaGridReg_FormaPag(int xIdPagamento, string xDescricao, int xHeight)
        {
            #region CRIA ITEM DA GRID DE CONTROLES NUMERICOS...
            try
            {
                Button BrdDados = new Button();
                // The minus sign is stripped because a WPF element name cannot contain '-'. For
                // example, id -5 gives 'BrdFPag5'.
                BrdDados.Name = "BrdFPag" + (xIdPagamento.ToString()).Replace("-", "");
                BrdDados.Click += new RoutedEventHandler(btnGridFPag_Click);
                BrdDados.Focusable = false;
                BrdDados.Background = (Brush)FindResource("Primaria_Background");
                BrdDados.Margin = new Thickness(0);
                BrdDados.Padding = new Thickness(0);
                // The Tag points back at the list the button belongs to.
                BrdDados.Tag = GridScrollFPag;
                BrdDados.Template = (ControlTemplate)FindResource("BotaoPadrao");
                BrdDados.OverridesDefaultStyle = true;
                BrdDados.Height = xHeight;
                BrdDados.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                BrdDados.BorderThickness = new Thickness(2);
                BrdDados.ToolTip = "Clique para Selecionar esta Forma de Pagamento";
                BrdDados.Cursor = Cursors.Hand;
                BrdDados.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                BrdDados.VerticalContentAlignment = VerticalAlignment.Stretch;
                BrdDados.VerticalAlignment = VerticalAlignment.Top;

                Grid LayoutGrid = new Grid() { Margin = new Thickness(-1) };
                RowDefinition lLayoutGridLinha1 = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
                LayoutGrid.RowDefinitions.Add(lLayoutGridLinha1);
                ColumnDefinition lLayoutGridColuna1 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                LayoutGrid.ColumnDefinitions.Add(lLayoutGridColuna1);

                var txtOculto = new TextBlock() { Text = xIdPagamento.ToString(), Visibility = Visibility.Collapsed };
                LayoutGrid.Children.Add(txtOculto);

                var txtDesc = new TextBlock()
                {
                    Text = xDescricao.ToString(),
                    FontSize = 23,
                    FontWeight = FontWeights.Bold,
                    Margin = new Thickness(10, 0, 0, 0),
                    Foreground = (Brush)FindResource("Primaria_DestaqueForeColor"),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    TextAlignment = TextAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Center
                };
                LayoutGrid.Children.Add(txtDesc);

                Grid.SetRow(txtOculto, 0);
                Grid.SetRow(txtDesc, 0);
                Grid.SetColumn(txtDesc, 0);
                Grid.SetColumn(txtOculto, 0);

                BrdDados.Content = LayoutGrid;
                return BrdDados;
            }
            catch
            {
                // On failure it returns a plain Button with no content.
                return new Button();
            }
            #endregion
        }
        /// <summary>
        /// Builds a responsible-list entry the same way. The hidden TextBlock carries the login id,
        /// and clicks go to btnGridResp_Click.
        /// </summary>
        private Button RetornaGridReg_Resp(int xIdUsuario, string xDescricao, int xHeight)
        {
            #region CRIA ITEM DA GRID DE CONTROLES NUMERICOS...
            try
            {
                Button BrdDados = new Button();
                BrdDados.Name = "BrdResp" + (xIdUsuario.ToString()).Replace("-", "");
                BrdDados.Click += new RoutedEventHandler(btnGridResp_Click);
                BrdDados.Focusable = false;
                BrdDados.Background = (Brush)FindResource("Primaria_Background");
                BrdDados.Margin = new Thickness(0);
                BrdDados.Padding = new Thickness(0);
                BrdDados.Tag = GridScrollFPag;
                BrdDados.Template = (ControlTemplate)FindResource("BotaoPadrao");
                BrdDados.OverridesDefaultStyle = true;
                BrdDados.Height = xHeight;
                BrdDados.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                BrdDados.BorderThickness = new Thickness(2);
                BrdDados.ToolTip = "Clique para Selecionar este Usuário";
                BrdDados.Cursor = Cursors.Hand;
                BrdDados.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                BrdDados.VerticalContentAlignment = VerticalAlignment.Stretch;
                BrdDados.VerticalAlignment = VerticalAlignment.Top;

                Grid LayoutGrid = new Grid() { Margin = new Thickness(-1) };
                RowDefinition lLayoutGridLinha1 = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
                LayoutGrid.RowDefinitions.Add(lLayoutGridLinha1);
                ColumnDefinition lLayoutGridColuna1 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                LayoutGrid.ColumnDefinitions.Add(lLayoutGridColuna1);

                var txtOculto = new TextBlock() { Text = xIdUsuario.ToString(), Visibility = Visibility.Collapsed };
                LayoutGrid.Children.Add(txtOculto);

                var txtDesc = new TextBlock()
                {
                    Text = xDescricao.ToString(),
                    FontSize = 23,
                    FontWeight = FontWeights.Bold,
                    Margin = new Thickness(10, 0, 0, 0),
                    Foreground = (Brush)FindResource("Primaria_DestaqueForeColor"),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    TextAlignment = TextAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Center
                };
                LayoutGrid.Children.Add(txtDesc);

                Grid.SetRow(txtOculto, 0);
                Grid.SetRow(txtDesc, 0);
                Grid.SetColumn(txtDesc, 0);
                Grid.SetColumn(txtOculto, 0);

                BrdDados.Content = LayoutGrid;
                return BrdDados;
            }
            catch
            {
                return new Button();
            }
            #endregion
        }

        /// <summary>
        /// Validates and records the typed amount. The printers' transaction flag is set first and
        /// cleared in finally. The finally block also hides the loading screen and writes the
        /// closing log line on every path, including the early returns.
        /// </summary>
        private void Registro_Inserir_Valor()
        {
            clDispositivos.Registro_AlterarTransacaoImpressoras(true);
            try
            {
                // Parses the amount from the displayed text after removing the currency symbol.
                // For example, Moeda followed by ' 12,50' leaves ' 12,50' for CDecimal.
                decimal valor = Converte.CDecimal(TxtValor.Text.Replace(Configuracoes.Moeda, ""));

                #region VALIDAÇÃO...
                // Rejects zero or negative amounts, except for Abertura and Fechamento, which may
                // record zero.
                if (valor <= decimal.Zero && !IsAbertura_Fechamento())
                {
                    Configuracoes.MostrarMensagem("Inserir Movimentação",
                    "O Valor do Movimento deve ser maior que " + Configuracoes.RetornaValor(decimal.Zero),
                    Mensagem.TpMensagem.Alerta);

                    return;
                }
                #endregion

                string tpLanca = TpLancamento.ToString();
                // The id and description come from the highlighted payment button's two
                // TextBlocks, not from IdPagamentoSelecionado.
                int idpag = Converte.ToInt(((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[0]).Text);
                string desc = ((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[1]).Text;

                if (InserirBD)
                {
                    #region INSERIR BD...
                    Pagamento_Dados tbPag = new Pagamento_Dados()
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdPag = idpag
                    };
                    // Loads the payment method; its TpMod later decides whether the drawer opens
                    // and its IdPag feeds the balance check.
                    tbPag.Registro_LocalizarID();

                    // vIdMaster starts as the logged-in user and ends as whoever passed the
                    // checks. It becomes the record's Id_Master and the login printed on the
                    // receipt.
                    int vIdMaster = Configuracoes.Id_Master;
                    if (!IsAbertura_Fechamento())
                    {
                        #region PERMISSÕES...
                        // comsenha makes the next prompt ask for a login after a denial. limSup
                        // asks for a user whose limit covers the amount. The loop repeats until a
                        // limit check passes with limSup false, or returns when any prompt is
                        // cancelled (null result).
                        bool comsenha = false;
                        bool limSup = false;

                        //Apenas se a abertura de gaveta NÃO for antes de inserir movimentação será feito validação digital nesta tela.
                        while (true)
                        {
                            //Se a abertura de gaveta for antes de inserir valores então no momento NÃO foi feito validação aqui.
                            //Isso ocorre pq na validação que pediu para abrir a gaveta o usuário logado virou o usuário de operação.
                            //Precisamos manter os dois aqui e retomar o operador caso de erro na abertura nesta tela.
                            if (Configuracoes.AberturaGavetaAntesMovValores == 1 && vIdMaster == Configuracoes.Id_Master)
                            {
                                // On the first pass, the user validated before the drawer opened
                                // (IdLogin) replaces the logged-in user as vIdMaster.
                                vIdMaster = IdLogin;

                                //Zeramos aqui o IdLogin pq não passou na abertura de gaveta do método abaixo chamado "ValidarPermissao". Terá problema no próximo método de validação.
                                WithAutorization(0);
                            }

                            // The movement permission itself is checked here only when the drawer
                            // is not opened before value entry.
                            if (Configuracoes.AberturaGavetaAntesMovValores == 0)
                            {
                                //Se for receita ou suprimento é necessário validar com permissão específica.
                                if (TpLancamento == Configuracoes.TpLanc.Receita || TpLancamento == Configuracoes.TpLanc.Suprimento)
                                {
                                    // Receita and Suprimento check permission 540132. A result
                                    // that does not convert to true restarts the loop with
                                    // comsenha set.
                                    vIdMaster = Configuracoes.ValidarPermissao(540132, comsenha, Configuracoes.Login_Master, vIdMaster, "Confirme seu Login para Inserir um Movimento", out string validado);

                                    //Se o usuário cancelou a validação não deve continuar a execução.
                                    if (validado == null)
                                    {
                                        return;
                                    }

                                    if (!Converte.CBool(Converte.CInt(validado)))
                                    {
                                        comsenha = true;
                                        limSup = false;
                                        continue;
                                    }
                                }
                                else if (TpLancamento == Configuracoes.TpLanc.Despesa || TpLancamento == Configuracoes.TpLanc.Sangria)
                                {
                                    // Despesa and Sangria check permission 530103, with the same
                                    // cancel and retry rules.
                                    vIdMaster = Configuracoes.ValidarPermissao(530103, comsenha, Configuracoes.Login_Master,
                                    vIdMaster, "Confirme seu Login para Inserir um Movimento", out string validado);

                                    //Se o usuário cancelou a validação não deve continuar a execução.
                                    if (validado == null)
                                    {
                                        return;
                                    }

                                    if (!Converte.CBool(Converte.CInt(validado)))
                                    {
                                        comsenha = true;
                                        limSup = false;
                                        continue;
                                    }
                                }
                            }

                            // Permission 530112 returns the user's value limit as text. Example: a
                            // limit of 100 and an amount of 150 sets limSup and loops. If a
                            // supervisor with a limit of 500 then validates, both flags reset and
                            // one more pass, with the supervisor as vIdMaster, breaks out.
                            vIdMaster = Configuracoes.ValidarPermissao(530112, limSup, Configuracoes.Login_Master,
                            vIdMaster, "Valor de Movimento superior à Permissão", out string val);

                            //Se o usuário cancelou a validação não deve continuar a execução.
                            if (val == null)
                            {
                                return;
                            }

                            if (Converte.ToDecimal(val) < valor)
                            {
                                limSup = true;
                            }
                            else
                            {
                                if (!limSup) break;

                                comsenha = false;
                                limSup = false;
                            }
                        }
                        #endregion
                    }

                    Configuracoes.MostrarCarregando("Inserindo " + tpLanca.ToString(), "Estamos inserindo a Movimentação vinculada a Sessão Atual");

                    // Uses the thermal printer when one is set, otherwise the ECF printer.
                    clDispositivos.Impressora imp = (clDispositivos.ImpressoraTermica ?? clDispositivos.ImpressoraECF);

                    // Id_Master here is the user who passed the checks; the logged-in operator is
                    // stored separately in IdOperador.
                    Movimentacao_Sessao_Valor tbVal = new Movimentacao_Sessao_Valor()
                    {
                        Id_Master = vIdMaster,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao
                    };

                    #region VALIDAÇÃO DE NEGATIVAÇÃO DE VALORES NO CAIXA
                    bool ehSangriaOuDespesa = TpLancamento == Configuracoes.TpLanc.Sangria || TpLancamento == Configuracoes.TpLanc.Despesa;

                    if (ehSangriaOuDespesa)
                    {

                        // For Sangria and Despesa, reads the current user's permission 540137 and
                        // checks whether this amount would take the session balance of this
                        // payment method below zero.
                        Configuracoes.ValidarPermissao(540137, false, Configuracoes.Login_Master, 0, string.Empty, out string strretorno);
                        bool valorNegativo = tbVal.Registro_VerificaValorNegativoCaixa(Configuracoes.Id_Sessao, tbPag.IdPag, valor);
                        // && binds tighter than ||. A null permission result therefore asks for a
                        // supervisor even when the balance would stay positive, while a result of
                        // '1' does so only when the balance would go negative.
                        if (strretorno == null || strretorno == "1" && valorNegativo)
                        {
                            // Prompts for a supervisor with permission 540137. A null or '1'
                            // result blocks the movement with a message. Any other result makes
                            // the returned user the record's Id_Master.
                            int usupermneg = Configuracoes.ValidarPermissao(540137, true,
                                Configuracoes.Login_Master, 0,
                                $"Solicite um Supervisor para permitir o valor negativo em caixa ao realizar essa {this.TpLancamento}.", out string retorno);
                            if (retorno == null || retorno == "1")
                            {
                                Configuracoes.MostrarMensagem($"Inserir {this.TpLancamento}", "Operação não permitida. O valor informado fará com que o saldo,\nda forma de pagamento selecionada, fique negativo.",
                            Mensagem.TpMensagem.Alerta);
                                return;
                            }
                            else
                            {
                                tbVal.Id_Master = usupermneg;

                            }
                        }

                    }

                    #endregion
                    Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Tipo: {this.TpLancamento} R${valor} IdPag: {idpag} - Operador: {Configuracoes.Id_Master} - Responsável: {IdResponsavelSelecionado} - Sessão: {Configuracoes.Id_Sessao}");
                    Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Inserindo {TpLancamento} na Base...");
                    tbVal.IdValor = null;
                    tbVal.IdSessao = Configuracoes.Id_Sessao;
                    // IdOperador keeps the logged-in operator, while Id_Master may be the
                    // authorizer or the supervisor. IdResponsavel and Observacao come from the
                    // optional lines and are stored even when those lines are hidden.
                    tbVal.IdOperador = Configuracoes.Id_Master;
                    tbVal.IdResponsavel = IdResponsavelSelecionado;
                    tbVal.Observacao = TxtInfAdic.Text;
                    tbVal.VLanc = valor;
                    tbVal.IdPag = idpag;
                    tbVal.TpLancamento = (int)TpLancamento;

                    tbVal.Registro_Salvar();

                    // A failed save shows the returned text and returns before the fields are
                    // cleared, so the user can retry with the same entries.
                    if (tbVal.RetNumero == 1)
                    {
                        Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | {tbVal.RetTexto}.");

                        Configuracoes.MostrarMensagem("Inserir Movimentação", tbVal.RetTexto, Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    else
                    {
                        Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | {TpLancamento} Inserido Com Sucesso.");

                        // Because || short-circuits, the print question is asked only when the
                        // printer is not in 'Automático' mode.
                        if (imp.TipoImpressao == "Automático" ||
                        Configuracoes.MostrarMensagem("Imprimir", "Deseja realizar a impressão da movimentação?",
                            Mensagem.TpMensagem.Pergunta) == "Sim")
                        {
                            Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Iniciando Impressão ({TpLancamento}).");

                            // The receipt shows the authorizing user's login, or the selected
                            // responsible name when that lookup fails.
                            string login = string.Empty;
                            Cadastro_Login tbLogin = new Cadastro_Login { Id_Master = vIdMaster, StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Master };
                            tbLogin.IdLogin = vIdMaster;
                            tbLogin.Registro_LocalizarID();
                            if (tbLogin.RetNumero == 0)
                                login = tbLogin.Login;
                            else
                                login = ResponsavelSelecionado;

                            // The sequence number is the session's count for this movement type,
                            // counted as TpNroSequencialMovValores configures, plus one.
                            int seq = tbVal.Registro_RetCountBD(Configuracoes.Id_Sessao, (int)TpLancamento, Configuracoes.TpNroSequencialMovValores) + 1;

                            // The return fields are reset so an earlier print error is not read as
                            // this one's.
                            imp.Impressor.RetNumero = 0;
                            imp.Impressor.RetTexto = "";

                            // Layout model 1 prints the small layout; any other value prints the
                            // large one.
                            clImpressorNaoFiscal.TpVersaoLayout layout = Configuracoes.TpModeloImpressaoValores == 1 ? clImpressorNaoFiscal.TpVersaoLayout.Pequeno : clImpressorNaoFiscal.TpVersaoLayout.Grande;
                            // Only these four movement types print. For the others nothing is
                            // sent, RetNumero stays 0, and the success branch runs.
                            switch (TpLancamento)
                            {
                                case Configuracoes.TpLanc.Sangria:
                                    imp.Impressor.Sangria(layout, seq, valor, desc, Converte.ParseString(Configuracoes.Id_Sessao),
                                        Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), login, this.TxtInfAdic.Text, Configuracoes.ViasImpressaoValores);
                                    break;
                                case Configuracoes.TpLanc.Suprimento:
                                    imp.Impressor.Suprimento(layout, seq, valor, desc, Converte.ParseString(Configuracoes.Id_Sessao),
                                        Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), login, this.TxtInfAdic.Text, Configuracoes.ViasImpressaoValores);
                                    break;
                                case Configuracoes.TpLanc.Despesa:
                                    imp.Impressor.Despesa(layout, seq, valor, desc, Converte.ParseString(Configuracoes.Id_Sessao),
                                        Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), login, this.TxtInfAdic.Text, Configuracoes.ViasImpressaoValores);
                                    break;
                                case Configuracoes.TpLanc.Receita:
                                    imp.Impressor.Receita(layout, seq, valor, desc, Converte.ParseString(Configuracoes.Id_Sessao),
                                        Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), login, this.TxtInfAdic.Text, Configuracoes.ViasImpressaoValores);
                                    break;
                            }

                            if (imp.Impressor.RetNumero == 1)
                            {
                                Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | {imp.Impressor.RetTexto} ({TpLancamento}).");
                                Configuracoes.MostrarMensagem("Inserir Movimentação", imp.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
                                // A print failure does not undo the saved record. The fields are
                                // cleared, sync is scheduled and OnValorInserido is raised.
                            }
                            else
                            {
                                Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Impressão Realizada Com Sucesso! ({TpLancamento}).");
                                // The drawer opens only after a successful print, and only for a
                                // method whose TpMod is 1.
                                if (tbPag.TpMod == 1) //Dinheiro
                                {
                                    imp.Impressor.AbreGaveta();
                                }
                            }

                            
                        }
                        // Sync is scheduled after every successful save, whether it was printed or
                        // not.
                        clSincronizacao.AgendarEnvioServidor(false, false, true, false, false);
                    }
                    #endregion
                }

                // Reached after a successful save or when InserirBD is false. The amount and note
                // are cleared, but the chosen payment and responsible stay.
                TxtValor.Text = Configuracoes.RetornaValor(decimal.Zero);
                TxtValor.Tag = string.Empty;

                TxtInfAdic.Text = string.Empty;

                Configuracoes.OcultarCarregando();

                // Raised last, after the loading screen is hidden, with the id read from the
                // highlighted button.
                OnValorInserido?.Invoke(idpag, valor);
            }
            catch(Exception ex)
            {
                // Errors are only logged. No message is shown, and the fields keep their contents.
                Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Exception: {ex.Message} ({TpLancamento}).");
                Configuracoes.OcultarCarregando();
            }
            finally
            {
                clDispositivos.Registro_AlterarTransacaoImpressoras(false);
                Configuracoes.OcultarCarregando();
                Log.SalvarLogDia("-MovimentacoesValores", $" Registro_Inserir_Valor | Fim da Operação de Inserção. ({TpLancamento}).");

            }
        }
        /// <summary>
        /// Commits a payment choice made by click or Enter. It moves the highlight, stores the
        /// button and reads its hidden id. It then refills the list, which now collapses to that
        /// method and shows value entry. Tag is cleared last to leave list navigation.
        /// </summary>
        private void Registro_SelecionarFormaPag(Button xSelecao)
        {
            if (GridScrollFPag.Tag != null)
            {
                Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPag.Tag);
            }
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFPag, GridScrollFPag, xSelecao, true, this);

            GridScrollFPag.Tag = xSelecao;
            int xIdSelecao = Converte.CInt(((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[0]).Text);

            IdPagamentoSelecionado = xIdSelecao;

            Registro_Preencher_FormaPags();

            Registro_Teclado();
            Tag = null;
        }
        /// <summary>
        /// Commits a responsible choice the same way, also storing the name from the second
        /// TextBlock.
        /// </summary>
        private void Registro_SelecionarResponsavel(Button xSelecao)
        {
            if (GridScrollResp.Tag != null)
            {
                Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollResp.Tag);
            }
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollResp, GridScrollResp, xSelecao, true, this);

            GridScrollResp.Tag = xSelecao;
            // The name is read from the description TextBlock at index 1.
            int xIdSelecao = Converte.CInt(((TextBlock)((Grid)((Button)GridScrollResp.Tag).Content).Children[0]).Text);
            string xSelecaoStr = Converte.CString(((TextBlock)((Grid)((Button)GridScrollResp.Tag).Content).Children[1]).Text);

            IdResponsavelSelecionado = xIdSelecao;
            ResponsavelSelecionado = xSelecaoStr;

            Registro_Preencher_Responsaveis();

            Registro_Teclado();
            Tag = null;
        }

        /// <summary>
        /// Handles each key forwarded by the host and refreshes the display at the end, except when
        /// Enter accepts the entry and returns early. The control's Tag decides whether arrows and
        /// Enter act on an open list or on LinhaRegistro.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                #region ESCAPE...
                #region SE NÃO TIVER RESPONSAVEL OU FORMA DE PAGAMENTO SELECIONADO RECARREGA A TELA COMO PRIMEIRA VEZ...
                // Escape undoes one step, and the first match wins. If no payment is chosen or
                // that list is open, it returns to the default method. Otherwise typed digits are
                // cleared. Otherwise, if no responsible is chosen or that list is open, it returns
                // to the logged-in user. Otherwise the current line is reset.
                if (IdPagamentoSelecionado == 0 || Tag == GridScrollFPag)
                {
                    IdPagamentoSelecionado = Configuracoes.Id_Pagamento;
                    Registro_Preencher_FormaPags();

                    xEvTecla.Handled = true;
                }
                else if (IdPagamentoSelecionado > 0 && !string.IsNullOrEmpty(TxtValor.Tag.ToString()))
                {
                    TxtValor.Text = Configuracoes.RetornaValor(decimal.Zero);
                    TxtValor.Tag = string.Empty;


                    xEvTecla.Handled = true;
                }
                else if (IdResponsavelSelecionado == 0 || Tag == GridScrollResp)
                {
                    // Restores the logged-in user and refills the responsible list collapsed on
                    // that user.
                    IdResponsavelSelecionado = Configuracoes.Id_Master;
                    ResponsavelSelecionado = Configuracoes.Login_Master;

                    Registro_Preencher_Responsaveis();

                    xEvTecla.Handled = true;
                }
                else
                {
                    // Each line resets only its own field, and the key is marked handled only when
                    // something changed.
                    switch (LinhaRegistro)
                    {
                        case 0:
                            if (IdPagamentoSelecionado != Configuracoes.Id_Pagamento)
                            {
                                IdPagamentoSelecionado = Configuracoes.Id_Pagamento;
                                Registro_Preencher_FormaPags();
                                xEvTecla.Handled = true;
                            }
                            break;
                        case 1:
                            if (IdResponsavelSelecionado != Configuracoes.Id_Master)
                            {
                                IdResponsavelSelecionado = Configuracoes.Id_Master;
                                ResponsavelSelecionado = Configuracoes.Login_Master;
                                Registro_Preencher_Responsaveis();
                                xEvTecla.Handled = true;
                            }
                            break;
                        case 2:
                            if (TxtInfAdic.Text != string.Empty)
                            {
                                TxtInfAdic.Text = string.Empty;
                                xEvTecla.Handled = true;
                            }
                            break;
                        case 3:
                            if (TxtValor.Tag.ToString() != string.Empty)
                            {
                                TxtValor.Text = Configuracoes.RetornaValor(decimal.Zero);
                                TxtValor.Tag = string.Empty;
                                xEvTecla.Handled = true;
                            }
                            break;
                    }
                }
                #endregion
                // Escape always leaves list navigation, whichever branch ran.
                Tag = null;
                #endregion
            }
            else if (xEvTecla.Key == Key.Return)
            {
                #region ENTER...
                // Enter while a list is open selects the highlighted button stored in that list's
                // Tag.
                if (Tag == GridScrollFPag)
                {
                    Registro_SelecionarFormaPag((Button)GridScrollFPag.Tag);
                    xEvTecla.Handled = true;
                }
                else if (Tag == GridScrollResp)
                {
                    Registro_SelecionarResponsavel((Button)GridScrollResp.Tag);
                    xEvTecla.Handled = true;
                }
                else if (IsAbertura_Fechamento())
                {
                    // Abertura and Fechamento accept directly once a method is selected. Without
                    // one, Enter does nothing here.
                    if (IdPagamentoSelecionado > 0)
                    {
                        // The accept handler ignores its arguments, so nulls are passed. The early
                        // return skips the display refresh.
                        BtnAceitar_Click(null, null);

                        xEvTecla.Handled = true;

                        return;
                    }
                }
                else
                {
                    switch (LinhaRegistro)
                    {
                        case 0:
                            IdPagamentoSelecionado = 0;
                            Registro_Preencher_FormaPags();

                            xEvTecla.Handled = true;
                            break;
                        case 1:
                            IdResponsavelSelecionado = 0;
                            ResponsavelSelecionado = string.Empty;

                            Registro_Preencher_Responsaveis();

                            xEvTecla.Handled = true;
                            break;
                        case 2:
                            if (IdPagamentoSelecionado > 0)
                            {
                                BtnAceitar_Click(null, null);

                                xEvTecla.Handled = true;

                                return;
                            }
                            break;
                        case 3:
                            if (IdPagamentoSelecionado > 0)
                            {
                                BtnAceitar_Click(null, null);

                                xEvTecla.Handled = true;

                                return;
                            }
                            break;
                    }
                }
                #endregion
            }
            else if (xEvTecla.Key == Key.F2 && !IsAbertura_Fechamento())
            {
                // F2 opens the payment list from any line, except during opening or closing.
                IdPagamentoSelecionado = 0;
                LinhaRegistro = 0;
                Registro_Preencher_FormaPags();

                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F3 && !IsAbertura_Fechamento() && infadic)
            {
                // F3 checks the setting flag rather than IsInfAdic. Despesa and Receita therefore
                // show the responsible line without the setting but do not respond to F3.
                IdResponsavelSelecionado = 0;
                LinhaRegistro = 1;
                ResponsavelSelecionado = string.Empty;

                Registro_Preencher_Responsaveis();

                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Up && !IsAbertura_Fechamento())
            {
                // Quando rolar a barra de navegação com a tecla UP para a tabela...
                if (Tag == GridScrollFPag)
                {
                    // Arrows scroll the open list only when its table has rows. Otherwise the key
                    // is left unhandled and nothing moves.
                    if (TbFormaPagamento != null)
                    {
                        if (TbFormaPagamento.Rows.Count > 0)
                        {
                            Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFPag, GridScrollFPag, xEvTecla.Key, this);
                            xEvTecla.Handled = true;
                        }
                    }
                }
                else if (Tag == GridScrollResp && IsInfAdic())
                {
                    if (TbUsuarios != null)
                    {
                        if (TbUsuarios.Rows.Count > 0)
                        {
                            Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollResp, GridScrollResp, xEvTecla.Key, this);
                            xEvTecla.Handled = true;
                        }
                    }
                }
                else
                {
                    // With no list open, Up goes to the previous line. The LinhaRegistro setter
                    // handles wrapping and skips unused lines.
                    LinhaRegistro -= 1;
                    xEvTecla.Handled = true;
                }
            }
            else if ((xEvTecla.Key == Key.Tab || xEvTecla.Key == Key.Down) && !IsAbertura_Fechamento())
            {
                // Quando rolar a barra de navegação com a tecla Tab/Down volta para a tabela...
                if (Tag == GridScrollFPag)
                {
                    if (TbFormaPagamento != null)
                    {
                        if (TbFormaPagamento.Rows.Count > 0)
                        {
                            Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFPag, GridScrollFPag, xEvTecla.Key, this);
                            xEvTecla.Handled = true;
                        }
                    }
                }
                else if (Tag == GridScrollResp && IsInfAdic())
                {
                    if (TbUsuarios != null)
                    {
                        if (TbUsuarios.Rows.Count > 0)
                        {
                            Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollResp, GridScrollResp, xEvTecla.Key, this);
                            xEvTecla.Handled = true;
                        }
                    }
                }
                else
                {
                    // Tab and Down go to the next line the same way.
                    LinhaRegistro += 1;
                    xEvTecla.Handled = true;
                }
            }
            else
            {
                if (LinhaRegistro == 2 && IsInfAdic())
                {
                    #region INFO ADICIONAL...
                    TxtInfAdic.Text = Configuracoes.RetornaStringControle(TxtInfAdic.Text, xEvTecla);
                    xEvTecla.Handled = true;
                    #endregion
                }
                else if (LinhaRegistro == 2 || LinhaRegistro == 3)
                {
                    #region VALOR...
                    // The amount is kept as raw digits in TxtValor.Tag, and the helper is called
                    // with its numeric flag. A result of '000' is treated as empty.
                    string valor = TxtValor.Tag.ToString();
                    valor = Configuracoes.RetornaStringControle(valor, xEvTecla, true);
                    
                    if (valor == "000")
                    {
                        valor = string.Empty;
                    }

                    TxtValor.Tag = valor;
                    string tb = TxtValor.Tag.ToString();

                    // A comma goes before the last two digits once there are more than two. For
                    // example, '1250' becomes '12,50' and shows as Moeda + ' 12,50'. One or two
                    // digits, such as '5', are shown without a comma.
                    if (valor.Length > 2)
                    {
                        tb = tb.Substring(0, tb.Length - 2) + "," + tb.Substring(tb.Length - 2);
                    }

                    if (tb == string.Empty)
                    {
                        TxtValor.Text = Configuracoes.RetornaValor(decimal.Zero);
                    }
                    else
                    {
                        TxtValor.Text = Configuracoes.Moeda + " " + tb;
                    }

                    xEvTecla.Handled = true;
                    #endregion
                }
                else
                {
                    xEvTecla.Handled = true;
                }
                
            }

            Registro_Teclado();
        }
        /// <summary>
        /// Writes the current state to the external display. Each assignment overrides the one
        /// before, so the result is the label for TpLancamento; FechamentoSangria shows as
        /// 'FECHAMENTO', and any other type gets an empty label.
        /// </summary>
        private void Registro_Teclado()
        {
            string msgTipoOp = TpLancamento == Configuracoes.TpLanc.Abertura ? "ABERTURA" : "";
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.Despesa ? "DESPESA" : msgTipoOp;
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.Fechamento ? "FECHAMENTO" : msgTipoOp;
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.FechamentoSangria ? "FECHAMENTO" : msgTipoOp;
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.Receita ? "RECEITA" : msgTipoOp;
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.Sangria ? "SANGRIA" : msgTipoOp;
            msgTipoOp = TpLancamento == Configuracoes.TpLanc.Suprimento ? "SUPRIMENTO" : msgTipoOp;
            if (LinhaRegistro == 2 && IsInfAdic())
            {
                clDispositivos.EscreverDisplay(msgTipoOp + "-OBS: " + TxtInfAdic.Text + "_", 0, Alinhamento.Orientacao.Direita, 995, false);
            }
            else
            {
                clDispositivos.EscreverDisplay("NOVO LANCAMENTO: " + msgTipoOp, 1, Alinhamento.Orientacao.Esquerda, 995, false);
                switch (LinhaRegistro)
                {
                    case 0:
                        if (GridScrollFPag.Tag != null)
                        {
                            string msg = Converte.CString(((TextBlock)((Grid)((Button)GridScrollFPag.Tag).Content).Children[1]).Text);
                            clDispositivos.EscreverDisplay("PAGAMENTO: " + msg + " - F2 (SEL)", 2, Alinhamento.Orientacao.Direita, 995, false);
                        }
                        break;
                    case 1:
                        if (GridScrollResp.Tag != null)
                        {
                            string msg = Converte.CString(((TextBlock)((Grid)((Button)GridScrollResp.Tag).Content).Children[1]).Text);
                            clDispositivos.EscreverDisplay("REPONSAVEL: " + msg + " - F3 (SEL)", 2, Alinhamento.Orientacao.Direita, 995, false);
                        }
                        break;
                    case 2:
                    case 3:
                        clDispositivos.EscreverDisplay("VALOR: " + TxtValor.Text + "_", 2, Alinhamento.Orientacao.Direita, 995, false);
                        break;
                }
            }
        }

        #region PRÓPRIOS...
        /// <summary>
        /// Mouse version of accepting. The same insert runs as for Enter.
        /// </summary>
        private void BtnAceitar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Inserir_Valor();
        }
        /// <summary>
        /// Mouse version of F2. The display is refreshed before the list is refilled, so it still
        /// names the previously highlighted method.
        /// </summary>
        private void BtnTrocar_Click(object sender, RoutedEventArgs e)
        {
            IdPagamentoSelecionado = 0;
            LinhaRegistro = 0;

            Registro_Teclado();
            Registro_Preencher_FormaPags();
        }
        /// <summary>
        /// Builds an Escape key event and passes it to ManipulaTeclaForm, so the cancel button
        /// follows the same undo rules as the key.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            KeyEventArgs ve = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape);
            ve.RoutedEvent = KeyDownEvent;
            ManipulaTeclaForm(ve);
        }
        /// <summary>
        /// Mouse version of F3, but without the setting check that F3 has.
        /// </summary>
        private void BtnTrocarResp_Click(object sender, RoutedEventArgs e)
        {
            IdResponsavelSelecionado = 0;
            ResponsavelSelecionado = string.Empty;
            LinhaRegistro = 1;

            Registro_Teclado();
            Registro_Preencher_Responsaveis();
        }
        /// <summary>
        /// The sender's content Grid has the sender as its parent, so the clicked button itself is
        /// passed on.
        /// </summary>
        private void btnGridFPag_Click(object sender, EventArgs e)
        {
            Registro_SelecionarFormaPag((Button)((Grid)((Button)sender).Content).Parent);
        }
        private void btnGridResp_Click(object sender, EventArgs e)
        {
            Registro_SelecionarResponsavel((Button)((Grid)((Button)sender).Content).Parent);
        }

        /// <summary>
        /// Clicking the note moves the cursor there only when the note line exists.
        /// </summary>
        private void TxtInfAdic_MouseDown(object sender, EventArgs e)
        {
            if (IsInfAdic()) LinhaRegistro = 2;

            Registro_Teclado();
        }
        private void TxtValor_MouseDown(object sender, EventArgs e)
        {
            if (IsInfAdic()) LinhaRegistro = 3;

            Registro_Teclado();
        }
        #endregion
        #endregion
    }
}
