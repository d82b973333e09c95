/*
 * Builds two summarized text reports from the movement query and hands each to
 * Registro_Visualizar, which either shows it on screen or prints it. One report groups the rows by
 * status and lists products in each group; the other prints one line per date. Both methods first
 * ask the user for the mode, create an empty GUID-named text file under Relatorios and fetch rows
 * through Registro_RetTablePesquisa using the shared xTpBuscaApoio and LstApoio state. The line
 * width comes from the thermal printer's Colunas, or is 80 when viewing. Each method builds its
 * text in a StringBuilder in this order: header, padded body lines, totals, a generation timestamp
 * and a closing tag.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using TorleRix.WPF;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using TorleRix;
using JalviVan.Dispositivos.Impressor;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Lógica interna para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        private void Registro_ExportarSumarizarProduto(string xTitulo, string xGrade, string xDataInicial, string xDataFinal)
        {
            // mostrarTela is true only when the answer equals "Visualizar". Any other answer,
            // including the default "Imprimir", sends the report to the printer.
            bool mostrarTela = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            // Running totals for the status group currently open. xDia counts the rows in that
            // group, and those counts are printed under "Produtos".
            decimal xVlrTotal = 0;
            decimal xQtdeTotal = 0;
            int xDia = 0;

            // -1 means no group has been opened yet. The statuses 0 to 3 handled below never equal
            // it, so the first row always takes the opening branch.
            int xStatusAtual = -1;

            string xMensagemPrincipal = "";

            string xStatus = "";
            string xCodigo = "";
            string xProduto = "";
            string xValorTotal = "";

            // The GUID in the name makes a clash with an existing file unlikely, so the delete
            // below rarely runs. Dispose releases the handle that File.Create opens, leaving an
            // empty file.
            string xNomeArquivo = Path.Combine(Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            // The folder must exist before File.Create, which otherwise throws
            // DirectoryNotFoundException.
            if (!Directory.Exists(Path.Combine(Funcoes.CurrentDirectory, "Relatorios")))
            {
                Directory.CreateDirectory(Path.Combine(Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (File.Exists(xNomeArquivo))
            {
                File.Delete(xNomeArquivo);
            }

            File.Create(xNomeArquivo).Dispose();

            DataTable dtResultado = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            DataView view = dtResultado.DefaultView;
            // Sorting by Status descending keeps the rows of each status next to each other, which
            // the group-break test below relies on. Groups appear in the order 3, 2, 1, 0, so
            // cancelled rows come first.
            view.Sort = "Status desc";
            DataTable sortedDT = view.ToTable();

            StringBuilder sbInsereLoja = new StringBuilder();

            #region Cabeçalho
            // xColunas is the total width of every padded line; all the column widths below are
            // subtracted from it.
            int xColunas = ((clPropriedadesImpressor)JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;

            if (mostrarTela)
                xColunas = 80;

            sbInsereLoja.Append(@"<cond><esquerda>");
            sbInsereLoja.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunas, " "));
            sbInsereLoja.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunas, "-"));
            sbInsereLoja.AppendLine("INICIO: " + xDataInicial);
            sbInsereLoja.AppendLine("FIM: " + xDataFinal);
            #endregion

            foreach (DataRow xRow in sortedDT.Rows)
            {
                xCodigo = Converte.CString(xRow["Código do Produto"]);
                // Empty code and description are shown as "-" so the fixed-width columns never
                // print blank cells.
                xCodigo = xCodigo.Length > 0 ? xCodigo : "-";

                xProduto = Converte.CString(xRow["Descrição do Produto"]);
                xProduto = xProduto.Length > 0 ? xProduto : "-";

                xValorTotal = Converte.CString(xRow["Valor Total"]);

                // A status outside 0 to 3 leaves xStatus as it was, meaning the previous row's
                // label, or empty text on the first row.
                switch (Converte.CInt(xRow["Status"]))
                {
                    case 0:
                        xStatus = "Aberto";
                        break;
                    case 1:
                        xStatus = "Emitido";
                        break;
                    case 2:
                        xStatus = "Finalizado";
                        break;
                    case 3:
                        xStatus = "Cancelado";
                        break;
                    default:
                        break;
                }

                // The current row extends the open group when its status matches the previous
                // row's, or when it is the first row.
                if (xStatusAtual == Converte.CInt(xRow["Status"]) || xStatusAtual == -1)
                {
                    if (xStatusAtual == -1)
                    {
                        #region Inserção Primeira Situação
                        sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
                        sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(@"Situação Atual: " + xStatus, @" ", xColunas));
                        sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

                        // Lucro and Total take 11 characters each, 22 in all. Qtde takes what
                        // remains after Código (7) and Produto (25): with 80 columns that is 80 -
                        // 32 - 22 = 26.
                        xMensagemPrincipal = Alinhamento.AlinhaDireita("Lucro", " ", 11);

                        xMensagemPrincipal += Alinhamento.AlinhaDireita("Total", " ", 11);

                        sbInsereLoja.AppendLine(
                            Alinhamento.AlinhaEsquerda("Código", " ", 7) +
                            Alinhamento.AlinhaEsquerda("Produto", " ", 25) +
                            Alinhamento.AlinhaEsquerda("Qtde", " ", xColunas - 32 - xMensagemPrincipal.Length) +
                            xMensagemPrincipal);

                        sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
                        #endregion
                    }

                    // Cancelled rows (status 3) still add to the quantity and the row count but
                    // add nothing to the value total. Example: rows worth 10.00 and 5.00 with
                    // statuses 2 and 3 give 10.00.
                    xVlrTotal += Converte.CInt(xRow["Status"]) == 3 ? 0 : Converte.CDecimal((object)xValorTotal, 2);
                    xQtdeTotal += Converte.CDecimal(xRow["Quantidade"], 2);
                    xDia++;

                    // The right-hand part is rebuilt for each row from that row's profit and
                    // total, then reused to size the Qtde column.
                    xMensagemPrincipal = Alinhamento.AlinhaDireita(Converte.CDecimal(xRow["Valor Lucro"], 2).ToString("F2"), " ", 11);

                    xMensagemPrincipal += Alinhamento.AlinhaDireita(xValorTotal, " ", 11);

                    sbInsereLoja.AppendLine(
                        Alinhamento.AlinhaEsquerda(xCodigo, " ", 7) +
                        Alinhamento.AlinhaEsquerda(xProduto, " ", 25) +
                        Alinhamento.AlinhaEsquerda(Converte.CString(xRow["Quantidade"]), " ", xColunas - 32 - xMensagemPrincipal.Length) +
                        xMensagemPrincipal);
                }
                else
                {
                    #region Inserção Situações
                    // The status changed, so the previous group is closed with its count, quantity
                    // and value before the totals are reset.
                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

                    xMensagemPrincipal = Alinhamento.AlinhaDireita("Produtos", " ", 11);

                    xMensagemPrincipal += Alinhamento.AlinhaDireita("Qtde. Total", " ", 15);

                    xMensagemPrincipal += Alinhamento.AlinhaDireita("Valor Total", " ", 15);

                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

                    // Example: a group of three rows with quantities 2, 1 and 5 prints 3 under
                    // Produtos and 8 under Qtde. Totals, in right-aligned columns of 11, 15 and 15
                    // characters.
                    xMensagemPrincipal = Alinhamento.AlinhaDireita(xDia.ToString(), " ", 11);

                    xMensagemPrincipal += Alinhamento.AlinhaDireita(xQtdeTotal.ToString(), " ", 15);

                    xMensagemPrincipal += Alinhamento.AlinhaDireita(Converte.CDecimal((object)xVlrTotal, 2).ToString("F2"), " ", 15);

                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas));

                    // The totals restart from the current row rather than from zero because this
                    // row is printed in the new block below. This mirrors the first branch, where
                    // the row is counted right after the header.
                    xVlrTotal = Converte.CInt(xRow["Status"]) == 3 ? 0 : Converte.CDecimal((object)xValorTotal, 2);
                    xQtdeTotal = Converte.CDecimal(xRow["Quantidade"], 2);
                    xDia = 1;

                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(@"Situação Atual: " + xStatus, @" ", xColunas));
                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

                    // Blocks opened after the first use the same Lucro and Total columns as the
                    // first block, so their layout matches it.
                    xMensagemPrincipal = Alinhamento.AlinhaDireita("Lucro", " ", 11);
                    xMensagemPrincipal += Alinhamento.AlinhaDireita("Total", " ", 11);

                    sbInsereLoja.AppendLine(
                        Alinhamento.AlinhaEsquerda("Código", " ", 7) +
                        Alinhamento.AlinhaEsquerda("Produto", " ", 25) +
                        Alinhamento.AlinhaEsquerda("Qtde", " ", xColunas - 32 - xMensagemPrincipal.Length) +
                        xMensagemPrincipal);

                    sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

                    xMensagemPrincipal = Alinhamento.AlinhaDireita(Converte.CDecimal(xRow["Valor Lucro"], 2).ToString("F2"), " ", 11);
                    xMensagemPrincipal += Alinhamento.AlinhaDireita(xValorTotal, " ", 11);

                    sbInsereLoja.AppendLine(
                        Alinhamento.AlinhaEsquerda(xCodigo, " ", 7) +
                        Alinhamento.AlinhaEsquerda(xProduto, " ", 25) +
                        Alinhamento.AlinhaEsquerda(Converte.CString(xRow["Quantidade"]), " ", xColunas - 32 - xMensagemPrincipal.Length) +
                        xMensagemPrincipal);
                    #endregion
                }

                // Remember this row's status so the next row can tell whether it starts a new
                // group.
                xStatusAtual = Converte.CInt(xRow["Status"]);
            }

            #region Inserção Final
            // The loop never closes the last group, so its totals are printed here. With no rows,
            // this footer shows 0, 0 and 0.00 without any status header above it.
            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

            xMensagemPrincipal = Alinhamento.AlinhaDireita(@"Produtos", " ", 11);

            xMensagemPrincipal += Alinhamento.AlinhaDireita(@"Qtde. Total", " ", 15);

            xMensagemPrincipal += Alinhamento.AlinhaDireita(@"Valor Total", " ", 15);

            // The 41 characters of labels are pushed to the right edge. With 80 columns the
            // padding before them is 39 spaces.
            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

            xMensagemPrincipal = Alinhamento.AlinhaDireita(xDia.ToString(), " ", 11);

            xMensagemPrincipal += Alinhamento.AlinhaDireita(xQtdeTotal.ToString(), " ", 15);

            xMensagemPrincipal += Alinhamento.AlinhaDireita(Converte.CDecimal((object)xVlrTotal, 2).ToString("F2"), " ", 15);

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas));

            // The generation timestamp is right-aligned across the full width, in day/month/year
            // hour:minute form.
            sbInsereLoja.AppendLine(Alinhamento.AlinhaDireita(@"Gerado em " + DateTime.Now.ToString(@"dd/MM/yyyy HH:mm"), @" ", xColunas));

            // Inline tags such as this one and the opening <cond><esquerda> travel inside the text
            // that Registro_Visualizar receives.
            sbInsereLoja.AppendLine(@"<guilhotina>");
            #endregion

            // The mode chosen at the start decides whether this text is shown or printed.
            Registro_Visualizar(mostrarTela, sbInsereLoja.ToString());
        }

        private void Registro_ExportarSumarizarDia(string xTitulo, string xGrade, string xDataInicial, string xDataFinal)
        {
            // Same mode question as the product report. Only the answer "Visualizar" shows the
            // report on screen.
            bool mostrarTela = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

            // xDias counts the rows read. Each row gives one line below, shown under Total Dias.
            decimal xDias = 0;
            decimal xTotalEmitido = 0;
            decimal xTotalCancelado = 0;
            // This adds up each row's average ticket; it does not average them.
            decimal xTotalTicket = 0;

            string xMensagemPrincipal;

            string xNomeArquivo = Path.Combine(Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");

            if (!Directory.Exists(Path.Combine(Funcoes.CurrentDirectory, "Relatorios")))
            {
                Directory.CreateDirectory(Path.Combine(Funcoes.CurrentDirectory, "Relatorios"));
            }

            if (File.Exists(xNomeArquivo))
            {
                File.Delete(xNomeArquivo);
            }

            File.Create(xNomeArquivo).Dispose();

            DataTable dtResultado = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);

            StringBuilder sbInsereLoja = new StringBuilder();

            #region Cabeçalho
            int xColunas = ((clPropriedadesImpressor)JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;

            if (mostrarTela)
                xColunas = 80;

            sbInsereLoja.Append(@"<cond><esquerda>");
            sbInsereLoja.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Configuracoes.Cabecalho1, xColunas, " "));
            sbInsereLoja.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, xTitulo.ToUpper(), xColunas, "-"));
            sbInsereLoja.AppendLine("INICIO: " + xDataInicial);
            sbInsereLoja.AppendLine("FIM: " + xDataFinal);
            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
            #endregion

            // The Lucro column appears only when the line is wider than 60 columns. With 80
            // columns the right part is 8 + 13 + 16 + 13 = 50 characters, leaving 30 for Data. At
            // 48 columns it is 42, leaving 6.
            xMensagemPrincipal = (xColunas > 60 ? Alinhamento.AlinhaDireita("Lucro", " ", 8) : "") + 
                Alinhamento.AlinhaDireita("Emitido", " ", 13) + 
                Alinhamento.AlinhaDireita("Cancelado", " ", 16) +
                Alinhamento.AlinhaDireita("Ticket Médio", " ", 13);

            sbInsereLoja.AppendLine(
                Alinhamento.AlinhaEsquerda("Data", " ", xColunas - xMensagemPrincipal.Length) +
                xMensagemPrincipal);

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

            string xData = "";
            string xValEmitido = "";
            string xValCancelado = "";
            string xValMedio = "";

            foreach (DataRow xRow in dtResultado.Rows)
            {
                xData = Converte.CString(xRow["Data"]);
                // The emitted and cancelled values are each followed by their coupon count in
                // parentheses, so both figures share one column.
                xValEmitido = Converte.CString(xRow["Valor Emitido"]) + "(" + Converte.CString(xRow["Cupons Emitidos"]) + ")";
                xValCancelado = Converte.CString(xRow["Valor Cancelado"]) + "(" + Converte.CString(xRow["Cupons Cancelados"]) + ")";
                xValMedio = Converte.CString(xRow["Valor Médio"]);

                // The row's right part is built with the same widths and the same width test as
                // the header, so values line up under their labels.
                xMensagemPrincipal = (xColunas > 60 ? Alinhamento.AlinhaDireita(Converte.ToDecimal(xRow["Valor Lucro"], 2).ToString("F2"), " ", 8) : "") +
                    Alinhamento.AlinhaDireita(xValEmitido, " ", 13) +
                    Alinhamento.AlinhaDireita(xValCancelado, " ", 16) +
                    Alinhamento.AlinhaDireita(xValMedio, " ", 13);

                sbInsereLoja.AppendLine(
                Alinhamento.AlinhaEsquerda(xData, " ", xColunas - xMensagemPrincipal.Length) +
                xMensagemPrincipal);

                xDias += 1;
                // The totals read the raw columns again, not the composed strings with counts, so
                // the parenthesized numbers never enter the sums.
                xTotalEmitido += Converte.CDecimal(xRow["Valor Emitido"], 2);
                xTotalCancelado += Converte.CDecimal(xRow["Valor Cancelado"], 2);
                xTotalTicket += Converte.CDecimal(xRow["Valor Médio"], 2);
            }

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));

            // The totals header has no Lucro column and uses widths 17 + 16 + 13 = 46. With 80
            // columns the labels start after 34 characters, with Total Dias on the left.
            xMensagemPrincipal =  Alinhamento.AlinhaDireita("Total Emitido", " ", 17) +
                Alinhamento.AlinhaDireita("Total Cancelado", " ", 16) +
                Alinhamento.AlinhaDireita("Total Ticket", " ", 13);

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda("Total Dias", " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

            xMensagemPrincipal = Alinhamento.AlinhaDireita(xTotalEmitido.ToString("F2"), " ", 17) +
                Alinhamento.AlinhaDireita(xTotalCancelado.ToString("F2"), " ", 16) +
                Alinhamento.AlinhaDireita(xTotalTicket.ToString("F2"), " ", 13);

            // The number of rows is left-aligned in the space before the three totals, each
            // printed with two decimals.
            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(xDias.ToString(), " ", xColunas - xMensagemPrincipal.Length) + xMensagemPrincipal);

            sbInsereLoja.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", xColunas));

            // Timestamp and closing tag end the report in the same way as the product report.
            sbInsereLoja.AppendLine(Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString(@"dd/MM/yyyy HH:mm"), " ", xColunas));

            sbInsereLoja.AppendLine(@"<guilhotina>");

            Registro_Visualizar(mostrarTela, sbInsereLoja.ToString());
        }
    }
}
