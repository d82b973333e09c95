/*
 * Turns pending order items into sector (kitchen or bar) printouts and reports each item back
 * through a callback once it is printed or skipped. Registro_ImprimirSetorList writes a CSV log
 * line per item, wraps the items, and passes them to Registro_Prepara_Impressao. That method
 * normalizes comanda numbers and groups items by table and then by sector. Registro_ImprimirItens
 * sends each group to the printers that RetornaConfiguracaoImpressora picks. The ticket text comes
 * from a template file that is cached on disk, downloaded at most once a day by
 * Registro_BaixarTemplate, and filled by TradutorImpressao. The nested Impressao class also builds
 * hand-made ticket fragments: headers, item bodies, and a closing block that ends in the
 * guilhotina tag.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.linq;
using CyveLix.Master.Code;
using CyveLix.Retaguarda.Code;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using Touchone.Shared.ImpressaoSetor;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Static members run the print flow from item list to printer confirmation. The nested
    /// Impressao instance supplies printer lookup and text helpers. The only state the calls share
    /// is the cached template file named by nomeTemplateSetor.
    /// </summary>
    public class ImpressaoSetor
    {
        /// <summary>
        /// Callback invoked once per item id after it is printed or skipped. xIndStatus receives 2
        /// for a handled item, or -1 for a cancelled item whose processing flag is above 1. Its out
        /// values overwrite the caller's return number and text.
        /// </summary>
        public delegate void ItemImpressoEvent(object xClassObject, string xId, int xIndStatus, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Carries an item's numeric id, product Guid, processing flag and status. The per-item
        /// builders below fill one from their arguments.
        /// </summary>
        public class AuxPedidoItem
        {
            public int Id { get; set; }
            public Guid? IdProd { get; set; }
            public int IndProc { get; set; }
            public int IndStatus { get; set; }
        }

        /// <summary>
        /// File name, under Funcoes.CurrentDirectory, where the downloaded sector template is
        /// cached. It is read by Registro_ImpressaoCustomizadaPlotada and deleted by
        /// Registro_DeletarLimparImpressaoCustomizada.
        /// </summary>
        private const string nomeTemplateSetor = "impressaoSetorCustomizado.txt";

        /// <summary>
        /// Groups a printer configuration with its ticket text, the items it covers, and a result
        /// number and text.
        /// </summary>
        public class AuxiliaImpressao
        {
            public DBTerminal.ConfigImpressora Impressora { get; set; }
            public StringBuilder Texto { get; set; }
            public List<AuxPedidoItem> PedidoItem { get; set; } = new List<AuxPedidoItem>();
            public int RetNumero { get; set; }
            public string RetTexto { get; set; }
        }

        /// <summary>
        /// Stateless helper: the instance methods build ticket text and choose printers, and the
        /// static helpers format observations, sub-items and add-ons. Every builder reports failure
        /// through xRetNumero = 1 plus a message and returns an empty result instead of throwing.
        /// </summary>
        public class Impressao
        {
            /// <summary>
            /// Picks the printers for one sector path. Only status 3 (cancelled item) consults the
            /// terminal's cancellation setting; every other status gets just the printers
            /// configured for xCaminhoImpressora.
            /// </summary>
            public List<DBTerminal.ConfigImpressora> RetornaConfiguracaoImpressora(string xCaminhoImpressora, int indStatus)
            {
                List<DBTerminal.ConfigImpressora> impressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);

                // A conference printer counts as configured when its path is non-empty. Without
                // one, the conference branches below either drop every printer or add none.
                bool configuradaConferencia = !string.IsNullOrEmpty(Configuracoes.CfgTerminal.CaminhoImpressoraConferencia);

                if (indStatus == 3) //cancelado item
                {
                    switch (Configuracoes.CfgTerminal.ImprimirCancelamentoItem)
                    {
                        case ConfigServer.TpCancelamentoItem.ImprimirSetor: //Envia somente para a impressão do setor
                            break;

                        // Cancellations go only to the conference printer. When none is configured
                        // the list is cleared, so Registro_ImprimirItens loops over nothing and
                        // still reports success.
                        case ConfigServer.TpCancelamentoItem.ImprimirConferencia: //Envia somente para a impressão de conferencia
                            if (configuradaConferencia)
                            {
                                impressoras = DBTerminal.RetornaConfigImpressora(Configuracoes.CfgTerminal.CaminhoImpressoraConferencia);
                            }
                            else
                            {
                                impressoras.Clear();
                            }
                            break;

                        // Both destinations: the conference printers are appended after the sector
                        // printers, so the same items are printed once for each entry.
                        case ConfigServer.TpCancelamentoItem.ImprimirAmbos: //Envia para a impressão do setor e de conferença
                            if (configuradaConferencia)
                            {
                                List<DBTerminal.ConfigImpressora> lstAux = DBTerminal.RetornaConfigImpressora(Configuracoes.CfgTerminal.CaminhoImpressoraConferencia);
                                impressoras.AddRange(lstAux);
                            }
                            break;
                    }
                }

                return impressoras;
            }

            /// <summary>
            /// Builds the "Obs:" block for an order note, or "" for a null or empty note. The
            /// layout depends on the note's doubled length against the column count. With 48
            /// columns, a 20-character note (40 ≤ 48) stays on the same line as the padded "Obs: "
            /// label. A 30-character note (60 &gt; 48) puts the label on its own line.
            /// </summary>
            internal static string Registro_RetornaObservacao(string xInfAdic, int xColunas)
            {
                if (string.IsNullOrEmpty(xInfAdic)) { return ""; }
                StringBuilder retorno = new StringBuilder();

                // Verifica o tamanho da informação adicional ,se tiver dentro do tamanho normal não quebra linha para informação adicional
                // se o tamanho da informação adicional for maior e não tiver a palavra pedido que mostraria as obs da etapa do pedido, quebra a linha
                if (xInfAdic.Length * 2 > xColunas)
                {
                    // A long note that carries the order-information banner gets no "Obs:" label
                    // at all, so the banner's own heading stands first.
                    if (!xInfAdic.Contains("----<B>INFORMACOES DO PEDIDO</B>----"))
                    {
                        retorno.AppendLine(Alinhamento.AlinhaEsquerda("Obs: ", " ", xColunas));
                    }
                }
                else
                {
                    retorno.Append(Alinhamento.AlinhaEsquerda("Obs: ", " ", xColunas));
                }

                // Strips the tax snippet from the note. The span runs from the word "Tributos"
                // through the end of "IBPT". For example, "Sem cebola Tributos: R$1,00 IBPT"
                // becomes "Sem cebola ".
                if (xInfAdic.Contains("Tributos:"))
                {
                    try
                    {
                        int inicio = xInfAdic.IndexOf("Tributos");
                        // If "IBPT" is absent, IndexOf returns -1 and fim becomes 3, so Remove
                        // gets a negative count and throws. The empty catch then keeps the note
                        // unchanged.
                        int fim = xInfAdic.IndexOf("IBPT") + 4;
                        xInfAdic = xInfAdic.Remove(inicio, fim - inicio);
                    }
                    catch { }
                }

                retorno.Append(xInfAdic);

                return retorno.ToString();
            }

            /// <summary>
            /// Reads the item's option text as a JSON array of SubItem, returning an empty list for
            /// null or empty input.
            /// </summary>
            internal static List<SubItem> Registro_RetornaSubItens(string xOpcoes)
            {
                if (string.IsNullOrEmpty(xOpcoes)) { return new List<SubItem>(); }
                try
                {
                    return JsonConvert.DeserializeObject<List<SubItem>>(xOpcoes);
                }
                catch (Exception)
                {
                    // Text that is not valid JSON still prints: it becomes a single sub-item with
                    // quantity 1 whose description is the raw text.
                    return new List<SubItem>() { new SubItem { Quantidade = 1, Descricao = xOpcoes } };
                }
            }

            /// <summary>
            /// Formats add-ons split on xCharSplit, with duplicates removed in first-seen order.
            /// "Bacon;Queijo;Bacon" yields a heading followed by two expandido lines, Bacon and
            /// Queijo.
            /// </summary>
            private static string Registro_GerarAcompanhamentos(string xStrAcompanhamentos, char xCharSplit)
            {
                var lstAcomp = xStrAcompanhamentos.Split(xCharSplit).Distinct().ToList();
                StringBuilder strAcomp = new StringBuilder();

                if (lstAcomp.Count > 0)
                {
                    // Split always returns at least one entry. When the first is blank, as with an
                    // input of ";Bacon", the whole block is dropped and "" is returned.
                    if (string.IsNullOrWhiteSpace(Converte.ParseString(lstAcomp[0])))
                    {
                        return "";
                    }

                    strAcomp.AppendLine("<cond></cond>" + Environment.NewLine +
                                        "<n>Acompanhamentos</n>");

                    foreach (string itemacompanhamento in lstAcomp)
                    {
                        strAcomp.AppendLine("<expandido>" + itemacompanhamento + "</expandido>");
                    }
                }

                return strAcomp.ToString();
            }

            /// <summary>
            /// Wraps the product's extra information under an "Informacao Adicional:" heading. Null
            /// or empty input gives "", and xColunas does not affect the output.
            /// </summary>
            private static string Registro_RetornaInfAdicionalProduto(string xInfAdicProduto, int xColunas)
            {
                if (xInfAdicProduto != null && xInfAdicProduto.Length > ValorNumerico.Cero)
                {
                    StringBuilder strInfAdicProduto = new StringBuilder();

                    strInfAdicProduto.AppendLine("<cond>");
                    strInfAdicProduto.Append("</cond><n>Informacao Adicional:<n>\n" +
                                             "<expandido>" + xInfAdicProduto + "</expandido>");
                    return strInfAdicProduto.ToString();
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo simples (NF) por Produto
            /// </summary>
            /// <param name="xIdPedido">Id do Pedido para Impressão</param>
            /// <param name="xNroComanda">Número de Comanda para informar na impressão</param>
            /// <param name="xIdItem">Item da Impressão</param>
            /// <param name="xCodProd">Código do Produto</param>
            /// <param name="xDescProduto">Descrição do Produto</param>
            /// <param name="xAcompanhamento">Descrição dos Acompanhamentos</param>
            /// <param name="xQcom">Valor da Quantidade</param>
            /// <param name="xCodVen">Código do Vendedor</param>
            /// <param name="xIndProc">Indicador de Processamento 0 = Pendente / 1 = Processado / 2 = Processado com Erro</param>
            /// <param name="xDInsert">Data da Inclusão</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public StringBuilder Registro_ViaSetorSimples_PorProduto(DBTerminal.ConfigImpressora xImp, int xIdPedido, string xNroComanda, string xNroMesa, Guid? xIdProd, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento,
                                                                    decimal xQcom, string xCodVen, int xIndStatus, int xIndProc, string xDInsert, string xCaminhoImpressora, string xCabecalhoSetor, string xRodapeSetor, string xInfAdicProduto,
                                                                    string xTpDescricao, out string xRetTexto, out int xRetNumero)
            {
                // Builds a complete simple-layout ticket for one product: header, order line,
                // order type, comanda or order number, table, seller, item line, add-ons and
                // product note. It has no closing block, so Registro_ViaSetor_Final must still be
                // appended. A zero order id is rejected before any text is built.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return new StringBuilder();
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    // Closes condensed mode before centering the header. Sector header text is
                    // inserted only when not blank.
                    Texto.Append("</cond><centro>");

                    if (!string.IsNullOrWhiteSpace(xCabecalhoSetor))
                    {
                        Texto.AppendLine(xCabecalhoSetor);
                    }

                    // Status 3 prints the large CANCELADO banner; any other status prints NOVO
                    // ITEM.
                    if (xIndStatus == 3)
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                        Texto.AppendLine("<gigante>CANCELADO</gigante>");
                    }
                    else
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("--", "-", xImp.QtdColunas));

                        Texto.AppendLine("<expandido>NOVO ITEM</expandido>");
                    }

                    Texto.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    // Subtracts the date's length from the column count so the date ends the line.
                    // With 48 columns and a 16-character "dd/MM/yyyy HH:mm" value, "PEDIDO 152" is
                    // padded to 32 characters. A null xDInsert throws here and is reported through
                    // the catch.
                    Texto.AppendLine(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido.ToString(), " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");

                    Texto.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    Texto.Append("<n><grande><centro>");

                    Texto.AppendLine(xTpDescricao);

                    Texto.Append("</grande></n>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    Texto.Append("<n><expandido><esquerda>");

                    // A comanda number takes priority. Without one, the order id is printed
                    // instead, and a null xNroComanda throws into the catch.
                    if (xNroComanda.Length > 0)
                    {
                        Texto.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        Texto.AppendLine("Pedido: " + xIdPedido.ToString());
                    }

                    // The table line appears only when Converte.CInt yields a value above zero, so
                    // "0" or an empty table prints nothing.
                    if (Converte.CInt(xNroMesa) > 0)
                    {
                        Texto.AppendLine("Mesa: " + xNroMesa);
                    }

                    Texto.AppendLine("Vendedor: " + xCodVen);

                    Texto.Append("</expandido></n>");

                    Texto.Append("");

                    Texto.AppendLine();

                    // The item number is embedded in a dash rule built by AlinhaCentro over the
                    // printer's column count.
                    Texto.AppendLine("<n>" + Alinhamento.AlinhaCentro(" ITEM " + xIdItem.ToString() + " ", "-", xImp.QtdColunas) + "</n>");

                    Texto.AppendLine("<n><expandido>" + xQcom.ToDecimal(Configuracoes.CfgTerminal.CfgCasasQtde).ToString() + " X " + xCodProd + "</expandido></n>"); //Alterado de xQcom para xQcom.ToDecimal caso haja mais de 2 casas decimais

                    Texto.AppendLine("<grande>" + xDescProduto + "</grande>");

                    // A null xAcompanhamento throws here, but an empty one skips the block.
                    if (xAcompanhamento.Length > ValorNumerico.Cero)
                    {
                        Texto.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';'));
                    }

                    Texto.Append(Registro_RetornaInfAdicionalProduto(xInfAdicProduto, xImp.QtdColunas));

                    AuxPedidoItem itemBanco = new AuxPedidoItem
                    {
                        Id = xIdItem,
                        IdProd = xIdProd,
                        IndStatus = xIndStatus,
                        IndProc = xIndProc
                    };

                    return Texto;
                }
                catch (Exception ex)
                {
                    // Any formatting exception becomes error 1 with the exception message, and an
                    // empty builder is returned so callers can still append it.
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe:" + ex.Message;
                    return new StringBuilder();
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo detalhado (PDV) por Produto
            /// </summary>
            /// <param name="xIdPedido">Id do Pedido para Impressão</param>
            /// <param name="xNroComanda">Número de Comanda para informar na impressão</param>
            /// <param name="xIdItem">Item da Impressão</param>
            /// <param name="xCodProd">Código do Produto</param>
            /// <param name="xDescProduto">Descrição do Produto</param>
            /// <param name="xAcompanhamento">Descrição dos Acompanhamentos</param>
            /// <param name="xQcom">Valor da Quantidade</param>
            /// <param name="xCodVen">Código do Vendedor</param>
            /// <param name="xIndProc">Indicador de Processamento 0 = Pendente / 1 = Processado / 2 = Processado com Erro</param>
            /// <param name="xDInsert">Data da Inclusão</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public StringBuilder RegistroViaSetorDetalhado_PorProduto(DBTerminal.ConfigImpressora xImp, int xIdPedido, string xNroComanda, string xNroMesa, Guid? xIdProd, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento,
                                                                        decimal xQcom, string xCodVen, int xIndStatus, int xIndProc, string xDInsert, string xCaminhoImpressora, string xCabecalhoSetor, string xRodapeSetor, string xInfAdic,
                                                                        string xInfAdicProduto, string xTpDescricao, out string xRetTexto, out int xRetNumero)
            {
                // Detailed counterpart of Registro_ViaSetorSimples_PorProduto. It adds the order
                // observation via Registro_RetornaObservacao and closes each identification line's
                // tags on that same line instead of around the whole block. The description prints
                // expanded rather than large.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return new StringBuilder();
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.Append("</cond><centro>");

                    if (!string.IsNullOrWhiteSpace(xCabecalhoSetor))
                    {
                        Texto.AppendLine(xCabecalhoSetor);
                    }

                    if (xIndStatus == 3)
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                        Texto.AppendLine("<gigante>CANCELADO</gigante>");
                    }
                    else
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("--", "-", xImp.QtdColunas));

                        Texto.AppendLine("<expandido>NOVO ITEM</expandido>");
                    }

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    // The order id and the insert date share one line: the id is padded so the
                    // date fills the last xDInsert.Length columns.
                    Texto.Append(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido.ToString(), " ", xImp.QtdColunas - xDInsert.Length));

                    Texto.AppendLine(xDInsert);

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    Texto.Append("<n><grande><centro>");

                    Texto.AppendLine(xTpDescricao);

                    Texto.Append("</grande></n>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    if (xNroComanda.Length > 0)
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Comanda: " + xNroComanda + "</expandido></n>");
                    }
                    else
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Pedido: " + xIdPedido.ToString() + "</expandido></n>");
                    }

                    if (Converte.CInt(xNroMesa) > 0)
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Mesa: " + xNroMesa + "</expandido></n>");
                    }

                    Texto.AppendLine("<n><expandido><esquerda>Vendedor: " + xCodVen + "</expandido></n>");

                    // Uses the order-level note; an empty xInfAdic adds nothing.
                    Texto.Append(Registro_RetornaObservacao(xInfAdic, xImp.QtdColunas));

                    Texto.AppendLine();

                    Texto.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem.ToString() + " ", "-", xImp.QtdColunas));

                    Texto.AppendLine("<n><expandido>" + xQcom.ToDecimal(Configuracoes.CfgTerminal.CfgCasasQtde).ToString() + " X " + xCodProd + "</expandido></n>"); //Alterado de xQcom para xQcom.ToDecimal caso haja mais de 2 casas decimais

                    Texto.AppendLine("<expandido>" + xDescProduto + "</expandido>");

                    if (xAcompanhamento.Length > ValorNumerico.Cero)
                    {
                        Texto.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';'));
                    }

                    Texto.Append(Registro_RetornaInfAdicionalProduto(xInfAdicProduto, xImp.QtdColunas));

                    AuxPedidoItem itemBanco = new AuxPedidoItem
                    {
                        Id = xIdItem,
                        IdProd = xIdProd,
                        IndStatus = xIndStatus,
                        IndProc = xIndProc
                    };

                    return Texto;
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe:" + ex.Message;
                    return new StringBuilder();
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo detalhado (PDV) Início
            /// </summary>
            /// <param name="xIdPedido">Id do Pedido para Impressão</param>
            /// <param name="xNroComanda">Número de Comanda para informar na impressão</param>
            /// <param name="xCodVen">Código do Vendedor</param>
            /// <param name="xDInsert">Data da Inclusão</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetorPedidoDetalhado_Inicio(DBTerminal.ConfigImpressora xImp, int xIdPedido, string xNroComanda, string xNroMesa, string xCodVen,
                                                                    string xDInsert, string xCaminhoImpressora, string xCabecSetor, string xInfAdic, string xTpDescricao,
                                                                    int xIndStatus, out string xRetTexto, out int xRetNumero)
            {
                // Returns only the detailed ticket header for an order: sector header, order and
                // date line, order type, comanda or order number, table, seller and observation.
                // Item bodies from Registro_ViaSetorPedidoDetalhado_Item and a closing block from
                // Registro_ViaSetor_Final are meant to follow it.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return string.Empty;
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.Append("</cond><centro>");

                    if (!string.IsNullOrWhiteSpace(xCabecSetor))
                    {
                        Texto.AppendLine(xCabecSetor);
                    }

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    // Same right-aligned date rule as the per-product builders: the padding width
                    // is the column count minus the date's length.
                    Texto.Append(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido.ToString(), " ", xImp.QtdColunas - xDInsert.Length));

                    Texto.AppendLine(xDInsert);

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    Texto.AppendLine("<n><grande><centro>" + xTpDescricao + "</grande></n>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    if (xNroComanda.Length > 0)
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Comanda: " + xNroComanda + " </expandido></n>");
                    }
                    else
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Pedido: " + xIdPedido.ToString() + " </expandido></n>");
                    }

                    if (Converte.CInt(xNroMesa) > 0)
                    {
                        Texto.AppendLine("<n><expandido><esquerda>Mesa: " + xNroMesa + " </expandido></n>");
                    }

                    Texto.AppendLine("<n><expandido><esquerda>Vendedor: " + xCodVen + " </expandido></n>");

                    // The observation is the last part of the header, so a long note ends the
                    // header text.
                    Texto.Append(Registro_RetornaObservacao(xInfAdic, xImp.QtdColunas));

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo simples (NF) Início
            /// </summary>
            /// <param name="xIdPedido">Id do Pedido para Impressão</param>
            /// <param name="xNroComanda">Número de Comanda para informar na impressão</param>
            /// <param name="xCodVen">Código do Vendedor</param>
            /// <param name="xDInsert">Data da Inclusão</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetorPedidoSimples_Inicio(DBTerminal.ConfigImpressora xImp, int xIdPedido, string xNroComanda, string xNroMesa, string xCodVen,
                                                                    string xDInsert, string xCaminhoImpressora, string xCabecSetor, string xTpDescricao,
                                                                    int xIndStatus, out string xRetTexto, out int xRetNumero)
            {
                // Simple-layout header for an order. It has the same sections as the detailed
                // header minus the observation, with all identification lines wrapped in a single
                // expanded block.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return string.Empty;
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.Append("</cond><centro>");

                    if (!string.IsNullOrWhiteSpace(xCabecSetor))
                    {
                        Texto.AppendLine(xCabecSetor);
                    }

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    // The order line is wrapped in its own n tag here, unlike the detailed header.
                    Texto.AppendLine("<n>" + Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido.ToString(), " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    Texto.Append("<n><grande><centro>");

                    Texto.AppendLine(xTpDescricao);

                    Texto.Append("</grande></n>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    Texto.Append("<n><expandido><esquerda>");

                    if (xNroComanda.Length > 0)
                    {
                        Texto.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        Texto.AppendLine("Pedido: " + xIdPedido.ToString());
                    }

                    if (Converte.CInt(xNroMesa) > 0)
                    {
                        Texto.AppendLine("Mesa: " + xNroMesa);
                    }

                    Texto.AppendLine("Vendedor: " + xCodVen);

                    Texto.Append("</expandido></n>");

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo simples e detalhado (NF e PDV) do número da Mesa - início da impressão
            /// </summary>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetorMesa_Inicio(DBTerminal.ConfigImpressora xImp, string xNroMesa, string xCaminhoImpressora, string xCabecSetor, string xTpDescricao,
                                                                    int xIndStatus, out string xRetTexto, out int xRetNumero)
            {
                // Header used when tickets are grouped by table. The sector header is written
                // before condensed mode starts, followed by a dash rule and one large title line.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    if (!string.IsNullOrWhiteSpace(xCabecSetor))
                    {
                        Texto.AppendLine(xCabecSetor);
                    }

                    Texto.Append("<cond>");

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    Texto.Append("<n><grande><centro>");


                    // When the table converts to 0 (empty or non-numeric), the order type
                    // description stands in for "MESA n".
                    if (Converte.ToInt(xNroMesa) == 0)
                    {
                        Texto.AppendLine(xTpDescricao);
                    }
                    else
                    {
                        Texto.AppendLine("MESA " + xNroMesa);
                    }

                    Texto.Append("</grande></n><cond>");

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Per-order block placed under a table header: table and comanda in expanded text,
            /// then the order id, date and seller in condensed text. A zero order id is rejected.
            /// </summary>
            public string Registro_ViaSetorMesa_InicioPedido(DBTerminal.ConfigImpressora xImp, int xIdPedido, string xNroComanda, string mesa, string xCodVen,
                                                                                    string xDInsert, string xCaminhoImpressora,
                                                                                    int xIndStatus, out string xRetTexto, out int xRetNumero)
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return string.Empty;
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    Texto.Append("<n><expandido>");

                    // The table and comanda lines are each optional; an order with neither still
                    // gets the order, date and seller lines.
                    if (Converte.ToInt(mesa) > 0)
                    {
                        Texto.AppendLine("Mesa: " + mesa);
                    }

                    if (xNroComanda.Length > 0)
                    {
                        Texto.AppendLine("Comanda: " + xNroComanda);
                    }

                    Texto.AppendLine("</expandido>");

                    Texto.Append("<cond>");

                    Texto.AppendLine("Pedido: " + xIdPedido.ToString());

                    Texto.AppendLine("Data: " + xDInsert);

                    Texto.AppendLine("Vendedor: " + xCodVen);

                    Texto.Append("</cond>");

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }
            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo detalhado (PDV) por Item
            /// </summary>
            /// <param name="xIdItem">Id do Item para Impressão</param>
            /// <param name="xCodProd">Código do Produto</param>
            /// <param name="xDescProduto">Descrição do Produto</param>
            /// <param name="xAcompanhamento">Descrição dos Acompanhamentos</param>
            /// <param name="xQcom">Valor da Quantidade</param>
            /// <param name="xIndStatus">Status do Item para Impressão</param>
            /// <param name="xIndProc">Indicador de Processamento 0 = Pendente / 1 = Processado / 2 = Processado com Erro</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetorPedidoDetalhado_Item(DBTerminal.ConfigImpressora xImp, Guid? xIdProd, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento,
                                                                        decimal xQcom, int xIndStatus, int xIndProc, string xInfAdicProduto, string xCaminhoImpressora, out string xRetTexto,
                                                                        out int xRetNumero)
            {
                // Detailed-layout body for one item, with no order header. A cancelled item
                // replaces the ITEM rule with the CANCELADO banner. The add-ons and product note
                // sit inside the expanded block that the final tag closes.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                // Validates the item id rather than the order id, while reusing the order message
                // text.
                if (xIdItem == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return string.Empty;
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.Append("</cond><centro>");

                    if (xIndStatus == 3)
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                        Texto.AppendLine("<gigante>CANCELADO</gigante>");
                    }
                    else
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem.ToString() + " ", "-", xImp.QtdColunas));
                    }

                    Texto.AppendLine("<n><expandido>" + xQcom.ToDecimal(Configuracoes.CfgTerminal.CfgCasasQtde).ToString() + " X " + xCodProd + "</n>"); //Alterado de xQcom para xQcom.ToDecimal caso haja mais de 2 casas decimais

                    Texto.AppendLine(xDescProduto);

                    if (xAcompanhamento.Length > ValorNumerico.Cero)
                    {
                        Texto.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';'));
                    }

                    Texto.Append(Registro_RetornaInfAdicionalProduto(xInfAdicProduto, xImp.QtdColunas));

                    Texto.Append("</expandido>");

                    AuxPedidoItem itemBanco = new AuxPedidoItem
                    {
                        Id = xIdItem,
                        IdProd = xIdProd,
                        IndStatus = xIndStatus,
                        IndProc = xIndProc
                    };

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor - modelo simples (NF) por Item
            /// </summary>
            /// <param name="xIdItem">Id do Item para Impressão</param>
            /// <param name="xCodProd">Código do Produto</param>
            /// <param name="xDescProduto">Descrição do Produto</param>
            /// <param name="xAcompanhamento">Descrição dos Acompanhamentos</param>
            /// <param name="xQcom">Valor da Quantidade</param>
            /// <param name="xIndStatus">Status do Item para Impressão</param>
            /// <param name="xIndProc">Indicador de Processamento 0 = Pendente / 1 = Processado / 2 = Processado com Erro</param>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetorPedidoSimples_Item(DBTerminal.ConfigImpressora xImp, Guid? xIdProd, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento,
                                                                        decimal xQcom, int xIndStatus, int xIndProc, string xCaminhoImpressora, string xInfAdicProduto,
                                                                         out string xRetTexto, out int xRetNumero)
            {
                // Simple-layout body for one item. Status 3 prints the ITEM rule followed by the
                // CANCELADO banner; other statuses print a blank line before the ITEM rule. The
                // product description is printed large.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                if (xIdItem == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return string.Empty;
                }

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    Texto.Append("</cond><centro>");

                    if (xIndStatus == 3)
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem.ToString() + " ", "-", xImp.QtdColunas) + "</n>");

                        Texto.AppendLine("<gigante>CANCELADO</gigante>");
                    }
                    else
                    {
                        Texto.Append("<n>");

                        Texto.AppendLine();

                        Texto.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem.ToString() + " ", "-", xImp.QtdColunas) + "</n>");

                        Texto.Append("</n>");
                    }
                    Texto.AppendLine("<n><expandido>" + xQcom.ToDecimal(Configuracoes.CfgTerminal.CfgCasasQtde).ToString() + " X " + xCodProd + "</expandido></n>"); //Alterado de xQcom para xQcom.ToDecimal caso haja mais de 2 casas decimais

                    Texto.AppendLine("<grande>" + xDescProduto + "</grande>");

                    if (xAcompanhamento.Length > ValorNumerico.Cero)
                    {
                        Texto.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';'));
                    }

                    Texto.Append(Registro_RetornaInfAdicionalProduto(xInfAdicProduto, xImp.QtdColunas));

                    AuxPedidoItem itemBanco = new AuxPedidoItem
                    {
                        Id = xIdItem,
                        IdProd = xIdProd,
                        IndStatus = xIndStatus,
                        IndProc = xIndProc
                    };

                    // On success the text output carries a success message while the number stays
                    // 0.
                    xRetTexto = "Impressão realizada com Sucesso";

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Envia a Impressão da Via de Setor para finalizar a impressão - modelo simples (NF) e detalhado (PDV)
            /// </summary>
            /// <param name="xCaminhoImpressora">Caminho da Impressora para Impressão</param>
            /// <param name="xDataAtual">Data Atual para informar na impressão</param>
            /// <param name="xRetTexto">Saída com o Texto dos erros se houver</param>
            /// <param name="xRetNumero">Saída com o Número do Erro 0 = Sem Erro / 1 = Com Erro</param>
            /// <returns>Retorna StringBuilder para Plotar</returns>
            public string Registro_ViaSetor_Final(DBTerminal.ConfigImpressora xImp, string xCaminhoImpressora, string xDataAtual, string xRodapeSetor, int xIndStatus, out string xRetTexto, out int xRetNumero, bool condensado = true)
            {
                // Closing block for any ticket: a dash rule, the xDataAtual value right-aligned to
                // the column count, the optional sector footer, and the guilhotina tag as the last
                // line.
                xRetNumero = 0;
                xRetTexto = string.Empty;

                try
                {
                    StringBuilder Texto = new StringBuilder();

                    // Condensed (the default) wraps the rule and date in cond tags and bolds the
                    // rule. Passing false prints them at normal size.
                    if (condensado)
                    {
                        Texto.Append("<cond>");
                        Texto.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                        Texto.AppendLine(Alinhamento.AlinhaDireita(xDataAtual, " ", xImp.QtdColunas));

                        Texto.Append("</cond>");
                    }
                    else
                    {
                        Texto.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));
                        Texto.AppendLine(Alinhamento.AlinhaDireita(xDataAtual, " ", xImp.QtdColunas));
                    }

                    if (!string.IsNullOrWhiteSpace(xRodapeSetor))
                    {
                        Texto.AppendLine(xRodapeSetor);
                    }

                    Texto.AppendLine("<guilhotina>");

                    xRetTexto = "Impressão realizada com Sucesso";

                    return Texto.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Parameterless constructor; the class holds no fields, so one instance can be reused
            /// for every group.
            /// </summary>
            public Impressao()
            {
            }
        }

        /// <summary>
        /// Public entry for a batch of pending sector items. xImpSetor 0 turns sector printing off
        /// and returns at once with number 0 and empty text. xCasasValor and xCasasQtde are only
        /// passed along to Registro_Prepara_Impressao, which does not read them.
        /// </summary>
        public static void Registro_ImprimirSetorList(List<vwPedidoItensPendentesSetor> pedidoItensPendentes, object pi, ItemImpressoEvent xOutStatus, string xPrefixoComanda,
                                                        int xImpSetor, string xLocalBackup, bool xImprimirCancelamento, int xCasasValor, int xCasasQtde, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = "";

            if (xImpSetor == 0)
            {
                return;
            }

            List<clPedidoItensPendente> lista = new List<clPedidoItensPendente>();

            // Every item is logged to CSV before printing, whatever its status. The item id is the
            // integer id when present, else the Guid text.
            foreach (vwPedidoItensPendentesSetor item in pedidoItensPendentes)
            {
                //Cria log CSV para itens do pedido
                Registro_LogItemCSV(xLocalBackup, item.ped_idItemInt?.ToString() ?? item.ped_idItemGuid?.ToString(),
                                    item.ped_idPedido, item.ped_nroComanda, item.ped_codProduto, item.ped_descProduto, item.ped_descOpcoes, item.ped_vUnCom.ToDecimal(),
                                    item.ped_qCom.ToDecimal(), item.ped_codVendedor, item.ped_descsetor, item.ped_indStatus);

                lista.Add(new clPedidoItensPendente(item));
            }

            // The out values of the batch are whatever the last table and sector group produced.
            Registro_Prepara_Impressao(lista, pi, xOutStatus, xPrefixoComanda, xLocalBackup, xImprimirCancelamento, xCasasValor, xCasasQtde, xTpBeepSetor, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Normalizes comanda numbers in place, then prints each table and sector group in two
        /// passes: new items first, cancellations second. An empty or null list returns with number
        /// 0.
        /// </summary>
        private static void Registro_Prepara_Impressao(List<clPedidoItensPendente> pedidoItensPendentes, object pi, ItemImpressoEvent xOutStatus, string xPrefixoComanda,
                                                         string xLocalBackup, bool xImprimirCancelamento, int xCasasValor, int xCasasQtde, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = "";
            xRetNumero = 0;
            if (pedidoItensPendentes == null || pedidoItensPendentes.Count == 0)
            {
                return;
            }
            foreach (clPedidoItensPendente pedido in pedidoItensPendentes)
            {
                // Strips the comanda prefix, matched after upper-casing xPrefixoComanda, then
                // converts the rest to an integer and pads it to three digits. With prefix "cmd",
                // "CMD7" becomes "007". The change is written back into the shared item objects,
                // so the CSV log already written keeps the raw value.
                if (!string.IsNullOrWhiteSpace(pedido.ItemSetor.ped_nroComanda))
                {
                    pedido.ItemSetor.ped_nroComanda = clUtil.RemoverPrefixoComanda(pedido.ItemSetor.ped_nroComanda, xPrefixoComanda.ToUpper()).CInt().ToString("000");
                }
            }

            // One helper instance serves all groups because it holds no state.
            Impressao serviceImpressao = new Impressao();

            //agrupar primeiro por mesa
            foreach (var mesa in pedidoItensPendentes.GroupBy(x => x.ItemSetor.ped_nroMesa))
            //para impressoras diferentes de acordo com cada setor
            {
                // The sector description is also the printer path handed to
                // RetornaConfiguracaoImpressora, so each group goes to its own set of printers.
                foreach (var setor in mesa.GroupBy(x => x.ItemSetor.ped_descsetor).ToList())
                {
                    new StringBuilder();

                    // Statuses 0 and 2 are printed as new. Items with any other status except 3
                    // are not printed or reported in this method.
                    List<clPedidoItensPendente> wItensPedidos = setor.Where(s => s.ItemSetor.ped_indStatus == 0
                                                                                  || s.ItemSetor.ped_indStatus == 2).ToList();

                    // The cancellation pass replaces the result of the new-items pass only when
                    // the new-items pass succeeded. Only the last group's result reaches the
                    // caller.
                    Registro_ImprimirItens(serviceImpressao, setor.Key, 0, wItensPedidos, xTpBeepSetor, xImprimirCancelamento, xOutStatus, pi, out xRetTexto, out xRetNumero);

                    // Cancelled items (status 3) are printed in their own pass, with indStatus 3,
                    // so the cancellation printer setting applies.
                    List<clPedidoItensPendente> wItensCancelados = setor.Where(s => s.ItemSetor.ped_indStatus == 3).ToList();

                    Registro_ImprimirItens(serviceImpressao, setor.Key, 3, wItensCancelados, xTpBeepSetor, xImprimirCancelamento, xOutStatus, pi, out string wRetTextoCanc, out int wRetNumeroCanc);
                    if (xRetNumero == 0)
                    {
                        xRetTexto = wRetTextoCanc;
                        xRetNumero = wRetNumeroCanc;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the cached template so the next print must download a fresh one. A missing file
        /// is skipped, and any IO error is ignored.
        /// </summary>
        public static void Registro_DeletarLimparImpressaoCustomizada()
        {
            try
            {
                var caminho = Path.Combine(Funcoes.CurrentDirectory, nomeTemplateSetor);
                if (File.Exists(caminho))
                {
                    File.Delete(caminho);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the sector template with the given items and returns the printable text, or null
        /// when there is no template or formatting fails. Items are grouped into one Pedido per
        /// order id, and each group's first item supplies the order-level fields.
        /// </summary>
        private static string Registro_ImpressaoCustomizadaPlotada(List<clPedidoItensPendente> pedidoItensPendentes, int xQtdColunas, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                var caminho = Path.Combine(Funcoes.CurrentDirectory, nomeTemplateSetor);
                var arquivoExiste = File.Exists(caminho);
                var arquivoDesatualizado = false;
                if (arquivoExiste)
                {
                    // The cache is refreshed when the file's last write is one full day old or
                    // older. A file written 23 hours ago is reused, and one written 25 hours ago
                    // triggers a download.
                    var dataModificado = File.GetLastWriteTime(caminho);
                    arquivoDesatualizado = (DateTime.Now - dataModificado).TotalDays >= 1;
                }

                if (!arquivoExiste || arquivoDesatualizado)
                {
                    Registro_BaixarTemplate(out xRetNumero, out xRetTexto);
                    // A failed download still continues when an older file exists. The numbers are
                    // then reset below, so the stale template prints with number 0. Only a missing
                    // file returns null with the download's error values.
                    if (!File.Exists(caminho)) { return null; }
                }

                xRetNumero = 0;
                xRetTexto = "";

                var template = File.ReadAllText(caminho);
                // Identificador prefers the table number, then the comanda, then the order id:
                // table 0, empty comanda and order 152 give "152". Mesa reads "SEM MESA" for
                // tables of 0 or less. Each product is Cancelado when its status is 3 and Novo
                // otherwise, and its sub-items come from the JSON option text.
                var pedidos = pedidoItensPendentes.GroupBy(x => x.ItemSetor.ped_idPedido).Select(item => new Pedido()
                {
                    Cliente = new Cliente(),
                    Comanda = item.First().ItemSetor.ped_nroComanda,
                    Data = DateTime.Now,
                    Identificador = item.First().ItemSetor.ped_nroMesa > 0
                        ? item.First().ItemSetor.ped_nroMesa.ToString()
                        : (string.IsNullOrWhiteSpace(item.First().ItemSetor.ped_nroComanda) == true ? item.Key.ToString() : item.First().ItemSetor.ped_nroComanda),
                    Mesa = item.First().ItemSetor.ped_nroMesa.CInt() <= 0 ? "SEM MESA" : item.First().ItemSetor.ped_nroMesa.ToString(),
                    Numero = item.Key.ToString(),
                    Observacao = Impressao.Registro_RetornaObservacao(item.First().ItemSetor.ped_infAdic, xQtdColunas),
                    PosicaoMesa = "",
                    Serie = item.First().ItemSetor.ped_serie.ToString(),
                    Tipo = item.First().ItemSetor.ped_tpDescricao,
                    Vendedor = item.First().ItemSetor.ped_codVendedor,
                    SenhaCupom = item.First().ItemSetor.ped_senhaCupom,
                    Produtos = item.Select(x => new Produto()
                    {
                        Codigo = x.ItemSetor.ped_codProduto,
                        DataLancamento = x.ItemSetor.sys_dInsert,
                        Descricao = x.ItemSetor.ped_descProduto,
                        Medida = x.ItemSetor.ped_uCom,
                        NItem = x.ItemSetor.ped_idItemInt?.ToString(),
                        Observacao = x.ItemSetor.ped_infAdicProd,
                        Quantidade = x.ItemSetor.ped_qCom.GetValueOrDefault(),
                        Status = x.ItemSetor.ped_indStatus == 3 ? Touchone.Shared.ImpressaoSetor.TpStatus.Cancelado : Touchone.Shared.ImpressaoSetor.TpStatus.Novo,
                        Valor = x.ItemSetor.ped_vUnCom.GetValueOrDefault(),
                        Vendedor = x.ItemSetor.ped_codVendedor,
                        Setor = x.ItemSetor.ped_descsetor,
                        SubItens = Impressao.Registro_RetornaSubItens(x.ItemSetor.ped_descOpcoes)
                    }).ToList()
                }).ToList();

                // TradutorImpressao turns the template and orders into printer text sized by
                // xQtdColunas.
                return TradutorImpressao.ImpressaoSetor(template, pedidos, xQtdColunas);
            }
            catch (Exception e)
            {
                // Formatting errors are logged to the daily "-SetorCustomizado" log with the full
                // exception, and the caller receives error 1.
                xRetNumero = 1;
                xRetTexto = "Erro ao gerar a plotagem da impressão de setor customizado";
                Log.SalvarLogDia("-SetorCustomizado", $"Erro  ao gerar a plotagem da impressão de setor customizado. Detalhe: {e.ToString()}");
                return null;
            }
        }

        /// <summary>
        /// Checks internet access with a single HTTP request to a fixed public endpoint, limited to
        /// timeoutMs (2 seconds by default).
        /// </summary>
        private static bool Registro_VerificaConexao(int timeoutMs = 2000)
        {
            try
            {
                // HttpWebRequest throws on network failures, timeouts and non-success status
                // codes, so each of those lands in the catch and returns false.
                var req = (HttpWebRequest)WebRequest.Create("http://www.gstatic.com/generate_204");
                req.KeepAlive = false;
                req.Timeout = timeoutMs;
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads the sector template and overwrites the cache file. xRetNumero starts at 1, so
        /// every early return and every caught exception reports failure. Only a saved file sets 0.
        /// Each failure reason is also written to the daily "-SetorCustomizado" log.
        /// </summary>
        private static void Registro_BaixarTemplate(out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 1;
            xRetTexto = "";
            try
            {
                // Without connectivity nothing is attempted, and the existing cache, if any, stays
                // in place.
                if (!Registro_VerificaConexao())
                {
                    xRetTexto = "Não foi possível baixar o template customizado porque o dispositivo não está conectado a internet.";
                    Log.SalvarLogDia("-SetorCustomizado", xRetTexto);
                    return;
                }

                // The store document must be present and pass Funcoes.ValidaDocumento, because it
                // forms the template path in the second request.
                if (string.IsNullOrEmpty(Configuracoes.CfgTerminal.DocumentoLoja) || !Funcoes.ValidaDocumento(Configuracoes.CfgTerminal.DocumentoLoja))
                {
                    xRetTexto = "Não foi possível baixar o template customizado porque o documento da loja não está configurado.";
                    Log.SalvarLogDia("-SetorCustomizado", xRetTexto);
                    return;
                }

                // Both base URLs must parse as URIs. A relative one passes this check, but it
                // fails when assigned as BaseAddress and ends in the outer catch.
                if (string.IsNullOrEmpty(Configuracoes.CfgTerminal.UrlTouchone)
                || !Uri.TryCreate(Configuracoes.CfgTerminal.UrlTouchone, UriKind.RelativeOrAbsolute, out var urlToken))
                {
                    xRetTexto = "Não foi possível baixar o template customizado porque a URL para geração de token touchone não está configurada.";
                    Log.SalvarLogDia("-SetorCustomizado", xRetTexto);
                    return;
                }

                if (string.IsNullOrEmpty(Configuracoes.CfgTerminal.UrlSetoresTouchone)
                || !Uri.TryCreate(Configuracoes.CfgTerminal.UrlSetoresTouchone, UriKind.RelativeOrAbsolute, out var url))
                {
                    xRetTexto = "Não foi possível baixar o template customizado porque a URL de setores touchone não está configurada.";
                    Log.SalvarLogDia("-SetorCustomizado", xRetTexto);
                    return;
                }

                var authHandler = new HttpClientHandler();

                // GERA TOKEN
                ApiIntegracaoResponse _token;
                using (var client = new HttpClient(authHandler))
                {
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.ConnectionClose = true;
                    client.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.pedidos.example");
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");
                    client.BaseAddress = urlToken;
                    var requestUrl = "api/v6/Auth/token-key";
                    // The token request posts a fixed key and a contributor document as JSON with
                    // the "text/json" content type.
                    var requestBody = new StringContent(JsonConvert.SerializeObject(new
                    {
                        Key = "<INTEGRATION_KEY>",
                        Message = new
                        {
                            ContribuinteDocumento = "<INTEGRATOR_DOCUMENT>"
                        }
                    }), Encoding.UTF8, "text/json");
                    // The async calls are blocked on synchronously, so this method holds its
                    // calling thread for the whole exchange.
                    var response = client.PostAsync(requestUrl, requestBody).ConfigureAwait(false).GetAwaiter().GetResult();
                    try
                    {
                        var responseString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        // A non-success status logs the status code and response body, then stops
                        // before any template request.
                        if (!response.IsSuccessStatusCode)
                        {
                            xRetTexto = "Não foi possível gerar token para baixar o template customizado";
                            Log.SalvarLogDia("-SetorCustomizado", $"Não foi possível gerar token para baixar o template customizado. Status Code - {response.StatusCode.ToString()} - Response: {responseString}");
                            return;
                        }

                        // Only AccessToken is read from the token reply; a new token is requested
                        // on every download.
                        _token = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(responseString);
                    }
                    finally
                    {
                        response?.Dispose();
                    }
                }


                //BAIXAR TEMPLATE
                var handler = new HttpClientHandler();
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = url;
                    // The store document is reduced by ToAlphaNumericString when building the
                    // path, so punctuation in it is dropped from the request.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token.AccessToken);
                    var requestUrl = $"api/v5/empresa/{Configuracoes.CfgTerminal.DocumentoLoja.ToAlphaNumericString()}/setor-impressao";
                    using (var response = client.GetAsync(requestUrl).ConfigureAwait(false).GetAwaiter().GetResult())
                    {
                        var responseString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        if (!response.IsSuccessStatusCode)
                        {
                            xRetTexto = "Não foi possível obter o template customizado";
                            Log.SalvarLogDia("-SetorCustomizado", $"Não foi possível obter o template customizado. Status Code - {response.StatusCode.ToString()} - Response: {responseString}");
                            return;
                        }

                        var impressaoDto = JsonConvert.DeserializeObject<ImpressaoSetorDto>(responseString);
                        // File.CreateText truncates any existing cache, and only the DTO's
                        // Impressao text is written. A fresh write also resets the file's age for
                        // the one-day check.
                        using (StreamWriter sw = File.CreateText(Path.Combine(Funcoes.CurrentDirectory, nomeTemplateSetor)))
                        {
                            sw.Write(impressaoDto.Impressao);
                            sw.Close();
                        }
                    }

                    // Success is reported only after both requests succeed and the file is
                    // written.
                    xRetNumero = 0;
                }
            }
            catch (Exception e)
            {
                // Exceptions keep error 1. The full exception goes to the log, and callers get a
                // generic message.
                xRetTexto = "Erro ao baixar o template customizado";
                Log.SalvarLogDia("-SetorCustomizado", $"Erro ao baixar o template customizado. Detalhe: {e.ToString()}");
            }
        }

        /// <summary>
        /// Token reply; ExpiresIn is deserialized but not consulted.
        /// </summary>
        private class ApiIntegracaoResponse
        {
            public string AccessToken { get; set; }
            public int ExpiresIn { get; set; }
        }

        /// <summary>
        /// Template reply whose Impressao property holds the raw template text.
        /// </summary>
        private class ImpressaoSetorDto
        {
            public string Impressao { get; set; }
        }

        /// <summary>
        /// Prints one status group for one sector on every printer that
        /// RetornaConfiguracaoImpressora returns. Each printer gets its own filtered list, template
        /// rendering and send. Items that are filtered out are still reported through the event,
        /// once per printer.
        /// </summary>
        private static void Registro_ImprimirItens(Impressao serviceImpressao, string setor, int indStatus,
                                                    List<clPedidoItensPendente> itensSetorPedido, int tpBeepSetor, bool imprimirCancelamento, ItemImpressoEvent evento, object pedidoDados,
                                                    out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = "";
            xRetNumero = 0;
            // An empty group returns number 0 and empty text without looking up any printer.
            if (itensSetorPedido == null || itensSetorPedido.Count == 0)
            {
                return;
            }

            int wRetNumero = 0;
            string wRetTexto = "";

            // With no printer configured for the sector and status, the loop is skipped and the
            // group ends as a success.
            foreach (var impressora in serviceImpressao.RetornaConfiguracaoImpressora(setor, indStatus))
            {
                List<clPedidoItensPendente> itensSetor = new List<clPedidoItensPendente>();
                foreach (var itemPedidoImprimir in itensSetorPedido)
                {
                    var item = itemPedidoImprimir.ItemSetor;

                    // The id sent to the event is the Guid text, replaced by the integer id when
                    // that is set.
                    var id = item.ped_idItemGuid.ToGuid() + "";
                    if (item.ped_idItemInt != null) id = item.ped_idItemInt + "";

                    // An integer id of zero or below marks an item that is neither printed nor
                    // reported.
                    if (item.ped_idItemInt != null && item.ped_idItemInt <= 0)
                        continue;

                    if (!string.IsNullOrEmpty(id))
                    {
                        if (item.ped_idItemGuid.ToGuid() == null && item.ped_idItemInt <= 0)
                            continue;

                        // When cancellation printing is off, cancelled items are only reported.
                        // The event code is -1 when the processing flag is above 1, e.g. status 3
                        // and proc 2. Otherwise it is 2.
                        if (item.ped_indStatus == 3 && !imprimirCancelamento)
                        {
                            evento?.Invoke(pedidoDados, id, item.ped_indStatus == 3 && item.ped_indProc > 1 ? -1 : 2, out xRetNumero, out xRetTexto);
                            continue;
                        }

                        // Items inserted more than one hour ago are reported and not printed. So
                        // are items whose sector text contains neither a backslash nor "COM",
                        // meaning it looks like no printer path.
                        if (item.sys_dInsert < DateTime.Now.AddHours(-1) || (!item.ped_descsetor.Contains("\\") && !item.ped_descsetor.Contains("COM")))
                        {
                            evento?.Invoke(pedidoDados, id, item.ped_indStatus == 3 && item.ped_indProc > 1 ? -1 : 2, out xRetNumero, out xRetTexto);
                            continue;
                        }

                        itensSetor.Add(itemPedidoImprimir);
                    }
                }

                // Printers whose filtered list ended up empty get no ticket and no send.
                if (itensSetor.Count > 0)
                {
                    var impressao = Registro_ImpressaoCustomizadaPlotada(itensSetor, impressora.QtdColunas, out xRetNumero, out xRetTexto);
                    // Returning here leaves the error number at 1 for the caller. The values set
                    // at the end of the method, success or the last send error, are only reached
                    // when every printer finishes.
                    if (xRetNumero == 1) { return; }

                    Registro_EnviarImpressao(evento, impressora, itensSetor, impressao, tpBeepSetor, pedidoDados, ref xRetTexto, ref xRetNumero);
                    // A send failure on one printer does not stop the others; only the last
                    // failing printer's message is kept.
                    if (xRetNumero == 1)
                    {
                        wRetNumero = 1;
                        wRetTexto = xRetTexto;
                    }
                }
            }

            // Reaching the end means every printer finished. The result is 1 with the last send
            // error, or 0 with the fixed success text.
            xRetNumero = wRetNumero;
            xRetTexto = wRetNumero == 1 ? wRetTexto : "Método executado com Sucesso!";
        }

        /// <summary>
        /// Prints the rendered text on one printer and then confirms each item through the event.
        /// Any exception, including one from a confirmation, becomes number 1 with a message and
        /// inner-exception text. Successful confirmations leave the event's own out values in the
        /// ref parameters.
        /// </summary>
        private static void Registro_EnviarImpressao(ItemImpressoEvent xStatus, DBTerminal.ConfigImpressora impressora,
                                                     List<clPedidoItensPendente> itens, string impressao, int xTpBeepSetor, object xPI, ref string xRetTexto, ref int xRetNumero)
        {
            try
            {
                // Beep mode 2 sounds the printer once before the ticket is sent.
                if (xTpBeepSetor == 2)
                {
                    //Emite bipe sonoro para verificação do setor
                    TorleRix.Util.Impressao.AvisoSonoroDireto(impressora.TpImpressora, impressora.Caminho, 1, 50);
                }

                // ENVIAR IMPRESSÃO
                TorleRix.Util.Impressao.ImprimirPortaErro(impressora.TpImpressora, impressao.Replace("½", "1/2"), impressora.Caminho, impressora.Vias);

                // A null event is checked only after the ticket has printed, so the ticket still
                // comes out but the call reports error 1.
                if (xStatus == null)
                {
                    throw new Exception("Confirmação de Impressão não Implementada");
                }

                // Ids follow the same rule as the filter in Registro_ImprimirItens: Guid text
                // unless an integer id exists, and integer ids of zero or below are skipped.
                foreach (clPedidoItensPendente item in itens)
                {
                    var id = item.ItemSetor.ped_idItemGuid.ToGuid() + "";

                    if (item.ItemSetor.ped_idItemInt != null) id = item.ItemSetor.ped_idItemInt + "";

                    if (item.ItemSetor.ped_idItemInt != null && item.ItemSetor.ped_idItemInt <= 0)
                        continue;

                    // Each confirmation sends 2, or -1 for a cancelled item whose processing flag
                    // is above 1.
                    try
                    {
                        // CONFIRMAR IMPRESSÃO
                        xStatus?.Invoke(xPI, id, item.ItemSetor.ped_indStatus == 3 && item.ItemSetor.ped_indProc > 1 ? -1 : 2, out xRetNumero, out xRetTexto);
                    }
                    catch (Exception ex)
                    {
                        // A failed confirmation is logged and rethrown, so the remaining items of
                        // this ticket are not confirmed.
                        Log.SalvarLogDia("-ImpressaoSetor", "Erro: Ocorreu um erro ao tentar Confirmar o item Detalhes: " + ex.Message + ", " + (ex.InnerException == null ? "" : ex.InnerException.Message));
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure on this printer ends here and sets number 1, which
                // Registro_ImprimirItens records as a send error.
                xRetNumero = 1;
                xRetTexto = "Erro: EnviarImpressora: " + ex.Message + ", " + (ex.InnerException == null ? "" : ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Appends one semicolon-separated line per item to a CSV file for its order. An empty
        /// xLocalBackup turns logging off, and every exception is swallowed, so logging failures
        /// never block printing.
        /// </summary>
        public static void Registro_LogItemCSV(string xLocalBackup, string xiditem, int xidpedido, string xnrocomanda, string xcodprod, string xdescproduto, string xacomp, decimal xvuncom, decimal xqcom,
                                                string xcodven, string xsetor, int xindstatus)
        {
            try
            {
                // Creates the backup root, a folder named for today's date in yyyyMMdd form, and
                // an Impressos folder under it. The CSV itself is written in the dated folder.
                if (xLocalBackup.Length > 0)
                {
                    if (!Directory.Exists(xLocalBackup))
                    {
                        Directory.CreateDirectory(xLocalBackup);
                    }
                    if (!Directory.Exists(xLocalBackup + @"\" + DateTime.Now.ToString("yyyyMMdd")))
                    {
                        Directory.CreateDirectory(xLocalBackup + @"\" + DateTime.Now.ToString("yyyyMMdd"));
                    }
                    if (!Directory.Exists(xLocalBackup + @"\" + DateTime.Now.ToString("yyyyMMdd") + @"\Impressos"))
                    {
                        Directory.CreateDirectory(xLocalBackup + @"\" + DateTime.Now.ToString("yyyyMMdd") + @"\Impressos");
                    }

                    //Cria um arquivo por pedido
                    String xarquivo = xLocalBackup + @"\" + DateTime.Now.ToString("yyyyMMdd") + @"\ImpPed" + xidpedido.ToString("00000000") + "-" + (String.IsNullOrEmpty(xnrocomanda) ? "Avulso" : "Comanda" + xnrocomanda) + ".csv";

                    // Order 152 with comanda "007" gives ImpPed00000152-Comanda007.csv, and an
                    // empty comanda gives ImpPed00000152-Avulso.csv.
                    string wArquivo = string.Empty;

                    // The header row is added only when the file is created, so later items of the
                    // same order append data rows under it.
                    if (!File.Exists(xarquivo))
                    {
                        File.Create(xarquivo).Close();
                        wArquivo = "PEDIDO;COMANDA;ITEM;CODIGO;DESCRICAO;ACOMP;VALOR_UNIT;QTDE;VENDEDOR;SETOR;SITUACAO;DATA" + Environment.NewLine;
                    }

                    // Status 0 is written as ABERTO and every other status as VERIFICAR. The last
                    // column is the time of logging, not the item's insert time.
                    wArquivo = wArquivo + xidpedido.ToString() + ";" + xnrocomanda + ";" + xiditem + ";" + xcodprod + ";" + xdescproduto + ";" + xacomp + ";" + xvuncom.ToString() + ";" + xqcom.ToString() + ";" + xcodven + ";" + xsetor + ";" + (xindstatus == 0 ? "ABERTO" : "VERIFICAR") + ";" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine;
                    //Escrever Texto no arquivo
                    File.AppendAllText(xarquivo, wArquivo);
                }
            }
            catch
            {
            }
        }
    }
}
