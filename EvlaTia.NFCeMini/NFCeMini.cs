/*
 * Builds the text of an NFC-e receipt from the note's XML and, on request, sends it to a receipt
 * printer. GerarDanfeNFCe finds infNFe and appends sections in a fixed order to one StringBuilder:
 * issuer, title, items, totals and payments, key and QR lookup, consumer, note identification,
 * taxes and extra text. Inline markup such as <n>, <cond> and <qrcode> goes to the printer. The
 * private helpers read namespaced child values, parse them as invariant decimals, format them in
 * pt-BR and align or wrap them to the column count. The result is reported only through RetNumero
 * and RetTexto, which each call resets first.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using TorleRix.Util;

namespace EvlaTia
{
    /// <summary>
    /// DANFE NFC-e em impressora de cupom (mini): monta o texto a partir do XML da nota
    /// (nfeProc ou NFe assinada) e o envia à impressora pela porta informada.
    /// </summary>
    public class NFCeMini
    {
        /// <summary>
        /// Every element lookup in this class prefixes this namespace, so elements without it are
        /// not found.
        /// </summary>
        private static readonly XNamespace ns = "http://www.portalfiscal.inf.br/nfe";
        /// <summary>
        /// Used only for printed numbers, which get '.' for thousands and ',' for decimals.
        /// </summary>
        private static readonly CultureInfo br = new CultureInfo("pt-BR");

        /// <summary>Situação da nota, que define o título do cupom.</summary>
        public enum TpSituacao
        {
            /// <summary>
            /// Only Pendente, Cancelada and Denegada print a bold title line; Autorizada prints
            /// none.
            /// </summary>
            Pendente = 0,
            Autorizada = 1,
            Cancelada = 2,
            Denegada = 3
        }

        /// <summary>Layout dos itens.</summary>
        public enum ModeloImpressora
        {
            /// <summary>
            /// Mini wraps the code and description over as many lines as needed, then prints the
            /// values right-aligned on their own line.
            /// </summary>
            Mini = 0,
            /// <summary>
            /// Puts description and values on one line, cutting the description to fit.
            /// </summary>
            Mini_UmaLinha = 1,
            Mini_DuasLinhas = 2,
            /// <summary>
            /// Skips the item block and its separator, but the item count is still printed in the
            /// totals.
            /// </summary>
            Mini_SemDet = 3
        }

        /// <summary>
        /// Used as the key lookup address only when the XML has no urlChave.
        /// </summary>
        public string EnderecoConsultaChaveNFCe { get; set; }
        public string EnderecoConsultaQRCodeNFCe { get; set; }
        public string IdCodSegurancaConsumidor { get; set; }
        public string CodSegurancaConsumidor { get; set; }
        /// <summary>Fuso (horas) da loja; a emissão sai na hora que a nota traz, que já leva o fuso.</summary>
        public int GMT { get; set; }
        /// <summary>Nota emitida em contingência off-line.</summary>
        public bool Contingencia { get; set; }

        /// <summary>
        /// 0 after a successful run, 1 when any exception was caught.
        /// </summary>
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }

        /// <summary>Texto do modelo, sem distinção de maiúsculas; desconhecido ou vazio dá Mini.</summary>
        public static ModeloImpressora Retorna_ModeloImpressora(string xDescModelo)
        {
            // Enum.TryParse also accepts numbers such as "7", so IsDefined is needed to send
            // undefined values to Mini; "mini_umalinha" gives Mini_UmaLinha.
            ModeloImpressora xModelo;
            if (!string.IsNullOrWhiteSpace(xDescModelo) && Enum.TryParse(xDescModelo.Trim(), true, out xModelo) && Enum.IsDefined(typeof(ModeloImpressora), xModelo))
                return xModelo;
            return ModeloImpressora.Mini;
        }

        /// <summary>
        /// Monta o cupom e, com xImprimir, o imprime em xNomeImpressora (porta ou caminho).
        /// As partes "consulta pela chave" e "QR Code" saem na ordem das posições informadas.
        /// RetNumero 1 e RetTexto com o motivo quando o XML não é uma NFC-e legível.
        /// </summary>
        public void GerarDanfeNFCe(TpSituacao xSituacao, string xTpImp, ModeloImpressora xModelo, int xQtdColunas, string xArquivoXml,
                                   string xTextoAdicional, int xPosicaoConsultaChave, int xPosicaoConsultaQRCode, string xNomeImpressora,
                                   string xCabecalhoGerencial, string xRodapeGerencial, bool xImprimir)
        {
            // Reset first so the values from an earlier call never survive into this one.
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                // This and the other throws inside the try end in the catch below, so the caller
                // sees RetNumero 1 with the message.
                if (string.IsNullOrWhiteSpace(xArquivoXml))
                    throw new Exception("XML da NFC-e não informado");
                // Zero or negative widths fall back to 48 columns.
                if (xQtdColunas <= 0)
                    xQtdColunas = 48;

                // Malformed XML makes Parse throw, which is reported like any other error.
                XElement doc = XElement.Parse(xArquivoXml);
                // DescendantsAndSelf finds infNFe whether the root is the nfeProc wrapper or the
                // NFe itself.
                XElement inf = doc.DescendantsAndSelf(ns + "infNFe").FirstOrDefault();
                if (inf == null)
                    throw new Exception("O arquivo não contém uma NFC-e (infNFe)");

                XElement ide = inf.Element(ns + "ide");
                XElement emit = inf.Element(ns + "emit");
                XElement dest = inf.Element(ns + "dest");
                XElement total = inf.Element(ns + "total")?.Element(ns + "ICMSTot");
                // Null for an XML without a protocol, which decides the authorization or
                // contingency lines further down.
                XElement prot = doc.DescendantsAndSelf(ns + "infProt").FirstOrDefault();
                // Replace removes every "NFe" in the Id, leaving the digits of the access key.
                string chave = Converte.CString(inf.Attribute("Id")?.Value).Replace("NFe", "");
                // An empty QR code makes the QR section below empty.
                string qrCode = Converte.CString(doc.Descendants(ns + "qrCode").FirstOrDefault()?.Value).Trim();
                string urlChave = Converte.CString(doc.Descendants(ns + "urlChave").FirstOrDefault()?.Value);
                if (urlChave.Length == 0)
                    urlChave = Converte.CString(EnderecoConsultaChaveNFCe);
                // The tpEmis value "9" in the XML counts as contingency even when the Contingencia
                // property is false.
                bool contingencia = Contingencia || Valor(ide, "tpEmis") == "9";
                string linha = new string('-', xQtdColunas);

                StringBuilder sb = new StringBuilder();
                // The manager header goes before <cond> and the footer after </cond>, so both stay
                // outside the condensed block.
                if (!string.IsNullOrWhiteSpace(xCabecalhoGerencial))
                    sb.Append(xCabecalhoGerencial);
                sb.Append("<cond>");

                // Emitente
                XElement ender = emit?.Element(ns + "enderEmit");
                // The width grows by 7, the length of "<n>" plus "</n>", so the tags do not shift
                // the centring of the visible text.
                sb.AppendLine(Alinhamento.AlinhaCentro("<n>" + Valor(emit, "xNome") + "</n>", " ", xQtdColunas + 7));
                sb.AppendLine(Alinhamento.AlinhaCentro("CNPJ: " + FormatarDoc(Valor(emit, "CNPJ")) + "  IE: " + Valor(emit, "IE"), " ", xQtdColunas));
                sb.Append(Linhas(Alinhamento.Orientacao.Centralizado,
                    Valor(ender, "xLgr") + ", " + Valor(ender, "nro") + " " + Valor(ender, "xBairro") + " " + Valor(ender, "xMun") + "-" + Valor(ender, "UF"), xQtdColunas, " "));
                sb.AppendLine(linha);
                sb.AppendLine(Alinhamento.AlinhaCentro("DANFE NFC-e - Documento Auxiliar", " ", xQtdColunas));
                sb.AppendLine(Alinhamento.AlinhaCentro("da Nota Fiscal de Consumidor Eletrônica", " ", xQtdColunas));
                // When tpAmb is "2" the homologation warning is printed.
                if (Valor(ide, "tpAmb") == "2")
                    sb.Append(Linhas(Alinhamento.Orientacao.Centralizado, "EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - SEM VALOR FISCAL", xQtdColunas, " "));
                if (xSituacao == TpSituacao.Cancelada)
                    sb.AppendLine(Alinhamento.AlinhaCentro("<n>NFC-e CANCELADA</n>", " ", xQtdColunas + 7));
                else if (xSituacao == TpSituacao.Denegada)
                    sb.AppendLine(Alinhamento.AlinhaCentro("<n>NFC-e DENEGADA</n>", " ", xQtdColunas + 7));
                else if (xSituacao == TpSituacao.Pendente)
                    sb.AppendLine(Alinhamento.AlinhaCentro("<n>NFC-e PENDENTE DE AUTORIZAÇÃO</n>", " ", xQtdColunas + 7));
                sb.AppendLine(linha);

                // Itens
                if (xModelo != ModeloImpressora.Mini_SemDet)
                {
                    // A det without prod gives a null prod, and Valor then reads every field
                    // through a null parent.
                    foreach (XElement prod in inf.Elements(ns + "det").Select(d => d.Element(ns + "prod")))
                    {
                        string cod = Valor(prod, "cProd");
                        string desc = Valor(prod, "xProd");
                        // The quantity gets three decimals, so a qCom of 2 and a uCom of UN give
                        // "2,000 UN".
                        string qtd = Numero(prod, "qCom", 3) + " " + Valor(prod, "uCom");
                        string vUn = Numero(prod, "vUnCom", 2);
                        string vProd = Numero(prod, "vProd", 2);
                        switch (xModelo)
                        {
                            case ModeloImpressora.Mini_UmaLinha:
                                // At 48 columns, " 2,000 UN x 5,00 10,00" takes 22 characters,
                                // leaving 26 for code and description.
                                string fim = " " + qtd + " x " + vUn + " " + vProd;
                                // At least 1, so Substring never gets a negative length even when
                                // the values fill the line.
                                int espaco = Math.Max(xQtdColunas - fim.Length, 1);
                                // PadRight followed by Substring makes the left part exactly
                                // espaco characters long, padding short descriptions and cutting
                                // long ones.
                                sb.AppendLine(Alinhamento.AlinhaEsquerda((cod + " " + desc).PadRight(espaco).Substring(0, espaco), " ", espaco) + fim);
                                break;
                            case ModeloImpressora.Mini_DuasLinhas:
                                sb.AppendLine(Alinhamento.AlinhaEsquerda(cod + " " + desc, " ", xQtdColunas));
                                sb.AppendLine(Alinhamento.AlinhaDireita(qtd + " x " + vUn + "   " + vProd, " ", xQtdColunas));
                                break;
                            default:
                                sb.Append(Linhas(Alinhamento.Orientacao.Esquerda, cod + " " + desc, xQtdColunas, " "));
                                sb.AppendLine(Alinhamento.AlinhaDireita(qtd + " x " + vUn + "   " + vProd, " ", xQtdColunas));
                                break;
                        }
                    }
                    sb.AppendLine(linha);
                }

                // Totais e pagamentos
                sb.AppendLine(Par("QTD. TOTAL DE ITENS", inf.Elements(ns + "det").Count().ToString(), xQtdColunas));
                sb.AppendLine(Par("VALOR TOTAL R$", Numero(total, "vProd", 2), xQtdColunas));
                // Discount and surcharge lines appear only when their totals are above zero.
                if (Decimal(total, "vDesc") > 0)
                    sb.AppendLine(Par("DESCONTO R$", Numero(total, "vDesc", 2), xQtdColunas));
                if (Decimal(total, "vOutro") > 0)
                    sb.AppendLine(Par("ACRÉSCIMO R$", Numero(total, "vOutro", 2), xQtdColunas));
                sb.AppendLine("<n>" + Par("VALOR A PAGAR R$", Numero(total, "vNF", 2), xQtdColunas) + "</n>");
                sb.AppendLine(Par("FORMA PAGAMENTO", "VALOR PAGO R$", xQtdColunas));
                XElement pag = inf.Element(ns + "pag");
                // A missing pag element gives an empty sequence, so no payment lines are printed.
                foreach (XElement detPag in pag?.Elements(ns + "detPag") ?? Enumerable.Empty<XElement>())
                    sb.AppendLine(Par(FormaPagamento(Valor(detPag, "tPag")), Numero(detPag, "vPag", 2), xQtdColunas));
                if (Decimal(pag, "vTroco") > 0)
                    sb.AppendLine(Par("TROCO R$", Numero(pag, "vTroco", 2), xQtdColunas));
                sb.AppendLine(linha);

                // Consulta pela chave e QR Code, na ordem configurada
                string consultaChave = Alinhamento.AlinhaCentro("Consulte pela Chave de Acesso em", " ", xQtdColunas) + Environment.NewLine
                                     + Linhas(Alinhamento.Orientacao.Centralizado, urlChave, xQtdColunas, " ")
                                     + Linhas(Alinhamento.Orientacao.Centralizado, FormatarChave(chave), xQtdColunas, " ");
                string consultaQr = qrCode.Length == 0 ? string.Empty
                                  : Alinhamento.AlinhaCentro("Consulta via leitor de QR Code", " ", xQtdColunas) + Environment.NewLine
                                  + "<centro><qrcode>" + qrCode + "</qrcode></centro>" + Environment.NewLine;
                // The QR section comes first only when its position is strictly smaller; with
                // equal positions the key section comes first.
                if (xPosicaoConsultaQRCode < xPosicaoConsultaChave)
                    sb.Append(consultaQr).Append(consultaChave);
                else
                    sb.Append(consultaChave).Append(consultaQr);

                // Consumidor
                if (dest == null)
                    sb.AppendLine(Alinhamento.AlinhaCentro("CONSUMIDOR NÃO IDENTIFICADO", " ", xQtdColunas));
                else
                    sb.Append(Linhas(Alinhamento.Orientacao.Centralizado,
                        "CONSUMIDOR - " + FormatarDoc(Valor(dest, "CNPJ") + Valor(dest, "CPF") + Valor(dest, "idEstrangeiro")) + " " + Valor(dest, "xNome"), xQtdColunas, " "));

                // Identificação da nota
                DateTimeOffset dhEmi;
                // The DateTimeOffset keeps the offset from the XML, so the printed time is the one
                // in the note with no conversion; text that cannot be parsed is printed as is.
                string emissao = DateTimeOffset.TryParse(Valor(ide, "dhEmi"), CultureInfo.InvariantCulture, DateTimeStyles.None, out dhEmi)
                               ? dhEmi.ToString("dd/MM/yyyy HH:mm:ss") : Valor(ide, "dhEmi");
                // The number is zero-padded to 9 digits and the series to 3, so nNF 123 and serie
                // 1 give "000000123" and "001".
                sb.AppendLine(Alinhamento.AlinhaCentro("NFC-e nº " + Valor(ide, "nNF").PadLeft(9, '0') + " Série " + Valor(ide, "serie").PadLeft(3, '0') + " " + emissao, " ", xQtdColunas));
                // The contingency lines appear only when there is no protocol; when a protocol
                // exists it is printed even for a contingency note.
                if (contingencia && prot == null)
                {
                    sb.AppendLine(Alinhamento.AlinhaCentro("<n>EMITIDA EM CONTINGÊNCIA</n>", " ", xQtdColunas + 7));
                    sb.AppendLine(Alinhamento.AlinhaCentro("Pendente de autorização", " ", xQtdColunas));
                }
                else if (prot != null)
                {
                    sb.AppendLine(Alinhamento.AlinhaCentro("Protocolo de Autorização: " + Valor(prot, "nProt"), " ", xQtdColunas));
                    sb.AppendLine(Alinhamento.AlinhaCentro("Data de Autorização: " + Valor(prot, "dhRecbto"), " ", xQtdColunas));
                }

                // Tributos e informações adicionais
                if (Decimal(total, "vTotTrib") > 0)
                    sb.AppendLine(Par("Tributos Totais Incidentes (Lei 12.741/2012)", Numero(total, "vTotTrib", 2), xQtdColunas));
                // Valor reads through a null parent when infAdic is missing.
                string infCpl = Valor(inf.Element(ns + "infAdic"), "infCpl");
                if (infCpl.Length > 0)
                    sb.Append(Linhas(Alinhamento.Orientacao.Esquerda, infCpl, xQtdColunas, " "));
                if (!string.IsNullOrWhiteSpace(xTextoAdicional))
                    sb.Append(Linhas(Alinhamento.Orientacao.Esquerda, xTextoAdicional, xQtdColunas, " "));
                sb.Append("</cond>");
                if (!string.IsNullOrWhiteSpace(xRodapeGerencial))
                    sb.Append(xRodapeGerencial);

                // Nothing is sent to the printer when xImprimir is false.
                if (xImprimir)
                    Impressao.ImprimirPortaErro(xTpImp, sb.ToString(), xNomeImpressora, 1);
                RetTexto = "Impressão Realizada com Sucesso";
            }
            catch (Exception ex)
            {
                // This includes failures raised by the printer call.
                RetNumero = 1;
                RetTexto = "Erro ao Imprimir: " + ex.Message;
            }
        }

        /// <summary>Texto quebrado em linhas da largura do papel, terminado por quebra de linha.</summary>
        private static string Linhas(Alinhamento.Orientacao xOrientacao, string xTexto, int xColunas, string xComplemento)
        {
            // The closing newline is added so that sections appended one after another never share
            // a line.
            string linhas = Alinhamento.AlinhamentoMultiLinhasNovo(xOrientacao, xTexto, xColunas, xComplemento) ?? string.Empty;
            return linhas.EndsWith(Environment.NewLine) ? linhas : linhas + Environment.NewLine;
        }

        /// <summary>
        /// The ?. operators let a missing parent or child reach Converte.CString as null instead of
        /// throwing.
        /// </summary>
        private static string Valor(XElement xPai, string xNome)
        {
            return Converte.CString(xPai?.Element(ns + xNome)?.Value);
        }

        /// <summary>
        /// The XML uses '.' as the decimal separator, so parsing uses the invariant culture; text
        /// that does not parse counts as 0.
        /// </summary>
        private static decimal Decimal(XElement xPai, string xNome)
        {
            decimal v;
            return decimal.TryParse(Valor(xPai, xNome), NumberStyles.Number, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>
        /// The value "1234.5" with 2 places prints as "1.234,50".
        /// </summary>
        private static string Numero(XElement xPai, string xNome, int xCasas)
        {
            return Decimal(xPai, xNome).ToString("N" + xCasas, br);
        }

        /// <summary>
        /// At 48 columns, "VALOR TOTAL R$" with "10,00" gives espaco 43, so the label is padded to
        /// 43 characters and the line is exactly 48.
        /// </summary>
        private static string Par(string xEsquerda, string xDireita, int xColunas)
        {
            int espaco = Math.Max(xColunas - xDireita.Length, 1);
            // Um texto que não deixa espaço para o valor sai em linhas próprias, e o valor na seguinte.
            if (xEsquerda.Length >= espaco)
                return Linhas(Alinhamento.Orientacao.Esquerda, xEsquerda, xColunas, " ") + xDireita.PadLeft(xColunas);
            return xEsquerda.PadRight(espaco) + xDireita;
        }

        /// <summary>
        /// A 44-digit key gives 11 groups of four separated by spaces; a length that is not a
        /// multiple of four leaves a shorter last group, and an empty key gives an empty string.
        /// </summary>
        private static string FormatarChave(string xChave)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < xChave.Length; i += 4)
                sb.Append(i == 0 ? "" : " ").Append(xChave.Substring(i, Math.Min(4, xChave.Length - i)));
            return sb.ToString();
        }

        /// <summary>
        /// Parsing to a number and applying the 0 placeholders keeps leading zeros; text of 11 or
        /// 14 characters that is not numeric makes Convert.ToUInt64 throw, and GerarDanfeNFCe
        /// reports that as RetNumero 1.
        /// </summary>
        private static string FormatarDoc(string xDoc)
        {
            if (xDoc.Length == 14)
                return Convert.ToUInt64(xDoc).ToString(@"00\.000\.000\/0000\-00");
            if (xDoc.Length == 11)
                return Convert.ToUInt64(xDoc).ToString(@"000\.000\.000\-00");
            return xDoc;
        }

        /// <summary>
        /// Codes not listed here, including an empty one, print as "Outros".
        /// </summary>
        private static string FormaPagamento(string xTPag)
        {
            switch (xTPag)
            {
                case "01": return "Dinheiro";
                case "02": return "Cheque";
                case "03": return "Cartão de Crédito";
                case "04": return "Cartão de Débito";
                case "05": return "Crédito Loja";
                case "10": return "Vale Alimentação";
                case "11": return "Vale Refeição";
                case "12": return "Vale Presente";
                case "13": return "Vale Combustível";
                case "15": return "Boleto Bancário";
                case "16": return "Depósito Bancário";
                case "17": return "PIX";
                case "18": return "Transferência bancária";
                case "19": return "Programa de fidelidade";
                case "90": return "Sem pagamento";
                default: return "Outros";
            }
        }
    }
}
