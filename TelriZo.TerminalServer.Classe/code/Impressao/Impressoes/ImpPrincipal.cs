/*
 * Builds the text of a printed order receipt section by section, each section returned as a
 * StringBuilder with inline tags such as <n>, <expandido>, <centro>, <grande> and </cond> left in
 * the text for the printing layer to interpret. ImpPrincipal creates one builder per section and
 * exposes each through an interface. The products builder returns the item lines and, through ref
 * parameters, the distinct seller codes, the order value, the total quantity and the item count.
 * Those outputs match the inputs of the seller builder and the details builder, so the products
 * section has to be built before either of them. Widths, decimal places, the header text, the
 * couvert product code and the comanda prefix come from Configuracoes.CfgTerminal.
 */
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao.Impressoes
{
    /// <summary>
    /// Groups the six section builders behind IImpressao, so a caller picks each part of the
    /// receipt from one object.
    /// </summary>
    public class ImpPrincipal : IImpressao
    {
        /// <summary>
        /// Get-only properties, so the builders assigned in the constructor stay fixed for the life
        /// of the object.
        /// </summary>
        public IImpressaoProdutos Produto { get; }
        public IImpressaoVendedor Vendedor { get; }
        public IImpressaoCabecalho Cabecalho { get; }
        public IImpressaoDadosCliente DadosCliente { get; }
        public IImpressaoDetalhesPedido DetalhePedido { get; }
        public IImpressaoDadosComandaMesa ComandaMesa { get; }

        /// <summary>
        /// None of the nested builders has fields, so these instances keep no state between calls.
        /// </summary>
        public ImpPrincipal()
        {
            this.Cabecalho = new ImpressaoCabecalho();
            this.DetalhePedido = new ImpressaoDetalhesPedido();
            this.Produto = new ImpressaoProdutos();
            this.Vendedor = new ImpressaoVendedor();
            this.ComandaMesa = new ImpressaoDadosComandaMesa();
            this.DadosCliente = new ImpressaoDadosCliente();
        }

        /// <summary>
        /// Renders the item list of an order and collects, in the caller's variables, the figures
        /// the later sections need.
        /// </summary>
        private class ImpressaoProdutos : IImpressaoProdutos
        {
            /// <summary>
            /// The ref parameters are added to and not reset, so the caller must start them at
            /// empty or zero; calling twice with the same variables counts every item twice.
            /// </summary>
            public StringBuilder RetProdutos(List<vwPedidoItens> produtos, PedidoDados pedidoDados, int qtdColunas, ref List<string> xVendedores, ref decimal vTotal, ref decimal qtdeTotal, ref int qtdItens)
            {
                StringBuilder data = new StringBuilder();

                // A null or empty list prints one centered notice and leaves every ref value as it
                // was.
                if (produtos == null || produtos.Count == 0)
                {
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Nenhum Produto lançado ao Pedido", " ", qtdColunas));
                }
                else
                {
                    foreach (var p in produtos)
                    {
                        string pedLoc = string.Empty;
                        if (!string.IsNullOrEmpty(p.ped_localizacao))
                        {
                            pedLoc = TorleRix.Util.Converte.ParseString(p.ped_localizacao);
                        }

                        bool possuiInfAdic = false;
                        // The first line of an item is its code and description, wrapped to the
                        // paper width; the one-half sign in the description is written out as 1/2.
                        var xProd = TorleRix.Util.Converte.ParseString(p.ped_codProduto) + " - " + TorleRix.Util.Converte.ParseString(p.ped_descProduto).Replace("½", "1/2");

                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, xProd, qtdColunas, " "));

                        if (!string.IsNullOrWhiteSpace(pedLoc))
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, "Localizacao: " + pedLoc, qtdColunas, " "));
                        }

                        // An item may carry several seller codes separated by ", "; each distinct
                        // code is added to the shared list once, in first-seen order, so codes
                        // "12, 7, 12" on one item and "7" on the next leave the list as 12, 7.
                        foreach (var xVend in TorleRix.Util.Converte
                            .CString(p.ped_codVendedor)
                            .Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries)
                            .Distinct())
                        {
                            if (!xVendedores.Contains(xVend)) { xVendedores.Add(xVend); }
                        }

                        // Quantity, charged value and original unit price pass through ToString
                        // and CDecimal, so the discount test below compares decimals.
                        var ped_qCom = TorleRix.Util.Converte.CDecimal(p.ped_qCom.ToString());
                        var ped_vProd = TorleRix.Util.Converte.CDecimal(p.ped_vProd.ToString());
                        var ped_vOrig = TorleRix.Util.Converte.CDecimal(p.ped_vOrig.ToString());

                        if (TorleRix.Util.Converte.CString(p.ped_descOpcoes).Length > 0)
                        {
                            // With options "A;B" the Replace gives "A" + newline + ";B", the split
                            // gives "A" + newline and "B", and the seven-space join puts B on its
                            // own line under the text that follows the seven-character "Acomp: "
                            // label.
                            var arrOpc = TorleRix.Util.Converte.ParseString(p.ped_descOpcoes)
                                .Replace(";", Environment.NewLine + ";")
                                .Split(';');

                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda,
                                "Acomp: <n>" + String.Join("       ", arrOpc) + "</n>",
                                qtdColunas, " "));
                        }

                        if (p.ped_infAdic != null && TorleRix.Util.Converte.ParseString(p.ped_infAdic).Length > 0)
                        {
                            // Additional item text uses the older wrapping call with an empty fill
                            // string, and the text is framed by a leading and a trailing space.
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhas(TorleRix.Util.Alinhamento.Orientacao.Esquerda,
                                " Informação adicional:" + TorleRix.Util.Converte.ParseString(p.ped_infAdic) + " ", qtdColunas, ""));

                            possuiInfAdic = true;
                        }

                        // The extra <n> line is written only for items that printed additional
                        // text.
                        if (possuiInfAdic)
                        {
                            data.AppendLine("<n>");
                        }

                        // The discount layout is used when the original price times the quantity,
                        // rounded to two places, is above the charged value and the order has no
                        // comanda number. Example: 3 units at 10.00 with a charged value of 27.00
                        // gives 30.00 > 27.00, so the line shows 3 x 10.00 = 30.00 and then a
                        // discount of 3.00.
                        if (Math.Round(ped_vOrig * ped_qCom, 2) > ped_vProd && pedidoDados.NroComanda.Length == 0)
                        {
                            // The left part is padded to qtdColunas - 12 and the amount is
                            // right-aligned in 12 columns, so the two parts together fill the row.
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" " + TorleRix.Util.Converte.ToDecimal(ped_qCom, Configuracoes.CfgTerminal.CfgCasasQtde) + p.ped_uCom
                           + " x R$ "
                           + TorleRix.Util.Converte.ToDecimal(ped_vOrig, Configuracoes.CfgTerminal.CfgCasasValor) + " =", " ", (qtdColunas - 12))
                           + TorleRix.Util.Alinhamento.AlinhaDireita(" R$ " + TorleRix.Util.Converte.ToDecimal(ped_vOrig * ped_qCom, Configuracoes.CfgTerminal.CfgCasasValor), " ", 12));
                            var xStr = "  Desconto aplicado ao item: ";
                            // The discount amount is right-aligned in whatever width is left after
                            // the label.
                            data.AppendLine(xStr + TorleRix.Util.Alinhamento.AlinhaDireita("- " + TorleRix.Util.Converte.ToDecimal((ped_vOrig * ped_qCom) - ped_vProd, Configuracoes.CfgTerminal.CfgCasasValor), " ", (qtdColunas - xStr.Length)));
                        }
                        else
                        {
                            // Without a discount, the line shows the commercial unit price and the
                            // charged value of the item.
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(" " + TorleRix.Util.Converte.ToDecimal(ped_qCom, Configuracoes.CfgTerminal.CfgCasasQtde) + p.ped_uCom
                           + " x R$ "
                           + TorleRix.Util.Converte.ToDecimal(TorleRix.Util.Converte.CDecimal(p.ped_vUnCom.ToString()), Configuracoes.CfgTerminal.CfgCasasValor) + " =", " ", (qtdColunas - 12))
                           + TorleRix.Util.Alinhamento.AlinhaDireita(" R$ " + TorleRix.Util.Converte.ToDecimal(ped_vProd, Configuracoes.CfgTerminal.CfgCasasValor), " ", 12));
                        }


                        // Totals use the charged value, which already includes any item discount,
                        // so the order total equals the sum of the printed item amounts.
                        vTotal += TorleRix.Util.Converte.CDecimal(p.ped_vProd, Configuracoes.CfgTerminal.CfgCasasValor);
                        qtdeTotal += TorleRix.Util.Converte.CDecimal(p.ped_qCom, Configuracoes.CfgTerminal.CfgCasasValor);
                        qtdItens += 1;

                        // A blank line separates each item from the next.
                        data.AppendLine("");
                    }
                }

                return data;
            }
        }

        /// <summary>
        /// Prints who handled the order: the operator from the order data and the seller codes
        /// collected from the items.
        /// </summary>
        private class ImpressaoVendedor : IImpressaoVendedor
        {
            /// <summary>
            /// Three cases by list size: one seller, several sellers, or none. Each case prints an
            /// operator line only when CodVendedor is not empty.
            /// </summary>
            public StringBuilder RetVendedor(List<string> vendedores, PedidoDados pedidoDados, int qtdColunas)
            {
                var data = new StringBuilder();

                // With one seller, a seller code equal to the operator's (after trimming) prints
                // "Operador: 5" alone, and a different code prints "Operador: 5 / Vendedor: 9".
                // With one seller and no operator code, the section is empty.
                if (vendedores.Count == 1)
                {
                    if (pedidoDados.CodVendedor.Length > 0)
                    {
                        if (pedidoDados.CodVendedor.ToString().Trim().Equals(vendedores.First().Trim()))
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));
                        }
                        else
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString() + " / Vendedor: " + vendedores.First(), " ", qtdColunas));
                        }

                    }
                }
                else if (vendedores.Count > 1)
                {
                    // With several sellers, the operator line is optional but the "Vendedores"
                    // line is always printed, with the codes joined by " / " and wrapped to the
                    // width.
                    if (pedidoDados.CodVendedor.Length > 0)
                    {
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));
                    }

                    var xVendedores = string.Join(" / ", vendedores);
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, "Vendedores: " + xVendedores, qtdColunas, " "));
                }
                else if (pedidoDados.CodVendedor.Length > 0)
                {
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Operador: " + pedidoDados.CodVendedor.ToString(), " ", qtdColunas));
                }
                return data;
            }
        }

        /// <summary>
        /// Builds the top of the receipt: the configured header, the order number, the budget title
        /// on wide paper and the issue date.
        /// </summary>
        private class ImpressaoCabecalho : IImpressaoCabecalho
        {
            public StringBuilder RetCabecalho(int qtdColunas, PedidoDados pedidoDados)
            {
                var data = new StringBuilder();

                // Starts by closing condensed mode, so the header prints at normal width whatever
                // the previous text left active.
                data.Append("</cond>");

                // The configured header and the dash rule under it are printed only when the
                // setting has visible text.
                if (!string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCabecalhoImpressao))
                {
                    data.Append("<centro>");
                    data.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                    // The second <centro> applies to the dash rule that follows.
                    data.Append("<centro>");
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));
                }

                // The order number is printed in bold and expanded; the bold stays open until the
                // </n> at the end of this method.
                data.AppendLine($"<n><expandido>Pedido #{pedidoDados.IdPedido}");
                data.Append("</expandido></cond>");

                // The spaced title needs 18 columns, because Aggregate writes each letter followed
                // by a space ("O R C A M E N T O "), and it is printed only when qtdColunas is
                // above 40.
                if (qtdColunas > 40)
                {
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro(
                        "ORCAMENTO".Aggregate(string.Empty, (string c, char i) => c + i + " "),
                        " ", qtdColunas)
                    );
                }

                // The issue date is printed in day/month/year and 24-hour time.
                data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro($"Data: {pedidoDados.DhEmi:dd/MM/yyyy HH:mm}", " ", qtdColunas));
                data.Append("</n>");
                return data;
            }
        }

        /// <summary>
        /// Builds the customer block: name and document, then the address and the phone, each under
        /// its own heading only when there is data for it.
        /// </summary>
        private class ImpressaoDadosCliente : IImpressaoDadosCliente
        {
            public StringBuilder RetDadosCliente(PedidoDados pedidoDados, int qtdColunas)
            {
                var data = new StringBuilder();

                data.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "CLIENTE"));
                var cliente = new StringBuilder();
                
                // A null or empty name prints "Consumidor"; the name line is expanded and bold and
                // closes condensed mode.
                cliente.AppendLine("<expandido><n>" + (string.IsNullOrEmpty(pedidoDados.NomeCliente) ? "Consumidor" : pedidoDados.NomeCliente) + "</n></expandido></cond>");

                if (pedidoDados.DocCliente != null && pedidoDados.DocCliente.Length != 0)
                {
                    // The document goes through FormataDocumento and is wrapped to the paper
                    // width.
                    cliente.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, "Documento: " + (pedidoDados.DocCliente.Length > 0 ? TorleRix.Util.Funcoes.FormataDocumento(pedidoDados.DocCliente) : ""), qtdColunas, " "));
                }

                data.Append(cliente);
                var end = new StringBuilder();

                // The address block is built only when both street and number have text; without
                // them no "Endereco" heading is printed.
                if (pedidoDados.Xlgr != null && pedidoDados.Nro != null && pedidoDados.Xlgr.Length > 0 && pedidoDados.Nro.Length > 0)
                {
                    end.AppendLine("<expandido><n>" + pedidoDados.Xlgr + ", Numero: " + pedidoDados.Nro + "</n></expandido></cond>");

                    if (pedidoDados.xCpl.Length > 0)
                    {
                        // Complement and reference each get a centered label followed by their
                        // value on an expanded, bold line.
                        end.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Centro, "Complemento:", qtdColunas, " "));
                        end.AppendLine("<expandido><n>" + pedidoDados.xCpl + "</n></expandido></cond>");
                    }

                    if (!string.IsNullOrEmpty(pedidoDados.Referencia))
                    {
                        end.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Centro, "Referencia:", qtdColunas, " "));
                        end.AppendLine("<expandido><n>" + pedidoDados.Referencia + "</n></expandido></cond>");
                    }

                    data.Append("<n>");
                    // The last address line joins CEP, district, city and state, each prefixed
                    // with "- " when present. The CEP is read as an integer and formatted with a
                    // mask, so "1310100" prints as "01310-100".
                    end.AppendLine(
                        TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(
                            TorleRix.Util.Alinhamento.Orientacao.Centro,
                            (pedidoDados.Cep.Length > 0 ? ("CEP: " + TorleRix.Util.Converte.ToInt(pedidoDados.Cep).ToString("00000-000")) : "")
                            + " "
                            + (pedidoDados.xBairro.Length > 0 ? "- " + pedidoDados.xBairro : "")
                            + " "
                            + (pedidoDados.xMun.Length > 0 ? "- " + pedidoDados.xMun : "")
                            + " "
                            + (pedidoDados.Uf.Length > 0 ? "- " + pedidoDados.Uf : "")
                            , qtdColunas, " "));

                    data.Append("</n>");
                }

                // end has content only when the address block above ran, so the heading and the
                // address are written together or not at all.
                if (end.Length > 0)
                {
                    data.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Endereco"));
                    data.Append(end);
                }

                // The contact heading and the phone line are printed only when Tel has text.
                if (pedidoDados.Tel != null && pedidoDados.Tel.Length > 0)
                {
                    data.AppendLine(ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "Contato"));
                    data.AppendLine("<expandido>Telefone: " + pedidoDados.Tel + "</expandido></cond>");
                }

                return data;
            }
        }

        /// <summary>
        /// Builds the totals part of the receipt: item count, the product lines, service charge,
        /// couvert, advance payments, amount due or credit, per-person split and additional
        /// information.
        /// </summary>
        private class ImpressaoDetalhesPedido : IImpressaoDetalhesPedido
        {
            /// <summary>
            /// vTotal arrives by value, so the service and couvert added here change only the
            /// printed figures and not the caller's variable. Every line is skipped when IndStatus
            /// is 3, which returns an empty builder.
            /// </summary>
            public StringBuilder RetDetalhesPedido(PedidoDados pedidoDados, StringBuilder produtos, List<tbPedidoPagamentos> pagamentos, bool cobrarCouvertGarcon, int qtdColunas, decimal vTotal, decimal qtdeTotal, int itens)
            {
                StringBuilder data = new StringBuilder();

                if (pedidoDados.IndStatus != 3)
                {
                    data.Append("</cond>");
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));

                    // Summary text such as "Itens: 4 - Qtde: 6", with the quantity shown with the
                    // configured number of quantity decimals.
                    string itensTxt = "Itens: "
                        + itens.ToString("F0")
                        + " - Qtde: "
                        + TorleRix.Util.Converte.ToDecimal(qtdeTotal, Configuracoes.CfgTerminal.CfgCasasQtde);

                    if (qtdColunas > 40)
                    {
                        // On wide paper "Produtos" takes 8 columns and the summary is
                        // right-aligned in the rest of the row; on narrow paper the summary is
                        // centered.
                        data.AppendLine("Produtos"
                        + TorleRix.Util.Alinhamento.AlinhaDireita(itensTxt, " ", (qtdColunas - 8))
                        );
                    }
                    else
                    {
                        data.AppendLine(
                            TorleRix.Util.Alinhamento.AlinhaCentro(itensTxt, " ", qtdColunas)
                        );
                    }

                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));

                    // The product lines are inserted exactly as RetProdutos built them.
                    data.Append(produtos.ToString());

                    // The couvert price is the unit price (pro_vUnCom) of the first product found
                    // for the configured couvert code; it stays 0 when no code is set or no row is
                    // returned.
                    var pCouvert = default(decimal);
                    if (!string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgCodCouvert))
                    {
                        var dtCouvert = DBCliente.Registro_RetornaProduto(Configuracoes.CfgTerminal.CfgCodCouvert, String.Empty, String.Empty, String.Empty, 0);

                        if (dtCouvert != null && dtCouvert?.Rows.Count > 0)
                        {
                            pCouvert = TorleRix.Util.Converte.CDecimal(dtCouvert?.Rows[0]["pro_vUnCom"], Configuracoes.CfgTerminal.CfgCasasValor);
                        }
                    }

                    // The subtotal line is printed only when a service charge or a couvert will be
                    // added below it.
                    if (cobrarCouvertGarcon && (pedidoDados.PercGarcon > 0 || (pCouvert > 0 && TorleRix.Util.Converte.CDecimal(pedidoDados.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0)))
                    {
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Valor SubTotal: R$ "
                            + TorleRix.Util.Converte.ToDecimal(vTotal, Configuracoes.CfgTerminal.CfgCasasValor), " ", qtdColunas)
                        );
                    }

                    // The service charge is a percentage of the product total: vTotal 50.00 with
                    // PercGarcon 10 prints 5.00 and raises vTotal to 55.00. It is added before the
                    // couvert, so the couvert is never part of the charged base.
                    if (cobrarCouvertGarcon && pedidoDados.PercGarcon > 0)
                    {
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Servicos Opcionais: R$ "
                            + TorleRix.Util.Converte.ToDecimal((vTotal / 100m) * TorleRix.Util.Converte.CDecimal(pedidoDados.PercGarcon, 3),
                            Configuracoes.CfgTerminal.CfgCasasValor).ToString(), " ", qtdColunas)
                        );
                        vTotal += (vTotal / 100m) * TorleRix.Util.Converte.CDecimal(pedidoDados.PercGarcon, 3);
                    }

                    // NroClientes is overwritten with 1 when it is zero or below, so the couvert
                    // multiplication and the per-person divisions below always use at least one
                    // person.
                    if (TorleRix.Util.Converte.CInt(pedidoDados.NroClientes) <= 0)
                        pedidoDados.NroClientes = 1;

                    // VCouvert only has to be above zero; the amount charged is the looked-up
                    // price times the number of people, so 8.00 for 3 people adds 24.00.
                    if (cobrarCouvertGarcon && pCouvert > 0 && TorleRix.Util.Converte.CDecimal(pedidoDados.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0)
                    {
                       

                        vTotal += TorleRix.Util.Converte.CDecimal(
                            (pCouvert
                            * pedidoDados.NroClientes), Configuracoes.CfgTerminal.CfgCasasValor);

                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Couvert : R$ "
                            + TorleRix.Util.Converte.ToDecimal(TorleRix.Util.Converte.CDecimal((pCouvert
                            * pedidoDados.NroClientes), Configuracoes.CfgTerminal.CfgCasasValor), Configuracoes.CfgTerminal.CfgCasasValor),
                            " ", qtdColunas));
                    }

                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));


                    // Set once a per-person or credit result has been printed, to keep the
                    // per-person block after the totals from printing again.
                    bool valorCreditoCliente = false;

                    decimal vPagoAntecipadamente = default(decimal);

                    // Each advance prints its time of entry and the payer's name, or the payment
                    // description when there is no name, with the amount right-aligned.
                    if (pagamentos != null && pagamentos.Count > 0)
                    {
                        data.AppendLine();
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro(" ADIANTAMENTOS EFETUADOS ", "-", qtdColunas));

                        foreach (var pagto in pagamentos)
                        {
                            var dataPG = $" {TorleRix.Util.Converte.ToDate(pagto.sys_dInsert, false):HH:mm}";
                            var xNome = pagto.ped_xNome;
                            var descPag = pagto.ped_descPag;
                            var vPag = TorleRix.Util.Converte.ToDecimal(pagto.ped_vPag, Configuracoes.CfgTerminal.CfgCasasValor);
                            var vPagStr = $" R$ {TorleRix.Util.Converte.ToDecimal(vPag, Configuracoes.CfgTerminal.CfgCasasValor)}";

                            if (xNome.Length > 0) { dataPG += " " + xNome; }
                            else { dataPG += " " + descPag; }

                            // The left text is padded to the width left after the amount string,
                            // so the amount ends at the last column.
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda(dataPG, " ", (qtdColunas - vPagStr.Length)) + vPagStr);
                            vPagoAntecipadamente += vPag;
                        }
                    }

                    // With any advance, the receipt shows what is still owed; without advances it
                    // shows the full total.
                    if (vPagoAntecipadamente > 0)
                    {
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));

                        if (qtdColunas < 40)
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Tot. Adiant.: R$ "
                                + TorleRix.Util.Converte.ToDecimal(vPagoAntecipadamente, Configuracoes.CfgTerminal.CfgCasasValor), " ", qtdColunas)
                            );
                        }
                        else
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Total do Adiantamento: R$ "
                                + TorleRix.Util.Converte.ToDecimal(vPagoAntecipadamente, Configuracoes.CfgTerminal.CfgCasasValor), " ", qtdColunas));
                        }

                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));

                        // A positive remainder prints as the amount due. Otherwise the difference
                        // prints as a credit, so advances of 100.00 against a total of 80.00 show
                        // a credit of 20.00, and an exact match shows a credit of zero.
                        if ((vTotal - vPagoAntecipadamente) > 0)
                        {
                            if (qtdColunas < 40)
                            {
                                data.AppendLine("<grande>Valor Total");
                                data.AppendLine("R$ " + TorleRix.Util.Converte.ToDecimal((vTotal - vPagoAntecipadamente), Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                            }
                            else
                            {
                                data.AppendLine("<centro><grande> Valor Total </grande>");
                                data.AppendLine(String.Format("<centro>R$ {0} </grande>", TorleRix.Util.Converte.ToDecimal((vTotal - vPagoAntecipadamente), Configuracoes.CfgTerminal.CfgCasasValor)));
                            }
                        }
                        else
                        {
                            if (qtdColunas < 40)
                            {
                                data.AppendLine("<grande>Credito: R$ " + TorleRix.Util.Converte.ToDecimal(vPagoAntecipadamente - vTotal, Configuracoes.CfgTerminal.CfgCasasValor));
                            }
                            else
                            {
                                data.AppendLine("<centro><grande>Valor do Credito</grande>");
                                data.AppendLine(String.Format("<centro><grande>R$ {0}</grande>", TorleRix.Util.Converte.ToDecimal(vPagoAntecipadamente - vTotal, Configuracoes.CfgTerminal.CfgCasasValor)));
                            }

                            valorCreditoCliente = true;
                        }

                        data.Append("</grande></cond>");

                        // The split here uses the remaining amount, and it is printed only while
                        // something is still owed.
                        if (pedidoDados.NroClientes > 1 && (vTotal - vPagoAntecipadamente) > 0)
                        {
                            data.AppendLine("<centro>Pessoas: " + pedidoDados.NroClientes);
                            data.AppendLine("Por Pessoa: R$ " + TorleRix.Util.Converte.CStringDecimal((vTotal - vPagoAntecipadamente) / pedidoDados.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor));
                            valorCreditoCliente = true;
                        }
                    }
                    else
                    {
                        // Without advances, narrow paper prints label and amount on two large
                        // lines, and wide paper centers them.
                        if (qtdColunas < 40)
                        {
                            data.AppendLine("<grande>Valor Total");
                            data.AppendLine("R$ " + TorleRix.Util.Converte.ToDecimal(vTotal, Configuracoes.CfgTerminal.CfgCasasValor));
                        }
                        else
                        {
                            data.AppendLine("<centro><grande> Valor Total </grande>");
                            data.AppendLine(String.Format("<centro><grande>R$ {0} </grande>", TorleRix.Util.Converte.ToDecimal(vTotal, Configuracoes.CfgTerminal.CfgCasasValor)));
                        }

                        // Each line of the order notes that contains "Troco Para" is printed
                        // expanded, with its first character dropped by Remove(0, 1).
                        if (!String.IsNullOrWhiteSpace(pedidoDados.InfAdic) && pedidoDados.InfAdic.Contains("Troco Para"))
                        {
                            foreach (var info in pedidoDados.InfAdic.Split(new[] { Environment.NewLine, "<br>" }, StringSplitOptions.None))
                            {
                                if (info.Contains("Troco Para"))
                                {
                                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(
                                        TorleRix.Util.Alinhamento.Orientacao.Esquerda,
                                        "<expandido>" + info.Remove(0, 1) + "</expandido>", qtdColunas, " ")
                                    );
                                }
                            }
                        }
                    }

                    data.Append("</grande></cond>");

                    // Covers the cases the advance branch did not: with no advances
                    // vPagoAntecipadamente is 0, so a total of 100.00 for 4 people prints 25.00
                    // per person.
                    if (!valorCreditoCliente && pedidoDados.NroClientes > 1)
                    {
                        data.AppendLine("<centro>Pessoas: " + pedidoDados.NroClientes);
                        data.AppendLine("Por Pessoa: R$ " + TorleRix.Util.Converte.CStringDecimal((vTotal - vPagoAntecipadamente) / pedidoDados.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor));
                        valorCreditoCliente = true;
                    }

                    // The heading is printed when there are notes, or when the order has a comanda
                    // number and IndStatus is 0 or 2.
                    if ((pedidoDados.InfAdic.Length > 0) || (pedidoDados.NroComanda.Length > 0 && (pedidoDados.IndStatus == 0 || pedidoDados.IndStatus == 2)))
                    {
                        data.AppendLine("</cond>" + ImpressaoHelper.Registro_CetralizaParticaoTela(qtdColunas, "INFORMACOES ADICIONAIS"));
                    }

                    if (pedidoDados.NroComanda.Length > 0 && (pedidoDados.IndStatus == 0 || pedidoDados.IndStatus == 2))
                    {
                        // For those open comandas, the opening time and the time elapsed since
                        // then are printed.
                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, "Abertura da Comanda: " + TorleRix.Util.Converte.CDate(pedidoDados.DhEmi, false).ToString("dd/MM/yyyy HH:mm"), qtdColunas, " "));
                        var diffTime = DateTime.Now.Subtract(TorleRix.Util.Converte.CDate(pedidoDados.DhEmi, false));

                        // Days are shown only from one full day up: 26 hours 30 minutes prints as
                        // 1d2h30m, and 5 hours 10 minutes as 5h10m.
                        if (diffTime.Days > 0)
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda,
                                "Tempo de Permanência: " + diffTime.Days + "d" + diffTime.Hours + "h" + diffTime.Minutes + "m", qtdColunas, " "
                            ));
                        }
                        else
                        {
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda,
                                "Tempo de Permanência: " + diffTime.Hours + "h" + diffTime.Minutes + "m", qtdColunas, " "
                                ));
                        }
                    }

                    if (pedidoDados.InfAdic.Length > 0)
                    {
                        string infAdic = "Nenhuma Informação Adicional";

                        // NUL characters become line breaks and the zero-change note " - Troco
                        // Para R$ 0,00" is removed before the notes are split into lines.
                        infAdic = pedidoDados.InfAdic.Replace('\0'.ToString(), Environment.NewLine).Replace(" - Troco Para R$ 0,00", "");

                        try
                        {
                            foreach (var item in infAdic.Split(new[] { Environment.NewLine, "<br>" }, StringSplitOptions.None))
                            {
                                // VERIFICA SE O ITEM É UMA MENSAGEM AVANÇADA OU NÃO
                                if (TorleRix.Util.Impressao.RetornaImpressao("GENERICO", item).Equals(item))
                                {
                                    // A line that RetornaImpressao returns unchanged is plain text
                                    // and is wrapped to the width; any other line is appended as
                                    // it is. In both cases lines with "Troco Para" are left out
                                    // here.
                                    if (!item.Contains("Troco Para"))
                                    {
                                        data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, item, qtdColunas, " "));
                                    }
                                }
                                else if (!item.Contains("Troco Para"))
                                {
                                    data.AppendLine(item);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // SE OCORRER ALGUM PROBLEMA NA IMPRESSÃO AVANÇADA IMPRIME O QUE TEM N FUNÇÃO
                            data.AppendLine(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(TorleRix.Util.Alinhamento.Orientacao.Esquerda, infAdic, qtdColunas, " "));
                        }
                    }
                }

                return data;
            }
        }

        /// <summary>
        /// Builds the block that identifies the comanda, the table and the delivery person, framed
        /// by a dash rule.
        /// </summary>
        private class ImpressaoDadosComandaMesa : IImpressaoDadosComandaMesa
        {
            public StringBuilder RetDadosComandaMesa(PedidoDados pedidoDados, int qtdColunas)
            {
                var data = new StringBuilder();
                StringBuilder comandaMesa = new StringBuilder();

                comandaMesa.Append("<centro><expandido><n>");

                if (pedidoDados.NroComanda.Length > 0)
                {
                    // The configured prefix is removed from the comanda number before printing.
                    comandaMesa.AppendLine("Comanda: " + pedidoDados.NroComanda.Replace(Configuracoes.CfgTerminal.CfgPrefixo, ""));
                }

                // The table is printed only when its number, read as an integer, is above zero.
                if (TorleRix.Util.Converte.ToInt(pedidoDados.NroMesa) > 0)
                {
                    comandaMesa.AppendLine("Mesa: " + pedidoDados.NroMesa + "</n>");
                }

                comandaMesa.Append("</n></expandido></cond>");

                // The delivery person line is left-aligned and written after the expanded tags are
                // closed, so it prints at normal size.
                if (!string.IsNullOrEmpty(pedidoDados.CodEntregador))
                {
                    comandaMesa.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Entregador: " + pedidoDados.CodEntregador, " ", qtdColunas));
                }

                // The dash rule and the block are added only when at least one of comanda, table
                // or delivery person is present; otherwise an empty builder is returned.
                if (pedidoDados.NroComanda.Length > 0 || pedidoDados.NroMesa > 0 || !string.IsNullOrEmpty(pedidoDados.CodEntregador))
                {
                    data.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", qtdColunas));
                    if (comandaMesa.Length > 1)
                    {
                        data.Append(comandaMesa.ToString());
                    }
                }

                return data;
            }
        }
    }
}
