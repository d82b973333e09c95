/*
 * Lists promotions in a WPF user control and lets the user search, add, edit, deactivate and
 * export them. Registro_LocalizarGrid builds an SQL condition from the status combo, filter combo
 * and text box, queries through xPromocao and binds the table to the paging grid. Setting xTb also
 * passes the description column to the embedded CadastroPromocao editor. While the editor is open,
 * Tag holds it, keys are forwarded to it and the search controls lose their tab stops. Closing the
 * editor undoes this and reloads the grid.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros {
    /// <summary>
    /// Lógica interna para Promocoes.xaml
    /// </summary>
    public partial class Promocoes : UserControl, Code.IKeyDown, Code.IBotaoVoltar {
        /// <summary>
        /// Set up once in the constructor with the connection string and ids, then reused for every
        /// query and deactivation, so IdPromocao and the dates set on it carry over between calls.
        /// </summary>
        private JalviVan.Fit.Classe.code.clPromocao.Promocao_Dados xPromocao;
        /// <summary>
        /// The setter reads value.DefaultView, so assigning null throws. Any assignment also
        /// replaces the editor's GridConsulta with a copy holding only the pro_descPromocao column.
        /// </summary>
        public DataTable xTb {
            get { return xtb; }
            set { xtb = value;
                CadastroPromocao.GridConsulta = xtb.DefaultView.ToTable(false, new string[] { "pro_descPromocao" });
            }
        }
        private DataTable xtb;

        /// <summary>
        /// Waits 100 ms on a background thread, then moves focus to txtFiltro through the
        /// Dispatcher, because focus must be set on the UI thread.
        /// </summary>
        public void Show() {
            new System.Threading.Thread(delegate () {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() => { txtFiltro.Focus(); }));
            }).Start();
        }

        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Promoções";
        
        public Promocoes() {
            InitializeComponent();
            // The editor's close event leads back here to restore this screen's controls and
            // refresh the list.
            CadastroPromocao.OnFechou += new Controles.cad_Promocoes.Fechar(Cadastro_OnFechou);

            xPromocao = new Classe.code.clPromocao.Promocao_Dados();
            xPromocao.StringConexao = Code.Configuracoes.StringConexao;
            xPromocao.Id_Master = Code.Configuracoes.Id_Master;
            xPromocao.Id_LojaMaster = Code.Configuracoes.Id_Loja;

            PaginacaoGrid.Grid = GrdPesquisa;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;

            Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Registro_BotaoVoltar() {
            if (OnFechou != null) OnFechou();
        }

        private void Registro_LocalizarGrid() {
            try {
                // Any exception below is swallowed silently, and the finally block always hides
                // this loading overlay.
                Code.Configuracoes.MostrarCarregando("Procurando Promoções", "Estamos Procurando as Promoções que mais se adequam ao Filtro Escolhido");

                string xFiltro = string.Empty;

                // Index 2 means no status filter. Any other index is used as the status value
                // itself, so index 0 appends " AND pro_indStatus = 0".
                if(cmbSituacao.SelectedIndex != 2)
                    xFiltro += " AND pro_indStatus = " + cmbSituacao.SelectedIndex.ToString();

                if (!string.IsNullOrWhiteSpace(txtFiltro.Text)) {
                    // Single quotes are doubled so the text stays inside the SQL literals below.
                    // For example, O'Neil becomes O''Neil.
                    string xTexto = txtFiltro.Text.Replace("'", "''");
                    switch (cmbFiltro.SelectedIndex) {
                        //Nome
                        case 0:
                            // Only a trailing % is added, so the description must start with the
                            // typed text.
                            xFiltro += " AND pro_descPromocao LIKE '" + xTexto + "%'";
                            break;
                        //codigo de barra               
                        case 1:
                            // Keeps promotions whose rule items include a product with a matching
                            // code. In Completo mode the code must match in full. Otherwise it is
                            // wrapped as %text% and may match anywhere.
                            xFiltro += string.Format(@" AND EXISTS (SELECT c.pro_idProduto FROM tbProdutoCodigos c 
                                     INNER JOIN tbPromocaoItens i 
                                     ON c.pro_idProduto = i.pro_idProduto
                                    INNER JOIN tbPromocaoRegras r 
                                     ON i.pro_idPromocaoRegra = r.pro_idPromocaoRegra
                                    WHERE r.pro_idPromocao = tbPromocaoDados.pro_idPromocao
                                    AND c.pro_codProduto LIKE '{0}' COLLATE Latin1_General_CI_AI)",
                                     Code.Configuracoes.TpPesquisaCodigo == Code.Configuracoes.TpPesqCodigo.Completo ? xTexto : '%' + xTexto + '%');
                            break;
                        //Nome
                        case 2:
                            // Spaces become %, so "leite int" becomes "leite%int%". This matches
                            // product descriptions that start with those words in that order, with
                            // anything between them.
                            xFiltro += string.Format(@" AND EXISTS (SELECT d.pro_idProduto FROM tbProdutoDados d 
                                     INNER JOIN tbPromocaoItens i 
                                     ON d.pro_idProduto = i.pro_idProduto
                                    INNER JOIN tbPromocaoRegras r 
                                     ON i.pro_idPromocaoRegra = r.pro_idPromocaoRegra
                                    WHERE r.pro_idPromocao = tbPromocaoDados.pro_idPromocao
                                    AND d.pro_descProduto LIKE '{0}' COLLATE Latin1_General_CI_AI)",
                                     xTexto.Replace(" ", "%") + '%');
                            break;
                    }
                }

                // Assigning through the property also refreshes the editor's lookup grid before
                // the table is bound here.
                xTb = xPromocao.Registro_ConsultaTela(xFiltro, "pro_descPromocao", 0);
                PaginacaoGrid.DataSource = xTb;
                PaginacaoGrid.DataBind();
            }
            catch {

            }
            finally { Code.Configuracoes.OcultarCarregando(); }
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e) {
            Registro_LocalizarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e) {
            MostrarCadastro(null);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e) {
            // Each row's button carries the promotion id in its Tag.
            MostrarCadastro(Converte.CGuid((sender as Button).Tag));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e) {
            if (Code.Configuracoes.MostrarMensagem(TituloTela,
                                                "Deseja realmente desativar este registro?",
                                                Mensagem.TpMensagem.Pergunta) != "Sim")
                return;
            
            xPromocao.IdPromocao = Converte.CGuid((sender as Button).Tag);

            // Both dates are cleared on the shared object before Registro_Desativar is called.
            xPromocao.DInicio = null;
            xPromocao.DFinal = null;

            xPromocao.Registro_Desativar();

            // A RetNumero of 1 is treated as failure and RetTexto is shown. Any other value
            // reloads the grid.
            if (xPromocao.RetNumero == 1) {
                Code.Configuracoes.MostrarMensagem(TituloTela,
                                                   "O registro não pôde ser desativadi. Detalhe: " + xPromocao.RetTexto,
                                                   Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();
        }

        /// <summary>
        /// While Tag is null, Enter runs the search and Escape raises OnFechou. While the editor is
        /// open, every key is passed to it.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla) {
            if (Tag == null) {
                if (xEvTecla.Key == Key.Return) {
                    Registro_LocalizarGrid();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape) {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
            }
            else if (Tag is Code.IKeyDown) {
                (Tag as Code.IKeyDown).ManipulaTeclaForm(xEvTecla);
            }

        }

        public void Registro_Display() {
            if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Nenhum) { }
        }

        /// <summary>
        /// Clearing Tag sends keys back to this screen's handler.
        /// </summary>
        private void Cadastro_OnFechou() {
            cmbFiltro.IsTabStop = true;
            txtFiltro.IsTabStop = true;
            cmbSituacao.IsTabStop = true;
            BtnAdicionar.IsTabStop = true;
            BtnPesquisar.IsTabStop = true;

            txtFiltro.Focus();
            Tag = null;
            CadastroPromocao.Visibility = Visibility.Hidden;

            Registro_LocalizarGrid();
        }

        /// <summary>
        /// A null id opens the editor for a new promotion. Turning off tab stops keeps Tab inside
        /// the editor overlay, and any exception leaves the screen as it is.
        /// </summary>
        private void MostrarCadastro(Guid? xId) {
            try {
                cmbFiltro.IsTabStop = false;
                txtFiltro.IsTabStop = false;
                cmbSituacao.IsTabStop = false;
                BtnAdicionar.IsTabStop = false;
                BtnPesquisar.IsTabStop = false;

                Tag = CadastroPromocao;
                CadastroPromocao.IdPromocao = xId;
                CadastroPromocao.Show(xTb, "pro_idPromocao");
                CadastroPromocao.Visibility = Visibility.Visible;
            }
            catch { }
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e) {
            // The yyyyMMddHHmmss stamp gives a 14-digit name per second, written to the current
            // directory.
            Code.Configuracoes.Registro_ExportarCSV(xTb, System.IO.Path.Combine(Funcoes.CurrentDirectory, "promocoes-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
