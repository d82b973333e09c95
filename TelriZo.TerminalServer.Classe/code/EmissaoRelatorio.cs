/*
 * Builds printable HTML sales and activity-log reports from an XML filter. Registro_GerarRelatorio
 * passes the XML to RetRelatorioFiltro, which turns tags such as situacao, datainicio, vendedor
 * and cliente into SQL WHERE fragments and a readable filter summary. It then hands both to
 * RetRelatorioHTML, which runs one data query through PedidoDados.Funcoes, wraps the result in a
 * page styled by RetCssHead and picks one renderer per report type. The waiter-fee and cover
 * renderers run a second, summarised query with the same WHERE. Errors travel through the shared
 * RetNumero/RetTexto pair, where 1 means failure and the returned text is empty.
 */
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using TorleRix.Util;
using System;
using System.Data;
using System.Net;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Report types are chosen by one integer code that the filter builder, the data query and the
    /// renderer switch all read. Codes 31 and 41 are the summary queries that the waiter-fee and
    /// cover renderers request for their second sheet.
    /// </summary>
    public class EmissaoRelatorio : clPropriedades
    {
        /// <summary>
        /// Entry point that returns the whole HTML page. If anything throws, it returns an empty
        /// string and sets RetNumero to 1, with RetTexto holding the exception message behind a
        /// fixed prefix. RetRelatorioHTML and the renderers have no handler of their own, so
        /// exceptions from them, such as int.Parse failing in RetRelatorioVendas, land here. A
        /// failure reported by the data layer is handled differently: RetRelatorioHTML returns
        /// empty by itself and leaves the data layer's RetNumero and RetTexto in place.
        /// </summary>
        public string Registro_GerarRelatorio(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro)
        {
            try
            {
                // The status pair is reset first, so a value left by an earlier call on the same
                // object is not reported for this one.
                RetNumero = 0;
                RetTexto = string.Empty;
                // These receive the readable summary and the log-table fragment that
                // RetRelatorioFiltro fills through its out parameters. Both start empty and stay
                // empty when no matching tag is present.
                string lFiltroFormatado = string.Empty;
                string lWhereLog = string.Empty;
                //Recupera o filtro do Relatório
                string lWhere = RetRelatorioFiltro(xXMLFiltro, xTpRelatorio, out lFiltroFormatado, out lWhereLog);

                //Carrega o retorno em HTML do Relatório

                return RetRelatorioHTML(lFiltroFormatado, xDominio, xSistema, xTpRelatorio, lWhere, lWhereLog);
            }
            catch (Exception pException)
            {
                // Any exception from the filter builder, the data access or a renderer ends here.
                // The caller must check RetNumero, because an empty string alone does not separate
                // a failure from an empty page.
                RetNumero = 1;
                RetTexto = "GerarRelatorioGestor : " + pException.Message;
                return string.Empty;
            }
        }
        // 0 Vendas por Vendedor
        // 1 Detalhado de Vendas 
        // 2 Produtos Mais Vendidos 
        // 3 Taxa de Garçom
        // 4 Couvert Artístico 
        // 31: sumarizado Registro_GetRelatorioTaxaGarcom - Taxa de Garçom
        // 41: sumarizado Registro_GetRelatorioTaxaCouvert - Couvert Artístico 
        // 5 Histórico de Alterações Completo
        // 6 Histórico de Alterações Importantes

        public string RetRelatorioFiltro(string xXMLFiltro, int xTpRelatorio, out string xFiltroFormatado, out string xWhereLog)
        {
            // Returns the WHERE fragment for the order query. Through the out parameters it also
            // gives a separate fragment for the log query and a summary for the page header. Every
            // SQL fragment starts with ' AND ', so the data layer can append it after its own
            // conditions. Every summary piece starts with ' e ', which the renderers strip with
            // Substring(2). Example: report 1 with situacao 1 and comanda 7 gives ' AND
            // pd.ped_indStatus = 1 AND pd.ped_nrocomanda = '7' ' and the summary ' e Situacao:
            // Finalizados  e Comanda Igual a 7'.
            string lWhere = string.Empty;
            xWhereLog = string.Empty;
            xFiltroFormatado = string.Empty;

            // The switch only decides how situacao and any fixed item-status conditions are
            // applied. The date, seller, comanda, pedido and cliente filters after it are common
            // to every type. pd and pdi are table aliases that the data layer's query must define.
            // situacao always passes through Converte.CInt before ToString, so only the text of an
            // integer is joined into the SQL.
            switch (xTpRelatorio)
            {
                // Type -1 filters the item alias pdi by situacao instead of the order alias pd,
                // and adds no fixed item-status condition.
                case -1:
                    {
                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pdi.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            // Status codes 0 to 4 map to the labels Em Abertos, Finalizados,
                            // Fechados, Cancelados and Enviados. Any other number still filters
                            // the query but adds an empty label, giving ' e Situacao: ' in the
                            // summary. The same mapping is repeated in every case below.
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }
                        break;
                    }
                // Type 0 always restricts items to pdi.ped_indStatus = 0, in both branches. When
                // situacao is present, it also narrows the orders through pd.
                case 0:
                    {
                        // 0 Vendas por Vendedor

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            lWhere += " AND pdi.ped_indStatus = 0";
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }
                        else
                            lWhere += " AND pdi.ped_indStatus = 0";
                        break;
                    }
                // Type 1 adds no fixed condition, so without situacao it covers orders and items
                // of every status.
                case 1:
                    {
                        // 1 Detalhado de Vendas 

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }
                        break;
                    }
                // Type 2 always excludes items whose pdi status is 3 or 4 before the optional
                // order-status filter is applied. The remaining filters are then appended after
                // this fragment.
                case 2:
                    {
                        // 2 Produtos Mais Vendidos 

                        lWhere += " AND pdi.ped_indStatus NOT IN (3,4)";

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }

                        break;
                    }
                // Type 3 appends its fixed item condition after the optional order status. Because
                // every fragment is joined with AND, the order of the fragments does not change
                // the result.
                case 3:
                    {
                        // 3 Taxa de Garçom

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }

                        lWhere += " AND pdi.ped_indStatus = 0 ";

                        break;
                    }
                // Type 4 has no fixed item-status condition; only situacao, when given, narrows
                // the orders.
                case 4:
                    {
                        // 4 Couvert Artístico 

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }
                        break;
                    }
                // The renderers request types 31 and 41 straight from the data layer, reusing the
                // WHERE already built for type 3 or 4. These two cases only take effect when a
                // caller passes 31 or 41 to Registro_GerarRelatorio.
                case 31:
                    {
                        // sumarizado Registro_GetRelatorioTaxaGarcom - Taxa de Garçom

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }

                        break;
                    }
                case 41:
                    {
                        // sumarizado Registro_GetRelatorioTaxaCouvert - Couvert Artístico 

                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }

                        break;
                    }
                // Types 5, 6 and any other code fall here, where situacao filters pd only. For the
                // log types this pd condition still goes into lWhere, while the dates below go
                // into xWhereLog instead.
                default:
                    {
                        if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                        {
                            lWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                            xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " : Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                        }

                        break;
                    }
            }

            // Dates are joined as quoted text after EscapaSql doubles any single quotes, and the
            // database parses that text. Log types 5 and 6 compare pl.sys_dInsert in the log
            // fragment; every other type compares pd.sys_dInsert in the main fragment. The start
            // bound is inclusive (>=).
            if (!ZenlenexXml.RetTag(xXMLFiltro, "datainicio").Equals(string.Empty))
            {
                if (xTpRelatorio == 5 || xTpRelatorio == 6) // histórico - LOG
                {
                    xWhereLog += " AND pl.sys_dInsert >= '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "datainicio")) + "' ";
                }
                else
                {
                    lWhere += " AND pd.sys_dInsert >= '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "datainicio")) + "' ";

                }
                // The summary gets the HTML-encoded value because the renderers place the summary
                // into the page without encoding it again.
                xFiltroFormatado += " e Data Inicial de busca Maior ou Igual " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "datainicio"));
            }

            // The end bound follows the same split between log and order fragments as the start
            // date and is also inclusive (<=).
            if (!ZenlenexXml.RetTag(xXMLFiltro, "datafinal").Equals(string.Empty))
            {
                if (xTpRelatorio == 5 || xTpRelatorio == 6) // histórico - LOG
                {
                    xWhereLog += " AND pl.sys_dInsert <= '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "datafinal")) + "' ";
                }
                else
                {

                    lWhere += " AND pd.sys_dInsert <= '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "datafinal")) + "' ";
                }
                xFiltroFormatado += " e Data Final de busca Menor ou Igual " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "datafinal"));
            }

            // Matches any seller code that contains the text, through LIKE with % on both sides.
            // For example, vendedor 12 also matches 112 and 120. Like every filter from here on,
            // it goes to lWhere even for log types 5 and 6.
            if (!ZenlenexXml.RetTag(xXMLFiltro, "vendedor").Equals(string.Empty))
            {
                lWhere += " AND pdi.ped_codVendedor LIKE '%" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "vendedor")) + "%' ";
                xFiltroFormatado += " e Vendedor Igual a " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "vendedor"));
            }

            if (!ZenlenexXml.RetTag(xXMLFiltro, "comanda").Equals(string.Empty))
            {
                // comanda is an exact match against the quoted text, after single quotes are
                // doubled.
                lWhere += " AND pd.ped_nrocomanda = '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "comanda")) + "' ";
                xFiltroFormatado += " e Comanda Igual a " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "comanda"));
            }

            if (!ZenlenexXml.RetTag(xXMLFiltro, "pedido").Equals(string.Empty))
            {
                // pedido is also compared as quoted text, so the database converts it when the
                // column is numeric.
                lWhere += " AND pd.ped_idPedido = '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "pedido")) + "' ";
                xFiltroFormatado += " e Pedido Igual a " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "pedido"));
            }

            if (!ZenlenexXml.RetTag(xXMLFiltro, "cliente").Equals(string.Empty))
            {
                // The client text is matched against the name with LIKE, or against the document
                // by equality. The opening parenthesis here and the closing one in the next
                // fragment keep the OR inside a single condition. Without them, OR would bind
                // against the whole AND chain and let any order matching the document through.
                lWhere += " AND (pd.ped_xNomeCliente LIKE '%" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "cliente")) + "%' ";
                lWhere += " OR pd.ped_docCliente = '" + EscapaSql(ZenlenexXml.RetTag(xXMLFiltro, "cliente")) + "') ";
                xFiltroFormatado += " e Cliente Igual a " + CodificaHtml(ZenlenexXml.RetTag(xXMLFiltro, "cliente"));
            }

            // Only the order fragment is returned directly; the log fragment and the summary leave
            // through the out parameters.
            return lWhere;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding quoted SQL literal;
        /// for example, it's becomes it''s. A null value becomes the empty string, which then
        /// compares against ''.
        /// </summary>
        private static string EscapaSql(string xValor)
        {
            return xValor == null ? string.Empty : xValor.Replace("'", "''");
        }

        /// <summary>
        /// Turns any cell value into text and HTML-encodes it; for example, A&amp;B becomes
        /// A&amp;amp;B. Convert.ToString gives an empty string for null and for DBNull, so missing
        /// cells print nothing.
        /// </summary>
        private static string CodificaHtml(object xValor)
        {
            return WebUtility.HtmlEncode(Convert.ToString(xValor));
        }

        /// <summary>
        /// Runs the report query and wraps the chosen renderer's markup in a full page with the
        /// stylesheet and a print button. It returns an empty string when the data layer reports
        /// RetNumero 1. The renderers for types 3 and 4 may also set RetNumero 1 and return empty
        /// after a failed summary query; the page shell is still returned in that case.
        /// </summary>
        public string RetRelatorioHTML(string xFiltroFormatado, string xDominio, string xSistema, int xTpRelatorio, string xWhere, string xWhereLog)
        {
            string lhtml = string.Empty;

            // Reset here as well, so this method gives a clean status when called without
            // Registro_GerarRelatorio.
            RetNumero = 0;
            RetTexto = string.Empty;

            // A new data object is made for each call and pointed at the local connection string
            // from the terminal configuration. It is passed on to the waiter-fee and cover
            // renderers, so their summary queries use the same connection.
            PedidoDados.Funcoes cls = new PedidoDados.Funcoes();
            cls.StringConexao = CfgTerminal.StringConexaoLocal;
            // The log fragment is only non-empty for types 5 and 6; every other type passes an
            // empty string here.
            DataTable lret = cls.Registro_RelatorioDados(xTpRelatorio, xWhere, xWhereLog);
            RetTexto = cls.RetTexto;
            RetNumero = cls.RetNumero;
            // The data layer's status was copied just above, so the caller reads the data layer's
            // message. A non-null table is not checked before the renderers use it.
            if (RetNumero == 1)
                return string.Empty;

            // The bdTela body gives the dark backdrop. Each renderer then adds one or more white
            // divImpressao sheets on top of it.
            lhtml += "<html><head><style>" + RetCssHead() + "</style></head><body class=\"bdTela\">";

            // Codes with no case here, such as -1, 31 or 41, still produce a page with the style
            // and the print button but an empty body, because no renderer runs.
            switch (xTpRelatorio)
            {
                case 0:
                    {
                        // Vendedores 
                        lhtml += RetRelatorioVendedor(lret, xFiltroFormatado, xDominio, xSistema);
                        break;
                    }
                case 1:
                    {
                        // Vendas 
                        lhtml += RetRelatorioVendas(lret, xFiltroFormatado, xDominio, xSistema);
                        break;
                    }
                case 2:
                    {
                        // Itens Mais Vendidos 
                        lhtml += RetRelatorioItens(lret, xFiltroFormatado, xDominio, xSistema);
                        break;
                    }
                // Types 3 and 4 also receive the data object and the main WHERE, so they can run
                // their summary query after the detail table.
                case 3:
                    {
                        // Taxa de Garçom
                        lhtml += RetRelatorioGarcon(cls, lret, xFiltroFormatado, xDominio, xSistema, xWhere);
                        break;
                    }
                case 4:
                    {
                        // Couvert Artístico 
                        lhtml += RetRelatorioCouvert(cls, lret, xFiltroFormatado, xDominio, xSistema, xWhere);
                        break;
                    }
                // Both log types share one renderer: true for 5 gives the title COMPLETO and false
                // for 6 gives IMPORTANTE. Which rows appear is decided by the data query, which
                // receives the type code.
                case 5: // histórico - LOG COMPLETO
                case 6: // histórico - LOG IMPORTANTES
                    {
                        // Histórico de Atividades 
                        lhtml += RetRelatorioLog(lret, xFiltroFormatado, xDominio, xSistema, xTpRelatorio == 5);
                        break;
                    }
            }

            // The button calls window.print(). The print media rules in RetCssHead hide it, so it
            // does not appear on paper.
            lhtml += "<input class=\"btnImprimir\" onclick=\"window.print();\" type=\"button\" value=\"Imprimir\" />";
            lhtml += "</body></html>";

            return lhtml;
        }
        /// <summary>
        /// Builds the page stylesheet as text. Repeated declarations are kept in local strings and
        /// appended wherever a class needs them, so changing one string changes every class that
        /// uses it. The class names here must match the ones the renderers write into their markup,
        /// such as trLinha, trLinhaAlternada, trLinhaTotal and tdCabecalhoStatus.
        /// </summary>
        public string RetCssHead()
        {
            StringBuilder lcss = new StringBuilder();

            // Fontes

            string lNomeFonte = "font-family: \"Century Gothic\", CenturyGothic, AppleGothic, sans-serif;";

            // Cores de Fonte

            string lCorFonte1 = "color: #222222;";
            // The light text colour goes on the grey heading cells; the dark one goes on white or
            // light backgrounds.
            string lCorFonte2 = "color: #F0F0F0;";

            // Cores de Fundo 

            string lCorFundo4 = "   background: #868686;";
            // Background shades run from lCorFundo1, the lightest, to lCorFundo4, the darkest. The
            // document heading uses the darkest, the status and section headings use lCorFundo3,
            // and column headings use lCorFundo1.
            string lCorFundo3 = "   background: #a2a2a2;";
            string lCorFundo2 = "   background: #bdbdbd;";
            string lCorFundo1 = "   background: #d0d0d0;";

            // Condições de linhas de A4

            string lwidthA4 = "width: 20cm;";
            // A 20cm width fits inside the 21cm width of A4 paper, and the 28cm minimum height
            // fills most of the 29.7cm page height.
            string lheightA4 = "min-height: 28cm;";

            // Tamanhos de Fontes

            string lfont32px = "font-size: 32px;";
            // This fragment also centres and bolds text, so every class that appends it inherits
            // centred, bold headings.
            string lfont18px = "font-size: 18px;text-align:center;font-weight:bold;font-weight:bold;";
            string lfont13px = "font-size: 13px;text-align:center;";
            string lfont16px = "font-size: 16px;";
            string lfont12px = "font-size: 12px;";
            string lfont10px = "font-size: 12px;";

            // The dark grey backdrop frames the white sheets on screen. The print rules make it
            // transparent.
            lcss.AppendLine(".bdTela {");
            lcss.AppendLine("   margin: 0;");
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("   background: #555555;");
            lcss.AppendLine("}");

            // A white sheet with 30px padding and a shadow. It is shifted left by 50% minus 10cm
            // minus 60px, so a sheet about 20cm wide sits near the middle of the window. top: 20px
            // leaves a gap above it on screen.
            lcss.AppendLine(".divImpressao {");
            lcss.AppendLine("   padding: 30px;");
            lcss.AppendLine("   border: 1px solid #000000;");
            lcss.AppendLine("   background: #ffffff;");
            lcss.AppendLine("   display: inline-block;");
            lcss.AppendLine("   position: relative;");
            lcss.AppendLine("   left: calc(50% - 10cm - 60px);");
            lcss.AppendLine("   top: 20px;");
            lcss.AppendLine("   box-shadow: 5px 5px 10px rgba(0, 0, 0, 0.3);");
            lcss.AppendLine(lheightA4);
            lcss.AppendLine("}");
            lcss.AppendLine(".divControles {");
            lcss.AppendLine("   display: none; ");
            lcss.AppendLine("}");
            // Written between the detail and summary sheets of the waiter-fee and cover reports,
            // so the summary starts on a new printed page.
            lcss.AppendLine(".divQuebraPagina {");
            lcss.AppendLine("   page-break-after: always;");
            lcss.AppendLine("}");
            // A 100px square with a 100% border radius becomes a round button. Fixed positioning
            // keeps it in the bottom-right corner while the report scrolls.
            lcss.AppendLine(".btnImprimir {");
            lcss.AppendLine("    background: #004c89;");
            lcss.AppendLine("    border: none;");
            lcss.AppendLine("    width: 100px;");
            lcss.AppendLine("    height: 100px;");
            lcss.AppendLine("    border-radius: 100%;");
            lcss.AppendLine("    position: fixed;");
            lcss.AppendLine("    bottom: 10px;");
            lcss.AppendLine("    right: 10px;");
            lcss.AppendLine("    color: #F0F0F0;");
            lcss.AppendLine("    cursor: pointer;");
            lcss.AppendLine("    font-size: 19px;");
            lcss.AppendLine("    font-weight: bold;");
            lcss.AppendLine("    background-repeat: no-repeat;");
            lcss.AppendLine("    background-position: center 20px;");
            lcss.AppendLine("}");
            lcss.AppendLine(".btnImprimir:hover {");
            lcss.AppendLine("   background-color: #084372;");
            lcss.AppendLine("}");
            lcss.AppendLine(".btnImprimir:focus {");
            lcss.AppendLine("   outline-style: none;");
            lcss.AppendLine("}");
            // Collapsed borders with no spacing let the banded row backgrounds meet without gaps.
            lcss.AppendLine(".tbTableGlobal {");
            lcss.AppendLine("   border-spacing: 0;");
            lcss.AppendLine("   border-collapse: collapse;");
            lcss.AppendLine("   margin-bottom: 20px;");
            lcss.AppendLine("   background: #ffffff;");
            lcss.AppendLine("}");
            lcss.AppendLine(".tbTableControl {");
            lcss.AppendLine(lwidthA4);
            lcss.AppendLine("}");
            // The data tables share the A4 content width of the title table, so the columns line
            // up under the title block.
            lcss.AppendLine(".tbTableControlDados {");
            lcss.AppendLine(lwidthA4);
            lcss.AppendLine("   border: none;");
            lcss.AppendLine("   border-collapse: collapse;");
            lcss.AppendLine("}");
            lcss.AppendLine(".trTitulo {");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lfont32px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");
            // The heading line that shows the document and the system name: light text on the
            // darkest background.
            lcss.AppendLine(".tdTituloCNPJ {");
            lcss.AppendLine(lfont18px);
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("   height: 35px;");
            lcss.AppendLine(lCorFundo4);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("}");
            lcss.AppendLine(".tdSubTitulo {");
            lcss.AppendLine(lfont13px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");
            // The 100px height gives the no-results message a visible block on an otherwise empty
            // sheet.
            lcss.AppendLine(".trSemResultado {");
            lcss.AppendLine(lfont16px);
            lcss.AppendLine("   height: 100px;");
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");
            lcss.AppendLine(".trCabecalho {");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo1);
            lcss.AppendLine(lfont12px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");

            // Colunas de Vendedor
            lcss.AppendLine(".trCabecalhoVendedor {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 25px;");
            lcss.AppendLine(lCorFundo1);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");
            // Status group heading used by the seller and sales reports. It is one shade darker
            // than the seller heading below it.
            lcss.AppendLine(".tdCabecalhoStatus {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo3);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");
            // Seller heading inside a status group in the sales report.
            lcss.AppendLine(".tdCabecalhoVendedor {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo2);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");

            // Itens Vendidos
            lcss.AppendLine(".tdCabecalhoItens {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo3);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");

            // Taxa de Garçon
            lcss.AppendLine(".tdCabecalhoGarcon {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo3);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");

            // Couvert Artístico
            lcss.AppendLine(".tdCabecalhoCouvert {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lCorFundo3);
            lcss.AppendLine(lfont18px);
            lcss.AppendLine("   font-weight: bold;");
            lcss.AppendLine(lCorFonte2);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("}");

            // Renderers alternate this class and trLinhaAlternada by row-index parity, giving
            // white and light-grey bands.
            lcss.AppendLine(".trLinha {");
            lcss.AppendLine(lfont10px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("background-color: #ffffff");
            lcss.AppendLine("}");
            lcss.AppendLine(".trLinhaAlternada {");
            lcss.AppendLine(lfont10px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("background-color: #eaeaea");
            lcss.AppendLine("}");
            // Used for subtotal rows marked ∑, and for an odd-indexed last row in the summary
            // tables.
            lcss.AppendLine(".trLinhaTotal {");
            lcss.AppendLine("   height: 30px;");
            lcss.AppendLine(lfont12px);
            lcss.AppendLine(lCorFonte1);
            lcss.AppendLine(lNomeFonte);
            lcss.AppendLine("background-color: #c5c5c5");
            lcss.AppendLine("}");
            // Right alignment for the number columns; it is combined with the padding classes on
            // the last column.
            lcss.AppendLine(".tdNumerico {");
            lcss.AppendLine("   text-align: right;");
            lcss.AppendLine("}");
            lcss.AppendLine(".tdCentro {");
            lcss.AppendLine("   text-align: center;");
            lcss.AppendLine("}");
            lcss.AppendLine(".trEspacamento {");
            lcss.AppendLine("   height: 10px;");
            lcss.AppendLine("}");
            // Left and right padding classes for the first and last cells, so text does not touch
            // the table edge.
            lcss.AppendLine(".tdEspacamentoColL {");
            lcss.AppendLine("   padding-left: 5px;");
            lcss.AppendLine("}");
            lcss.AppendLine(".tdEspacamentoColR {");
            lcss.AppendLine("   padding-right: 5px;");
            lcss.AppendLine("}");
            // Sets the printed page size to A4, matching the 20cm width used for the tables.
            lcss.AppendLine("@page {");
            lcss.AppendLine("    size: A4;");
            lcss.AppendLine("}");
            // On paper, the grey backdrop becomes transparent, the sheet loses its offset, border
            // and shadow, and the print button disappears. -webkit-print-color-adjust: exact asks
            // WebKit-based browsers to keep the band and heading backgrounds when printing.
            lcss.AppendLine("@media print {");
            lcss.AppendLine("    body {");
            lcss.AppendLine("        background: transparent;");
            lcss.AppendLine("        -webkit-print-color-adjust: exact;");
            lcss.AppendLine("    }");
            lcss.AppendLine("    .tbTableGlobal {");
            lcss.AppendLine("        margin: 0;");
            lcss.AppendLine("        border: initial;");
            lcss.AppendLine("        border-radius: initial;");
            lcss.AppendLine("        width: initial;");
            lcss.AppendLine("        min-height: initial;");
            lcss.AppendLine("        box-shadow: initial;");
            lcss.AppendLine("        background: initial;");
            // Every outer report table ends its printed page.
            lcss.AppendLine("        page-break-after: always;");
            lcss.AppendLine("    }");
            lcss.AppendLine("    .divImpressao {");
            lcss.AppendLine("        padding: 0px;");
            lcss.AppendLine("        display: block;");
            lcss.AppendLine("        border: none;");
            lcss.AppendLine("        background: transparent;");
            lcss.AppendLine("        display: initial;");
            lcss.AppendLine("        position: initial;");
            lcss.AppendLine("        left: auto;");
            lcss.AppendLine("        top: auto;");
            lcss.AppendLine("        box-shadow: none;");
            lcss.AppendLine("    }");
            lcss.AppendLine("    .divControles {");
            lcss.AppendLine("        display: none;");
            lcss.AppendLine("    }");
            lcss.AppendLine("    .btnImprimir {");
            lcss.AppendLine("        display: none;");
            lcss.AppendLine("    }");
            lcss.AppendLine("}");

            return lcss.ToString();
        }

        /// <summary>
        /// Seller summary for type 0: one row per data row, with seller code, order count, item
        /// quantity and sales total. Rows are grouped under a heading each time ped_indStatus
        /// changes, so they are expected in status order; if statuses alternate, the same heading
        /// is written again for each run. An empty table returns early with the document line and a
        /// no-results message.
        /// </summary>
        public string RetRelatorioVendedor(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            StringBuilder lhtml = new StringBuilder();

            // Vendedor
            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Resumo de Vendedores</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            // Substring(2) removes the leading ' e' of the first summary piece; for example, ' e
            // Vendedor Igual a 12 e Comanda Igual a 7' shows as ' Vendedor Igual a 12 e Comanda
            // Igual a 7'. An empty summary shows Sem Filtro instead. Every renderer uses this same
            // expression.
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            if (xret.Rows.Count == 0)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                // The label reads Domínio when Funcoes.ValidaDocumento rejects xDominio and CNPJ
                // when it accepts it. The value is passed through Funcoes.FormataDocumento and
                // upper-cased, together with the system name.
                lhtml.AppendLine("     <td  class=\"tdTituloCNPJ\" colspan=\"4\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("   </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /><br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("     </table> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </div> ");
                lhtml.AppendLine("<br /> <br /> <br /> <br />");
                return lhtml.ToString();
            }
            lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td  class=\"tdTituloCNPJ\" colspan=\"4\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
            lhtml.AppendLine("   </td>");
            lhtml.AppendLine("   </tr> ");
            for (int i = 0; i < xret.Rows.Count; i++)
            {
                // A group heading is written for the first row and whenever a row's status differs
                // from the previous row's. Example: statuses 0, 0, 1 give a Pedidos Em Aberto
                // heading before row 0, then a spacer and a Pedidos Finalizados heading before row
                // 2.
                if (i == 0 || Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(i - 1) <= 0 ? 0 : i - 1]["ped_indStatus"]))
                {
                    if (i > 0)
                    {
                        lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    }
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdCabecalhoStatus\" colspan=\"5\"> ");
                    // A status code outside 0 to 4 leaves the heading cell empty, but the column
                    // headings still follow.
                    switch (Converte.CInt(xret.Rows[i]["ped_indStatus"]))
                    {
                        case 0: { lhtml.AppendLine("Pedidos Em Aberto"); break; }
                        case 1: { lhtml.AppendLine("Pedidos Finalizados"); break; }
                        case 2: { lhtml.AppendLine("Pedidos Fechados"); break; }
                        case 3: { lhtml.AppendLine("Pedidos Cancelados"); break; }
                        case 4: { lhtml.AppendLine("Pedidos Enviados"); break; }
                    }
                    lhtml.AppendLine("     </td> ");
                    lhtml.AppendLine("   </tr> ");

                    lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">Pedidos</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">Itens</td> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Vendas</td> ");
                    lhtml.AppendLine("   </tr> ");
                }
                // Banding follows the row index across the whole table, not within each group, so
                // a group can start on either shade.
                if (i % 2 == 0)
                {
                    lhtml.AppendLine("   <tr class=\"trLinha\" > ");
                }
                else
                {
                    lhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");
                }
                // The seller code is encoded; the order count is printed as the cell's own text.
                // Quantities and totals pass through Converte.CDecimal with 2 as the second
                // argument before printing.
                lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">" + xret.Rows[i]["ped_qPedido"]?.ToString() + "</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_qItemPedido"], 2).ToString() + "</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                lhtml.AppendLine("   </tr> ");

            }
            // The closing tags follow the nesting opened by the heading block and the data table;
            // the trailing breaks add space below the sheet on screen.
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </div> ");
            lhtml.AppendLine("<br /> <br /> <br /> <br />");
            return lhtml.ToString();
        }

        /// <summary>
        /// Detailed sales for type 1: one row per order, with order, comanda, client count,
        /// document, name and total. A status heading is written when ped_indStatus changes, and a
        /// seller heading when ped_codVendedor or the status changes. A TOTAL row is written once
        /// QTD rows have been drawn since the last total. Each row must carry QTD, read with
        /// int.Parse, and TotalGERAL, shown as the block total. A QTD that is not an integer
        /// throws, which Registro_GerarRelatorio turns into RetNumero 1.
        /// </summary>
        public string RetRelatorioVendas(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            StringBuilder lhtml = new StringBuilder();

            // Vendas

            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Detalhado de Vendas</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   </tr> ");
            // Only a null table takes the no-results branch. An empty but non-null table goes on
            // and draws the document line with no rows beneath it.
            if (xret == null)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"6\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /><br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </div> ");
                lhtml.AppendLine("<br /> <br /> <br /> <br />");
                return lhtml.ToString();
            }

            lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"6\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
            lhtml.AppendLine("     </td>");
            lhtml.AppendLine("   </tr> ");

            // Loop state. vidvendedor holds the last QTD text seen, lowered by one when under 10.
            // vvalorvendedor counts rows from the start of the table, and quantitemsitem counts
            // rows since the last TOTAL row. vtotalvendedor keeps the latest TotalGERAL, and
            // bytotalspedidos marks that a TOTAL row is due.
            string vidvendedor = "";
            string vtotalvendedor = "";
            int vvalorvendedor = 0;
            int vindvendedor = 1111;
            int quantitemsitem = 0;
            bool bytotalspedidos = false;


            for (int i = 0; i < xret.Rows.Count; i++)
            {
                // This branch runs when QTD differs from the stored text. Counts under 10 are
                // stored minus one, so for them the comparison differs again on the next row and
                // the branch runs on every row. Counts of 10 or more enter it only when QTD
                // changes. Either way, vtotalvendedor ends up holding the current row's
                // TotalGERAL.
                if (xret.Rows[i]["QTD"].ToString() != vidvendedor)
                {
                    vidvendedor = xret.Rows[i]["QTD"].ToString();

                    vvalorvendedor++;

                    vidvendedor = xret.Rows[i]["QTD"].ToString();

                    // vvalorvendedor counts from the start of the table, so this sets the flag on
                    // the row where that running count equals the current QTD. Example: with QTD 3
                    // on the first three rows, the flag is set on the third.
                    if (vvalorvendedor == int.Parse(vidvendedor))
                    {
                        bytotalspedidos = true;
                    }

                    if (int.Parse(xret.Rows[i]["ped_indStatus"].ToString()) != vindvendedor)
                    {
                        vindvendedor = int.Parse(xret.Rows[i]["ped_indStatus"].ToString());
                    }

                    // Lowering by one is what the final TOTAL2 block reverses when it adds one
                    // back.
                    if (int.Parse(vidvendedor) < 10)
                    {
                        vidvendedor = (int.Parse(vidvendedor) - 1).ToString();
                    }

                    vtotalvendedor = xret.Rows[i]["TotalGERAL"].ToString();
                }
                else
                {
                    vtotalvendedor = xret.Rows[i]["TotalGERAL"].ToString();
                    vvalorvendedor++;
                }

                // The same status-change rule as the seller report, written once per run of equal
                // statuses.
                if (i == 0 || Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(i - 1) < 0 ? 0 : (i - 1)]["ped_indStatus"]))
                {
                    if (i > 0)
                    {
                        lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    }
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdCabecalhoStatus\" colspan=\"6\">");

                    switch (Converte.CInt(xret.Rows[i]["ped_indStatus"]))
                    {
                        case 0: { lhtml.AppendLine("Pedidos Em Aberto"); break; }
                        case 1: { lhtml.AppendLine("Pedidos Finalizados"); break; }
                        case 2: { lhtml.AppendLine("Pedidos Fechados"); break; }
                        case 3: { lhtml.AppendLine("Pedidos Cancelados"); break; }
                        case 4: { lhtml.AppendLine("Pedidos Enviados"); break; }
                    }

                    lhtml.AppendLine("     </td> ");
                    lhtml.AppendLine("   </tr> ");

                }

                // A seller heading and column headings are written for the first row, when the
                // seller code changes, or when the status changes, so the same seller under two
                // statuses gets two blocks.
                if (i == 0 || Converte.CString(xret.Rows[i]["ped_codVendedor"]) != Converte.CString(xret.Rows[(i - 1) < 0 ? 0 : (i - 1)]["ped_codVendedor"]) || Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(i - 1) < 0 ? 0 : (i - 1)]["ped_indStatus"]))
                {
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdCabecalhoVendedor\" colspan=\"6\">" + CodificaHtml(Converte.CString(xret.Rows[i]["ped_codVendedor"])) + "-1-</td> ");
                    lhtml.AppendLine("   </tr> ");

                    lhtml.AppendLine("   <tr class=\"trCabecalhoVendedor\"> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                    lhtml.AppendLine("     <td>Comanda</td> ");
                    lhtml.AppendLine("     <td>Cliente</td> ");
                    lhtml.AppendLine("     <td>Documento</td> ");
                    lhtml.AppendLine("     <td>Nome</td> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Total</td> ");
                    lhtml.AppendLine("   </tr> ");
                }

                if (i % 2 == 0)
                {
                    lhtml.AppendLine("   <tr class=\"trLinha\" > ");
                }
                else
                {
                    lhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");
                }
                lhtml.AppendLine("     <td style = \"text-align: center;\" class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_idPedido"]) + "</td> ");
                // An empty comanda, document or name produces an empty cell. A non-empty document
                // passes through Funcoes.FormataDocumento before it is encoded.
                lhtml.AppendLine("     <td style = \"text-align: center;\">" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td> " : CodificaHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> "));
                lhtml.AppendLine("     <td style = \"text-align: center;\">" + CodificaHtml(xret.Rows[i]["ped_nroClientes"]) + "</td> ");
                lhtml.AppendLine("     <td style = \"text-align: center;\">" + (Converte.CString(xret.Rows[i]["ped_docCliente"]).Equals("") ? "</td> " : CodificaHtml(Funcoes.FormataDocumento(Converte.CString(xret.Rows[i]["ped_docCliente"]))) + "</td> "));
                lhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_xNomeCliente"]).Equals("") ? "</td> " : CodificaHtml(xret.Rows[i]["ped_xNomeCliente"]) + "</td> "));
                // The total is printed with the cell's own ToString, so its format follows the
                // column type; a DBNull cell prints nothing.
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + xret.Rows[i]["ped_tPedido"]?.ToString() + "</td> ");
                lhtml.AppendLine("   </tr> ");

                // quantitemsitem counts rows drawn since the last TOTAL row, and the flag is set
                // once it reaches the row's QTD.
                quantitemsitem++;

                if (quantitemsitem == int.Parse(xret.Rows[i]["QTD"].ToString()))
                {
                    bytotalspedidos = true;
                }


                // A TOTAL row shows QTD and the latest TotalGERAL, then both the counter and the
                // flag are reset. A QTD of 1 writes a TOTAL after each such row on its own.
                // Example: a block of 3 rows with QTD 3 and TotalGERAL 150.00 gets Pedidos: 3 and
                // Total: 150.00 after its third row.
                if (quantitemsitem == int.Parse(xret.Rows[i]["QTD"].ToString()) && bytotalspedidos == true || int.Parse(xret.Rows[i]["QTD"].ToString()) == 1)
                {
                    quantitemsitem = 0;
                    lhtml.AppendLine("<tr bgcolor=#CCC>");
                    lhtml.AppendLine("<td><b>TOTAL</b></td> ");
                    lhtml.AppendLine("<td></td> ");
                    lhtml.AppendLine("<td align=right><b>Pedidos:</b></td> ");
                    lhtml.AppendLine("<td align=left>" + xret.Rows[i]["QTD"].ToString() + "</td> ");
                    lhtml.AppendLine("<td align=right><b>Total:</b></td> ");
                    lhtml.AppendLine("<td align=right>" + vtotalvendedor + "</td> ");
                    lhtml.AppendLine("   </tr> ");
                    bytotalspedidos = false;
                }
            }

            // A flag still set after the loop writes a final TOTAL2 row. Adding one to vidvendedor
            // undoes the minus-one stored for a QTD under 10, so in that case it shows the count
            // again.
            if (bytotalspedidos == true)
            {
                vidvendedor = (int.Parse(vidvendedor) + 1).ToString();

                lhtml.AppendLine("<tr bgcolor=#CCC>");
                lhtml.AppendLine("<td><b>TOTAL2</b></td> ");
                lhtml.AppendLine("<td></td> ");
                lhtml.AppendLine("<td align=right><b>Pedidos:</b></td> ");
                lhtml.AppendLine("<td align=left>" + vidvendedor + "</td> ");
                lhtml.AppendLine("<td align=right><b>Total:</b></td> ");
                lhtml.AppendLine("<td align=right>" + vtotalvendedor + "</td> ");
                bytotalspedidos = false;
            }

            // Closes the last open row and the tables opened above.
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine(" </table>");
            return lhtml.ToString();
        }

        /// <summary>
        /// Best-selling products for type 2: one row per data row in the order the query returns,
        /// with code, description, unit value, quantity with its unit, and total. An empty table
        /// does not return early. The no-results rows are written, the loop runs zero times, and
        /// the common closing tags follow.
        /// </summary>
        public string RetRelatorioItens(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            StringBuilder lhtml = new StringBuilder();

            // Intens Mais Vendidos 
            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Produtos mais Vendidos</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            if (xret.Rows.Count == 0)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"5\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /><br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");

            }
            else
            {
                // The data table and its column headings are only opened when rows exist. The
                // no-results branch leaves them out and relies on the same closing tags.
                lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"5\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdCabecalhoItens\" colspan=\"5\">Itens Vendidos</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Código</td> ");
                lhtml.AppendLine("     <td>Descrição</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">Valor</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">Quantidade</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                lhtml.AppendLine("   </tr> ");
            }
            // The loop sits outside the if/else, so it runs in both branches; with no rows it
            // draws nothing.
            for (int i = 0; i < xret.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    lhtml.AppendLine("   <tr class=\"trLinha\" > ");
                }
                else
                {
                    lhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");
                }

                lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_codProduto"]) + "</td> ");
                lhtml.AppendLine("     <td>" + CodificaHtml(xret.Rows[i]["ped_descProduto"]) + "</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vUnCom"], 2).ToString() + "</td> ");
                // Quantity and unit share one cell; for example, a quantity of 2.5 with unit KG is
                // shown with the encoded unit after the number.
                lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_qProd"], 2).ToString() + " " + CodificaHtml(xret.Rows[i]["ped_uCom"]) + "</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\" > " + Converte.CDecimal(xret.Rows[i]["ped_tProd"], 2).ToString() + "</td> ");
                lhtml.AppendLine("   </tr> ");
            }
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </div> ");
            lhtml.AppendLine("<br /> <br /> <br /> <br />");
            return lhtml.ToString();
        }

        /// <summary>
        /// Waiter-fee report for type 3, on two sheets. The first is a detail table from the main
        /// query. After a page break comes a per-seller summary from a second query of type 31 that
        /// uses the same WHERE. If the detail table is empty, no summary query runs.
        /// </summary>
        public string RetRelatorioGarcon(PedidoDados.Funcoes xf, DataTable xret, string xFiltroFormatado, string xDominio, string xSistema, string xWhere)
        {
            StringBuilder lhtml = new StringBuilder();
            // Cleared so that only the summary query below can set a failure inside this renderer.
            RetNumero = 0;
            RetTexto = string.Empty;

            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Taxas de Atendimento</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            if (xret.Rows.Count == 0)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /><br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
            }
            else
            {
                lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdCabecalhoGarcon\" colspan=\"7\">Valores do Garçon por Pedido</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                lhtml.AppendLine("     <td>Vendedor</td> ");
                lhtml.AppendLine("     <td>Comanda</td> ");
                lhtml.AppendLine("     <td>Mesa</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">% Garçon</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">Total do Pedido</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor do Garçon</td> ");
                lhtml.AppendLine("   </tr> ");
                DataTable lret_sumarizado;

                for (int i = 0; i < xret.Rows.Count; i++)
                {
                    // A row whose ped_idPedido converts to 0 is drawn as a subtotal, with the ∑
                    // mark in the order column and the trLinhaTotal style.
                    if (Converte.CInt(xret.Rows[i]["ped_idPedido"]) != 0)
                    {
                        if (i % 2 == 0)
                        {
                            lhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        }
                        else
                        {
                            lhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");
                        }
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_idPedido"]) + "</td> ");
                        lhtml.AppendLine("     <td>" + CodificaHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // A comanda of '0' or empty leaves the cell blank; a mesa that converts to
                        // 0 does the same.
                        lhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td> " : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td> " : CodificaHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        lhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td> " : CodificaHtml(xret.Rows[i]["ped_nroMesa"]) + "</td> "));
                        // The fee percentage uses format G0. The order total and fee value use the
                        // default decimal ToString after Converte.CDecimal.
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }
                    else
                    {
                        lhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">∑</td> ");
                        lhtml.AppendLine("     <td>" + CodificaHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        lhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td> " : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td> " : CodificaHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        lhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td> " : CodificaHtml(xret.Rows[i]["ped_nroMesa"]) + "</td> "));
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }
                }
                lhtml.AppendLine("     </table> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </div> ");
                lhtml.AppendLine("<br /> <br /> <br /> <br />");
                // The page-break div makes the summary sheet start on a new printed page.
                lhtml.AppendLine("<div class=\"divQuebraPagina\"></div>");

                // The summary query passes an empty log fragment and copies the data layer's
                // status. On failure this method returns an empty string, dropping the detail
                // table already built. RetRelatorioHTML then adds nothing between the style and
                // the print button, while RetNumero stays 1 for the caller.
                lret_sumarizado = xf.Registro_RelatorioDados(31, xWhere, "");
                RetTexto = xf.RetTexto;
                RetNumero = xf.RetNumero;
                if (RetNumero == 1)
                    return string.Empty;

                lhtml.AppendLine("<div class=\"divImpressao\">");
                lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
                lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <th>Taxas de Atendimento - Sumarizado </th> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                // The summary sheet always labels the document CNPJ; it has no ValidaDocumento
                // check like the one on the detail sheet.
                if (lret_sumarizado.Rows.Count == 0)
                {
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + " </td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <br /> <br /> ");
                    lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                    lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td></td> ");
                    lhtml.AppendLine("   </tr> ");

                }
                else
                {
                    lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                    lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + " </td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdCabecalhoGarcon\" colspan=\"4\">Valores do Garçon por Pedido</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">% Garçon</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">Total do Pedido</td> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor do Garçon</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td></td> ");
                    lhtml.AppendLine("   </tr> ");

                    // Summary rows hold seller, fee percentage, order total and fee value, banded
                    // by index.
                    for (int i = 0; i < lret_sumarizado.Rows.Count; i++)
                    {
                        if (i % 2 == 0)
                        {
                            lhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        }
                        else
                        {
                            // Only a last row at an odd index gets the total style. With four
                            // summary rows the fourth is shaded as a total; with three rows the
                            // third stays trLinha.
                            if (i == lret_sumarizado.Rows.Count - 1)
                            {
                                lhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                            }
                            else
                            {
                                lhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");
                            }
                        }
                        lhtml.AppendLine("     <td  class=\"tdEspacamentoColL\">" + CodificaHtml(lret_sumarizado.Rows[i]["ped_codVendedor"]) + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(lret_sumarizado.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(lret_sumarizado.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(lret_sumarizado.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }
                }

            }

            // Common closing tags, written in both the empty and non-empty paths.
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </div> ");
            lhtml.AppendLine("<br /> <br /> <br /> <br />");
            return lhtml.ToString();
        }

        /// <summary>
        /// Cover-charge report for type 4, built like the waiter-fee report. It has detail rows
        /// with client count, cover value and total, and ∑ subtotal rows where ped_idPedido
        /// converts to 0. A page break is followed by a per-seller summary from query type 41 with
        /// the same WHERE. Here both sheets always label the document CNPJ.
        /// </summary>
        public string RetRelatorioCouvert(PedidoDados.Funcoes xf, DataTable xret, string xFiltroFormatado, string xDominio, string xSistema, string xWhere)
        {
            StringBuilder lhtml = new StringBuilder();
            RetNumero = 0;
            // Cleared so that only the type 41 summary query can set a failure inside this
            // renderer.
            RetTexto = string.Empty;
            // Taxa de Couvert 

            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Resumo de Couvert Artístico</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            if (xret.Rows.Count == 0)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /> <br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
            }
            else
            {
                lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdCabecalhoCouvert\" colspan=\"7\">Valores do Couvert por Pedido</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                lhtml.AppendLine("     <td>Vendedor</td> ");
                lhtml.AppendLine("     <td>Comanda</td> ");
                lhtml.AppendLine("     <td>Mesa</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">Cliente</td> ");
                lhtml.AppendLine("     <td class=\"tdNumerico\">Couvert</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                lhtml.AppendLine("   </tr> ");
                DataTable lret_sumarizado;

                for (int i = 0; i < xret.Rows.Count; i++)
                {
                    // The same subtotal rule as the waiter-fee report: a pedido that converts to 0
                    // marks a ∑ row styled trLinhaTotal.
                    if (Converte.CInt(xret.Rows[i]["ped_idPedido"]) != 0)
                    {
                        if (i % 2 == 0)
                        {
                            lhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        }
                        else
                        {
                            lhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");
                        }
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_idPedido"]) + "</td> ");
                        lhtml.AppendLine("     <td>" + CodificaHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // A comanda of '0' or empty and a mesa of 0 give an empty cell.
                        lhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td>" : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td>" : CodificaHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        lhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td>" : CodificaHtml(xret.Rows[i]["ped_nroMesa"]) + "</td> "));
                        // The detail sheet encodes the client count as text; the summary sheet
                        // converts it with Converte.CInt.
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + CodificaHtml(xret.Rows[i]["ped_nroClientes"]) + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }
                    else
                    {
                        lhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">∑</td> ");
                        lhtml.AppendLine("     <td>" + CodificaHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        lhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td>" : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td>" : CodificaHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        lhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td>" : CodificaHtml(xret.Rows[i]["ped_nroMesa"]) + "</td> "));
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + CodificaHtml(xret.Rows[i]["ped_nroClientes"]) + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }

                }

                lhtml.AppendLine("     </table> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </div> ");
                lhtml.AppendLine("<br /> <br /> <br /> <br />");
                lhtml.AppendLine("<div class=\"divQuebraPagina\"></div>");
                // A failed summary query returns an empty string, discarding the detail sheet, and
                // leaves the data layer's status in RetNumero and RetTexto.
                lret_sumarizado = xf.Registro_RelatorioDados(41, xWhere, "");
                RetTexto = xf.RetTexto;
                RetNumero = xf.RetNumero;
                if (RetNumero == 1)
                    return string.Empty;

                lhtml.AppendLine("<div class=\"divImpressao\">");
                lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
                lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <th>Resumo de Couvert Artístico - Sumarizado</th> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                // An empty summary shows the document line and the no-results message on the
                // second sheet, below the page break.
                if (lret_sumarizado.Rows.Count == 0)
                {
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <br /> <br /> ");
                    lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                    lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td></td> ");
                    lhtml.AppendLine("   </tr> ");

                }
                else
                {
                    lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                    lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr> ");
                    lhtml.AppendLine("     <td class=\"tdCabecalhoCouvert\" colspan=\"4\">Valores do Couvert por Pedido</td> ");
                    lhtml.AppendLine("   </tr> ");
                    lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">Cliente</td> ");
                    lhtml.AppendLine("     <td class=\"tdNumerico\">Couvert</td> ");
                    lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                    lhtml.AppendLine("   </tr> ");

                    for (int i = 0; i < lret_sumarizado.Rows.Count; i++)
                    {
                        if (i % 2 == 0)
                        {
                            lhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        }
                        else
                        {
                            // As in the waiter-fee summary, only an odd-indexed last row is styled
                            // as a total.
                            if (i == lret_sumarizado.Rows.Count - 1)
                            {
                                lhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                            }
                            else
                            {
                                lhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");
                            }
                        }

                        lhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + CodificaHtml(lret_sumarizado.Rows[i]["ped_codVendedor"]) + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CInt(lret_sumarizado.Rows[i]["ped_nroClientes"]).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(lret_sumarizado.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(lret_sumarizado.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        lhtml.AppendLine("   </tr> ");
                    }
                }
                // This closing tag is written only after a non-empty detail table; the common tail
                // below closes the rest.
                lhtml.AppendLine("     </table> ");
            }
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </div> ");
            lhtml.AppendLine("<br /> <br /> <br /> <br />");
            return lhtml.ToString();
        }

        /// <summary>
        /// Activity history for types 5 and 6: user, action text and timestamp for each row, in
        /// query order. xCompleto only changes the title. Rows are not grouped, banding alternates
        /// by index, and an empty table returns early with the no-results block.
        /// </summary>
        public string RetRelatorioLog(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema, bool xCompleto)
        {
            StringBuilder lhtml = new StringBuilder();

            // Intens Log de Uso 

            lhtml.AppendLine("<div class=\"divImpressao\">");
            lhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            lhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            lhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            lhtml.AppendLine("     <th>Histórico de Alterações (" + (xCompleto ? "COMPLETO" : "IMPORTANTE") + ")</th> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + ((xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : xFiltroFormatado.Substring(2) + "</td> ")));
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td></td> ");
            lhtml.AppendLine("   </tr> ");
            if (xret.Rows.Count == 0)
            {
                lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                lhtml.AppendLine("   <tr> ");
                // The no-results heading spans six columns, while the data heading below spans
                // five; the log table itself has three columns.
                lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"6\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                lhtml.AppendLine("     </td>");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <br /><br />  ");
                lhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                lhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine("   <tr> ");
                lhtml.AppendLine("     <td></td> ");
                lhtml.AppendLine("   </tr> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </table> ");
                lhtml.AppendLine(" </div> ");
                lhtml.AppendLine("<br /> <br /> <br /> <br />");
                return lhtml.ToString();
            }
            lhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
            lhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            lhtml.AppendLine("   <tr> ");
            lhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"5\">" + (!Funcoes.ValidaDocumento(xDominio) ? "Domínio: " : "CNPJ: ") + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
            lhtml.AppendLine("     </td>");
            lhtml.AppendLine("   </tr> ");
            lhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
            lhtml.AppendLine("     <td class=\"tdEspacamentoColL \">Usuário</td> ");
            lhtml.AppendLine("     <td class=\"tdEspacamentoColL tdEspacamentoColR\">Ação Realizada</td> ");
            lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdCentro\">Data</td> ");
            lhtml.AppendLine("   </tr> ");

            for (int i = 0; i < xret.Rows.Count; i++)
            {

                if (i % 2 == 0)
                {
                    lhtml.AppendLine("   <tr class=\"trLinha\"> ");
                }
                else
                {
                    lhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");
                }

                // The user name is drawn bold in the first column, and both text columns are
                // HTML-encoded.
                lhtml.AppendLine("     <td style=\"font-weight:bold;\" class=\"tdEspacamentoColL\">" + CodificaHtml(xret.Rows[i]["ped_usuario"]) + "</td> ");
                lhtml.AppendLine("     <td class=\"tdEspacamentoColL tdEspacamentoColR\">" + CodificaHtml(xret.Rows[i]["ped_descLog"]) + "</td> ");
                // The timestamp comes from sys_dInsert through Converte.CDate and is shown with
                // the pattern dd/MM/yyyy HH:mm:ss, a 24-hour clock with seconds. The fixed 130px
                // width keeps the date column from wrapping.
                lhtml.AppendLine("     <td class=\"tdEspacamentoColR tdCentro\" style=\"width:130px;\">" + Converte.CDate(xret.Rows[i]["sys_dInsert"], false).ToString("dd/MM/yyyy HH:mm:ss") + "</td> ");
                lhtml.AppendLine("   </tr> ");

            }

            // Common closing tags and trailing breaks, matching the shape the other renderers end
            // with.
            lhtml.AppendLine("     </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </table> ");
            lhtml.AppendLine(" </div> ");
            lhtml.AppendLine("<br /> <br /> <br /> <br />");
            return lhtml.ToString();
        }
    }
}
