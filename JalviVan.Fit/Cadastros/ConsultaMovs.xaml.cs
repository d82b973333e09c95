/*
 * Builds column-aligned plain-text reports from the control's current search results and passes
 * each one to Registro_Visualizar to be previewed or printed. Each of the five methods follows the
 * same steps. It asks the user for a mode, fixes the line width, makes sure the Relatorios folder
 * exists and creates an empty uniquely named file there, then fetches the rows through
 * Registro_RetTablePesquisa. It then writes a header, the body and a timestamp, in that order,
 * into one StringBuilder. The sales and payment reports print each row as a flat block. The
 * product, promotion-product and applied-promotion reports group adjacent rows by code and print
 * subtotals.
 */
using TorleRix.WPF.Toolkit;
using JalviVan.Ecommerce.Controls;
using JalviVan.Fit.Classe;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;
using JalviVan.Fit.Code;
using JalviVan.Fit.Service;
using TelriZo.TerminalServer.Classe;
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Lógica interna para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        #region Métodos
        /// <summary>
        /// Product history report. Rows are grouped by "Código do Produto" and each group ends with
        /// a "VALOR TOTAL PRODUTO" subtotal. A grand total comes after the last group. Grouping
        /// only compares each row with the row before it, so rows must arrive ordered by product
        /// code. For example, codes A, B, A give three groups, not two.
        /// </summary>
        private void Registro_ExportarTxtProduto(string xTitulo, string xGrade, string xDataInicial, string xDataFinal)
        {
            // The mode is simulation only when the dialog returns exactly "Visualizar". Any other
            // answer, including the default "Imprimir", sends the text to the printer path of
            // Registro_Visualizar.
            bool xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            // xTotalProd is the subtotal of the current product group and is reset at each group
            // header. xQtdTotal runs across the whole report and is never reset.
            decimal xQtdTotal = 0;
            decimal xTotalProd = 0;

            // xCodigoAnterior holds the code of the last row read. Its starting value "" means no
            // row has been read yet, which keeps the first row from closing a group that doesn't
            // exist.
            string xCodigoAtual = "";
            string xCodigoAnterior = "";
            string xAux3 = "";
            string xAux4;
            // Starts true so the first row always prints a product header. It is set again
            // whenever the code changes and cleared once the header is written.
            bool xFlgZerarAux = true;

            // A new Guid in the name gives each run its own file name under Relatorios in the
            // current directory.
            string xPathArquivoGerado = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (System.IO.File.Exists(xPathArquivoGerado))
            {
                System.IO.File.Delete(xPathArquivoGerado);
            }
            // File.Create returns an open stream. Disposing it at once leaves an empty, closed
            // file on disk.
            System.IO.File.Create(xPathArquivoGerado).Dispose();

            // The rows come from the control's current search type and list, so the report
            // reflects whatever search was last loaded.
            DataTable xDtTabelaApoio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder str = new StringBuilder();

            // The cast runs before the mode check, so ImpressoraTermica.Impressor must be of the
            // printer-properties type even when only previewing. In Visualizar mode the width is
            // then replaced by 80.
            int xColunasImpressora = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;
            if (xModoSimulacao)
                xColunasImpressora = 80;
            // These tags are plain text at the start of the string. No newline follows them, so
            // they share a line with the first header line, and Registro_Visualizar receives them
            // as part of the text.
            str.Append("<cond><esquerda>");
            // Configuracoes.Cabecalho1 and the upper-cased title are laid out over as many lines
            // as the width needs. The title is filled with "-" and the header with spaces.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunasImpressora, " "));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunasImpressora, "-"));
            str.AppendLine("INICIO: " + xDataInicial);
            str.AppendLine("FIM: " + xDataFinal);
            // A string of dashes across the full width, used as the separator throughout the
            // report.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            foreach (DataRow xDrRegistro in xDtTabelaApoio.Rows)
            {
                // An empty product code becomes "-" so it can never equal the "" in xCodigoAnterior, which
                // means no row has been read yet. Without this, a first row with no code would not
                // open a group.
                xCodigoAtual = TorleRix.Util.Converte.CString(xDrRegistro["Código do Produto"]) == "" ? "-" : TorleRix.Util.Converte.CString(xDrRegistro["Código do Produto"]);

                // A subtotal is written for the previous group only when the code has changed and
                // a previous row exists. The last group has no next row, so its subtotal is
                // written after the loop.
                if (xCodigoAnterior != xCodigoAtual && xCodigoAnterior != "")
                {
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                    xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO", ".", 47);
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
                    // The value is right-aligned in 10 characters, and the label fills the rest.
                    // At width 80 the label block is 80 - 10 = 70 columns, so the line is 80 wide.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                }
                if (xCodigoAnterior != xCodigoAtual)
                {
                    xFlgZerarAux = true;
                }


                if (xFlgZerarAux)
                {
                    // The group header shows the raw product code, so an empty code prints as
                    // blank here even though it is compared as "-".
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("PRODUTO: " + TorleRix.Util.Converte.CString(xDrRegistro["Código do Produto"]) + " - " + TorleRix.Util.Converte.CString(xDrRegistro["Descrição do Produto"]), " ", xColunasImpressora));
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita("Quantidade", " ", 10) +
                            TorleRix.Util.Alinhamento.AlinhaDireita("Valor", " ", 10);

                    // Column header for the detail rows. At width 80, xAux4 is 20 characters
                    // ("Quantidade" and "Valor", each right-aligned in 10), and the movement-type
                    // column gets 80 - 12 - 20 = 48. That gives 5 + 7 + 48 + 20 = 80 in total. The
                    // 12 in the formula must stay equal to the 5 + 7 fixed columns.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) +
                                   TorleRix.Util.Alinhamento.AlinhaEsquerda("Número", " ", 7) +
                                   TorleRix.Util.Alinhamento.AlinhaEsquerda("Tp. Movimentação", " ", xColunasImpressora - 12 - xAux4.Length) + xAux4);
                    xFlgZerarAux = false;

                    // The subtotal resets only when a header is printed, which happens exactly
                    // when a new group starts.
                    xTotalProd = 0;
                }


                // The product subtotal adds "Valor Total" for every row, cancelled items included.
                // The grand total below leaves cancelled items out.
                xTotalProd += TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor Total"], 2);
                xAux3 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Quantidade"]), " ", 10) +
                        TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor Total"], 2).ToString("F2"), " ", 10);

                // Detail row with the same 5/7/rest/20 layout as the header. A "Orçamento"
                // movement is shown as "Venda Simples", and the item status follows in
                // parentheses.
                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Cupom"]), " ", 7) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Tipo de Movimentação"].ToString() == "Orçamento" ? "Venda Simples" : xDrRegistro["Tipo de Movimentação"]) + " (" + TorleRix.Util.Converte.CString(xDrRegistro["Status Item"]) + ")", " ", xColunasImpressora - 12 - xAux3.Length) + xAux3);

                xCodigoAnterior = xCodigoAtual;

                // Only rows whose "Status Item" is not exactly "Cancelado" count toward the grand
                // total. As a result, the grand total can be less than the sum of the printed
                // subtotals.
                xQtdTotal += TorleRix.Util.Converte.CString(xDrRegistro["Status Item"]) != "Cancelado" ? TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor Total"], 2) : 0;
            }


            // Closes the last group. For an empty table the loop never runs, and the report still
            // shows one subtotal and a grand total of 0.00.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO", ".", 47);
            xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            // The grand total is right-aligned across the full width, after the last subtotal
            // block.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("TOTAL PRODUTOS: " + TorleRix.Util.Converte.CDecimal(xQtdTotal, 2).ToString("F2"), " ", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", xColunasImpressora));
            // The generation time uses the machine's local clock in dd/MM/yyyy HH:mm format.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xColunasImpressora));
            // The closing tag ends the text before the whole string is handed to
            // Registro_Visualizar with the chosen mode.
            str.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, str.ToString());
        }

        /// <summary>
        /// Sales report with no grouping and no totals. Each row takes two lines (register, date,
        /// movement and status; then document, recipient, profit and total), followed by a
        /// separator line. The mode prompt, file creation, width rule and header are the same as in
        /// the product report.
        /// </summary>
        private void Registro_ExportarTxtVenda(string xTitulo, string xGrade, string xDataInicial, string xDataFinal)
        {
            bool xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            string xColunasDireita;

            string xPathArquivoGerado = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (System.IO.File.Exists(xPathArquivoGerado))
            {
                System.IO.File.Delete(xPathArquivoGerado);
            }
            System.IO.File.Create(xPathArquivoGerado).Dispose();

            DataTable xDtTabelaApoio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder str = new StringBuilder();

            int xColunasImpressora = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;
            if (xModoSimulacao)
                xColunasImpressora = 80;
            str.Append("<cond><esquerda>");
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunasImpressora, " "));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunasImpressora, "-"));
            str.AppendLine("INICIO: " + xDataInicial);
            str.AppendLine("FIM: " + xDataFinal);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            // The two-line column header has to match the widths of the two detail lines below it.
            // Line one is 6 + 20 + rest + 10, and line two is 19 + rest + 22.
            xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita("Status", " ", 10);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Caixa", " ", 6) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Data Emissão", " ", 20) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Movimentação", " ", xColunasImpressora - 26 - xColunasDireita.Length) + xColunasDireita);

            // The leading spaces in this label place "Lucro" and "Total" above the two 11-wide
            // right-aligned value columns of each row.
            xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita("      Lucro      Total", " ", 22);


            // At width 80 the recipient column is 80 - 19 - 22 = 39, so 19 + 39 + 22 = 80.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Emitente", " ", 19) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Destinatário", " ", xColunasImpressora - 19 - xColunasDireita.Length) + xColunasDireita);

            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            foreach (DataRow xDrRegistro in xDtTabelaApoio.Rows)
            {
                xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Status"]), " ", 10);
                // "000" is prefixed and the first character dropped, which pads short register
                // numbers. For example, "7" becomes "0007" and then "007", "12" becomes "012", and
                // an empty value gives "00". At width 80 the movement column is 80 - 26 - 10 = 44.
                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(("000" + TorleRix.Util.Converte.CString(xDrRegistro["Caixa"])).Substring(1), " ", 6) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Data e Hora"]), " ", 20) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Tipo de Movimentação"].ToString() == "Orçamento" ? "Venda Simples" : xDrRegistro["Tipo de Movimentação"]) + ": " + TorleRix.Util.Converte.CString(xDrRegistro["Cupom"]), " ", xColunasImpressora - 26 - xColunasDireita.Length) + xColunasDireita);

                // Profit is converted to a decimal and printed with two decimals. "Valor Total" is
                // printed as its plain string form, so its format depends on the value in the row.
                xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.ToDecimal(xDrRegistro["Valor Lucro"], 2).ToString("F2"), " ", 11) +
                        TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Valor Total"]), " ", 11);


                // The CNPJ/CPF value goes through FormataDocumento before being placed in the
                // 19-column issuer field.
                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Funcoes.FormataDocumento(TorleRix.Util.Converte.CString(xDrRegistro["CNPJ/CPF"])), " ", 19) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Destinatário"]), " ", xColunasImpressora - 19 - xColunasDireita.Length) + xColunasDireita);

                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            }

            // The report ends with the timestamp alone. No totals are computed here.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xColunasImpressora));
            str.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, str.ToString());
        }

        /// <summary>
        /// Payment-form report. It has the same two-line row layout as the sales report, but the
        /// right block holds the payment form and payment value instead of profit and total. It has
        /// no totals or grouping.
        /// </summary>
        private void Registro_ExportarTxtFormaPagamento(string xTitulo, string xGrade, string xDataInicial, string xDataFinal)
        {
            bool xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            string xColunasDireita;

            string xPathArquivoGerado = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (System.IO.File.Exists(xPathArquivoGerado))
            {
                System.IO.File.Delete(xPathArquivoGerado);
            }
            System.IO.File.Create(xPathArquivoGerado).Dispose();

            DataTable xDtTabelaApoio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder str = new StringBuilder();

            int xColunasImpressora = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;
            if (xModoSimulacao)
                xColunasImpressora = 80;
            str.Append("<cond><esquerda>");
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunasImpressora, " "));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunasImpressora, "-"));
            str.AppendLine("INICIO: " + xDataInicial);
            str.AppendLine("FIM: " + xDataFinal);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita("Status", " ", 10);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Caixa", " ", 6) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Data Emissão", " ", 20) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Movimentação", " ", xColunasImpressora - 26 - xColunasDireita.Length) + xColunasDireita);

            // The leading spaces in this label line up "F.Pag" with the 11-wide centred
            // payment-form column and "Total" with the 11-wide value column.
            xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita("   F.Pag         Total", " ", 22);


            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Emitente", " ", 19) +
                           TorleRix.Util.Alinhamento.AlinhaEsquerda("Destinatário", " ", xColunasImpressora - 19 - xColunasDireita.Length) + xColunasDireita);

            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            foreach (DataRow xDrRegistro in xDtTabelaApoio.Rows)
            {
                xColunasDireita = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Status"]), " ", 10);
                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(("000" + TorleRix.Util.Converte.CString(xDrRegistro["Caixa"])).Substring(1), " ", 6) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Data e Hora"]), " ", 20) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Tipo de Movimentação"].ToString() == "Orçamento" ? "Venda Simples" : xDrRegistro["Tipo de Movimentação"]) + ": " + TorleRix.Util.Converte.CString(xDrRegistro["Cupom"]), " ", xColunasImpressora - 26 - xColunasDireita.Length) + xColunasDireita);

                // The payment form goes through ParseString with 11 and is then centred in 11
                // columns. With the 11-wide value, this keeps the right block at 22, matching the
                // header.
                xColunasDireita = TorleRix.Util.Alinhamento.AlinhaCentro(TorleRix.Util.Converte.ParseString(xDrRegistro["Forma de Pagamento"], 11), " ", 11) +
                        TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Valor Pagamento"]), " ", 11);


                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Funcoes.FormataDocumento(TorleRix.Util.Converte.CString(xDrRegistro["CNPJ/CPF"])), " ", 19) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Destinatário"]), " ", xColunasImpressora - 19 - xColunasDireita.Length) + xColunasDireita);

                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            }

            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xColunasImpressora));
            str.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, str.ToString());


        }
        /// <summary>
        /// Promotion-by-product report. It uses the same grouping as the product report, keyed on
        /// "Código" with the name from "Produto". The subtotals and grand total sum "Valor
        /// desconto", and no status is filtered.
        /// </summary>
        private void Registro_ExportarPromocaoProdutos(string xTitulo, string xDataInicial, string xDataFinal)
        {
            bool xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            decimal xQtdTotal = 0;
            decimal xTotalProd = 0;

            string xCodigoAtual = "";
            string xCodigoAnterior = "";
            string xAux3 = "";
            string xAux4;
            bool xFlgZerarAux = true;

            string xPathArquivoGerado = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (System.IO.File.Exists(xPathArquivoGerado))
            {
                System.IO.File.Delete(xPathArquivoGerado);
            }
            System.IO.File.Create(xPathArquivoGerado).Dispose();

            DataTable xDtTabelaApoio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder str = new StringBuilder();

            int xColunasImpressora = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;
            if (xModoSimulacao)
                xColunasImpressora = 80;
            str.Append("<cond><esquerda>");
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunasImpressora, " "));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunasImpressora, "-"));
            str.AppendLine("INICIO: " + xDataInicial);
            str.AppendLine("FIM: " + xDataFinal);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            foreach (DataRow xDrRegistro in xDtTabelaApoio.Rows)
            {
                // Empty codes become "-" for the same reason as in the product report: "" in xCodigoAnterior
                // marks that no row has been read yet.
                xCodigoAtual = TorleRix.Util.Converte.CString(xDrRegistro["Código"]) == "" ? "-" : TorleRix.Util.Converte.CString(xDrRegistro["Código"]);

                if (xCodigoAnterior != xCodigoAtual && xCodigoAnterior != "")
                {
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                    xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO", ".", 47);
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                }
                if (xCodigoAnterior != xCodigoAtual)
                {
                    xFlgZerarAux = true;
                }


                if (xFlgZerarAux)
                {
                    // The group header prints the raw code, so a row whose code was replaced by
                    // "-" for comparison still shows an empty code.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("PRODUTO: " + TorleRix.Util.Converte.CString(xDrRegistro["Código"]) + " - " + TorleRix.Util.Converte.CString(xDrRegistro["Produto"]), " ", xColunasImpressora));
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita("Quantidade", " ", 10) +
                            TorleRix.Util.Alinhamento.AlinhaDireita("Valor", " ", 10);

                    // This header is 5 + 7 + 20 = 32 columns and is not stretched to the full
                    // width. The detail rows below use the same 32-column layout.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) +
                                   TorleRix.Util.Alinhamento.AlinhaEsquerda("Cupom", " ", 7) + xAux4);

                    xFlgZerarAux = false;

                    xTotalProd = 0;
                }


                // The group subtotal adds the row's discount value rounded to two decimals.
                xTotalProd += TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2);
                xAux3 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CString(xDrRegistro["Quantidade"]), " ", 10) +
                        TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2).ToString("F2"), " ", 10);

                // The ticket number comes from "Nro Cupom" and is placed in the 7-wide column
                // under the "Cupom" heading.
                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) +
                               TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Nro Cupom"]), " ", 7) + xAux3);

                xCodigoAnterior = xCodigoAtual;

                // Unlike the product history report, every row counts toward the grand total, with
                // no status check.
                xQtdTotal += TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2);
            }


            // The final group's subtotal is written here, still labelled "VALOR TOTAL PRODUTO".
            // For an empty table it shows 0.00.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO", ".", 47);
            xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL PRODUTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("TOTAL PRODUTOS: " + TorleRix.Util.Converte.CDecimal(xQtdTotal, 2).ToString("F2"), " ", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xColunasImpressora));
            str.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, str.ToString());
        }

        /// <summary>
        /// Applied-promotion report. Rows are grouped by promotion "Código" with its "Promocao"
        /// name. Each group lists quantity and discount and ends with a "VALOR TOTAL DESCONTO"
        /// subtotal. A "TOTAL DESCONTO" grand total comes after the last group.
        /// </summary>
        private void Registro_ExportarPromocaoAplicadas(string xTitulo, string xDataInicial, string xDataFinal)
        {
            bool xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            decimal xQtdTotal = 0;
            decimal xTotalProd = 0;

            string xCodigoAtual = "";
            string xCodigoAnterior = "";
            string xAux3 = "";
            string xAux4;
            bool xFlgZerarAux = true;

            string xPathArquivoGerado = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (System.IO.File.Exists(xPathArquivoGerado))
            {
                System.IO.File.Delete(xPathArquivoGerado);
            }
            System.IO.File.Create(xPathArquivoGerado).Dispose();

            DataTable xDtTabelaApoio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder str = new StringBuilder();

            int xColunasImpressora = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;
            if (xModoSimulacao)
                xColunasImpressora = 80;
            str.Append("<cond><esquerda>");
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunasImpressora, " "));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunasImpressora, "-"));
            str.AppendLine("INICIO: " + xDataInicial);
            str.AppendLine("FIM: " + xDataFinal);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));

            foreach (DataRow xDrRegistro in xDtTabelaApoio.Rows)
            {
                // Empty codes become "-" so that "" keeps meaning no row has been read yet, and
                // the first row cannot close a group.
                xCodigoAtual = TorleRix.Util.Converte.CString(xDrRegistro["Código"]) == "" ? "-" : TorleRix.Util.Converte.CString(xDrRegistro["Código"]);

                if (xCodigoAnterior != xCodigoAtual && xCodigoAnterior != "")
                {
                    // Closes the previous promotion's group when the code changes. As in the other
                    // grouped reports, this relies on rows for the same promotion being adjacent.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                    xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL DESCONTO", ".", 47);
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL DESCONTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
                }
                if (xCodigoAnterior != xCodigoAtual)
                {
                    xFlgZerarAux = true;
                }


                if (xFlgZerarAux)
                {
                    // The group header shows the raw code and the promotion name across the full
                    // width.
                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("COD/PROMOCAO: " + TorleRix.Util.Converte.CString(xDrRegistro["Código"]) + " - " + TorleRix.Util.Converte.CString(xDrRegistro["Promocao"]), " ", xColunasImpressora));
                    // Here "Quant" is left-aligned in its 10 columns while the value stays
                    // right-aligned. The detail rows follow the same alignment, so the header is 5
                    // + 10 + 10 = 25 columns.
                    xAux4 = TorleRix.Util.Alinhamento.AlinhaEsquerda("Quant", " ", 10) +
                            TorleRix.Util.Alinhamento.AlinhaDireita("Valor desconto", " ", 10);

                    str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) + xAux4);

                    xFlgZerarAux = false;

                    xTotalProd = 0;
                }


                xTotalProd += TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2);
                // The quantity is left-aligned to match the "Quant" heading. The discount is shown
                // with two decimals and right-aligned in 10.
                xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda(TorleRix.Util.Converte.CString(xDrRegistro["Quantidade"]), " ", 10) +
                        TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2).ToString("F2"), " ", 10);

                str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", 5) + xAux3);

                xCodigoAnterior = xCodigoAtual;

                // The grand total adds every row's discount, so it equals the sum of all group
                // subtotals.
                xQtdTotal += TorleRix.Util.Converte.CDecimal(xDrRegistro["Valor desconto"], 2);
            }


            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            // The final group's subtotal is written here, because no later row triggers it inside
            // the loop.
            xAux3 = TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL DESCONTO", ".", 47);
            xAux4 = TorleRix.Util.Alinhamento.AlinhaDireita(TorleRix.Util.Converte.CDecimal(xTotalProd, 2).ToString("F2"), " ", 10);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("VALOR TOTAL DESCONTO ", " ", xColunasImpressora - xAux4.Length) + xAux4);
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("-", "-", xColunasImpressora));
            // The grand discount is right-aligned across the full width. It is 0.00 when the
            // search returned no rows.
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("TOTAL DESCONTO: " + TorleRix.Util.Converte.CDecimal(xQtdTotal, 2).ToString("F2"), " ", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" ", " ", xColunasImpressora));
            str.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xColunasImpressora));
            str.AppendLine("<guilhotina>");
            // The finished text goes to Registro_Visualizar, which receives the mode chosen at the
            // start.
            Registro_Visualizar(xModoSimulacao, str.ToString());
        }

        #endregion
    }
}
