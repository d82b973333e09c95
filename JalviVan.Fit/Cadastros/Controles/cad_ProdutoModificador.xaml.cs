/*
 * Lets the user edit one modifier record and the list of products linked to it, inside a WPF user
 * control. Show clears the screen and loads the modifier through Modificador_Dados.
 * Registro_Localizar then loads its product links through Modificador_Produtos into a grid whose
 * value column holds preformatted text. The IdModificador field is the shared state: saving the
 * modifier and every product operation read it, and 0 means the modifier is not saved yet, which
 * blocks adding products. Products are edited in a modal panel, where a product is found through
 * the embedded generic search control, and product saves and deletes reload the grid. The host is
 * told to close the control through the OnFechou event, raised among others by the exit button, by
 * Escape with no modal open, by load failures and by a successful delete.
 */
using static JalviVan.Fit.Classe.code.clModificadores;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using JalviVan.Fit.Style;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_ProdutoMidificador.xaml
    /// </summary>
    public partial class cad_ProdutoModificador : UserControl, IKeyDown
    {
        #region "DECLARAÇÕES"
        /// <summary>
        /// variavel para manipular os registros
        /// </summary>
        private string NomeColunaId;
        /// <summary>
        /// Grid handed in by Show and used with NomeColunaId by Registro_Paginacao to step to a
        /// neighbouring record; Show stores it only after the first record has been loaded.
        /// </summary>
        private DataTable dtGridPaginacao;
        /// <summary>
        /// One timer shared by the main and the modal status lines; Registro_AlterarEdicao starts
        /// it to put the success message back to the editing message after 5 seconds, and stops it
        /// when asked to.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        /// <summary>
        /// Id of the modifier on screen. 0 means new or unsaved. Registro_PreencherDados and a
        /// successful save set it, Registro_LimparTelaModificador resets it, and Registro_Localizar
        /// filters the product links by it.
        /// </summary>
        private int IdModificador = 0;

        /// <summary>
        /// Signature of OnFechou, raised with no arguments to tell the host to close or hide this
        /// control.
        /// </summary>
        public delegate void Fechar();

        // Declaração do evento
        public event Fechar OnFechou;
        #endregion

        #region "CONSTRUTORES"
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="cad_ProdutoModificador"/>.
        /// </summary>
        public cad_ProdutoModificador()
        {
            InitializeComponent();
            // Created once and reused by every call of Registro_AlterarEdicao, so a pending revert
            // from one message can still fire after a later one.
            xTimerMensagem = new DispatcherTimer();
            // Subscribed once in the constructor, so choosing a row in the search results passes
            // its id to Registro_LocarlizarModificadorProduto, which fills the modal's product
            // fields.
            CtrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
        }
        #endregion

        #region "MANIPULAÇÃO DE REGISTROS"
        /// <summary>
        /// Redefine o registro
        /// </summary>
        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // ManipulaRegistroGrid gets the stored grid, the direction, the id column name and the
            // current IdModificador, and returns the id to show. Only a positive id loads a
            // record; 0 or a negative result leaves the current record on screen.
            int IdModificadorSelecionado = Configuracoes.ManipulaRegistroGrid(dtGridPaginacao, xDirecao, NomeColunaId, IdModificador);
            if (IdModificadorSelecionado > 0) Registro_PreencherDados(IdModificadorSelecionado);
        }
        /// <summary>
        /// Redefine o registro
        /// </summary>
        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            // The four navigation buttons differ only in the direction they pass to
            // Registro_Paginacao.
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }
        /// <summary>
        /// Voltar registro.
        /// </summary>
        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }
        /// <summary>
        /// Avançar registro.
        /// </summary>
        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }
        /// <summary>
        /// Último registro.
        /// </summary>
        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }
        #endregion

        #region "REGISTRO REGINAL"
        public void Registro_Display()
        {
            // Does nothing when no display model is configured; otherwise it raises OnFechou so
            // the host can close this control.
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Nenhum) return;
            OnFechou?.Invoke();
        }

        /// <summary>
        /// Manipulador de teclas
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Escape works on two levels: with the product modal hidden it asks the host to close
            // the control, and with the modal open it only clears and hides the modal.
            if (e.Key == Key.Escape)
            {
                // BrdModal's visibility is what marks the modal as open; Registro_ExibirModal sets
                // it together with GrdModal.
                if (BrdModal.Visibility != System.Windows.Visibility.Visible)
                {
                    OnFechou?.Invoke();
                    return;
                }
                // Clearing runs before hiding, so the modal is empty when it is shown again.
                Registro_LimparDadosModal();
                Registro_ExibirModal(false);
            }
        }

        /// <summary>
        /// Localizar Produtos do Modificador.
        /// </summary>
        public void Registro_Localizar()
        {
            try
            {
                Modificador_Produtos objModificadorProduto = new();
                objModificadorProduto.IdModificador = IdModificador;
                objModificadorProduto.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificadorProduto.Id_Master = Configuracoes.Id_Master;
                objModificadorProduto.StringConexao = Configuracoes.StringConexao;
                // Extra condition added to the query; IdModificador is an int, so only digits go
                // into the SQL text. With id 7 the clause reads AND mod_idModificador = 7.
                string Filtro = $@"AND   mod_idModificador = {IdModificador.ToString()}";
                // Returns the product links of the current modifier; null or zero rows take the
                // placeholder branch below.
                DataTable dtModificadores = objModificadorProduto.Registro_Consulta(Filtro, "mod_ordem", 0);
                if (dtModificadores is not null && dtModificadores.Rows.Count > 0)
                {
                    // Rows are copied into a new table so that mod_valor can be a display string
                    // instead of a decimal.
                    DataTable dtModificadoresNovo = new DataTable();
                    dtModificadoresNovo.Columns.Add("mod_idModProd", typeof(int));
                    dtModificadoresNovo.Columns.Add("mod_idModificador", typeof(int));
                    dtModificadoresNovo.Columns.Add("mod_descModificador", typeof(string));
                    dtModificadoresNovo.Columns.Add("mod_idProduto", typeof(int));
                    dtModificadoresNovo.Columns.Add("mod_descProduto", typeof(string));
                    dtModificadoresNovo.Columns.Add("mod_ordem", typeof(int));
                    dtModificadoresNovo.Columns.Add("mod_valor", typeof(string));
                    foreach (DataRow drModificador in dtModificadores.Rows)
                    {
                        DataRow newRow = dtModificadoresNovo.NewRow();
                        // Read as a nullable decimal so that a missing value and zero can both
                        // become the dash below.
                        decimal? mod_value = Converte.ToDecimalNullable(drModificador["mod_valor"]);
                        int mod_IdModProd = Converte.ToInt(drModificador["mod_idModProd"]);
                        int mod_IdModificador = Converte.ToInt(drModificador["mod_idModificador"]);
                        string mod_DescModificador = Converte.ParseString(drModificador["mod_descModificador"]);
                        int mod_IdProduto = Converte.ToInt(drModificador["mod_idProduto"]);
                        string mod_DescProduto = Converte.ParseString(drModificador["mod_descProduto"]);
                        int mod_Ordem = Converte.ToInt(drModificador["mod_ordem"]);
                        // Example: null or 0 shows "-", and 12.5 shows "12.50" (the decimal
                        // separator follows the current culture).
                        if (!mod_value.HasValue || mod_value.Value == 0)
                            newRow["mod_valor"] = "-";
                        else
                            newRow["mod_valor"] = Converte.ToDecimal(mod_value).ToString("F2");
                        // Column order matters: mod_idModProd has to stay at index 0, because the
                        // grid's edit and delete buttons read dataRow[0].
                        newRow["mod_idModProd"] = mod_IdModProd;
                        newRow["mod_idModificador"] = mod_IdModificador;
                        newRow["mod_descModificador"] = mod_DescModificador;
                        newRow["mod_idProduto"] = mod_IdProduto;
                        newRow["mod_descProduto"] = mod_DescProduto;
                        newRow["mod_ordem"] = mod_Ordem;
                        dtModificadoresNovo.Rows.Add(newRow);
                    }

                    // With rows, the grid is shown and the empty-list border BrdGrid is hidden
                    // before the new table is bound.
                    ScrollCodigos.Visibility = Visibility.Visible;
                    GrdProdutos.Visibility = Visibility.Visible;
                    BrdGrid.Visibility = Visibility.Hidden;
                    GrdProdutos.DataContext = dtModificadoresNovo;
                }
                else
                {
                    // With no rows, only the visibility changes; the previous DataContext stays
                    // bound but hidden, and Registro_LimparTelaModificador is what sets it to
                    // null.
                    BrdGrid.Visibility = Visibility.Visible;
                    GrdProdutos.Visibility = Visibility.Hidden;
                }
                // Puts the main status line back to the editing message without stopping the
                // timer.
                Registro_AlterarEdicao(false, false, false);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Pesquisar Produtos", "Houve um erro ao pesquisar os Produtos </br>Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
        }

        /// <summary>
        /// Acionar botao voltar
        /// </summary>
        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        /// Salvar Registro
        /// </summary>
        private void Registro_SalvarModificador()
        {
            try
            {
                // A blank or whitespace-only description stops the save before any object is
                // built.
                if (string.IsNullOrWhiteSpace(txtDescricaoModificador.Text))
                {
                    Configuracoes.MostrarMensagem("Salvar Modificador", "É obrigatorio a preenchimento do Campo Descrição", Mensagem.TpMensagem.Alerta);
                    return;
                }
                Modificador_Dados objModificador = new Modificador_Dados();
                objModificador.DescModificador = txtDescricaoModificador.Text;
                objModificador.IdModificador = IdModificador;
                // Turns the combo text into the stored number; see Registro_RetornaTpValor for the
                // mapping.
                objModificador.TpValor = Registro_RetornaTpValor(cmbValor.Text);
                objModificador.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificador.Id_Master = Configuracoes.Id_Master;
                objModificador.StringConexao = Configuracoes.StringConexao;
                // Registro_Salvar reports through RetNumero and RetTexto rather than by throwing;
                // RetNumero 1 means failure, and RetTexto is then shown to the user.
                objModificador.Registro_Salvar();
                if (objModificador.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Salvar Modificador", "Houve um erro ao salvar o Modificador \nErro: " + objModificador.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                // Reads the id back from objModificador after the save, so whatever id
                // Registro_Salvar leaves there becomes the current one; adding products later
                // depends on it not being 0.
                IdModificador = objModificador.IdModificador;
                txtIdModificador.Text = IdModificador.ToString();
                // TpValor is used straight as the combo index, so the combo's item order has to
                // match the 0, 1, 2 values from Registro_RetornaTpValor.
                cmbValor.SelectedIndex = objModificador.TpValor;
                IdModificador = IdModificador;
                // Shows the success message on the main screen; the timer puts the editing message
                // back after 5 seconds.
                Registro_AlterarEdicao(false, true, false);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Salvar Modificador", "Houve um erro ao salvar o Modificador \nErro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
        }

        /// <summary>
        /// Limpar dados da tela
        /// </summary>
        private void Registro_LimparTelaModificador()
        {
            // Limpar labels
            IdModificador = 0;
            // Resets the main fields and the modal's product fields, and hides the product grid
            // and the modal grid.
            txtDescricaoModificador.Text = string.Empty;
            txtIdModificador.Text = string.Empty;
            GrdProdutos.DataContext = null;
            GrdProdutos.Visibility = Visibility.Hidden;
            GrdModal.Visibility = Visibility.Hidden;
            BrdGrid.Visibility = Visibility.Visible;
            cmbValor.SelectedIndex = 0;
            txtFiltroProduto.Text = string.Empty;
            txtIdProduto.Text = string.Empty;
            txtNovoValor.Text = string.Empty;
            txtCodigoModificadoProduto.Text = string.Empty;
            // The last argument stops the timer, so a pending success revert cannot overwrite the
            // fresh editing message.
            Registro_AlterarEdicao(false, false, true);
        }

        /// <summary>
        /// Retornar tpValor
        /// </summary>
        /// <param name="Valor"></param>
        /// <returns></returns>
        private int Registro_RetornaTpValor(string Valor)
        {
            // Case-insensitive because of ToUpper: "Soma" gives 0, "rateia" gives 1, "MAIOR" gives
            // 2, and any other text, including an empty combo, also gives 1.
            switch (Valor.ToUpper())
            {
                case "SOMA":
                    return 0;
                case "RATEIA":
                    return 1;
                case "MAIOR":
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Preencher dados com o ID 
        /// </summary>
        /// <param name="IdModificador"></param>
        private void Registro_PreencherDados(int? IdModificador)
        {
            try
            {
                // Validar
                if (!IdModificador.HasValue || IdModificador.Value == 0) return;
                // The parameter shadows the field, so this. is needed to store the id that the
                // later queries and saves use.
                this.IdModificador = IdModificador.Value;

                // Preencher
                Modificador_Dados objModificador = new Modificador_Dados();
                objModificador.IdModificador = this.IdModificador;
                objModificador.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificador.Id_Master = Configuracoes.Id_Master;
                objModificador.StringConexao = Configuracoes.StringConexao;
                // Fills DescModificador and TpValor on the object when it succeeds; the result is
                // checked through RetNumero.
                objModificador.Registro_LocalizarID();
                if (objModificador.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Localizar Modificador", "Houve um problema para localizar o Modificador. Detalhes: " + objModificador.RetTexto, Mensagem.TpMensagem.Erro);
                    // A failed load asks the host to close the control instead of leaving a
                    // half-filled screen.
                    OnFechou?.Invoke();
                    return;
                }
                txtIdModificador.Text = this.IdModificador.ToString();
                txtDescricaoModificador.Text = objModificador.DescModificador;
                cmbValor.SelectedIndex = objModificador.TpValor;
                // The product grid is reloaded only after IdModificador has been updated, because
                // Registro_Localizar filters by the field.
                Registro_Localizar();
                Registro_AlterarEdicao(false, false, false);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Localizar Modificador", "Houve um Erro para localizar o Modificador. Detalhes: " + ex.Message, Mensagem.TpMensagem.Erro);
                OnFechou?.Invoke();
                return;
            }
        }

        /// <summary>
        /// Deletar Modificador
        /// </summary>
        private void Registro_DeletarModificadorDados(int? IdModificadorDados)
        {
            // The delete button has the same description rule as saving, so a blank description
            // blocks the delete.
            if (string.IsNullOrWhiteSpace(txtDescricaoModificador.Text))
            {
                Configuracoes.MostrarMensagem("Salvar Modificador", "É obrigatorio a preenchimento do Campo Descrição", Mensagem.TpMensagem.Alerta);
                return;
            }
            // The id comes from txtIdModificador in BtnDeletar_Click; a null id returns without a
            // message.
            if (!IdModificadorDados.HasValue) return;
            Modificador_Dados objModificador = new Modificador_Dados();
            objModificador.DescModificador = txtDescricaoModificador.Text;
            // The object gets the description and value type as well as the id, the same way the
            // save does.
            objModificador.IdModificador = IdModificadorDados!.Value;
            objModificador.TpValor = Registro_RetornaTpValor(cmbValor.Text);
            objModificador.Id_LojaMaster = Configuracoes.Id_Loja;
            objModificador.Id_Master = Configuracoes.Id_Master;
            objModificador.StringConexao = Configuracoes.StringConexao;
            objModificador.Registro_Deletar();
            if (objModificador.RetNumero == 1)
            {
                // A failed delete shows RetTexto as a warning and keeps the control open.
                Configuracoes.MostrarMensagem("Deletar Modificador", objModificador.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }
            else
            {
                // A successful delete shows RetTexto as a success message and then raises
                // OnFechou, because the record on screen no longer exists.
                Configuracoes.MostrarMensagem("Deletar Modificador", objModificador.RetTexto, Mensagem.TpMensagem.Sucesso);
                OnFechou?.Invoke();
            }
        }

        /// <summary>
        /// Alterar o bloco de edição
        /// </summary>
        private void Registro_AlterarEdicao(bool Modal, bool Atualizado, bool AlterarTimer)
        {
            // Picks the label and image pair: the modal's when Modal is true, otherwise the main
            // screen's.
            Image? xImg = null;
            TextBlock? xLbl = null;
            if (Modal)
            {
                xLbl = LblEdicaoTelaModal;
                xImg = ImgEdicaoTelaModal;
            }
            else
            {
                xLbl = LblEdicaoTela;
                xImg = ImgEdicaoTela;
            }
            if (Atualizado)
            {
                // Atualizado shows the success text and icon; the Tick handler captures the pair
                // chosen in this call and puts the editing text back after 5 seconds.
                xLbl.Text = "O Registro foi atualizado com Sucesso";
                xImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    xImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    xLbl.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
            else
            {
                xImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                xLbl.Text = "Você está editando este registro";
                // Without Atualizado the editing text is set right away; AlterarTimer decides
                // whether a pending revert is also stopped.
                if (AlterarTimer) xTimerMensagem.Stop();
            }
        }
        #endregion

        #region "MÉTODOS PÚBLICOS"
        /// <summary>
        /// Método para definir dados e realizar tratamento inicial do controle.
        /// </summary>
        public void Show(int? IdModificador = 0, DataTable xGrid = null, string xNomeColunaId = "")
        {
            #region "Chamar funções"
            // Order matters: clearing resets IdModificador to 0 before Registro_PreencherDados
            // loads the requested id, and a null or 0 id leaves a blank form.
            Registro_LimparTelaModificador();
            Registro_PreencherDados(IdModificador);
            // The paging grid and its id column are stored after the load, so navigation uses them
            // only from the next button click on.
            dtGridPaginacao = xGrid;
            NomeColunaId = xNomeColunaId;
            // Ends with the success message and a 5-second revert on the main status line.
            Registro_AlterarEdicao(false, true, true);
            #endregion
        }

        #endregion

        #region "EVENTOS GERAIS"
        /// <summary>
        /// Acionar botão sair
        /// </summary>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }
        /// <summary>
        /// Acionar botão Novo
        /// </summary>
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // Novo only clears the screen; IdModificador goes back to 0, so the next save is done
            // with id 0.
            Registro_LimparTelaModificador();
        }
        /// <summary>
        /// Acionar botão Salvar
        /// </summary>
        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_SalvarModificador();
        }

        /// <summary>
        /// Acionar botão Deletar
        /// </summary>
        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            // The delete takes its id from the text box, not from the IdModificador field.
            int? IdModificador = Converte.ToIntNullable(txtIdModificador.Text);
            Registro_DeletarModificadorDados(IdModificador);
        }

        /// <summary>
        /// Acionar botão Novo Produto
        /// </summary>
        private void BtnAdicionarNovoProduto_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirModificadorProdutoModal();
        }

        /// <summary>
        /// Acionar botão Editar Produto da Tabela
        /// </summary>
        private void BtnEditarModificadorProduto_Click(object sender, RoutedEventArgs e)
        {
            // Each grid row's button has the row's DataRowView as DataContext, as bound through
            // GrdProdutos.DataContext in Registro_Localizar.
            var dataRowView = ((Button)sender).DataContext as DataRowView;
            var dataRow = dataRowView.Row;
            // Index 0 is mod_idModProd, the link id, which is passed as the modal's IdProduto
            // argument.
            int? IdModificadorProduto = Converte.ToIntNullable(dataRow[0]);
            Registro_AbrirModificadorProdutoModal(IdModificadorProduto);
        }

        /// <summary>
        /// Acionar botão Excluir Produto da Tabela
        /// </summary>
        private void BtnExcluirModificadorProduto_Click(object sender, RoutedEventArgs e)
        {
            var dataRowView = ((Button)sender).DataContext as DataRowView;
            var dataRow = dataRowView.Row;

            int? IdModificadorProduto = Converte.ToIntNullable(dataRow[0]);
            // The link id is passed as an int to the product-link delete, which reloads the grid
            // afterwards.
            Registro_DeletarModificadorProduto(Converte.ToInt(IdModificadorProduto));
        }

        /// <summary>
        /// Acionar pesquisa de generica com o atalho do teclado
        /// </summary>
        private void Registro_ConsultarResumo()
        {
            // Both the id box and the description box go to the search control, which does the
            // matching.
            string FiltroProduto = txtFiltroProduto.Text;
            string IdProduto = txtIdProduto.Text;
            CtrRegra_OnPesquisaGenerica(IdProduto, FiltroProduto);
        }
        #endregion

        #region "MÉTODOS MODAL DE PRODUTOS"

        /// <summary>
        /// Limpar dados da Região
        /// </summary>
        private void Registro_LimparDadosModal()
        {
            // Clears every modal input, including the hidden link code and order, so a following
            // save counts as a new link.
            txtNovoValor.Text = string.Empty;
            txtFiltroProduto.Text = string.Empty;
            txtCodigoModificadoProduto.Text = string.Empty;
            txtIdProduto.Text = string.Empty;
            CtrPesquisaGenerica.Visibility = Visibility.Hidden;
            txtModificadorOrdem.Text = string.Empty;
            // Resets the modal's status line and stops the timer.
            Registro_AlterarEdicao(true, false, true);
        }
        /// <summary>
        /// Shows or hides the modal border and grid together; ManipulaTeclaForm checks BrdModal to
        /// decide what Escape does.
        /// </summary>
        public void Registro_ExibirModal(bool Exibir)
        {
            if (Exibir)
            {
                BrdModal.Visibility = System.Windows.Visibility.Visible;
                GrdModal.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                BrdModal.Visibility = System.Windows.Visibility.Hidden;
                GrdModal.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Acionar Botão Salvar Modificador Produto
        /// </summary>
        private void Registro_AdicionarNovoModificadorProduto()
        {
            // Products can only be linked to a saved modifier, so an IdModificador of 0 stops here
            // with a warning.
            if (IdModificador == 0)
            {
                Configuracoes.MostrarMensagem("Adicionar Produto Modificador", "Para adicionar Produto é necessário salvar o Modificador.", Mensagem.TpMensagem.Alerta);
            }
            else if (string.IsNullOrWhiteSpace(txtIdProduto.Text) && string.IsNullOrWhiteSpace(txtFiltroProduto.Text))
            {
                Configuracoes.MostrarMensagem("Adicionar Produto Modificador", "Para adicionar Produto é Necessário ter a descrição do produto ou o ID do Produto nos campos de Filtro .", Mensagem.TpMensagem.Alerta);
            }
            else
            {
                string FiltroProduto = txtFiltroProduto.Text;
                string IdProduto = txtIdProduto.Text;
                // Runs the product query directly on the search control. The first match is
                // linked, and a null result returns silently.
                List<Produto_Dados.ProdutoPesq> resultado = CtrPesquisaGenerica.Registro_ConsultaProdutos(IdProduto, FiltroProduto);
                if (resultado is null) return;
                // An empty list gives FirstOrDefault null; reading its IdProduto then throws
                // inside Registro_SalvarModificadorProduto's try, and its catch shows the error
                // message.
                Registro_SalvarModificadorProduto(resultado.FirstOrDefault());
            }
        }

        /// <summary>
        /// Deletar Modificador
        /// </summary>
        private void Registro_DeletarModificadorProduto(int xIdModProd)
        {
            try
            {
                // The loading overlay is always hidden in the finally block, including after the
                // return in the catch.
                Configuracoes.MostrarCarregando("Deletando Produto do Modificador", "Estamos Deletando o produto do Modificador");
                Modificador_Produtos objModificadorProduto = new();
                objModificadorProduto.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificadorProduto.Id_Master = Configuracoes.Id_Master;
                objModificadorProduto.StringConexao = Configuracoes.StringConexao;
                objModificadorProduto.IdModificador = IdModificador;
                // The link to remove is found by IdModProd, with IdModificador also set on the
                // object.
                objModificadorProduto.IdModProd = xIdModProd;
                objModificadorProduto.Registro_Deletar();
                if (objModificadorProduto.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Deletar Produto", objModificadorProduto.RetTexto, Mensagem.TpMensagem.Erro);
                }
                else
                {
                    Configuracoes.MostrarMensagem("Deletar Produto", objModificadorProduto.RetTexto, Mensagem.TpMensagem.Sucesso);
                }
                // The grid is reloaded after both success and failure, so it shows what the
                // database now holds.
                Registro_Localizar();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Deletar Produto", "Houve um erro ao deletar o Produto </br>Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // Ocultar Loading
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Acionar visibilidade do Modificador
        /// </summary>
        /// <param name="IdProduto"></param>
        public void Registro_AbrirModificadorProdutoModal(int? IdProduto = null)
        {
            // Clear first so that nothing from a previous link remains. With a null id (new link)
            // the fill step returns early and the modal opens empty.
            Registro_LimparDadosModal();
            Registro_PreencherModificadorProdutoModal(IdProduto);
            Registro_ExibirModal(true);
        }

        /// <summary>
        /// Preencher Produto do Modificador
        /// </summary>
        private void Registro_PreencherModificadorProdutoModal(int? IdProdutoModificador)
        {
            try
            {
                // The overlay is shown before the null check; the early return still runs the
                // finally that hides it.
                Configuracoes.MostrarCarregando("Buscar Produto", "Estamos Buscando o Produto");
                #region "Validar"
                if (!IdProdutoModificador.HasValue) return;
                #endregion

                Modificador_Produtos objModificadorProduto = new();
                objModificadorProduto.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificadorProduto.Id_Master = Configuracoes.Id_Master;
                objModificadorProduto.StringConexao = Configuracoes.StringConexao;
                objModificadorProduto.IdModProd = IdProdutoModificador.Value;
                objModificadorProduto.IdModificador = IdModificador;
                // Loads the link by IdModProd, filling IdProduto, Valor and Ordem on the object
                // when it succeeds.
                objModificadorProduto.Registro_LocalizarID();
                if (objModificadorProduto.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Buscar Produto Modificador", objModificadorProduto.RetTexto, Mensagem.TpMensagem.Erro);
                    // On failure only GrdModal is hidden; Registro_AbrirModificadorProdutoModal
                    // still sets both parts visible right after this returns.
                    GrdModal.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                // Fetches the product itself to fill the description and id boxes; the id box is
                // then written again just below.
                Registro_LocarlizarModificadorProduto(objModificadorProduto.IdProduto);
                txtCodigoModificadoProduto.Text = objModificadorProduto.IdModProd.ToString();
                txtIdProduto.Text = objModificadorProduto.IdProduto.ToString();
                // Example: a null value gives an empty box, and 5 gives "5.00", formatted like the
                // grid.
                txtNovoValor.Text = !objModificadorProduto.Valor.HasValue ? "" : Converte.ToDecimal(objModificadorProduto.Valor).ToString("F2");
                txtModificadorOrdem.Text = objModificadorProduto.Ordem.ToString();
            }
            catch (Exception e)
            {
                Configuracoes.MostrarMensagem("Preencher Produto", "Houve um Erro ao Preencher o Produto. Erro: " + e.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Salvar Produto do Modificador
        /// </summary>
        /// <param name="xProduto">Produto do Banco Principal</param>
        private void Registro_SalvarModificadorProduto(Produto_Dados.ProdutoPesq xProduto)
        {
            try
            {
                Configuracoes.MostrarCarregando("Salvando Produto", "Estamos Salvando o Produto");
                Modificador_Produtos objModificadorProduto = new Modificador_Produtos();
                objModificadorProduto.Id_LojaMaster = Configuracoes.Id_Loja;
                objModificadorProduto.Id_Master = Configuracoes.Id_Master;
                objModificadorProduto.StringConexao = Configuracoes.StringConexao;
                // Counts the links the modifier already has; this number is only used for a new
                // link.
                int Ordem = objModificadorProduto.Registro_OrdemCount(this.IdModificador);
                decimal? Valor = Converte.ToDecimalNullable(txtNovoValor.Text);
                // The code box holds the link id for an existing link and is empty for a new one,
                // which is how the save tells the two cases apart.
                objModificadorProduto.IdModProd = Converte.ToInt(txtCodigoModificadoProduto.Text);
                objModificadorProduto.IdModificador = IdModificador;
                objModificadorProduto.IdProduto = xProduto.IdProduto;
                // Example: with 3 existing links, a new link gets order 4, while an existing link
                // keeps the order shown in txtModificadorOrdem.
                if (string.IsNullOrWhiteSpace(txtCodigoModificadoProduto.Text))
                    objModificadorProduto.Ordem = Ordem + 1;
                else
                    objModificadorProduto.Ordem = Converte.ToInt(txtModificadorOrdem.Text);

                objModificadorProduto.Valor = Valor;
                objModificadorProduto.Registro_Salvar();
                if (objModificadorProduto.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Salvar Produto Modificador", objModificadorProduto.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                // Carregar Grid de produtos
                txtCodigoModificadoProduto.Text = objModificadorProduto.IdModProd.ToString();
                // Reloads the grid so the new or changed link appears. The code box now holds the
                // saved id, so a second save in the same modal is treated as an edit.
                Registro_Localizar();
                // Success message on the modal's status line, which goes back to the editing
                // message after 5 seconds.
                Registro_AlterarEdicao(true, true, true);

            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Salvar Produto Modificador", "Houve um erro ao salvar o Produto do Modificador \nErro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Localizar produto
        /// </summary>
        /// <param name="xProdutoId">Codigo do Produto</param>
        private void Registro_LocarlizarModificadorProduto(int xProdutoId, Produto_Dados.ProdutoPesq? ProdutoPesquisa = null)
        {
            try
            {
                Produto_Dados objProduto = new Produto_Dados();
                // Two ways in: without ProdutoPesquisa the product is read from the database by
                // id, and with it the id and description are copied without a query.
                if (ProdutoPesquisa is null)
                {
                    // An id of 0 returns with no message, but the finally below still hides the
                    // search control.
                    if (xProdutoId == 0) return;
                    objProduto.Id_LojaMaster = Configuracoes.Id_Loja;
                    objProduto.Id_Master = Configuracoes.Id_Master;
                    objProduto.StringConexao = Configuracoes.StringConexao;
                    objProduto.IdProduto = xProdutoId;
                    objProduto.Registro_LocalizarID();
                }
                else
                {
                    objProduto.IdProduto = ProdutoPesquisa.IdProduto;
                    objProduto.DescProduto = ProdutoPesquisa.DescProduto;
                }
                // Same RetNumero convention as the other data objects: 1 means the lookup failed
                // and RetTexto says why.
                if (objProduto.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Localizar Produto", "Houve um problema para localizar o Produto. Detalhes: " + objProduto.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                else
                {
                    // A null description becomes an empty string, so the filter box is never set
                    // to null.
                    txtFiltroProduto.Text = objProduto.DescProduto ?? "";
                    txtIdProduto.Text = $"{objProduto.IdProduto}";
                    Registro_AlterarEdicao(true, false, true);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Localizar Produto", "Houve um Erro ao localizar o Produto. Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // The search control is hidden on every exit path, so a finished lookup never
                // leaves the results list open.
                CtrPesquisaGenerica.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region "MANIPULAÇÃO DE EVENTOS DA MODAL DE PRODUTOS"
        private void txtIdProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the id box starts the same search as the search button.
            if (e.Key is Key.Enter)
                Registro_ConsultarResumo();
        }

        private void BtnSairModal_Click(object sender, RoutedEventArgs e)
        {
            // Closing through the button hides the modal first and then clears it, which has the
            // same result as Escape.
            Registro_ExibirModal(false);
            Registro_LimparDadosModal();
        }

        private void txtFiltroProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key is Key.Enter)
                Registro_ConsultarResumo();
        }
        #endregion

        #region "MANIPULAÇÃO DE EVENTOS MODAL INTERNO"
        private void BtnNovoModificadorProduto_Click(object sender, RoutedEventArgs e)
        {
            Registro_LimparDadosModal();
        }

        private void BtnSalvarModificadorProduto_Click(object sender, RoutedEventArgs e)
        {
            Registro_AdicionarNovoModificadorProduto();
        }

        private void BtnDeletarModificadorProduto_Click(object sender, RoutedEventArgs e)
        {
            Registro_DeletarModificadorProduto(Converte.ToInt(txtCodigoModificadoProduto.Text));
        }

        private void btnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            // Makes the search control visible and then runs the search with the current id and
            // description boxes.
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
            Registro_ConsultarResumo();
        }
        private void CtrPesquisaGenerica_OnFechar(int xIdSelecionado, object xSource)
        {
            // The selected id from the search control is looked up in the database; an id of 0
            // changes no fields.
            Registro_LocarlizarModificadorProduto(xIdSelecionado);
        }
        private void CtrRegra_OnPesquisaGenerica(string IdProduto, string FiltroProduto)
        {
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
            // ShowProduto gets the raw id and description text; its selection comes back through
            // the OnFechar handler subscribed in the constructor.
            CtrPesquisaGenerica.ShowProduto(IdProduto, FiltroProduto);
        }
        #endregion
    }
}
