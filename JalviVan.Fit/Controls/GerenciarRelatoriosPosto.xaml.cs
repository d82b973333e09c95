/*
 * A WPF window that collects a date range, a date type, a product, a seller and a report kind,
 * asks Configuracoes.PostoServer.ServidorPosto for the matching records as XML, turns them into a
 * standalone HTML page with its own CSS, writes that page to Relatorio.html in
 * Funcoes.CurrentDirectory and opens it. The constructor presets the date boxes and fills the
 * product combo. The report button and the Enter key both run GerarRelatorio, which validates,
 * builds a readable filter line, calls the server, then passes the XML to Registro_GerarHTML,
 * which embeds the stylesheet from RetCssHead. Escape and the cancel button close the window, and
 * focusing a text box raises OnTecladoVirtual with that box's Tag.
 */
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para GerenciarRelatoriosPosto.xaml
    /// </summary>
    public partial class GerenciarRelatoriosPosto : Window
    {
        #region Delegates

        /// <summary>
        /// The int handed to subscribers is the focused TextBox's Tag, converted with Converte.CInt
        /// in Txt_GotFocus.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        /// <summary>
        /// May have no subscribers; Txt_GotFocus invokes it with ?. so a window without a handler
        /// simply does nothing on focus.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;

        #endregion

        /// <summary>
        /// Carrega o combo da Tela.
        /// </summary>
        private void CarregarCombos()
        {
            // GerarRelatorio treats a SelectedValue of 0 from this combo as "no product filter" in
            // the header text, and passes that same value on to the server.
            PreencheDrop.Produto(cmbProduto, true);
        }

        /// <summary>
        /// Função padrão da tela
        /// </summary>
        public GerenciarRelatoriosPosto()
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            // Runs after InitializeComponent, so the elements loaded from the XAML already exist
            // when the colours are applied to them.
            Configuracoes.Cor_PDV.InicializarCores(this);

            // The default range is always one whole calendar month: the current month from day 20
            // on, the previous month before day 20.
            int vMes, vAno;
            //Inicia com a data de hoje.
            vMes = DateTime.Today.Month;
            vAno = DateTime.Today.Year;

            //Caso o dia atual seja menor que o dia 20, seta os filtros do mês anterior.
            if (DateTime.Today.Day < 20)
            {
                // Month and year both come from the shifted date so January rolls back correctly:
                // on day 10 of January, AddMonths(-1) gives month 12 of the previous year, not
                // month 12 of the current year.
                vMes = DateTime.Today.AddMonths(-1).Month;
                vAno = DateTime.Today.AddMonths(-1).Year;
            }

            // The text is day-first, e.g. month 3 gives "01/03/" followed by the four-digit year;
            // ToString("00") pads single-digit months.
            TxtDataInicial.Text = String.Format("01/{0}/{1}", vMes.ToString("00"), vAno.ToString());
            // Placeholder {2} is the day count and comes first, so the result reads
            // day/month/year; DaysInMonth gives 30 for month 4 and 28 or 29 for month 2 depending
            // on the year.
            TxtDataFinal.Text = String.Format("{2}/{0}/{1}", vMes.ToString("00"), vAno.ToString(), DateTime.DaysInMonth(vAno, vMes));

            //Carrega drops.
            CarregarCombos();
        }

        /// <summary>
        /// Gera o Relatorio na tela.
        /// </summary>
        private void GerarRelatorio()
        {
            // Any exception in the flow, including the server error rethrown below, a missing XML
            // attribute, a failed file write or a failed launch, ends up in the single error
            // message at the end.
            try
            {
                // Stops before any server call when ValidarDataInicialFinal rejects the two date
                // boxes.
                if (!Configuracoes.ValidarDataInicialFinal(TxtDataInicial, TxtDataFinal, true, "Validação de Data", ""))
                    return;

                // Readable filter summary printed in the report header; both dates are reparsed
                // with Converte.CDate and shown as dd/MM/yyyy whatever way they were typed.
                string xFiltro = "Data Inicial de busca Entre " + Converte.CDate(TxtDataInicial.Text).ToString("dd/MM/yyyy") + " e " + Converte.CDate(TxtDataFinal.Text).ToString("dd/MM/yyyy");

                // The combo index is turned into a flag with Converte.CBool; the same conversion
                // is passed to the server below, so the header wording and the query use the same
                // flag.
                if (Converte.CBool(cmbTpData.SelectedIndex))
                    xFiltro += " E Tipo da Data Igual a Data de Emissão de Cupom";
                else
                    xFiltro += " E Tipo da Data Igual a Data de Abastecimento";

                // Only a non-zero product id adds text; the combo's display text, not the id, goes
                // into the header.
                if (Converte.CInt(cmbProduto.SelectedValue) != 0)
                    xFiltro += " E Produto Igual a " + cmbProduto.Text;

                // A blank seller box adds nothing to the header text, but the server call below
                // still receives Converte.CString of the box either way.
                if (!String.IsNullOrWhiteSpace(TxtVendedor.Text))
                    xFiltro += " E Vendedor Igual a " + TxtVendedor.Text;

                int xStatus;
                string xMens;

                // The result is used as an XElement whose "abast" children are the report rows;
                // cmbRelatorio.SelectedIndex picks the report kind here and also the title in
                // Registro_GerarHTML.
                var xRetAbast =

                Configuracoes.PostoServer.ServidorPosto.GerarRelatorios(cmbRelatorio.SelectedIndex, Converte.CBool(cmbTpData.SelectedIndex),
                                                                        Converte.CDate(TxtDataInicial.Text), Converte.CDate(TxtDataFinal.Text),
                                                                        Converte.CInt(cmbProduto.SelectedValue), Converte.CString(TxtVendedor.Text),
                                                                        out xStatus, out xMens);

                // Status 1 is treated as failure and its message is rethrown so the catch shows
                // it; any other status continues to rendering.
                if (xStatus == 1)
                    throw new Exception(xMens);


                // The filter text is passed raw; Registro_GerarHTML HTML-encodes it.
                string xTextHTML = Registro_GerarHTML(xRetAbast, xFiltro);

                // Fixed file name, so each run replaces the previous report.
                string xLocArquivo = Funcoes.CurrentDirectory + "\\Relatorio.html";

                // The using block closes and flushes the file before Process.Start, so the page is
                // opened only once its content is fully written.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(xLocArquivo))
                {
                    file.WriteLine(xTextHTML);
                }

                // Hands the file path to Process.Start to be opened; this window stays open and
                // gets no result back.
                System.Diagnostics.Process.Start(xLocArquivo);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Gerar Relatório", ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Builds the page from top to bottom: title, filter line, CNPJ line, then one block per
        /// run of consecutive rows with the same mov_indStatus, each with a caption and column
        /// header row, and finally a totals row. Grouping only compares each row with the previous
        /// one, so if statuses are not grouped in the XML the same status caption appears more than
        /// once.
        /// </summary>
        private string Registro_GerarHTML(System.Xml.Linq.XElement xRetAbast, string xFiltroFormatado)
        {
            StringBuilder xStr = new StringBuilder();

            //Início do HTML.
            xStr.AppendLine("<html><head><style>" + RetCssHead() + "</style></head><body class=\"bdTela\">");
            xStr.AppendLine("<div class=\"divImpressao\">");
            // Three tables are opened here and at 126 and 145 without closing cells in between;
            // all three are closed together after the totals row.
            xStr.AppendLine(" <table class=\"tbTableGlobal\"> ");

            xStr.AppendLine(" <table class=\"tbTableControl\"> ");
            xStr.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            // Index 0 gives the detailed-by-sale title; any other index gives the second title.
            if (Converte.CInt(cmbRelatorio.SelectedIndex) == 0)
                xStr.AppendLine("     <th>Relatório de Abastecida Detalhada por Venda</th> ");
            else
                xStr.AppendLine("     <th>Relatório de Abastecidas Importadas em Data Diferente</th> ");

            xStr.AppendLine("   </tr> ");
            xStr.AppendLine("   <tr class=\"trEspacamento\"> ");
            xStr.AppendLine("     <td></td> ");
            xStr.AppendLine("   </tr> ");
            xStr.AppendLine("   <tr> ");
            // An empty filter prints "Sem Filtro"; GerarRelatorio always passes a non-empty text,
            // so its encoded form is shown, and characters such as < or & typed in the seller box
            // appear as text rather than markup.
            xStr.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(String.Empty) ? "Sem Filtro</td> " : WebUtility.HtmlEncode(xFiltroFormatado) + "</td> "));
            xStr.AppendLine("   </tr> ");
            xStr.AppendLine("   <tr> ");
            xStr.AppendLine("     <td></td> ");
            xStr.AppendLine("   </tr> ");


            xStr.AppendLine(" <table class=\"tbTableControlDados\"> ");
            xStr.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            xStr.AppendLine("   <tr> ");
            // The document from Configuracoes.Dominio is formatted by Funcoes.FormataDocumento,
            // uppercased and HTML-encoded.
            xStr.AppendLine("     <td  class=\"tdTituloCNPJ\" colspan=\"11\">CNPJ: " + WebUtility.HtmlEncode(Funcoes.FormataDocumento(Configuracoes.Dominio).ToUpper()));
            xStr.AppendLine("   </td>");
            xStr.AppendLine("   </tr> ");

            // -1 means no group has started yet, so the first row always opens a group and no
            // spacer row is written before it.
            int xStatusTrans = -1;
            // Counts rows across all groups without resetting, so row striping carries on from one
            // status block to the next.
            int xCountLinha = 0;

            // Despite its name this total adds up pos_qLitros (litres); the next one adds up
            // pos_vTot (value).
            decimal xTotValorMovimento = 0;
            decimal xTotValorMovimentoAcumulado = 0;

            foreach (var registro in xRetAbast.Elements("abast"))
            {
                // Attribute(...).Value throws when the attribute is absent; that exception reaches
                // the catch in GerarRelatorio and no file is written.
                if (xStatusTrans != Converte.CInt(registro.Attribute("mov_indStatus").Value))
                {
                    if (xStatusTrans > -1)
                        xStr.AppendLine("   <tr class=\"trEspacamento\"></tr>");

                    xStatusTrans = Converte.CInt(registro.Attribute("mov_indStatus").Value);
                    xStr.AppendLine("   <tr> ");
                    xStr.AppendLine("     <td class=\"tdCabecalhoStatus\" colspan=\"11\"> ");

                    // Only statuses 0, 2 and 3 get a caption; any other value still starts a new
                    // group and header row, with an empty caption cell.
                    switch (Converte.CInt(registro.Attribute("mov_indStatus").Value))
                    {
                        case 0:
                            xStr.AppendLine("Cupons Em Aberto");
                            break;
                        case 2:
                            xStr.AppendLine("Cupons Finalizados");
                            break;
                        case 3:
                            xStr.AppendLine("Cupons Cancelados");
                            break;
                    }

                    xStr.AppendLine("     </td> ");
                    xStr.AppendLine("   </tr> ");
                    xStr.AppendLine("   <tr class=\"trCabecalho\">");
                    xStr.AppendLine("     <td class=\"tdEspacamentoColL tdTexto\">Vendedor</td> ");
                    xStr.AppendLine("     <td class=\"tdTexto\">Cupom</td> ");
                    xStr.AppendLine("     <td class=\"tdTexto\">Emissão</td> ");
                    xStr.AppendLine("     <td class=\"tdTexto\">Abastecida</td> ");
                    xStr.AppendLine("     <td class=\"tdTexto\">Bico</td> ");
                    xStr.AppendLine("     <td class=\"tdTexto\">Produto</td> ");
                    xStr.AppendLine("     <td class=\"tdNumerico\">Litros</td> ");
                    xStr.AppendLine("     <td class=\"tdNumerico\">Enc. Inicial</td> ");
                    xStr.AppendLine("     <td class=\"tdNumerico\">Enc. Final</td> ");
                    xStr.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                    xStr.AppendLine("   </tr> ");

                }

                // Even counts get trLinha (white) and odd counts trLinhaAlternada (grey): the
                // first row is white, the second grey, the third white.
                if (xCountLinha % 2 == 0)
                    xStr.AppendLine("   <tr class=\"trLinha\" > ");
                else
                    xStr.AppendLine("   <tr class=\"trLinhaAlternada\" > ");

                xCountLinha++;

                // Litres and value are read once and reused both for their cells and for the
                // running totals, so the totals row always matches the printed rows.
                decimal xQLitros = Converte.CDecimalAtributo(registro.Attribute("pos_qLitros"), 3);
                decimal xVTot = Converte.CDecimalAtributo(registro.Attribute("pos_vTot"), 2);

                //Totalizadores.
                xTotValorMovimento += xQLitros;
                xTotValorMovimentoAcumulado += xVTot;

                // Every value taken from the XML is HTML-encoded before it goes into the page; the
                // dates and numbers below are formatted by the code instead.
                xStr.AppendLine("     <td class=\"tdEspacamentoColL tdTexto\">" + WebUtility.HtmlEncode(Converte.CString(registro.Attribute("cad_login").Value)) + "</td> ");
                xStr.AppendLine("     <td class=\"tdTexto\">" + WebUtility.HtmlEncode(Converte.CString(registro.Attribute("mov_tpMov").Value)) + ": " + WebUtility.HtmlEncode(Converte.CString(registro.Attribute("mov_nnf").Value)) + "</td> ");
                // CDataAtributo can yield null, and ?. then yields null too, which concatenates as
                // nothing, so a missing or empty date leaves the cell blank instead of throwing.
                xStr.AppendLine("     <td class=\"tdTexto\">" + Converte.CDataAtributo(registro.Attribute("mov_dhEmi"))?.ToString("dd/MM/yyyy HH:mm:ss") + "</td> ");
                xStr.AppendLine("     <td class=\"tdTexto\">" + Converte.CDataAtributo(registro.Attribute("pos_dAbast"))?.ToString("dd/MM/yyyy HH:mm:ss") + "</td> ");
                // Shown as description followed by the nozzle number in parentheses; these two
                // read .Value directly without Converte.CString.
                xStr.AppendLine("     <td class=\"tdTexto\">" + WebUtility.HtmlEncode(registro.Attribute("pos_descBico").Value) + "(" + WebUtility.HtmlEncode(registro.Attribute("pos_nBico").Value) + ")</td> ");
                xStr.AppendLine("     <td class=\"tdTexto\">" + WebUtility.HtmlEncode(Converte.CString(registro.Attribute("prod_cProd").Value)) + " - " + WebUtility.HtmlEncode(Converte.CString(registro.Attribute("prod_xProd").Value)) + "</td> ");
                xStr.AppendLine("     <td class=\"tdNumerico\">" + xQLitros.ToString("F3") + "</td> ");
                // Both readings are converted with 3 as the second argument but printed with F0,
                // so no decimal places appear in these two cells.
                xStr.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimalAtributo(registro.Attribute("pos_nEncerranteInicial"), 3).ToString("F0") + "</td> ");
                xStr.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimalAtributo(registro.Attribute("pos_nEncerranteFinal"), 3).ToString("F0") + "</td> ");
                xStr.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + xVTot.ToString("F2") + "</td> ");
                xStr.AppendLine("   </tr> ");
            }

            // Totals row spans 6 empty columns, then litres under Litros, 2 empty columns under
            // the two Enc. columns, then value under Valor Total: 6+1+2+1 = 10 columns, matching
            // the header row.
            xStr.AppendLine("   <tr class=\"trCabecalho\">");
            xStr.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\" colspan=\"6\"></td>");
            xStr.AppendLine("     <td class=\"tdNumerico\">" + xTotValorMovimento.ToString("F3") + "</td> ");
            xStr.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\" colspan=\"2\"></td>");
            xStr.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + xTotValorMovimentoAcumulado.ToString("F2") + "</td> ");
            xStr.AppendLine("   </tr> ");

            xStr.AppendLine("     </table> ");
            xStr.AppendLine("     </table> ");
            xStr.AppendLine(" </table> ");
            xStr.AppendLine(" </div> ");


            //Botão de imprimir.
            xStr.AppendLine("<br /> <br /> <br /> <br />");
            // window.print runs in whatever program opens the file; the print media rules in
            // RetCssHead hide this button on paper.
            xStr.AppendLine("<input class=\"btnImprimir\" onclick=\"window.print();\" type=\"button\" value=\"Imprimir\" />");
            xStr.AppendLine("</body></html>");

            return xStr.ToString();
        }

        /// <summary>
        /// Returns the stylesheet text placed in the page's style element; the local strings are
        /// shared fragments such as fonts, colours and sizes, reused by several classes so one
        /// change applies to all of them.
        /// </summary>
        public string RetCssHead()
        {
            StringBuilder xStrCss = new StringBuilder();

            string xpadraoFonte = "font-family: \"Century Gothic\", CenturyGothic, AppleGothic, sans-serif;";
            string xpadraoCor = "color: #000000;";
            string xpadraoCorClara = "color: #ffffff;";

            string xbackCabecalho = "   background: #868686;";
            string xbackCabecalhoVendedor = "   background: #a2a2a2;";
            string xbackCabecalhoItens = "   background: #bdbdbd;";
            string xbackCabecalhoVendedorItens = "   background: #d0d0d0;";

            //Tam
            string xTamWTable = "width: 28cm;";
            string xTamHTable = "min-height: 20cm;";
            string xtamSubtitulo = "font-size: 18px;";
            string xtamSemResultado = "font-size: 14px;";
            string xtamTitulo = "font-size: 11px;";
            string xtamTexto = "font-size: 16px;";
            string xtamValorTotal = "font-size: 12px;";
            string xtamNumerico = "font-size: 12px;";

            #region CssHeader Venda

            xStrCss.AppendLine(".bdTela {");
            xStrCss.AppendLine("   margin: 0;");
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("   background: #555555;");
            xStrCss.AppendLine("}");
            //Class Div
            xStrCss.AppendLine(".divImpressao {");
            xStrCss.AppendLine("   padding: 30px;");
            xStrCss.AppendLine("   border: 1px solid #000000;");
            xStrCss.AppendLine("   background: #ffffff;");
            xStrCss.AppendLine("   display: inline-block;");
            xStrCss.AppendLine("   position: relative;");
            // Positions the sheet relative to the window's centre; the 60px equals the 30px
            // padding on each side of divImpressao.
            xStrCss.AppendLine("   left: calc(50% - 13.5cm - 60px);");
            xStrCss.AppendLine("   top: 20px;");
            xStrCss.AppendLine("   box-shadow: 5px 5px 10px rgba(0, 0, 0, 0.3);");
            xStrCss.AppendLine(xTamHTable);
            xStrCss.AppendLine("}");
            //Class Div
            xStrCss.AppendLine(".divControles {");
            xStrCss.AppendLine("   display: none; ");
            xStrCss.AppendLine("}");
            //Class Div
            xStrCss.AppendLine(".divQuebraPagina {");
            xStrCss.AppendLine("   page-break-after: always;");
            xStrCss.AppendLine("}");
            //Class Btn
            xStrCss.AppendLine(".btnImprimir {");
            xStrCss.AppendLine("    background: #004c89;");
            xStrCss.AppendLine("    border: none;");
            xStrCss.AppendLine("    width: 100px;");
            xStrCss.AppendLine("    height: 100px;");
            xStrCss.AppendLine("    border-radius: 100%;");
            xStrCss.AppendLine("    position: fixed;");
            xStrCss.AppendLine("    bottom: 10px;");
            xStrCss.AppendLine("    right: 10px;");
            xStrCss.AppendLine("    color: #F0F0F0;");
            xStrCss.AppendLine("    cursor: pointer;");
            xStrCss.AppendLine("    font-size: 19px;");
            xStrCss.AppendLine("    font-weight: bold;");
            xStrCss.AppendLine("    background-repeat: no-repeat;");
            xStrCss.AppendLine("    background-position: center 20px;");
            xStrCss.AppendLine("}");
            xStrCss.AppendLine(".btnImprimir:hover {");
            xStrCss.AppendLine("   background-color: #084372;");
            xStrCss.AppendLine("}");
            xStrCss.AppendLine(".btnImprimir:focus {");
            xStrCss.AppendLine("   outline-style: none;");
            xStrCss.AppendLine("}");
            //Class Table
            xStrCss.AppendLine(".tbTableGlobal {");
            xStrCss.AppendLine("   border-spacing: 0;");
            xStrCss.AppendLine("   border-collapse: collapse;");
            xStrCss.AppendLine("   margin-bottom: 20px;");
            xStrCss.AppendLine("   background: #ffffff;");
            xStrCss.AppendLine("}");
            //Class Table
            xStrCss.AppendLine(".tbTableControl {");
            // Both inner tables use the same 28cm width so the title block and the data block line
            // up.
            xStrCss.AppendLine(xTamWTable);
            xStrCss.AppendLine("}");
            //Class Table
            xStrCss.AppendLine(".tbTableControlDados {");
            xStrCss.AppendLine(xTamWTable);
            xStrCss.AppendLine("   border: none;");
            xStrCss.AppendLine("   border-collapse: collapse;");
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trTitulo {");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xtamSubtitulo);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdTituloCNPJ {");
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("   height: 25px;");
            xStrCss.AppendLine(xbackCabecalho);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdSubTitulo {");
            xStrCss.AppendLine(xtamTitulo);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trSemResultado {");
            xStrCss.AppendLine(xtamTexto);
            xStrCss.AppendLine("   height: 100px;");
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trCabecalho {");
            xStrCss.AppendLine("   height: 25px;");
            // The column header rows written for each status group and the totals row both use
            // this class, so they share the same grey background.
            xStrCss.AppendLine(xbackCabecalhoVendedorItens);
            xStrCss.AppendLine(xtamValorTotal);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trCabecalhoVendedor {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 25px;");
            xStrCss.AppendLine(xbackCabecalhoVendedorItens);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdCabecalhoStatus {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xbackCabecalhoVendedor);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdCabecalhoVendedor {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xbackCabecalhoItens);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdCabecalhoItens {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xbackCabecalhoVendedor);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdCabecalhoGarcon {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xbackCabecalhoVendedor);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdCabecalhoCouvert {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xbackCabecalhoVendedor);
            xStrCss.AppendLine(xtamSemResultado);
            xStrCss.AppendLine("   font-weight: bold;");
            xStrCss.AppendLine(xpadraoCorClara);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trLinha {");
            xStrCss.AppendLine(xtamNumerico);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("background-color: #ffffff");
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trLinhaAlternada {");
            xStrCss.AppendLine(xtamNumerico);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("background-color: #eaeaea");
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trLinhaTotal {");
            xStrCss.AppendLine("   height: 30px;");
            xStrCss.AppendLine(xtamValorTotal);
            xStrCss.AppendLine(xpadraoCor);
            xStrCss.AppendLine(xpadraoFonte);
            xStrCss.AppendLine("background-color: #c5c5c5");
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdNumerico {");
            xStrCss.AppendLine("   text-align: right;");
            xStrCss.AppendLine(xtamNumerico);
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdTexto{");
            xStrCss.AppendLine("   text-align: left;");
            xStrCss.AppendLine(xtamNumerico);
            xStrCss.AppendLine("}");
            //Class Tr
            xStrCss.AppendLine(".trEspacamento {");
            xStrCss.AppendLine("   height: 20px;");
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdEspacamentoColL {");
            xStrCss.AppendLine("   padding-left: 5px;");
            xStrCss.AppendLine("}");
            //Class Td
            xStrCss.AppendLine(".tdEspacamentoColR {");
            xStrCss.AppendLine("   padding-right: 5px;");
            xStrCss.AppendLine("}");
            // @page asks for A4 paper; the print block removes the dark backdrop, shadow and
            // offsets used on screen, and -webkit-print-color-adjust keeps the background colours
            // when printed.
            xStrCss.AppendLine("@page {");
            xStrCss.AppendLine("    size: A4;");
            xStrCss.AppendLine("}");
            xStrCss.AppendLine("@media print {");
            xStrCss.AppendLine("    body {");
            xStrCss.AppendLine("        background: transparent;");
            xStrCss.AppendLine("        -webkit-print-color-adjust: exact;");
            xStrCss.AppendLine("    }");
            xStrCss.AppendLine("    .tbTableGlobal {");
            xStrCss.AppendLine("        margin: 0;");
            xStrCss.AppendLine("        border: initial;");
            xStrCss.AppendLine("        border-radius: initial;");
            xStrCss.AppendLine("        width: initial;");
            xStrCss.AppendLine("        min-height: initial;");
            xStrCss.AppendLine("        box-shadow: initial;");
            xStrCss.AppendLine("        background: initial;");
            // Ends the page after the outer table when printing.
            xStrCss.AppendLine("        page-break-after: always;");
            xStrCss.AppendLine("    }");
            xStrCss.AppendLine("    .divImpressao {");
            xStrCss.AppendLine("        padding: 0px;");
            xStrCss.AppendLine("        display: block;");
            xStrCss.AppendLine("        border: none;");
            xStrCss.AppendLine("        background: transparent;");
            xStrCss.AppendLine("        display: initial;");
            xStrCss.AppendLine("        position: initial;");
            xStrCss.AppendLine("        left: auto;");
            xStrCss.AppendLine("        top: auto;");
            xStrCss.AppendLine("        box-shadow: none;");
            xStrCss.AppendLine("    }");
            xStrCss.AppendLine("    .divControles {");
            xStrCss.AppendLine("        display: none;");
            xStrCss.AppendLine("    }");
            xStrCss.AppendLine("    .btnImprimir {");
            xStrCss.AppendLine("        display: none;");
            xStrCss.AppendLine("    }");
            xStrCss.AppendLine("}");
            #endregion

            return xStrCss.ToString();
        }

        #region TextBox
        /// <summary>
        /// A sender that is not a TextBox, an unconvertible Tag or an exception inside a subscriber
        /// is swallowed here, so focusing a box never fails because of the keyboard event.
        /// </summary>
        private void Txt_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                OnTecladoVirtual?.Invoke(Converte.CInt(((TextBox)sender).Tag));
            }
            catch
            {
            }
        }
        #endregion

        #region Buttons
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnGerarRelatorio_Click(object sender, RoutedEventArgs e)
        {
            GerarRelatorio();
        }
        #endregion

        #region Window
        /// <summary>
        /// DragMove is only started for the left button; any exception it raises is swallowed so a
        /// click never crashes the window.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each key press is logged with the window's type name and, when Tag holds a
        /// FrameworkElement, its Name or, if that is empty, its type name; otherwise "NULL".
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var xTag = this.Tag as FrameworkElement;
                var xTagTela = xTag != null ? string.IsNullOrEmpty(xTag.Name) ? xTag.GetType().Name : xTag.Name : null;

                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (xTag == null ? "NULL" : xTagTela) + " TECLA: " + e.Key.ToString());
            }
            catch
            {
            }

            // Runs outside the logging try so a logging failure never blocks the shortcuts; Escape
            // closes as the cancel button does, and Enter generates the report as the button does,
            // whichever control has focus.
            if (e.Key == Key.Escape)
                Close();
            else if (e.Key == Key.Enter)
                GerarRelatorio();
        }
        #endregion
    }
}
