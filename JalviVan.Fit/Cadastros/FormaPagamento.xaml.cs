/*
 * Lists pag records, filters them by id or description, and opens an editing panel over the list
 * for adding or changing a record. Registro_LocalizarGrid builds an SQL filter fragment, queries
 * through the Pagamento_Dados instance and assigns the result to the xTb property. That property's
 * setter also passes a single-column copy of the table to the editing panel, so the panel's copy
 * is refreshed on every search. Tag marks the open panel: while it is set, keys go to that panel,
 * and its OnFechou clears Tag, restores tab stops and reloads the list.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Code;
using Funcoes = TorleRix.Util.Funcoes;
using System.IO;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for FormaPagamento.xaml
    /// </summary>
    public partial class FormaPagamento : IKeyDown, IBotaoVoltar
    {
        public delegate void Fechar();

        public event Fechar OnFechou;

        private Pagamento_Dados xForma;
        /// <summary>
        /// Index of the grid cell that holds pag_idPag, read by the edit and delete handlers; it
        /// must follow the grid's column order.
        /// </summary>
        private int CelulaGrid_Id = 2;
        private string TituloTela = "Forma de Pagamento";

        /// <summary>
        /// Backing field of xTb, holding the last search result and staying null until the first
        /// search.
        /// </summary>
        private DataTable xtb;
        public DataTable xTb
        {
            get
            {
                return xtb;
            }
            set
            {
                xtb = value;
                // ToTable(false, ...) keeps every row, duplicates included, but only the pag_idPag
                // column. A null value throws here, and Registro_LocalizarGrid's catch absorbs it.
                this.CadastroFormaPagamento.GridConsulta = xtb.DefaultView.ToTable(false, new string[] { "pag_idPag" });
            }
        }

        /// <summary>
        /// Only defers focus to the filter box: after 100 ms, a background thread hands the call
        /// back through the Dispatcher to the UI thread. No permission is read, so the add button
        /// stays as declared.
        /// </summary>
        public void Show()
        {
            new Thread(() =>
            {
                Thread.Sleep(100);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.txtFiltro.Focus();
                }));
            }).Start();
        }

        public void Registro_BotaoVoltar()
        {
            if (OnFechou != null) OnFechou();
        }

        private void Registro_LocalizarGrid()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Forma de Pagamento", "Estamos Procurando as Formas de Pagamento que mais se adequam ao Filtro Escolhido");

                var xFiltro = string.Empty;

                // The filter stays empty, and every record is queried, when the text box is blank
                // or the combo index is neither 0 nor 1.
                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0://id                      
                            // Converte.CInt puts only a number into the SQL; typing 7 yields " AND
                            // pag_idPag = 7".
                            xFiltro += " AND pag_idPag = " + Converte.CInt(txtFiltro.Text);
                            break;
                        case 1://Descricao
                            // Doubling single quotes keeps the text inside the SQL literal, and
                            // the % wildcards match it anywhere in the description.
                            xFiltro += " AND pag_descPag LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%'";
                            break;
                    }
                }

                // The assignment runs the xTb setter, which also refreshes the editing panel's
                // GridConsulta.
                xTb = this.xForma.Registro_Consulta(xFiltro, "pag_descPag");

                Configuracoes.OcultarCarregando();

                this.PaginacaoGrid.DataSource = xTb;
                this.PaginacaoGrid.DataBind();
            }
            catch (Exception)
            {
                // Any failure, including one thrown in the xTb setter, only hides the loading
                // overlay.
                Configuracoes.OcultarCarregando();
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // A null Tag means the editing panel is closed, so Enter searches and Escape leaves
            // the screen.
            if (this.Tag == null)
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
            else if (this.Tag is IKeyDown)
            {
                (this.Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.dtCalleBex_15)
            {
            }
        }

        public FormaPagamento()
        {
            InitializeComponent();

            // When the editing panel closes, Cadastro_OnFechou resets this screen.
            this.CadastroFormaPagamento.OnFechou += new Controles.cad_FormaPagamento.Fechar(Cadastro_OnFechou);
            this.PaginacaoGrid.Grid = this.GrdPesquisa;
            this.PaginacaoGrid.PainelNenhumRegistro = this.BrdGrid;

            // Connection and ids are copied from Configuracoes once, at construction.
            this.xForma = new Pagamento_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            Configuracoes.Cor_PDV.InicializarCores(this, null);
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(0);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e)));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            var msg = Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta);

            // Any answer other than "Sim" cancels the deletion.
            if (msg != "Sim") return;

            this.xForma.IdPag = Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e));

            this.xForma.Registro_Deletar();

            // RetNumero 1 signals a failed delete, with the reason in RetTexto; any other value
            // reloads the list.
            if (this.xForma.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + this.xForma.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();
        }

        private void Cadastro_OnFechou()
        {
            // Tab stops come back first, then focus; Tag is cleared so keys reach this screen
            // again, and the list reloads after the panel collapses.
            this.cmbFiltro.IsTabStop = true;
            this.txtFiltro.IsTabStop = true;
            this.BtnAdicionar.IsTabStop = true;
            this.BtnPesquisar.IsTabStop = true;

            this.txtFiltro.Focus();
            this.Tag = null;
            this.CadastroFormaPagamento.Visibility = Visibility.Collapsed;

            Registro_LocalizarGrid();
        }

        /// <summary>
        /// Id 0 comes from the add button; any other value is the id of the row being edited.
        /// </summary>
        private void MostrarCadastro(int xId)
        {
            this.cmbFiltro.IsTabStop = false;
            this.txtFiltro.IsTabStop = false;
            this.BtnAdicionar.IsTabStop = false;
            this.BtnPesquisar.IsTabStop = false;

            // Setting Tag makes ManipulaTeclaForm forward keys to the editing panel while it is
            // visible.
            this.Tag = this.CadastroFormaPagamento;
            this.CadastroFormaPagamento.IdForma = xId;
            this.CadastroFormaPagamento.Show(false);
            this.CadastroFormaPagamento.Visibility = Visibility.Visible;
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // The file name carries the time down to the second; exporting before any search
            // passes a null table.
            Configuracoes.Registro_ExportarCSV(this.xTb, Path.Combine(Funcoes.CurrentDirectory, "pagamentos-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
