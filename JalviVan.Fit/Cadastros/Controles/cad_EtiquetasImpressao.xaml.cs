/*
 * Lets the operator search products, build a list of products with label quantities, and print
 * those labels on a label printer from a stored label template. Show loads the template (script,
 * field list and column count) for IdEtiqueta into fields that Registro_Imprimir later reads. Each
 * search builds a SQL filter from the text boxes and binds the result table to GrdPesquisa. Adding
 * rows copies them into a DataTable bound to GrdSelecao, which is cloned from the search table and
 * so shares its columns. Printing takes the selected rows with qtde above zero, turns them into a
 * printer script and sends it to the configured printer.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Dispositivos.Display;
using static JalviVan.Fit.Classe.code.clEtiqueta;
using JalviVan.Fit.Code;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros.Controles
{
	public partial class cad_EtiquetasImpressao : UserControl, IKeyDown
	{
		/// <summary>
		/// Raised by the exit button and by the Escape key.
		/// </summary>
		public event Fechar OnFechou;
		public delegate void Fechar();
		private string TituloTela = "Etiquetas";
		private int idetiqueta = 0;
		/// <summary>
		/// Must be set before Show is called; with 0 no template is loaded, so Script stays empty.
		/// </summary>
		public int IdEtiqueta
		{
            get { return idetiqueta; }
            set { idetiqueta = value; }
        }

        /// <summary>
        /// Filled by Registro_Preencher from the loaded label record and read only by
        /// Registro_Imprimir; Campos is later split on ';' into field names.
        /// </summary>
        private string Script;
        private string Campos;
        private int Colunas;

        /// <summary>
        /// Bound once to the connection string and master/store ids; used both to load the label
        /// record and to run the product search, and reports failure through RetNumero == 1.
        /// </summary>
        private Etiqueta_Dados xEtiqueta;

        public cad_EtiquetasImpressao()
		{
			this.InitializeComponent();
            xEtiqueta = new Etiqueta_Dados() { StringConexao = Configuracoes.StringConexao, Id_Master = Configuracoes.Id_Master, Id_LojaMaster = Configuracoes.Id_Loja };
        }

		private void BtnSair_Click(object sender, RoutedEventArgs e)
		{
			OnFechou?.Invoke();
		}

		private void BtnImprimir_Click(object sender, RoutedEventArgs e)
		{
            Registro_Imprimir();
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }

        private void BtnSelQtde_Click(object sender, RoutedEventArgs e)
        {
            Registro_SelecionarTodos();
        }

        private void BtnDesmarcarQtde_Click(object sender, RoutedEventArgs e)
        {
            Registro_DesmarcarTodos();
        }
        private void BtnAdicionarProdutoSel_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the DataRowView of the grid row it sits on, so each
            // click adds one unit of that product.
            Registro_AdicionarProdutoSel(((DataRowView)((Button)sender).DataContext).Row, 1);
        }
        private void BtnRemoverProdutoSel_Click(object sender, RoutedEventArgs e)
        {
            // The row here comes from the selection grid, so this removes that product from the
            // list.
            Registro_RemoverProdutoSel(((DataRowView)((Button)sender).DataContext).Row);
        }
        private void btnCaminhoImpressora_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.Registro_SelecionarCaminhoImpressao(LblCaminhoImpressora);
        }
        /// <summary>
        /// The focus call runs after a 100 ms delay on a separate thread, so it is sent back to the
        /// UI thread through the Dispatcher.
        /// </summary>
        public void Show()
        {
            Registro_Preencher();

            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtCodigo.Focus();
                }));
            }).Start();
        }

        private void Registro_Preencher()
        {
            // Clearing first means a skipped or failed lookup leaves an empty label and script;
            // Registro_Limpar does not reset Campos or Colunas.
            Registro_Limpar();

            if (IdEtiqueta == 0)
            {
                return;
            }

            xEtiqueta.IdEtiqueta = IdEtiqueta;
            xEtiqueta.Registro_LocalizarID();

            // On failure the method stops after the alert, so the cleared values stay in place.
            if (xEtiqueta.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xEtiqueta.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }
            LblEtiqueta.Text = xEtiqueta.DescEtiqueta;
            Script = xEtiqueta.Script;
            Campos = xEtiqueta.Campos;
            Colunas = xEtiqueta.QCol;
        }
        private void Registro_Limpar()
        {
            LblEtiqueta.Text = string.Empty;
            Configuracoes.Registro_PreencherCaminhoImpressora(LblCaminhoImpressora);
            Script = string.Empty;
        }
        /// <summary>
        /// Doubles single quotes so user text can sit inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscaparSql(string xTexto)
        {
            return xTexto?.Replace("'", "''");
        }
        /// <summary>
        /// Every condition is appended as " AND ...", so the filter is added after existing
        /// criteria. xInserirAuto is false when called after removals, so refreshing the search
        /// does not add a product again.
        /// </summary>
        private void Registro_LocalizarGrid(bool xInserirAuto = true)
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Produtos", "Estamos Procurando os Produtos que mais se adequam ao Filtro Escolhido", null, false);
                string xFiltro = string.Empty;
                int qtde = 0;

                if (!string.IsNullOrWhiteSpace(txtCodigo.Text))
                {
                    string _codigo = txtCodigo.Text;
                    // A plain code means quantity 1; "3*789" gives qtde 3 and code 789. Because
                    // empty entries are dropped, text such as "*789" leaves only one entry, so
                    // index [1] throws and the catch hides the grid.
                    qtde = 1;
                    if (txtCodigo.Text.Contains("*"))
                    {
                        qtde = txtCodigo.Text.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)[0].Trim().CInt();
                        _codigo = txtCodigo.Text.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                    }

                    // Completo matches the code with LIKE and no wildcards; the other mode wraps
                    // it in % and matches any code that contains the text.
                    if (Configuracoes.TpPesquisaCodigo == Configuracoes.TpPesqCodigo.Completo)
                    {
                        xFiltro +=
                            " AND pro_idProduto IN " +
                            "(SELECT pro_idProduto FROM tbProdutoCodigos WHERE pro_codProduto LIKE '" + EscaparSql(_codigo) + "' COLLATE Latin1_General_CI_AI)";
                    }
                    else
                    {
                        xFiltro +=
                            " AND pro_idProduto IN " +
                            "(SELECT pro_idProduto FROM tbProdutoCodigos WHERE pro_codProduto LIKE '%" + EscaparSql(_codigo) + "%' COLLATE Latin1_General_CI_AI)";
                    }
                }
                if (!string.IsNullOrWhiteSpace(txtDescricao.Text))
                {
                    // Spaces become %, so "arroz 5kg" becomes LIKE 'arroz%5kg%': words in that
                    // order, anything between them, anchored at the start of the description.
                    xFiltro += " AND Descricao LIKE '" + EscaparSql(txtDescricao.Text).Replace(" ", "%") + "%' COLLATE Latin1_General_CI_AI ";
                }
                //***BUSCAR***
                if (!string.IsNullOrWhiteSpace(txtCategoria.Text))
                {
                    // Category, subcategory and brand each match anywhere in the field, ignoring
                    // case and accents.
                    xFiltro += " AND Categoria LIKE '%" + EscaparSql(txtCategoria.Text) + "%' COLLATE Latin1_General_CI_AI ";
                }
                if (!string.IsNullOrWhiteSpace(txtSubcategoria.Text))
                {
                    xFiltro += " AND Subcategoria LIKE '%" + EscaparSql(txtSubcategoria.Text) + "%' COLLATE Latin1_General_CI_AI ";
                }
                if (!string.IsNullOrWhiteSpace(txtMarca.Text))
                {
                    xFiltro += " AND Marca LIKE '%" + EscaparSql(txtMarca.Text) + "%' COLLATE Latin1_General_CI_AI ";
                }
                //***BUSCAR***

                if (!string.IsNullOrWhiteSpace(txtDtInicial.Text) && string.IsNullOrWhiteSpace(txtDtFinal.Text))
                {
                    // With only a start date, a product must have both a data row and a price row
                    // updated on or after that date. Both subqueries are ANDed, so both tables
                    // must qualify.
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoDados WHERE sys_dUpdate >= '" + txtDtInicial.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoPrecos WHERE sys_dUpdate >= '" + txtDtInicial.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                }
                if (string.IsNullOrWhiteSpace(txtDtInicial.Text) && !string.IsNullOrWhiteSpace(txtDtFinal.Text))
                {
                    // With only an end date, both the data and price tables must have an update on
                    // or before it.
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoDados WHERE sys_dUpdate <= '" + txtDtFinal.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoPrecos WHERE sys_dUpdate <= '" + txtDtFinal.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                }
                if (!string.IsNullOrWhiteSpace(txtDtInicial.Text) && !string.IsNullOrWhiteSpace(txtDtFinal.Text))
                {
                    // With both dates, BETWEEN is inclusive at both ends. Dates are written as
                    // yyyy-MM-dd HH:mm:ss, so a date without a time becomes midnight and the end
                    // day's later updates fall outside.
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoDados WHERE sys_dUpdate BETWEEN '" + txtDtInicial.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" +
                        txtDtFinal.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    xFiltro += " AND pro_idProduto IN " +
                        "(SELECT pro_idProduto FROM tbProdutoPrecos WHERE sys_dUpdate BETWEEN '" + txtDtInicial.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" +
                        txtDtFinal.Text.CDate().ToString("yyyy-MM-dd HH:mm:ss") + "')";
                }
                DataTable dt = xEtiqueta.Registro_ConsultaEtiquetas(xFiltro, "Descricao", 0, 0);
                // A failed search or a null table hides the results grid and clears its binding.
                if (xEtiqueta.RetNumero == 1 || dt == null)
                {
                    GrdPesquisa.Visibility = Visibility.Hidden;
                    GrdPesquisa.DataContext = null;
                    return;
                }
                GrdPesquisa.DataContext = dt;

                // Auto-adds only when a code was typed (qtde stays 0 otherwise) and exactly one
                // product matched; "0*789" gives qtde 0, so nothing is added.
                if (xInserirAuto && qtde > 0 && dt.Rows.Count == 1)
                {
                    Registro_AdicionarProdutoSel(dt.Rows[0], qtde);
                }

                if (dt.Rows.Count == 0)
                {
                    GrdPesquisa.Visibility = Visibility.Hidden;
                    GrdPesquisa.DataContext = null;
                    return;
                }

                GrdPesquisa.DataContext = dt;
                GrdPesquisa.Visibility = Visibility.Visible;
            }
            catch
            {
                // The loading panel is hidden both here and in finally, so any exception still
                // removes it and hides the results grid.
                GrdPesquisa.Visibility = Visibility.Hidden;
                Configuracoes.OcultarCarregando();
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// The selection table is created on first use as an empty schema clone of the search
        /// table. A product already in the list has its quantity increased, e.g. 2 plus 3 gives 5.
        /// A new product gets qtde set and is then imported as a copy.
        /// </summary>
        private void Registro_AdicionarProdutoSel(DataRow xRow, int xQtde = 1)
        {
            try
            {
                //COPIA OS REGISTROS DA GRID DE PESQUISA PARA A GRID DE SELEÇÃO
                DataTable dt = GrdSelecao.DataContext == null ? ((DataTable)GrdPesquisa.DataContext).Clone() : (DataTable)GrdSelecao.DataContext;
                //VERIFICA SE O REGISTRO JÁ ESTÁ NA GRID DE SELEÇÃO
                if (dt.Select("pro_idProduto = " + xRow["pro_idProduto"]?.ToString())?.Length > 0)
                {
                    DataRow _row = dt.Select("pro_idProduto = " + xRow["pro_idProduto"]?.ToString())?.FirstOrDefault();
                    _row["qtde"] = _row["qtde"].CInt() + xQtde;
                }
                else
                {
                    // This writes qtde into the search grid's own row before it is copied, so the
                    // search grid shows the quantity too.
                    xRow["qtde"] = xQtde;
                    dt.ImportRow(xRow);
                }
                GrdSelecao.DataContext = dt;
                GrdSelecao.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Selecionar Produto", "Erro ao Selecionar o Produto. Caso o Erro Persistir Tente Novamente Mais Tarde. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }
        private void Registro_RemoverProdutoSel(DataRow xRow)
        {
            try
            {
                // Delete followed by AcceptChanges removes the row from the table, so the count
                // check below sees the real number of rows.
                xRow.Delete();
                ((DataTable)GrdSelecao.DataContext)?.AcceptChanges();
                if (((DataTable)GrdSelecao.DataContext)?.Rows.Count == 0)
                {
                    GrdSelecao.Visibility = Visibility.Hidden;
                }
                // Re-runs the search without auto-insert so the search grid is reloaded from the
                // database.
                Registro_LocalizarGrid(false);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Desmarcar Produto", "Erro ao Desmarcar o Produto. Caso o Erro Persistir Tente Novamente Mais Tarde. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }
        /// <summary>
        /// Nothing happens unless the answer parses as an integer. Every search row gets that
        /// quantity, and products already in the list have their qtde replaced rather than
        /// increased, e.g. 2 becomes 5 when 5 is typed.
        /// </summary>
        private void Registro_SelecionarTodos()
        {
            try
            {
                //CAPTANDO A QUANTIDADE QUE SERÁ IMPRESSO DE CADA PRODUTO
                string xQtd = Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Digite a Quantidade de Etiquetas por Produto:", Mensagem.TpMensagem.Pergunta, new string[] { "TextBox", "OK", "Cancelar" }, "");
                if (xQtd.CIntNullable().HasValue)
                {
                    //COPIA OS REGISTROS DA GRID DE PESQUISA PARA A GRID DE SELEÇÃO
                    DataTable dt = GrdSelecao.DataContext == null ? ((DataTable)GrdPesquisa.DataContext).Clone() : (DataTable)GrdSelecao.DataContext;
                    DataTable dtPesquisa = (DataTable)GrdPesquisa.DataContext;
                    dtPesquisa.AcceptChanges();
                    foreach (DataRow xRow in dtPesquisa.Rows)
                    {
                        xRow["qtde"] = xQtd.CInt();
                        DataRow _row = dt.Select("pro_idProduto = " + xRow["pro_idProduto"]?.ToString())?.FirstOrDefault();
                        if (_row != null)
                            _row["qtde"] = xQtd.CInt();
                        else
                            dt.ImportRow(xRow);
                    }
                    GrdSelecao.DataContext = dt;
                    GrdSelecao.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch
            {

            }
        }

        private void Registro_DesmarcarTodos()
        {
            try
            {
                // With no selection table, dt is null and the exception is swallowed by the empty
                // catch.
                DataTable dt = (DataTable)GrdSelecao.DataContext;
                // AcceptChanges first marks every row Unchanged, so Delete only flags it and the
                // foreach can continue. A row still in Added state would be removed at once and
                // break the enumeration. The second AcceptChanges then removes the flagged rows.
                dt.AcceptChanges();
                foreach (DataRow xRow in dt.Rows)
                {
                    xRow["qtde"] = 0.CInt();
                    xRow.Delete();
                }
                dt?.AcceptChanges();
                if (((DataTable)GrdSelecao.DataContext)?.Rows.Count == 0)
                {
                    GrdSelecao.Visibility = Visibility.Hidden;
                }
                Registro_LocalizarGrid(false);
            }
            catch
            {

            }
        }

        private void Registro_Imprimir()
        {
            // With no label printer configured, the user is asked to choose one, and the print is
            // abandoned if that selection returns false.
            if (string.IsNullOrEmpty(Configuracoes.ImpressoraEtiqueta))
                if (!Configuracoes.Registro_SelecionarCaminhoImpressao(LblCaminhoImpressora))
                    return;

            try
            {
                // Only rows with qtde above zero are printed.
                if (GrdSelecao.ItemsSource == null || ((DataTable)GrdSelecao.DataContext).Select("qtde > 0").Length == 0)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Nenhum produto selecionado.", Mensagem.TpMensagem.Alerta);
                    return;
                }
                DataTable dtImp = ((DataTable)GrdSelecao.DataContext).Select("qtde > 0").CopyToDataTable();

                if (dtImp.Rows.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Nenhum Produto foi selecionado para Impressão.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                string _scriptResultado = string.Empty;
                string _parametros = string.Empty;
                // The template script, column count and field names from the loaded label turn the
                // selected rows into one script of printer commands.
                _scriptResultado = Impressao.Argox.Registro_RetornarScript(dtImp, Script, Colunas, Campos.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries), ref _parametros);

                // The script is sent once to the configured label printer.
                Impressao.ImprimirPorta("GENERICO", _scriptResultado, Configuracoes.ImpressoraEtiqueta, 1);

                // Failure is read from Impressao.Argox.RetNumero after sending; otherwise a
                // success message is shown.
                if (Impressao.Argox.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Não foi possível realizar a impressão da etiqueta. Motivo: " + Impressao.Argox.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
                Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Impressão realizada com Sucesso.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Houve um erro ao realizar a impressão da etiqueta. Motivo: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {

            // Escape closes the control and Enter runs a search with auto-insert, so scanning a
            // code and pressing Enter can add the product directly.
            if (e.Key == Key.Escape)
                OnFechou?.Invoke();
            else if (e.Key == Key.Return)
                Registro_LocalizarGrid();

        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.Evopdv_Matricial)
            {
            }
        }
    }
}
