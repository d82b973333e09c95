/*
 * Drives a product list screen. It builds SQL filter text from a search box and several combo
 * boxes, runs the query through a product data object, and feeds the result to a paging helper
 * bound to the grid. The screen also hosts overlay controls for editing, pre-registration, stock,
 * bulk maintenance and invoice import. Opening an overlay disables tab stops and stores the
 * overlay in Tag so key presses are forwarded to it; each close handler restores tab stops, reruns
 * the search and reloads the combos. An actions menu exports price or scale files in fixed text
 * layouts and switches the grid to inline price editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;
using TorleRix;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for Produtos.xaml
    /// </summary>
    public partial class Produtos : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Data object rebuilt on every Show with the connection string and master and store ids.
        /// Search, delete, inline price saving and every export query go through it. A RetNumero of
        /// 1 is treated as failure everywhere in this class, with RetTexto as the reason.
        /// </summary>
        clProduto.Produto_Dados xProduto;
        /// <summary>
        /// One-shot timer that refills the subcategory combo after a category change. Its tick
        /// handler stops it, so each start leads to at most one refill.
        /// </summary>
        DispatcherTimer xTimerCombo = null;
        /// <summary>
        /// Result of the last search, kept for the CSV export. It stays null until
        /// Registro_LocalizarGrid has succeeded once.
        /// </summary>
        DataTable xTb;

        private bool editarcadastros = false;
        /// <summary>
        /// Numeric format string built once from the configured value decimals, for example N2 when
        /// Casas_Valor is 2.
        /// </summary>
        internal string CasasDecimais = $"N{Configuracoes.Casas_Valor}";

        /// <summary>
        /// True while Show is filling the combos, so selection changes made by the code itself do
        /// not start the subcategory timer.
        /// </summary>
        bool CarregandoTela = true;
        /// <summary>
        /// Grid column index whose cell text is read as the product id by the edit, delete and
        /// inline price handlers.
        /// </summary>
        int CelulaGrid_Id = 3;
        string TituloTela = "Produtos";

        public delegate void Fechar();
        /// <summary>
        /// Raised by Registro_BotaoVoltar, which runs for the back button and for Escape when no
        /// overlay is open.
        /// </summary>
        public event Fechar OnFechou;

        /// <summary>
        /// Each price has a read-only column and an editable twin. True shows the editable sale and
        /// purchase columns and hides the plain ones; false does the reverse. The getter only
        /// returns the stored flag.
        /// </summary>
        private bool EditarCadastros
        {
            get { return editarcadastros; }
            set
            {
                ColEditPreco.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed;
                ColPreco.Visibility = (!value) ? Visibility.Visible : Visibility.Collapsed;
                ColEditCompra.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed;
                ColCompra.Visibility = (!value) ? Visibility.Visible : Visibility.Collapsed;

                editarcadastros = value;
            }
        }

        #region Ordenando Grid

        GridViewColumnHeader ultimoHeaderClick = null;
        ListSortDirection ultimaDirecao = ListSortDirection.Ascending;

        #endregion

        public Produtos()
        {
            // The overlay handlers are subscribed here, once per instance, so calling Show again
            // does not add duplicate close handlers.
            InitializeComponent();
            // The actions menu starts hidden and is toggled by BtnAcoes_Click; most menu actions
            // collapse it again after running.
            MnuAcoes.Visibility = Visibility.Collapsed;
            // Gives the full product editor a reference to the pre-registration control.
            CadastroProduto.xPreCadastro = PreCadastroProduto;
            CadastroProduto.OnFechou += new Controles.cad_Produtos.Fechar(Cadastro_OnFechou);
            PreCadastroProduto.OnFechou += new Controles.cad_ProdutoPreCadastro.Fechar(PreCadastroProduto_OnFechou);
            PreCadastroProduto.OnAbrirListaProduto += new Controles.cad_ProdutoPreCadastro.AbrirListaProduto(PreCadastroProduto_OnAbrirListaProduto);
            CadastroListaProduto.OnFechou += new Controles.cad_ProdutoLista.Fechar(CadastroListaProduto_OnFechou);
            CadastroProdutoEstoque.OnFechou += new Controles.cad_ProdutoEstoque.Fechar(GerenciarEstoque_OnFechou);
            ManutencaoMassa.OnFechou += new Controles.cad_ProdutoManutencao.Fechar(ManutencaoMassa_OnFechou);
            ImportacaoNfe.OnFechou += new Controles.cad_ProdutoImportacaoNFe.Fechar(ImportacaoNfe_OnFechou);
            // Stock-related buttons are hidden only here when stock is not allowed; Show does not
            // check the setting again.
            Registro_VerificaPermissaoEstoque();
            // The paging helper receives the grid and the border panel, and every search later
            // sets its DataSource and calls DataBind.
            PaginacaoGrid.Grid = GrdPesquisa;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;

            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Show()
        {
            // Set first so the combo fills below do not trigger the category handler.
            CarregandoTela = true;
            xProduto = new clProduto.Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            // A new timer is created on each Show, each with its own Tick subscription.
            xTimerCombo = new DispatcherTimer();
            xTimerCombo.Interval = new TimeSpan(0, 0, 0, 0, 100);
            xTimerCombo.Tick += new EventHandler(XTimerCombo_Tick);

            clCadastro.Cadastro_LoginPermissoes xClasse = new clCadastro.Cadastro_LoginPermissoes
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            var temAcesso = xClasse.Registro_Permissao(540135);

            // A null or zero permission result hides the container button; any other integer shows
            // it.
            if (Converte.ToIntNullable(temAcesso) == null || Converte.ToInt(temAcesso) == 0)
            {
                btnVasilhame.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnVasilhame.Visibility = Visibility.Visible;
            }

            // Runs while CarregandoTela is still true, so the selection changes it causes do not
            // start the timer.
            Registro_CarregarCombos();
            // Each time the screen opens, the grid starts in read-only price mode.
            EditarCadastros = false;

            try
            {
                // The grid columns at indexes 8, 10 and 12 are cast to text columns and get
                // fixed-point formats. The first two use the value decimals and the last uses the
                // quantity decimals; with Casas_Valor 3 the format is F3, which shows 2.5 as
                // 2.500. If a cast fails or a column is missing, the exception is caught and the
                // default formats stay.
                DataGridTextColumn DGVCompra = GrdPesquisa.Columns[8] as DataGridTextColumn;
                DataGridTextColumn DGVVenda = GrdPesquisa.Columns[10] as DataGridTextColumn;
                DataGridTextColumn DGQtdeEstoque = GrdPesquisa.Columns[12] as DataGridTextColumn;
                DGVCompra.Binding.StringFormat = $"F{Configuracoes.Casas_Valor}";
                DGVVenda.Binding.StringFormat = $"F{Configuracoes.Casas_Valor}";
                DGQtdeEstoque.Binding.StringFormat = $"F{Configuracoes.Casas_Qtde}";
            }
            catch (Exception e) { }

            // Loading is over, so this direct call does start the timer and fills the
            // subcategories for the category selected by Registro_CarregarCombos.
            CarregandoTela = false;
            cmbCategoria_SelectionChanged(null, null);

            // The focus call is posted back to the UI thread through the Dispatcher, because only
            // that thread may touch the controls. The 100 ms pause makes it run after Show has
            // returned.
            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtFiltro.Focus();
                }));
            }).Start();
        }

        private void XTimerCombo_Tick(object sender, EventArgs e)
        {
            // When a real category is selected (a value above zero), the subcategory list is built
            // from that category's displayed name. Otherwise a fixed encrypted value is passed in
            // place of a name.
            if (cmbCategoria.SelectedValue.CInt() > 0)
                PreencheDrop.Subcategoria(cmbSubcategoria, cmbCategoria.Text, true);
            else
                PreencheDrop.Subcategoria(cmbSubcategoria, "ophd0202".Criptografar("CHAVE_CRIPTOGRAFIA"), true);

            // Selects the last entry, the same default Registro_CarregarCombos uses for category
            // and brand. The timer then stops, so the refill happens once per start.
            cmbSubcategoria.SelectedIndex = cmbSubcategoria.Items.Count - 1;
            xTimerCombo.Stop();
        }

        public void Registro_BotaoVoltar()
        {
            // Does nothing when no handler is subscribed.
            OnFechou?.Invoke();
        }

        private void Registro_VerificaPermissaoEstoque()
        {
            // The stock management, inventory and XML import buttons share this one setting.
            if (!Configuracoes.PermiteEstoque)
            {
                BtnGerenciarEstoque.Visibility = Visibility.Collapsed;
                BtnInventarioEstoque.Visibility = Visibility.Collapsed;
                BtnImportacaoXml.Visibility = Visibility.Collapsed;
            }
        }

        private void Image_Loaded(object sender, RoutedEventArgs e)
        {
            // The image's Tag chooses the status icon: "0" loads the active icon and "1" the
            // inactive one. Any other tag leaves Source unset.
            switch (((Image)sender).Tag.ToString())
            {
                case "0":
                    ((Image)sender).Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/ativo_32.png"));
                    break;
                case "1":
                    ((Image)sender).Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/inativo_32.png"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a WHERE suffix in which every condition starts with " AND ", so the fragments can
        /// be appended in any order. It then runs the query ordered by description and rebinds the
        /// paging helper. The loading overlay is hidden on success and on failure. If an exception
        /// occurs before the rebind, the grid keeps its previous content.
        /// </summary>
        private void Registro_LocalizarGrid()
        {
            try
            {
                Configuracoes.MostrarCarregando(@"Procurando Produtos", @"Estamos Procurando os Produtos que mais se adequam ao Filtro Escolhido");

                var strWhere = string.Empty;
                // Single quotes are doubled so the typed text stays inside the SQL string literal;
                // for example pao d'agua becomes pao d''agua.
                var filtro = txtFiltro.Text.Replace("'", "''");

                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    // The cmbFiltro index picks the field: 0 id, 1 any of the product's codes, 2
                    // description, 3 category, 4 subcategory, 5 brand, 6 NCM. Any other index adds
                    // nothing, and an empty or blank filter skips the whole switch.
                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0:
                            // The id search converts the raw text to an int, so only the number's
                            // digits reach the SQL.
                            strWhere += " AND pro_idProduto = " + txtFiltro.Text.CInt().ToString();
                            break;
                        case 1:
                            // Codes are matched through a separate code table. Complete mode
                            // compares the whole code with no added wildcards, while the other
                            // mode wraps the text in % so it matches anywhere in a code.
                            if (Configuracoes.TpPesquisaCodigo == Configuracoes.TpPesqCodigo.Completo)
                            {
                                strWhere += " AND pro_idProduto IN (SELECT pro_idProduto FROM tbProdutoCodigos WHERE pro_codProduto LIKE '" + filtro + @"' COLLATE Latin1_General_CI_AI)";
                            }
                            else
                            {
                                strWhere += " AND pro_idProduto IN (SELECT pro_idProduto FROM tbProdutoCodigos WHERE pro_codProduto LIKE '%" + filtro + @"%' COLLATE Latin1_General_CI_AI)";
                            }
                            break;
                        case 2:
                            // Spaces become % and a trailing % is added, so the words must appear
                            // in order with anything between them, starting at the beginning of
                            // the text. For example, "arroz tipo" becomes LIKE 'arroz%tipo%'. The
                            // Latin1_General_CI_AI collation ignores case and accents.
                            strWhere += " AND pro_descProduto LIKE '" + filtro.Replace(" ", "%") + @"%' COLLATE Latin1_General_CI_AI ";
                            break;
                        case 3:
                            strWhere += " AND pro_descCategoria LIKE '" + filtro.Replace(" ", "%") + @"%' COLLATE Latin1_General_CI_AI ";
                            break;
                        case 4:
                            strWhere += " AND pro_descSubCategoria LIKE '" + filtro.Replace(" ", "%") + @"%' COLLATE Latin1_General_CI_AI ";
                            break;
                        case 5:
                            strWhere += " AND pro_descMarca LIKE '" + filtro.Replace(" ", "%") + @"%' COLLATE Latin1_General_CI_AI ";
                            break;
                        case 6:
                            // NCM uses a plain prefix match; spaces are not turned into wildcards
                            // here.
                            strWhere += " AND pro_codNcm LIKE '" + filtro + @"%' COLLATE Latin1_General_CI_AI";
                            break;
                        default:
                            break;
                    }
                }

                // Combo filters apply only when the selected value is above zero. They match on
                // the displayed text, not on the id, with quotes doubled the same way as the
                // search box.
                if (cmbCategoria.SelectedValue.CInt() > 0)
                {
                    strWhere += " AND pro_descCategoria LIKE '" + cmbCategoria.Text.Replace("'", "''") + @"' COLLATE Latin1_General_CI_AI ";
                }

                if (cmbSubcategoria.SelectedValue.CInt() > 0)
                {
                    strWhere += " AND pro_descSubCategoria LIKE '" + cmbSubcategoria.Text.Replace("'", "''") + @"' COLLATE Latin1_General_CI_AI ";
                }

                if (cmbMarca.SelectedValue.CInt() > 0)
                {
                    strWhere += " AND pro_descMarca LIKE '" + cmbMarca.Text.Replace("'", "''") + @"' COLLATE Latin1_General_CI_AI ";
                }

                //Produto Pesavel
                switch (cmbProdutoPesavel.Text)
                {
                    // Scale products are those with pro_tpBalanca above zero. Text other than the
                    // two handled options adds no condition.
                    case "Sim":
                        strWhere += " AND pro_tpBalanca > 0 ";
                        break;
                    case "Não":
                        strWhere += " AND pro_tpBalanca = 0 ";
                        break;
                    default:
                        break;
                }

                //Situação Estoque
                switch (cmbSituacaoEstoque.Text)
                {
                    // The stock balance filter compares pro_qSaldo with zero. Unmatched text adds
                    // no condition.
                    case "Positivo":
                        strWhere += " AND pro_qSaldo > 0  ";
                        break;
                    case "Negativo":
                        strWhere += " AND pro_qSaldo < 0  ";
                        break;
                    case "Zerado":
                        strWhere += " AND pro_qSaldo = 0  ";
                        break;
                    default:
                        break;
                }

                // Index 2 of the status combo means no status filter. Index 0 or 1 is used
                // directly as the pro_indStatus value.
                if (cmbSituacao.SelectedIndex.CInt() != 2)
                {
                    strWhere += " AND pro_indStatus = " + cmbSituacao.SelectedIndex.CInt().ToString();
                }

                // Prices and balance are cast to DECIMAL(15, n) with the configured decimals, so
                // they arrive already rounded; with Casas_Valor 2, a price of 12.345 comes back as
                // 12.35.
                var strCampos = $" pro_indStatus, pro_idProduto, pro_codProduto, pro_descProduto, pro_descMedida, pro_descCategoria, CAST(pro_vProd AS DECIMAL(15, {Configuracoes.Casas_Valor})) AS pro_vProd, CAST(pro_qSaldo AS DECIMAL(15, {Configuracoes.Casas_Qtde})) AS pro_qSaldo, CAST(pro_vCompra AS DECIMAL (15, {Configuracoes.Casas_Valor})) AS pro_vCompra ";

                // The last result is also kept in xTb so the CSV export can use it.
                xTb = xProduto.Registro_Consulta(strCampos, strWhere, "pro_descProduto asc", 0);

                Configuracoes.OcultarCarregando();

                // A fresh result is always shown in read-only price mode.
                EditarCadastros = false;
                PaginacaoGrid.DataSource = xTb;
                PaginacaoGrid.DataBind();

                // The stock column is reapplied after each bind and shown only when stock is
                // permitted.
                ColEstoque.Visibility = Configuracoes.PermiteEstoque ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Refills the category and brand combos and selects the last item in each. The close
        /// handlers call it after each overlay closes, so categories or brands created there appear
        /// in the filters.
        /// </summary>
        private void Registro_CarregarCombos()
        {
            PreencheDrop.Categoria(cmbCategoria, true);
            PreencheDrop.Marca(cmbMarca, true);

            cmbCategoria.SelectedIndex = cmbCategoria.Items.Count - 1;
            cmbMarca.SelectedIndex = cmbMarca.Items.Count - 1;
        }

        /// <summary>
        /// Target device family for an export. Registro_GerarCarga maps each member to a dialog
        /// title, a file extension, a stored path setting, a query and a writer method.
        /// </summary>
        enum TpCarga
        {
            Toledo = 0,
            Filizola = 1,
            Tanca = 2,
            Sweda = 3,
            Elgin = 4,
            Gertec = 5
        }

        /// <summary>
        /// Works in two phases. The first switch picks the title, extension and stored target path.
        /// If no path is stored, a save dialog asks for one, and cancelling returns before the
        /// overlay is shown or anything is written. The second switch stores the chosen path back
        /// in the settings, so the next export of that kind goes straight to the same file, and
        /// then queries the rows and calls the matching writer.
        /// </summary>
        private void Registro_GerarCarga(TpCarga xTpCarga)
        {
            var strDir = string.Empty;
            // The enum member's name is used only in the loading message.
            var dContextoDesc = xTpCarga.ToString();

            string tituloDialog = string.Empty;
            string ext = string.Empty;

            switch (xTpCarga)
            {
                case TpCarga.Toledo:
                    {
                        tituloDialog = "Balança";
                        ext = "txt";
                        strDir = Configuracoes.DiretorioCargaBalancaToledo;
                        break;
                    }
                case TpCarga.Filizola:
                    {
                        tituloDialog = "Balança";
                        ext = "txt";
                        strDir = Configuracoes.DiretorioCargaBalancaFilizola;
                        break;
                    }
                case TpCarga.Tanca:
                    {
                        tituloDialog = "Busca Preço";
                        ext = "txt";
                        strDir = Configuracoes.DiretorioBuscarPrecoTanca;
                        break;
                    }
                case TpCarga.Sweda:
                    {
                        tituloDialog = "Busca Preço";
                        ext = "csv";
                        strDir = Configuracoes.DiretorioBuscarPrecoSweda;
                        break;
                    }
                case TpCarga.Elgin:
                    {
                        tituloDialog = "Busca Preço";
                        ext = "csv";
                        strDir = Configuracoes.DiretorioBuscarPrecoElgin;
                        break;
                    }
                case TpCarga.Gertec:
                    {
                        tituloDialog = "Busca Preço";
                        ext = "txt";
                        strDir = Configuracoes.DiretorioBuscarPrecoGertec;
                        break;
                    }
            }

            // An empty or blank stored path opens the dialog; the "Como" click handlers clear the
            // path to force this branch.
            if (string.IsNullOrWhiteSpace(strDir))
            {
                var dialog = new SaveFileDialog
                {
                    Filter = $"Arquivo de Texto (*.{ext})|*.{ext}|Todos Arquivos (*.*)|*.*",
                    DefaultExt = ext
                };

                // ShowDialog returns a nullable bool, so cancelling or closing the dialog, which
                // returns something other than true, aborts the export.
                if (dialog.ShowDialog() != true)
                    return;

                strDir = dialog.FileName;
            }

            try
            {
                DataTable dTable = null;

                // Shown only after the dialog, so the overlay never covers it. The finally block
                // hides it on every exit from the try.
                Configuracoes.MostrarCarregando($"Gerado Arquivo de {tituloDialog}", $"Aguarde um momento enquanto estamos gerando o arquivo para {tituloDialog} {dContextoDesc}.");

                switch (xTpCarga)
                {
                    case TpCarga.Toledo:
                        {
                            // The path is stored before the query runs, so it is kept even when
                            // the query or the write then fails.
                            Configuracoes.DiretorioCargaBalancaToledo = strDir;
                            dTable = xProduto.Registro_ConsultaCargaBalancaToledo();

                            // A null table or a RetNumero of 1 counts as a failed query. RetTexto
                            // becomes the message that the catch block below shows.
                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            SalvarArquivoDt(Configuracoes.DiretorioCargaBalancaToledo, dTable);

                            break;
                        }
                    case TpCarga.Filizola:
                        {
                            Configuracoes.DiretorioCargaBalancaFilizola = strDir;
                            dTable = xProduto.Registro_ConsultaCargaBalancaFilizola();

                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            SalvarArquivoDt(Configuracoes.DiretorioCargaBalancaFilizola, dTable);

                            break;
                        }
                    case TpCarga.Tanca:
                        {
                            Configuracoes.DiretorioBuscarPrecoTanca = strDir;
                            dTable = xProduto.Registro_ConsultaBuscarPrecoTanca();

                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            SalvarArquivoBuscaPrecoTanca(Configuracoes.DiretorioBuscarPrecoTanca , dTable);
                            break;
                        }
                    case TpCarga.Sweda:
                        {
                            Configuracoes.DiretorioBuscarPrecoSweda = strDir;
                            dTable = xProduto.Registro_ConsultaBuscarPrecoTanca();

                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            SalvarArquivoBuscaPrecoSweda(Configuracoes.DiretorioBuscarPrecoSweda , dTable);
                            break;
                        }
                    case TpCarga.Elgin:
                        {
                            Configuracoes.DiretorioBuscarPrecoElgin = strDir;
                            dTable = xProduto.Registro_ConsultaBuscarPrecoElgin();

                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            if (strDir != "")
                            {
                                SalvarArquivoBuscaPrecoElgin(strDir, dTable);
                            } else
                            {
                                SalvarArquivoBuscaPrecoElgin(Configuracoes.DiretorioBuscarPrecoElgin, dTable);
                            }

                            break;
                        }
                    case TpCarga.Gertec:
                        {
                            Configuracoes.DiretorioBuscarPrecoGertec = strDir;
                            dTable = xProduto.Registro_ConsultaBuscarPrecoGertec();

                            if (dTable == null || xProduto.RetNumero == 1)
                            {
                                throw new Exception(xProduto.RetTexto);
                            }

                            if (strDir != "")
                            {
                                SalvarArquivoBuscaPrecoGertec(strDir, dTable);
                            }
                            else
                            {
                                SalvarArquivoBuscaPrecoGertec(Configuracoes.DiretorioBuscarPrecoGertec, dTable);
                            }

                            break;
                        }
                }

                // The success dialog offers to open the folder. The returned button text is
                // compared with the array entries to tell which button was chosen.
                string[] botoes = { "Ok", "Abrir Pasta" };
                var response = Configuracoes.MostrarMensagem($"Gerado Arquivo de {tituloDialog}", $"O arquivo foi gerado com sucesso.\nLocal: {strDir}", Mensagem.TpMensagem.Sucesso, botoes, botoes[0]);

                if (response == botoes[1])
                {
                    // The pattern matches from the start of the path up to its last backslash,
                    // giving the folder: C:\Cargas\itens.txt yields C:\Cargas\. A path with no
                    // backslash does not match, and nothing is opened.
                    var pattern = "^(.+\\\\)*(.+)\\\\";
                    var regex = new System.Text.RegularExpressions.Regex(pattern);

                    if (regex.IsMatch(strDir))
                    {
                        var matches = regex.Match(strDir);
                        var dir = matches.Value;
                        // Starting a process on a folder path opens it in the shell's file
                        // browser.
                        System.Diagnostics.Process.Start(dir);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure ends here as an alert with the exception message. This includes
                // the empty-table exceptions thrown by the writers and I/O errors from
                // WriteAllText.
                Configuracoes.MostrarMensagem($"Gerar Arquivo", $"Não foi possível gerar o arquivo. Motivo: {e.Message}", Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Writes each row's Descricao value as one line, as is, with no other formatting. An empty
        /// table throws before the file is touched, and the caller shows that as an alert.
        /// </summary>
        private void SalvarArquivoDt(string xArquivo, DataTable xdt)
        {
            if (xdt.Rows.Count == 0)
            {
                throw new Exception("Nenhum produto de balança encontrado");
            }

            StringBuilder strArquivo = new StringBuilder();

            foreach (DataRow dr in xdt.Rows)
            {
                strArquivo.AppendLine(dr["Descricao"].CString());
            }

            // WriteAllText creates the file or replaces its whole content.
            File.WriteAllText(xArquivo, strArquivo.ToString());
        }

        /// <summary>
        /// Writes one fixed header line built from digit strings of 13, 20 and 20 characters. It
        /// then writes one pipe-separated line per row with the code, the cleaned description and
        /// the price, each passed through AlinhaDireita.
        /// </summary>
        private void SalvarArquivoBuscaPrecoTanca(string xArquivo, DataTable xdt)
        {
            if (xdt.Rows.Count == 0)
            {
                throw new Exception("Nenhum produto de balança encontrado");
            }

            StringBuilder strArquivo = new StringBuilder();
            strArquivo.AppendLine($"{"1234567890123".AlinhaDireita(" ", 13)} {"12345678901234567890".AlinhaDireita(" ", 20)} {("12345678901234567890").AlinhaEsquerda(" ", 20)}");

            foreach (DataRow dr in xdt.Rows)
            {
                // The price goes through the current culture's ToString and has its commas
                // removed; a value printed as 12,50 becomes 1250. That digit string then goes
                // through AlinhaDireita with a zero fill and width 10.
                var precoUnit = dr["pro_vUnCom"].CString().ToDecimal().ToString().Replace(",", "");
                var codProduto = dr["pro_codProduto"].CString().AlinhaDireita(" ", 13);
                var descProduto = dr["pro_descProduto"].CString().LimpaString().AlinhaDireita(" ", 20);

                precoUnit = precoUnit.AlinhaDireita("0", 10);

                strArquivo.AppendLine($"{codProduto}|{descProduto}|{precoUnit.AlinhaDireita(" ", 20)}");
            }

            File.WriteAllText(xArquivo, strArquivo.ToString());
        }

        /// <summary>
        /// Writes a semicolon-separated file with a header row. Each line holds a code padded with
        /// zeros to 13 characters, a name padded with spaces to 20, the price without a decimal
        /// separator, two empty columns and a fixed origin text.
        /// </summary>
        private void SalvarArquivoBuscaPrecoSweda(string xArquivo, DataTable xdt)
        {
            if (xdt.Rows.Count == 0)
            {
                throw new Exception("Nenhum produto de balança encontrado");
            }

            StringBuilder strArquivo = new StringBuilder();
            strArquivo.AppendLine("Código;Nome;Preço varejo;Preço atacado;NCM;Origem");

            foreach (DataRow dr in xdt.Rows)
            {
                // PadLeft adds zeros only on the left and never shortens, so 789 becomes
                // 0000000000789.
                strArquivo.Append(dr["pro_codProduto"].CString().ParseString(13).PadLeft(13, '0') + ";");
                strArquivo.Append(dr["pro_descProduto"].CString().ParseString(20).PadRight(20, ' ') + ";");
                // The price is formatted with two decimals and both separators are removed, so
                // 12.5 gives 12.50 and then 1250 whichever separator the culture uses. The result
                // goes through AlinhaDireita with a zero fill and width 12.
                strArquivo.Append(dr["pro_vUnCom"].ToDecimal(2).ToString("F2").Replace(",", "").Replace(".", "").AlinhaDireita("0", 12) + ";");
                strArquivo.Append(";");
                strArquivo.Append(";");
                strArquivo.Append("Nacional");

                strArquivo.AppendLine();
            }

            File.WriteAllText(xArquivo, strArquivo.ToString());
        }

        /// <summary>
        /// Writes one line per row, with no header: the code, the cleaned description and the price
        /// with two decimals, separated by pipes.
        /// </summary>
        private void SalvarArquivoBuscaPrecoElgin(string xArquivo, DataTable xdt)
        {
            if (xdt.Rows.Count == 0)
            {
                throw new Exception("Nenhum produto de balança encontrado");
            }

            StringBuilder strArquivo = new StringBuilder();

            StringBuilder strConteudo = new StringBuilder();

            foreach (DataRow dr in xdt.Rows)
            {
                var codProduto = dr["pro_codProduto"].CString();
                var descProduto = dr["pro_descProduto"].CString().LimpaString();
                // decimal.Parse and the 0.00 format both use the current culture, so the stored
                // value's text must parse in that culture. A price of 12.5 is written as 12.50, or
                // as 12,50 under a comma-decimal culture.
                var precoUnit = decimal.Parse(dr["pro_vUnCom"].ToString()).ToString("0.00");


                strConteudo.AppendLine($"{codProduto}|{descProduto}|{precoUnit}");
            }

            File.WriteAllText(xArquivo, strConteudo.ToString());
        }

        /// <summary>
        /// Writes pipe-separated lines that end with a trailing pipe. The code and cleaned
        /// description go through AlinhaDireita with widths 13 and 20, and the two-decimal price
        /// with width 5.
        /// </summary>
        private void SalvarArquivoBuscaPrecoGertec(string xArquivo, DataTable xdt)
        {
            if (xdt.Rows.Count == 0)
            {
                throw new Exception("Nenhum produto encontrado");
            }

            StringBuilder strArquivo = new StringBuilder();

            foreach (DataRow dr in xdt.Rows)
            {
                var precoUnit = dr["pro_vUnCom"].CString().ToDecimal(2).ToString("F2").AlinhaDireita(" ", 5);
                var codProduto = dr["pro_codProduto"].CString().AlinhaDireita(" ", 13);
                var descProduto = dr["pro_descProduto"].CString().LimpaString().AlinhaDireita(" ", 20);

                strArquivo.AppendLine($"{codProduto}|{descProduto}|{precoUnit}|");
            }

            File.WriteAllText(xArquivo, strArquivo.ToString());
        }

        /// <summary>
        /// Sets IsTabStop on every Control that Configuracoes.GetControles finds under GrdModal.
        /// The overlay methods pass false on open and true on close, so Tab does not reach the list
        /// behind an open overlay.
        /// </summary>
        public void Registro_ControlaTabStop(bool xIsTabStop)
        {
            var s = Configuracoes.GetControles<Control>(GrdModal);
            foreach (Control item in s) { item.IsTabStop = xIsTabStop; }
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            MostrarPreCadastro();
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // The id comes from the clicked row's cell at CelulaGrid_Id and is converted to int.
            MostrarCadastro(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e).CInt());
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // Any answer other than "Sim" cancels the delete.
            if (Configuracoes.MostrarMensagem(TituloTela, @"Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim") return;

            xProduto.IdProduto = Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e).CInt();
            xProduto.Registro_Deletar();

            // A RetNumero of 1 means the delete failed, and RetTexto gives the reason. On success
            // the list is searched again so the row disappears.
            if (xProduto.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, @"O registro não pôde ser deletado. Detalhe: " + xProduto.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                Registro_LocalizarGrid();
            }
        }

        /// <summary>
        /// Printing needs a search result with rows; otherwise the method only warns. The answer to
        /// the question chooses between a preview (Visualizar) and direct printing, with Imprimir
        /// as the default button.
        /// </summary>
        private void Registro_ImprimirLista()
        {
            // The ?. operator makes a null DataSource skip the count test, and the second test
            // then catches the null.
            if (PaginacaoGrid.DataSource?.Rows.Count == 0 || PaginacaoGrid.DataSource is null)
            {
                Configuracoes.MostrarMensagem(@"Impressão Lista dos Produtos", @"Liste os Produtos para poder realizar a Impressão", Mensagem.TpMensagem.Alerta);
            }
            else
            {
                var dr = Configuracoes.MostrarMensagem(@"Tipo de Impressão", @"Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new[] { @"Visualizar", @"Imprimir" }, @"Imprimir") == "Visualizar";

                Configuracoes.Registro_ImprimirListaProduto(PaginacaoGrid.DataSource, dr);
            }
        }

        /// <summary>
        /// Makes the same checks as Registro_ImprimirLista but hands the rows to the stock list
        /// report.
        /// </summary>
        private void Registro_ImprimirListaEstoque()
        {
            if (PaginacaoGrid.DataSource?.Rows.Count == 0 || PaginacaoGrid.DataSource is null)
            {
                Configuracoes.MostrarMensagem(@"Impressão Lista dos Produtos do Estoque", @"Liste os Produtos para poder realizar a Impressão", Mensagem.TpMensagem.Alerta);
            }
            else
            {
                var dr = Configuracoes.MostrarMensagem(@"Tipo de Impressão", @"Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new[] { @"Visualizar", @"Imprimir" }, @"Imprimir") == "Visualizar";

                Configuracoes.Registro_ImprimirListaProdutoEstoque(PaginacaoGrid.DataSource, dr);
            }
        }

        /// <summary>
        /// Saves one price typed in the grid. It reloads the product by id and replaces the
        /// purchase or sale price, depending on the text box's name. It saves only when the value
        /// changed, then updates the matching DataSource row so the grid shows the value without a
        /// new query.
        /// </summary>
        private void Registro_SalvarPreco(int xIdProduto, TextBox txt)
        {
            // valor starts as the typed value and is replaced by the stored price once the product
            // is loaded. The catch writes valor back into the box, so a failed save restores the
            // previous price: stored 10.00, typed 12.00, save fails, and the box shows 10.00
            // again.
            decimal valor = txt.Text.ToDecimal();

            try
            {
                // The row is looked up before saving; when no row matches, the grid update is
                // skipped.
                var linhas = PaginacaoGrid.DataSource.Select($" pro_idProduto = {xIdProduto}");

                xProduto.IdProduto = xIdProduto;
                xProduto.Registro_LocalizarID();

                // Any box not named txtVCompra is treated as the sale price box.
                if (txt.Name == "txtVCompra")
                {
                    valor = xProduto.VCompra;
                    xProduto.VCompra = txt.Text.ToDecimal();
                    if (xProduto.VCompra != valor) xProduto.Registro_Salvar();
                    // This check also runs when no save happened, so it reads whatever the last
                    // call on xProduto left in RetNumero.
                    if (xProduto.RetNumero == 1) throw new Exception(xProduto.RetTexto);
                    if (linhas.Length > 0) linhas[0]["pro_vCompra"] = xProduto.VCompra;
                }
                else
                {
                    valor = xProduto.VVenda;
                    xProduto.VVenda = txt.Text.ToDecimal();
                    if (xProduto.VVenda != valor) xProduto.Registro_Salvar();
                    if (xProduto.RetNumero == 1) throw new Exception(xProduto.RetTexto);
                    if (linhas.Length > 0) linhas[0]["pro_vProd"] = xProduto.VVenda;
                }
            }
            catch (Exception ex)
            {
                txt.Text = valor.ToString("F" + Configuracoes.Casas_Valor);
                Configuracoes.MostrarMensagem(@"Alterar Preço", @"Erro ao Alterar o Preço do Produto. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                txt.Focus();
            }
        }

        private void cmbCategoria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while Show is loading the combos; otherwise it starts the timer, which
            // refills the subcategories.
            if (CarregandoTela) return;

            xTimerCombo.Start();
        }

        private void BtnAcoes_Click(object sender, RoutedEventArgs e)
        {
            if (MnuAcoes.Visibility == Visibility.Visible)
            {
                MnuAcoes.Visibility = Visibility.Collapsed;
            }
            else
            {
                MnuAcoes.Visibility = Visibility.Visible;
            }
        }

        private void BtnBuscarPrecoTanca_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Tanca);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clearing the stored path forces the save dialog. Handled stops the click event from
        /// routing further.
        /// </summary>
        private void BtnBuscarPrecoTancaComo_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.DiretorioBuscarPrecoTanca = string.Empty;
            BtnBuscarPrecoTanca_Click(null, null);
            e.Handled = true;
        }

        private void BtnCargaToledo_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Toledo);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnCargaFilizola_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Filizola);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnGerenciarEstoque_Click(object sender, RoutedEventArgs e)
        {
            MostrarGerenciarEstoque(false);
        }

        private void BtnManutencaoMassa_Click(object sender, RoutedEventArgs e)
        {
            MostrarManutencaoMassa();
        }

        /// <summary>
        /// Clears the stored path so the save dialog opens, then reuses the plain click handler.
        /// </summary>
        private void BtnCargaToledoComo_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.DiretorioCargaBalancaToledo = string.Empty;
            BtnCargaToledo_Click(null, null);
            e.Handled = true;
        }

        /// <summary>
        /// Also clears the sector path setting, which Registro_GerarCarga itself does not read.
        /// </summary>
        private void BtnCargaFilizolaComo_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.DiretorioCargaBalancaFilizola = string.Empty;
            Configuracoes.DiretorioCargaBalancaFilizolaSetor = string.Empty;
            BtnCargaFilizola_Click(null, null);
            e.Handled = true;
        }

        private void BtnImportacaoXml_Click(object sender, RoutedEventArgs e)
        {
            MostrarImportacaoNFe();
        }

        #region IKeyDown

        /// <summary>
        /// Routes keys according to Tag. With no overlay open (Tag is null), Enter runs the search
        /// and Escape leaves the screen. When Tag holds an overlay that implements IKeyDown, the
        /// key goes to that overlay instead. Other keys and other Tag values are ignored.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (Tag == null)
            {
                if (xEvTecla.Key == Key.Return)
                {
                    Registro_LocalizarGrid();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape)
                {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
            }
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        #endregion

        #region Eventos Form

        #region Produto

        /// <summary>
        /// Closing the full editor re-enables tab stops and clears Tag so keys come back here. It
        /// also reloads the list and combos so edits and new categories show up.
        /// </summary>
        private void Cadastro_OnFechou()
        {
            Registro_ControlaTabStop(true);
            CadastroProduto.Visibility = Visibility.Collapsed;
            Tag = null;
            Registro_LocalizarGrid();
            Registro_CarregarCombos();
            txtFiltro.Focus();
        }

        #endregion Produto

        #endregion Eventos Form

        #region Submenu paginas

        /// <summary>
        /// A returned id above zero opens the full editor for that product. Focus then goes to the
        /// editor's description box, or back to the filter box when no editor is visible.
        /// </summary>
        private void PreCadastroProduto_OnFechou(int xIdProdutoAbertura)
        {
            PreCadastroProduto.Visibility = Visibility.Collapsed;
            Registro_ControlaTabStop(true);
            Registro_LocalizarGrid();
            Registro_CarregarCombos();

            if (xIdProdutoAbertura > 0)
            {
                MostrarCadastro(xIdProdutoAbertura);
            }

            if (CadastroProduto.IsVisible)
            {
                CadastroProduto.Registro_ControlaTabStop(true);
                CadastroProduto.txtDescProduto.Focus();
            }
            else
            {
                txtFiltro.Focus();
                // Tag is cleared only in this branch. When the editor is open, MostrarCadastro has
                // already set Tag to it.
                Tag = null;
            }
        }

        /// <summary>
        /// Replaces the pre-registration with the product list control, passing along the values it
        /// collected, and routes keys to the list.
        /// </summary>
        private void PreCadastroProduto_OnAbrirListaProduto(int xIdImpostos, string xUnCom, string xNcm, string xVlVenda, string xDescBase, string xCodigo)
        {
            PreCadastroProduto.Visibility = Visibility.Collapsed;
            Tag = CadastroListaProduto;
            CadastroListaProduto.Show(xIdImpostos, xUnCom, xNcm, xVlVenda, xDescBase, xCodigo);
            CadastroListaProduto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returning from the list reopens the pre-registration, not the product grid.
        /// </summary>
        private void CadastroListaProduto_OnFechou()
        {
            CadastroListaProduto.Visibility = Visibility.Collapsed;
            Tag = null;
            MostrarPreCadastro();
        }

        /// <summary>
        /// Also hands the editor the current DataSource and the name of its id column.
        /// </summary>
        private void MostrarCadastro(int xId)
        {
            Registro_ControlaTabStop(false);
            Tag = CadastroProduto;
            CadastroProduto.IdProduto = xId;
            CadastroProduto.Show(PaginacaoGrid.DataSource, "pro_idProduto");
            CadastroProduto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Unlike the other Mostrar methods, this one does not set the control's Visibility.
        /// </summary>
        private void MostrarPreCadastro()
        {
            Registro_ControlaTabStop(false);
            Tag = PreCadastroProduto;
            PreCadastroProduto.Show(false);
        }

        /// <summary>
        /// The flag goes straight to the stock control: the inventory button sends true and the
        /// manage button sends false.
        /// </summary>
        private void MostrarGerenciarEstoque(bool xInventario)
        {
            Registro_ControlaTabStop(false);
            Tag = CadastroProdutoEstoque;
            CadastroProdutoEstoque.Show(xInventario);
            CadastroProdutoEstoque.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Restores the list after stock changes: it closes the overlay and menu, searches again so
        /// the balances refresh, reloads the combos and returns keys and focus to the filter.
        /// </summary>
        private void GerenciarEstoque_OnFechou()
        {
            CadastroProdutoEstoque.Visibility = Visibility.Collapsed;
            Registro_ControlaTabStop(true);
            MnuAcoes.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
            Registro_CarregarCombos();
            txtFiltro.Focus();
            Tag = null;
        }

        /// <summary>
        /// Disables tab stops, routes keys to the bulk maintenance overlay and shows it.
        /// </summary>
        private void MostrarManutencaoMassa()
        {
            Registro_ControlaTabStop(false);
            Tag = ManutencaoMassa;
            ManutencaoMassa.Show();
            ManutencaoMassa.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs the same restore steps as the stock close handler, so bulk changes show up in the
        /// grid.
        /// </summary>
        private void ManutencaoMassa_OnFechou()
        {
            ManutencaoMassa.Visibility = Visibility.Collapsed;
            Registro_ControlaTabStop(true);
            MnuAcoes.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
            Registro_CarregarCombos();
            txtFiltro.Focus();
            Tag = null;
        }

        /// <summary>
        /// Re-enables tab stops on four named controls only, not through Registro_ControlaTabStop
        /// like the other close handlers.
        /// </summary>
        private void ImportacaoNfe_OnFechou()
        {
            ImportacaoNfe.Visibility = Visibility.Collapsed;
            cmbFiltro.IsTabStop = true;
            txtFiltro.IsTabStop = true;
            BtnAdicionar.IsTabStop = true;
            BtnPesquisar.IsTabStop = true;
            MnuAcoes.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
            Registro_CarregarCombos();
            txtFiltro.Focus();
            Tag = null;
        }

        /// <summary>
        /// Disables tab stops through Configuracoes.Registro_ControlaTabStop over this whole
        /// control, not just GrdModal.
        /// </summary>
        private void MostrarImportacaoNFe()
        {
            Configuracoes.Registro_ControlaTabStop(false, this);
            Tag = ImportacaoNfe;
            ImportacaoNfe.Show();
            ImportacaoNfe.Visibility = Visibility.Visible;
        }

        #endregion Submenu paginas

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.VisorPreco)
            {
            }
        }

        private void BtnInventarioEstoque_Click(object sender, RoutedEventArgs e)
        {
            MostrarGerenciarEstoque(true);
        }

        private void BtnImprimirLista_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImprimirLista();
        }

        private void BtnImprimirListaEstoque_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImprimirListaEstoque();
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // Exports xTb to a CSV file in Funcoes.CurrentDirectory. The name carries a 14-digit
            // timestamp down to the second, so each export writes a new file.
            Configuracoes.Registro_ExportarCSV(xTb, System.IO.Path.Combine(Funcoes.CurrentDirectory, "produtos-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }

        private void BtnEditarPrecos_Click(object sender, RoutedEventArgs e)
        {
            // Flips between read-only and editable price columns and closes the menu.
            EditarCadastros = !EditarCadastros;
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        #region Grid

        /// <summary>
        /// Runs when an inline price box loses focus. The text is normalized to the value decimals
        /// (12.5 becomes 12.50 with Casas_Valor 2) before saving. Rows whose id is not positive are
        /// skipped.
        /// </summary>
        private void txtGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            int idProd = Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e).ToInt();

            if (idProd > 0)
            {
                var txt = sender as TextBox;
                txt.Text = Converte.ToDecimal(txt.Text).ToString("F" + Configuracoes.Casas_Valor);
                Registro_SalvarPreco(idProd, txt);
            }
        }

        private void txtGrid_KeyDown(object sender, KeyEventArgs e)
        {
            var txt = sender as TextBox;

            // Enter acts like Tab: it moves focus to the next element, and the lost focus then
            // triggers the save.
            if (e.Key == Key.Return)
            {
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                FrameworkElement keyboardFocus = Keyboard.FocusedElement as FrameworkElement;

                if (keyboardFocus != null)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }

                e.Handled = true;
            }
            else if (txt.Name == "txtVProd")
            {
                // In the sale price box, Shift+D5 turns the typed number into a markup over the
                // value in cell 7. With a cell value of 10 and 30 typed, the result is 10 × 130 /
                // 100 = 13.00, and focus moves on. When the cell value is not above zero, the key
                // is not handled.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (e.Key == Key.D5)
                    {
                        decimal val = Converte.ToDecimal(Configuracoes.RetornaTextoCelula(7, e));
                        
                        if (val > 0)
                        {
                            txt.Text = (val *((Converte.CDecimal(txt.Text) + 100) / 100)).ToString("F" + Configuracoes.Casas_Valor);
                            TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                            FrameworkElement keyboardFocus = Keyboard.FocusedElement as FrameworkElement;

                            if (keyboardFocus != null)
                            {
                                keyboardFocus.MoveFocus(tRequest);
                            }

                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void txtGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            // Selecting all on focus lets a typed value replace the old one instead of being
            // appended to it.
            txt.SelectAll();
        }

        /// <summary>
        /// Sorts the grid's default collection view by one property, clearing any previous sort
        /// descriptions first.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(GrdPesquisa.ItemsSource);

            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        /// <summary>
        /// Sorting goes through the paging helper and then rebinds. Clicking the column that is
        /// currently sorted ascending switches it to descending; any other click sorts ascending.
        /// With OrderByAtual set to "pro_descProduto", a click on that column sets "pro_descProduto
        /// desc", and the next click sets "pro_descProduto" again. Any exception is caught and the
        /// sort is left unchanged.
        /// </summary>
        private void DataGridColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGridColumnHeader column = sender as DataGridColumnHeader;
                string sortBy = GrdPesquisa.Columns[column.DisplayIndex].SortMemberPath;
                string porAtual = PaginacaoGrid.OrderByAtual == null ? "" : PaginacaoGrid.OrderByAtual;

                if (porAtual.Contains(sortBy) && !porAtual.Contains(" desc"))
                {
                    PaginacaoGrid.OrderByAtual = sortBy + " desc";
                }
                else
                {
                    PaginacaoGrid.OrderByAtual = sortBy;
                }

                PaginacaoGrid.DataBind();
            }
            catch { }
        }

        #endregion Grid

        /// <summary>
        /// Shows the container overlay. Unlike the other overlays, it changes neither Tag nor the
        /// tab stops.
        /// </summary>
        private void btnVasilhame_Click(object sender, RoutedEventArgs e)
        {
            cadVasilhame.Show();
            cadVasilhame.Visibility = Visibility;
        }

        private void btnBuscaPrecoSweda_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Sweda);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnBuscarPrecoSwedaComo_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the stored path forces the save dialog before the export runs.
            Configuracoes.DiretorioBuscarPrecoSweda = string.Empty;
            Registro_GerarCarga(TpCarga.Sweda);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnBuscarPrecoElginComo_Click(object sender, RoutedEventArgs e)
        {
            // Clears the stored path so the export asks for a file again.
            Configuracoes.DiretorioBuscarPrecoElgin = string.Empty;
            Registro_GerarCarga(TpCarga.Elgin);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void btnBuscaPrecoSElgin_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Elgin);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void btnBuscaPrecoGertec_Click(object sender, RoutedEventArgs e)
        {
            Registro_GerarCarga(TpCarga.Gertec);
            MnuAcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnBuscarPrecoGertecComo_Click(object sender, RoutedEventArgs e)
        {
            // Clears the stored path, reuses the plain click handler, and marks the click as
            // handled.
            Configuracoes.DiretorioBuscarPrecoGertec = string.Empty;
            btnBuscaPrecoGertec_Click(null, null);
            e.Handled = true;
        }
    }
}
