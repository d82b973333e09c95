/*
 * Builds the printable receipt text for a payment or its cancellation, and wraps three calls to
 * the Retaguarda service: save a payment, save a grouped payment, and delete a payment. The
 * receipt method reads two XML elements. Pagamento children supply the payment lines and totals,
 * and Fatura children supply the invoice table. It also reads Configuracoes settings and this
 * control's DocCliente, XNomeCliente, ValorLimite, SaldoDevedor and SaldoDisponivel. Formatting is
 * done with inline tags such as <cond>, <n> and <esquerda> written into the text. The three
 * service wrappers share one pattern: they build a client from Configuracoes, make one call, and
 * return null with a message in the out parameter when RetNumero is 1 or an exception is thrown.
 */
using JalviVan.Fit.Code;
using JalviVan.Fit.Service;
using TorleRix;

using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TorleRix.Util;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para BaixaContasCarteira.xaml
    /// </summary>
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// Returns the whole receipt as one tagged string, or an empty string when there is no
        /// printer. Every width comes from xImp.Impressor.Colunas. xPagamentos and xFaturas are
        /// read without a null check, so callers must pass both. Payment lines are gathered first
        /// because the invoice table needs their totals, but they are appended after the invoice
        /// table.
        /// </summary>
        string RetornaComprovante2Pagtos(clDispositivos.Impressora xImp, bool xCancelamento, XElement xPagamentos, XElement xFaturas)
        {
            if (xImp == null)
                return string.Empty;

            StringBuilder xTexto = new StringBuilder();
            xTexto.Append("<centro>");
            xTexto.Append("<expandido>");
            xTexto.AppendLine(Configuracoes.Cabecalho1);
            xTexto.Append("</expandido>");
            if (Configuracoes.Cabecalho2.Length > 0)
                xTexto.AppendLine(Configuracoes.Cabecalho2);
            xTexto.Append("<cond>");
            // Separator line sized to the printer's column count; the same call is repeated for
            // every rule below.
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
            xTexto.Append("</cond>");
            xTexto.AppendLine("<n>COMPROVANTE DE " + (xCancelamento ? "CANCELAMENTO" : "PAGAMENTO"));
            xTexto.Append("<cond>");
            xTexto.Append("</n>");
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
            xTexto.Append("<esquerda>");
            xTexto.Append("</cond>");
            xTexto.Append("</n>");
            if (xCancelamento)
                xTexto.AppendLine("DATA ESTORNO: <n>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
            else
                xTexto.AppendLine("DATA: <n>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
            xTexto.Append("</n>");

            // The document number and client are taken from the first Fatura only. If that Cliente
            // attribute is empty, the text is built from DocCliente and XNomeCliente instead. For
            // example, DocCliente "123" with a blank name gives "123 - ".
            var xNumDoc = Converte.CString(xFaturas.Elements("Fatura")?.FirstOrDefault()?.Attribute("InfAdicionais")?.Value);
            var xCliente = Converte.CString(xFaturas.Elements("Fatura")?.FirstOrDefault()?.Attribute("Cliente")?.Value);
            if (string.IsNullOrEmpty(xCliente))
                xCliente = (string.IsNullOrWhiteSpace(DocCliente) ? "" : DocCliente + " - ") + (string.IsNullOrWhiteSpace(XNomeCliente) ? "" : XNomeCliente);

            xTexto.AppendLine("</n>CLIENTE: " + xCliente);
            xTexto.AppendLine("CAIXA NRO: " + Configuracoes.Nro_Caixa.ToString("000"));
            xTexto.AppendLine("OPERADOR: " + Configuracoes.Login_Master);

            // Sum of every payment Valor, made negative for a cancellation so the balances move
            // the other way. Paying 50 against SaldoDevedor 200 and SaldoDisponivel 300 prints 150
            // and 350. Cancelling the same 50 prints 250 and 250.
            decimal xValor = xPagamentos.Elements("Pagamento").Sum(x => (Converte.CDecimal(x.Element("Valor")?.Value))) * (xCancelamento ? -1 : 1);
            xTexto.Append("<cond>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
            xTexto.Append("</cond>");

            xTexto.AppendLine("LIMITE: R$ " + ValorLimite.ToString());
            xTexto.AppendLine(string.Format("SALDO DEVEDOR: R$ {0}", SaldoDevedor - xValor));
            xTexto.AppendLine(string.Format("SALDO DISPONIVEL: R$ {0}", SaldoDisponivel + xValor));


            xTexto.Append("<cond>");
            if (!string.IsNullOrWhiteSpace(xNumDoc))
                xTexto.AppendLine("Numero do Documento: " + xNumDoc);

            // xValorPago sums Valor and xValorAcrescJuros sums DescAcresc over all payments.
            // xHistorico ends up holding the last payment's value. xInstrucoesPagamento holds the
            // last non-blank value found.
            decimal xValorPago = 0, xValorAcrescJuros = 0;
            string xInstrucoesPagamento = "";
            string xHistorico = "";

            // Holds the per-payment blocks, which are appended near the end of the receipt.
            StringBuilder xTextoP = new StringBuilder();
            foreach (XElement xP in xPagamentos.Elements("Pagamento"))
            {
                // IdPagFin is required: .Value is read directly, so a Pagamento without it throws
                // out of this method, because this loop is outside the try below.
                Guid? xIdPagFin = Converte.ToGuid(xP.Element("IdPagFin").Value);
                int xIdPag = Converte.CIntElement(xP.Element("IdPag"));
                string xDescPag = Converte.CStringElement(xP.Element("DescPag"));
                decimal xValorPagE = Converte.CDecimalElement(xP.Element("Valor"));
                decimal xValorJuros = Converte.CDecimalElement(xP.Element("Juros"));
                decimal xValAcre = Converte.CDecimalElement(xP.Element("DescAcresc"));
                int xNSeq = Converte.CIntElement(xP.Element("NSeq"));
                xHistorico = Converte.CStringElement(xP.Element("Historico"));
                if (!string.IsNullOrWhiteSpace(Converte.CStringElement(xP.Element("InstrucoesPagamento"))))
                {
                    xInstrucoesPagamento = Converte.CStringElement(xP.Element("InstrucoesPagamento"));
                }
                xTextoP.Append("<cond>");
                xTextoP.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
                xTextoP.AppendLine("</cond><n>FORMA PAGTO: " + xDescPag + "(" + xNSeq.ToString("000") + ")");
                xTextoP.AppendLine("<cond></n>" + Alinhamento.AlinhaEsquerda("ID: " + xIdPagFin.ToString(), " ", xImp.Impressor.Colunas));
                xTextoP.AppendLine("Valor Parcial: R$ " + xValorPagE);
                xValorPago = xValorPago + xValorPagE;
                xValorAcrescJuros = xValorAcrescJuros + xValAcre;
            }
            xTexto.AppendLine("<cond>" + Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
            xTexto.Append("</cond>");

            xTexto.Append("<n>");
            xTexto.AppendLine("<esquerda>FATURAS " + (xCancelamento ? "REABERTAS" : "PAGAS"));

            xTexto.Append("<cond>");
            // Any exception while laying out the invoice table replaces the rest of the table with
            // an error line, so the receipt is still returned.
            try
            {
                bool xAcrDesc = false;
                bool xParc = false;
                decimal xTotalParcela = 0;
                decimal xTotalJuros = 0;
                // First pass over the invoices. It decides whether the Parc column appears (any
                // invoice has NParc) and whether the Acr/Des column appears (any invoice has
                // Juros). It also totals the invoice values. Dots are turned into commas before
                // conversion.
                foreach (var xf in xFaturas.Elements("Fatura"))
                {
                    var xNParc = xf.Attribute("NParc")?.Value?.ParseString();
                    xTotalParcela = xTotalParcela + Converte.CDecimal(xf.Attribute("Valor")?.Value?.ParseString().Replace(".", ","), 2);

                    decimal? xJurosFatura = xf.Attribute("Juros")?.Value?.ToDecimalNullable();
                    xTotalJuros = xTotalJuros + Converte.ToDecimal(xJurosFatura, 2);

                    if (!string.IsNullOrEmpty(xNParc))
                        xParc = true;

                    if (xJurosFatura.HasValue)
                        xAcrDesc = true;
                }

                bool xModoSequencial = true;
                decimal xValPercentual = 0;
                // Checks whether the invoice total equals the amount paid plus the inverted
                // accumulated surcharge/discount, i.e. the payment covered the invoices exactly
                // after adjustment. A match sets xModoSequencial to false and
                // selects the proportional branch below.
                if (xTotalParcela == (xValorPago + (xValorAcrescJuros * -1)))
                {
                    xModoSequencial = false;
                    // Overall adjustment as a percentage of the invoice total. Invoices of 200
                    // paid with 180 and DescAcresc -20 match, giving 20*100/200 = 10. If
                    // xTotalParcela is 0, the division throws and the catch prints the error line.
                    xValPercentual = ((xValorAcrescJuros * -1) * 100) / xTotalParcela;
                }

                // The default header is the widest layout, used at 60 columns or more.
                // Cancellation and narrower printers replace it, and each header must line up with
                // the matching row layout further down.
                var xTextoFormaPgto = Alinhamento.AlinhaEsquerda(xParc ? "Parc" : "", " ", 8) + "Venc.            Valor"
                    + Alinhamento.AlinhaDireita(xAcrDesc ? "Acr/Des" : "", " ", 8) + "          Pago";
                if (xCancelamento)
                {
                    xTextoFormaPgto = Alinhamento.AlinhaEsquerda(xParc ? "Parc" : "", " ", 6) + "Venc.          Valor";
                }
                else
                {
                    if (xImp.Impressor.Colunas < 40)
                        xTextoFormaPgto = Alinhamento.AlinhaEsquerda(xParc ? "Parc" : "", " ", 6) + "Venc.          Pago";
                    else if (xImp.Impressor.Colunas < 60)
                        xTextoFormaPgto = Alinhamento.AlinhaEsquerda(xParc ? "Parc" : "", " ", 8) + "Venc.          Valor        Pago";
                }
                // "Doc    " takes 7 columns, and the rest of the header is right-aligned in the
                // remaining width.
                xTexto.AppendLine("<n>Doc    " + Alinhamento.AlinhaDireita(xTextoFormaPgto, " ", xImp.Impressor.Colunas - 7) + "</n>");

                xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));

                var xGroups = xFaturas.Elements("Fatura");
                decimal xTotalTemp = 0;
                // Second pass builds one row per invoice. An invoice skipped in sequential mode
                // prints nothing.
                for (int i = 0; i < xGroups.Count(); i++)
                {
                    var xg = xGroups.ElementAt(i);

                    var xNumDocFatura = xg.Attribute("NumDocumento")?.Value?.ParseString();
                    var xNumParc = xg.Attribute("NParc")?.Value?.ParseString();
                    var xVencFat = xg.Attribute("DVenc")?.Value?.ToDateNullable();
                    // xValFinal starts as Valor minus Juros, the invoice's base. xTotalFinal is
                    // this invoice's rounded share of the proportional adjustment, and it is 0 in
                    // sequential mode.
                    decimal xVal1 = Converte.CDecimal(xg.Attribute("Valor")?.Value?.ParseString().Replace(".", ",").ToDecimalNullable(), 2);
                    decimal xJuros = Converte.CDecimal(xg.Attribute("Juros")?.Value?.ParseString().Replace(".", ",").ToDecimalNullable(), 2);
                    decimal xProcVal = Converte.ToDecimal(xJuros, 2);
                    decimal xValFinal = Converte.ToDecimal(Converte.ToDecimal(xVal1, 2) - Converte.ToDecimal(xJuros, 2), 2);
                    decimal xTotalFinal = Converte.ToDecimal(xVal1 * xValPercentual / 100, 2);

                    // Proportional mode: each invoice's adjustment becomes Juros minus its share.
                    // With 10% and an invoice of 100 with no Juros, the share is 10 and the row
                    // shows -10 and 90. Sequential mode: invoices use up xValorPago in order.
                    // Paying 150 against two invoices of 100 prints the first one in full and the
                    // second as 50 with no adjustment, and any later invoice is skipped.
                    if (!xModoSequencial)
                    {
                        xProcVal = xProcVal - xTotalFinal;
                        xTotalTemp = xTotalTemp + xTotalFinal;
                    }
                    else
                    {
                        if (xTotalTemp < xValorPago)
                        {
                            if ((xTotalTemp + xVal1) > xValorPago)
                            {
                                xValFinal = xValorPago - xTotalTemp;
                                xProcVal = 0;
                            }
                            else
                            {
                                xProcVal = xJuros;
                            }

                            xTotalTemp = xTotalTemp + xVal1;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // The last row in proportional mode also takes the difference between the
                    // summed rounded shares and the real total adjustment. Two invoices of 100 at
                    // 10% with DescAcresc -20 give -10 + 20 - 20 = -10, so any rounding remainder
                    // lands on this row.
                    if (i == xGroups.Count() - 1 && !xModoSequencial)
                    {
                        xProcVal = xProcVal + xTotalTemp + xValorAcrescJuros;
                    }

                    // The printed paid amount is the base plus the adjustment. In the sequential
                    // case where the payment runs out mid-invoice, the adjustment is 0, so only
                    // the remainder is printed.
                    xValFinal = xValFinal + xProcVal;

                    string xString;
                    // Row layouts match the headers. Cancellation and fewer than 40 columns show
                    // parcel, date and paid value. From 40 to 59 columns the base value is added.
                    // From 60 columns up, the year has four digits and a signed adjustment column
                    // appears when xAcrDesc is set, with "+" only on positive values.
                    if (xCancelamento)
                    {
                        xString = Alinhamento.AlinhaEsquerda(xParc ? xNumParc : "", " ", 6) + xVencFat.ToDate(false).ToString("dd/MM/yy") + " " +
                            Alinhamento.AlinhaDireita(xValFinal.ToString("F2"), " ", 10);
                    }
                    else
                    {
                        if (xImp.Impressor.Colunas < 40)
                            xString = Alinhamento.AlinhaEsquerda(xParc ? xNumParc : "", " ", 6) + xVencFat.ToDate(false).ToString("dd/MM/yy") + " " +
                               Alinhamento.AlinhaDireita(xValFinal.ToString("F2"), " ", 10);
                        else if (xImp.Impressor.Colunas < 60)
                            xString = Alinhamento.AlinhaEsquerda(xParc ? xNumParc : "", " ", 8) + xVencFat.ToDate(false).ToString("dd/MM/yy") + "  " +
                                   Alinhamento.AlinhaDireita((Converte.ToDecimal(xVal1, 2) - Converte.ToDecimal(xJuros, 2)).ToString("F2"), " ", 10) +
                                   Alinhamento.AlinhaDireita(xValFinal.ToString("F2"), " ", 12);
                        else
                            xString = Alinhamento.AlinhaEsquerda(xParc ? xNumParc : "", " ", 8) + xVencFat.ToDate(false).ToString("dd/MM/yyyy") + "  " +
                                   Alinhamento.AlinhaDireita((Converte.ToDecimal(xVal1, 2) - Converte.ToDecimal(xJuros, 2)).ToString("F2"), " ", 10) +
                                   Alinhamento.AlinhaDireita(xAcrDesc ? (xProcVal > 0 ? "+" : "") + Converte.ToDecimal(xProcVal, 2).ToString("F2") : "", " ", 8) +
                                   Alinhamento.AlinhaDireita(xValFinal.ToString("F2"), " ", 14);
                    }
                    // The document number, or "-" when it is missing, is padded to fill whatever
                    // width the row text leaves, so each line spans the full column count.
                    xTexto.AppendLine(Alinhamento.AlinhaEsquerda(string.IsNullOrEmpty(xNumDocFatura) ? "-" : xNumDocFatura, " ", xImp.Impressor.Colunas - xString.Length) + xString);
                }
            }
            catch
            {
                xTexto.AppendLine("<ERRO AO IMPRIMIR AS FATURAS PAGAS>");
            }


            xTexto.Append("<cond>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
            // Total prints xValorPago as a positive amount even for a cancellation. Only the
            // cancellation receipt adds the last payment's Historico and the note about the amount
            // due.
            if (xCancelamento)
            {
                xTexto.Append("<grande><esquerda>");
                xTexto.AppendLine("Total: " + Configuracoes.RetornaValor(xValorPago, 2));
                xTexto.Append("<cond>");

                xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, xHistorico, xImp.Impressor.Colunas, " "));
                xTexto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "Esse valor sera acrescido ao total devido.", xImp.Impressor.Colunas, " "));
            }
            else
            {
                xTexto.Append("<grande><esquerda>");
                xTexto.AppendLine("Total: " + Configuracoes.RetornaValor(xValorPago, 2));
                xTexto.Append("<cond>");
            }

            xTexto.Append(xTextoP.ToString());

            // Printed only when at least one payment carried InstrucoesPagamento; the text is the
            // last such value found.
            if (!string.IsNullOrEmpty(xInstrucoesPagamento))
            {
                xTexto.Append("<br> <br>");
                xTexto.AppendLine("</cond><n>INSTRUCAO DE PAGAMENTO");
                xTexto.AppendLine("</n>" + xInstrucoesPagamento);
            }

            xTexto.Append("<cond>");
            xTexto.Append("<br> <br>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro("______________________________", " ", xImp.Impressor.Colunas));
            xTexto.AppendLine(Alinhamento.AlinhaCentro("RESPONSAVEL", " ", xImp.Impressor.Colunas));
            xTexto.AppendLine("");
            // The footer rule appears only when at least one footer line is configured.
            if (Configuracoes.Rodape1.Length > 0 || Configuracoes.Rodape2.Length > 0)
                xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
            if (Configuracoes.Rodape1.Length > 0)
                xTexto.AppendLine(Alinhamento.AlinhaCentro(Configuracoes.Rodape1, " ", xImp.Impressor.Colunas));
            if (Configuracoes.Rodape2.Length > 0)
                xTexto.AppendLine(Alinhamento.AlinhaCentro(Configuracoes.Rodape2, " ", xImp.Impressor.Colunas));
            xTexto.AppendLine("</cond><guilhotina>");
            return xTexto.ToString();
        }

        /// <summary>
        /// Saves one payment through Retaguarda, stamped with the current time, and returns the id
        /// the service gives back. It returns null when RetNumero is 1 or the call throws, and
        /// xRetTexto then explains why. Callers must treat null as failure.
        /// </summary>
        Guid? Registro_SalvarPagamentoRetaguarda(int xIdFormaPag, string xNumDoc, string xHistorico, decimal xValor, decimal xVDescAcrescTotal, decimal xVJuros, int? xIdLoginFinanceiro, XElement xArqXml, out string xRetTexto)
        {
            // Set first so that it is the text left in place when neither failure branch runs.
            xRetTexto = "Pagamento realizado com Sucesso!";
            try
            {
                var xR = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_Master = Converte.ToInt(xIdLoginFinanceiro),
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao
                };
                var xIdFinPagM = xR.Registro_SalvarPagamento(xIdFormaPag, xNumDoc, xHistorico, DateTime.Now, xValor, xVDescAcrescTotal, xVJuros, xArqXml);
                if (xR.RetNumero == 1)
                {
                    xRetTexto = "Não foi possível realizar o pagamento das faturas selecionadas. Detalhe: " + xR.RetTexto;
                    return null;
                }
                return xIdFinPagM;
            }
            catch (Exception ox)
            {
                xRetTexto = "Erro: " + ox.Message;
                return null;
            }
        }

        /// <summary>
        /// Same pattern as the single save, but the whole XML goes to the grouped call and the
        /// service's XElement reply is returned. Null still signals failure.
        /// </summary>
        XElement Registro_SalvarPagamentoRetaguardaAgrupada(int? xIdLoginFinanceiro, XElement xArqXml, out string xRetTexto)
        {
            xRetTexto = "Pagamento realizado com Sucesso!";
            try
            {
                var xR = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_Master = Converte.ToInt(xIdLoginFinanceiro),
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao
                };
                var xMensagem = xR.Registro_SalvarPagamentoAgrupado(DateTime.Now, xArqXml);
                if (xR.RetNumero == 1)
                {
                    xRetTexto = "Não foi possível realizar o pagamento das faturas selecionadas. Detalhe: " + xR.RetTexto;
                    return null;
                }
                return xMensagem;
            }
            catch (Exception ox)
            {
                xRetTexto = "Erro: " + ox.Message;
                return null;
            }
        }

        /// <summary>
        /// Deletes a payment by id. Unlike the two save wrappers, the success text is the service's
        /// own RetTexto, and an exception gives the bare message without the "Erro: " prefix.
        /// </summary>
        Guid? Registro_DeletarPagamentoRetaguarda(int? xIdLoginFinanceiro, Guid? xIdFinPag, out string xRetTexto)
        {
            try
            {
                var xR = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_Master = Converte.ToInt(xIdLoginFinanceiro),
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao
                };
                var xIdFinPagM = xR.Registro_DeletarPagamento(xIdFinPag);
                if (xR.RetNumero == 1)
                {
                    xRetTexto = "Não foi possível realizar o cancelamento do pagamamento selecionado. Detalhe: " + xR.RetTexto;
                    return null;
                }
                xRetTexto = xR.RetTexto;
                return xIdFinPagM;
            }
            catch (Exception ox)
            {
                xRetTexto = ox.Message;
                return null;
            }
        }
    }
}
