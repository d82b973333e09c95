/*
 * Lists product tax configurations, filters them by CFOP or by one of several CST columns, and
 * opens the embedded CadastroImpostos editor to add or edit a record. Searches and deletes share
 * one Produto_Imposto object, which the constructor sets up once with the connection string and
 * store ids. Each search stores its result in xTb, whose setter also passes the editor a table
 * holding only the id column, and then binds the result through PaginacaoGrid. While the editor is
 * open, Tag points to it so that keystrokes are forwarded there. Closing the editor clears Tag,
 * restores tab stops and reloads the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using TorleRix;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for ProdutoImpostos.xaml
    /// </summary>
    public partial class ProdutoImpostos : UserControl, Code.IKeyDown, Code.IBotaoVoltar
    {
        /// <summary>
        /// Cell position passed to RetornaTextoCelula by edit and delete to read the clicked row's
        /// tax id.
        /// </summary>
        int CelulaGrid_Id = 2;
        string TituloTela = "Configuração de Impostos";

        /// <summary>
        /// Shared by search and delete. Delete overwrites IdImposto before each call.
        /// </summary>
        Classe.code.clProduto.Produto_Imposto xImposto;

        System.Data.DataTable xtb;
        public System.Data.DataTable xTb
        {
            get { return xtb; }
            set { xtb = value;

                // The editor gets a copy that keeps only pro_idImposto. Passing false for distinct
                // keeps every row, so its row count matches xTb.
                CadastroImpostos.GridConsulta = xtb.DefaultView.ToTable(false, new string[] { "pro_idImposto" });
            }
        }

        public ProdutoImpostos()
        {
            InitializeComponent();

            // Subscribed once here, so every close of the editor comes back through
            // Cadastro_OnFechou.
            CadastroImpostos.OnFechou += new Cadastros.Controles.cad_ProdutoImpostos.Fechar(Cadastro_OnFechou);

            xImposto = new Classe.code.clProduto.Produto_Imposto();
            xImposto.StringConexao = Code.Configuracoes.StringConexao;
            xImposto.Id_Master = Code.Configuracoes.Id_Master;
            xImposto.Id_LojaMaster = Code.Configuracoes.Id_Loja;
            PaginacaoGrid.Grid = GrdPesquisa;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;

            Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Show()
        {
            // Waits 100 ms on a worker thread, then sets focus through Dispatcher.BeginInvoke.
            // Calling Focus straight from the worker would fail, because WPF controls belong to
            // the dispatcher thread.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                Dispatcher.BeginInvoke(new Action(() => {
                    this.txtFiltro.Focus();
                }), null);
            }).Start();
        }

        public void Registro_BotaoVoltar()
        {
            // The null check means nothing happens when no host has subscribed.
            if (this.OnFechou != null)
                OnFechou();
        }

        public delegate void Fechar();
        public event Fechar OnFechou;
                
        private void Registro_LocalizarGrid()
        {
            try
            {
                Code.Configuracoes.MostrarCarregando("Procurando Configurações de Impostos", "Estamos Procurando as Configurações de Impostos que mais se adequam ao Filtro Escolhido", null, false);

                string xFiltro = "";

                // With blank filter text no condition is added, so every configuration is listed.
                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    // Doubles single quotes for the SQL literal, so O'X becomes O''X.
                    string xTexto = txtFiltro.Text.Replace("'", "''");

                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0:
                            // CFOP is compared as a number, so the raw text goes through CInt
                            // instead of the quoted text. For example, "5102" gives " AND pro_Cfop
                            // = 5102".
                            xFiltro += " AND pro_Cfop = " + TorleRix.Util.Converte.CInt(txtFiltro.Text).ToString();
                            break;
                        case 1:
                            xFiltro += " AND pro_icms_cst = '" + xTexto + "'";
                            break;
                        case 2:
                            xFiltro += " AND pro_pis_cst = '" + xTexto + "'";
                            break;
                        case 3:
                            xFiltro += " AND pro_cofins_cst = '" + xTexto + "'";
                            break;
                        case 4:
                            xFiltro += " AND pro_ibsCbs_cst = '" + xTexto + "'";
                            break;
                        case 5:
                            xFiltro += " AND pro_is_cst = '" + xTexto + "'";
                            break;
                    }
                }

                // The DISTINCT select returns one row per id and description pair, ordered by
                // description.
                xTb = xImposto.Registro_Consulta(xFiltro, "pro_descImposto", 0, "DISTINCT pro_idImposto,pro_descImposto");

                // Hidden before binding. The catch below hides it too, so a failure never leaves
                // the overlay showing.
                Code.Configuracoes.OcultarCarregando();
                                
                this.PaginacaoGrid.DataSource = this.xTb;
                this.PaginacaoGrid.DataBind();
            }
            catch
            {
                // Errors are swallowed, and the grid keeps whatever it last showed.
                Code.Configuracoes.OcultarCarregando();
            }

        }
        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {            
            Registro_LocalizarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            // Add passes 0 in place of an existing id.
            MostrarCadastro(0);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(Code.Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e).CInt());
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            if (Code.Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) == "Sim")
            {
                xImposto.IdImposto = Code.Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e).CInt();

                xImposto.Registro_Deletar();

                // RetNumero 1 signals failure, with the detail in RetTexto. Any other value
                // reloads the list so the deleted row disappears.
                if (xImposto.RetNumero == 1)
                {
                    Code.Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xImposto.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
                else
                    Registro_LocalizarGrid();
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // A null Tag means no editor is open, so Enter searches and Escape leaves the screen.
            if (Tag == null)
            {
                if (xEvTecla.Key == Key.Enter)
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
            else
            {
                // With the editor open, every key goes to it instead of being handled here.
                if (Tag is Code.IKeyDown)
                    (Tag as Code.IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_Display()
        {
            if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.ZebraTC21)
            {
                
            }
        }
        private void Cadastro_OnFechou()
        {
            // Reverses MostrarCadastro: the search controls rejoin the tab order and get focus,
            // and Tag is cleared so keys are handled here again. The list is reloaded so edits
            // show.
            cmbFiltro.IsTabStop = true;
            txtFiltro.IsTabStop = true;
            BtnAdicionar.IsTabStop = true;
            BtnPesquisar.IsTabStop = true;

            txtFiltro.Focus();
            
            Tag = null;
            CadastroImpostos.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
        }

        private void MostrarCadastro(int xId)
        {
            // Takes the search controls out of the tab order and sets Tag so ManipulaTeclaForm
            // forwards keys. The id is assigned before Show(false) runs, and the editor becomes
            // visible last.
            cmbFiltro.IsTabStop = false;
            txtFiltro.IsTabStop = false;
            BtnAdicionar.IsTabStop = false;
            BtnPesquisar.IsTabStop = false;
            this.Tag = CadastroImpostos;
            CadastroImpostos.IdImposto = xId;
            CadastroImpostos.Show(false);
            CadastroImpostos.Visibility = Visibility.Visible;

        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // Exports the last search result. The yyyyMMddHHmmss timestamp gives one file name per
            // second, and the names sort in time order.
            Code.Configuracoes.Registro_ExportarCSV(xTb, System.IO.Path.Combine(Funcoes.CurrentDirectory, "impostos-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }

        private void BtnRegras_Click(object sender, RoutedEventArgs e)
        {
        }

    }
}
