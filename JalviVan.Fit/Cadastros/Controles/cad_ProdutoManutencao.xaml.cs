/*
 * Lets the user build a list of AND conditions on product fields and then run one bulk UPDATE of a
 * single product column over every matching row. Filters live in the xDtFiltros table, and each
 * row holds display text, the SQL column, an operator code, the value and the index of its field
 * in cmbCamposFiltros. Registro_RetComandosSQL turns the target column and those rows into SQL
 * text and a table code, and Produto_Dados runs them as a count after each filter change or as the
 * update on Execute. Each field carries a pipe-separated Validacao rule that sets its input mask,
 * its fixed option lists and how its values are quoted. Show must run before any filter is added,
 * because it creates the Produto_Dados instance the count relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_ProdutoManutencao.xaml
    /// </summary>
    public partial class cad_ProdutoManutencao : UserControl, IKeyDown
    {
        #region [ INSTANCIA ]

        /// <summary>
        /// Holds the connection and company/store ids used for count and update calls; it stays
        /// null until Show runs.
        /// </summary>
        private Produto_Dados xProduto = null;
        /// <summary>
        /// One row per added condition, in the order the conditions are joined into the WHERE text.
        /// </summary>
        private DataTable xDtFiltros;

        #endregion

        #region [ EVENTOS DELEGATES ]

        public delegate void Fechar();
        /// <summary>
        /// Raised by Escape, the exit button and a successful update so the host can close this
        /// control.
        /// </summary>
        public event Fechar OnFechou;

        #endregion

        #region [ REGISTRO ]

        /// <summary>
        /// Cria o DataTable de Filtros
        /// </summary>
        private void Registro_CriarDTFiltro()
        {
            // A new table replaces the old one, so every earlier condition is dropped and the grid
            // must be rebound before it shows rows again.
            xDtFiltros = new DataTable();
            xDtFiltros.Columns.Add("Condicao", typeof(string));
            xDtFiltros.Columns.Add("CondicaoValor", typeof(string));
            xDtFiltros.Columns.Add("Campo", typeof(string));
            xDtFiltros.Columns.Add("CampoValor", typeof(string));
            xDtFiltros.Columns.Add("Operacao", typeof(string));
            xDtFiltros.Columns.Add("OperacaoValor", typeof(int));
            xDtFiltros.Columns.Add("Valor", typeof(string));
            // RowIndex stores the field's position in cmbCamposFiltros, so the Validacao rule can
            // be read again later after the combo selection has moved on.
            xDtFiltros.Columns.Add("RowIndex", typeof(int));

            xDtFiltros.Rows.Clear();
        }

        // FUNÇÃO PARA GERENCIAR EXIBIÇÃO
        public void Show()
        {
            this.Focus();

            // The table is rebuilt before Registro_Limpar unbinds the grid, so no condition from
            // an earlier session remains.
            Registro_CriarDTFiltro();
            Registro_Limpar();

            // Produto_Dados is created here, not in the constructor, so each Show uses the current
            // Configuracoes connection and ids.
            xProduto = new Produto_Dados();
            xProduto.StringConexao = Configuracoes.StringConexao;
            xProduto.Id_Master = Configuracoes.Id_Master;
            xProduto.Id_LojaMaster = Configuracoes.Id_Loja;

            // Focus is set from a short-lived thread after a 100 ms pause, and the Dispatcher call
            // is needed because only the UI thread may touch txtValor.
            System.Threading.Thread thread = new System.Threading.Thread(() => {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() => {
                    txtValor.Focus();
                }));
            });
            thread.Start();
        }

        /// <summary>
        /// Registro no Limpar da Tela
        /// </summary>
        private void Registro_Limpar()
        {
            // Index 0 is the "nothing chosen" entry, and Registro_AdicionarFiltro rejects it; if
            // the index changes, the SelectionChanged handlers reconfigure masks and option lists.
            cmbCampos.SelectedIndex = 0;
            cmbCamposFiltros.SelectedIndex = 0;
            cmbOperacao.SelectedIndex = 0;

            txtValor.Text = String.Empty;
            txtValorFiltro.Text = String.Empty;

            Registro_CriarDTFiltro();
            GrdFiltros.DataContext = null;
            // The grid and footer stay hidden until Registro_AdicionarFiltro adds the first row.
            GrdFiltros.Visibility = Visibility.Hidden;
            gridRodape.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Registro no Incluir Filtro
        /// </summary>
        private void Registro_AdicionarFiltro()
        {
            try
            {
                // A filter needs a real field, so index 0 counts as empty even when the combo
                // shows text.
                if (Converte.CString(cmbCamposFiltros.Text) == String.Empty || cmbCamposFiltros.SelectedIndex == 0)
                {
                    Configuracoes.MostrarMensagem("Adicionar Filtro", "Selecione um Campo para a Condição", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Either the typed value or a choice from the fixed-option combo is enough, since
                // option fields hide the text box.
                if (txtValorFiltro.Text.ToString() == string.Empty && Converte.CString(cmbFiltroPersonalizado.Text) == string.Empty)
                {
                    Configuracoes.MostrarMensagem("Adicionar Filtro", "Informe um Valor para a Condição", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Validacao is split on '|': element 0 is the kind (int, decimal, select or text)
                // and element 1 is a subtype, a number of decimal places or a column name,
                // depending on the kind.
                string[] xValidacao = Converte.CString(((DataView)cmbCamposFiltros.ItemsSource).Table.Rows[cmbCamposFiltros.SelectedIndex]["Validacao"]).Split('|');

                /// VALIDAÇÃO DE NUMÉRICO
                if (xValidacao[0] == "int")
                {
                    // Negative integers are rejected, so an entry such as "-3" stops here with an
                    // alert.
                    if (Converte.CInt(txtValorFiltro.Text) < 0)
                    {
                        Configuracoes.MostrarMensagem("Adicionar Filtro", "Valor Informado Inválido", Mensagem.TpMensagem.Alerta);
                        return;
                    }

                    /// VALIDAÇÃO DE COMBOBOX VALOR
                    if (xValidacao[1] == "tpbal" || xValidacao[1] == "h/d")
                    {
                        // For option-list fields the stored value is the numeric code chosen in
                        // cmbFiltroPersonalizado, not the text box, for example 2 for "Pesado na
                        // Venda".
                        xDtFiltros.Rows.Add("E",
                                Converte.CString("AND"),
                                Converte.CString(cmbCamposFiltros.Text),
                                Converte.CString(cmbCamposFiltros.SelectedValue),
                                Converte.CString(cmbOperacao.Text),
                                Converte.CInt(cmbOperacao.SelectedValue),
                                Converte.CInt(cmbFiltroPersonalizado.SelectedValue),
                                cmbCamposFiltros.SelectedIndex);
                    }
                    else
                    {
                        xDtFiltros.Rows.Add("E",
                                Converte.CString("AND"),
                                Converte.CString(cmbCamposFiltros.Text),
                                Converte.CString(cmbCamposFiltros.SelectedValue),
                                Converte.CString(cmbOperacao.Text),
                                Converte.CInt(cmbOperacao.SelectedValue),
                                Converte.CInt(txtValorFiltro.Text),
                                cmbCamposFiltros.SelectedIndex);
                    }
                }
                /// VALIDAÇÃO DE DECIMAL
                else if (xValidacao[0] == "decimal")
                {
                    // Element 1 gives the number of decimal places passed to CDecimal, and the
                    // same rule is used for the negative check and the stored value.
                    if (Converte.CDecimal(txtValorFiltro.Text, Converte.CInt(xValidacao[1])) < 0)
                    {
                        Configuracoes.MostrarMensagem("Adicionar Filtro", "Valor Informado Inválido", Mensagem.TpMensagem.Alerta);
                        return;
                    }

                    xDtFiltros.Rows.Add("E",
                            Converte.CString("AND"),
                            Converte.CString(cmbCamposFiltros.Text),
                            Converte.CString(cmbCamposFiltros.SelectedValue),
                            Converte.CString(cmbOperacao.Text),
                            Converte.CInt(cmbOperacao.SelectedValue),
                            Converte.CString(Converte.CDecimal(txtValorFiltro.Text, Converte.CInt(xValidacao[1]))).Replace(",", "."),
                            cmbCamposFiltros.SelectedIndex);
                }
                else
                {
                    /// VALIDAÇÃO DE UPPER OU LOWER
                    if (xValidacao[1] == "toupper")
                    {
                        xDtFiltros.Rows.Add("E",
                                Converte.CString("AND"),
                                Converte.CString(cmbCamposFiltros.Text),
                                Converte.CString(cmbCamposFiltros.SelectedValue),
                                Converte.CString(cmbOperacao.Text),
                                Converte.CInt(cmbOperacao.SelectedValue),
                                txtValorFiltro.Text.ToString().ToUpper(),
                                cmbCamposFiltros.SelectedIndex);
                    }
                    else
                    {
                        xDtFiltros.Rows.Add("E",
                                Converte.CString("AND"),
                                Converte.CString(cmbCamposFiltros.Text),
                                Converte.CString(cmbCamposFiltros.SelectedValue),
                                Converte.CString(cmbOperacao.Text),
                                Converte.CInt(cmbOperacao.SelectedValue),
                                txtValorFiltro.Text.ToString(),
                                cmbCamposFiltros.SelectedIndex);
                    }
                }

                GrdFiltros.DataContext = xDtFiltros;
                // The count runs after every add, so the footer shows how many rows the update
                // would touch, and an exception raised by the count is shown by the catch below.
                Registro_CountSelect();

                if (xDtFiltros.Rows.Count > 0)
                {
                    GrdFiltros.Visibility = Visibility.Visible;
                    gridRodape.Visibility = Visibility.Visible;
                }

                // The field and value inputs are reset for the next condition, while the operator
                // is kept.
                cmbCamposFiltros.SelectedIndex = 0;
                txtValorFiltro.Text = String.Empty;
            }
            catch (Exception Ex)
            {
                Configuracoes.MostrarMensagem("Adicionar Condição", "A Condição não pode ser inserida. Motivo: " + Ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Registro no Excluir Filtro
        /// </summary>
        private void Registro_ExcluirFiltro(DataRow xRow)
        {
            try
            {
                // The row comes from the grid button's DataContext, so it belongs to the current
                // xDtFiltros.
                xDtFiltros.Rows.Remove(xRow);
                GrdFiltros.DataContext = xDtFiltros;

                if (xDtFiltros.Rows.Count == 0)
                {
                    GrdFiltros.Visibility = Visibility.Hidden;
                    gridRodape.Visibility = Visibility.Hidden;
                }

                // The count is recomputed even when the table becomes empty, and then it covers
                // the base query with no conditions.
                Registro_CountSelect();
            }
            catch (Exception Ex)
            {
                Configuracoes.MostrarMensagem("Excluir Condição", "A Condição não pode ser excluída. Motivo: " + Ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Registro que realiza o count da tabela
        /// </summary>
        private void Registro_CountSelect()
        {
            string xComandoSql = string.Empty;
            int xTpTable = 0;
            string xWhere = string.Empty;

            Registro_RetComandosSQL(true, out xTpTable, out xComandoSql, out xWhere);

            // A negative count means the call failed, and RetTexto carries the message that
            // becomes the exception text.
            int xCount = xProduto.Registro_ExecutaComandoCount(xComandoSql, xWhere);

            if (xCount < 0)
            {
                throw new Exception(xProduto.RetTexto);
            }

            LblCountTela.Text = "A Manutenção afetará " + xCount.ToString() + " registros.";
        }

        /// <summary>
        /// Registro no Executar
        /// </summary>
        private void Registro_Executar()
        {
            try
            {
                // Only the answer "Sim" goes on, and any other answer leaves the method silently.
                if (Configuracoes.MostrarMensagem("Confirmação de Alteração", "Atenção esta alteração não pode ser desfeita. Deseja Continuar?", Mensagem.TpMensagem.Pergunta) == "Sim")
                {
                    // The required password is built from the current day plus month and the
                    // current hour plus 10, so it changes every hour.
                    string xSenhaSync = "@" + (DateTime.Now.Day + DateTime.Now.Month).ToString() + (DateTime.Now.Hour + 10).ToString();

                    // The prompt returns the typed text, and a mismatch leaves the method with no
                    // message.
                    if (JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Alterar Configurações", "Informe a Senha Sync para alterar as Configurações deste Ponto de Venda", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "", (Window)null, true) == xSenhaSync)
                    {
                        if (Converte.CString(cmbCampos.Text) == String.Empty)
                        {
                            Configuracoes.MostrarMensagem("Atualização em Massa", "Informe campo para realizar a Atualização", Mensagem.TpMensagem.Alerta);
                            return;
                        }

                        if (txtValor.Text.ToString() == string.Empty && cmbValorPersonalizado.Text == string.Empty)
                        {
                            Configuracoes.MostrarMensagem("Atualização em Massa", "Informe valor para realizar a Atualização", Mensagem.TpMensagem.Alerta);
                            return;
                        }

                        // At least one condition is required, so the update is never built without
                        // a WHERE clause.
                        if (xDtFiltros.Rows.Count == 0)
                        {
                            Configuracoes.MostrarMensagem("Atualização em Massa", "Informe alguma Condição para realizar a Atualização", Mensagem.TpMensagem.Alerta);
                            return;
                        }

                        string xComandoSql = string.Empty;
                        int xTpTable = 0;
                        string xWhere = string.Empty;

                        // Passing false makes Registro_RetComandosSQL build an UPDATE ... SET ...
                        // FROM statement instead of SELECT *.
                        Registro_RetComandosSQL(false, out xTpTable, out xComandoSql, out xWhere);

                        if (xProduto.Registro_ExecutaComando(xComandoSql, xWhere, xTpTable))
                        {
                            // Evento Fechar
                            OnFechou?.Invoke();

                            Configuracoes.MostrarMensagem("Atualização em Massa", "Atualização realizada com Sucesso", Mensagem.TpMensagem.Sucesso);
                        }
                        else
                        {
                            throw new Exception(xProduto.RetTexto);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Configuracoes.MostrarMensagem("Atualização em Massa", "Não foi possível realizar a Atualização. Motivo: " + Ex.Message, Mensagem.TpMensagem.Erro);
            }            
        }

        /// <summary>
        /// Registro que realiza o tratamento dos valores
        /// </summary>
        private string Registro_RetValor(ComboBox xCmbCampos, ComboBox xCmbValorPersonalizado, string xValor, bool xPesqGenerica = false, int xIndice = -1)
        {
            // Every branch pads the value with spaces, so the result can be joined straight after
            // an operator or an equals sign.
            string xRetorno = String.Empty;

            // A negative xIndice means the combo's current selection is used, while filter rows
            // pass their stored RowIndex.
            string[] xValidacao = Converte.CString(((DataView)xCmbCampos.ItemsSource).Table.Rows[xIndice < 0 ? xCmbCampos.SelectedIndex : xIndice]["Validacao"]).Split('|');

            /// VALIDAÇÃO DE NUMÉRICO
            if (xValidacao[0] == "int")
            {
                /// VALIDAÇÃO DE COMBOBOX VALOR
                if (xValidacao[1] == "tpbal" || xValidacao[1] == "h/d")
                {
                    // With no option combo, which is how filters call this, the stored numeric
                    // code in xValor is used; otherwise the combo's selected code is used.
                    xRetorno += (xCmbValorPersonalizado == null ? " " + Converte.CInt(xValor).ToString() + " " : " " + Converte.CInt(xCmbValorPersonalizado.SelectedValue).ToString() + " ");
                }
                else
                {
                    xRetorno += " " + Converte.CInt(xValor).ToString() + " ";
                }
            }
            /// VALIDAÇÃO DE DECIMAL
            else if (xValidacao[0] == "decimal")
            {
                // Stored filter values use a dot and typed values may use a comma, so the value is
                // parsed with a comma and written back with a dot, for example "12.50" gives "
                // 12.50 ".
                xRetorno += " " + Converte.CString(Converte.CDecimal(xValor.Replace(".", ","), Converte.CInt(xValidacao[1]))).Replace(",", ".") + " ";
            }
            /// VALIDAÇÃO DE SELECT
            else if (xValidacao[0] == "select")
            {
                if (xPesqGenerica)
                {
                    // For select rules, elements 1 to 3 give the column to return, the table and
                    // "column-length"; the value is cut to that length by CString, single quotes
                    // are doubled, and the result becomes a subquery.
                    xRetorno += " (SELECT TOP 1 " + xValidacao[1] + " FROM " + xValidacao[2] + " WHERE " + xValidacao[3].Split('-')[0] + " = '%" + Converte.CString(xValor, Converte.CInt(xValidacao[3].Split('-')[1])).Replace("'", "''") + "%') ";
                }
                else
                {
                    xRetorno += " (SELECT TOP 1 " + xValidacao[1] + " FROM " + xValidacao[2] + " WHERE " + xValidacao[3].Split('-')[0] + " = '" + Converte.CString(xValor, Converte.CInt(xValidacao[3].Split('-')[1])).Replace("'", "''") + "') ";
                }
            }
            else
            {
                /// VALIDAÇÃO DE UPPER OU LOWER
                if (xValidacao[1] == "toupper")
                {
                    if (xPesqGenerica)
                    {
                        // LIKE comparisons wrap the value in % on both sides, so "cafe" becomes
                        // '%cafe%'; in upper-case fields it becomes '%CAFE%'.
                        xRetorno += " '%" + xValor.ToString().ToUpper().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        xRetorno += " '" + xValor.ToString().ToUpper().Replace("'", "''") + "' ";
                    }
                }
                else
                {
                    if (xPesqGenerica)
                    {
                        xRetorno += " '%" + xValor.ToString().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        // Single quotes are doubled so a value such as O'Neil gives 'O''Neil'
                        // inside the SQL string literal.
                        xRetorno += " '" + xValor.ToString().Replace("'", "''") + "' ";
                    }
                }
            }

            return xRetorno;
        }

        /// <summary>
        /// Registro que retorna dos comandos sql da tela
        /// </summary>
        private void Registro_RetComandosSQL(bool xSelect, out int xTpTable, out string xComando, out string xWhere)
        {
            try
            {
                xComando = String.Empty;
                xTpTable = 0;
                xWhere = String.Empty;

                string xInner = string.Empty;

                if (xSelect)
                {
                    // In count mode the text starts with SELECT *, and the FROM and the joins
                    // below give the rows the update would touch.
                    xComando += " SELECT * ";
                }

                // The target column picks the base table and the xTpTable code: 2 for
                // tbProdutoCodigos, 1 for tbProdutoPrecos and 0 for tbProdutoDados.
                switch (Converte.CString(cmbCampos.SelectedValue))
                {
                    case "tbProdutoCodigos.pro_idCodigo":
                    case "tbProdutoCodigos.pro_codProduto":

                        xTpTable = 2;

                        if (!xSelect)
                        {
                            xComando += " UPDATE tbProdutoCodigos ";
                            xComando += " SET " + Converte.CString(cmbCampos.SelectedValue) + " = " + Registro_RetValor(cmbCampos, cmbValorPersonalizado, txtValor.Text);
                        }

                        xComando += " FROM tbProdutoCodigos ";
                        // Code and price tables are joined back to tbProdutoDados so filters on
                        // product data columns still resolve.
                        xInner += " INNER JOIN tbProdutoDados ON tbProdutoCodigos.pro_idProduto = tbProdutoDados.pro_idProduto ";
                        break;

                    case "tbProdutoPrecos.pro_vPreco":
                        xTpTable = 1;

                        if (!xSelect)
                        {
                            xComando += " UPDATE tbProdutoPrecos ";
                            xComando += " SET " + Converte.CString(cmbCampos.SelectedValue) + " = " + Registro_RetValor(cmbCampos, cmbValorPersonalizado, txtValor.Text);
                        }

                        xComando += " FROM tbProdutoPrecos ";
                        xInner += " INNER JOIN tbProdutoDados ON tbProdutoPrecos.pro_idProduto = tbProdutoDados.pro_idProduto ";
                        break;

                    default:
                        xTpTable = 0;

                        if (!xSelect)
                        {
                            xComando += " UPDATE ";
                            xComando += " tbProdutoDados ";
                            xComando += " SET " + Converte.CString(cmbCampos.SelectedValue) + " = " + Registro_RetValor(cmbCampos, cmbValorPersonalizado, txtValor.Text);
                        }

                        xComando += " FROM tbProdutoDados ";
                        break;
                }

                foreach (DataRow xRow in xDtFiltros.Rows)
                {
                    switch (Converte.CString(xRow["CampoValor"]))
                    {
                        case "tbProdutoCodigos.pro_idCodigo":
                        case "tbProdutoCodigos.pro_codProduto":

                            // A join is added only if the table is not yet in the command or in
                            // the joins, so two code filters, or a code target with a code filter,
                            // add none or one.
                            if (!xComando.Contains("tbProdutoCodigos") && !xInner.Contains("tbProdutoCodigos"))
                            {
                                xInner += " INNER JOIN tbProdutoCodigos ON tbProdutoCodigos.pro_idProduto = tbProdutoDados.pro_idProduto ";
                            }
                            break;

                        case "tbProdutoPrecos.pro_vPreco":

                            if (!xComando.Contains("tbProdutoPrecos") && !xInner.Contains("tbProdutoPrecos"))
                            {
                                xInner += " INNER JOIN tbProdutoPrecos ON tbProdutoPrecos.pro_idProduto = tbProdutoDados.pro_idProduto ";
                            }
                            break;

                        default:
                            break;
                    }

                    // Each clause starts with the row's condition word, so every condition is
                    // appended with AND in its stored order.
                    xWhere += " " + xRow["CondicaoValor"] + " " + xRow["CampoValor"] + " ";

                    // The stored index lets Registro_RetValor use the field's own Validacao rule
                    // instead of whatever cmbCamposFiltros shows now.
                    int xIndice = Converte.CInt(xRow["RowIndex"]);

                    // Operator codes 0 to 6 map to =, >=, <=, >, <, <> and LIKE, and only LIKE
                    // asks for % wrapping; any other code adds the column but no comparison.
                    switch (Converte.CInt(xRow["OperacaoValor"]))
                    {
                        case 0: xWhere += " = " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 1: xWhere += " >= " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 2: xWhere += " <= " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 3: xWhere += " > " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 4: xWhere += " < " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 5: xWhere += " <> " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), false, xIndice) + " ";
                            break;
                        case 6: xWhere += " LIKE " + Registro_RetValor(cmbCamposFiltros, null, xRow["Valor"].ToString(), true, xIndice) + " ";
                            break;
                    }                    
                }

                // Joins are appended last so they follow the FROM clause built above, and the
                // WHERE text is returned separately.
                xComando += xInner;
            }
            catch (Exception Ex)
            {
                // The exception is rethrown with only its message, which the calling catch blocks
                // show to the user.
                throw new Exception(Ex.Message);
            }
        }

        /// <summary>
        /// Registro dos campos personalizados
        /// </summary>
        private void Registro_CampoPersonalizado(ComboBox cmbValores, ComboBox cmbPersonalizado, MaskTextBox txtValor)
        {
            /// VALIDAÇÃO
            string[] xValidacao = Converte.CString(((DataView)cmbValores.ItemsSource).Table.Rows[cmbValores.SelectedIndex]["Validacao"]).Split('|');
                        
            // Changing the field clears the value typed for the previous field.
            txtValor.Text = String.Empty;

            // The Desc/Value table feeds the fixed-option combo and stays empty for fields with no
            // option list.
            DataTable xDtTable = new DataTable();
            xDtTable.Columns.Add("Desc", typeof(string));
            xDtTable.Columns.Add("Value", typeof(string));

            // The option combo is hidden by default and shown only for the "tpbal" and "h/d" int
            // subtypes.
            cmbPersonalizado.Visibility = Visibility.Hidden;

            /// NUMERICO
            if (xValidacao[0] == "int")
            {
                /// BALANÇA
                if (xValidacao[1] == "tpbal")
                {
                    cmbPersonalizado.Visibility = Visibility.Visible;

                    xDtTable.Rows.Add("Não Aplicável", 0);
                    xDtTable.Rows.Add("Produto Unitário", 1);
                    xDtTable.Rows.Add("Pesado na Venda", 2);
                    xDtTable.Rows.Add("Produto Pesável", 3);
                    xDtTable.Rows.Add("Produto Glaciado", 4);
                }
                /// HABILITADO / DESABILITADO
                else if (xValidacao[1] == "h/d")
                {
                    cmbPersonalizado.Visibility = Visibility.Visible;

                    xDtTable.Rows.Add("Habilitado", 0);
                    xDtTable.Rows.Add("Desabilitado", 1);
                }
                else
                {
                    // Plain int fields take up to 21 numeric characters with no decimals.
                    txtValor.MaxLength = 21;
                    txtValor.Mask = TextBoxMask.Numero;
                    txtValor.CasasDecimais = 0;
                }
            }
            /// DECIMAL
            else if (xValidacao[0] == "decimal")
            {
                txtValor.MaxLength = 21;
                txtValor.Mask = TextBoxMask.Numero;
                // Decimal fields take the number of decimal places from element 1 of the rule.
                txtValor.CasasDecimais = Converte.CInt(xValidacao[1]);
            }
            /// AlfaNumerico
            else
            {
                // Any other kind, including select, is entered as alphanumeric text of up to 250
                // characters.
                txtValor.MaxLength = 250;
                txtValor.Mask = TextBoxMask.Personalizado;
                txtValor.TpEntrada = TextTpEntrada.AlfaNumerico;
            }

            // ItemsSource is cleared before the member paths are set, and the new table is bound
            // last.
            cmbPersonalizado.ItemsSource = null;
            cmbPersonalizado.DisplayMemberPath = "Desc";
            cmbPersonalizado.SelectedValuePath = "Value";
            cmbPersonalizado.ItemsSource = xDtTable.DefaultView;
        }

        #endregion

        #region [ CONSTRUTOR ]

        public cad_ProdutoManutencao()
        {
            InitializeComponent();

            // The same field list feeds both combos; the second argument differs between the
            // update target and the filter field.
            PreencheDrop.CamposManutencao(cmbCampos, false);
            PreencheDrop.CamposManutencao(cmbCamposFiltros, true);
            PreencheDrop.Operacao(cmbOperacao);
            
            // The filter table is created here so xDtFiltros exists before Show is called.
            Registro_CriarDTFiltro();
        }

        #endregion

        #region [ Funções Auxiliares ]

        /// <summary>
        /// Enter moves keyboard focus to the next element like Tab, and Escape raises OnFechou;
        /// both mark the key as handled.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs xEvTecla)
        {
            if ((xEvTecla.Key == Key.Return))
            {
                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);

                // Gets the element with keyboard focus.
                UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

                // Change keyboard focus.
                if (elementWithFocus != null)
                {
                    elementWithFocus.MoveFocus(request);
                }
                xEvTecla.Handled = true;
            }
            // Padronização tecla Escape
            else if (xEvTecla.Key == Key.Escape)
            {
                OnFechou?.Invoke();
                xEvTecla.Handled = true;
            }
        }

        #endregion

        #region [ Métodos Eventos ]

        public void Registro_Display()
        {
        }

        #endregion

        #region [ Eventos Controles ]

        protected void btnExecutar_Click(object sender, EventArgs e)
        {
            Registro_Executar();
        }

        protected void BtnSair_Click(object sender, EventArgs e)
        {
            // Evento Fechar
            OnFechou?.Invoke();
        }

        protected void btnAdicionarFiltro_Click(object sender, EventArgs e)
        {
            Registro_AdicionarFiltro();
        }

        protected void BtnExcluir_Click(object sender, EventArgs e)
        {
            // Each delete button sits in a grid row, so its DataContext is that row's DataRowView.
            DataRow xRow = ((System.Data.DataRowView)((Button)sender).DataContext).Row;
            Registro_ExcluirFiltro(xRow);
        }

        private void cmbCamposFiltros_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the filter field reconfigures the filter value box and its option combo.
            Registro_CampoPersonalizado(cmbCamposFiltros, cmbFiltroPersonalizado, txtValorFiltro);
        }

        private void cmbCampos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the update target reconfigures txtValor and cmbValorPersonalizado the same
            // way.
            Registro_CampoPersonalizado(cmbCampos, cmbValorPersonalizado, txtValor);
        }
        
        #endregion
       }
}
