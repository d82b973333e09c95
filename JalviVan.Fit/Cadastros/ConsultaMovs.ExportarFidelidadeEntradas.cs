/*
 * Builds two plain-text reports for a partial user control and passes each, with a preview flag,
 * to Registro_Visualizar. Both methods follow the same order. They ask whether to preview or
 * print, create an empty uniquely named file under Relatorios, and load the data. Then they pick a
 * line width and write a header with the date range from txtDtInicial and txtDtFinal.
 * Registro_ExportarFidelidade works from Registro_PesquisaFidelidade results, optionally grouped
 * by document and client, and totals them by status. Registro_ExportarEntradas lays out one line
 * per DataRow from Registro_RetTablePesquisa. The text carries inline tags such as <cond>, <b> and
 * <guilhotina>, which are appended unchanged.
 */
using Microsoft.Win32;
using TorleRix.Util;
using TorleRix.WPF;
using JalviVan.Dispositivos;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;
using JalviVan.Fit.Code;
using JalviVan.Fit.Service;
using JalviVan.Fit.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using static TorleRix.Util.Alinhamento;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;

namespace JalviVan.Fit.Cadastros
{
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Writes received and open totals and then one block per open entry; the grouping and
        /// per-entry lines depend on xTpBuscaApoio.
        /// </summary>
        private void Registro_ExportarFidelidade(string xTitulo)
        {
            #region Variaveis

            // Only the "Visualizar" answer sets preview mode; any other result, including the
            // "Imprimir" default, counts as printing.
            var xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão",
                "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta,
                new string[] { "Visualizar", "Imprimir" }, "Imprimir") == "Visualizar";
            // A fresh Guid in the name means the existence check below is rarely true; the file is
            // created before any data is loaded, so it remains even when the method returns early.
            string path = Path.Combine(Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");
            if (!Directory.Exists((Path.Combine(Funcoes.CurrentDirectory, "Relatorios"))))
            {
                Directory.CreateDirectory((Path.Combine(Funcoes.CurrentDirectory, "Relatorios")));
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            File.Create(path).Dispose();
            List<RetornoRelatorio> listaRelatorio = null;
            // The grouped mode merges rows that share Doc and DestRazao into one per client
            // document; every other value of xTpBuscaApoio uses the rows as returned.
            switch (xTpBuscaApoio)
            {
                case TpBusca.RelListaNotasFidelidade:
                    // QtdVendas and QtdItens both take the group's row count. Amounts are summed,
                    // DhEmi takes the latest date and DVencimento the earliest. IndStatus takes
                    // the minimum, so a group with any row at status 0 is treated as open.
                    listaRelatorio = Registro_PesquisaFidelidade()
                        .GroupBy(listFidelidade => new { listFidelidade.Doc, listFidelidade.DestRazao })
                        .Select(g => new RetornoRelatorio
                        {
                            QtdVendas = g.Count(),
                            Doc = g.Key.Doc,
                            DestRazao = g.Key.DestRazao,
                            QtdItens = g.Count(),
                            VTot = g.Sum(x => x.VTot),
                            QProd = g.Sum(x => x.QProd),
                            VRestante = g.Sum(x => x.VRestante),
                            DhEmi = g.Max(x => x.DhEmi),
                            DVencimento = g.Min(x => x.DVencimento),
                            IndStatus = g.Min(x => x.IndStatus)
                        }).ToList();
                    break;

                case TpBusca.TodasAsMovimentacoesDeFidelidade:
                default:
                    listaRelatorio = Registro_PesquisaFidelidade();
                    break;
            }



            // Null or empty results end the method with no output, though the file created above
            // stays in place.
            if (listaRelatorio == null || listaRelatorio.Count == 0) return;
            var xTexto = new StringBuilder();
            int TotalImp;
            // Preview uses a fixed 80-column width. Printing takes the column count from the
            // thermal printer's properties, so every alignment below depends on that value.
            if (xModoSimulacao)
                TotalImp = 80;
            else
                TotalImp = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;


            xTexto.Append("<cond><esquerda>");
            xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Centralizado, Configuracoes.Cabecalho1, TotalImp));
            xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Centralizado, xTitulo.ToUpper(), TotalImp, "-"));
            xTexto.AppendLine("INICIO: " + Converte.ToDate(txtDtInicial.Text, false).ToString("dd/MM/yyyy"));
            xTexto.AppendLine("FIM: " + Converte.ToDate(txtDtFinal.Text, false).ToString("dd/MM/yyyy"));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", TotalImp));

            // Only statuses 2 and 0 enter the totals; rows with other statuses are left out of
            // every figure and list below.
            decimal RTotalVal = listaRelatorio.Where(xI => xI.IndStatus == 2).Sum(xV => xV.VTot);
            decimal RTotal = listaRelatorio.Where(xI => xI.IndStatus == 0).Sum(xV => xV.VRestante);

            // Emitted value is the full value of received entries plus the outstanding remainder
            // of open ones. Example: a status-2 entry with VTot 100 and a status-0 entry with VTot
            // 50 and VRestante 30 give Emitido 130, Recebido 100 and Em Aberto 30.
            decimal dTotalVal = RTotalVal + RTotal;
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("Valor Emitido: " + Configuracoes.RetornaValor(dTotalVal), " ", TotalImp));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("Valor Recebido:  " + Configuracoes.RetornaValor(RTotalVal), " ", TotalImp));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("Valor Em Aberto: " + Configuracoes.RetornaValor(RTotal), " ", TotalImp));

            // xListaRo is built but only xListaPa is printed.
            var xListaRo = listaRelatorio.Where(xI => xI.IndStatus == 2).AsQueryable();
            var xListaPa = listaRelatorio.Where(xI => xI.IndStatus == 0).AsQueryable();

            if (xListaPa != null && xListaPa.Count() > 0)
            {

                // The 9 is the length of "Em Aberto". At 80 columns LDoc is (80 - 9) / 2 = 35, so
                // 35 dashes precede the label, which sits in a segment 44 wide.
                int LDoc = (TotalImp - 9) / 2; ;
                string Titulo = Alinhamento.AlinhaEsquerda("-", "-", LDoc) + Alinhamento.AlinhaEsquerda("Em Aberto", "-", LDoc + 9);
                xTexto.AppendLine("\r\n " + Titulo + " \r\n");

                foreach (RetornoRelatorio dr in xListaPa)
                {
                    switch (xTpBuscaApoio)
                    {
                        // In grouped mode there is no single sale number, so the block shows the
                        // earliest due date and the group's count instead.
                        case TpBusca.RelListaNotasFidelidade:
                            xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format("Primeiro Vencimento: {0:dd/MM/yyyy}", dr.DVencimento), " ", TotalImp));
                            xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format("Total Venda(s): {0}", dr.QtdVendas), " ", TotalImp));
                            break;

                        case TpBusca.TodasAsMovimentacoesDeFidelidade:
                        default:
                            xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format("Data Emissão: {0}", dr.DhEmi), " ", TotalImp));
                            xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format("Numero Venda: {0}", dr.NNf), " ", TotalImp));
                            break;
                    }

                    // The 8 is the length of "Doc: <b>". The client part gets the line width minus
                    // that prefix and the document text, so a longer Doc leaves less room for the
                    // client name.
                    string Adic = Alinhamento.AlinhaEsquerda("Doc: <b>" + dr.Doc + "</b>", "", TotalImp) + Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Direita, "Cliente: <b>" + dr.DestRazao + "</b>", TotalImp - (8 + dr.Doc.Length));
                    xTexto.AppendLine(Adic);

                    // Valor Pago is derived as VTot minus VRestante rather than read from a stored
                    // field.
                    xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Justificado, string.Format("Valor Total: {0:F2}          Valor Restante: {1:F2}", Converte.ToDecimal(dr.VTot), Converte.ToDecimal(dr.VRestante)), TotalImp));
                    xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format(" Valor Pago: {0:F2}", Converte.ToDecimal(dr.VTot - dr.VRestante)), " ", TotalImp));
                    // The last payment line is written only when DUltimoPagamento holds a value.
                    if (dr.DUltimoPagamento != null) xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.Format("Ultimo Pagamento : {0:dd/MM/yyyy HH:mm:ss)}", dr.DUltimoPagamento), " ", TotalImp));
                    xTexto.AppendLine("\r\n\r\n");
                }
            }

            xTexto.AppendLine("<br>");
            xTexto.AppendLine(Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", TotalImp));
            xTexto.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, xTexto.ToString());
            #endregion
        }

        /// <summary>
        /// Lists entry records one per line, keeping a running sum of "Valor Total" that also sets
        /// the width of the value column.
        /// </summary>
        private void Registro_ExportarEntradas(string xTitulo)
        {
            #region Variaveis
            var xModoSimulacao = Configuracoes.MostrarMensagem("Tipo de Impressão",
                "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta,
                new string[] { "Visualizar", "Imprimir" }, "Imprimir") == "Visualizar";
            string path = Path.Combine(Funcoes.CurrentDirectory, "Relatorios", "Historico-" + Guid.NewGuid().ToString() + ".txt");
            if (!Directory.Exists((Path.Combine(Funcoes.CurrentDirectory, "Relatorios"))))
            {
                Directory.CreateDirectory((Path.Combine(Funcoes.CurrentDirectory, "Relatorios")));
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            File.Create(path).Dispose();
            // Only a null table ends the method early. An empty table still produces a report with
            // the header, separator and footer.
            DataTable dataTableRelatorio = Registro_RetTablePesquisa(xTpBuscaApoio, LstApoio);
            if (dataTableRelatorio == null) return;
            var xTexto = new StringBuilder();

            int TotalImp;
            if (xModoSimulacao)
                TotalImp = 80;
            else
                TotalImp = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).Colunas;


            xTexto.Append("<cond><esquerda>");
            xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Centralizado, Configuracoes.Cabecalho1, TotalImp));
            xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Orientacao.Centralizado, xTitulo.ToUpper(), TotalImp, "-"));
            xTexto.AppendLine("INICIO: " + Converte.ToDate(txtDtInicial.Text, false).ToString("dd/MM/yyyy"));
            xTexto.AppendLine("FIM: " + Converte.ToDate(txtDtFinal.Text, false).ToString("dd/MM/yyyy"));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", TotalImp));
            string DhEmi = "";
            string qtde = "";
            string nomefornecedor = "";
            string CpfCnpj = "";
            string Nnf = "";
            decimal vtotal;
            vtotal = 0;
            string Linha;
            // Each row must have the columns "Data e Hora", "CNPJ/CPF", "Número", "Fornecedor",
            // "Quantidade" and "Valor Total"; these names must match what
            // Registro_RetTablePesquisa returns.
            foreach (DataRow dr in dataTableRelatorio.Rows)
            {
                DhEmi = Converte.CString(dr["Data e Hora"]);
                CpfCnpj = Converte.CString(dr["CNPJ/CPF"]);
                Nnf = Converte.CString(dr["Número"]);
                nomefornecedor = Converte.CString(dr["Fornecedor"]);
                qtde = Converte.CString(dr["Quantidade"]);
                // vtotal accumulates across rows before this row's line is laid out, so it
                // includes the current row.
                vtotal = vtotal + Converte.CDecimal(dr["Valor Total"]);

                DhEmi = Converte.ToDate(DhEmi, false).ToString("dd/MM/yyyy HH:mm");
                string NnfAlinhado;
                string CpfCnpjAlinhado;
                string FornecedorAlinhado;
                string QtdeAlinhada;
                string VTotalAlinhado;

                // When a row has no CPF/CNPJ, the number field gets width 32 instead of 2. The
                // supplier and quantity fields also get widths that depend on whether they are
                // empty.
                if (CpfCnpj == "")
                    NnfAlinhado = Alinhamento.AlinhaEsquerda(Nnf, " ", 32);
                else
                    NnfAlinhado = Alinhamento.AlinhaEsquerda(Nnf, " ", 2);

                CpfCnpjAlinhado = Alinhamento.AlinhaDireita(CpfCnpj, " ", 16);

                if (nomefornecedor == "")
                    FornecedorAlinhado = Alinhamento.AlinhaDireita(nomefornecedor, " ", 10);
                else
                    FornecedorAlinhado = Alinhamento.AlinhaDireita(nomefornecedor, " ", 15);

                if (qtde == "")
                    QtdeAlinhada = Alinhamento.AlinhaDireita(qtde, " ", 5);
                else
                    QtdeAlinhada = Alinhamento.AlinhaDireita(qtde, " ", 4);

                // The value column's width grows with the running total's text. Example: when
                // vtotal reaches 1234.50, its text is 7 characters and the width is 12, so later
                // rows can shift as the total gains digits.
                VTotalAlinhado = Alinhamento.AlinhaDireita((Converte.ToDecimal(dr["Valor Total"]).ToString("F2")), " ", 5 + (vtotal.ToString()).Length);
                Linha = NnfAlinhado + CpfCnpjAlinhado + FornecedorAlinhado + QtdeAlinhada + VTotalAlinhado;


                // The date is padded to whatever width the assembled fields leave, so the row
                // fills TotalImp columns with the date on the left and the fields on the right.
                xTexto.AppendLine(Alinhamento.AlinhaEsquerda(DhEmi, " ", TotalImp - Linha.Length) + Linha);

            }
            // The closing separator, timestamp and cut tag are written even when no rows were
            // listed.
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", TotalImp));
            xTexto.AppendLine(Alinhamento.AlinhaDireita("Gerado em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", TotalImp));
            xTexto.AppendLine("<guilhotina>");
            Registro_Visualizar(xModoSimulacao, xTexto.ToString());
            #endregion

        }
    }
}
