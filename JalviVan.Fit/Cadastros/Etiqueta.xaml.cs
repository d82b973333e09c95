/*
 * Lists etiqueta records, filters them by id or description, and opens an editing panel or a
 * printing panel over the list. Show reads one permission to decide whether the add button and the
 * first two grid columns are shown. Registro_LocalizarGrid builds an SQL filter fragment, queries
 * through the Etiqueta_Dados instance and binds the table to the paging control. Tag records which
 * child panel is open: while it is set, key presses go to that panel, and the panel's OnFechou
 * clears Tag, restores tab stops and reloads the list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clEtiqueta;
using System.IO;
using Funcoes = TorleRix.Util.Funcoes;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Lógica interna para Etiqueta.xaml
    /// </summary>
    public partial class Etiqueta : IKeyDown, IBotaoVoltar
    {
        public delegate void Fechar();

        /// <summary>
        /// Raised by Registro_BotaoVoltar so the host can close this screen; it is checked for
        /// null, so having no subscriber is harmless.
        /// </summary>
        public event Fechar OnFechou;

        private Etiqueta_Dados xCad;
        /// <summary>
        /// Last search result, kept for the CSV export; it stays null until the first search.
        /// </summary>
        private DataTable xTb;

        /// <summary>
        /// Index of the grid cell that holds the record id, read by the edit, print and delete
        /// handlers, so it must follow the grid's column order.
        /// </summary>
        private int CelulaGrid_Id = 3;
        private string TituloTela = "Etiquetas";
        /// <summary>
        /// False until Show confirms the permission, so the add button and the edit columns stay
        /// hidden by default.
        /// </summary>
        private bool EditarEtiqueta = false;

        public void Show()
        {
            var xPermissao = new Cadastro_LoginPermissoes
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master
            };
            // Editing is granted only when the permission value converts to exactly 1; any other
            // result leaves it off.
            EditarEtiqueta = Converte.CInt(xPermissao.Registro_Permissao(200301)) == 1;
            BtnAdicionar.Visibility = EditarEtiqueta ? Visibility.Visible : Visibility.Hidden;

            // Focus is deferred: a background thread waits 100 ms, then hands the call back
            // through the Dispatcher, because the text box may only be touched on the UI thread.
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
                Configuracoes.MostrarCarregando("Procurando Etiquetas", "Estamos Procurando os Modelos de Etiquetas que mais se adequam ao Filtro Escolhido");

                // The filter stays empty, and every record is queried, when the text box is blank
                // or the combo index is neither 0 nor 1.
                var xFiltro = string.Empty;

                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0://id                      
                            // The text goes through Converte.CInt, so only a number reaches the
                            // SQL; typing 12 yields " AND eti_idEtiqueta = 12".
                            xFiltro += " AND eti_idEtiqueta = " + Converte.CInt(txtFiltro.Text);
                            break;
                        case 1://Nome
                            // Single quotes are doubled so the text stays inside the SQL literal
                            // (d'agua becomes d''agua), and the % on both sides matches it
                            // anywhere in the description.
                            xFiltro += " AND eti_descEtiqueta LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%'";
                            break;
                    }
                }

                xTb = this.xCad.Registro_Consulta(xFiltro, "eti_descEtiqueta");

                Configuracoes.OcultarCarregando();

                // Column visibility is set again on every search so it follows the permission read
                // in Show.
                GrdEtiqueta.Columns[0].Visibility = EditarEtiqueta ? Visibility.Visible : Visibility.Hidden;
                GrdEtiqueta.Columns[1].Visibility = EditarEtiqueta ? Visibility.Visible : Visibility.Hidden;

                this.PaginacaoGrid.DataSource = xTb;
                this.PaginacaoGrid.DataBind();
            }
            catch (Exception)
            {
                // Any failure only hides the loading overlay; the grid keeps the data it had
                // before.
                Configuracoes.OcultarCarregando();
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // A null Tag means no child panel is open, so Enter searches and Escape leaves the
            // screen.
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

        public Etiqueta()
        {
            InitializeComponent();

            // Both child panels share one close handler, which resets the whole screen whichever
            // panel closed.
            this.CadastroEtiqueta.OnFechou += new Controles.cad_Etiquetas.Fechar(Cadastro_OnFechou);
            this.ImpEtiqueta.OnFechou += new Controles.cad_EtiquetasImpressao.Fechar(Cadastro_OnFechou);
            // The paging control is wired to the grid and the border here, before any search binds
            // data to it.
            this.PaginacaoGrid.Grid = this.GrdEtiqueta;
            this.PaginacaoGrid.PainelNenhumRegistro = this.BrdGrid;

            // Connection and ids are copied from Configuracoes once, at construction.
            this.xCad = new Etiqueta_Dados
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
            // The id comes from cell CelulaGrid_Id of the row whose button raised the event.
            MostrarCadastro(Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e)));
        }

        private void BtnImpressao_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Errors while reading the id or opening the print panel are shown in a message
                // instead of escaping the click handler.
                var xId = Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e));
                MostrarImpressao(xId);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Erro ao abrir a Tela de Impressão. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            var xMsg = Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta);

            // Any answer other than "Sim" cancels the deletion.
            if (xMsg != "Sim") return;

            this.xCad.IdEtiqueta = Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e));

            this.xCad.Registro_Deletar();

            // RetNumero 1 signals a failed delete, with the reason in RetTexto; otherwise the list
            // is reloaded without the removed row.
            if (this.xCad.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + this.xCad.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();
        }

        private void Cadastro_OnFechou()
        {
            // Tab stops come back first, then focus; Tag is cleared so keys reach this screen
            // again, and both panels collapse before the list is reloaded to show any changes.
            AlterarBloqueioCampos(true);

            this.txtFiltro.Focus();
            this.Tag = null;
            this.CadastroEtiqueta.Visibility = Visibility.Collapsed;
            this.ImpEtiqueta.Visibility = Visibility.Collapsed;

            Registro_LocalizarGrid();
        }

        /// <summary>
        /// Id 0 comes from the add button; any other value is the id of the row being edited.
        /// </summary>
        private void MostrarCadastro(int xId)
        {
            AlterarBloqueioCampos(false);

            // Setting Tag makes ManipulaTeclaForm forward every key to this panel.
            this.Tag = this.CadastroEtiqueta;
            this.CadastroEtiqueta.IdEtiqueta = xId;
            this.CadastroEtiqueta.Show();
            this.CadastroEtiqueta.Visibility = Visibility.Visible;
        }

        private void MostrarImpressao(int xId)
        {
            AlterarBloqueioCampos(false);

            this.Tag = this.ImpEtiqueta;
            this.ImpEtiqueta.IdEtiqueta = xId;
            this.ImpEtiqueta.Show();
            this.ImpEtiqueta.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// False takes the filter controls out of the tab order while a panel covers them; true
        /// puts them back.
        /// </summary>
        private void AlterarBloqueioCampos(bool xTabStop)
        {
            this.cmbFiltro.IsTabStop = xTabStop;
            this.txtFiltro.IsTabStop = xTabStop;
            this.BtnAdicionar.IsTabStop = xTabStop;
            this.BtnPesquisar.IsTabStop = xTabStop;
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // The file name carries the time down to the second, so two exports within the same
            // second get the same name.
            Configuracoes.Registro_ExportarCSV(this.xTb, Path.Combine(Funcoes.CurrentDirectory, "etiquetas-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
