/*
 * Builds the printable text of a receipt for a payment or, with the cancellation flag, a reversal,
 * using the printer's column count to lay out a string with inline formatting tags. The first
 * Pagamento element gives the totals and identifiers. Each Fatura element becomes one row. Row
 * amounts come from one of two ways of spreading the payment, chosen by comparing the invoice
 * total with the payment plus its discount. Shared values from Configuracoes and the control's
 * DocCliente and XNomeCliente fill the header, client and footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Controls;

public partial class BaixaContasCarteira : UserControl
{
    /// <summary>
    /// Returns the whole slip as one string: the header, the invoice table, the totals and the
    /// footer, closed by the guilhotina tag. With no printer it returns an empty string before any
    /// XML is read.
    /// </summary>
    private string RetornaComprovante1Pagto(clDispositivos.Impressora xImp, bool xCancelamento, XElement xPagamentos, XElement xFaturas)
    {
        if (xImp == null)
        {
            return string.Empty;
        }
        // Only the first Pagamento element is read, and each value is looked up again from it. If
        // there is no Pagamento element, or no IdPagFin child, these reads throw before the try
        // block below, so the caller gets the exception.
        Guid? xGuid = Converte.ToGuid(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("IdPagFin").Value);
        int idPag = Converte.CIntElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("IdPag"));
        string descPag = Converte.CStringElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("DescPag"));
        decimal valorPagamento = Converte.CDecimalElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("Valor"), 2);
        decimal jurosPagamento = Converte.CDecimalElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("Juros"), 2);
        decimal descAcresc = Converte.CDecimalElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("DescAcresc"), 2);
        int nSeq = Converte.CIntElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("NSeq"));
        string historico = Converte.CStringElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("Historico"));
        string instrucoesPagamento = Converte.CStringElement(xPagamentos.Elements("Pagamento").FirstOrDefault()
            .Element("InstrucoesPagamento"));
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("<esquerda>");
        stringBuilder.Append("<expandido>");
        stringBuilder.AppendLine(Code.Configuracoes.Cabecalho1);
        stringBuilder.Append("</expandido>");
        // The second header line is written only when it is non-empty, so a blank setting adds no
        // empty line.
        if (Code.Configuracoes.Cabecalho2.Length > 0)
        {
            stringBuilder.AppendLine(Code.Configuracoes.Cabecalho2);
        }
        stringBuilder.Append("<cond>");
        stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
        stringBuilder.Append("</cond>");
        // The sequence number is padded to three digits, so 7 prints as 007.
        stringBuilder.AppendLine("<n>COMPROVANTE DE " + (xCancelamento ? "CANCELAMENTO" : "PAGAMENTO") + ": " + nSeq.ToString("000"));
        stringBuilder.Append("<cond>");
        stringBuilder.Append("</n>");
        stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
        stringBuilder.Append("<esquerda>");
        stringBuilder.AppendLine("</cond><n>FORMA PAGTO: " + descPag);
        stringBuilder.Append("<cond>");
        stringBuilder.Append("</n>");
        if (xCancelamento)
        {
            stringBuilder.AppendLine("DATA ESTORNO: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
        }
        else
        {
            stringBuilder.AppendLine("DATA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
        }
        // The client comes from the first invoice's Cliente attribute. When that is missing or
        // empty, the control's document and name are used instead: document 123 with a blank name
        // gives "123 - ".
        string cliente = Converte.CString(xFaturas.Elements("Fatura").FirstOrDefault()?.Attribute("Cliente")?.Value);
        if (string.IsNullOrEmpty(cliente))
        {
            cliente = ((!string.IsNullOrWhiteSpace(DocCliente)) ? (DocCliente + " - ") : "") + (string.IsNullOrWhiteSpace(XNomeCliente) ? "" : XNomeCliente);
        }
        stringBuilder.AppendLine("</n>CLIENTE: " + cliente);
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
        stringBuilder.Append("</cond>");
        stringBuilder.Append("<n>");
        stringBuilder.AppendLine("<esquerda>FATURAS " + (xCancelamento ? "REABERTAS" : "PAGAS"));
        stringBuilder.Append("<cond>");
        // Any exception while building the invoice table is caught below. The table then ends with
        // an error marker line, and the totals and footer are still printed.
        try
        {
            bool temAcrDesc = false;
            bool temParcela = false;
            decimal totalFaturas = default(decimal);
            decimal totalJuros = default(decimal);
            // The first pass only finds totals and flags. temParcela turns on the Parc column when
            // any invoice has an NParc value. temAcrDesc turns on the Acr/Des column when any
            // Juros value converts to a number.
            foreach (XElement fatura in xFaturas.Elements("Fatura"))
            {
                string xdoc = fatura.Attribute("NParc")?.Value.ParseString();
                // Dots are rewritten as commas before conversion. Values written with either
                // separator then go through the same comma-based parse.
                totalFaturas += (fatura.Attribute("Valor")?.Value.ParseString().Replace(".", ",")).CDecimal(2);
                decimal? jurosFatura = fatura.Attribute("Juros")?.Value.ToDecimalNullable();
                totalJuros += jurosFatura.ToDecimal(2);
                if (!string.IsNullOrEmpty(xdoc))
                {
                    temParcela = true;
                }
                if (jurosFatura.HasValue)
                {
                    temAcrDesc = true;
                }
            }
            bool modoSequencial = true;
            decimal percentualDesconto = decimal.Zero;
            // Proportional mode is used when the invoices add up exactly to the payment plus the
            // discount (descAcresc is negative for a discount). Example: invoices totalling 200, a
            // payment of 190 and descAcresc -10 give 200 == 190 + 10, so percentualDesconto = 10 *
            // 100 / 200 = 5. Any other total keeps sequential mode, with no percentage.
            if (totalFaturas == valorPagamento + descAcresc * -1)
            {
                modoSequencial = false;
                percentualDesconto = descAcresc * -1 * 100 / totalFaturas;
            }
            // The wide layout is the default. Cancellations and printers under 40 columns use a
            // narrow header, and printers under 60 columns drop the Acr/Des column.
            string cabecalho = Alinhamento.AlinhaEsquerda(temParcela ? "Parc" : "", " ", 8) + "Venc.            Valor" + Alinhamento.AlinhaDireita(temAcrDesc ? "Acr/Des" : "", " ", 8) + "          Pago";
            if (xCancelamento)
            {
                cabecalho = Alinhamento.AlinhaEsquerda(temParcela ? "Parc" : "", " ", 6) + "Venc.          Valor";
            }
            else if (xImp.Impressor.Colunas < 40)
            {
                cabecalho = Alinhamento.AlinhaEsquerda(temParcela ? "Parc" : "", " ", 6) + "Venc.          Pago";
            }
            else if (xImp.Impressor.Colunas < 60)
            {
                cabecalho = Alinhamento.AlinhaEsquerda(temParcela ? "Parc" : "", " ", 8) + "Venc.          Valor        Pago";
            }
            // The header is right-aligned in the width left after the seven characters taken by
            // "Doc" and its padding.
            stringBuilder.AppendLine("<n>Doc    " + Alinhamento.AlinhaDireita(cabecalho, " ", xImp.Impressor.Colunas - 7) + "</n>");
            stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
            IEnumerable<XElement> faturas = xFaturas.Elements("Fatura");
            decimal valorDistribuido = default(decimal);
            // The index is used only to tell when the last invoice is reached; proportional mode
            // puts its rounding remainder on that invoice.
            for (int j = 0; j < faturas.Count(); j++)
            {
                XElement xel = faturas.ElementAt(j);
                string numdoc = xel.Attribute("NumDocumento")?.Value.ParseString();
                string xdoc = xel.Attribute("NParc")?.Value.ParseString();
                DateTime? xDate = xel.Attribute("DVenc")?.Value.ToDateNullable();
                decimal xValor = (xel.Attribute("Valor")?.Value.ParseString().Replace(".", ",")).ToDecimalNullable().CDecimal(2);
                decimal xJuros = (xel.Attribute("Juros")?.Value.ParseString().Replace(".", ",")).ToDecimalNullable().CDecimal(2);
                decimal ajuste = xJuros.ToDecimal(2);
                decimal valorPago = (xValor.ToDecimal(2) - xJuros.ToDecimal(2)).ToDecimal(2);
                // Each invoice's share of the discount is its value times the percentage, cut to
                // two decimals. In sequential mode the percentage is zero, so the share is zero
                // too.
                decimal parteDesconto = (xValor * percentualDesconto / 100).ToDecimal(2);
                // In proportional mode, every instalment shows its share, and the sum of the
                // shares is kept in valorDistribuido.
                if (!modoSequencial)
                {
                    ajuste -= parteDesconto;
                    valorDistribuido += parteDesconto;
                }
                else
                {
                    // In sequential mode, valorDistribuido is the amount already allocated. Instalments after
                    // the payment is used up are left off the slip.
                    if (valorDistribuido >= valorPagamento)
                    {
                        continue;
                    }
                    // The invoice that goes past the payment is paid only the remainder, with no
                    // adjustment. Example: a payment of 150 against two invoices of 100 prints
                    // 100, then 50, and any third invoice is skipped by the check above.
                    if (valorDistribuido + xValor > valorPagamento)
                    {
                        valorPago = valorPagamento - valorDistribuido;
                        ajuste = default(decimal);
                    }
                    else
                    {
                        ajuste = xJuros;
                    }
                    valorDistribuido += xValor;
                }
                // descAcresc is the negative total discount, so valorDistribuido + descAcresc is
                // the gap between the sum of rounded shares and the real discount. Example:
                // invoices of 33.33, 33.33 and 33.34 with a 10% discount give shares of 3.33 each,
                // summing to 9.99. The last invoice then gets 9.99 - 10 = -0.01 more, so the whole
                // 10 is deducted.
                if (j == faturas.Count() - 1 && !modoSequencial)
                {
                    ajuste += valorDistribuido + descAcresc;
                }
                // In proportional mode the interest added by ajuste cancels the interest taken out
                // above, so Pago comes to the invoice value minus its discount share. In
                // sequential mode a fully covered invoice shows its full value.
                valorPago += ajuste;
                string linha;
                // The row layouts match the header choices above. Only the wide layout prints the
                // signed adjustment and the four-digit year.
                if (xCancelamento)
                {
                    linha = Alinhamento.AlinhaEsquerda(temParcela ? xdoc : "", " ", 6) + xDate.ToDate(false).ToString("dd/MM/yy") + " " + Alinhamento.AlinhaDireita(valorPago.ToString("F2"), " ", 10);
                }
                else if (xImp.Impressor.Colunas < 40)
                {
                    linha = Alinhamento.AlinhaEsquerda(temParcela ? xdoc : "", " ", 6) + xDate.ToDate(false).ToString("dd/MM/yy") + " " + Alinhamento.AlinhaDireita(valorPago.ToString("F2"), " ", 10);
                }
                else if (xImp.Impressor.Colunas < 60)
                {
                    linha = Alinhamento.AlinhaEsquerda(temParcela ? xdoc : "", " ", 8) + xDate.ToDate(false).ToString("dd/MM/yy") + "  " + Alinhamento.AlinhaDireita((xValor.ToDecimal(2) - xJuros.ToDecimal(2)).ToString("F2"), " ", 10) + Alinhamento.AlinhaDireita(valorPago.ToString("F2"), " ", 12);
                }
                else
                {
                    linha = Alinhamento.AlinhaEsquerda(temParcela ? xdoc : "", " ", 8) + xDate.ToDate(false).ToString("dd/MM/yyyy") + "  " + Alinhamento.AlinhaDireita((xValor.ToDecimal(2) - xJuros.ToDecimal(2)).ToString("F2"), " ", 10) + Alinhamento.AlinhaDireita(temAcrDesc ? ((ajuste > decimal.Zero) ? "+" : "") + ajuste.ToDecimal(2).ToString("F2") : "", " ", 8) + Alinhamento.AlinhaDireita(valorPago.ToString("F2"), " ", 14);
                }
                // The document number, or "-" when it is missing, is left-aligned in whatever
                // width the row leaves.
                stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda(string.IsNullOrEmpty(numdoc) ? "-" : numdoc, " ", xImp.Impressor.Colunas - linha.Length) + linha);
            }
        }
        catch
        {
            stringBuilder.AppendLine("<ERRO AO IMPRIMIR AS FATURAS PAGAS>");
        }
        stringBuilder.Append("<cond>");
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
        // Both branches print the payment value. A cancellation also prints the historico text and
        // a line saying the value goes back onto the amount owed.
        if (xCancelamento)
        {
            stringBuilder.Append("<grande><esquerda>");
            stringBuilder.AppendLine("Valor: " + Code.Configuracoes.RetornaValor(valorPagamento, 2));
            stringBuilder.Append("<cond>");
            stringBuilder.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, historico, xImp.Impressor.Colunas, " "));
            stringBuilder.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "Esse valor sera acrescido ao total devido.", xImp.Impressor.Colunas, " "));
        }
        else
        {
            stringBuilder.Append("<grande><esquerda>");
            stringBuilder.AppendLine("Valor: " + Code.Configuracoes.RetornaValor(valorPagamento, 2));
            stringBuilder.Append("<cond>");
        }
        stringBuilder.AppendLine();
        stringBuilder.Append("<cond>");
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
        // The IdPagFin value read at the start identifies the payment on the slip.
        stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("ID: " + xGuid, " ", xImp.Impressor.Colunas));
        stringBuilder.Append("</cond>");
        stringBuilder.AppendLine("Caixa Nro: " + Code.Configuracoes.Nro_Caixa.ToString("000"));
        stringBuilder.AppendLine("Operador: " + Code.Configuracoes.Login_Master);
        stringBuilder.Append("<cond>");
        stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("Impressao realizada as " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), " ", xImp.Impressor.Colunas));
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.Impressor.Colunas));
        // The instruction block is added only when the payment carries non-empty
        // InstrucoesPagamento text.
        if (!string.IsNullOrEmpty(instrucoesPagamento))
        {
            stringBuilder.AppendLine("</cond><n>INSTRUCAO DE PAGAMENTO");
            stringBuilder.AppendLine("</n>" + instrucoesPagamento);
            stringBuilder.AppendLine("<cond>" + Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
        }
        stringBuilder.Append(" <br> <br>");
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("______________________________", " ", xImp.Impressor.Colunas));
        stringBuilder.AppendLine(Alinhamento.AlinhaCentro("RESPONSAVEL", " ", xImp.Impressor.Colunas));
        stringBuilder.AppendLine("");
        // The separator above the footer is printed only when at least one footer line will
        // follow.
        if (Code.Configuracoes.Rodape1.Length > 0 || Code.Configuracoes.Rodape2.Length > 0)
        {
            stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xImp.Impressor.Colunas));
        }
        if (Code.Configuracoes.Rodape1.Length > 0)
        {
            stringBuilder.AppendLine(Alinhamento.AlinhaCentro(Code.Configuracoes.Rodape1, " ", xImp.Impressor.Colunas));
        }
        if (Code.Configuracoes.Rodape2.Length > 0)
        {
            stringBuilder.AppendLine(Alinhamento.AlinhaCentro(Code.Configuracoes.Rodape2, " ", xImp.Impressor.Colunas));
        }
        // The guilhotina tag closes the slip after the footer.
        stringBuilder.AppendLine("</cond><guilhotina>");
        return stringBuilder.ToString();
    }
}
