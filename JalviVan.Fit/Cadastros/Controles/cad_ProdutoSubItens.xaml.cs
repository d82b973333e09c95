/*
 * Edits one subitem of a parent product. It loads an existing row into the fields, lets the user
 * link another product through the generic search overlay, and fills the modifier combo for that
 * product. It saves or deletes through a Produto_Subitens record, which reports its outcome in
 * RetNumero and RetTexto, with 1 treated as an error. Show must be called first: it clears the
 * screen, loads the subitem when an id is given, and only then stores IdProduto and TpSubItem,
 * which Registro_Salvar reads later. Escape, Sair and delete raise OnFechar so the host can close
 * the control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_ProdutoSubItens.xaml
    /// </summary>
    public partial class cad_ProdutoSubItens : UserControl, JalviVan.Fit.Code.IKeyDown
    {
        public cad_ProdutoSubItens()
        {
            this.InitializeComponent();
            // The timer is created once here, and every successful save reuses it to restore the
            // editing banner.
            xTimerMensagem = new System.Windows.Threading.DispatcherTimer();
            // When the search overlay closes, the selected product id is passed to
            // CtrPesquisaGenerica_OnFechar, which fills the linked product fields.
            CtrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
        }

        #region Propriedades da Tela

        /// <summary>
        /// Parent product id. It stays 0 until Show sets it, and Registro_Salvar uses it both as
        /// the saved IdProduto and to compute the next order.
        /// </summary>
        public int IdProduto = 0;
        /// <summary>
        /// Set by Show and cast to int when saving.
        /// </summary>
        private JalviVan.Fit.Code.Models.TpSubItem TpSubItem;
        #endregion

        #region Eventos da Tela Principal
        public delegate void Fechar();
        public event Fechar OnFechar;
        /// <summary>
        /// Only Escape is handled here, and it just raises OnFechar.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                OnFechar?.Invoke();
            }
        }

        public void Registro_Display()
        {
           
        }
        #endregion

        #region Registro

        private System.Windows.Threading.DispatcherTimer xTimerMensagem;
        /// <summary>
        /// Alterar a Tela De Edição
        /// </summary>
        /// <param name="Atualizado">Atualizado: True => Registro Atualizado - Mensagem Clara, Sem Alterar | False => Iniciar - Alterar</param>
        private void Registro_AlterarEdicao(bool Atualizado, bool AlterarTimer)
        {
            // True shows the success icon and text for 5 seconds and then returns to the editing
            // state. False sets the editing state at once.
            if (Atualizado)
            {
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                // When the 5-second tick fires, the editing icon and text are restored and the
                // timer is stopped, so it fires once per save.
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
            else
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                // Stopping the timer cancels a pending revert left by an earlier save.
                // Registro_LimparTela and Registro_PreencherTela pass true.
                if (AlterarTimer == true) xTimerMensagem.Stop();
            }
        }
        /// <summary>
        /// Salva o Formulário
        /// </summary>
        private void Registro_Salvar()
        {
            try
            {
                // An empty order is filled with the next order for the parent product before
                // txtOrdem is read below, so a new subitem is placed after the existing ones.
                if (string.IsNullOrWhiteSpace(txtOrdem.Text)) Registro_OrdemCount(IdProduto);

                int xIdSubItem = TorleRix.Util.Converte.ToInt(txtIdSubItem.Text);
                int? xIdModificador = TorleRix.Util.Converte.ToIntNullable(cmbModificador.SelectedValue);

                // IdItem stays null when no product is linked, meaning txtIdProduto is empty;
                // otherwise it holds the linked product's id.
                int? xIdItem = null;
                int xIdProduto = IdProduto;
                if(string.IsNullOrWhiteSpace(txtIdProduto.Text) == false) 
                {
                    xIdItem = TorleRix.Util.Converte.ToInt(txtIdProduto.Text);
                }
                int xOrdem = TorleRix.Util.Converte.ToInt(txtOrdem.Text);
                // A factor converting to 0 is saved as 1, for example an input of 0 gives 1. Any
                // other value is converted again with the extra argument 4.
                decimal xFator = TorleRix.Util.Converte.ToDecimal(txtFracaoProduto.Text) == 0 ? 1 : TorleRix.Util.Converte.ToDecimal(txtFracaoProduto.Text, 4);
                // Quantity goes through decimal before becoming int, while the minimum and maximum
                // are converted straight to int.
                int xQtd = TorleRix.Util.Converte.ToInt(TorleRix.Util.Converte.ToDecimal(txtQuantidade.Text));
                int xQtdMin = TorleRix.Util.Converte.ToInt(txtQuantidadeMinima.Text);
                int xQtdMax = TorleRix.Util.Converte.ToInt(txtQuantidadeMaxima.Text);

                // Store, master and connection string come from the global configuration; the rest
                // comes from the fields, IdProduto and TpSubItem.
                var Registro = new JalviVan.Fit.Classe.code.clProduto.Produto_Subitens
                {
                    Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja,
                    Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master,
                    StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao,
                    IdSubItem = xIdSubItem,
                    IdProduto = xIdProduto,
                    IdItem = xIdItem,
                    IdModificador = xIdModificador,
                    TpSubItem = (int)TpSubItem,
                    Ordem = xOrdem,
                    Fator = xFator,
                    Qtd = xQtd,
                    QtdMin = xQtdMin,
                    QtdMax = xQtdMax
                };

                Registro.Registro_Salvar();

                // On error the message is shown and the fields keep what the user typed, so a
                // retry saves the same values.
                if (Registro.RetNumero == 1)
                {
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Salvar Subitem", Registro.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }

                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Salvar Subitem", Registro.RetTexto, Mensagem.TpMensagem.Sucesso);

                // Writing back the id returned by the record makes the next save target the same
                // row. Writing back the factor shows the stored value, for example 1 where 0 was
                // typed.
                txtIdSubItem.Text = Registro.IdSubItem.ToString();
                txtFracaoProduto.Text = Registro.Fator.ToString();
                Registro_AlterarEdicao(true, false);
                BtnNovo.Focus();
            }
            catch (Exception exc)
            {
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Salvar Subitem", "Houve um erro ao salvar o subitem do Produto </br>Erro: " + exc.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Limpa os campos da tela
        /// </summary>
        private void Registro_LimparTela()
        {
            txtFiltroProduto.Text = string.Empty;
            txtFracaoProduto.Text = string.Empty;
            txtIdSubItem.Text = string.Empty;
            txtIdProduto.Text = string.Empty;
            txtMedida.Text = string.Empty;
            txtQuantidade.Text = string.Empty;
            txtQuantidadeMaxima.Text = string.Empty;
            txtQuantidadeMinima.Text = string.Empty;
            txtOrdem.Text = string.Empty;
            // The items source is dropped only when the combo has items; Registro_PreencherDrop
            // fills it again later.
            if(cmbModificador.Items.Count > 0) cmbModificador.ItemsSource = null;


            // Restores the editing banner and cancels any pending success revert.
            Registro_AlterarEdicao(false, true);
        }


        /// <summary>
        /// Opens the search overlay filtered by the typed description. The chosen product comes
        /// back through CtrPesquisaGenerica_OnFechar.
        /// </summary>
        private void Registro_ConsultarResumo()
        {
            var xDescProduto = txtFiltroProduto.Text;
            var xBarra = txtIdProduto.Text;
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
            CtrPesquisaGenerica.ShowProduto("", xDescProduto);
        }
        /// <summary>
        /// Deletar Subitem
        /// </summary>
        /// <param name="xIdSubItem"></param>
        public void Registro_Deletar(int xIdSubItem)
        {
            // Deletes by subitem id only. On success the screen is cleared; on a reported error
            // the fields stay as they are.
            try
            {
                var Registro = new JalviVan.Fit.Classe.code.clProduto.Produto_Subitens
                {
                    Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja,
                    Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master,
                    StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao,
                    IdSubItem = xIdSubItem
                };

                Registro.Registro_Deletar();

                if (Registro.RetNumero == 1)
                {
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Subitem", Registro.RetTexto, Mensagem.TpMensagem.Erro);
                }
                else
                {
                    JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Subitem", Registro.RetTexto, Mensagem.TpMensagem.Sucesso);
                    Registro_LimparTela();
                }
                // Raised after either reported outcome, but not when an exception reaches the
                // catch block.
                OnFechar?.Invoke();
            }
            catch (Exception exc)
            {
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Deletar Subitem", "Houve um erro ao deletar o Subitem </br>Erro: " + exc.Message, Mensagem.TpMensagem.Erro);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Localiza o registro
        /// </summary>
        /// <param name="xIdSubItem"></param>
        public void Registro_Localizar(int xIdSubItem)
        {
            try
            {
                var Registro = new JalviVan.Fit.Classe.code.clProduto.Produto_Subitens
                {
                    Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja,
                    Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master,
                    StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao
                };


                // The filter is text beginning with AND, built from the integer id.
                string xWhere = "AND pro_idSubItem = " + xIdSubItem.ToString();
                System.Data.DataTable Consulta = Registro.Registro_Consulta(xWhere, "", 0);

                // A reported error becomes an exception so the catch block shows it with the
                // standard message.
                if (Registro.RetNumero == 1) throw new Exception(Registro.RetTexto);

                // Fields are filled once for each returned row; with no rows they keep the values
                // left by Registro_LimparTela.
                foreach (System.Data.DataRow item in Consulta.Rows)
                {
                    txtIdSubItem.Text = item["pro_idSubItem"].ToString();
                    txtIdProduto.Text = item["pro_idItem"].ToString();
                    txtMedida.Text = item["pro_uCom"].ToString();
                    txtOrdem.Text = item["pro_ordem"].ToString();
                    txtFracaoProduto.Text = TorleRix.Util.Converte.ToDecimal(item["pro_fator"], 4).ToString();
                    txtQuantidade.Text = TorleRix.Util.Converte.ToInt(item["pro_qtd"]).ToString();
                    txtQuantidadeMinima.Text = TorleRix.Util.Converte.ToInt(item["pro_qtdMin"]).ToString();
                    txtQuantidadeMaxima.Text = TorleRix.Util.Converte.ToInt(item["pro_qtdMax"]).ToString();
                    cmbModificador.SelectedValue = TorleRix.Util.Converte.ToInt(item["pro_idModificador"]);

                    bool FocusDrop = false;
                    // The description NÃO VINCULADO marks a subitem with no linked product. The
                    // filter box is then left empty and focus goes to the modifier combo instead.
                    if (item["pro_descItem"].ToString().ToUpper().Equals("NÃO VINCULADO"))
                    {
                        txtFiltroProduto.Text = string.Empty;
                        FocusDrop = true;
                    }
                    else
                    {
                        txtFiltroProduto.Text = item["pro_descItem"].ToString();
                        FocusDrop = false;
                    }

                    // Reloads the modifiers for the product id just written to txtIdProduto, or
                    // the general list when it is empty.
                    Registro_PreencherDrop(true, FocusDrop);
                    // Set again after the combo's items were reloaded, so the saved modifier is
                    // selected in the new list.
                    cmbModificador.SelectedValue = TorleRix.Util.Converte.ToInt(item["pro_idModificador"]);
                }
            }
            catch (Exception exc)
            {
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Pesquisar Subitens", "Houve um erro ao pesquisar os Subitens do Produto. Erro: " + exc.Message, Mensagem.TpMensagem.Erro);
                // After the message, a bare exception is thrown so the caller stops. From Show
                // this means the remaining steps, including setting IdProduto and TpSubItem, do
                // not run.
                throw new Exception();
            }
        }

        /// <summary>
        /// Retorna a Maior ordem disponível para inserir o subitem
        /// </summary>
        /// <param name="IdProduto"></param>
        private void Registro_OrdemCount(int IdProduto)
        {
            try
            {
                var Registro = new JalviVan.Fit.Classe.code.clProduto.Produto_Subitens
                {
                    Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja,
                    Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master,
                    StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao
                };

                // The next order is the returned value plus one, for example 3 gives 4. Any
                // exception writes 0 instead.
                int ordem = Registro.Registro_OrdemCount(IdProduto) + 1;
                txtOrdem.Text = ordem.ToString();
            }
            catch
            {
                txtOrdem.Text = 0.ToString();
            }
        }

        /// <summary>
        /// Mostra a tela com as propriedades específicadas
        /// </summary>
        /// <param name="IdSubItens"></param>
        /// <param name="IdProduto"></param>
        /// <param name="TpSubItem"></param>
        public void Show(int? IdSubItens, int IdProduto, JalviVan.Fit.Code.Models.TpSubItem TpSubItem)
        {
            // Order matters: clearing first resets the fields and timer, loading then fills them,
            // and the parent id and type are stored last because only saving reads them.
            Registro_LimparTela();
            Registro_PreencherTela(IdSubItens);
            txtFiltroProduto.Focus();
            this.IdProduto = IdProduto;
            this.TpSubItem = TpSubItem;
        }
        #endregion

        #region Métodos Preenche
        /// <summary>
        /// Preenche o formulário
        /// </summary>
        /// <param name="IdSubItens"></param>
        private void Registro_PreencherTela(int? IdSubItens)
        {
            // For a new subitem txtIdProduto is empty after clearing, so the general modifier list
            // is loaded.
            if(IdSubItens == null)
            {
                Registro_PreencherDrop(true, false);
                return;
            }
            Registro_Localizar(IdSubItens.Value);
            Registro_PreencherDrop(false, false);
            // Shows the editing banner and cancels any pending success revert.
            Registro_AlterarEdicao(false, true);
        }
        /// <summary>
        /// Preencher produto
        /// </summary>
        /// <param name="IdProduto"></param>
        private void Registro_PreencherProduto(int IdProduto)
        {
            // Takes the first search result for the id and copies its id, description and unit
            // into the fields, then reloads the modifiers for that product.
            var xPesquisa = CtrPesquisaGenerica.Registro_ConsultaProdutos(IdProduto.ToString(), "").FirstOrDefault();

            txtIdProduto.Text = xPesquisa.IdProduto.ToString();
            txtFiltroProduto.Text = xPesquisa.DescProduto;
            txtMedida.Text = xPesquisa.UCom;
            Registro_PreencherDrop(true, false);
        }
        /// <summary>
        /// Preenche o campo drop dos modificadores
        /// </summary>
        /// <param name="xAtualizar">Se verdadeiro, atualiza o drop</param>
        private void Registro_PreencherDrop(bool xAtualizar = false, bool xFocusDrop = false)
        {
            // Reloading happens only when xAtualizar is true. With a linked product its own
            // modifiers are loaded, otherwise the general list is loaded, and both include a Sem
            // Modificador entry.
            if (xAtualizar == true && string.IsNullOrWhiteSpace(txtIdProduto.Text) == false)
            {
                JalviVan.Fit.Code.PreencheDrop.Modificadores(cmbModificador, TorleRix.Util.Converte.ToInt(txtIdProduto.Text), "Sem Modificador"); 
            }

            if (xAtualizar == true && string.IsNullOrWhiteSpace(txtIdProduto.Text) == true)
            {
                JalviVan.Fit.Code.PreencheDrop.Modificadores(cmbModificador,"Sem Modificador");
            }

            if (xFocusDrop)
            {
                cmbModificador.Focus();
            }
        }

        /// <summary>
        /// Retorno da pesquisa generica do produto principal
        /// </summary>
        /// <param name="xIdSelecionado"></param>
        /// <param name="xSource"></param>
        private void CtrPesquisaGenerica_OnFechar(int xIdSelecionado, object xSource)
        {
            // An id of 0 or less means nothing was chosen, so the fields are left as they are; the
            // overlay is hidden in every case.
            if (xIdSelecionado > 0) Registro_PreencherProduto(xIdSelecionado);
            CtrPesquisaGenerica.Visibility = Visibility.Collapsed;
        } 
        #endregion

        #region Métodos do Form
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_LimparTela();
            // After clearing, txtIdProduto is empty, so the general modifier list is loaded for
            // the new subitem.
            Registro_PreencherDrop(true, false);
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }
        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }
        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            // Uses the id currently shown in txtIdSubItem, which is set after loading or saving.
            Registro_Deletar(TorleRix.Util.Converte.ToInt(txtIdSubItem.Text));
        }
        private void txtIdProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) Registro_ConsultarResumo();
        }

        private void btnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConsultarResumo();
        }

        private void txtFiltroProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) Registro_ConsultarResumo();
        }

        private void txtFiltroProduto_LostFocus(object sender, RoutedEventArgs e)
        {
            // Emptying the description unlinks the product, so the id is cleared and the general
            // modifier list is loaded in place of that product's list.
            if (string.IsNullOrWhiteSpace(txtFiltroProduto.Text))
            {
                txtIdProduto.Text = string.Empty;
                
                Registro_PreencherDrop(true, false);
            }
        }
        #endregion
    }
}
