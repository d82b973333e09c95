/*
 * Lists product modifiers, searches them by description or by id, deletes them, and opens the
 * embedded ProdutoModficadores editor for adding or editing. Each search or delete builds a fresh
 * Modificador_Dados with the connection string and store ids from Configuracoes, so no data object
 * is shared between calls. Show clears the filter and hides the editor before searching. While the
 * editor is open, Tag refers to it and ManipulaTeclaForm forwards keys to it. When it closes, it
 * is hidden, the list is reloaded and Tag is cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for ProdutoModificadores.xaml
    /// </summary>
    public partial class ProdutoModificadores : UserControl, Code.IKeyDown, Code.IBotaoVoltar
    {
        public ProdutoModificadores()
        {
            InitializeComponent();
            // Subscribed once in the constructor, so each close of the editor returns through
            // ProdutoModficadores_OnFechou.
            ProdutoModficadores.OnFechou += new Cadastros.Controles.cad_ProdutoModificador.Fechar(ProdutoModficadores_OnFechou);


            PaginacaoGrid.Grid = GrdPesquisa;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;
        }

        void ProdutoModficadores_OnFechou()
        {
            // The list is reloaded before Tag is cleared, so keys only return to this screen after
            // the refresh.
            ProdutoModficadores.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
            Tag = null;
        }

        public void Show()
        {
            // Resets the filter and hides any open editor, then lists every modifier because the
            // filter text is now empty.
            Registro_LimparTela();
            Registro_LocalizarGrid();
        }

        private void Registro_LimparTela()
        {
            ProdutoModficadores.Visibility = Visibility.Collapsed;
            txtFiltro.Text = string.Empty;

        }
        private void Registro_LocalizarGrid()
        {
            try
            {

                Code.Configuracoes.MostrarCarregando("Procurando Configurações dos Modificadores", "Estamos Procurando as Configurações dos Modificadores");
                Classe.code.clModificadores.Modificador_Dados xModificadorDados = new Classe.code.clModificadores.Modificador_Dados();
                xModificadorDados.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
                xModificadorDados.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
                xModificadorDados.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;


                string xFiltroCombo = String.Empty;
                // Index 0 searches by description substring, with quotes doubled. For example,
                // "ab" gives "mod_descModificador Like'%ab%'".
                if (cmbFiltro.SelectedIndex == 0)
                    if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                        xFiltroCombo += string.Format("       mod_descModificador Like'%{0}%'", txtFiltro.Text.Replace("'", "''"));

                // Index 1 matches the id numerically through Converte.ToInt. For example, "12"
                // gives "mod_idModificador =12". Blank text or any other index leaves the filter
                // empty. Unlike the tax screen, the clause has no leading AND.
                if (cmbFiltro.SelectedIndex == 1)
                    if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                        xFiltroCombo += string.Format("       mod_idModificador ={0}", Converte.ToInt(txtFiltro.Text));

             
              var  xDataTable = xModificadorDados.Registro_Consulta(xFiltroCombo, "",500);
              // The editor later receives this same DataSource through
              // Registro_ExibirModificadorDetalhe.
              PaginacaoGrid.DataSource = xDataTable;
              PaginacaoGrid.DataBind();

            }
            catch (Exception)
            {
                // On failure the BrdGrid panel is shown instead of the grid. The finally block
                // hides the loading overlay whether the search succeeded or not.
                BrdGrid.Visibility = Visibility.Visible;
            }
            finally
            {
             Code.Configuracoes.OcultarCarregando();
            }



        }

        /// <summary>
        /// Called by the delete button with the id from the clicked row. It reports either outcome
        /// to the user.
        /// </summary>
        public void Registro_ExcluirModificador(int xIdModificador)
        {
            try
            {


                Classe.code.clModificadores.Modificador_Dados xModificadorDados = new Classe.code.clModificadores.Modificador_Dados();
                xModificadorDados.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
                xModificadorDados.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
                xModificadorDados.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
                xModificadorDados.IdModificador = xIdModificador;
                xModificadorDados.Registro_Deletar();
                // RetNumero 1 signals failure, and RetTexto gives the reason. Otherwise a success
                // message is shown and the list is reloaded.
                if (xModificadorDados.RetNumero == 1)
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Modificador", "Houve um erro ao Deletar o Modificador. Motivo: " + xModificadorDados.RetTexto, Mensagem.TpMensagem.Erro);
                else
                {
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Modificador", "Registrp deletado com Sucesso.", Mensagem.TpMensagem.Sucesso);
                    Registro_LocalizarGrid();
                }

            }
            catch (Exception erro)
            {
                // Exceptions are shown to the user rather than thrown on to the caller.
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Modificador", "Houve um erro ao Deletar o Modificador. Erro: " + erro.Message, Mensagem.TpMensagem.Erro);
            }

        }

        /// <summary>
        /// A null id opens the editor for a new modifier. The editor also receives the pager's
        /// current data and the name of the id column. Setting Tag afterwards makes the keyboard
        /// route to the editor.
        /// </summary>
        public void Registro_ExibirModificadorDetalhe(int? IdModificador = null)
        {
            ProdutoModficadores.Show(IdModificador, PaginacaoGrid.DataSource, "mod_idModificador");
            ProdutoModficadores.Visibility = Visibility.Visible;
            Tag = ProdutoModficadores;
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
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
                if (Tag is Code.IKeyDown)
                    (Tag as Code.IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_BotaoVoltar()
        {
            if (this.OnFechou != null)
                OnFechou();
        }

        public void Registro_Display()
        {
            // On the ZebraTC21 display model nothing happens. On other models the screen raises
            // OnFechou, if anyone has subscribed.
            if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.ZebraTC21)
            {
                return;
            }

            if (OnFechou != null)
                OnFechou();
        }

        #region Eventos

        public delegate void Fechar();
        public event Fechar OnFechou;
        
        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // Reads cell 2 of the clicked row. When the text yields no integer, the click does
            // nothing.
            int? IdModificador = JalviVan.Fit.Code.Configuracoes.RetornaTextoCelula(2, e).ToIntNullable();
            if (IdModificador != null && IdModificador.HasValue)
                Registro_ExibirModificadorDetalhe(IdModificador);

        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // Same id lookup as edit. Only a value that parses leads to a delete.
            int? IdModificador = JalviVan.Fit.Code.Configuracoes.RetornaTextoCelula(2, e).ToIntNullable();
            if (IdModificador != null && IdModificador.HasValue)
                Registro_ExcluirModificador(IdModificador.Value);
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();

        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            // Null asks the editor for a new record rather than an existing one.
            Registro_ExibirModificadorDetalhe(null);
        }
        #endregion
    }
}
