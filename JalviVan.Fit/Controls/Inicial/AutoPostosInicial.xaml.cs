using TorleRix;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPosto;
using JalviVan.Fit.Code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls.Inicial
{
    public partial class AutoPostosInicial : UserControl
    {

        /// <summary>
        /// Width threshold that switches between the wide and narrow layouts.
        /// Registro_RedimensionarTela also passes it as the column width to Registro_OrganizarGrid
        /// on a full resize, so wide screens get one fuelings column per 500 units of width.
        /// </summary>
        private const Int32 widthMin = 500;
        private const Int32 widthMinItens = 500;
        private string doccadastro;
        /// <summary>
        /// Logical pump number (NumLogico) that filters the fuelings list, with 0 meaning no
        /// filter. btnFiltroBico_Click sets it, and the fetch, the panel title, the tile border and
        /// the initial pump highlight all read it.
        /// </summary>
        private Int32 IdCanalSelecionado;
        /// <summary>
        /// Status code and message filled by the out parameters of every server call in this class,
        /// where a code of 1 means failure. The polling thread and the UI-thread import,
        /// calibration and cancel paths all share these two fields, and each path resets them
        /// before its own call.
        /// </summary>
        private Int32 xRetNumero;
        private String xRetTexto;

        /// <summary>
        /// Pump status codes compared against the Status element of the status reply.
        /// RetornaGridReg_Canal maps each code to a tooltip and a colour. Não_Identificado (9) is
        /// also stored in GridEsquerda.Tag to mean that the layout has not been applied yet.
        /// </summary>
        private enum TpStatus : int
        {
            Liberado = 0,
            Bloqueado = 1,
            Abastecendo = 2,
            Concluído = 3,
            Aguardando = 4,
            Falha = 5,
            Pronta = 6,
            Não_Identificado = 9,
        }

        /// <summary>
        /// Loaded from configuration code 1110 at construction. When true, a selected seller limits
        /// the fuelings to those whose attendant tag equals that seller's Senha.
        /// </summary>
        public bool PesquisaVendedor { get; set; }

        /// <summary>
        /// Sale that imported fuelings go into. Registro_ConfirmarImportacao passes it to the
        /// import and then replaces it with the id the import returns, so later imports continue
        /// the same sale.
        /// </summary>
        public Guid? IdMov { get; set; }
        public Int32 TpMov { get; set; }
        /// <summary>
        /// IdCadastro, DocCadastro, IdTabPreco, IdVendedor and IdTransp are copied into the import
        /// request. IdVendedor is also read on each poll by the attendant filter.
        /// </summary>
        public Int32 IdCadastro { get; set; }
        /// <summary>
        /// The setter stores the raw text, and every read passes it through
        /// Converte.ToAlphaNumericString, so the import receives the converted form.
        /// </summary>
        public String DocCadastro { get { return Converte.ToAlphaNumericString(doccadastro); } set { this.doccadastro = value; } }
        public Int32 IdTabPreco { get; set; }
        public Int32 IdVendedor { get; set; }
        public Int32 IdTransp { get; set; }

        /// <summary>
        /// Logins and configuration are loaded first because the attendant filter and the operator
        /// label on each fueling button depend on them. No server data is fetched here; that
        /// happens only through AtualizarTela.
        /// </summary>
        public AutoPostosInicial()
        {
            InitializeComponent();

            //Carregar Configurações de Tela e Vendedor
            Registro_PreencherLogin();
            Registro_PreenCherConfiguracao();


            //Configurar Aparência
            Configuracoes.Cor_PDV.InicializarCores(this);

            // Focus starts on the fuelings panel. The layout cache is set to 9, which can never
            // equal the 0 or 1 that Registro_RedimensionarTela compares against, so the first
            // resize always applies the styling.
            Registro_ResetarFocoTela(true);
            this.GridEsquerda.Tag = (Int32)TpStatus.Não_Identificado;
        }

        /// <summary>
        /// Reads configuration code 1110 for the current master and turns its VConfig text into the
        /// PesquisaVendedor flag through ToInt and then ToBoolean.
        /// </summary>
        private void Registro_PreenCherConfiguracao()
        {
            Loja_Configuracao cls = new Loja_Configuracao();
            cls.Id_Master = Configuracoes.Id_Master;
            cls.StringConexao = Configuracoes.StringConexao;
            cls.Registro_LocalizarCod(1110);

            this.PesquisaVendedor = cls.VConfig.ToInt().ToBoolean();
        }

        /// <summary>
        /// Login list loaded once at construction and not reloaded by this class. The filter uses
        /// it to turn a seller id into a Senha, and each fueling button uses it to turn an
        /// attendant tag into a login name.
        /// </summary>
        List<Cadastro_Login> xListCadastros = new List<Cadastro_Login>();
        /// <summary>
        /// Replaces the whole list with the result of Registro_LocalizarLista(0) for the current
        /// master and connection string.
        /// </summary>
        private void Registro_PreencherLogin()
        {
            Cadastro_Login cls = new Cadastro_Login();
            cls.Id_Master = Configuracoes.Id_Master;
            cls.StringConexao = Configuracoes.StringConexao;
            xListCadastros = cls.Registro_LocalizarLista(0);
        }

        /// <summary>
        /// Outcome of an import. xCancelarVenda is true only when the local sale was created but
        /// the server confirmation failed. xRetXml carries the import's return XML, or null in that
        /// cancellation case.
        /// </summary>
        public delegate void Finalizar(bool xCancelarVenda, XElement xRetXml);
        public event Finalizar OnFinalizar;

        /// <summary>
        /// Asks the host to move focus out of this control. xDireita is true for Right or Tab
        /// leaving the fuelings panel, and false for Left leaving the pump panel or a fuelings grid
        /// with no columns.
        /// </summary>
        public delegate void TrocarFoco(bool xDireita);
        public event TrocarFoco OnTrocarFoco;

        /// <summary>
        /// Background polling loop: refreshes the screen every 5 seconds while the main form
        /// exists, skipping the refresh whenever this control is hidden.
        /// </summary>
        private void Registro_ConsultaThread()
        {
            // The loop ends only when Configuracoes.FrmPrincipal becomes null. The condition is
            // checked once per cycle, so shutdown can take up to one refresh plus 5 seconds.
            while (Configuracoes.FrmPrincipal != null)
            {
                // Visibility is read through Dispatcher.Invoke because this loop runs off the UI
                // thread. The call blocks until the UI thread answers.
                if (this.Dispatcher.Invoke(() => this.Visibility) == Visibility.Visible)
                {
                    // Runs on the polling thread, so both server queries in AtualizarTela happen
                    // off the UI thread and only their results are marshalled. Passing false keeps
                    // the current highlight, and xThConsulta is already set, so no second thread
                    // starts.
                    AtualizarTela(false);
                }

                // The 5-second sleep starts after the refresh ends, so the real interval is 5
                // seconds plus the time the two queries take.
                System.Threading.Thread.Sleep(5000);
            }

            // Clearing the reference lets the next AtualizarTela call start a fresh polling thread
            // once this loop has ended.
            xThConsulta = null;
        }

        /// <summary>
        /// Non-null while the polling loop is alive. AtualizarTela checks it to start only one
        /// polling thread at a time.
        /// </summary>
        System.Threading.Thread xThConsulta;
        /// <summary>
        /// Puts the keyboard highlight on a button in whichever panel GridGrade.Tag names. The
        /// panel's own Tag keeps the highlighted button between refreshes.
        /// </summary>
        public void Registro_AdicionarFoco()
        {
            // GridGrade.Tag names the panel with keyboard focus. Registro_ResetarFocoTela and
            // ManipulaTeclaForm set it, and only that panel gets a highlight here.
            if (GridGrade.Tag as Grid == GridScrollRegDetalhe)
            {
                if (GridScrollRegDetalhe.Children.Count == 0) { return; }
                // A lone "BrdSemCad" placeholder means there is nothing to select.
                if ((GridScrollRegDetalhe.Children[0] as Button).Name == "BrdSemCad") { return; }
                // A null or non-Button Tag counts as nothing remembered, so the highlight starts
                // on the first fueling.
                if (!(GridScrollRegDetalhe.Tag as Button != null))
                {
                    GridScrollRegDetalhe.Tag = GridScrollRegDetalhe.Children[0] as Button;
                }
                else
                {
                    // A refresh can replace the buttons, so a remembered button that is no longer
                    // a child falls back to the first one.
                    if (!GridScrollRegDetalhe.Children.Contains((Button)GridScrollRegDetalhe.Tag))
                    {
                        GridScrollRegDetalhe.Tag = GridScrollRegDetalhe.Children[0] as Button;
                    }

                }
                Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollRegDetalhe, GridScrollRegDetalhe, GridScrollRegDetalhe.Tag as Button, true, this);
            }
            else if (GridGrade.Tag as Grid == GridScrollEsquerda)
            {
                if (GridScrollEsquerda.Children.Count == 0) { return; }
                // BrdSemProd is the "Err" tile from Registro_LimparGrid_Canais, which cannot be
                // selected.
                if ((GridScrollEsquerda.Children[0] as Button).Name == "BrdSemProd") { return; }
                if (!(GridScrollEsquerda.Tag as Button != null))
                {
                    // With a pump filter active, the highlight starts on that pump's button
                    // ("BrdProd" + pump number) instead of the first one.
                    if (IdCanalSelecionado > 0)
                    {
                        // Every child is checked, so if names repeat the last match wins. If no
                        // tile has that number, Tag stays null and null is passed to
                        // AdicionaFocusRegistro below.
                        foreach (Button cls in GridScrollEsquerda.Children)
                        {
                            if (cls.Name == "BrdProd" + IdCanalSelecionado)
                            {
                                GridScrollEsquerda.Tag = cls;
                            }
                        }
                    }
                    else
                    {
                        GridScrollEsquerda.Tag = GridScrollEsquerda.Children[0] as Button;
                    }
                }
                else
                {
                    // Registro_PreencheGridCanais recreates every pump tile on each refresh, so
                    // the remembered tile is usually a detached object. Matching by name moves the
                    // highlight to the new tile for the same pump.
                    if (!GridScrollEsquerda.Children.Contains((Button)GridScrollEsquerda.Tag))
                    {
                        // Pump buttons are named "BrdProd" + number, so stripping the prefix gives
                        // the number back. Example: "BrdProd7" gives 7.
                        Int32 xTagId = ((Button)GridScrollEsquerda.Tag).Name.Replace("BrdProd", "").CInt();
                        // A name that yields no positive number, such as one with text left after
                        // the prefix is removed, falls back to the first tile.
                        if (xTagId > 0)
                        {
                            foreach (Button cls in GridScrollEsquerda.Children)
                            {
                                if (cls.Name == "BrdProd" + xTagId)
                                {
                                    GridScrollEsquerda.Tag = cls;
                                }
                            }
                        }
                        else
                        {
                            GridScrollEsquerda.Tag = GridScrollEsquerda.Children[0] as Button;
                        }
                    }

                }
                Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollEsquerda, GridScrollEsquerda, GridScrollEsquerda.Tag as Button, true, this);
            }
        }

        /// <summary>
        /// Clears the highlight on the remembered button of both panels, whichever is active.
        /// Callers run this before Registro_AdicionarFoco so that only one button stays
        /// highlighted.
        /// </summary>
        public void Registro_RetirarFoco()
        {
            Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollRegDetalhe.Tag);
            Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollEsquerda.Tag);
        }

        /// <summary>
        /// true puts keyboard focus on the fuelings panel; false puts it on the pump panel.
        /// </summary>
        public void Registro_ResetarFocoTela(Boolean xInicial) { if (xInicial) { GridGrade.Tag = GridScrollRegDetalhe; } else { GridGrade.Tag = GridScrollEsquerda; }; }
        /// <summary>
        /// Lays out the fueling buttons in equal-width columns. The column count is floor(width /
        /// xTamanho), clamped to between 1 and the number of buttons. Example: width 1100 with
        /// xTamanho 500 gives 2 columns, so 5 buttons fill 3 rows.
        /// </summary>
        private void Registro_OrganizarGrid(Int32 xTamanho = 250)
        {
            // ActualWidth is 0 before the first layout pass. That gives 0 columns, which the clamp
            // below raises to 1.
            Double xResult1 = GridScrollRegDetalhe.ActualWidth / xTamanho;
            Int32 xColumn = Math.Floor(xResult1).CInt();
            // With no children this clamp gives 0, and the next line raises it to 1, so an empty
            // panel still gets one column and one row.
            if (xColumn > GridScrollRegDetalhe.Children.Count) { xColumn = GridScrollRegDetalhe.Children.Count; }
            if (!(xColumn > 0)) { xColumn = 1; }
            // When the column count has not changed, the existing layout is kept.
            if (xColumn == GridScrollRegDetalhe.ColumnDefinitions.Count) { return; }

            // Registro_LocalizarAbastecimentos clears these definitions before adding buttons.
            // Because of that, the unchanged-count early return above does not stop newly inserted
            // buttons from being placed on the next full resize.
            GridScrollRegDetalhe.ColumnDefinitions.Clear();
            GridScrollRegDetalhe.RowDefinitions.Clear();
            for (int i = 0; i < xColumn; i++)
            {
                ColumnDefinition xColumns = new ColumnDefinition();
                xColumns.Width = new GridLength(1, GridUnitType.Star);
                GridScrollRegDetalhe.ColumnDefinitions.Add(xColumns);
            }

            Int32 xItems = GridScrollRegDetalhe.Children.Count;
            // Ceiling division. Example: 5 items in 2 columns gives 2 plus a remainder row, so 3
            // rows.
            Int32 xResult3 = Math.Floor((xItems / xColumn).CDecimal()).CInt();
            if ((xItems % xColumn) > 0) { xResult3++; }
            // Reached only with zero items: 0 / 1 is 0 with no remainder, and one row is still
            // created.
            if (!(xResult3 > 0)) { xResult3 = 1; }
            for (int i = 0; i < xResult3; i++)
            {
                RowDefinition xRow = new RowDefinition();
                // Auto height lets each row size itself to its buttons, so the panel grows
                // downward and ScrollRegDetalhe scrolls it.
                xRow.Height = GridLength.Auto;
                GridScrollRegDetalhe.RowDefinitions.Add(xRow);
            }

            Int32 xCont1 = 0;
            Int32 xCont2 = 0;
            // Fills each row left to right in child order. New buttons are inserted at their list
            // position, so the child order is the display order.
            foreach (Control x in GridScrollRegDetalhe.Children)
            {
                // Trace with 2 columns and 3 buttons: buttons 0 and 1 go to row 0, columns 0 and
                // 1. Button 2 resets xCont1 and goes to row 1, column 0.
                if (xCont1 >= xColumn)
                {
                    xCont1 = 0;
                    xCont2++;
                }
                Grid.SetColumn(x, xCont1);
                Grid.SetRow(x, xCont2);
                xCont1++;
            }
        }

        /// <summary>
        /// Switches between a wide layout, with pumps on the left and fuelings on the right, and a
        /// narrow layout, with pumps in a horizontal strip above the fuelings.
        /// </summary>
        private void Registro_RedimensionarTela(Boolean xCompleto)
        {
            // The outer grid has two rows and two columns. Wide places the panels side by side,
            // each spanning both rows. Narrow stacks them, each spanning both columns.
            if (this.ActualWidth > widthMin)
            {
                Grid.SetRowSpan(GridEsquerda, 2);
                Grid.SetRowSpan(GridDetalhe, 2);
                Grid.SetRow(GridEsquerda, 0);
                Grid.SetRow(GridDetalhe, 0);

                Grid.SetColumn(GridEsquerda, 0);
                Grid.SetColumn(GridDetalhe, 1);

                Grid.SetColumnSpan(GridEsquerda, 1);
                Grid.SetColumnSpan(GridDetalhe, 1);
            }
            else
            {
                Grid.SetRowSpan(GridEsquerda, 1);
                Grid.SetRowSpan(GridDetalhe, 1);

                Grid.SetRow(GridEsquerda, 0);
                Grid.SetRow(GridDetalhe, 1);

                Grid.SetColumn(GridEsquerda, 0);
                Grid.SetColumn(GridDetalhe, 0);

                Grid.SetColumnSpan(GridEsquerda, 2);
                Grid.SetColumnSpan(GridDetalhe, 2);
            }

            // The title names the filtered pump by the DescBico of its first matching nozzle. When
            // no nozzle has that NumLogico, xDescCanal is null and the title ends with "Bomba ".
            if (IdCanalSelecionado > 0)
            {
                String xDescCanal = Configuracoes.PostoServer.Bicos.Where(y => y.NumLogico == IdCanalSelecionado).Select(z => z.DescBico).FirstOrDefault();
                TxtTituloDetalhe.Text = "Abastecimentos da Bomba " + xDescCanal;
            }
            else
            {
                TxtTituloDetalhe.Text = "Abastecimentos de Todas as Bombas";
            }
            // GridEsquerda.Tag caches the last narrow flag as 0 or 1. It is reset to 9
            // (Não_Identificado) at construction and after pumps are reloaded, so the restyle
            // below runs again for new buttons.
            if ((this.ActualWidth < widthMin).CInt() != GridEsquerda.Tag.CInt())
            {
                // Stores 1 for narrow and 0 for wide, so this block runs again only when the flag
                // flips or the tag is reset to 9.
                GridEsquerda.Tag = (this.ActualWidth < widthMin).CInt();
                if (this.ActualWidth < widthMin)
                {
                    // In narrow mode the pump strip scrolls sideways and the fuelings title is
                    // hidden. The corner radii and margins switch so the two stacked panels round
                    // their outer corners, and each inner Border gets a radius one less than its
                    // parent, 19 against 20.
                    ScrollEsquerda.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    ScrollEsquerda.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                    BrdTituloDetalhe.Visibility = Visibility.Collapsed;
                    this.GridEsquerda.CornerRadius = new CornerRadius(0, 20, 0, 0);
                    ((Border)GridEsquerda.Child).CornerRadius = new CornerRadius(0, 19, 0, 0);
                    this.GridEsquerda.Margin = new Thickness(0, 0, 0, 10);
                    this.GridDetalhe.CornerRadius = new CornerRadius(0, 0, 20, 0);
                    ((Border)GridDetalhe.Child).CornerRadius = new CornerRadius(0, 0, 19, 0);
                    this.GridDetalhe.Margin = new Thickness(0, 0, 0, 20);
                }
                else
                {
                    BrdTituloDetalhe.Visibility = Visibility.Visible;
                    ScrollEsquerda.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                    ScrollEsquerda.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    this.GridEsquerda.CornerRadius = new CornerRadius(0, 0, 0, 20);
                    ((Border)GridEsquerda.Child).CornerRadius = new CornerRadius(0, 0, 0, 19);
                    this.GridEsquerda.Margin = new Thickness(0, 0, 0, 20);
                    this.GridDetalhe.CornerRadius = new CornerRadius(0, 20, 0, 0);
                    ((Border)GridDetalhe.Child).CornerRadius = new CornerRadius(0, 19, 0, 0);
                    this.GridDetalhe.Margin = new Thickness(10, 0, 0, 20);
                }
                // The definitions are rebuilt here and nowhere else. Tiles added by
                // Registro_PreencheGridCanais get their rows or columns only once it resets the
                // cache to 9 and this block runs.
                GridScrollEsquerda.RowDefinitions.Clear();
                GridScrollEsquerda.ColumnDefinitions.Clear();

                // Wide layout stacks each pump button in its own row. Narrow layout puts each one
                // in its own column of a single row.
                foreach (UIElement xUI in GridScrollEsquerda.Children)
                {
                    if (this.ActualWidth > widthMin)
                    {
                        RowDefinition xRow = new RowDefinition();
                        GridScrollEsquerda.RowDefinitions.Add(xRow);
                        Grid.SetRow(xUI, GridScrollEsquerda.RowDefinitions.Count - 1);
                        Grid.SetColumn(xUI, 0);
                    }
                    else
                    {
                        ColumnDefinition xColumn = new ColumnDefinition();
                        GridScrollEsquerda.ColumnDefinitions.Add(xColumn);
                        Grid.SetColumn(xUI, GridScrollEsquerda.ColumnDefinitions.Count - 1);
                        Grid.SetRow(xUI, 0);
                    }
                }
                // After the loop the other axis gets a single definition: one star column so tiles
                // stretch across the wide panel, or one row holding every tile in narrow mode.
                if (this.ActualWidth > widthMin)
                {
                    ColumnDefinition xColumn = new ColumnDefinition();
                    xColumn.Width = new GridLength(1, GridUnitType.Star);
                    GridScrollEsquerda.ColumnDefinitions.Add(xColumn);
                }
                else
                {
                    RowDefinition xRow = new RowDefinition();
                    GridScrollEsquerda.RowDefinitions.Add(xRow);
                }

            }
            // Regridding the fuelings happens only on a full resize, not on every width change.
            if (xCompleto) Registro_OrganizarGrid(widthMin);
        }

        /// <summary>
        /// Last parsed pump status reply. Registro_PesquisarCanais writes it on the polling thread,
        /// and Registro_PreencheGridCanais reads it on the UI thread in the action queued right
        /// after.
        /// </summary>
        private XElement DtCanal = null;
        /// <summary>
        /// Fuelings shown after the last poll, already filtered. The next poll diffs against it,
        /// and null means the panel must be rebuilt from scratch.
        /// Registro_LimparGridAbastecimentos(true) sets it back to null.
        /// </summary>
        private XElement[] xUltimasAbast = null;
        /// <summary>
        /// Runs on the polling thread. It fetches the open fuelings, works out which are new and
        /// which are gone since the last poll, and queues the UI update on the dispatcher.
        /// </summary>
        private void Registro_LocalizarAbastecimentos()
        {
            // Reset first so the fields describe only this fetch, not an earlier server call.
            xRetNumero = 0;
            xRetTexto = String.Empty;
            String xQResultado = String.Empty;

            try
            {
                // LocalizarOpAbast is called with an empty first argument. The reply is parsed as
                // XML whose "abast" children are the open fuelings.
                xQResultado = Configuracoes.PostoServer.ServidorPosto.LocalizarOpAbast(string.Empty, out xRetTexto, out xRetNumero);
                Log.SalvarLogDia("-RetPosto", "Retorno Consulta");
                // Assumes failure until the reply parses. The dispatcher block treats 1, or an
                // empty reply, as "no communication".
                xRetNumero = 1;
                XElement xRet = null;
                if (xQResultado != null)
                {
                    // XElement.Parse throws on malformed or blank text. That exception skips the
                    // rest of this method and reaches the outer catch, which shows "Automação sem
                    // Comunicação".
                    xRet = XElement.Parse(xQResultado);
                    if (xRet != null)
                    {
                        Log.SalvarLogDia("-RetPosto", "Retorno Consulta - OK");
                        Log.SalvarLogDia("-RetPosto", xQResultado);
                        xRetNumero = 0;
                    }
                }

                // These locals are captured by the dispatcher lambda below, which fills them on
                // the UI thread.
                Decimal xVAberto = 0;
                Int32 xQtdAberto = 0;
                Button xBtnPedFoco = null;

                // xNovas holds fuelings that need a new button, and xAntigas those whose button
                // must go. If filtering or diffing throws, both stay null, because the throwing
                // ToArray or Select leaves them unassigned.
                XElement[] xNovas = null;
                XElement[] xAntigas = null;

                XElement[] xElementos = null;
                // Errors in filtering or diffing are only recorded. The dispatcher block below
                // still runs with whatever was assigned before the failure.
                try
                {
                    if (xRet != null)
                    {

                        // Attendant filter applies only when a seller other than the master login
                        // is set and configuration 1110 enables it. A fueling's IdFrentista is
                        // matched against the login's Senha.
                        if (IdVendedor != 0 && IdVendedor != Configuracoes.Id_Master && this.PesquisaVendedor)
                        {
                            Log.SalvarLogDia("-RetPosto", "Controla Vendedor");
                            Cadastro_Login xVendedorSelecionado = xListCadastros.FirstOrDefault(x => x.IdLogin == IdVendedor);
                            Log.SalvarLogDia("-RetPosto", "Localizado: "+xVendedorSelecionado);
                            // When the seller is not in the loaded login list, xElementos stays
                            // null and the difference step below ends in its catch.
                            if (xVendedorSelecionado != null)
                                xElementos = IdCanalSelecionado <= 0 ? xRet.Elements("abast").Where(xf => xf.Element("IdFrentista").Value == xVendedorSelecionado.Senha).ToArray() :
                                xRet.Elements("abast").Where(x => Configuracoes.PostoServer.Bicos.Where(y => y.NumLogico == IdCanalSelecionado).Select(z => z.CodBico).Contains(x.Element("NBico").Value)).Where(xf => xf.Element("IdFrentista").Value == xVendedorSelecionado.Senha).ToArray();
                        }
                        else
                        {
                            Log.SalvarLogDia("-RetPosto", "Não Controla Vendedor");
                            // The pump filter maps the selected logical pump number to its nozzle
                            // codes (CodBico) and keeps fuelings whose NBico is one of them.
                            xElementos = IdCanalSelecionado > 0 ? xRet.Elements("abast").Where(x => Configuracoes.PostoServer.Bicos.Where(y => y.NumLogico == IdCanalSelecionado).Select(z => z.CodBico).Contains(x.Element("NBico").Value)).ToArray() : xRet.Elements("abast").ToArray();
                        }
                    }

                    // First poll after a clear: every fueling counts as new.
                    if (xUltimasAbast == null)
                    {
                        // xUltimasAbast is null only at start and after
                        // Registro_LimparGridAbastecimentos(true), which leaves just a
                        // placeholder. That is why xAntigas can stay null here and nothing needs
                        // removing.
                        xNovas = xElementos.ToArray();
                        xUltimasAbast = xElementos;
                    }
                    else
                    {
                        // Difference by IdAbastecida. Example: last poll A,B,C and now B,C,D gives
                        // new D and gone A. Fuelings present in both keep their existing buttons.
                        List<Guid?> xIdTudo = xElementos.Select(y => ((String)y.Element("IdAbastecida").Value).CGuid()).ToList();
                        List<Guid?> xIdAntigo = xUltimasAbast.Select(y => ((String)y.Element("IdAbastecida").Value).CGuid()).ToList();
                        xNovas = xElementos.Where(x => xIdTudo.Except(xIdAntigo).Contains(((String)x.Element("IdAbastecida").Value).CGuid())).ToArray();
                        xAntigas = xUltimasAbast.Where(x => xIdAntigo.Except(xIdTudo).Contains(((String)x.Element("IdAbastecida").Value).CGuid())).ToArray();
                        // The new list replaces the old one before the UI thread has changed any
                        // button, so the next poll diffs against what this poll saw.
                        xUltimasAbast = xElementos;
                    }
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("-RetPosto", "Exception Tratamento. Detalhe: " + ex.Message);
                }

                // BeginInvoke returns at once, so the polling thread does not wait for the buttons
                // to be built. The lambda reads xRetNumero and xRetTexto from the shared fields
                // when it runs.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {

                        // Remembers the highlighted fueling by its id, read from the hidden first
                        // TextBlock, so the highlight can follow a rebuilt button.
                        Guid? xIdOpAnterior = null;
                        if (GridScrollRegDetalhe.Tag != null)
                        {
                            if (((Button)GridScrollRegDetalhe.Tag).Name != "BrdSemCom")
                            {
                                xBtnPedFoco = GridScrollRegDetalhe.Tag as Button;
                                xIdOpAnterior = ((TextBlock)((Grid)((Button)GridScrollRegDetalhe.Tag).Content).Children[0]).Text.CGuid();
                            }
                        }

                        // Totals are reset to "Nenhum" and zero first, so every failure path below
                        // leaves them cleared.
                        this.TxtCAberto.Text = "Nenhum";
                        this.TxtVAberto.Text = Configuracoes.RetornaValor(0);

                        // Code 1 also covers a null reply, because xRetNumero is set to 1 before
                        // parsing and only a successful parse resets it to 0.
                        if (xRetNumero == 1 || String.IsNullOrWhiteSpace(xQResultado))
                        {
                            Log.SalvarLogDia("-RetPosto", "RetNumero: 1");
                            Log.SalvarLogDia("-RetPosto", "Retorno: " + xQResultado);
                            Log.SalvarLogDia("-RetPosto", "RetTexto: " + xRetTexto);
                            Registro_LimparGridAbastecimentos(true, "Automação sem Comunicação");
                        }
                        else
                        {
                            // Clearing the definitions makes the full resize queued by
                            // AtualizarTela regrid the panel. Registro_OrganizarGrid returns early
                            // when the column count is unchanged.
                            GridScrollRegDetalhe.ColumnDefinitions.Clear();
                            GridScrollRegDetalhe.RowDefinitions.Clear();

                            // A single placeholder button is removed before real buttons are
                            // inserted. Passing false keeps xUltimasAbast, so the difference just
                            // computed stays valid.
                            if (GridScrollRegDetalhe.Children.Count == 1)
                            {
                                if (new String[] { "BrdSemCom", "BrdSemCad" }.Contains(((Button)GridScrollRegDetalhe.Children[0]).Name))
                                {
                                    Registro_LimparGridAbastecimentos(false);
                                    GridScrollRegDetalhe.Tag = null;
                                }
                            }

                            Log.SalvarLogDia("-RetPosto", "Vai Iniciar Agora");
                            // xNovas is null when filtering or diffing threw. Nothing is added
                            // then, but the totals below are still computed from xUltimasAbast.
                            if (xNovas != null)
                            {
                                Log.SalvarLogDia("-RetPosto", "Tem coisa Nova");
                                foreach (XElement xp in xNovas)
                                {
                                    Log.SalvarLogDia("-RetPosto", "Parametros");
                                    Log.SalvarLogDia("-RetPosto", "IdAbastecida: " + xp.Element("IdAbastecida").CStringElement());
                                    Log.SalvarLogDia("-RetPosto", "NBico: " + xp.Element("NBico").CStringElement());
                                    Log.SalvarLogDia("-RetPosto", "DAbast: " + xp.Element("DAbast").CDateElementFormatado(true).CDate().ToString());
                                    Log.SalvarLogDia("-RetPosto", "VTot: " + xp.Element("VTot").CDecimalElement().ToString());
                                    Log.SalvarLogDia("-RetPosto", "QLitros: " + xp.Element("QLitros").CDecimalElement(4).ToString());
                                    Log.SalvarLogDia("-RetPosto", "IdFrentista: " + xp.Element("IdFrentista").CStringElement());
                                    Button xBtn = RetornaGridReg_Abast(xp.Element("IdAbastecida").CStringElement(), xp.Element("NBico").CStringElement(), xp.Element("DAbast").CDateElementFormatado(true).CDate(), xp.Element("VTot").CDecimalElement(), xp.Element("QLitros").CDecimalElement(4), xp.Element("IdFrentista").CStringElement());
                                    // RetornaGridReg_Abast rethrows any error after recording it,
                                    // so one bad fueling ends this loop in the catch below, which
                                    // clears the panel and forgets the list.
                                    if (xBtn != null)
                                    {
                                        Log.SalvarLogDia("-RetPosto", "Fez o Botao");
                                        try
                                        {
                                            // Inserts at the fueling's position in the current
                                            // list so the display order matches the server order.
                                            // If the index is out of range, the catch falls back
                                            // to the top.
                                            Int32 Index = xUltimasAbast.Select(x => ((String)x.Element("IdAbastecida").Value).CGuid()).ToList().FindIndex(x => x == ((String)xp.Element("IdAbastecida").Value).CGuid());
                                            GridScrollRegDetalhe.Children.Insert(Index, xBtn);
                                        }
                                        catch
                                        {
                                            // FindIndex returns -1 when the id is not in the list.
                                            // Insert then throws, and the button is placed at the
                                            // top instead.
                                            GridScrollRegDetalhe.Children.Insert(0, xBtn);
                                        }

                                        // A fueling kept from the last poll keeps its button, so
                                        // xBtnPedFoco already points to it. This check only
                                        // matters when a rebuilt button replaces the highlighted
                                        // one.
                                        if (((String)xp.Element("IdAbastecida").CStringElement()).CGuid() == xIdOpAnterior)
                                        {
                                            xBtnPedFoco = xBtn;
                                        }
                                    }
                                }
                            }

                            Log.SalvarLogDia("-RetPosto", "Verificacao Antigas");
                            if (xAntigas != null)
                            {
                                if (xAntigas.Length > 0)
                                {

                                    List<Control> xExcluidos = new List<Control>();

                                    // Fueling buttons are named "BrdProd" + the id without
                                    // hyphens. Gone fuelings are located by that name and removed
                                    // after the loop, not while enumerating the children.
                                    String[] xNames = xAntigas.Select(x => "BrdProd" + ((String)x.Element("IdAbastecida").CStringElement()).Replace("-", "")).ToArray();
                                    foreach (Control xUI in GridScrollRegDetalhe.Children)
                                    {
                                        if (xNames.Contains(xUI.Name))
                                        {
                                            xExcluidos.Add(xUI);
                                        }
                                    }

                                    // Each button is removed from its own parent Grid, which for
                                    // these children is GridScrollRegDetalhe.
                                    foreach (Control xUI in xExcluidos)
                                    {
                                        ((Grid)xUI.Parent).Children.Remove(xUI);
                                    }
                                }
                            }

                            // Totals count every fueling in the current filtered list, not just
                            // the new ones.
                            if (xUltimasAbast != null)
                            {
                                foreach (XElement xp in xUltimasAbast)
                                {

                                    // Example: two open fuelings of 50.00 and 30.00 give a count
                                    // of 2 and an open value of 80.00.
                                    xQtdAberto++;
                                    xVAberto += xp.Element("VTot").CDecimalElement();
                                }
                            }

                            this.TxtCAberto.Text = xQtdAberto.ToString();
                            this.TxtVAberto.Text = Configuracoes.RetornaValor(xVAberto);

                            // An empty panel after removals shows the "no fueling" placeholder
                            // instead.
                            if (GridScrollRegDetalhe.Children.Count > 0) GridScrollRegDetalhe.Tag = xBtnPedFoco;
                            else Registro_LimparGridAbastecimentos(true, "Nenhum Abastecimento foi Localizado");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch queues a second action instead of acting directly. That action
                        // still runs on the UI thread, after anything already queued.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Log.SalvarLogDia("-RetPosto", "Catch Interno: " + ex.Message);
                            Registro_LimparGridAbastecimentos(true, "Automação sem Comunicação");
                        }));
                    }

                }));

            }
            catch (Exception e)
            {
                // Reached when the server call or XElement.Parse throws. Passing true also nulls
                // xUltimasAbast, so the next good reply rebuilds every button.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Log.SalvarLogDia("-RetPosto", "Catch Externo: " + e.Message);
                    Registro_LimparGridAbastecimentos(true, "Automação sem Comunicação");
                }));

            }
        }

        /// <summary>
        /// Empties the fuelings panel. With xSemRegistro true it also forgets the last list, so the
        /// next poll rebuilds everything, and it shows a message button named "BrdSemCad".
        /// </summary>
        private void Registro_LimparGridAbastecimentos(Boolean xSemRegistro, String xMensagem = "Nenhum Abastecimento foi Localizado")
        {
            // Tag is cleared in both modes, so the remembered highlight is always dropped along
            // with the buttons.
            GridScrollRegDetalhe.Children.Clear();
            GridScrollRegDetalhe.Tag = null;
            GridScrollRegDetalhe.ColumnDefinitions.Clear();
            GridScrollRegDetalhe.RowDefinitions.Clear();
            // With false the caller keeps xUltimasAbast and adds real buttons straight after, so
            // no placeholder is created.
            if (!xSemRegistro) return;
            xUltimasAbast = null;
            RowDefinition xRow = new RowDefinition();
            GridScrollRegDetalhe.RowDefinitions.Add(xRow);
            Button xBtn = new Button();
            // The name BrdSemCad lets Registro_AdicionarFoco skip selection and lets the next
            // successful poll recognise and remove this placeholder. Its TextBlock content also
            // makes btnImportarOp_Click fail its Grid cast, and that failure is swallowed.
            xBtn.Name = "BrdSemCad";
            xBtn.Background = (Brush)this.FindResource("Primaria_Background");
            xBtn.Focusable = false;
            xBtn.Margin = new Thickness(0);
            xBtn.Padding = new Thickness(0);
            // Tag points back to the panel, the same as on real fueling buttons.
            xBtn.Tag = this.GridScrollRegDetalhe;
            xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            xBtn.OverridesDefaultStyle = true;
            xBtn.Height = 48;
            xBtn.VerticalContentAlignment = VerticalAlignment.Center;
            xBtn.HorizontalContentAlignment = HorizontalAlignment.Center;
            // #00FFFFFF has zero alpha, so the 3-unit border takes up space without being seen.
            xBtn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtn.BorderThickness = new Thickness(3);
            xBtn.Cursor = System.Windows.Input.Cursors.Hand;
            var xLbl = new TextBlock();
            xLbl.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xLbl.FontSize = 20;
            // Service status 2 adds the note that the forecourt is blocked for cash closing, and
            // makes the button taller to fit the extra line.
            if (Configuracoes.PostoServer.StatusServico == 2)
            {
                xLbl.Inlines.Add(new Run(xMensagem));
                xLbl.Inlines.Add(new LineBreak());
                xLbl.Inlines.Add(new Bold(new Run("Obs: A Pista está Bloqueada para Abastecimentos (Fechamento de Caixa)")));
                xBtn.Height = 60;

            }
            else
            {
                xLbl.Text = xMensagem;
            }
            xLbl.TextAlignment = System.Windows.TextAlignment.Center;
            xLbl.HorizontalAlignment = HorizontalAlignment.Center;
            xBtn.Content = xLbl;
            GridScrollRegDetalhe.Children.Add(xBtn);
            // The placeholder sits in the single row just added, in column 0.
            Grid.SetRow(xBtn, GridScrollRegDetalhe.RowDefinitions.Count - 1);
            Grid.SetColumn(xBtn, 0);
        }

        /// <summary>
        /// Empties the pump panel. With xSemRegistro true it shows a single "Err" tile named
        /// "BrdSemProd".
        /// </summary>
        private void Registro_LimparGrid_Canais(Boolean xSemRegistro)
        {
            // Called with false before a rebuild, which leaves the panel empty for new tiles.
            // Called with true, it shows the error tile instead.
            GridScrollEsquerda.Children.Clear();
            GridScrollEsquerda.RowDefinitions.Clear();
            GridScrollEsquerda.ColumnDefinitions.Clear();
            if (xSemRegistro)
            {
                // Tag is cleared only in the error case. During a rebuild it keeps the old tile,
                // which Registro_AdicionarFoco then matches by name.
                GridScrollEsquerda.Tag = null;
                RowDefinition xRow = new RowDefinition();
                GridScrollEsquerda.RowDefinitions.Add(xRow);
                ColumnDefinition xColumn = new ColumnDefinition();
                GridScrollEsquerda.ColumnDefinitions.Add(xColumn);

                var xBtn = new Button();
                xBtn.Name = "BrdSemProd";
                xBtn.Focusable = false;
                xBtn.Background = (Brush)this.FindResource("Secundaria_Background");
                xBtn.Margin = new Thickness(0);
                xBtn.Padding = new Thickness(0);
                xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtn.OverridesDefaultStyle = true;
                xBtn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                xBtn.BorderThickness = new Thickness(3);
                xBtn.Cursor = System.Windows.Input.Cursors.Hand;
                xBtn.Width = 50;
                xBtn.Height = 50;
                xBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xBtn.VerticalContentAlignment = VerticalAlignment.Stretch;
                SolidColorBrush xCor1 = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                // Hue 0 is the same colour RetornaGridReg_Canal gives the Bloqueado and Falha
                // statuses.
                xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 0));

                String xToolTip = "Falha de Comunicação";

                xBtn.ToolTip = xToolTip;
                xBtn.Background = xCor1;

                var xGrid = new Grid();
                xGrid.Margin = new Thickness(-1);
                xGrid.VerticalAlignment = VerticalAlignment.Center;

                Grid xGridVB = new Grid();
                var xVb = new Viewbox();
                xVb.Stretch = System.Windows.Media.Stretch.Uniform;
                xVb.Child = xGridVB;
                xVb.Height = 30;
                xVb.VerticalAlignment = VerticalAlignment.Center;

                xGrid.Children.Add(xVb);

                var xlbl = new TextBlock();
                xlbl.FontFamily = new FontFamily("Courier New");
                String xText = "Err";
                xlbl.Inlines.Add(new Bold(new Run(xText)));

                xlbl.FontSize = 18;
                xlbl.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
                xlbl.Margin = new Thickness(5);
                xlbl.TextWrapping = TextWrapping.NoWrap;
                xlbl.TextTrimming = TextTrimming.CharacterEllipsis;
                this.TxtCAberto.TextAlignment = System.Windows.TextAlignment.Center;
                xlbl.HorizontalAlignment = HorizontalAlignment.Center;
                xlbl.VerticalAlignment = VerticalAlignment.Center;


                xGridVB.Children.Add(xlbl);

                RowDefinition xR1 = new RowDefinition();
                xR1.Height = GridLength.Auto;
                RowDefinition xR2 = new RowDefinition();
                xR2.Height = new GridLength(1, GridUnitType.Star);
                xGrid.RowDefinitions.Add(xR1);
                xGrid.RowDefinitions.Add(xR2);

                ColumnDefinition xC1 = new ColumnDefinition();
                xC1.Width = new GridLength(1, GridUnitType.Star);
                xGrid.ColumnDefinitions.Add(xC1);

                Grid.SetRow(xlbl, 0);
                Grid.SetColumn(xlbl, 0);
                xBtn.Content = xGrid;
                GridScrollEsquerda.Children.Add(xBtn);
                Grid.SetRow(xBtn, GridScrollEsquerda.RowDefinitions.Count - 1);
                Grid.SetColumn(xBtn, 0);
            }
        }

        /// <summary>
        /// Builds a 50x50 pump tile named "BrdProd" + pump number, with Tag holding the number for
        /// the filter click. Its colour is the highlight colour with a hue chosen by status.
        /// </summary>
        private Button RetornaGridReg_Canal(Int32 xIdCanal, Int32 xStatus, String xDescCanal)
        {
            // True when this pump is the active filter. It affects only the border colour below.
            Boolean xSelecionupdao = IdCanalSelecionado == xIdCanal;
            var xBtn = new Button();
            xBtn.Name = "BrdProd" + xIdCanal;
            xBtn.Focusable = false;
            xBtn.Background = (Brush)this.FindResource("Secundaria_Background");
            xBtn.Margin = new Thickness(0);
            xBtn.Padding = new Thickness(0);
            // Tag holds the pump number. btnFiltroBico_Click reads it back, and Enter on the
            // highlighted tile passes this same button.
            xBtn.Tag = xIdCanal;
            xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            xBtn.OverridesDefaultStyle = true;
            xBtn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtn.BorderThickness = new Thickness(3);
            xBtn.Cursor = System.Windows.Input.Cursors.Hand;
            xBtn.Width = 50;
            xBtn.Height = 50;
            xBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            xBtn.VerticalContentAlignment = VerticalAlignment.Stretch;
            xBtn.Click += btnFiltroBico_Click;

            // Every status colour is derived from the Terciaria_DestaqueBackground resource, so
            // the tiles follow the current theme.
            SolidColorBrush xCor1 = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");

            String xToolTip = "-";
            // Example: status 2 (Abastecendo) gets hue 50 and the tooltip "Abastecimento em
            // Andamento". Status 9 (Não_Identificado), or any code not listed, falls into the
            // default grey case.
            switch (xStatus)
            {
                case (Int32)TpStatus.Liberado:
                    xToolTip = "Abastecimento Liberado";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 130));
                    break;
                // Bloqueado and Falha share hue 0. Registro_PreencheGridCanais leaves Falha pumps
                // out, so on the tiles built there hue 0 means Bloqueado.
                case (Int32)TpStatus.Bloqueado:
                    xToolTip = "Aguardado Preset AC";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 0));
                    break;
                case (Int32)TpStatus.Abastecendo:
                    xToolTip = "Abastecimento em Andamento";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 50));
                    break;
                case (Int32)TpStatus.Concluído:
                    xToolTip = "Abastecimento Concluído";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 80));
                    break;
                // Aguardando and any unknown status share the grey "awaiting communication" style.
                case (Int32)TpStatus.Aguardando:
                default:
                    xToolTip = "Aguardando Comunicação";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCor1.Color, 0), -0.1M));
                    break;
                case (Int32)TpStatus.Falha:
                    xToolTip = "Falha de Comunicação";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 0));
                    break;
                case (Int32)TpStatus.Pronta:
                    xToolTip = "PreSet Realizado - Aguardando Abastecimento";
                    xCor1 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(xCor1.Color, 180));
                    break;
            }
            xBtn.ToolTip = xToolTip;

            // The selected pump gets a darker border of its own colour.
            if (xSelecionupdao)
            {
                SolidColorBrush xBorda = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(xCor1.Color, -0.3M));
                xBtn.BorderBrush = xBorda;
            }

            xBtn.Background = xCor1;
            var xGrid = new Grid();
            xGrid.Margin = new Thickness(-1);
            Grid xGridVB = new Grid();
            xGridVB.VerticalAlignment = VerticalAlignment.Center;
            var xVb = new Viewbox();
            xVb.Stretch = System.Windows.Media.Stretch.Uniform;
            xVb.Child = xGridVB;
            xVb.Height = 30;
            xVb.Margin = new Thickness(0, 8, 0, 0);
            xVb.VerticalAlignment = VerticalAlignment.Center;

            xGrid.Children.Add(xVb);


            var xlbl = new TextBlock();
            xlbl.Tag = xIdCanal;
            xlbl.FontFamily = new FontFamily("Courier New");
            // The description is drawn bold in Courier New inside a Viewbox 30 units high with
            // uniform stretch, so a long name shrinks to fit the 50-wide tile instead of wrapping.
            xlbl.Inlines.Add(new Bold(new Run(xDescCanal)));
            xlbl.FontSize = 18;
            xlbl.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
            xlbl.Margin = new Thickness(5);
            xlbl.TextWrapping = TextWrapping.NoWrap;
            xlbl.TextTrimming = TextTrimming.CharacterEllipsis;
            this.TxtCAberto.TextAlignment = System.Windows.TextAlignment.Center;
            xlbl.HorizontalAlignment = HorizontalAlignment.Center;
            xlbl.VerticalAlignment = VerticalAlignment.Center;


            xGridVB.Children.Add(xlbl);

            RowDefinition xR1 = new RowDefinition();
            xR1.Height = GridLength.Auto;
            RowDefinition xR2 = new RowDefinition();
            xR2.Height = new GridLength(1, GridUnitType.Star);
            xGrid.RowDefinitions.Add(xR1);
            xGrid.RowDefinitions.Add(xR2);

            ColumnDefinition xC1 = new ColumnDefinition();
            xC1.Width = new GridLength(1, GridUnitType.Star);
            xGrid.ColumnDefinitions.Add(xC1);

            Grid.SetRow(xlbl, 0);
            Grid.SetColumn(xlbl, 0);
            xBtn.Content = xGrid;

            return xBtn;
        }

        /// <summary>
        /// Builds a fueling button. Content Children[0] must stay the hidden TextBlock holding the
        /// id, because the import and calibration handlers read it by index.
        /// </summary>
        private Button RetornaGridReg_Abast(String xIdOp, String xBico, DateTime xData, Decimal xValorTotal, Decimal xLitros, String xSenha)
        {
            try
            {
                var xBtn = new Button();
                // Registro_LocalizarAbastecimentos rebuilds this same name from IdAbastecida to
                // find buttons to remove. For example, the id with its hyphens dropped follows
                // "BrdProd".
                xBtn.Name = "BrdProd" + xIdOp.Replace("-", "");
                xBtn.Focusable = false;
                xBtn.Background = (Brush)this.FindResource("Secundaria_Background");
                xBtn.Margin = new Thickness(0);
                // A click anywhere on the button imports the fueling, except on the inner
                // calibration button, which marks its click handled.
                xBtn.Click += btnImportarOp_Click;
                xBtn.Padding = new Thickness(0);
                xBtn.Tag = this.GridScrollRegDetalhe;
                xBtn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtn.OverridesDefaultStyle = true;
                xBtn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                xBtn.BorderThickness = new Thickness(3);
                xBtn.Cursor = System.Windows.Input.Cursors.Hand;
                xBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xBtn.VerticalContentAlignment = VerticalAlignment.Stretch;

                var xGrid = new Grid();
                xGrid.Margin = new Thickness(-1);


                var xIdMov = new TextBlock();
                xIdMov.Text = xIdOp.ToString();
                xIdMov.Visibility = Visibility.Collapsed;
                xGrid.Children.Add(xIdMov);

                // xBico is the fueling's NBico, matched against CodBico. When no nozzle matches,
                // xBico_ is null and the labels and tooltip fall back to "Bico" plus the raw code.
                PostoBicos.Bicos xBico_ = Configuracoes.PostoServer.Bicos.Where(x => x.CodBico == xBico).FirstOrDefault();
                var xLblProd = new TextBlock();
                xLblProd.Inlines.Add(new Bold(new Run(!String.IsNullOrWhiteSpace(xBico_?.DescProduto) ? xBico_?.DescProduto : "Não Informado")));
                xLblProd.FontSize = 21;
                xLblProd.Foreground = (Brush)this.FindResource("Secundaria_DestaqueForeColor");
                xLblProd.Margin = new Thickness(10, 0, 10, 0);
                xLblProd.VerticalAlignment = VerticalAlignment.Bottom;
                xLblProd.TextWrapping = TextWrapping.NoWrap;
                xLblProd.TextTrimming = TextTrimming.CharacterEllipsis;
                xGrid.Children.Add(xLblProd);

                var xLblVTPonto = new TextBlock();
                xLblVTPonto.Text = Configuracoes.RetornaValor(xValorTotal);
                xLblVTPonto.TextWrapping = TextWrapping.NoWrap;
                xLblVTPonto.FontSize = 29;
                xLblVTPonto.FontWeight = FontWeights.Bold;
                xLblVTPonto.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                xLblVTPonto.Margin = new Thickness(30, 0, 10, 0);
                xLblVTPonto.TextWrapping = TextWrapping.NoWrap;
                xLblVTPonto.TextTrimming = TextTrimming.CharacterEllipsis;
                xLblVTPonto.TextAlignment = TextAlignment.Right;
                xLblVTPonto.VerticalAlignment = VerticalAlignment.Center;
                xGrid.Children.Add(xLblVTPonto);

                var xLbl3 = new TextBlock();
                xLbl3.Text = Configuracoes.RetornaQuantidade(xLitros) + "L";
                xLbl3.TextWrapping = TextWrapping.NoWrap;
                xLbl3.FontSize = 15;
                xLbl3.FontWeight = FontWeights.Bold;
                xLbl3.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                xLbl3.TextWrapping = TextWrapping.NoWrap;
                xLbl3.TextTrimming = TextTrimming.CharacterEllipsis;
                xLbl3.TextAlignment = TextAlignment.Center;
                xLbl3.VerticalAlignment = VerticalAlignment.Bottom;
                // Litres and the pump label are added only in the wide layout.
                if (ActualWidth > widthMin) xGrid.Children.Add(xLbl3);


                var xLbl4 = new TextBlock();
                // Today's fuelings show only the time; older ones show the full date.
                xLbl4.Text = xData.Date == DateTime.Today ? xData.ToString("HH:mm") : xData.ToString("dd/MM/yyyy HH:mm");
                xLbl4.TextWrapping = TextWrapping.NoWrap;
                xLbl4.FontSize = 14;
                xLbl4.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                xLbl4.Margin = new Thickness(10, 0, 10, 0);
                xLbl4.TextWrapping = TextWrapping.NoWrap;
                xLbl4.TextTrimming = TextTrimming.CharacterEllipsis;
                xLbl4.TextAlignment = TextAlignment.Left;
                xLbl4.VerticalAlignment = VerticalAlignment.Top;
                xGrid.Children.Add(xLbl4);

                Log.SalvarLogDia("-RetPosto", "ANTES PROCURAR SENHA");
                // Maps the attendant tag to a login. When no login matches, the raw tag is shown.
                Cadastro_Login xOP = xListCadastros.FirstOrDefault(x => x.Senha == xSenha);
                Log.SalvarLogDia("-RetPosto", "DEPOIS PROCURAR SENHA");
                Log.SalvarLogDia("-RetPosto", "INICIO OPERADOR: OP - " + xOP?.Login.CString());
                var xLblSenha = new TextBlock();
                // Example: a tag with no matching login shows as "O.P: " followed by the tag
                // itself.
                xLblSenha.Text = "O.P: " + (xOP != null ? xOP.Login : xSenha);
                xLblSenha.TextWrapping = TextWrapping.NoWrap;
                xLblSenha.FontSize = 14;
                xLblSenha.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                // The date and the operator label share row 1, column 0. The 138-unit left margin
                // places the operator label to the right of the date.
                xLblSenha.Margin = new Thickness(138, 0, 10, 0);
                xLblSenha.TextWrapping = TextWrapping.NoWrap;
                xLblSenha.TextTrimming = TextTrimming.CharacterEllipsis;
                xLblSenha.TextAlignment = TextAlignment.Left;
                xLblSenha.VerticalAlignment = VerticalAlignment.Top;
                xGrid.Children.Add(xLblSenha);
                Log.SalvarLogDia("-RetPosto", "FIM OPERADOR");



                // Calibration button in the fixed 60px last column. It is the first Button inside
                // the content, which the Delete key relies on.
                var sfBtnAferir = new Button();
                var sfAferirLbl = new TextBlock();
                sfAferirLbl.Text = "x";
                sfAferirLbl.Opacity = 0.8;
                sfAferirLbl.Margin = new Thickness(0, 5, 0, 0);
                sfAferirLbl.VerticalAlignment = VerticalAlignment.Center;
                sfBtnAferir.Content = sfAferirLbl;
                sfAferirLbl.FontSize = 36;
                sfBtnAferir.Padding = new Thickness(0);
                sfBtnAferir.Height = 60;
                sfBtnAferir.Focusable = false;
                sfBtnAferir.Margin = new Thickness(0);
                // The calibration button borrows the template of BtnRefDeletar, a named element of
                // this control.
                sfBtnAferir.Template = this.BtnRefDeletar.Template;
                sfBtnAferir.FontWeight = FontWeights.Bold;
                sfBtnAferir.Background = new SolidColorBrush(Colors.Transparent);
                sfBtnAferir.BorderThickness = new Thickness(0);
                sfBtnAferir.VerticalContentAlignment = VerticalAlignment.Top;
                sfBtnAferir.HorizontalContentAlignment = HorizontalAlignment.Center;
                sfBtnAferir.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                sfBtnAferir.Visibility = Visibility.Visible;
                sfBtnAferir.Click += sfButtonAferir_Click;
                xGrid.Children.Add(sfBtnAferir);

                var xLbl5 = new TextBlock();
                Log.SalvarLogDia("-RetPosto", "INICIO BICO");
                if (xBico_ == null)
                {
                    xLbl5.Inlines.Add("Bico ");
                    xLbl5.Inlines.Add(new Bold(new Run(xBico)));
                }
                else
                {
                    xLbl5.Inlines.Add("Bomba ");
                    xLbl5.Inlines.Add(new Bold(new Run(xBico_?.DescBico)));
                }
                xLbl5.FontSize = 15;
                xLbl5.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                xLbl5.TextAlignment = TextAlignment.Right;
                xLbl5.Margin = new Thickness(10, 0, 10, 0);
                xLbl5.TextWrapping = TextWrapping.NoWrap;
                xLbl5.TextTrimming = TextTrimming.CharacterEllipsis;
                xLbl5.TextAlignment = TextAlignment.Center;
                xLbl5.VerticalAlignment = VerticalAlignment.Top;
                if (ActualWidth > widthMin) xGrid.Children.Add(xLbl5);
                Log.SalvarLogDia("-RetPosto", "FIM BICO");

                Log.SalvarLogDia("-RetPosto", "INICIO TOOLTIP");
                xBtn.ToolTip = "Abastecimento de " + xData.ToString("dd/MM/yyyy HH:mm");
                xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + "Produto: " + (!String.IsNullOrWhiteSpace(xBico_?.DescProduto) ? xBico_?.DescProduto : "Não Informado");
                xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + (xBico_ == null ? "Bico " + xBico : "Bomba " + xBico_?.DescBico);
                xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + (xOP != null ? "Operador " + xOP.Login : "TAG: " + xSenha);
                xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + "Litros: " + Configuracoes.RetornaQuantidade(xLitros) + "L";
                xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + "Valor Total: " + Configuracoes.RetornaValor(xValorTotal);
                // Price per litre is shown only for a positive volume, which avoids division by
                // zero. Example: 100.00 over 20 L gives 5.000.
                if (xLitros > 0) xBtn.ToolTip = xBtn.ToolTip + Environment.NewLine + "PPL: " + Configuracoes.RetornaValor(xValorTotal / xLitros, 3);
                Log.SalvarLogDia("-RetPosto", "FIM TOOLTIP");


                // Inner layout has two equal rows and four columns. Product and date use the star
                // column (minimum 150), litres and pump label the first auto column, the value the
                // second auto column across both rows, and the calibration button the fixed 60px
                // column.
                RowDefinition xR1 = new RowDefinition();
                xR1.Height = new GridLength(1, GridUnitType.Star);
                xGrid.RowDefinitions.Add(xR1);
                RowDefinition xR2 = new RowDefinition();
                xR2.Height = new GridLength(1, GridUnitType.Star);
                xGrid.RowDefinitions.Add(xR2);

                ColumnDefinition xC1 = new ColumnDefinition();
                xC1.Width = new GridLength(1, GridUnitType.Star);
                xC1.MinWidth = 150;
                ColumnDefinition xC3 = new ColumnDefinition();
                xC3.Width = GridLength.Auto;
                ColumnDefinition xC4 = new ColumnDefinition();
                xC4.Width = GridLength.Auto;
                ColumnDefinition xC2 = new ColumnDefinition();
                xC2.Width = new GridLength(60, GridUnitType.Pixel);
                xGrid.ColumnDefinitions.Add(xC1);
                xGrid.ColumnDefinitions.Add(xC3);
                xGrid.ColumnDefinitions.Add(xC4);
                xGrid.ColumnDefinitions.Add(xC2);

                Grid.SetRow(xLblProd, 0);
                Grid.SetRow(xLblVTPonto, 0);
                Grid.SetRowSpan(xLblVTPonto, 2);
                Grid.SetRow(xLbl3, 0);
                Grid.SetRow(xLbl4, 1);
                Grid.SetRow(xLblSenha, 1);
                Grid.SetRow(xLbl5, 1);

                Grid.SetColumn(xLblProd, 0);
                Grid.SetColumn(xLbl5, 1);
                Grid.SetColumn(xLbl4, 0);
                Grid.SetColumn(xLbl3, 1);
                Grid.SetColumn(xLblVTPonto, 2);

                Grid.SetRow(sfBtnAferir, 0);
                Grid.SetRowSpan(sfBtnAferir, 2);
                Grid.SetColumn(sfBtnAferir, 3);

                xBtn.Content = xGrid;

                return xBtn;
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-RetPosto", "Erro botão. Detalhe: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Walks from the inner button to the content grid and reads the hidden id. Handling the
        /// event stops the outer import click from firing too.
        /// </summary>
        private void sfButtonAferir_Click(object sender, RoutedEventArgs e)
        {
            Registro_AferirOperacao(((TextBlock)((Grid)(sender as Button).Parent).Children[0]).Text.CGuid());
            // e is null when the Delete key calls this method, so Handled is set only for a real
            // click.
            if (e != null) e.Handled = true;
        }


        /// <summary>
        /// Runs on the polling thread. It fetches pump status and queues the rebuild of the pump
        /// panel; an unparsable reply becomes null and shows the "Err" tile.
        /// </summary>
        private void Registro_PesquisarCanais()
        {

            try
            {
                // Writes the shared xRetTexto and xRetNumero fields, which the queued action reads
                // later when it runs.
                String xQResultado = Configuracoes.PostoServer.ServidorPosto.LocalizarStatus(out xRetTexto, out xRetNumero);
                try
                {
                    // A null reply also makes Parse throw, so it is caught here in the same way as
                    // malformed text.
                    DtCanal = XElement.Parse(xQResultado);
                }
                catch
                {
                    DtCanal = null;
                }

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The queued action checks the server code first and then the parsed XML.
                        // Any failure shows the single "Err" tile.
                        if (xRetNumero == 1)
                        {
                            Registro_LimparGrid_Canais(true);
                            return;
                        }
                        else
                        {
                            // A reply with no descendant elements counts as no pumps and shows the
                            // error tile.
                            if (DtCanal == null || !DtCanal.Descendants().Any())
                            {
                                Registro_LimparGrid_Canais(true);
                                return;
                            }
                        }

                        Registro_PreencheGridCanais();
                    }
                    catch
                    {
                        Registro_LimparGrid_Canais(true);
                    }
                }));

            }
            catch
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Registro_LimparGrid_Canais(true);
                }));
            }
        }

        private void Registro_PreencheGridCanais()
        {
            try
            {
                // false empties the panel without adding the error tile and keeps its Tag for name
                // matching.
                Registro_LimparGrid_Canais(false);
                // Without this reset, the new tiles would get no row or column definitions until
                // the width crossed widthMin.
                this.GridEsquerda.Tag = (Int32)TpStatus.Não_Identificado;

                List<Object[]> xCanais = new List<Object[]>();

                Log.SalvarLogDia("-StatusPosto", DtCanal.ToString());
                // Pumps in Falha status are left out of the list.
                foreach (XElement xcn in DtCanal.Elements("stat").Where(x => x.Element("Status").CIntElement() != ((Int32)TpStatus.Falha)))
                {
                    Int32 xIdCanal = xcn.Element("NumSeq").CIntElement();
                    // The name comes from the first configured nozzle with this logical number and
                    // a non-blank DescBico. If none matches, the name becomes "N/A".
                    String xNome = Configuracoes.PostoServer.Bicos.Where(x => x.NumLogico == xIdCanal && !String.IsNullOrWhiteSpace(x.DescBico)).FirstOrDefault()?.DescBico;

                    if (String.IsNullOrEmpty(xNome)) xNome = "N/A";


                    Button xBtn = RetornaGridReg_Canal(xIdCanal, xcn.Element("Status").CIntElement(), xNome);
                    // Tiles are collected with their names first so they can be sorted before
                    // being added to the panel.
                    xCanais.Add(new Object[2] { xBtn, xNome });

                }
                // Pump tiles are shown in order of their description.
                var xCanc = xCanais.OrderBy(x => x[1].CString());
                // OrderBy is stable, so pumps with the same name keep the order of the reply.
                foreach (Object[] x in xCanc)
                {
                    Object xBtn = x[0];
                    GridScrollEsquerda.Children.Add((Button)xBtn);
                }

            }
            catch (Exception)
            {
                Registro_LimparGrid_Canais(true);

            }

        }

        /// <summary>
        /// Fetches the sale XML for a fueling on the UI thread, then hands it to the import.
        /// </summary>
        private void Registro_ImportarPedido(Guid? xIdOp)
        {
            try
            {
                // The fetch is queued, so this method returns before it runs. The outer catch and
                // the finally cover only the queuing.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        xRetNumero = 0;
                        xRetTexto = String.Empty;

                        Configuracoes.MostrarCarregando("Localizando Produtos", "Por favor aguarde enquanto localizamos o Pedido Selecionado");
                        // Proc_ArquivoEnvioVendas runs synchronously on the UI thread between
                        // showing and hiding the loading screen.
                        String xXmlPedido = Configuracoes.PostoServer.ServidorPosto.Proc_ArquivoEnvioVendas(xIdOp, out xRetTexto, out xRetNumero);
                        Configuracoes.OcultarCarregando();
                        if (xRetNumero == 1 || xXmlPedido == null)
                        {
                            Configuracoes.MostrarMensagem("Localizar Produtos", "Não foi possível localizar os Itens do Pedido. Detalhe: " + xRetTexto, Mensagem.TpMensagem.Erro);
                            return;
                        }
                        // Registro_ConfirmarImportacao queues a further dispatcher action, so the
                        // import itself runs after this one ends.
                        Registro_ConfirmarImportacao(xIdOp, xXmlPedido);
                    }
                    catch (Exception ex)
                    {
                        Configuracoes.MostrarMensagem("Confirmação de Importação", "Houve um Erro ao Localizar os Itens do Pedido. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                    }
                }));
            }
            catch (Exception e)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Houve um Erro ao Localizar os Itens do Pedido. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro, new String[] { "OK" }, "OK");
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Carries whether the current sale must be cancelled, plus the XML to return, to the
        /// OnFinalizar handler.
        /// </summary>
        class ImportacaoPostoException : Exception
        {
            public Boolean CancelarMov { get; set; }
            public XElement XmlRetorno { get; set; }
            public ImportacaoPostoException(string message, Boolean xCancela, XElement xXmlRetorno) : base(message)
            {
                CancelarMov = xCancela;
                XmlRetorno = xXmlRetorno;
            }
        }

        /// <summary>
        /// Two-step import: the sale items are added locally first, then the server is told the
        /// fueling belongs to this sale. If the confirmation fails, OnFinalizar is called with
        /// cancellation requested.
        /// </summary>
        public void Registro_ConfirmarImportacao(Guid? xIdOp, String xXmlPedido)
        {

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The import object gets the connection, session and sale context.
                    // Registro_ImportacaoPosto returns the sale id and leaves RetNumero, RetTexto
                    // and RetXml on the object.
                    Movimentacao_Importacoes xRetImp = new Movimentacao_Importacoes();
                    xRetImp.StringConexao = Configuracoes.StringConexao;
                    xRetImp.Id_Master = Configuracoes.Id_Master;
                    xRetImp.Id_LojaMaster = Configuracoes.Id_Loja;
                    xRetImp.IdSessao = Configuracoes.Id_Sessao;
                    // The current IdMov is passed in and replaced below with the id the import
                    // returns.
                    xRetImp.IdMov = IdMov;
                    xRetImp.IdDest = IdCadastro;
                    xRetImp.DocDest = DocCadastro;
                    xRetImp.IdTransp = IdTransp;
                    xRetImp.TabPreco = IdTabPreco;
                    xRetImp.IdVendedor = IdVendedor;

                    Guid? xIdMov = xRetImp.Registro_ImportacaoPosto(xXmlPedido);

                    // This is a local failure: nothing has been confirmed on the server, so the
                    // sale is not cancelled and the return XML is forwarded.
                    if (xRetImp.RetNumero == 1)
                    {
                        throw new ImportacaoPostoException(xRetImp.RetTexto, false, xRetImp.RetXml);
                    }

                    // IdMov must be updated before the confirmation, because
                    // Proc_ConfirmaEnvioVendaPDV sends this id to the server with the fueling.
                    this.IdMov = xIdMov;
                    xRetNumero = 0;
                    xRetTexto = String.Empty;
                    Configuracoes.PostoServer.ServidorPosto.Proc_ConfirmaEnvioVendaPDV(xIdOp, IdMov, out xRetTexto, out xRetNumero);
                    if (xRetNumero == 1)
                    {
                        throw new ImportacaoPostoException("Houve um erro ao realizar a Importação do Pedido e o Cupom será Cancelado. Detalhe: " + xRetTexto, true, null);
                    }

                    // Success reports false and the import's return XML.
                    OnFinalizar?.Invoke(false, xRetImp.RetXml);
                }
                catch (ImportacaoPostoException e)
                {
                    // A message box is shown only for local failures that carry no return XML;
                    // every other case is reported through OnFinalizar.
                    if (!e.CancelarMov && e.XmlRetorno == null) Configuracoes.MostrarMensagem("Importar Pedido", e.Message, Mensagem.TpMensagem.Erro);
                    OnFinalizar?.Invoke(e.CancelarMov, e.XmlRetorno);
                }
            }));

        }

        /// <summary>
        /// Returns true only when the server reports success, and refreshes the screen in that
        /// case.
        /// </summary>
        public Boolean Registro_ExtornarImportacao(Guid? xIdOp)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = String.Empty;
                Configuracoes.PostoServer.ServidorPosto.Proc_CancelaEnvioVendaPDV(xIdOp, out xRetTexto, out xRetNumero);
                // The refresh runs on the caller's thread, including both server queries.
                if (xRetNumero == 0) AtualizarTela(false);
                return xRetNumero == 0;

            }
            catch
            {
                // Any exception is reported as false.
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then requires a login with permission 540115. A null password
        /// means the user gave up. The login prompt repeats until the returned value converts to a
        /// non-zero number.
        /// </summary>
        private void Registro_AferirOperacao(Guid? xIdOp)
        {
            String xMsgPerto = Configuracoes.MostrarMensagem("Aferir Abastecimento", "Deseja realmente aferir o abastecimento selecionado? Atenção: Essa operação não poderá ser desfeita.", Mensagem.TpMensagem.Pergunta, new String[] { "Não Aferir", "Aferir Abastecimento" }, "Não Aferir");
            // Only the exact text "Não Aferir" cancels here. Any other returned value goes on to
            // the login prompt.
            if (xMsgPerto == "Não Aferir") return;
            String xSenha = String.Empty;
            Boolean xRepete = false;
            Int32 xOp = Configuracoes.Id_Master;
            do
            {
                // The first prompt passes xRepete false and later prompts pass true. xOp takes the
                // returned login id, and xSenha receives the entered value.
                xOp = Configuracoes.ValidarPermissao(540115, xRepete, Configuracoes.Login_Master, 0, "Confirme seu Login para Aferir o Abastecimento", out xSenha);
                if (xSenha == null)
                {
                    return;
                }
                else
                {
                    if (((String)xSenha).CInt().CBool()) break;
                }
                xRepete = true;
            } while (true);

            try
            {
                Configuracoes.MostrarCarregando("Aferindo Abastecimento", "Estamos Aferindo o Abastecimento Selecionado");
                xRetNumero = 0;
                xRetTexto = String.Empty;
                Boolean xRet = Configuracoes.PostoServer.ServidorPosto.Proc_AferirAbastecimento(xIdOp, out xRetTexto, out xRetNumero);
                if (xRetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Confirmação de Aferição", "Não foi possível aferir o abastecimento. Detalhe: " + xRetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // On success the screen is refreshed with the current highlight kept. On failure
                // the alert is shown and nothing is refreshed.
                AtualizarTela(false);
            }
            catch (Exception e)
            {
                Configuracoes.MostrarMensagem("Confirmação de Aferição", "Ocorreu um erro na aferição do abastecimento. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro);

            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }



        public void Registro_FiltrarVendedor(Int32 idVendedor)
        {
            // Refreshes with the highlight reset. The seller filter used during the fetch comes
            // from the IdVendedor property.
            AtualizarTela(true, idVendedor);
        }
        /// <summary>
        /// Starts the polling thread if none is running. Both queries run on the calling thread,
        /// and the UI work is queued in order.
        /// </summary>
        public void AtualizarTela(Boolean xReiniciaFoco, Int32 idVendedor = 0)
        {
            if (xThConsulta == null)
            {
                xThConsulta = new System.Threading.Thread(new System.Threading.ThreadStart(Registro_ConsultaThread));
                xThConsulta.Start();
            }

            // Scroll positions are taken before the rebuild and restored in the last queued
            // action, after both panels have been refilled.
            Double xVScrollE = this.Dispatcher.Invoke(() => ScrollEsquerda.VerticalOffset);
            // Dispatcher.Invoke works from either thread. This matters because this method is
            // called from the polling thread and also from UI handlers, where the call runs
            // inline.
            Double xHScrollE = this.Dispatcher.Invoke(() => ScrollEsquerda.HorizontalOffset);
            Double xVScrollD = this.Dispatcher.Invoke(() => ScrollRegDetalhe.VerticalOffset);
            Double xHScrollD = this.Dispatcher.Invoke(() => ScrollRegDetalhe.HorizontalOffset);

            // Order of work: pump query, queued relayout, fuelings query, then the queued focus
            // and scroll restore. The dispatcher runs queued actions in order, so both panels are
            // refilled before focus is restored.
            Registro_PesquisarCanais();

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                Registro_RedimensionarTela(false);
            }));

            Registro_LocalizarAbastecimentos();

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // true drops both remembered buttons, so the highlight restarts on the first pump
                // or fueling.
                if (xReiniciaFoco)
                {
                    GridScrollEsquerda.Tag = null;
                    GridScrollRegDetalhe.Tag = null;
                }
                Registro_RetirarFoco();
                // The highlight is restored only while this control is the active item of the main
                // window.
                if (((Principal)Window.GetWindow(this)).GridItemInicializacao.Tag == this) Registro_AdicionarFoco();
                ScrollEsquerda.ScrollToHorizontalOffset(xHScrollE);
                ScrollEsquerda.ScrollToVerticalOffset(xVScrollE);
                ScrollRegDetalhe.ScrollToHorizontalOffset(xHScrollD);
                ScrollRegDetalhe.ScrollToVerticalOffset(xVScrollD);

                // The full resize runs last and regrids the fuelings whose column definitions the
                // fetch cleared.
                Registro_RedimensionarTela(true);

            }));
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Height-only changes are ignored, and width changes relayout without regridding the
            // fuelings.
            if (e.WidthChanged)
            {
                Registro_RedimensionarTela(false);
            }
        }

        /// <summary>
        /// Keyboard handling. Arrow keys move inside a panel; the arrow that points toward the
        /// other panel switches panels or hands focus outside through OnTrocarFoco. Enter
        /// activates, Tab advances, Delete asks to calibrate, and Escape returns to the pumps.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {

            if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down || xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                if (((FrameworkElement)GridGrade.Tag == GridScrollEsquerda))
                {
                    // In the wide layout Left and Right leave the pump list; in the narrow layout
                    // Up and Down do.
                    if (((this.ActualWidth > widthMin) && (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)) || (this.ActualWidth < widthMin) && (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down))
                    {
                        GridGrade.Tag = GridScrollRegDetalhe;
                        Registro_RetirarFoco();
                        // From the pumps, Left leaves this control. Right in wide mode, or Up and
                        // Down in narrow mode, moves to the fuelings panel.
                        if (xEvTecla.Key == Key.Left)
                        {
                            OnTrocarFoco?.Invoke(false);
                        }
                        else
                        {
                            Registro_AdicionarFoco();
                        }
                    }
                    else
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollEsquerda, GridScrollEsquerda, xEvTecla.Key, this, true);
                    }
                }
                else
                {
                    if ((this.ActualWidth > widthMin) && (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right))
                    {
                        // With a single column, Left goes back to the pumps; with several columns,
                        // the arrows move between them.
                        if (GridScrollRegDetalhe.ColumnDefinitions.Count == 1 && xEvTecla.Key == Key.Left)
                        {
                            GridGrade.Tag = GridScrollEsquerda;
                            Registro_RetirarFoco();
                            Registro_AdicionarFoco();
                        }
                        else if (GridScrollRegDetalhe.ColumnDefinitions.Count > 1)
                        {
                            Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollRegDetalhe, GridScrollRegDetalhe, xEvTecla.Key, this, true);
                        }
                        else
                        {
                            // Reached with Right in a single column, or with either key when the
                            // grid has no columns.
                            OnTrocarFoco?.Invoke(xEvTecla.Key == Key.Right);
                        }
                    }
                    else
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollRegDetalhe, GridScrollRegDetalhe, xEvTecla.Key, this, true);
                    }
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                if (((FrameworkElement)GridGrade.Tag == GridScrollEsquerda))
                {
                    // Enter on the pumps toggles the filter of the highlighted tile as if it had
                    // been clicked.
                    btnFiltroBico_Click(GridScrollEsquerda.Tag, null);
                }
                else
                {
                    btnImportarOp_Click(GridScrollRegDetalhe.Tag, null);
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Tab)
            {
                if (((FrameworkElement)GridGrade.Tag == GridScrollEsquerda))
                {
                    GridGrade.Tag = GridScrollRegDetalhe;
                    Registro_RetirarFoco();
                    Registro_AdicionarFoco();
                }
                else if (((FrameworkElement)GridGrade.Tag == GridScrollRegDetalhe))
                {
                    OnTrocarFoco?.Invoke(true);
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Delete)
            {
                if (((FrameworkElement)GridGrade.Tag == GridScrollRegDetalhe))
                {
                    if ((GridScrollRegDetalhe.Tag as Button) != null)
                    {
                        Button xBtn = ((Grid)(GridScrollRegDetalhe.Tag as Button).Content).Children.OfType<Button>().FirstOrDefault();
                        if (xBtn != null) sfButtonAferir_Click(xBtn, null);
                    }
                }
                // Delete is consumed even when nothing is highlighted or the pump panel is active.
                xEvTecla.Handled = true;

            }
            else if (xEvTecla.Key == Key.Escape)
            {
                // Escape is marked handled only when focus was on the fuelings. On the pump panel
                // the key passes on.
                if (((FrameworkElement)GridGrade.Tag == GridScrollRegDetalhe))
                {
                    GridGrade.Tag = GridScrollEsquerda;
                    Registro_RetirarFoco();
                    Registro_AdicionarFoco();
                    xEvTecla.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clicking the selected pump again clears the filter; clicking another pump filters by it.
        /// </summary>
        private void btnFiltroBico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null sender, as from Enter with no highlighted tile, throws here and is
                // swallowed, which leaves the filter unchanged. The refresh below still runs.
                if (IdCanalSelecionado == (sender as Button).Tag.CInt())
                {
                    IdCanalSelecionado = 0;
                }
                else
                {
                    IdCanalSelecionado = (sender as Button).Tag.CInt();
                }
            }
            catch { }
            // Called from a click or Enter on the UI thread, so both server queries in
            // AtualizarTela run on the UI thread.
            AtualizarTela(false);
        }
        private void btnImportarOp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Enter with nothing highlighted passes null, which is ignored.
                if (sender == null) return;
                // Reads the hidden id from the first child of the button content. Any failure,
                // such as the placeholder's TextBlock content failing the Grid cast, is swallowed.
                Registro_ImportarPedido(((TextBlock)((Grid)(sender as Button).Content).Children[0]).Text.CGuid());
            }
            catch { }

        }
    }
}
