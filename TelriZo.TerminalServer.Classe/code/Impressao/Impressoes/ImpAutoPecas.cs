/*
 * Builds the text of a non-fiscal order receipt for an auto-parts store, split into sections:
 * header, customer and address, seller and operator, comanda/table/courier, product lines, and
 * totals with payments. Each nested class returns its section as a StringBuilder holding inline
 * markup tags such as <n>, <expandido>, <centro> and <grande>, which the printing layer turns into
 * printer formatting. Product printing must run before the totals section, because RetProdutos
 * fills the running total, quantity and item count through ref parameters, and RetDetalhesPedido
 * takes those values along with the product text it produced. Column width comes from qtdColunas,
 * and decimal places come from the terminal configuration.
 */
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao.Impressoes
{
    /// <summary>
    /// Receipt layout that groups the six section printers behind IImpressao. The constructor
    /// creates one instance of each, and the properties expose them read-only for the caller to
    /// use.
    /// </summary>
    class ImpAutoPecas : IImpressao
    {
        public IImpressaoProdutos Produto { get; }
        public IImpressaoVendedor Vendedor { get; }
        public IImpressaoCabecalho Cabecalho { get; }
        public IImpressaoDadosCliente DadosCliente { get; }
        public IImpressaoDadosComandaMesa ComandaMesa { get; }
        public IImpressaoDetalhesPedido DetalhePedido { get; }

        public ImpAutoPecas()
        {
            Produto = new ImpressaoProdutos();
            Cabecalho = new ImpressaoCabecalho();
            DetalhePedido = new ImpressaoDetalhesPedido();
            Vendedor = new ImpressaoVendedor();
            ComandaMesa = new ImpressaoDadosComandaMesa();
            DadosCliente = new ImpressaoDadosCliente();
        }

        internal class ImpressaoProdutos : IImpressaoProdutos
        {
           /// <summary>
           /// Renders every order item and adds to the caller's totals. vTotal, qtdeTotal and
           /// qtdItens are only ever added to, so the caller must set them to their starting
           /// values, and repeated calls keep accumulating.
           /// </summary>
           public StringBuilder RetProdutos(
                List<vwPedidoItens> produtos,
                PedidoDados pedidoDados,
                int qtdColunas
                , ref List<string>xVendedores, ref decimal vTotal, ref decimal qtdeTotal, ref int qtdItens)
            {

                StringBuilder sReceipt = new StringBuilder();
                // A null or empty list prints one centered notice, and the ref totals are left
                // untouched.
                if (produtos == null || produtos.Count == 0)
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro("Nenhum Produto lançado ao Pedido", " ", qtdColunas));
                else
                {
                    bool ha = true;
                    foreach (var p in produtos)
                    {
                        // The ha flag skips the dashed separator before the first item, so
                        // separators appear only between items.
                        if (ha) ha = false; else sReceipt.AppendLine(Alinhamento.AlinhaCentro("-", "-", qtdColunas));

                        string codloc = string.Empty;

                        if (!string.IsNullOrEmpty(p.ped_localizacao)) codloc = Converte.ParseString(p.ped_localizacao);

                        string codProduto = Converte.ParseString(p.ped_codProduto);
                        string descProduto = Converte.ParseString(p.ped_descProduto).Replace("½", "1/2");

                        int casasValor = Configuracoes.CfgTerminal.CfgCasasValor;
                        int casasQuantidade = Configuracoes.CfgTerminal.CfgCasasQtde;
                        decimal Quantidade = Converte.ToDecimal(p.ped_qCom);
                        decimal valorProd = Converte.ToDecimal(p.ped_vProd);
                        decimal valorOriginal = Converte.ToDecimal(p.ped_vOrig);
                        // Despite its name, this holds the original price times the quantity, that
                        // is, the line total before any discount. It is printed as the right-hand
                        // "R$" amount. For example, original 10 and quantity 2 give 20.
                        decimal valorUnitario = valorOriginal * Quantidade;

                        string prod = p.ped_idProduto.ToString();
                        prod = "<n>" + prod + "  " + descProduto;

                        sReceipt.Append(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, prod, qtdColunas, " "));
                        sReceipt.AppendLine("");
                        //a quantidade
                        string qtdetotVlrPro = Quantidade.ToString(string.Format("F{0}", casasQuantidade)) + p.ped_uCom.ToUpper();
                        string vlrUnit = valorOriginal.ToString(string.Format("F{0}", casasValor));
                        string vlrProd = valorProd.ToString(string.Format("F{0}", casasValor));
                        string total = valorUnitario.ToString(string.Format("F{0}", casasValor));

                        // The quantity, unit and unit price line sits on the left, and the total
                        // is right-aligned into the width left over after it, so both share one
                        // printed row.
                        string unitTotal = " " + qtdetotVlrPro + " x " + vlrUnit;
                        sReceipt.Append(unitTotal);
                        sReceipt.Append(Alinhamento.AlinhaDireita("R$ " + total, " ", qtdColunas - unitTotal.Length));
                        // A discount row is added only when the charged value differs from
                        // original × quantity. With original 10, quantity 2 and charged 18, the
                        // difference is 2. The sign is dropped, so a charged value above the
                        // original also prints as a positive amount.
                        if (valorProd != valorOriginal * Quantidade)
                        {
                            decimal valor = (valorOriginal * Quantidade) - valorProd;
                            if (valor < 0)
                                valor *= (-1);

                            string desconto = "   Desconto aplicado ao item:";

                            sReceipt.AppendLine("");
                            sReceipt.Append(desconto);
                            // This amount uses default decimal formatting through string.Format,
                            // not the configured F format used for the other values.
                            sReceipt.Append(Alinhamento.AlinhaDireita(string.Format("R$ {0}", valor), " ", qtdColunas - desconto.Length));

                        }
                        sReceipt.AppendLine("");

                        if (!string.IsNullOrWhiteSpace(p.ped_codProduto))
                        {
                            string codSemLoc = Alinhamento.AlinhaEsquerda("  Codigo: " + p.ped_codProduto, " ", qtdColunas);
                            sReceipt.AppendLine(codSemLoc);
                        }

                        if (!string.IsNullOrWhiteSpace(p.ped_localizacao))
                            sReceipt.Append(Alinhamento.AlinhaEsquerda("  Localizacao: " + p.ped_localizacao, " ", qtdColunas));
                        // Options are separated by ';'. Each ';' is first preceded by a newline
                        // and the text is then split on ';', so "A;B" becomes "A\n" and "B".
                        // Joining with spaces puts each option on its own indented line.
                        if (Converte.CString(p.ped_descOpcoes).Length > 0)
                        {
                            string opcionais = Converte.ParseString(p.ped_descOpcoes);
                            opcionais = opcionais.Replace(";", Environment.NewLine + ";");
                            string[] linhasOpc = opcionais.Split(';');

                            sReceipt.AppendLine(
                                Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado,
                                        "Acomp: <n>" + string.Join("       ", linhasOpc) + "</n>", qtdColunas, " ")
                            );
                        }
                        if (p.ped_infAdic != null && (Converte.ParseString(p.ped_infAdic)).Length > 0)
                        {
                            sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhas(Alinhamento.Orientacao.Centralizado, " Informação adicional:" + Converte.ParseString(p.ped_infAdic) + " ", qtdColunas, ""));
                        }


                        // The total adds the charged value (after discount), not the original
                        // total, and both values are converted with the value decimal-place
                        // setting.
                        vTotal += Converte.CDecimal(p.ped_vProd, Configuracoes.CfgTerminal.CfgCasasValor);
                        qtdeTotal += Converte.CDecimal(p.ped_qCom, Configuracoes.CfgTerminal.CfgCasasValor);
                        qtdItens++;

                        // A <br> tag closes each item block, which the printing layer breaks on.
                        sReceipt.Append("<br>");
                    }
                }

                return sReceipt;
            }
        }
        internal class ImpressaoVendedor : IImpressaoVendedor
        {
           /// <summary>
           /// Prints the operator and seller line. The operator is pedidoDados.CodVendedor, and the
           /// sellers are the names collected for the order.
           /// </summary>
           public StringBuilder RetVendedor(List<string> vendedores, PedidoDados pedidoDados, int qtdColunas)
            {
                StringBuilder sReceipt = new StringBuilder();

                // With exactly one seller, the seller is named only when, after trimming, it
                // differs from the operator code. If the operator code is empty, nothing is
                // printed in this case.
                if (vendedores.Count == 1)
                {
                    if (pedidoDados.CodVendedor.Length > 0)
                    {
                        if (pedidoDados.CodVendedor.ToString().Trim().Equals(vendedores[0].Trim()))
                            sReceipt.AppendLine(Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));
                        else
                            sReceipt.AppendLine(Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString() + " / Vendedor: " + vendedores[0], " ", qtdColunas));
                    }
                }
                else if (vendedores.Count > 1)
                {
                    if (pedidoDados.CodVendedor.Length > 0)
                        sReceipt.AppendLine(Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));
                    string vendLin = string.Join(" / ", vendedores);
                    sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "Vendedores: " + vendLin, qtdColunas, " "));
                }
                else if (pedidoDados.CodVendedor.Length > 0)
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));

                return sReceipt;
            }
        }
        internal class ImpressaoCabecalho : IImpressaoCabecalho
        {
           /// <summary>
           /// Builds the receipt header: the configured store header expanded and centered with a
           /// full-width "=" rule, then the bold, expanded order number.
           /// </summary>
           public StringBuilder RetCabecalho(int qtdColunas, PedidoDados pedidoDados)
            {
                StringBuilder sReceipt = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(pedidoDados.Tel))
                {
                    sReceipt.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                }

                if (!string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCabecalhoImpressao))
                {
                    sReceipt.Append("<centro>");
                    sReceipt.Append("<expandido>");
                    sReceipt.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                    sReceipt.Append("</expandido>");

                    sReceipt.Append("<centro>");
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                }
                sReceipt.Append("<n>");
                sReceipt.AppendLine(Alinhamento.AlinhaCentro(string.Format("<expandido>Pedido #{0}</expandido>", pedidoDados.IdPedido), " ", qtdColunas));
                // Comanda orders show only the order number. Other orders also show the emission
                // date and time as dd/MM/yyyy HH:mm.
                if (pedidoDados.NroComanda.Length > 0)
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro(string.Format("Numero do Pedido: {0}", pedidoDados.IdPedido), " ", qtdColunas));
                else
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro(string.Format("Numero: {0}     {1:dd/MM/yyyy HH:mm}", pedidoDados.IdPedido, pedidoDados.DhEmi), " ", qtdColunas));
                sReceipt.Append("</n>");

                return sReceipt;
            }

        }
        internal class ImpressaoDadosCliente : IImpressaoDadosCliente
        {
            /// <summary>
            /// Builds the customer block: the name (or "Consumidor" when it is empty), an optional
            /// formatted document, and then optional address and phone sections, each under its own
            /// titled divider.
            /// </summary>
            public StringBuilder RetDadosCliente(PedidoDados pedidoDados, int qtdColunas)
            {
                StringBuilder sReceipt = new StringBuilder();

                sReceipt.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Cliente", "="));

                StringBuilder text = new StringBuilder();

                //Nome
                text.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "<expandido><n>" + (string.IsNullOrEmpty(pedidoDados.NomeCliente) ? "Consumidor" : pedidoDados.NomeCliente) + "</n></expandido>", qtdColunas, " "));

                if (pedidoDados.DocCliente != null && pedidoDados.DocCliente.Length > 0)
                {
                    text.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "Documento: " + (pedidoDados.DocCliente.Length > 0 ? Funcoes.FormataDocumento(pedidoDados.DocCliente) : ""), qtdColunas, " "));
                }

                sReceipt.Append(text);

                StringBuilder textEntrega = new StringBuilder();

                //Endereco

                if (pedidoDados.Xlgr != null && pedidoDados.Nro != null && pedidoDados.Xlgr.Length > 0 && pedidoDados.Nro.Length > 0)
                {

                    textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "<expandido>" + pedidoDados.Xlgr + ", " + pedidoDados.Nro + "</expandido>", qtdColunas, " "));

                    if (pedidoDados.xCpl.Length > 0)
                    {
                        textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Complemento:", qtdColunas, " "));
                        textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "<expandido>" + pedidoDados.xCpl + "</expandido>", qtdColunas, " "));
                    }

                    if (!string.IsNullOrEmpty(pedidoDados.Referencia))
                    {
                        textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Referencia:", qtdColunas, " "));
                        textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "<expandido>" + pedidoDados.Referencia + "</expandido>", qtdColunas, " "));
                    }

                    sReceipt.Append("<n>");
                    // The CEP is parsed to an integer and formatted back with the mask, which
                    // restores leading zeros. For example, "01310100" becomes 1310100 and then
                    // "01310-100". Empty parts leave only their separating spaces.
                    textEntrega.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(
                    Alinhamento.Orientacao.Esquerda,
                    (pedidoDados.Cep.Length > 0 ? "CEP: " + Converte.ToInt(pedidoDados.Cep).ToString("00000-000") : "") + " " +
                    (pedidoDados.xBairro.Length > 0 ? "- " + pedidoDados.xBairro : "") + " " +
                    (pedidoDados.xMun.Length > 0 ? "- " + pedidoDados.xMun : "") + " " +
                    (pedidoDados.Uf.Length > 0 ? "- " + pedidoDados.Uf : ""),
                    qtdColunas, " "));
                    sReceipt.Append("</n>");

                }

                // The "Endereco" divider is added only if some address text was produced, so
                // orders without an address get no empty section.
                if (textEntrega.Length > 0)
                {
                    sReceipt.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Endereco"));

                    sReceipt.Append(textEntrega);

                }

                if (pedidoDados.Tel != null && pedidoDados.Tel.Length > 0)
                {

                    sReceipt.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Contato"));
                    sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "<expandido>Telefone: " + pedidoDados.Tel + "</expandido>", qtdColunas, " "));

                }
                return sReceipt;
            }

        }
        internal class ImpressaoDetalhesPedido : IImpressaoDetalhesPedido
        {
            /// <summary>
            /// Builds the totals part of the receipt. vTotal comes in by value from RetProdutos,
            /// and the service and couvert charges added here change only the local copy. The
            /// section ends with the "Sem Validade Fiscal" notice whatever the status.
            /// </summary>
            public StringBuilder RetDetalhesPedido(PedidoDados pedidoDados
                , StringBuilder produtos
                , List<tbPedidoPagamentos> pagamentos
                , bool cobrarCouvertGarcon
                , int qtdColunas
                , decimal vTotal
                , decimal qtdeTotal, int itens)
            {
                StringBuilder sReceipt = new StringBuilder();

                {

                    // When the status is 3, the whole body is skipped and only the closing notice
                    // is printed.
                    if (pedidoDados.IndStatus != 3)
                    {

                        sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                        // The left label takes a fixed part of the row, and the item count and
                        // total quantity are right-aligned into the remaining width.
                        sReceipt.AppendLine("ID    Produto " + Alinhamento.AlinhaDireita(string.Format("Itens:" + itens.ToString("F0") + " - " + "Quantidade:") + Converte.ToDecimal(qtdeTotal, Configuracoes.CfgTerminal.CfgCasasQtde), " ", qtdColunas - 17));
                        sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                        sReceipt.Append(produtos.ToString());


                        if (cobrarCouvertGarcon)
                        {
                            // The subtotal row is shown only when a service percentage or a
                            // couvert will be added below it, because otherwise it would equal the
                            // final total.
                            if (pedidoDados.PercGarcon > 0 || ((Converte.CDecimal(pedidoDados.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0)))
                            {
                                sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                                sReceipt.AppendLine(Alinhamento.AlinhaDireita(("Valor SubTotal: R$ " + Converte.ToDecimal(vTotal, Configuracoes.CfgTerminal.CfgCasasValor))
                                    , " ", qtdColunas));
                            }
                        }
                        if (cobrarCouvertGarcon)
                        {
                            if (pedidoDados.PercGarcon > 0)
                            {
                                sReceipt.AppendLine(Alinhamento.AlinhaDireita(("Servicos : R$ " + Converte.ToDecimal((vTotal / 100) * Converte.CDecimal(pedidoDados.PercGarcon, 3), Configuracoes.CfgTerminal.CfgCasasValor))
                                    , " ", qtdColunas));
                                // The service charge is a percentage of the product total. For
                                // example, 200 at 10% adds 20, so vTotal becomes 220. Couvert is
                                // added afterwards, so it is not included in the percentage.
                                vTotal = vTotal + (vTotal / 100) * Converte.CDecimal(pedidoDados.PercGarcon, 3);
                            }
                        }

                        // Forces at least one client. This makes the couvert charge at least one
                        // unit and keeps the per-client divisions below from dividing by zero.
                        if (Converte.CInt(pedidoDados.NroClientes) <= 0)
                            pedidoDados.NroClientes = 1;

                        if (cobrarCouvertGarcon && Converte.CDecimal(pedidoDados.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0)
                        {
                            // Couvert is charged per client. For example, 5 with 3 clients adds
                            // 15, and with 0 clients, reset to 1 above, it adds 5.
                            vTotal = vTotal + Converte.CDecimal(pedidoDados.VCouvert * pedidoDados.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor);
                            sReceipt.AppendLine(Alinhamento.AlinhaDireita(("Couvert : R$ " + Converte.ToDecimal(Converte.CDecimal(pedidoDados.VCouvert * pedidoDados.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor), Configuracoes.CfgTerminal.CfgCasasValor))
                                    , " ", qtdColunas));
                        }


                        sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));

                        // bJaMostrei records whether a final balance or per-client line has
                        // already been printed, so the fallback per-client split further down does
                        // not repeat it.
                        bool bJaMostrei = false;
                        decimal pago = 0;

                        if (pagamentos != null && pagamentos.Count > 0)
                        {
                            sReceipt.AppendLine();
                            sReceipt.AppendLine(Alinhamento.AlinhaCentro(" ADIANTAMENTOS EFETUADOS ", "=", qtdColunas));
                        }

                        // A null payment list is treated as empty. Each payment row shows the time
                        // and either the payer's name or, when the name is empty, the payment
                        // method, with the amount right-aligned.
                        foreach (var item in pagamentos ?? new List<tbPedidoPagamentos>())
                        {
                            string data = string.Format(" {0:HH:mm}", Converte.ToDate(item.sys_dInsert, false));
                            string nome = item.ped_xNome;
                            string forma = item.ped_descPag;
                            decimal valor = Converte.ToDecimal(item.ped_vPag, Configuracoes.CfgTerminal.CfgCasasValor);

                            string vValor = string.Format(" R$ {0}", Converte.ToDecimal(valor, Configuracoes.CfgTerminal.CfgCasasValor));

                            if (nome.Length > 0)
                                data += " " + nome;
                            else
                                data += " " + forma;

                            sReceipt.AppendLine(Alinhamento.AlinhaEsquerda(data, " ", qtdColunas - vValor.Length) + vValor);

                            pago += valor;
                        }

                        if (pago > 0)
                        {
                            sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                            sReceipt.AppendLine(Alinhamento.AlinhaDireita("Total do Adiantamento: R$ " + Converte.ToDecimal(pago, Configuracoes.CfgTerminal.CfgCasasValor), " ", qtdColunas));
                            sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                            // A positive balance prints as the amount still due. Otherwise the
                            // excess is shown as credit. For example, a total of 220 with 50 paid
                            // shows 170 due, and with 250 paid shows 30 of credit.
                            if (vTotal - pago > 0)
                            {
                                sReceipt.AppendLine("<grande>Valor Total</grande>");
                                sReceipt.AppendLine("<grande>R$ " + Converte.ToDecimal(vTotal - pago, Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                            }
                            else
                            {
                                sReceipt.AppendLine("<grande>Valor do Credito</grande>");
                                sReceipt.AppendLine("<grande> R$ " + Converte.ToDecimal(pago - vTotal, Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                                bJaMostrei = true;
                            }

                            // The per-client split here divides only the remaining balance, and
                            // only when something is still owed.
                            if (pedidoDados.NroClientes > 1 && (vTotal - pago) > 0)
                            {
                                sReceipt.AppendLine("<centro>Total de Clientes: " + pedidoDados.NroClientes);
                                sReceipt.AppendLine("Total por Cliente: R$ " + Converte.CStringDecimal((vTotal - pago) / pedidoDados.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor));
                                bJaMostrei = true;
                            }

                        }
                        else
                        {
                            sReceipt.AppendLine("<grande>Valor Total</grande>");
                            sReceipt.AppendLine("<grande>R$ " + Converte.ToDecimal(vTotal, Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                            // Without payments, any "Troco Para" (change) lines from the extra
                            // info are printed expanded under the total. Remove(0, 1) drops each
                            // such line's first character, and those lines are never empty because
                            // they contain the searched text.
                            if (!string.IsNullOrWhiteSpace(pedidoDados.InfAdic) && pedidoDados.InfAdic.Contains("Troco Para"))
                            {
                                var dados = pedidoDados.InfAdic.Split(new[] { Environment.NewLine, "<br>" }, StringSplitOptions.None);
                                foreach (var info in dados)
                                {
                                    if (info.Contains("Troco Para"))
                                        sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "<expandido>" + info.Remove(0, 1) + "</expandido>", qtdColunas, " "));
                                }
                            }
                        }
                        // Fallback split of the full total. In practice it prints only when there
                        // were no payments, because with payments it is either already printed or
                        // blocked by a credit.
                        if (!bJaMostrei)
                        {
                            if (pedidoDados.NroClientes > 1)
                            {
                                sReceipt.AppendLine("<centro>Total de Clientes: " + pedidoDados.NroClientes);
                                sReceipt.AppendLine("Total por Cliente: R$ " + Converte.CStringDecimal((vTotal / pedidoDados.NroClientes), Configuracoes.CfgTerminal.CfgCasasValor));
                                bJaMostrei = true;
                            }
                        }

                        // The extra-info section appears when there is free text, or when an open
                        // comanda (status 0 or 2) needs its opening time shown.
                        if (pedidoDados.InfAdic.Length > 0 || (pedidoDados.NroComanda.Length > 0 && (pedidoDados.IndStatus == 0 || pedidoDados.IndStatus == 2)))
                        {
                            sReceipt.Append("<n>");
                            sReceipt.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Informacoes Adicionais"));
                            sReceipt.Append("</n>");

                            if (pedidoDados.NroComanda.Length > 0 && (pedidoDados.IndStatus == 0 || pedidoDados.IndStatus == 2))
                            {
                                sReceipt.AppendLine(Alinhamento.AlinhaEsquerda("Abertura da Comanda: " + Converte.CDate(pedidoDados.DhEmi, false).ToString("dd/MM/yyyy HH:mm"), " ", qtdColunas));

                                // The stay is measured from the emission time to the current
                                // clock. For example, 1 day 2 h 5 min prints "1d2h5m", and under a
                                // day prints "2h5m".
                                TimeSpan dbdif = DateTime.Now.Subtract(Converte.CDate(pedidoDados.DhEmi, false));
                                if (dbdif.Days > 0)
                                    sReceipt.AppendLine(Alinhamento.AlinhaEsquerda("Tempo de Permanência: " + dbdif.Days.ToString() + "d" + dbdif.Hours.ToString() + "h" + dbdif.Minutes.ToString() + "m", " ", qtdColunas));
                                else
                                    sReceipt.AppendLine(Alinhamento.AlinhaEsquerda("Tempo de Permanência: " + dbdif.Hours.ToString() + "h" + dbdif.Minutes.ToString() + "m", " ", qtdColunas));
                            }

                            if (pedidoDados.InfAdic.Length > 0)
                            {

                                string buffer = "Nenhuma Informação Adicional";

                                // NUL characters become line breaks, and the zero-change phrase is
                                // removed before splitting into lines.
                                buffer = pedidoDados.InfAdic.Replace(((char)0).ToString(), Environment.NewLine)
                                .Replace(" - Troco Para R$ 0,00", "");
                                try
                                {
                                    foreach (var str in buffer.Split(new[]{
                                    Environment.NewLine, "<br>"
                                }, StringSplitOptions.None))
                                    {
                                        // If the library's "GENERICO" conversion returns a line
                                        // unchanged, the line is centered and wrapped. Otherwise
                                        // it is appended as is. Change lines are always left out
                                        // here.
                                        if (global::TorleRix.Util.Impressao.RetornaImpressao("GENERICO", str).Equals(str))
                                        {
                                            if (!str.Contains("Troco Para"))
                                                sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, str, qtdColunas, " "));
                                        }
                                        else
                                            if (!str.Contains("Troco Para"))
                                            sReceipt.AppendLine(str);
                                    }
                                }
                                catch (Exception)
                                {
                                    // If anything in the line loop throws, the whole prepared
                                    // buffer is printed centered instead. Rows already appended
                                    // before the failure stay in place.
                                    sReceipt.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, buffer, qtdColunas, " "));
                                }
                            }
                        }
                    }
                }
                sReceipt.AppendLine("");
                sReceipt.AppendLine("Sem Validade Fiscal");

                return sReceipt;
            }
        }
        internal class ImpressaoDadosComandaMesa : IImpressaoDadosComandaMesa
        {
            /// <summary>
            /// Prints the comanda number, table number and courier, when present, under a
            /// full-width "=" rule. Nothing but the closing tag is produced when none of them is
            /// set.
            /// </summary>
            public StringBuilder RetDadosComandaMesa(PedidoDados pedidoDados, int qtdColunas)
            {
                StringBuilder sReceipt = new StringBuilder();

                StringBuilder header = new StringBuilder();
                // The header starts with one space, so a Length greater than 1 means at least one
                // real entry was added.
                header.Append(" ");

                if (pedidoDados.NroComanda.Length > 0)
                {
                    header.Append("<expandido><centro>");
                    header.AppendLine("<n>"+ "Comanda: " + pedidoDados.NroComanda + "</n>");
                    header.Append("</expandido>");
                }

                if (pedidoDados.NroMesa > 0)
                {
                    header.Append("<expandido><centro>");
                    if (Converte.ToInt(pedidoDados.NroMesa.ToString()) > 0)
                        header.AppendLine("Mesa: " + pedidoDados.NroMesa + "</n>");
                    header.Append("</expandido>");
                }

                if (!string.IsNullOrEmpty(pedidoDados.CodEntregador))
                    header.AppendLine(Alinhamento.AlinhaEsquerda("Entregador: " + pedidoDados.CodEntregador, " ", qtdColunas));

                if (pedidoDados.NroComanda.Length > 0 || pedidoDados.NroMesa > 0 || !string.IsNullOrEmpty(pedidoDados.CodEntregador))
                {
                    sReceipt.AppendLine(Alinhamento.AlinhaCentro("=", "=", qtdColunas));
                    if (header.Length > 1)
                        sReceipt.AppendLine(header.ToString());
                }
                sReceipt.Append("</expandido>");

                return sReceipt;
            }
        }
    }
}
