/*
 * Edits the tbOpcoes rows of the terminal database in a grid built in code. Every action opens a
 * fresh data context through Contexto, which reloads the configuration first. Salvar and Excluir
 * send the current row to sp_OpcoesItens and Carga runs is_CargaOpcoes. Each action ends by
 * reloading the grid from the table, so any unsaved edits in other rows are discarded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalviVan.Acomp.WPF.Code;
using JalviVan.Opcoes.Database;

namespace JalviVan.Opcoes
{
    /// <summary>
    /// Opções dos itens (tbOpcoes) da base do terminal: lista, grava e exclui pelo sp_OpcoesItens e
    /// carrega as opções com o is_CargaOpcoes.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Rows can't be deleted from the grid directly, only through Excluir and the procedure;
        /// the new-row line stays available for adding an option.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToDeleteRows = false };

        public Form1()
        {
            Text = "Opções dos Itens";
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterScreen;

            // Right-to-left flow puts the first button added at the far right, so the order on
            // screen from the right is Fechar, Excluir, Salvar, Carga.
            FlowLayoutPanel botoes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            botoes.Controls.Add(Botao("Fechar", (s, e) => Close()));
            botoes.Controls.Add(Botao("Excluir", (s, e) => Executar('D')));
            botoes.Controls.Add(Botao("Salvar", (s, e) => Executar('S')));
            botoes.Controls.Add(Botao("Carga", (s, e) => Carga()));
            Controls.Add(grid);
            Controls.Add(botoes);

            // Column names match the table fields and serve as the cell keys that Executar reads.
            grid.Columns.Add("op_idOpcao", "Id");
            grid.Columns.Add("op_idProduto", "Produto");
            grid.Columns.Add("op_descCategoria", "Categoria");
            grid.Columns.Add("op_descOpcao", "Opção");
            grid.Columns.Add("op_valorVenda", "Valor");
            grid.Columns.Add("op_idProdutoVenda", "Produto Venda");
            // The id is never typed; a new row's empty id is sent to the procedure as null.
            grid.Columns["op_idOpcao"].ReadOnly = true;

            Load += (s, e) => Carregar();
        }

        private static Button Botao(string xTexto, EventHandler xClick)
        {
            Button xBotao = new Button { Text = xTexto, Width = 90 };
            xBotao.Click += xClick;
            return xBotao;
        }

        /// <summary>
        /// The configuration is reloaded before each context so the current terminal connection
        /// string is used; the caller disposes the context.
        /// </summary>
        private dbZenlenexTerminalDataContext Contexto()
        {
            Configuracoes.CarregarDados();
            return new dbZenlenexTerminalDataContext(Configuracoes.StringConexaoTerminal);
        }

        private void Carregar()
        {
            try
            {
                // Cleared first, so a failed read leaves the grid empty.
                grid.Rows.Clear();
                using (dbZenlenexTerminalDataContext db = Contexto())
                {
                    foreach (tbOpcoes tb in db.tbOpcoes.OrderBy(x => x.op_descCategoria).ThenBy(x => x.op_descOpcao).ToList())
                        grid.Rows.Add(tb.op_idOpcao, tb.op_idProduto, tb.op_descCategoria, tb.op_descOpcao, tb.op_valorVenda, tb.op_idProdutoVenda);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível carregar as opções. Detalhe: " + ex.Message, Text);
            }
        }

        /// <summary>
        /// Grava ('S') ou exclui ('D') a opção da linha selecionada; uma linha nova (sem id) é incluída.
        /// </summary>
        private void Executar(char xAcao)
        {
            DataGridViewRow xLinha = grid.CurrentRow;
            // No current row, or Excluir on the empty new-row line, does nothing; Salvar on the
            // new row goes on and includes it.
            if (xLinha == null || (xLinha.IsNewRow && xAcao == 'D'))
                return;
            // Commits the cell being edited so its typed value is read below.
            grid.EndEdit();

            // Cell text parsed as an integer, with null otherwise: "12" gives 12, while "" and
            // "1.5" give null.
            Func<string, int?> Inteiro = xColuna => int.TryParse(Convert.ToString(xLinha.Cells[xColuna].Value), out int x) ? x : (int?)null;
            decimal xValor;
            try
            {
                string ret = string.Empty;
                int? retId = null;
                using (dbZenlenexTerminalDataContext db = Contexto())
                {
                    // The value is parsed with the current culture, and text that does not parse
                    // is sent as null. retId comes back by ref but is not used afterwards.
                    db.sp_OpcoesItens(xAcao, Inteiro("op_idOpcao"), Inteiro("op_idProduto"), Convert.ToString(xLinha.Cells["op_descCategoria"].Value),
                                      Convert.ToString(xLinha.Cells["op_descOpcao"].Value),
                                      decimal.TryParse(Convert.ToString(xLinha.Cells["op_valorVenda"].Value), out xValor) ? xValor : (decimal?)null,
                                      Inteiro("op_idProdutoVenda"), null, ref ret, ref retId);
                }
                // Any text the procedure returns is shown, since the code does not tell errors
                // from notices.
                if (!string.IsNullOrEmpty(ret))
                    MessageBox.Show(ret, Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível gravar a opção. Detalhe: " + ex.Message, Text);
            }
            // Reloads after success and after failure alike.
            Carregar();
        }

        private void Carga()
        {
            try
            {
                string retTexto = string.Empty;
                int? retNumero = null;
                using (dbZenlenexTerminalDataContext db = Contexto())
                {
                    // Only the returned text is shown; retNumero is not checked.
                    db.is_CargaOpcoes(ref retTexto, ref retNumero);
                }
                if (!string.IsNullOrEmpty(retTexto))
                    MessageBox.Show(retTexto, Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível carregar as opções. Detalhe: " + ex.Message, Text);
            }
            Carregar();
        }
    }
}
