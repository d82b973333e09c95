/*
 * Builds SAT electronic fiscal receipt XML (CFe) from caller-filled objects, and turns an emitted
 * receipt XML back into text for a receipt printer. SaleDocument.ToXml appends one fragment per
 * section through private helpers that report failure in the shared RetNumero and RetTexto pair
 * instead of throwing, and CFeCanc builds a cancellation document. SatReceiptPrinter parses an XML
 * with LINQ to XML into private subclasses of the SaleDocument groups and copies them into
 * DataTables. Its Ret_Impressao helpers then read those tables to build a tagged text stream sized
 * to a column count, and each static entry point creates its own instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using TorleRix.Util;

namespace LorvaRix.v006
{
    /// <summary>
    /// A container with no state of its own. SaleDocument and CFeCanc write XML, and
    /// SatReceiptPrinter reads emitted XML back for printing. SatReceiptPrinter reuses the
    /// SaleDocument group classes as base types for what it reads, so changing a property on a
    /// SaleDocument group also changes the parsed objects.
    /// </summary>
    public class Estrutura
    {
        #region Cupom Fiscal Eletrônico SAT (CFe)
        /// <summary>
        /// Cupom Fiscal Eletrônico Emissão SAT
        /// </summary>
        public class SaleDocument
        {
            #region Propriedades

            /// <summary>
            /// Status of the last ToXml call: 0 on success and 1 on any failure. ToXml resets it on
            /// entry, and every section helper sets it to 1 instead of throwing. Callers must check
            /// it, or the null return, because a failed build never surfaces as an exception.
            /// </summary>
            public int RetNumero { get; set; }
            /// <summary>
            /// Text of the last failure. It is either a fixed Portuguese validation message set by
            /// a helper or the message of a caught exception. ToXml resets it to empty at the start
            /// of each call.
            /// </summary>
            public string RetTexto { get; set; }
            #endregion

            #region Funções

            /// <summary>
            /// Retorna o XML preenchido do Cupom Fiscal Eletronico
            /// </summary>
            public string ToXml(string versao, Identification xIde, Issuer xEmit, Recipient xDest,
                entrega xEntrega, List<LineItem> xDet, total xTotal, Payments xPgto, infAdic xInfAdic)
            {
                // The sections are appended in a fixed order inside the CFe and infCFe elements:
                // ide, emit, dest, entrega, det, total, pgto, infAdic. That call order is the
                // element order of the output, so moving a call moves the element. versao is used
                // both for the versaoDadosEnt attribute and, in det_xmlCFe, to choose between
                // version-dependent forms of some item tags.
                StringBuilder TxtXml = new StringBuilder();

                try
                {
                    RetNumero = 0;
                    RetTexto = string.Empty;
                    TxtXml.Append("<CFe>");
                    // The version is written as an attribute value, so it goes through
                    // AtributoXml. Element text in the helpers goes through LimpaString instead.
                    TxtXml.Append("<infCFe versaoDadosEnt=\"" + ZenlenexXml.AtributoXml(versao) + "\">");

                    // ide_xmlCFe returns an empty fragment on failure. The RetNumero check right
                    // after it is what stops the build, not the empty string.
                    TxtXml.Append(ide_xmlCFe(xIde));
                    // Each section helper catches its own errors and sets RetNumero to 1 instead
                    // of throwing. This check is the only place that stops the build, so a section
                    // that failed never reaches the returned XML. RetNumero is reset at the
                    // start, so a 1 left by an earlier call does not stop this one.
                    if (RetNumero == 1) { return null; }

                    TxtXml.Append(emit_xmlCFe(xEmit));
                    if (RetNumero == 1) { return null; }

                    // The raw issuer CNPJ is handed to dest_xmlCFe so that it can refuse a
                    // recipient with the same number. A null xEmit would throw on this member
                    // access, but emit_xmlCFe has already failed on it and the method returned
                    // before reaching this line.
                    TxtXml.Append(dest_xmlCFe(xDest, xEmit.CNPJ));
                    if (RetNumero == 1) { return null; }

                    // xEntrega may be null. entrega_xmlCFe then writes nothing and leaves
                    // RetNumero at 0, so an absent delivery address does not stop the build.
                    TxtXml.Append(entrega_xmlCFe(xEntrega));
                    if (RetNumero == 1) { return null; }

                    // The version string is passed on because det_xmlCFe compares it both as an
                    // exact string and as a number to pick the CEST form and the allowed ICMS
                    // codes.
                    TxtXml.Append(det_xmlCFe(xDet, versao));
                    if (RetNumero == 1) { return null; }

                    TxtXml.Append(total_xmlCFe(xTotal));
                    if (RetNumero == 1) { return null; }

                    TxtXml.Append(pgto_xmlCFe(xPgto));
                    if (RetNumero == 1) { return null; }

                    TxtXml.Append(infAdic_xmlCFe(xInfAdic));
                    if (RetNumero == 1) { return null; }

                    TxtXml.Append("</infCFe>");
                    TxtXml.Append("</CFe>");
                }
                catch (Exception Err)
                {
                    // Catches anything a helper lets through. For example, dest_xmlCFe reads
                    // xDest.CNPJ before its own try block, so a null xDest ends up here with the
                    // runtime's null-reference message.
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return null;
                }

                // Reached only when every section succeeded. On any failure the method returns
                // null, never a partially built document.
                return TxtXml.ToString();
            }

            /// <summary>
            /// Retorna os detalhes de Identificação do Cupom Fiscal Eletrônico
            /// </summary>
            private string ide_xmlCFe(Identification xIde)
            {
                // Builds the ide group from three caller values. Any exception, such as a null
                // xIde, is caught here, recorded in RetNumero and RetTexto, and answered with an
                // empty string. ToXml then detects the failure and returns null.
                try
                {
                    string paramIdeCFeCNPJ = "<CNPJ>{0}</CNPJ>";
                    string paramIdeCFesignAC = "<signAC>{0}</signAC>";
                    string paramIdeCFenumeroCaixa = "<numeroCaixa>{0}</numeroCaixa>";

                    StringBuilder TxtXmlIde = new StringBuilder();

                    TxtXmlIde.Append("<ide>");
                    // Each text value goes through Converte.CString with the field's length before
                    // LimpaString. CNPJ is passed with 14 and signAC with 344, the same limits
                    // CFeCanc uses for its ide group.
                    TxtXmlIde.AppendFormat(paramIdeCFeCNPJ, ZenlenexXml.LimpaString(Converte.CString(xIde.CNPJ, 14)));
                    TxtXmlIde.AppendFormat(paramIdeCFesignAC, ZenlenexXml.LimpaString(Converte.CString(xIde.signAC, 344)));
                    // numeroCaixa is formatted with at least three digits and then right-aligned
                    // with zeros to width 3. For example, 7 becomes "007" and 45 becomes "045".
                    TxtXmlIde.AppendFormat(paramIdeCFenumeroCaixa, Alinhamento.AlinhaDireita(ZenlenexXml.LimpaString(xIde.numeroCaixa.ToString("000")), "0", 3));
                    TxtXmlIde.Append("</ide>");

                    return TxtXmlIde.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes do Emitente do Cupom Fiscal Eletrônico
            /// </summary>
            private string emit_xmlCFe(Issuer xEmit)
            {
                // Builds the emit group. CNPJ, IE and indRatISSQN are always written, while IM and
                // cRegTribISSQN are written only when set, so the group has between three and five
                // children.
                try
                {
                    string paramEmitCFeCNPJ = "<CNPJ>{0}</CNPJ>";
                    string paramEmitIECFeIE = "<IE>{0}</IE>";
                    string paramEmitIMCFeIM = "<IM>{0}</IM>";
                    string paramEmitIMCFecRegTribISSQN = "<cRegTribISSQN>{0}</cRegTribISSQN>";
                    string paramEmitIMCFeindRatISSQN = "<indRatISSQN>{0}</indRatISSQN>";

                    StringBuilder TxtXmlEmit = new StringBuilder();
                    TxtXmlEmit.Append("<emit>");
                    TxtXmlEmit.AppendFormat(paramEmitCFeCNPJ, ZenlenexXml.LimpaString(Converte.CString(xEmit.CNPJ, 14)));
                    // The IE length limit depends on the current date. On or after the cutoff date
                    // fixed in this line it is 14 characters, and before it 12. Because
                    // DateTime.Today is read on every call, the same input can give different
                    // output depending on when it runs.
                    TxtXmlEmit.AppendFormat(paramEmitIECFeIE, ZenlenexXml.LimpaString(Converte.CString(xEmit.IE, (DateTime.Today.CompareTo(Converte.CDate("01/01/2017", false)) >= 0) ? 14 : 12)));
                    // IM is tested after the same CString conversion used for output. A value that
                    // converts to whitespace is therefore left out instead of producing an empty
                    // IM element.
                    if (!string.IsNullOrWhiteSpace(Converte.CString(xEmit.IM, 15)))
                    {
                        TxtXmlEmit.AppendFormat(paramEmitIMCFeIM, ZenlenexXml.LimpaString(Converte.CString(xEmit.IM, 15)));
                    }
                    // NaoInformado (0) is the enum's "not informed" member and is also the default
                    // of a new Issuer. Any other member is written through Converte.CString with a
                    // length of 1.
                    if (xEmit.cRegTribISSQN != Issuer.RegimeTributacaoISSQN.NaoInformado)
                    {
                        TxtXmlEmit.AppendFormat(paramEmitIMCFecRegTribISSQN, ZenlenexXml.LimpaString(Converte.CString(xEmit.cRegTribISSQN, 1)));
                    }
                    TxtXmlEmit.AppendFormat(paramEmitIMCFeindRatISSQN, ZenlenexXml.LimpaString(Converte.CString(xEmit.indRatISSQN, 1)));                    
                    TxtXmlEmit.Append("</emit>");

                    return TxtXmlEmit.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes do Destinatário do Cupom Fiscal Eletrônico
            /// </summary>
            private string dest_xmlCFe(Recipient xDest, string xCnpjEmit)
            {
                // Builds the dest group, which is always emitted even when it ends up empty. The
                // same-CNPJ check runs before the try block, so a null xDest throws out of this
                // method and is reported by ToXml's outer catch instead of here.
                StringBuilder TxtXmlDest = new StringBuilder();
                // The comparison is an exact ordinal string match, so both numbers must be in the
                // same form to be caught. For example, a formatted and an unformatted CNPJ for the
                // same company do not match. The check is skipped when the recipient has no CNPJ.
                if (!string.IsNullOrEmpty(xDest.CNPJ) && xDest.CNPJ.Equals(xCnpjEmit))
                {
                    RetNumero = 1;
                    RetTexto = "O CNPJ do destinatário não pode ser o mesmo do emitente.";
                    return string.Empty;
                }
                try
                {
                    string paramDestCFeCNPJ = "<CNPJ>{0}</CNPJ>";
                    string paramDestCFeCPF = "<CPF>{0}</CPF>";
                    string paramDestCFexNome = "<xNome>{0}</xNome>";

                    TxtXmlDest.Append("<dest>");
                    // CPF takes precedence: when both CPF and CNPJ are filled, only the CPF
                    // element is written. With neither filled, the group contains at most the
                    // name.
                    if (!string.IsNullOrEmpty(xDest.CPF))
                    {
                        TxtXmlDest.AppendFormat(paramDestCFeCPF, ZenlenexXml.LimpaString(Converte.CString(xDest.CPF, 11)));
                    }
                    else if (!string.IsNullOrEmpty(xDest.CNPJ))
                    {
                        TxtXmlDest.AppendFormat(paramDestCFeCNPJ, ZenlenexXml.LimpaString(Converte.CString(xDest.CNPJ, 14)));
                    }
                    if (!string.IsNullOrEmpty(xDest.xNome))
                    {
                        TxtXmlDest.AppendFormat(paramDestCFexNome, ZenlenexXml.LimpaString(Converte.CString(xDest.xNome, 60)));
                    }
                    TxtXmlDest.Append("</dest>");

                    return TxtXmlDest.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes do Endereço de Entrega do Cupom Fiscal Eletrônico
            /// </summary>
            private string entrega_xmlCFe(entrega xEntrega)
            {
                // A null delivery group is not an error. The whole entrega element is left out and
                // RetNumero stays 0. When the group is present, only xCpl is optional, and every
                // other field is written even if empty.
                if (xEntrega == null)
                {
                    return string.Empty;
                }
                try
                {
                    string paramEntregaxLgr = "<xLgr>{0}</xLgr>";
                    string paramEntreganro = "<nro>{0}</nro>";
                    string paramEntregaxCpl = "<xCpl>{0}</xCpl>";
                    string paramEntregaxBairro = "<xBairro>{0}</xBairro>";
                    string paramEntregaxMun = "<xMun>{0}</xMun>";
                    string paramEntregaUF = "<UF>{0}</UF>";

                    StringBuilder TxtXmlEntrega = new StringBuilder();
                    TxtXmlEntrega.Append("<entrega>");
                    TxtXmlEntrega.AppendFormat(paramEntregaxLgr, ZenlenexXml.LimpaString(Converte.CString(xEntrega.xLgr, 60)));
                    TxtXmlEntrega.AppendFormat(paramEntreganro, ZenlenexXml.LimpaString(Converte.CString(xEntrega.nro, 60)));
                    if (!string.IsNullOrWhiteSpace(xEntrega.xCpl))
                    {
                        TxtXmlEntrega.AppendFormat(paramEntregaxCpl, ZenlenexXml.LimpaString(Converte.CString(xEntrega.xCpl, 60)));
                    }
                    TxtXmlEntrega.AppendFormat(paramEntregaxBairro, ZenlenexXml.LimpaString(Converte.CString(xEntrega.xBairro, 60)));
                    TxtXmlEntrega.AppendFormat(paramEntregaxMun, ZenlenexXml.LimpaString(Converte.CString(xEntrega.xMun, 60)));
                    TxtXmlEntrega.AppendFormat(paramEntregaUF, ZenlenexXml.LimpaString(Converte.CString(xEntrega.UF, 2)));
                    TxtXmlEntrega.Append("</entrega>");

                    return TxtXmlEntrega.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes do Detalhamento do Cupom Fiscal Eletrônico
            /// </summary>
            private string det_xmlCFe(List<LineItem> xDet, string xVersao)
            {
                // Writes one det element per list entry, in list order, using each item's own
                // nItem as the attribute. Numbering therefore comes from the caller, not from the
                // list position. A null list throws inside the try and fails the build, while an
                // empty list yields an empty fragment.
                try
                {
                    StringBuilder TxtXmlDet = new StringBuilder();
                    string paramDetnItem = "<det nItem=\"{0}\">";
                    string paramDetprodcProd = "<cProd>{0}</cProd>";
                    string paramDetprodcEAN = "<cEAN>{0}</cEAN>";
                    string paramDetprodxProd = "<xProd>{0}</xProd>";
                    string paramDetprodNCM = "<NCM>{0}</NCM>";
                    string paramDetprodCEST = "<CEST>{0}</CEST>";
                    string paramDetprodCFOP = "<CFOP>{0}</CFOP>";
                    string paramDetproduCom = "<uCom>{0}</uCom>";
                    string paramDetprodqCom = "<qCom>{0}</qCom>";
                    string paramDetprodvUnCom = "<vUnCom>{0}</vUnCom>";
                    string paramDetprodindRegra = "<indRegra>{0}</indRegra>";
                    string paramDetprodvDesc = "<vDesc>{0}</vDesc>";
                    string paramDetprodvOutro = "<vOutro>{0}</vOutro>";

                    foreach (LineItem d in xDet)
                    {
                        // nItem is converted with a length of 3. It is written through AtributoXml
                        // because it is an attribute value, unlike the element texts that use
                        // LimpaString.
                        TxtXmlDet.AppendFormat(paramDetnItem, ZenlenexXml.AtributoXml(Converte.CString(d.nItem, 3)));
                        TxtXmlDet.Append("<prod>");
                        TxtXmlDet.AppendFormat(paramDetprodcProd, ZenlenexXml.LimpaString(Converte.CString(d.cProd, 60)));

                        // cEAN and NCM are optional. A null or empty value drops the element
                        // instead of writing an empty tag.
                        if (!string.IsNullOrEmpty(d.cEan))
                        {
                            TxtXmlDet.AppendFormat(paramDetprodcEAN, ZenlenexXml.LimpaString(Converte.CString(d.cEan, 14)));
                        }
                        TxtXmlDet.AppendFormat(paramDetprodxProd, ZenlenexXml.LimpaString(Converte.CString(d.xProd, 120)));
                        if (!string.IsNullOrEmpty(d.NCM))
                        {
                            TxtXmlDet.AppendFormat(paramDetprodNCM, ZenlenexXml.LimpaString(Converte.CString(d.NCM, 8)));

                        }
                        // CEST is written as its own element only when the version, read through
                        // CStringNumeros and CInt, is 8 or above. For 7 or below, the same code is
                        // written further down as an obsFiscoDet entry. Each item with a positive
                        // CEST therefore gets exactly one of the two forms, and a CEST of 0 gets
                        // neither.
                        if (d.CEST > 0 && (Converte.CInt(Converte.CStringNumeros(xVersao)) >= 8))
                        {
                            TxtXmlDet.AppendFormat(paramDetprodCEST, ZenlenexXml.LimpaString(Converte.CString(d.CEST, 7)));

                        }
                        TxtXmlDet.AppendFormat(paramDetprodCFOP, ZenlenexXml.LimpaString(Converte.CString(d.CFOP, 4)));
                        TxtXmlDet.AppendFormat(paramDetproduCom, ZenlenexXml.LimpaString(Converte.CString(d.uCom, 6)));
                        // Quantity and unit price are formatted with the invariant culture, which
                        // gives a dot decimal with no thousands separator. For example, 1234.5
                        // becomes "1234.5000".
                        TxtXmlDet.AppendFormat(paramDetprodqCom, ZenlenexXml.LimpaString(d.qCom.ToString("F4", CultureInfo.InvariantCulture)));
                        TxtXmlDet.AppendFormat(paramDetprodvUnCom, ZenlenexXml.LimpaString(d.vUnCom.ToString("F3", CultureInfo.InvariantCulture)));
                        TxtXmlDet.AppendFormat(paramDetprodindRegra, ZenlenexXml.LimpaString(Converte.CString(d.indRegra, 1)));

                        // Discount and other-charge tags appear only for positive amounts, with
                        // two decimals. A zero or negative amount leaves the tag out.
                        if (d.vDesc > 0)
                        {
                            TxtXmlDet.AppendFormat(paramDetprodvDesc, ZenlenexXml.LimpaString(d.vDesc.ToString("F2", CultureInfo.InvariantCulture)));
                        }
                        if (d.vOutro > 0)
                        {
                            TxtXmlDet.AppendFormat(paramDetprodvOutro, ZenlenexXml.LimpaString(d.vOutro.ToString("F2", CultureInfo.InvariantCulture)));
                        }
                        if (d.CEST > 0)
                        {
                            if ((Converte.CInt(Converte.CStringNumeros(xVersao)) <= 7))
                            {
                                // PreencheDet matches this label text literally when the XML is
                                // read back for printing. Changing the label here would stop the
                                // CEST from being recovered from older-version documents.
                                TxtXmlDet.Append("<obsFiscoDet xCampoDet=\"Cod. CEST\">");
                                TxtXmlDet.AppendFormat("<xTextoDet>{0}</xTextoDet>", ZenlenexXml.LimpaString(Converte.CString(d.CEST, 60)));
                                TxtXmlDet.Append("</obsFiscoDet>");
                            }
                        }
                        // CodANP is a string. CLong is used only to test for a positive value, and
                        // the original text is what gets written. PreencheDet finds this entry
                        // again by its exact label.
                        if (Converte.CLong(d.CodANP) > 0)
                        {
                            TxtXmlDet.Append("<obsFiscoDet xCampoDet=\"Cód. Produto ANP\">");
                            TxtXmlDet.AppendFormat("<xTextoDet>{0}</xTextoDet>", ZenlenexXml.LimpaString(Converte.CString(d.CodANP, 60)));
                            TxtXmlDet.Append("</obsFiscoDet>");
                        }
                        TxtXmlDet.Append("</prod>");

                        TxtXmlDet.Append("<imposto>");

                        // The per-item tax value is always written with two decimals, even when it
                        // is zero. The document-level vCFeLei12741 in total_xmlCFe, by contrast,
                        // is written only when positive.
                        string paramImpoatitem12741 = "<vItem12741>{0}</vItem12741>";
                        TxtXmlDet.AppendFormat(paramImpoatitem12741, ZenlenexXml.LimpaString(d.vItem12741.ToString("F2", CultureInfo.InvariantCulture)));

                        // The version gates compare versao as an exact string. CST 50 is accepted
                        // only when versao is exactly "0.06", and CSOSN 400 only when it is
                        // anything else. For example, with "0.07" an item with CST 50 sets the
                        // suspension message, and the items already built are discarded when the
                        // empty string returns.
                        if (("50".Equals(d.CST_CSOSN)) && (!"0.06".Equals(xVersao)))
                        {
                            RetNumero = 1;
                            RetTexto = "A tributação de 'ICMS 50 - Suspensão' não é válida.";
                            return string.Empty;
                        }

                        if (("400".Equals(d.CST_CSOSN)) && ("0.06".Equals(xVersao)))
                        {
                            RetNumero = 1;
                            RetTexto = "A tributação de 'ICMSSN 400 - Não tributada' não é válida.";
                            return string.Empty;
                        }

                        // The ICMS group is chosen from CST_CSOSN. 00, 20 and 90 write ICMS00 with
                        // pICMS; 40, 41, 50 and 60 write ICMS40 without a rate; 102, 300, 400 and
                        // 500 write ICMSSN102; 900 writes ICMSSN900 with pICMS. Two-digit codes go
                        // in a CST element and three-digit ones in CSOSN, so CST "20" produces an
                        // ICMS00 group whose CST holds "20".
                        switch (d.CST_CSOSN)
                        {
                            case "00":
                            case "20":
                            case "90":
                                {
                                    string paramImpoaticmsOrig = "<Orig>{0}</Orig>";
                                    string paramImpoaticmsCST = "<CST>{0}</CST>";
                                    string paramImpopicms = "<pICMS>{0}</pICMS>";

                                    TxtXmlDet.Append("<ICMS>");
                                    TxtXmlDet.Append("<ICMS00>");
                                    TxtXmlDet.AppendFormat(paramImpoaticmsOrig, ZenlenexXml.LimpaString(Converte.CString(d.Orig, 1)));
                                    TxtXmlDet.AppendFormat(paramImpoaticmsCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_CSOSN, 2)));
                                    TxtXmlDet.AppendFormat(paramImpopicms, ZenlenexXml.LimpaString(d.pICMS.ToString("F2", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</ICMS00>");
                                    TxtXmlDet.Append("</ICMS>");
                                    break;
                                }
                            case "40":
                            case "41":
                            case "50":
                            case "60":
                                {
                                    string paramImpoaticmsOrig = "<Orig>{0}</Orig>";
                                    string paramImpoaticmsCST = "<CST>{0}</CST>";

                                    TxtXmlDet.Append("<ICMS>");
                                    TxtXmlDet.Append("<ICMS40>");
                                    TxtXmlDet.AppendFormat(paramImpoaticmsOrig, ZenlenexXml.LimpaString(Converte.CString(d.Orig, 1)));
                                    TxtXmlDet.AppendFormat(paramImpoaticmsCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_CSOSN, 2)));
                                    TxtXmlDet.Append("</ICMS40>");
                                    TxtXmlDet.Append("</ICMS>");

                                    break;
                                }
                            case "102":
                            case "300":
                            case "400":
                            case "500":
                                {
                                    string paramImpoaticmsOrig = "<Orig>{0}</Orig>";
                                    string paramImpoaticmsCST = "<CSOSN>{0}</CSOSN>";

                                    TxtXmlDet.Append("<ICMS>");
                                    TxtXmlDet.Append("<ICMSSN102>");
                                    TxtXmlDet.AppendFormat(paramImpoaticmsOrig, ZenlenexXml.LimpaString(Converte.CString(d.Orig, 1)));
                                    TxtXmlDet.AppendFormat(paramImpoaticmsCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_CSOSN, 3)));
                                    TxtXmlDet.Append("</ICMSSN102>");
                                    TxtXmlDet.Append("</ICMS>");

                                    break;
                                }
                            case "900":
                                {
                                    string paramImpoaticmsOrig = "<Orig>{0}</Orig>";
                                    string paramImpoaticmsCST = "<CSOSN>{0}</CSOSN>";
                                    string paramImpopicms = "<pICMS>{0}</pICMS>";

                                    TxtXmlDet.Append("<ICMS>");
                                    TxtXmlDet.Append("<ICMSSN900>");
                                    TxtXmlDet.AppendFormat(paramImpoaticmsOrig, ZenlenexXml.LimpaString(Converte.CString(d.Orig, 1)));
                                    TxtXmlDet.AppendFormat(paramImpoaticmsCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_CSOSN, 3)));
                                    TxtXmlDet.AppendFormat(paramImpopicms, ZenlenexXml.LimpaString(d.pICMS.ToString("F2", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</ICMSSN900>");
                                    TxtXmlDet.Append("</ICMS>");
                                    break;
                                }
                            default:
                                {
                                    // Any other code, including null or empty (a null string
                                    // switch goes to default), throws. The catch at the end of
                                    // this method copies the message naming the rejected code into
                                    // RetTexto.
                                    throw new Exception("A tributação de ICMS " + d.CST_CSOSN + " não é aceita pelo SAT.");
                                }
                        }

                        TxtXmlDet.Append("<PIS>");

                        // PIS by CST: 01, 02 and 05 write base and rate (PISAliq); 03 writes
                        // quantity and per-unit amount (PISQtde); 04 and 06 to 09 write only the
                        // CST (PISNT); 49 writes PISSN. 99 writes PISOutr, which picks the base
                        // form or the quantity form from vBC_PIS. Any other value throws.
                        switch (d.CST_PIS)
                        {

                            case "01":
                            case "02":
                            case "05":
                                {
                                    string paramImpoapisCST = "<CST>{0}</CST>";
                                    string paramImpoapisvBC = "<vBC>{0}</vBC>";
                                    string paramImpoapispPIS = "<pPIS>{0}</pPIS>";
                                    TxtXmlDet.Append("<PISAliq>");
                                    TxtXmlDet.AppendFormat(paramImpoapisCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_PIS, 2)));
                                    TxtXmlDet.AppendFormat(paramImpoapisvBC, ZenlenexXml.LimpaString(d.vBC_PIS.ToString("F2", CultureInfo.InvariantCulture)));
                                    // pPIS is held as a percentage and written as a fraction with
                                    // four decimals, so 1.65 becomes "0.0165". The base keeps two
                                    // decimals, and quantity and per-unit values keep four.
                                    TxtXmlDet.AppendFormat(paramImpoapispPIS, ZenlenexXml.LimpaString((d.pPIS / 100).ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</PISAliq>");
                                    break;
                                }
                            case "03":
                                {
                                    string paramImpoapisCST = "<CST>{0}</CST>";
                                    string paramImpoapisqBCProd = "<qBCProd>{0}</qBCProd>";
                                    string paramImpoapisvAliqProd = "<vAliqProd>{0}</vAliqProd>";
                                    TxtXmlDet.Append("<PISQtde>");
                                    TxtXmlDet.AppendFormat(paramImpoapisCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_PIS, 2)));
                                    TxtXmlDet.AppendFormat(paramImpoapisqBCProd, ZenlenexXml.LimpaString(d.qBCProd_PIS.ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.AppendFormat(paramImpoapisvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_PIS.ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</PISQtde>");
                                    break;
                                }
                            case "04":
                            case "06":
                            case "07":
                            case "08":
                            case "09":
                                {
                                    string paramImpoapisCST = "<CST>{0}</CST>";

                                    TxtXmlDet.Append("<PISNT>");
                                    TxtXmlDet.AppendFormat(paramImpoapisCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_PIS, 2)));
                                    TxtXmlDet.Append("</PISNT>");
                                    break;
                                }
                            case "49":
                                {
                                    string paramImpoapisCST = "<CST>{0}</CST>";

                                    TxtXmlDet.Append("<PISSN>");
                                    TxtXmlDet.AppendFormat(paramImpoapisCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_PIS, 2)));
                                    TxtXmlDet.Append("</PISSN>");
                                    break;
                                }
                            case "99":
                                {
                                    string paramImpoapisCST = "<CST>{0}</CST>";
                                    string paramImpoapisvBC = "<vBC>{0}</vBC>";
                                    string paramImpoapispPIS = "<pPIS>{0}</pPIS>";
                                    string paramImpoapisqBCProd = "<qBCProd>{0}</qBCProd>";
                                    string paramImpoapisvAliqProd = "<vAliqProd>{0}</vAliqProd>";

                                    TxtXmlDet.Append("<PISOutr>");
                                    TxtXmlDet.AppendFormat(paramImpoapisCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_PIS, 2)));

                                    //Caso o documento tenha Base calculo e Aliquota
                                    if (d.vBC_PIS > 0)
                                    {
                                        TxtXmlDet.AppendFormat(paramImpoapisvBC, ZenlenexXml.LimpaString(d.vBC_PIS.ToString("F2", CultureInfo.InvariantCulture)));
                                        TxtXmlDet.AppendFormat(paramImpoapispPIS, ZenlenexXml.LimpaString((d.pPIS / 100).ToString("F4", CultureInfo.InvariantCulture)));
                                    }
                                    else
                                    {
                                        // When vBC_PIS is zero or negative, the quantity pair is
                                        // written even if both of its values are 0, giving
                                        // "0.0000" for each.
                                        TxtXmlDet.AppendFormat(paramImpoapisqBCProd, ZenlenexXml.LimpaString(d.qBCProd_PIS.ToString("F4", CultureInfo.InvariantCulture)));
                                        TxtXmlDet.AppendFormat(paramImpoapisvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_PIS.ToString("F4", CultureInfo.InvariantCulture)));
                                    }

                                    TxtXmlDet.Append("</PISOutr>");
                                    break;
                                }
                            default:
                                {
                                    throw new Exception("A tributação de PIS " + d.CST_PIS + " não é aceita pelo SAT.");
                                }
                        }

                        TxtXmlDet.Append("</PIS>");

                        // PISST is optional and written only when one of its four inputs is
                        // positive. Inside it, a positive vBC_PISST selects base and rate, and any
                        // other case writes the quantity pair. The rate is divided by 100 as for
                        // PIS.
                        if ((d.vBC_PISST > 0) || (d.pPIS_PISST > 0) || (d.qBCProd_PISST > 0) || (d.vAliqProd_PISST > 0))
                        {
                            string paramImpoapisSTvBC = "<vBC>{0}</vBC>";
                            string paramImpoapisSTpAliqPis = "<pPIS>{0}</pPIS>";
                            string paramImpoapisSTqBCProd = "<qBCProd>{0}</qBCProd>";
                            string paramImpoapisSTvAliqProd = "<vAliqProd>{0}</vAliqProd>";

                            TxtXmlDet.Append("<PISST>");
                            if (d.vBC_PISST > 0)
                            {
                                TxtXmlDet.AppendFormat(paramImpoapisSTvBC, ZenlenexXml.LimpaString(d.vBC_PISST.ToString("F2", CultureInfo.InvariantCulture)));
                                TxtXmlDet.AppendFormat(paramImpoapisSTpAliqPis, ZenlenexXml.LimpaString((d.pPIS_PISST / 100).ToString("F4", CultureInfo.InvariantCulture)));
                            }
                            else
                            {
                                TxtXmlDet.AppendFormat(paramImpoapisSTqBCProd, ZenlenexXml.LimpaString(d.qBCProd_PISST.ToString("F4", CultureInfo.InvariantCulture)));
                                TxtXmlDet.AppendFormat(paramImpoapisSTvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_PISST.ToString("F4", CultureInfo.InvariantCulture)));
                            }
                            TxtXmlDet.Append("</PISST>");
                        }

                        TxtXmlDet.Append("<COFINS>");

                        // COFINS follows the PIS mapping code for code, with the same group
                        // suffixes. pCOFINS is also divided by 100, so 7.6 is written as "0.0760".
                        switch (d.CST_COFINS)
                        {
                            case "01":
                            case "02":
                            case "05":
                                {
                                    string paramImpoaCOFINSCST = "<CST>{0}</CST>";
                                    string paramImpoaCOFINSvBC = "<vBC>{0}</vBC>";
                                    string paramImpoaCOFINSpCOFINS = "<pCOFINS>{0}</pCOFINS>";

                                    TxtXmlDet.Append("<COFINSAliq>");
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_COFINS, 2)));
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSvBC, ZenlenexXml.LimpaString(d.vBC_COFINS.ToString("F2", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSpCOFINS, ZenlenexXml.LimpaString((d.pCOFINS / 100).ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</COFINSAliq>");
                                    break;
                                }
                            case "03":
                                {
                                    string paramImpoaCOFINSCST = "<CST>{0}</CST>";
                                    string paramImpoaCOFINSqBCProd = "<qBCProd>{0}</qBCProd>";
                                    string paramImpoaCOFINSvAliqProd = "<vAliqProd>{0}</vAliqProd>";

                                    TxtXmlDet.Append("<COFINSQtde>");
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_COFINS, 2)));
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSqBCProd, ZenlenexXml.LimpaString(d.qBCProd_COFINS.ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_COFINS.ToString("F4", CultureInfo.InvariantCulture)));
                                    TxtXmlDet.Append("</COFINSQtde>");
                                    break;
                                }
                            case "04":
                            case "06":
                            case "07":
                            case "08":
                            case "09":
                                {
                                    string paramImpoaCOFINSCST = "<CST>{0}</CST>";

                                    TxtXmlDet.Append("<COFINSNT>");
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_COFINS, 2)));
                                    TxtXmlDet.Append("</COFINSNT>");
                                    break;
                                }
                            case "49":
                                {
                                    string paramImpoaCOFINSCST = "<CST>{0}</CST>";

                                    TxtXmlDet.Append("<COFINSSN>");
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_COFINS, 2)));
                                    TxtXmlDet.Append("</COFINSSN>");
                                    break;
                                }
                            case "99":
                                {
                                    string paramImpoaCOFINSCST = "<CST>{0}</CST>";
                                    string paramImpoaCOFINSvBC = "<vBC>{0}</vBC>";
                                    string paramImpoaCOFINSpCOFINS = "<pCOFINS>{0}</pCOFINS>";
                                    string paramImpoaCOFINSqBCProd = "<qBCProd>{0}</qBCProd>";
                                    string paramImpoaCOFINSvAliqProd = "<vAliqProd>{0}</vAliqProd>";

                                    TxtXmlDet.Append("<COFINSOutr>");
                                    // As in PISOutr, a positive vBC_COFINS selects base and rate.
                                    // Otherwise the quantity pair is written, even when it holds
                                    // zeros.
                                    TxtXmlDet.AppendFormat(paramImpoaCOFINSCST, ZenlenexXml.LimpaString(Converte.CString(d.CST_COFINS, 2)));

                                    //Caso o documento tenha Base calculo e Aliquota
                                    if (d.vBC_COFINS > 0)
                                    {
                                        TxtXmlDet.AppendFormat(paramImpoaCOFINSvBC, ZenlenexXml.LimpaString(d.vBC_COFINS.ToString("F2", CultureInfo.InvariantCulture)));
                                        TxtXmlDet.AppendFormat(paramImpoaCOFINSpCOFINS, ZenlenexXml.LimpaString((d.pCOFINS / 100).ToString("F4", CultureInfo.InvariantCulture)));
                                    }
                                    else
                                    {
                                        TxtXmlDet.AppendFormat(paramImpoaCOFINSqBCProd, ZenlenexXml.LimpaString(d.qBCProd_COFINS.ToString("F4", CultureInfo.InvariantCulture)));
                                        TxtXmlDet.AppendFormat(paramImpoaCOFINSvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_COFINS.ToString("F4", CultureInfo.InvariantCulture)));
                                    }

                                    TxtXmlDet.Append("</COFINSOutr>");
                                    break;
                                }
                            default:
                                {
                                    throw new Exception("A tributação de COFINS " + d.CST_COFINS + " não é aceita pelo SAT.");
                                }
                        }

                        TxtXmlDet.Append("</COFINS>");

                        // COFINSST is optional like PISST. It is written when any of its four
                        // inputs is positive, and vBC_COFINSST chooses between the base form and
                        // the quantity form.
                        if ((d.vBC_COFINSST > 0) || (d.pCOFINS_COFINSST > 0) || (d.qBCProd_COFINSST > 0) || (d.vAliqProd_COFINSST > 0))
                        {
                            string paramImpoaCOFINSSTvBC = "<vBC>{0}</vBC>";
                            string paramImpoaCOFINSSTpCOFINS = "<pCOFINS>{0}</pCOFINS>";
                            string paramImpoaCOFINSSTqBCProd = "<qBCProd>{0}</qBCProd>";
                            string paramImpoaCOFINSSTvAliqProd = "<vAliqProd>{0}</vAliqProd>";

                            TxtXmlDet.Append("<COFINSST>");

                            if (d.vBC_COFINSST > 0)
                            {
                                TxtXmlDet.AppendFormat(paramImpoaCOFINSSTvBC, ZenlenexXml.LimpaString(d.vBC_COFINSST.ToString("F2", CultureInfo.InvariantCulture)));
                                TxtXmlDet.AppendFormat(paramImpoaCOFINSSTpCOFINS, ZenlenexXml.LimpaString((d.pCOFINS_COFINSST / 100).ToString("F4", CultureInfo.InvariantCulture)));
                            }
                            else
                            {
                                TxtXmlDet.AppendFormat(paramImpoaCOFINSSTqBCProd, ZenlenexXml.LimpaString(d.qBCProd_COFINSST.ToString("F4", CultureInfo.InvariantCulture)));
                                TxtXmlDet.AppendFormat(paramImpoaCOFINSSTvAliqProd, ZenlenexXml.LimpaString(d.vAliqProd_COFINSST.ToString("F4", CultureInfo.InvariantCulture)));
                            }
                            TxtXmlDet.Append("</COFINSST>");
                        }

                        // The ISSQN group is driven by vAliq_ISS alone: a zero rate drops the
                        // whole group even if other ISS fields are filled. Inside it, deduction,
                        // rate, cNatOp and indIncFisc are always written, and cMunFG, cListServ
                        // and cServTribMun only when non-empty.
                        if (d.vAliq_ISS > 0)
                        {
                            string paramImpoaISSvDeducISSQN = "<vDeducISSQN>{0}</vDeducISSQN>";
                            string paramImpoaISSvAliq = "<vAliq>{0}</vAliq>";
                            string paramImpoaISScMunFG = "<cMunFG>{0}</cMunFG>";
                            string paramImpoaISScListServ = "<cListServ>{0}</cListServ>";
                            string paramImpoaISScServTribMun = "<cServTribMun>{0}</cServTribMun>";
                            string paramImpoaISScNatOp = "<cNatOp>{0}</cNatOp>";
                            string paramImpoaISSindIncFisc = "<indIncFisc>{0}</indIncFisc>";

                            TxtXmlDet.Append("<ISSQN>");
                            TxtXmlDet.AppendFormat(paramImpoaISSvDeducISSQN, ZenlenexXml.LimpaString(d.vDeducISSQN.ToString("F2", CultureInfo.InvariantCulture)));
                            TxtXmlDet.AppendFormat(paramImpoaISSvAliq, ZenlenexXml.LimpaString(d.vAliq_ISS.ToString("F2", CultureInfo.InvariantCulture)));

                            if (!string.IsNullOrEmpty(d.cMunFG_ISS))
                            {
                                TxtXmlDet.AppendFormat(paramImpoaISScMunFG, ZenlenexXml.LimpaString(Converte.CString(d.cMunFG_ISS, 7)));
                            }

                            if (!string.IsNullOrEmpty(d.cListServ_ISS))
                            {
                                TxtXmlDet.AppendFormat(paramImpoaISScListServ, ZenlenexXml.LimpaString(Converte.CString(d.cListServ_ISS, 5)));
                            }

                            if (!string.IsNullOrEmpty(d.cServTribMun_ISS))
                            {
                                TxtXmlDet.AppendFormat(paramImpoaISScServTribMun, ZenlenexXml.LimpaString(Converte.CString(d.cServTribMun_ISS, 20)));
                            }

                            TxtXmlDet.AppendFormat(paramImpoaISScNatOp, ZenlenexXml.LimpaString(Converte.CString(d.cNatOp_ISS, 2)));
                            TxtXmlDet.AppendFormat(paramImpoaISSindIncFisc, ZenlenexXml.LimpaString(Converte.CString(d.indIncFisc_ISS, 1)));
                            TxtXmlDet.Append("</ISSQN>");
                        }
                        TxtXmlDet.Append("</imposto>");
                        TxtXmlDet.Append("</det>");
                    }

                    return TxtXmlDet.ToString();
                }
                catch (Exception Err)
                {
                    // Reached for a rejected ICMS, PIS or COFINS code or any failing field. The
                    // partial fragment is discarded, and ToXml stops on the RetNumero value.
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes do Totalizador do Cupom Fiscal Eletrônico
            /// </summary>
            private string total_xmlCFe(total xTotal)
            {
                // Writes the total group, which is always present, even when empty. Only one
                // subtotal adjustment is written: a positive vAcresSubtot wins, and vDescSubtot is
                // then ignored. When both are positive, only the surcharge reaches the XML.
                try
                {
                    StringBuilder TxtXmlTotal = new StringBuilder();

                    string paramTotalvAcresSubtot = "<vAcresSubtot>{0}</vAcresSubtot>";
                    string paramTotalvDescSubtot = "<vDescSubtot>{0}</vDescSubtot>";

                    TxtXmlTotal.Append("<total>");

                    if (xTotal.vAcresSubtot > 0)
                    {
                        TxtXmlTotal.Append("<DescAcrEntr>");
                        // The Replace chain turns a number written with dot thousands and comma
                        // decimals into invariant form. For example, "1.234,50" becomes "1234,50"
                        // and then "1234.50". The result depends on the text layout that
                        // Converte.CStringDecimal produces.
                        TxtXmlTotal.AppendFormat(paramTotalvAcresSubtot, ZenlenexXml.LimpaString(Converte.CStringDecimal(xTotal.vAcresSubtot, 2).Replace(".", "").Replace(",", ".")));
                        TxtXmlTotal.Append("</DescAcrEntr>");
                    }
                    else if (xTotal.vDescSubtot > 0)
                    {
                        TxtXmlTotal.Append("<DescAcrEntr>");
                        TxtXmlTotal.AppendFormat(paramTotalvDescSubtot, ZenlenexXml.LimpaString(Converte.CStringDecimal(xTotal.vDescSubtot, 2).Replace(".", "").Replace(",", ".")));
                        TxtXmlTotal.Append("</DescAcrEntr>");
                    }

                    if (xTotal.vCFeLei12741 > 0)
                    {
                        string paramTotalvCFeLei12741 = "<vCFeLei12741>{0}</vCFeLei12741>";
                        TxtXmlTotal.AppendFormat(paramTotalvCFeLei12741, ZenlenexXml.LimpaString(Converte.CStringDecimal(xTotal.vCFeLei12741, 2).Replace(".", "").Replace(",", ".")));
                    }

                    TxtXmlTotal.Append("</total>");

                    return TxtXmlTotal.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes dos Meios de Pagamentos do Cupom Fiscal Eletrônico
            /// </summary>
            private string pgto_xmlCFe(Payments xPgto)
            {
                // Writes one MP element per entry, in MeiosDePagamento order. A null xPgto or a
                // null list throws and fails the build, while an empty list gives an empty pgto
                // element.
                try
                {
                    StringBuilder TxtXmlPgto = new StringBuilder();
                    string paramPgtocMP = "<cMP>{0}</cMP>";
                    string paramPgtovMP = "<vMP>{0}</vMP>";
                    string paramPgtocAdmC = "<cAdmC>{0}</cAdmC>";

                    TxtXmlPgto.Append("<pgto>");

                    foreach (Payments.PaymentEntry d in xPgto.MeiosDePagamento)
                    {
                        TxtXmlPgto.Append("<MP>");
                        // The payment type passes through Converte.CInt and is written with at
                        // least two digits, so a value of 3 becomes "03" and 99 stays "99".
                        TxtXmlPgto.AppendFormat(paramPgtocMP, ZenlenexXml.LimpaString(Converte.CInt(d.cMP).ToString("00")));
                        // The amount passes through Converte.CDecimal with 2 and is printed with
                        // the invariant culture, so the decimal separator is always a dot,
                        // whatever the machine culture.
                        TxtXmlPgto.AppendFormat(paramPgtovMP, ZenlenexXml.LimpaString(Converte.CDecimal(d.vMP, 2).ToString(CultureInfo.InvariantCulture)));
                        if (d.cMP == Payments.TipoPagamento.Cartao_de_Credito || d.cMP == Payments.TipoPagamento.Cartao_de_Debito)
                        {
                            // Somente é informado para as opções de cartão
                            if (d.cAdmC > 0)
                            {
                                // The card administrator code is zero-padded to three digits, so 5
                                // becomes "005". It is skipped for every non-card payment and for
                                // a code of 0 or less.
                                TxtXmlPgto.AppendFormat(paramPgtocAdmC, Alinhamento.AlinhaDireita(ZenlenexXml.LimpaString(d.cAdmC.ToString("000")), "0", 3));
                            }
                        }
                        TxtXmlPgto.Append("</MP>");
                    }
                    TxtXmlPgto.Append("</pgto>");
                    return TxtXmlPgto.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Retorna os detalhes das Informações Adicionais do Cupom Fiscal Eletrônico
            /// </summary>
            private string infAdic_xmlCFe(infAdic xInfAdic)
            {
                // Returns an empty string, not an empty element, when infCpl is null or empty, so
                // the XML then has no infAdic group at all. A null xInfAdic throws and fails the
                // build.
                try
                {
                    StringBuilder TxtXmlInfAdic = new StringBuilder();
                    string paramInfAdicinfCpl = "<infCpl>{0}</infCpl>";

                    if (!string.IsNullOrEmpty(xInfAdic.infCpl))
                    {
                        TxtXmlInfAdic.Append("<infAdic>");
                        TxtXmlInfAdic.AppendFormat(paramInfAdicinfCpl, ZenlenexXml.LimpaString(Converte.CString(xInfAdic.infCpl, 5000)));
                        TxtXmlInfAdic.Append("</infAdic>");
                    }
                    return TxtXmlInfAdic.ToString();
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return string.Empty;
                }
            }
            #endregion

            #region Grupos

            /// <summary>
            /// 3. Grupo de informações de identificação do Cupom Fiscal Eletrônico
            /// </summary>
            public class Identification
            {
                #region Propriedades

                /// <summary>
                /// Read by ide_xmlCFe. CNPJ is passed with a length of 14 and signAC with 344, and
                /// numeroCaixa is written with three digits. SatIdentification extends this class
                /// with fields that only exist in an emitted document.
                /// </summary>
                public string CNPJ { get; set; }
                public string signAC { get; set; }
                public int numeroCaixa { get; set; }

                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de informações de identificação do Cupom Fiscal Eletrônico
                /// </summary>
                public Identification() { }

                #endregion
            }

            /// <summary>
            /// 4. Grupo de identificação do emitente do Cupom Fiscal Eletrônico
            /// </summary>
            public class Issuer
            {
                #region Propriedades

                /// <summary>
                /// The issuer CNPJ is also compared with the recipient CNPJ in ToXml, so both must
                /// use the same text form for that check to work.
                /// </summary>
                public string CNPJ { get; set; }
                public string IE { get; set; }
                public string IM { get; set; }
                /// <summary>
                /// On a new object this defaults to NaoInformado (0), which makes emit_xmlCFe leave
                /// the tag out.
                /// </summary>
                public RegimeTributacaoISSQN cRegTribISSQN { get; set; }
                /// <summary>
                /// Always written, with a length of 1, even when null or empty.
                /// </summary>
                public string indRatISSQN { get; set; }

                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de identificação do emitente do Cupom Fiscal Eletrônico
                /// </summary>
                public Issuer()
                {
                }
                #endregion
                #region Enumeradores

                /// <summary>
                /// Regime de Tributação do ISSQN do Emitente
                /// </summary>
                public enum RegimeTributacaoISSQN : int
                {
                    /// <summary>
                    /// tag nao informada na NFCe
                    /// </summary>
                    NaoInformado = 0,
                    /// <summary>
                    /// 1 – Microempresa Municipal
                    /// </summary>
                    MicroempresaMunicipal = 1,
                    /// <summary>
                    /// 2 – Estimativa
                    /// </summary>
                    Estimativa = 2,
                    /// <summary>
                    /// 3 – Sociedade de Profissionais
                    /// </summary>
                    SociedadeDeProfissionais = 3,
                    /// <summary>
                    /// 4 – Cooperativa
                    /// </summary>
                    Cooperativa = 4,
                    /// <summary>
                    /// 5 – MEI- Microempreendedor Individual
                    /// </summary>
                    MEI = 5,
                }
                #endregion
            }

            /// <summary>
            /// 5. Grupo de identificação do destinatário do Cupom Fiscal Eletrônico
            /// </summary>
            public class Recipient
            {
                #region Propriedades

                /// <summary>
                /// When set, this must differ from the issuer CNPJ as an exact string, or ToXml
                /// fails with the same-CNPJ message. When CPF is also filled, CPF wins and this
                /// value is not written.
                /// </summary>
                public string CNPJ { get; set; }
                public string CPF { get; set; }
                public string xNome { get; set; }
                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de identificação do destinatário do Cupom Fiscal Eletrônico
                /// </summary>
                public Recipient()
                {
                    // Regras para CONSUMIDOR FINAL > Somente informar a tag CPF, passando o CPF e o Nome preenchido
                    // Regras para CONTRIBUINTE > Somente informar a tag CNPJ, passando o CNPJ e o Nome preenchido
                    // Em ambos os caso o Nome é opcional
                }

                #endregion
            }

            /// <summary>
            /// 6. Endereço de Entrega do Cupom Fiscal Eletrônico
            /// </summary>
            public class entrega
            {
                #region Propriedades

                /// <summary>
                /// Pass a null group to ToXml to omit delivery entirely. An instance always writes
                /// every field except an empty xCpl, with the street, number, district and city
                /// each passed with a length of 60 and UF with 2.
                /// </summary>
                public string xLgr { get; set; }
                public string nro { get; set; }
                public string xCpl { get; set; }
                public string xBairro { get; set; }
                public string xMun { get; set; }
                public string UF { get; set; }
                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de informações do endereço de entrega do Cupom Fiscal Eletrônico
                /// </summary>
                public entrega() { }
                #endregion
            }

            /// <summary>
            /// 7.1 Dados dos produtos e serviços por itens e toda a parte de impostos por itens
            /// </summary>
            public class LineItem
            {
                #region Propriedades

                /// <summary>
                /// ToXml writes this value unchanged as the det attribute, without checking order
                /// or duplicates.
                /// </summary>
                public short nItem { get; set; }
                public string cProd { get; set; }
                public string cEan { get; set; }
                public string xProd { get; set; }
                public string NCM { get; set; }
                /// <summary>
                /// 0 or below means no CEST. The form it takes in the XML depends on the data
                /// version, as described in det_xmlCFe.
                /// </summary>
                public int CEST { get; set; }
                /// <summary>
                /// Kept as text. Only a value that Converte.CLong turns into a positive number is
                /// written, as an obsFiscoDet entry.
                /// </summary>
                public string CodANP { get; set; }
                public string CFOP { get; set; }
                public string uCom { get; set; }
                /// <summary>
                /// Written with four decimals and a dot separator, while vUnCom uses three
                /// decimals.
                /// </summary>
                public decimal qCom { get; set; }
                public decimal vUnCom { get; set; }
                public string indRegra { get; set; }
                public decimal vDesc { get; set; }
                public decimal vOutro { get; set; }
                public Int32 Orig { get; set; }
                /// <summary>
                /// A two-digit CST or three-digit CSOSN as text. Only the codes listed in
                /// det_xmlCFe's switch are accepted, and anything else fails the build.
                /// </summary>
                public string CST_CSOSN { get; set; }
                public decimal pICMS { get; set; }
                public string CST_PIS { get; set; }
                public decimal vBC_PIS { get; set; }
                /// <summary>
                /// A percentage. It is divided by 100 when written, so 1.65 appears as "0.0165".
                /// </summary>
                public decimal pPIS { get; set; }
                public decimal qBCProd_PIS { get; set; }
                public decimal vAliqProd_PIS { get; set; }
                public decimal vBC_PISST { get; set; }
                public decimal pPIS_PISST { get; set; }
                public decimal qBCProd_PISST { get; set; }
                public decimal vAliqProd_PISST { get; set; }
                public string CST_COFINS { get; set; }
                public decimal vBC_COFINS { get; set; }
                public decimal pCOFINS { get; set; }
                public decimal qBCProd_COFINS { get; set; }
                public decimal vAliqProd_COFINS { get; set; }
                public decimal vBC_COFINSST { get; set; }
                public decimal pCOFINS_COFINSST { get; set; }
                public decimal qBCProd_COFINSST { get; set; }
                public decimal vAliqProd_COFINSST { get; set; }
                public decimal vDeducISSQN { get; set; }
                /// <summary>
                /// The presence switch for the ISSQN group: only a positive value writes it.
                /// </summary>
                public decimal vAliq_ISS { get; set; }
                public string cMunFG_ISS { get; set; }
                public string cListServ_ISS { get; set; }
                public string cServTribMun_ISS { get; set; }
                public string cNatOp_ISS { get; set; }
                public string indIncFisc_ISS { get; set; }
                /// <summary>
                /// Always written per item with two decimals, and printed in parentheses by the
                /// two-line item layout.
                /// </summary>
                public decimal vItem12741 { get; set; }
                /// <summary>
                /// Not written by ToXml. It is filled only when SatReceiptPrinter reads an XML
                /// back, and then printed under the item.
                /// </summary>
                public string infAdProd { get; set; }
                #endregion
            }

            /// <summary>
            /// 8. Totalizador do Cupom Fiscal Eletrônico
            /// </summary>
            public class total
            {
                #region Propriedades

                /// <summary>
                /// Only one adjustment reaches the XML: vAcresSubtot wins when both are positive.
                /// </summary>
                public decimal vDescSubtot { get; set; }
                public decimal vAcresSubtot { get; set; }
                /// <summary>
                /// Written only when positive, and printed by SatReceiptPrinter in the tax
                /// paragraph.
                /// </summary>
                public decimal vCFeLei12741 { get; set; }

                #endregion

            }

            /// <summary>
            /// 9. Informações dos pagamentos do Cupom Fiscal Eletrônico
            /// </summary>
            public class Payments
            {
                #region Propriedades

                /// <summary>
                /// Backed by a field that starts as an empty list, so a new Payments can be filled
                /// with Add without assigning a list first. The setter also accepts null, in which
                /// case pgto_xmlCFe throws when it iterates.
                /// </summary>
                public List<PaymentEntry> MeiosDePagamento
                {
                    get { return _meiosdepagamento; }
                    set { _meiosdepagamento = value; }
                }
                private List<PaymentEntry> _meiosdepagamento = new List<PaymentEntry>();

                #endregion

                #region Construtor
                public Payments() { }
                #endregion

                #region Subclasse PaymentEntry
                public class PaymentEntry
                {
                    /// <summary>
                    /// Only the credit and debit card members also allow cAdmC to be written.
                    /// </summary>
                    public TipoPagamento cMP { get; set; }
                    public decimal vMP { get; set; }
                    /// <summary>
                    /// Written only for card payments and only when positive, zero-padded to three
                    /// digits.
                    /// </summary>
                    public int cAdmC { get; set; }
                }
                #endregion

                #region Enumeradores
                /// <summary>
                /// Tipo de Pagamento
                /// </summary>
                public enum TipoPagamento : int
                {
                    /// <summary>
                    /// Dinheiro
                    /// </summary>
                    Dinheiro = 1,
                    /// <summary>
                    /// Cheque
                    /// </summary>
                    Cheque = 2,
                    /// <summary>
                    /// Cartão de Crédito
                    /// </summary>
                    Cartao_de_Credito = 3,
                    /// <summary>
                    /// Cartão de Débito
                    /// </summary>
                    Cartao_de_Debito = 4,
                    /// <summary>
                    /// Crédito em Loja
                    /// </summary>
                    Credito_em_Loja = 5,
                    /// <summary>
                    /// Vale Alimentação
                    /// </summary>
                    Vale_Alimentacao = 10,
                    /// <summary>
                    /// Vale Refeição
                    /// </summary>
                    Vale_Refeicao = 11,
                    /// <summary>
                    /// Vale Presente
                    /// </summary>
                    Vale_Presente = 12,
                    /// <summary>
                    /// Vale Combustível
                    /// </summary>
                    Vale_Combustivel = 13,
                    /// <summary>
                    /// Outros
                    /// </summary>
                    Outros = 99
                }

                #endregion
            }

            /// <summary>
            /// 12. Informações Adicionais do Cupom Fiscal Eletrônico
            /// </summary>
            public class infAdic
            {
                #region Propriedade

                /// <summary>
                /// Passed with a length of 5000 when written. Null or empty omits the infAdic
                /// group.
                /// </summary>
                public string infCpl { get; set; }


                #endregion
            }
            #endregion
        }
        #endregion
        #region Cupom Fiscal Eletrônico SAT (CFe) Cancelamento
        /// <summary>
        /// Cupom Fiscal Eletrônico Cancelamento SAT
        /// </summary>
        public class CFeCanc
        {
            #region Propriedades

            /// <summary>
            /// Set to 1 with the exception message when xmlCFeCanc fails.
            /// </summary>
            public int RetNumero { get; set; }
            public string RetTexto { get; set; }
            #endregion

            #region Funções

            /// <summary>
            /// Retorna o XML preenchido do Cupom Fiscal Eletronico de Cancelamento
            /// </summary>
            public string xmlCFeCanc(string xVersao, CancelInfo xInfCFe, CancelIdentification xIde, CancelRecipient xDest)
            {
                // Builds a cancellation document directly, without section helpers. It holds the
                // chCanc attribute, the ide group and an optional recipient document, and writes
                // emit, total and infAdic as empty elements. A null xInfCFe or xIde throws into
                // the single catch below, and the method returns null.
                StringBuilder TxtXml = new StringBuilder();

                try
                {
                    TxtXml.Append("<CFeCanc>");
                    // chCanc is passed with a length of 47 and written through AtributoXml because
                    // it is an attribute value.
                    TxtXml.AppendFormat("<infCFe chCanc=\"{0}\">", ZenlenexXml.AtributoXml(Converte.CString(xInfCFe.chCanc, 47)));

                    TxtXml.Append("<ide>");
                    TxtXml.AppendFormat("<CNPJ>{0}</CNPJ>", ZenlenexXml.LimpaString(Converte.CString(xIde.CNPJ, 14)));
                    TxtXml.AppendFormat("<signAC>{0}</signAC>", ZenlenexXml.LimpaString(Converte.CString(xIde.signAC, 344)));
                    // Unlike SaleDocument's ide, numeroCaixa is only formatted with "000" here and
                    // gets no extra right alignment.
                    TxtXml.AppendFormat("<numeroCaixa>{0}</numeroCaixa>", ZenlenexXml.LimpaString(xIde.numeroCaixa.ToString("000")));
                    TxtXml.Append("</ide>");

                    TxtXml.Append("<emit>");
                    TxtXml.Append("</emit>");

                    TxtXml.Append("<dest>");
                    // The recipient document is carried only when the version, read through
                    // CStringNumeros and CInt, is 6 or less; otherwise the dest element stays
                    // empty. Because of the && order, xDest is not touched at all for higher
                    // versions. The tag depends only on length: exactly 11 characters gives CPF,
                    // and any other length CNPJ, so a 12-character value is written as CNPJ.
                    if (Converte.CInt(Converte.CStringNumeros(xVersao)) <= 6 && !string.IsNullOrEmpty(xDest.DocumentoCPF_CNPJ))
                    {
                        if (xDest.DocumentoCPF_CNPJ.Length == 11)
                        {
                            TxtXml.AppendFormat("<CPF>{0}</CPF>", ZenlenexXml.LimpaString(Converte.CString(xDest.DocumentoCPF_CNPJ, 11)));
                        }
                        else
                        {
                            TxtXml.AppendFormat("<CNPJ>{0}</CNPJ>", ZenlenexXml.LimpaString(Converte.CString(xDest.DocumentoCPF_CNPJ, 14)));
                        }
                    }
                    TxtXml.Append("</dest>");

                    TxtXml.Append("<total>");
                    TxtXml.Append("</total>");

                    TxtXml.Append("<infAdic>");
                    TxtXml.Append("</infAdic>");
                    TxtXml.Append("</infCFe>");
                    TxtXml.Append("</CFeCanc>");
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;
                    return null;
                }

                return TxtXml.ToString();
            }
            #endregion

            #region Grupos

            /// <summary>
            /// 31. Grupo de informações do Cupom Fiscal Eletrônico
            /// </summary>
            public class CancelInfo
            {
                #region Propriedades

                /// <summary>
                /// Written as the chCanc attribute of infCFe, passed with a length of 47.
                /// </summary>
                public string chCanc { get; set; }

                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de informações do Cupom Fiscal Eletrônico
                /// </summary>
                public CancelInfo() { }
                #endregion
            }

            /// <summary>
            /// 32.1 Grupo de informações de identificação do Cupom Fiscal Eletrônico de Cancelamento
            /// </summary>
            public class CancelIdentification
            {
                #region Propriedades

                public string CNPJ { get; set; }
                public string signAC { get; set; }
                public int numeroCaixa { get; set; }

                #endregion

                public CancelIdentification() { }
            }

            /// <summary>
            /// 35. Grupo de informações do destinatário do Cupom Fiscal Eletrônico de Cancelamento
            /// </summary>
            public class CancelRecipient
            {
                #region Propriedades

                /// <summary>
                /// Its length alone decides the tag: 11 characters gives CPF, and anything else
                /// CNPJ. It is used only for versions 6 or below.
                /// </summary>
                public string DocumentoCPF_CNPJ { get; set; }

                #endregion

            }
            #endregion
        }
        #endregion

        #region Cupom Fiscal Eletrônico SAT (CFe) Estrutura
        /// <summary>
        /// Cupom Fiscal Eletrônico Estrutura SAT
        /// </summary>
        public class SatReceiptPrinter
        {
            #region Propriedades

            /// <summary>
            /// Instance status used by the private reading helpers. Each Preenche method sets 1 and
            /// a Portuguese message on failure, and the static entry points copy these values into
            /// their out parameters. Each static call creates a fresh instance, so no value carries
            /// over between calls.
            /// </summary>
            public int RetNumero { get; set; }
            public string RetTexto { get; set; }

            /// <summary>
            /// Enumeração que armazena os tipos de impressoras disponíveis para realização de impressões dos SAT
            /// </summary>
            public enum ModeloImpressora : int
            {
                /// <summary>
                /// Impressora de cupom mini cinco detalhes por linha até impressoras de grande formato, que aceitem acima de 40 caracteres
                /// </summary>
                Mini,
                /// <summary>
                /// Impressoras de cupom mini cinco detalhes por linha, Ruby, Bematech, Daruma e Epson
                /// </summary>
                Mini_UmaLinha,
                /// <summary>
                /// Impressoras de cupom mini dois detalhes por linha folgados, Ruby, Bematech, Daruma e Epson
                /// </summary>
                Mini_DuasLinhas,
                /// <summary>
                /// Impressoras de cupom mini sem detalhamento em tela, Ruby, Bematech, Daruma e Epson
                /// </summary>
                Mini_SemDet
            }

            #endregion

            #region Funções gerais de impressão SAT

            /// <summary>
            /// Função que converte texto recebido de aplicativos e dispositivos para o enumerador ModeloImpressora
            /// </summary>
            /// <param name="xDescModelo">descrição do modelo</param>
            /// <returns>LorvaRix.v006.Estrutura.SatReceiptPrinter.ModeloImpressora</returns>
            public static SatReceiptPrinter.ModeloImpressora Retorna_ModeloImpressora(string xDescModelo)
            {
                // Matching is case-insensitive through ToLower. Any other text, including "mini",
                // falls back to Mini. A null argument throws because ToLower is called on it.
                switch (xDescModelo.ToLower())
                {
                    case "mini_umalinha":
                        {
                            return SatReceiptPrinter.ModeloImpressora.Mini_UmaLinha;
                        }
                    case "mini_duaslinhas":
                        {
                            return SatReceiptPrinter.ModeloImpressora.Mini_DuasLinhas;
                        }
                    case "mini_semdet":
                        {
                            return SatReceiptPrinter.ModeloImpressora.Mini_SemDet;
                        }
                    default:
                        {
                            return SatReceiptPrinter.ModeloImpressora.Mini;
                        }
                }
            }
            /// <summary>
            /// Função que valida o tipo de impressora de acordo com o número informado
            /// </summary>
            /// <param name="xModelo">número de referência da impressora de uso do cliente</param>
            /// <returns>LorvaRix.v006.Estrutura.SatReceiptPrinter.ModeloImpressora</returns>
            public static SatReceiptPrinter.ModeloImpressora Retorna_ModeloImpressora(int xModelo)
            {
                try
                {
                    // Enum.IsDefined accepts exactly 0 to 3, the four members in declaration
                    // order. For example, 2 maps to Mini_DuasLinhas and 7 falls back to Mini.
                    if (Enum.IsDefined(typeof(SatReceiptPrinter.ModeloImpressora), xModelo))
                    {
                        return (SatReceiptPrinter.ModeloImpressora)xModelo;
                    }
                    else
                    {
                        return SatReceiptPrinter.ModeloImpressora.Mini;
                    }
                }
                catch
                {
                    return SatReceiptPrinter.ModeloImpressora.Mini;
                }
            }

            /// <summary>
            /// Prepara os dados de Impressão
            /// </summary>
            /// <param name="xModImpressao">Modelo de impressora que será usado para impressão</param>
            /// <param name="xQtdColunas">
            /// Quantidade de colunas que a impressora de cupom desta empresa possibilita impressão
            /// ex:
            /// 32 colunas por linha
            /// 48 colunas por linha
            /// 56 colunas por linha
            /// 64 colunas por linha
            /// (essas quantidade variam de acordo com o tipo de papel e fonte usada na impressora)
            /// </param>
            /// <param name="xArquivoXML">Arquivo XML que será impresso</param>
            /// <param name="xCasasDecimaisQtd">Quantidade de casas decimais</param>
            /// <param name="xCasasDecimaisValores">Casas decimais empregadas para valores financeiros</param>
            /// <param name="RetNumero">Nº do retorno</param>
            /// <param name="RetTexto">Descrição do retorno</param>
            /// <returns>Dados para impressão</returns>
            public static string RetornaImpressaoSAT(SatReceiptPrinter.ModeloImpressora xModImpressao, int xQtdColunas, string xArquivoXML,
                int xCasasDecimaisQtd, int xCasasDecimaisValores, out int RetNumero, out string RetTexto,
                string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                // Builds the whole receipt text in print order: the optional caller header, then
                // one condensed block with issuer header, item detail, totals and payments,
                // delivery, taxpayer notes, tax paragraph and footer, then the optional caller
                // footer. The XML is parsed once into a DataSet, and every section reads from its
                // named tables.
                SatReceiptPrinter CFeSat = new SatReceiptPrinter();
                RetNumero = 0;
                RetTexto = string.Empty;

                // On a blank input or any parse or read failure this returns null and leaves the
                // reason on the instance. The reason is copied into the out parameters just below.
                DataSet DsCFeSat = CFeSat.RetDsCFeSat(xArquivoXML);

                if (DsCFeSat == null)
                {
                    RetTexto = CFeSat.RetTexto;
                    RetNumero = CFeSat.RetNumero;
                    return null;
                }
                try
                {
                    StringBuilder vImp = new StringBuilder();
                    // The caller header and footer are appended verbatim outside the condensed
                    // block, so they can carry their own formatting tags.
                    if (!string.IsNullOrWhiteSpace(xCabecalhoGerencial))
                    {
                        vImp.Append(xCabecalhoGerencial);
                    }
                    vImp.Append("<cond>");
                    vImp.Append(CFeSat.Ret_ImpressaoCabecalho(DsCFeSat.Tables["tbNota"], xQtdColunas, false));

                    // Mini chooses one- or two-line detail from code length and width. Mini_SemDet
                    // prints no items and also skips the separator line that the other layouts add
                    // after the items.
                    switch (xModImpressao)
                    {
                        case SatReceiptPrinter.ModeloImpressora.Mini:
                            {
                                vImp.Append(CFeSat.Ret_ImpressaoDetalhesAuto(DsCFeSat.Tables["tbProdutoCompleto"], xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                                vImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                                break;
                            }
                        case SatReceiptPrinter.ModeloImpressora.Mini_DuasLinhas:
                            {
                                vImp.Append(CFeSat.Ret_ImpressaoDetalhesDuasLinhas(DsCFeSat.Tables["tbProdutoCompleto"], xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                                vImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                                break;
                            }
                        case SatReceiptPrinter.ModeloImpressora.Mini_UmaLinha:
                            {
                                vImp.Append(CFeSat.Ret_ImpressaoDetalhesUmaLinha(DsCFeSat.Tables["tbProdutoCompleto"], xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                                vImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                                break;
                            }
                        case SatReceiptPrinter.ModeloImpressora.Mini_SemDet:
                            {
                                break;
                            }
                    }

                    // tbNota holds a single row with document totals and change, while tbPgto
                    // holds one row per payment. Ret_ImpressaoTotal needs both.
                    vImp.Append(CFeSat.Ret_ImpressaoTotal(DsCFeSat.Tables["tbNota"], DsCFeSat.Tables["tbPgto"], xQtdColunas));

                    // These two sections return an empty string when their data is absent, so the
                    // blank check keeps them out without adding empty lines.
                    string ImpEntrega = CFeSat.Ret_ImpressaoEnderecoEntrega(DsCFeSat.Tables["tbNota"], xQtdColunas);
                    if (!string.IsNullOrWhiteSpace(ImpEntrega))
                    {
                        vImp.Append(ImpEntrega);
                    }

                    string ImpObservacoesContribuinte = CFeSat.Ret_ImpressaoObservacoesContribuinte(DsCFeSat.Tables["tbNota"], xQtdColunas);
                    if (!string.IsNullOrWhiteSpace(ImpObservacoesContribuinte))
                    {
                        vImp.Append(ImpObservacoesContribuinte);
                    }

                    // Total_vcfelei12741 is read from the first tbNota row. The tax paragraph is
                    // printed even when the value is 0.
                    vImp.Append(CFeSat.Ret_ImpressaoLei12741(Converte.CDecimal(DsCFeSat.Tables["tbNota"].Rows[0]["Total_vcfelei12741"], 2), xQtdColunas));
                    vImp.Append(CFeSat.Ret_ImpressaoRodape(DsCFeSat.Tables["tbNota"], xQtdColunas));
                    vImp.Append("</cond>");

                    if (!string.IsNullOrWhiteSpace(xRodapeGerencial))
                    {
                        vImp.Append(xRodapeGerencial);
                    }

                    // Reached only when no step threw. Any exception above, for example a missing
                    // table row or an id too short for the footer grouping, is turned into an
                    // "Erro ao Imprimir" message and a null result.
                    RetTexto = "Impressão Realizada com Sucesso";
                    RetNumero = 0;
                    return vImp.ToString();
                }
                catch (Exception Err)
                {
                    RetTexto = "Erro ao Imprimir: " + Err.Message;
                    RetNumero = 1;
                    return null;
                }
            }

            /// <summary>
            /// Prepara os dados de Impressão e imprime o Cupom Fiscal do SAT
            /// </summary>
            /// <param name="xTipoImp">usb, serial e/ou lpt</param>
            /// <param name="xModImpressao">Modelo de impressora que será usado para impressão</param>
            /// <param name="xQtdColunas">
            /// Quantidade de colunas que a impressora de cupom desta empresa possibilita impressão
            /// ex:
            /// 40 colunas por linha
            /// 48 colunas por linha
            /// 56 colunas por linha
            /// 64 colunas por linha
            /// (essas quantidade variam de acordo com o tipo de papel e fonte usada na impressora)
            /// </param>
            /// <param name="xArquivoXML">Arquivo XML que será impresso</param>
            /// <param name="xNomeImpressora">Nome da Impressora na porta de USB Serial ou LPT</param>
            /// <param name="xCasasDecimaisQtd">Quantidade de casas decimais</param>
            /// <param name="xCasasDecimaisValores">Casas decimais empregadas para valores financeiros</param>
            public static void ImprimeCupomSAT(string xTipoImp, SatReceiptPrinter.ModeloImpressora xModImpressao, int xQtdColunas, string xArquivoXML, string xNomeImpressora,
                int xCasasDecimaisQtd, int xCasasDecimaisValores, out int RetNumero, out string RetTexto, string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                // Wraps RetornaImpressaoSAT and sends its text to the printer. When the build
                // fails, the out values it set are kept and nothing is printed. When printing
                // throws, the printer's message replaces them.
                RetNumero = 0;
                RetTexto = string.Empty;


                try
                {
                    // The out parameters of this method are passed straight through, so the
                    // RetNumero check below reflects the build result.
                    string vImp = RetornaImpressaoSAT(xModImpressao, xQtdColunas, xArquivoXML, xCasasDecimaisQtd, xCasasDecimaisValores, out RetNumero, out RetTexto, xCabecalhoGerencial, xRodapeGerencial);

                    // Returning here skips ImprimirPorta, so a failed build never sends a null
                    // text to the port.
                    if (RetNumero == 1)
                    {
                        return;
                    }

                    Impressao.ImprimirPorta(xTipoImp, vImp.ToString(), xNomeImpressora, 1);
                    RetTexto = "Impressão Realizada com Sucesso";
                    RetNumero = 0;
                }
                catch (Exception Err)
                {
                    RetTexto = "Erro ao Imprimir: " + Err.Message;
                    RetNumero = 1;
                }
            }

            /// <summary>
            /// Funçãoque prepara os dados de Impressão de cancelamento do cupom fiscal do SAT
            /// </summary>
            /// <param name="xModImpressao">Modelo de impressora que será usado para impressão</param>
            /// <param name="xQtdColunas">
            /// Quantidade de colunas que a impressora de cupom desta empresa possibilita impressão
            /// ex:
            /// 40 colunas por linha
            /// 48 colunas por linha
            /// 56 colunas por linha
            /// 64 colunas por linha
            /// (essas quantidade variam de acordo com o tipo de papel e fonte usada na impressora)
            /// </param>
            /// <param name="xArquivoXML">Arquivo XML que será impresso</param>
            /// <param name="xMotivoCancelamento">motivo do cancelamento (tamanho mínimo de 15 caracteres e tamanho máximo de 255 caracteres)</param>
            /// <param name="RetNumero">Nº de Retorno</param>
            /// <param name="RetTexto">Descrição do Retorno</param>
            public static string RetornaImpressaoSATCancelamento(SatReceiptPrinter.ModeloImpressora xModImpressao, int xQtdColunas, string xArquivoXML, string xMotivoCancelamento,
                out int RetNumero, out string RetTexto, string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                // Builds the cancellation receipt: the header with the cancel flag, the original
                // total, the reason and the footer. It uses the single table from
                // RetDsCFeSatCancelamento instead of a DataSet, which is why the shared helpers
                // take DataTable arguments.
                try
                {
                    SatReceiptPrinter CFeSat = new SatReceiptPrinter();
                    RetNumero = 0;
                    RetTexto = string.Empty;
                    // A blank XML or a missing required group gives null, and the instance status
                    // is copied out just below.
                    DataTable DtCFeSat = CFeSat.RetDsCFeSatCancelamento(xArquivoXML);

                    if (DtCFeSat == null)
                    {
                        RetTexto = CFeSat.RetTexto;
                        RetNumero = CFeSat.RetNumero;
                        return null;
                    }

                    StringBuilder vImp = new StringBuilder();
                    if (!string.IsNullOrWhiteSpace(xCabecalhoGerencial))
                    {
                        vImp.Append(xCabecalhoGerencial);
                    }

                    vImp.Append("<cond>");
                    vImp.Append(CFeSat.Ret_ImpressaoCabecalho(DtCFeSat, xQtdColunas, true));
                    vImp.Append("<n>");
                    // The total comes from Total_vcfe, which PreencheTotal read from the total
                    // group of the cancellation XML.
                    vImp.AppendLine("TOTAL R$ " + Converte.CStringDecimal(DtCFeSat.Rows[0]["Total_vcfe"], 2));
                    vImp.Append("</n>");

                    vImp.AppendLine();
                    if (!string.IsNullOrEmpty(xMotivoCancelamento))
                    {
                        // The reason is printed as given when it already contains "motivo" in any
                        // case; otherwise a label is added in front. For example, "erro no valor"
                        // prints as "Motivo do Cancelamento: erro no valor", while "Motivo: erro"
                        // is unchanged. An empty reason prints neither the text nor its separator.
                        vImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, xMotivoCancelamento.ToLower().Contains("motivo") ? xMotivoCancelamento : "Motivo do Cancelamento: " + xMotivoCancelamento, xQtdColunas, " "));
                        vImp.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                    }
                    vImp.AppendLine(CFeSat.Ret_ImpressaoRodape(DtCFeSat, xQtdColunas));
                    vImp.Append("</cond>");
                    if (!string.IsNullOrWhiteSpace(xRodapeGerencial))
                    {
                        vImp.Append(xRodapeGerencial);
                    }

                    RetTexto = "Impressão Realizada com Sucesso";
                    RetNumero = 0;
                    return vImp.ToString();
                }
                catch (Exception Err)
                {
                    RetTexto = "Erro ao Imprimir: " + Err.Message;
                    RetNumero = 1;
                    return null;
                }
            }

            /// <summary>
            /// Prepara os dados de Impressão e imprime o Cupom Fiscal do SAT de cancelamento
            /// </summary>
            /// <param name="xTipoImp">usb, serial e/ou lpt</param>
            /// <param name="xModImpressao">Modelo de impressora que será usado para impressão</param>
            /// <param name="xQtdColunas">
            /// Quantidade de colunas que a impressora de cupom desta empresa possibilita impressão
            /// ex:
            /// 40 colunas por linha
            /// 48 colunas por linha
            /// 56 colunas por linha
            /// 64 colunas por linha
            /// (essas quantidade variam de acordo com o tipo de papel e fonte usada na impressora)
            /// </param>
            /// <param name="xArquivoXML">Arquivo XML que será impresso</param>
            /// <param name="xMotivoCancelamento">motivo do cancelamento (tamanho mínimo de 15 caracteres e tamanho máximo de 255 caracteres)</param>
            /// <param name="xNomeImpressora">Nome da Impressora na porta de USB Serial ou LPT</param>
            /// <param name="RetNumero">Nº de Retorno</param>
            /// <param name="RetTexto">Descrição do Retorno</param>
            public static void ImprimeCupomSATCancelamento(string xTipoImp, SatReceiptPrinter.ModeloImpressora xModImpressao, int xQtdColunas, string xArquivoXML, string xMotivoCancelamento,
                string xNomeImpressora, out int RetNumero, out string RetTexto, string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                try
                {
                    // Same pattern as ImprimeCupomSAT: build first, return early with the
                    // builder's out values on failure, and print only on success.
                    string vImp = RetornaImpressaoSATCancelamento(xModImpressao, xQtdColunas, xArquivoXML, xMotivoCancelamento, out RetNumero, out RetTexto, xCabecalhoGerencial, xRodapeGerencial);

                    if (RetNumero == 1)
                    {
                        return;
                    }

                    Impressao.ImprimirPorta(xTipoImp, vImp.ToString(), xNomeImpressora, 1);
                    RetTexto = "Impressão Realizada com Sucesso";
                    RetNumero = 0;
                }
                catch (Exception Err)
                {
                    RetTexto = "Erro ao Imprimir: " + Err.Message;
                    RetNumero = 1;
                }
            }

            #endregion

            #region Funções de impressão SAT

            /// <summary>
            /// Retorna impressão do cabeçalho do cupom fiscal
            /// </summary>
            /// <param name="tbCabecalho">Conjunto de dados do cabeçalho</param>
            /// <param name="xQtdColunas">quantidade de colunas da impressora</param>
            /// <param name="cancelamento">Informa se o documento está ou não cancelado</param>
            /// <returns>string com texto</returns>
            private string Ret_ImpressaoCabecalho(DataTable tbCabecalho, int xQtdColunas, bool cancelamento)
            {
                // Reads only row 0, so it works with tbNota from the sale path and with the
                // cancellation table, which share the Emit_, Ide_ and Dest_ column names used
                // here. The layout changes at 40 columns: narrower printers get the trade name
                // wrapped in condensed text only, while wider ones get it expanded plus the legal
                // name below.
                StringBuilder txtImp = new StringBuilder();
                txtImp.Append("<centro>");

                //Se o nome fantasia não estiver preenchido, passar a razão social
                string nomeCom = Converte.ParseString(tbCabecalho.Rows[0]["Emit_xfant"]);
                // Falls back to the legal name when the trade name is null or empty. PreencheEmit
                // stores an empty string when the xFant element is missing.
                if (string.IsNullOrEmpty(Converte.ParseString(tbCabecalho.Rows[0]["Emit_xfant"])))
                {
                    nomeCom = Converte.CString(tbCabecalho.Rows[0]["Emit_xnome"]);
                }


                //Quando a impressora for de 32 colunas, usar fonte condensada no imnome empresa
                if (xQtdColunas < 40)
                {
                    txtImp.AppendLine("<cond>" + Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, nomeCom, xQtdColunas, " "));
                }
                else
                {
                    // At 40 columns or more the trade name is written in the expanded tag without
                    // wrapping, followed by the legal name wrapped to the width. When there is no
                    // trade name, both lines show Emit_xnome.
                    txtImp.AppendLine("<expandido>" + nomeCom + "</expandido>");
                    txtImp.Append("<cond>");
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Converte.CString(tbCabecalho.Rows[0]["Emit_xnome"]), xQtdColunas, " "));
                }

                txtImp.Append("<cond>");
                // Address parts are joined with single spaces, and empty parts are skipped. For
                // example, a street, a number, an empty complement and a district give "street
                // number district", followed by the city.
                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Converte.CString(tbCabecalho.Rows[0]["Emit_xlgr"]) +
                    (string.IsNullOrEmpty(Converte.CString(tbCabecalho.Rows[0]["Emit_nro"])) ? string.Empty : " " + Converte.CString(tbCabecalho.Rows[0]["Emit_nro"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbCabecalho.Rows[0]["Emit_xcpl"])) ? string.Empty : " " + Converte.CString(tbCabecalho.Rows[0]["Emit_xcpl"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbCabecalho.Rows[0]["Emit_xbairro"])) ? string.Empty : " " + Converte.CString(tbCabecalho.Rows[0]["Emit_xbairro"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbCabecalho.Rows[0]["Emit_xmun"])) ? string.Empty : " " + Converte.CString(tbCabecalho.Rows[0]["Emit_xmun"]))
                    , xQtdColunas, " "));

                //Quando a impressora for de 32 colunas, usar fonte condensada no cnpj e ie
                if (xQtdColunas < 40)
                {
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "CNPJ " + Funcoes.FormataDocumento(Converte.CString(tbCabecalho.Rows[0]["Emit_cnpj"])), xQtdColunas, " "));
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "IE " + Converte.CString(tbCabecalho.Rows[0]["Emit_ie"]), xQtdColunas, " "));

                }
                else
                {
                    // On wide printers CNPJ and IE share one line, separated by five spaces, and
                    // the IE part is left out when blank. On narrow printers each gets its own
                    // line, and the IE label prints even when its value is blank.
                    String strCNPJCPF_IE = string.Empty;
                    strCNPJCPF_IE += "CNPJ " + Funcoes.FormataDocumento(Converte.CString(tbCabecalho.Rows[0]["Emit_cnpj"]));
                    if (!string.IsNullOrWhiteSpace(Converte.CString(tbCabecalho.Rows[0]["Emit_ie"])))
                    {
                        strCNPJCPF_IE += "     IE " + Converte.CString(tbCabecalho.Rows[0]["Emit_ie"]);
                    }
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, strCNPJCPF_IE, xQtdColunas, " "));
                }
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                txtImp.Append("<n>");
                txtImp.AppendLine(Alinhamento.AlinhaCentro("Extrato No. " + Converte.CString(tbCabecalho.Rows[0]["Ide_ncfe"]), " ", xQtdColunas));
                txtImp.AppendLine(Alinhamento.AlinhaCentro("CUPOM FISCAL ELETRONICO - SAT", " ", xQtdColunas));
                if (cancelamento)
                {
                    // For a cancellation, the five characters at index 35 of Ide_id, which holds
                    // the chCanc key here, are read as an integer, so leading zeros disappear:
                    // "00123" prints as 123. A key shorter than 40 characters makes Substring
                    // throw, and the caller's catch reports that.
                    txtImp.AppendLine(Alinhamento.AlinhaCentro("CANCELAMENTO - CUPOM FISCAL No. " + Converte.CInt(tbCabecalho.Rows[0]["Ide_id"].ToString().Substring(35, 5)).ToString(), " ", xQtdColunas));
                }
                txtImp.Append("</n>");
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                if (cancelamento)
                {
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "DADOS DO CUPOM FISCAL ELETRONICO CANCELADO", xQtdColunas, " "));
                    txtImp.AppendLine();
                }

                // The consumer document prefers Dest_cpf and falls back to Dest_cnpj before
                // FormataDocumento. On a sale, the line appears only when the formatted value is
                // non-empty. A cancellation always prints it, with "Não Informado" when empty. The
                // separator after it is added only for sales that have a document.
                string CPF_CNPJ = Funcoes.FormataDocumento(string.IsNullOrWhiteSpace(Converte.CString(tbCabecalho.Rows[0]["Dest_cpf"])) ? Converte.CString(tbCabecalho.Rows[0]["Dest_cnpj"]) : Converte.CString(tbCabecalho.Rows[0]["Dest_cpf"]));
                if (CPF_CNPJ.Length > 0 | cancelamento)
                {
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "CPF/CNPJ do Consumidor: " + (CPF_CNPJ.Length > 0 ? CPF_CNPJ : "Não Informado"), xQtdColunas, " "));
                }
                if (!cancelamento && CPF_CNPJ.Length > 0)
                {
                    txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                }
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do detalhamento dos itens em uma linha
            /// </summary>
            /// <param name="tbDetalhes">Conjunto de dados com produtos</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <param name="xCasasDecimaisQtd">Quantidade de casas decimais</param>
            /// <param name="xCasasDecimaisValores">Casas decimais para valores monetários</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoDetalhesUmaLinha(DataTable tbDetalhes, int xQtdColunas, int xCasasDecimaisQtd, int xCasasDecimaisValores)
            {
                // Header and rows are sized to the full width. The fixed header text is 51
                // characters, and wider printers get the difference as spaces after DESC. At 56
                // columns, five spaces are inserted and the header still ends at column 56.
                StringBuilder txtImp = new StringBuilder();
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("###|COD|DESC"
                    + (xQtdColunas > 51 ? new String(' ', xQtdColunas - 51) : string.Empty) + "|QTD|UN|VL UN R$|(VL TR R$)*|VL ITEM R$", " ", xQtdColunas));
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                string vProduto;

                // codLen is the length of the longest product code among all rows, so every code
                // is padded to the same width. With no rows, FirstOrDefault returns null and the
                // indexer throws. Ret_ImpressaoDetalhesAuto or the top-level catch handles that.
                int codLen = tbDetalhes.AsEnumerable().AsQueryable().OrderByDescending(n => n["Det_cprod"].ToString().Length).FirstOrDefault()["Det_cprod"].ToString().Length;

                foreach (DataRow pr in tbDetalhes.Rows)
                {
                    // The right part holds the quantity with xCasasDecimaisQtd decimals, the unit,
                    // the unit price with xCasasDecimaisValores decimals and the item value
                    // right-aligned in 7 characters.
                    string descItemRow2 = " " + Converte.CStringDecimal(pr["Det_qcom"], xCasasDecimaisQtd) + " " + Converte.CString(pr["Det_ucom"])
                    + " x " + Converte.CStringDecimal(pr["Det_vuncom"], xCasasDecimaisValores) + " "
                    + Alinhamento.AlinhaDireita(Converte.CString(pr["Det_vprod"]), " ", 7);
                    // The left part is the item number as three digits, a space, the code padded
                    // to codLen and another space. With a 4-character longest code it is 9
                    // characters long.
                    string descItemRow1 = Converte.CInt(pr["Det_nItem"]).ToString("000") + " "
                        + Alinhamento.AlinhaEsquerda(Converte.CString(pr["Det_cprod"]), " ", codLen) + " ";
                    // The description receives whatever width is left after the two parts. At 48
                    // columns, with a 9-character left part and a 22-character right part, it is
                    // given 17 characters.
                    string descItemRow1Descricao = Converte.CString(pr["Det_xprod"], (xQtdColunas - descItemRow2.Length - descItemRow1.Length));
                    vProduto = descItemRow1 + descItemRow1Descricao;

                    // The right part is right-aligned into the remaining width, so a shortened
                    // description still leaves the line exactly as wide as the printer.
                    txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita(descItemRow2, " ", xQtdColunas - (vProduto.Length)));

                    // Additional product info, the item discount and surcharge, and the item's
                    // shares of the subtotal discount and surcharge each add a line only when
                    // present or positive. Amounts are printed as stored in the table.
                    if (Converte.ParseString(pr["Det_infadprod"]).Length > 0)
                    {
                        txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, pr["Det_infadprod"].ToString(), xQtdColunas, " "));
                    }
                    if (Converte.CDecimal(pr["Det_vdesc"].ToString(), 2) > 0)
                    {
                        vProduto = "Desconto sobre item";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("- " + Converte.CString(pr["Det_vdesc"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_voutro"].ToString(), 2) > 0)
                    {
                        vProduto = "Acrescimo sobre item";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("+ " + Converte.CString(pr["Det_voutro"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_vratdesc"].ToString(), 2) > 0)
                    {
                        vProduto = "Rateio de desconto sobre subtotal";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("- " + Converte.CString(pr["Det_vratdesc"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_vratacr"].ToString(), 2) > 0)
                    {
                        vProduto = "Rateio de acrescimo sobre subtotal";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("+ " + Converte.CString(pr["Det_vratacr"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                }
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do detalhamento dos itens em duas linhas
            /// </summary>
            /// <param name="tbDetalhes">Conjunto de dados com produtos</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <param name="xCasasDecimaisQtd">Quantidade de casas decimais</param>
            /// <param name="xCasasDecimaisValores">Casas decimais para valores monetários</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoDetalhesDuasLinhas(DataTable tbDetalhes, int xQtdColunas, int xCasasDecimaisQtd, int xCasasDecimaisValores)
            {
                StringBuilder txtImp = new StringBuilder();
                // The first header line is "###|", then COD centred in columns minus 32, then a
                // 28-character tail, which adds up to the full width. At 48 columns, COD is
                // centred in 16 characters.
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("###|" + Alinhamento.AlinhaCentro("COD", " ", xQtdColunas - 32)
                    + "|QTD|UN|VL UN R$|(VL TR R$)*", " ", xQtdColunas));
                // The second header line pads DESCRICAO to columns minus 12, so the 12-character
                // value label ends at the last column.
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("DESCRICAO", " ", xQtdColunas - 12) + "| VL ITEM R$");
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                string vProduto;
                int codLen = tbDetalhes.AsEnumerable().AsQueryable().OrderByDescending(n => n["Det_cprod"].ToString().Length).FirstOrDefault()["Det_cprod"].ToString().Length;

                foreach (DataRow pr in tbDetalhes.Rows)
                {
                    // Line one holds the item number and padded code on the left. On the right it
                    // holds the quantity, unit, unit price and, in parentheses, the item's
                    // approximate tax value from Det_vItem12741.
                    string descItemRow1 = " " + Converte.CStringDecimal(pr["Det_qcom"], xCasasDecimaisQtd) + " " + Converte.CString(pr["Det_ucom"])
                        + " x " + Converte.CStringDecimal(pr["Det_vuncom"], xCasasDecimaisValores) + " ("
                        + Converte.CString(pr["Det_vItem12741"]) + ")";

                    string nomeRow1 = Converte.CInt(pr["Det_nItem"]).ToString("000") + " "
                        + Alinhamento.AlinhaEsquerda(Converte.CString(pr["Det_cprod"]), " ", codLen) + " ";

                    txtImp.AppendLine(nomeRow1 + Alinhamento.AlinhaDireita(descItemRow1, " ", xQtdColunas - nomeRow1.Length));

                    // Line two puts the description on the left and the item value, with two
                    // decimals and two leading spaces, on the right. The description column is the
                    // width minus the length of that value text.
                    string descItemCompleta = "  " + Converte.CDecimal(pr["Det_vprod"], 2).ToString("F2");
                    txtImp.AppendLine(Alinhamento.AlinhaEsquerda(" " + pr["Det_xprod"].ToString(), " ", xQtdColunas - descItemCompleta.Length) + descItemCompleta);

                    if (Converte.ParseString(pr["Det_infadprod"]).Length > 0)
                    {
                        txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, pr["Det_infadprod"].ToString(), xQtdColunas, " "));
                    }
                    if (Converte.CDecimal(pr["Det_vdesc"].ToString(), 2) > 0)
                    {
                        vProduto = "Desconto sobre item";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("- " + Converte.CString(pr["Det_vdesc"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_voutro"].ToString(), 2) > 0)
                    {
                        vProduto = "Acrescimo sobre item";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("+ " + Converte.CString(pr["Det_voutro"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_vratdesc"].ToString(), 2) > 0)
                    {
                        vProduto = "Rateio de desconto sobre subtotal";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("- " + Converte.CString(pr["Det_vratdesc"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                    if (Converte.CDecimal(pr["Det_vratacr"].ToString(), 2) > 0)
                    {
                        vProduto = "Rateio de acrescimo sobre subtotal";
                        txtImp.AppendLine(vProduto + Alinhamento.AlinhaDireita("+ " + Converte.CString(pr["Det_vratacr"]), " ", xQtdColunas - (vProduto.Length)));
                    }
                }
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do detalhamento dos itens em duas ou uma linhas
            /// </summary>
            /// <param name="tbDetalhes">Conjunto de dados com produtos</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <param name="xCasasDecimaisQtd">Quantidade de casas decimais</param>
            /// <param name="xCasasDecimaisValores">Casas decimais para valores monetários</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoDetalhesAuto(DataTable tbDetalhes, int xQtdColunas, int xCasasDecimaisQtd, int xCasasDecimaisValores)
            {
                try
                {
                    // The two-line layout is chosen only when the longest code exceeds 5
                    // characters and the printer has fewer than 52 columns. A 7-character code
                    // gives two lines at 48 columns and one line at 56, and a 4-character code
                    // always gives one line. If the code scan throws, for example on an empty
                    // table, the two-line layout is tried instead.
                    int codLen = tbDetalhes.AsEnumerable().AsQueryable().OrderByDescending(n => n["Det_cprod"].ToString().Length).FirstOrDefault()["Det_cprod"].ToString().Length;

                    if (codLen > 5 && xQtdColunas < 52)
                    {
                        return (Ret_ImpressaoDetalhesDuasLinhas(tbDetalhes, xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                    }
                    else
                    {
                        return (Ret_ImpressaoDetalhesUmaLinha(tbDetalhes, xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                    }
                }
                catch
                {
                    return (Ret_ImpressaoDetalhesDuasLinhas(tbDetalhes, xQtdColunas, xCasasDecimaisQtd, xCasasDecimaisValores));
                }
            }

            /// <summary>
            /// Montagem do total da compra, formas de pagamento e troco
            /// </summary>
            /// <param name="tbTotal">Conjunto de dados de totalizadores</param>
            /// <param name="tbPgto">Conjunto de dados de pagamentos</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoTotal(DataTable tbTotal, DataTable tbPgto, int xQtdColunas)
            {
                // Reads the first tbNota row for sums and change, and every tbPgto row for the
                // payment lines.
                StringBuilder txtImp = new StringBuilder();

                // The SUBTOTAL block appears only when an item discount, item surcharge, subtotal
                // discount or subtotal surcharge is above zero. Otherwise the receipt goes
                // straight to TOTAL.
                if (Converte.CDecimal(tbTotal.Rows[0]["Total_vdesc"].ToString(), 2) > 0 ||
                    Converte.CDecimal(tbTotal.Rows[0]["Total_voutro"].ToString(), 2) > 0 ||
                    Converte.CDecimal(tbTotal.Rows[0]["Total_vdescsubtot"].ToString(), 2) > 0 ||
                    Converte.CDecimal(tbTotal.Rows[0]["Total_vacressubtot"].ToString(), 2) > 0)
                {
                    string vTxt = "SUBTOTAL";
                    // This guard triggers only at 8 columns or fewer, where the label leaves no
                    // room. Label and value are then wrapped and right-aligned instead.
                    if ((xQtdColunas - (vTxt.Length)) <= 0)
                    {
                        txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Direita, vTxt + " " +
                            Converte.CString(tbTotal.Rows[0]["Total_vprod"]), xQtdColunas, " "));
                    }
                    else
                    {
                        txtImp.AppendLine(vTxt + Alinhamento.AlinhaDireita(Converte.CString(tbTotal.Rows[0]["Total_vprod"]), " ", xQtdColunas - (vTxt.Length)));
                    }

                    if (Converte.CDecimal(tbTotal.Rows[0]["Total_vdesc"].ToString(), 2) > 0)
                    {
                        vTxt = " DESCONTO SOBRE ITENS";
                        txtImp.AppendLine(vTxt + Alinhamento.AlinhaDireita("-" + Converte.CString(tbTotal.Rows[0]["Total_vdesc"]), " ", xQtdColunas - (vTxt.Length)));
                    }

                    if (Converte.CDecimal(tbTotal.Rows[0]["Total_voutro"].ToString(), 2) > 0)
                    {
                        vTxt = " ACRESCIMO SOBRE ITENS";
                        txtImp.AppendLine(vTxt + Alinhamento.AlinhaDireita("+" + Converte.CString(tbTotal.Rows[0]["Total_voutro"]), " ", xQtdColunas - (vTxt.Length)));
                    }

                    if (Converte.CDecimal(tbTotal.Rows[0]["Total_vdescsubtot"].ToString(), 2) > 0)
                    {
                        vTxt = " DESCONTO SUBTOTAL";
                        txtImp.AppendLine(vTxt + Alinhamento.AlinhaDireita("- " + Converte.CString(tbTotal.Rows[0]["Total_vdescsubtot"]), " ", xQtdColunas - (vTxt.Length)));
                    }

                    if (Converte.CDecimal(tbTotal.Rows[0]["Total_vacressubtot"].ToString(), 2) > 0)
                    {
                        vTxt = "ACRESCIMO SUBTOTAL";
                        txtImp.AppendLine(vTxt + Alinhamento.AlinhaDireita("+ " + Converte.CString(tbTotal.Rows[0]["Total_vacressubtot"]), " ", xQtdColunas - (vTxt.Length)));
                    }
                }

                txtImp.Append("<n>");
                string strTmp = "TOTAL R$";
                // Total_vcfe is printed as stored in the table, without reformatting, and
                // right-aligned to the last column.
                txtImp.AppendLine(strTmp + Alinhamento.AlinhaDireita(tbTotal.Rows[0]["Total_vcfe"].ToString(), " ", xQtdColunas - (strTmp.Length)));
                txtImp.Append("</n>");

                //Tipos de pagamentos
                foreach (DataRow r in tbPgto.Rows)
                {
                    // Underscores in the stored payment type become spaces, so a member name such
                    // as Cartao_de_Credito prints with spaces. The replacement keeps the length,
                    // so subtracting the original length plus the leading space still ends the
                    // amount at the last column.
                    txtImp.AppendLine(" " + r["Pgto_cMP"].ToString().Replace("_", " ") + Alinhamento.AlinhaDireita(r["Pgto_vMP"].ToString(), " ", xQtdColunas - (r["Pgto_cMP"].ToString().Length + 1)));
                }

                // Change is read from Pgto_vtroco in tbNota, which RetTabNota copied from
                // SatPayments.vTroco, and it is printed only when positive.
                if (Converte.CDecimal(tbTotal.Rows[0]["Pgto_vtroco"], 2) > 0)
                {
                    //troco 
                    strTmp = "Troco R$";
                    txtImp.Append("<n>");
                    txtImp.AppendLine(strTmp + Alinhamento.AlinhaDireita(tbTotal.Rows[0]["Pgto_vtroco"].ToString(), " ", xQtdColunas - (strTmp.Length)));
                    txtImp.Append("</n>");
                }

                // xCampo and xTexto are printed, joined by a space, when either one is non-blank.
                if (!string.IsNullOrWhiteSpace(tbTotal.Rows[0]["InfAdic_xcampo"].ToString()) || !string.IsNullOrWhiteSpace(tbTotal.Rows[0]["InfAdic_xtexto"].ToString()))
                {
                    txtImp.Append(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, Converte.CString(tbTotal.Rows[0]["InfAdic_xcampo"]) + " " + Converte.CString(tbTotal.Rows[0]["InfAdic_xtexto"]), xQtdColunas, " "));
                }
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do endereço de entrega
            /// </summary>
            /// <param name="tbEndereco">Conjunto de dados de endereço</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoEnderecoEntrega(DataTable tbEndereco, int xQtdColunas)
            {
                // An empty street is taken as the sign that there is no delivery. PreencheEntrega
                // returns an empty object rather than null when the XML has no entrega group.
                if (string.IsNullOrWhiteSpace(tbEndereco.Rows[0]["Entrega_xlgr"].ToString()))
                {
                    return string.Empty;
                }

                StringBuilder txtImp = new StringBuilder();

                txtImp.AppendLine("DADOS PARA ENTREGA");
                // Address parts are joined with single spaces and empty parts skipped, in the same
                // way as the issuer address in the header, with the state added at the end.
                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "Endereco: " + Converte.CString(tbEndereco.Rows[0]["Entrega_xlgr"]) +
                    (string.IsNullOrEmpty(Converte.CString(tbEndereco.Rows[0]["Entrega_nro"])) ? string.Empty : " " + Converte.CString(tbEndereco.Rows[0]["Entrega_nro"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbEndereco.Rows[0]["Entrega_xcpl"])) ? string.Empty : " " + Converte.CString(tbEndereco.Rows[0]["Entrega_xcpl"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbEndereco.Rows[0]["Entrega_xbairro"])) ? string.Empty : " " + Converte.CString(tbEndereco.Rows[0]["Entrega_xbairro"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbEndereco.Rows[0]["Entrega_xmun"])) ? string.Empty : " " + Converte.CString(tbEndereco.Rows[0]["Entrega_xmun"])) +
                    (string.IsNullOrEmpty(Converte.CString(tbEndereco.Rows[0]["Entrega_uf"])) ? string.Empty : " " + Converte.CString(tbEndereco.Rows[0]["Entrega_uf"]))
                    , xQtdColunas, " "));
                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, "Destinatario: " + Converte.CString(tbEndereco.Rows[0]["Dest_xnome"]), xQtdColunas, " "));
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem das informações adicionais ao contribuinte se houver
            /// </summary>
            /// <param name="tbEndereco">Conjunto de dados</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoObservacoesContribuinte(DataTable tbEndereco, int xQtdColunas)
            {
                // Returns nothing when InfAdic_infcpl is blank, so the caller's blank check leaves
                // the section out.
                if (string.IsNullOrWhiteSpace(tbEndereco.Rows[0]["InfAdic_infcpl"].ToString()))
                {
                    return string.Empty;
                }

                StringBuilder txtImp = new StringBuilder();

                txtImp.AppendLine("OBSERVACOES DO CONTRIBUINTE");
                // Splits on the two characters backslash and n, not on a real newline. A text
                // containing a literal backslash-n sequence therefore prints as separate centred
                // lines.
                foreach (string txt in Converte.CString(tbEndereco.Rows[0]["InfAdic_infcpl"]).Split(new string[] { "\\n" }, StringSplitOptions.None))
                {
                    txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, txt, xQtdColunas, " "));
                }
                txtImp.AppendLine();

                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do parágrafo de valor aproximado de tributos do cupom
            /// </summary>
            /// <param name="ValorTributos">Valor dos tributos do cupom</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoLei12741(decimal ValorTributos, int xQtdColunas)
            {
                // Always prints the paragraph, with the value formatted to two decimals and
                // followed by a separator line, even when the value is 0.
                StringBuilder txtImp = new StringBuilder();

                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centralizado, String.Format("Valor aproximado dos tributos deste cupom (conforme Lei Fed. 12.741/2012) R$ {0}",
                    Converte.CStringDecimal(ValorTributos, 2)), xQtdColunas, " "));
                txtImp.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                return txtImp.ToString();
            }

            /// <summary>
            /// Montagem do rodapé do cupom fiscal
            /// </summary>
            /// <param name="tbRodape">Conjunto de dados de rodapé</param>
            /// <param name="xQtdColunas">Quantidade de colunas da impressora</param>
            /// <returns>Texto formatado</returns>
            private string Ret_ImpressaoRodape(DataTable tbRodape, int xQtdColunas)
            {
                StringBuilder txtImp = new StringBuilder();
                txtImp.Append("<n>");
                // The serial number gets dots inserted after its third and sixth characters, so
                // "123456789" becomes "123.456.789". The second index, 7, already counts the first
                // dot. A value shorter than 6 characters makes Insert throw.
                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "SAT No. " + Converte.CString(tbRodape.Rows[0]["Ide_nseriesat"]).Insert(3, ".").Insert(7, "."), xQtdColunas, " "));
                txtImp.Append("</n>");
                // Ide_demi is read as an eight-digit year-month-day number. The "####-##-##"
                // pattern puts dashes back in before CDate parses it for dd/MM/yyyy output.
                // Ide_hemi goes through "##:##:##", which drops a leading zero, so "093005" prints
                // as "9:30:05".
                txtImp.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Converte.CDate(Converte.CLong(tbRodape.Rows[0]["Ide_demi"]).ToString("####-##-##"), false).ToString("dd/MM/yyyy") + " - " + Converte.CLong(tbRodape.Rows[0]["Ide_hemi"]).ToString("##:##:##"), xQtdColunas, " "));
                txtImp.AppendLine();
                // Removing "CFe" from the id leaves the key text that feeds the grouped line, the
                // barcode and the QR code.
                string tpGID = Converte.CString(tbRodape.Rows[0]["Ide_id"]).Replace("CFe", string.Empty);

                string gID = tpGID;
                // Inserts a space at indexes 4, 9, and so on up to 49, ten in all. Each earlier
                // insert shifts the text, so the result is groups of four characters, and a
                // 44-character key becomes eleven groups. A key too short for the later indexes
                // makes Insert throw, and the caller's catch reports that.
                for (int i = 4; i < 54; i += 5)
                {
                    gID = gID.Insert(i, " ");
                }

                // The QR payload uses the raw document without formatting: the CPF if present,
                // otherwise the CNPJ, otherwise empty.
                string CPF_CNPJ = string.Empty;
                if (!string.IsNullOrWhiteSpace(Converte.CString(tbRodape.Rows[0]["Dest_cpf"])))
                {
                    CPF_CNPJ = Converte.CString(tbRodape.Rows[0]["Dest_cpf"]);
                }
                else if (!string.IsNullOrWhiteSpace(Converte.CString(tbRodape.Rows[0]["Dest_cnpj"])))
                {
                    CPF_CNPJ = Converte.CString(tbRodape.Rows[0]["Dest_cnpj"]);
                }
                txtImp.Append("<centro> ");
                txtImp.AppendLine(gID);
                txtImp.Append("<esquerda>");
                txtImp.Append("<barcode altura=\"25\" largura=\"0\" legenda=\"0\" orientacao=\"0\">" + tpGID + "</barcode>");
                txtImp.Append("<centro>");
                // The QR payload joins five fields with "|": the key, the date and time run
                // together, the total with a dot decimal, the consumer document and the QR
                // signature.
                txtImp.AppendLine("<qrCODE>" + tpGID + "|" + Converte.CString(tbRodape.Rows[0]["Ide_demi"]) + Converte.CString(tbRodape.Rows[0]["Ide_hemi"]) + "|" + Converte.CDecimal(tbRodape.Rows[0]["Total_vcfe"], 2).ToString(CultureInfo.InvariantCulture) + "|" + CPF_CNPJ + "|" + Converte.CString(tbRodape.Rows[0]["Ide_assinaturaQRCODE"]) + "</qrCODE>");
                txtImp.Append(" <esquerda>");
                txtImp.AppendLine("<guilhotina>");

                return txtImp.ToString();
            }

            #endregion
            #region Funções Privadas SAT (Extração, Validação Extração do XML do CfeSAT e montagem do DataTable)

            /// <summary>
            /// Retorna um conjunto de dados com os dados carregados
            /// </summary>
            /// <param name="xArquivoXml">Xml Cf-eSat</param>
            /// <returns>DataSet com dados carregados</returns>
            private DataSet RetDsCFeSat(string xArquivoXml)
            {
                // Resets the instance status first, so after a failure only the current reason
                // remains. The group readers then run in order, and each returns null after
                // setting RetNumero and RetTexto itself. The first missing group stops the build,
                // and its message is what the caller sees.
                RetNumero = 0;
                RetTexto = string.Empty;

                if (string.IsNullOrWhiteSpace(xArquivoXml))
                {
                    RetNumero = 1;
                    RetTexto = "Informe o XML.";
                    return null;
                }

                try
                {

                    // XDocument.Parse throws on malformed XML, and the catch below reports the
                    // parser's message.
                    XDocument _x = XDocument.Parse(xArquivoXml, LoadOptions.None);

                    SatIdentification xIde = PreencheIde(ref _x, false);
                    if (xIde == null)
                    {
                        return null;
                    }
                    SatIssuer xEmit = PreencheEmit(ref _x);
                    if (xEmit == null)
                    {
                        return null;
                    }
                    SatRecipient xDest = PreencheDest(ref _x);
                    if (xDest == null)
                    {
                        return null;
                    }
                    // Delivery and additional information never fail just for being absent,
                    // because their readers then return an empty object. Only a malformed group
                    // stops the build.
                    entrega xEntrega = PreencheEntrega(ref _x);
                    if (xEntrega == null)
                    {
                        return null;
                    }
                    List<SatLineItem> xDetalhes = PreencheDet(ref _x);
                    if (xDetalhes == null)
                    {
                        return null;
                    }
                    total xTotal = PreencheTotal(ref _x);
                    if (xTotal == null)
                    {
                        return null;
                    }
                    SatPayments xPgto = PreenchePgto(ref _x);
                    if (xPgto == null)
                    {
                        return null;
                    }
                    infAdic xInfAdic = PreencheInfAdic(ref _x);
                    if (xInfAdic == null)
                    {
                        return null;
                    }

                    // RetornaImpressaoSAT looks up tables by the names set in the Ret_Tab methods,
                    // in particular tbNota, tbProdutoCompleto and tbPgto.
                    DataSet _ds = new DataSet("dsZenlenex006");
                    using (DataTable dtNota = RetTabNota(xIde, xEmit, xDest, xEntrega, xTotal, xPgto, xInfAdic))
                    {
                        _ds.Tables.Add(dtNota);
                    }

                    // The per-item and payment tables are created empty here and filled in the two
                    // loops below.
                    DataTable dtProdCompleto = RetTabProdutoCompleto();
                    DataTable dtProd = RetTabProduto();
                    DataTable dtICMS = RetTabProdutoIcms();
                    DataTable dtPIS = RetTabProdutoPis();
                    DataTable dtPIS_ST = RetTabProdutoPisST();
                    DataTable dtCOFINS = RetTabProdutoCofins();
                    DataTable dtCOFINS_ST = RetTabProdutoCofinsST();
                    DataTable dtISS = RetTabProdutoISSQN();
                    DataTable dtPgtoDet = RetTabPgtoDetalhes();

                    // Each item adds one row to each per-item table, so row order follows the
                    // order of det elements in the XML, and that is the order the items print in.
                    foreach (SatLineItem d in xDetalhes)
                    {
                        PreencheDataTableDetalhe(d, ref dtProdCompleto, ref dtProd, ref dtICMS, ref dtPIS, ref dtPIS_ST, ref dtCOFINS, ref dtCOFINS_ST, ref dtISS);
                    }

                    // Payments are stored in MP element order, which is the order the payment
                    // lines print in.
                    foreach (SaleDocument.Payments.PaymentEntry d in xPgto.MeiosDePagamento)
                    {
                        PreencheDataTablePgtoDetalhe(d, ref dtPgtoDet);
                    }

                    _ds.Tables.Add(dtProdCompleto);
                    _ds.Tables.Add(dtProd);
                    _ds.Tables.Add(dtICMS);
                    _ds.Tables.Add(dtPIS);
                    _ds.Tables.Add(dtPIS_ST);
                    _ds.Tables.Add(dtCOFINS_ST);
                    _ds.Tables.Add(dtISS);
                    _ds.Tables.Add(dtPgtoDet);

                    dtProdCompleto.Dispose();
                    dtProd.Dispose();
                    dtICMS.Dispose();
                    dtPIS.Dispose();
                    dtPIS_ST.Dispose();
                    dtCOFINS_ST.Dispose();
                    dtISS.Dispose();
                    dtPgtoDet.Dispose();

                    return _ds;
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;

                }
            }

            /// <summary>
            /// Retorna um conjunto de dados com os dados carregados
            /// </summary>
            /// <param name="xArquivoXml">Xml Cf-eSat Cancelamento</param>
            /// <returns>Dataset com dados carregados</returns>
            private DataTable RetDsCFeSatCancelamento(string xArquivoXml)
            {
                // Reads only the groups a cancellation print needs: ide, with the id taken from
                // chCanc, then emit, dest, total and infAdic. It returns a single table named
                // tbNota instead of a DataSet, and the same status rules apply as in RetDsCFeSat.
                RetNumero = 0;
                RetTexto = string.Empty;

                if (string.IsNullOrWhiteSpace(xArquivoXml))
                {
                    RetNumero = 1;
                    RetTexto = "Informe o XML.";
                    return null;
                }

                try
                {
                    XDocument _x = XDocument.Parse(xArquivoXml, LoadOptions.None);

                    SatIdentification xIde = PreencheIde(ref _x, true);
                    if (xIde == null)
                    {
                        return null;
                    }
                    SatIssuer xEmit = PreencheEmit(ref _x);
                    if (xEmit == null)
                    {
                        return null;
                    }
                    SatRecipient xDest = PreencheDest(ref _x);
                    if (xDest == null)
                    {
                        return null;
                    }
                    total xTotal = PreencheTotal(ref _x);
                    if (xTotal == null)
                    {
                        return null;
                    }
                    infAdic xInfAdic = PreencheInfAdic(ref _x);
                    if (xInfAdic == null)
                    {
                        return null;
                    }

                    // RetTabCancelamento uses the column names the shared header and footer
                    // helpers expect, so those helpers can read this table in place of the sale
                    // tbNota.
                    return (RetTabCancelamento(xIde, xEmit, xDest, xTotal, xInfAdic));
                }
                catch (Exception Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Identificação do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <param name="cancelamento">Informa se é cancelamento para retorno do Id</param>
            /// <returns>Objeto preenchido</returns>
            private SatIdentification PreencheIde(ref XDocument xDoc, bool cancelamento)
            {
                try
                {

                    // First() throws when there is no ide element, and the catch turns that into
                    // the Portuguese "not found" message. Missing child elements are left to
                    // Converte.CIntElement and CStringElement.
                    SatIdentification _idef = (from x in xDoc.Descendants("ide")
                                               select new SatIdentification()
                                               {
                                                   cUF = Converte.CIntElement(x.Element("cUF")),
                                                   cNF = Converte.CIntElement(x.Element("cNF")),
                                                   mod = (byte)Converte.CIntElement(x.Element("mod")),
                                                   nserieSAT = Converte.CStringElement(x.Element("nserieSAT"), 9),
                                                   nCFe = Converte.CIntElement(x.Element("nCFe")),
                                                   dEmi = Converte.CStringElement(x.Element("dEmi"), 8),
                                                   hEmi = Converte.CStringElement(x.Element("hEmi"), 6),
                                                   cDV = (byte)Converte.CIntElement(x.Element("cDV")),
                                                   tpAmb = (byte)Converte.CIntElement(x.Element("tpAmb")),
                                                   CNPJ = Converte.CStringElement(x.Element("CNPJ"), 14),
                                                   signAC = Converte.CStringElement(x.Element("signAC"), 344),
                                                   assinaturaQRCODE = Converte.CStringElement(x.Element("assinaturaQRCODE"), 344),
                                                   numeroCaixa = Converte.CIntElement(x.Element("numeroCaixa"))
                                               }).First();
                    // For cancellations the key is taken from the chCanc attribute of infCFe, and
                    // otherwise from its Id attribute. First() throws when the attribute is
                    // missing, which fails the whole read.
                    if (cancelamento)
                    {
                        _idef.id = Converte.CString(xDoc.Descendants("infCFe").Attributes("chCanc").First().Value);
                    }
                    else
                    {
                        _idef.id = Converte.CString(xDoc.Descendants("infCFe").Attributes("Id").First().Value);
                    }

                    return _idef;

                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de identificação do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Emitente do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private SatIssuer PreencheEmit(ref XDocument xDoc)
            {
                try
                {
                    // enderEmit is required: if it is missing, Element returns null and the member
                    // access throws, which fails the read. xFant, nro, xCpl and IM default to an
                    // empty string when absent, and cRegTribISSQN defaults to NaoInformado.
                    SatIssuer _emitf = (from x in xDoc.Descendants("emit")
                                        select new SatIssuer()
                                        {
                                            CNPJ = Converte.CStringElement(x.Element("CNPJ"), 14),
                                            xNome = Converte.CStringElement(x.Element("xNome"), 60),
                                            xFant = x.Element("xFant") == null ? string.Empty : Converte.CStringElement(x.Element("xFant"), 60),
                                            xLgr = Converte.CStringElement(x.Element("enderEmit").Element("xLgr"), 60),
                                            nro = x.Element("enderEmit").Element("nro") == null ? string.Empty : Converte.CStringElement(x.Element("enderEmit").Element("nro"), 60),
                                            xCpl = x.Element("enderEmit").Element("xCpl") == null ? string.Empty : Converte.CStringElement(x.Element("enderEmit").Element("xCpl"), 60),
                                            xBairro = Converte.CStringElement(x.Element("enderEmit").Element("xBairro"), 60),
                                            xMun = Converte.CStringElement(x.Element("enderEmit").Element("xMun"), 60),
                                            CEP = Converte.CStringElement(x.Element("enderEmit").Element("CEP"), 8),
                                            IE = Converte.CStringElement(x.Element("IE"), 14),
                                            IM = x.Element("IM") == null ? string.Empty : Converte.CStringElement(x.Element("IM"), 15),
                                            cRegTrib = (byte)Converte.CIntElement(x.Element("cRegTrib")),
                                            cRegTribISSQN = ((SaleDocument.Issuer.RegimeTributacaoISSQN)(x.Element("cRegTribISSQN") == null ? 0 : Converte.CIntElement(x.Element("cRegTribISSQN")))),
                                            indRatISSQN = Converte.CStringElement(x.Element("indRatISSQN"), 1)
                                        }).First();
                    return _emitf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados do emitente do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Destinatário do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private SatRecipient PreencheDest(ref XDocument xDoc)
            {
                try
                {
                    // All three children are optional and default to an empty string, but the dest
                    // element itself must exist or First() throws.
                    SatRecipient _destf = (from x in xDoc.Descendants("dest")
                                           select new SatRecipient()
                                           {
                                               CNPJ = x.Element("CNPJ") == null ? string.Empty : Converte.CStringElement(x.Element("CNPJ"), 14),
                                               CPF = x.Element("CPF") == null ? string.Empty : Converte.CStringElement(x.Element("CPF"), 11),
                                               xNome = x.Element("xNome") == null ? string.Empty : Converte.CStringElement(x.Element("xNome"), 60)
                                           }).First();
                    return _destf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados do destinatário do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Entrega do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private entrega PreencheEntrega(ref XDocument xDoc)
            {
                try
                {
                    // An absent entrega gives an empty object instead of null, so RetDsCFeSat
                    // carries on and Ret_ImpressaoEnderecoEntrega skips the section because the
                    // street is blank.
                    if (!xDoc.Descendants("entrega").Any())
                    {
                        return new entrega();
                    }

                    entrega _entregaf = (from x in xDoc.Descendants("entrega")
                                         select new entrega()
                                         {
                                             xLgr = Converte.CStringElement(x.Element("xLgr"), 60),
                                             nro = Converte.CStringElement(x.Element("nro"), 60),
                                             xCpl = x.Element("xCpl") == null ? string.Empty : Converte.CStringElement(x.Element("xCpl"), 60),
                                             xBairro = Converte.CStringElement(x.Element("xBairro"), 60),
                                             xMun = Converte.CStringElement(x.Element("xMun"), 60),
                                             UF = Converte.CStringElement(x.Element("UF"), 2)
                                         }).First();
                    return _entregaf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de entrega do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Detalhamento do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private List<SatLineItem> PreencheDet(ref XDocument xDoc)
            {
                // For ICMS, PIS and COFINS, the first descendant of the group element is its inner
                // variant, such as ICMS00 or PISAliq, and the fields are read from there. ICMS
                // takes CST when present and otherwise CSOSN. PISST and COFINSST have no inner
                // variant, so their fields are read directly.
                try
                {
                    // Reads every det in document order into SatLineItem. A det without a prod or
                    // imposto element throws on member access and fails the whole list. Tax groups
                    // that are absent default to 0 or an empty string.
                    List<SatLineItem> _detf = (from x in xDoc.Descendants("det")
                                               select new SatLineItem()
                                               {
                                                   // nItem comes from the attribute. CEST is read from
                                                   // a CEST element when there is one, and otherwise
                                                   // from an obsFiscoDet whose xCampoDet is exactly
                                                   // "Cod. CEST", so both forms written by det_xmlCFe
                                                   // are recognised. CodANP uses the same lookup with
                                                   // its own label.
                                                   nItem = (short)Converte.CInt(Converte.CStringAtributo(x.Attribute("nItem"), 3)),
                                                   cProd = Converte.CStringElement(x.Element("prod").Element("cProd"), 60),
                                                   cEan = Converte.CStringElement(x.Element("prod").Element("cEAN"), 14),
                                                   xProd = Converte.CStringElement(x.Element("prod").Element("xProd"), 120),
                                                   NCM = Converte.CStringElement(x.Element("prod").Element("NCM"), 8),
                                                   CEST = (x.Element("prod").Element("CEST") != null ? Converte.CIntElement(x.Element("prod").Element("CEST")) : Converte.CIntElement(x.Element("prod").Elements("obsFiscoDet").Where(d => (d.Attribute("xCampoDet").Value == "Cod. CEST"))?.FirstOrDefault()?.Element("xTextoDet"))),
                                                   CodANP = Converte.CStringElement(x.Element("prod").Elements("obsFiscoDet").Where(d => (d.Attribute("xCampoDet").Value == "Cód. Produto ANP"))?.FirstOrDefault()?.Element("xTextoDet"), 9),
                                                   CFOP = Converte.CStringElement(x.Element("prod").Element("CFOP"), 4),
                                                   uCom = Converte.CStringElement(x.Element("prod").Element("uCom"), 6),
                                                   qCom = Converte.CDecimalElement(x.Element("prod").Element("qCom"), 4),
                                                   vUnCom = Converte.CDecimalElement(x.Element("prod").Element("vUnCom"), 3),
                                                   vProd = Converte.CDecimalElement(x.Element("prod").Element("vProd"), 2),
                                                   indRegra = Converte.CStringElement(x.Element("prod").Element("indRegra"), 1),
                                                   vDesc = Converte.CDecimalElement(x.Element("prod").Element("vDesc"), 2),
                                                   vOutro = Converte.CDecimalElement(x.Element("prod").Element("vOutro"), 2),
                                                   vItem = Converte.CDecimalElement(x.Element("prod").Element("vItem"), 2),
                                                   vRatDesc = Converte.CDecimalElement(x.Element("prod").Element("vRatDesc"), 2),
                                                   vRatAcr = Converte.CDecimalElement(x.Element("prod").Element("vRatAcr"), 2),
                                                   vItem12741 = Converte.CDecimalElement(x.Element("imposto").Element("vItem12741"), 2),

                                                   Orig = (x.Element("imposto").Element("ICMS") == null ? 0 : Converte.CIntElement(x.Element("imposto").Element("ICMS").Descendants().First().Element("Orig"))),
                                                   CST_CSOSN = (x.Element("imposto").Element("ICMS") == null ? string.Empty : (x.Element("imposto").Element("ICMS").Descendants().First().Element("CST") == null ? Converte.CStringElement(x.Element("imposto").Element("ICMS").Descendants().First().Element("CSOSN"), 0) : Converte.CStringElement(x.Element("imposto").Element("ICMS").Descendants().First().Element("CST"), 0))),
                                                   pICMS = (x.Element("imposto").Element("ICMS") == null || x.Element("imposto").Element("ICMS").Descendants().First().Element("pICMS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ICMS").Descendants().First().Element("pICMS"), 2)),
                                                   vICMS = (x.Element("imposto").Element("ICMS") == null || x.Element("imposto").Element("ICMS").Descendants().First().Element("vICMS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ICMS").Descendants().First().Element("vICMS"), 2)),

                                                   CST_PIS = (x.Element("imposto").Element("PIS") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("PIS").Descendants().First().Element("CST"), 0)),
                                                   vBC_PIS = (x.Element("imposto").Element("PIS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PIS").Descendants().First().Element("vBC"), 2)),
                                                   pPIS = (x.Element("imposto").Element("PIS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PIS").Descendants().First().Element("pPIS"), 4)),
                                                   qBCProd_PIS = (x.Element("imposto").Element("PIS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PIS").Descendants().First().Element("qBCProd"), 4)),
                                                   vAliqProd_PIS = (x.Element("imposto").Element("PIS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PIS").Descendants().First().Element("vAliqProd"), 4)),
                                                   vPIS = (x.Element("imposto").Element("PIS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PIS").Descendants().First().Element("vPIS"), 2)),

                                                   vBC_PISST = (x.Element("imposto").Element("PISST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PISST").Element("vBC"), 2)),
                                                   pPIS_PISST = (x.Element("imposto").Element("PISST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PISST").Element("pPIS"), 4)),
                                                   qBCProd_PISST = (x.Element("imposto").Element("PISST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PISST").Element("qBCProd"), 4)),
                                                   vAliqProd_PISST = (x.Element("imposto").Element("PISST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PISST").Element("vAliqProd"), 4)),
                                                   vPIS_ST = (x.Element("imposto").Element("PISST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("PISST").Element("vPIS"), 2)),

                                                   CST_COFINS = (x.Element("imposto").Element("COFINS") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("CST"), 0)),
                                                   vBC_COFINS = (x.Element("imposto").Element("COFINS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("vBC"), 2)),
                                                   pCOFINS = (x.Element("imposto").Element("COFINS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("pCOFINS"), 4)),
                                                   qBCProd_COFINS = (x.Element("imposto").Element("COFINS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("qBCProd"), 4)),
                                                   vAliqProd_COFINS = (x.Element("imposto").Element("COFINS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("vAliqProd"), 4)),
                                                   vCOFINS = (x.Element("imposto").Element("COFINS") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINS").Descendants().First().Element("vCOFINS"), 2)),

                                                   vBC_COFINSST = (x.Element("imposto").Element("COFINSST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINSST").Element("vBC"), 2)),
                                                   pCOFINS_COFINSST = (x.Element("imposto").Element("COFINSST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINSST").Element("pCOFINS"), 4)),
                                                   qBCProd_COFINSST = (x.Element("imposto").Element("COFINSST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINSST").Element("qBCProd"), 4)),
                                                   vAliqProd_COFINSST = (x.Element("imposto").Element("COFINSST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINSST").Element("vAliqProd"), 4)),
                                                   vCOFINS_ST = (x.Element("imposto").Element("COFINSST") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("COFINSST").Element("vCOFINS"), 2)),

                                                   vDeducISSQN = (x.Element("imposto").Element("ISSQN") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ISSQN").Element("vDeducISSQN"), 2)),
                                                   vBC = (x.Element("imposto").Element("ISSQN") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ISSQN").Element("vBC"), 2)),
                                                   vAliq_ISS = (x.Element("imposto").Element("ISSQN") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ISSQN").Element("vAliq"), 2)),
                                                   vISSQN = (x.Element("imposto").Element("ISSQN") == null ? 0 : Converte.CDecimalElement(x.Element("imposto").Element("ISSQN").Element("vISSQN"), 2)),
                                                   cMunFG_ISS = (x.Element("imposto").Element("ISSQN") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("ISSQN").Element("cMunFG"), 7)),
                                                   cListServ_ISS = (x.Element("imposto").Element("ISSQN") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("ISSQN").Element("cListServ"), 5)),
                                                   cServTribMun_ISS = (x.Element("imposto").Element("ISSQN") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("ISSQN").Element("cServTribMun"), 20)),
                                                   cNatOp_ISS = (x.Element("imposto").Element("ISSQN") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("ISSQN").Element("cNatOp"), 2)),
                                                   indIncFisc_ISS = (x.Element("imposto").Element("ISSQN") == null ? string.Empty : Converte.CStringElement(x.Element("imposto").Element("ISSQN").Element("indIncFisc"), 1)),

                                                   infAdProd = Converte.CStringElement(x.Element("infAdProd"), 500)
                                               }
                                        ).ToList();
                    return _detf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de detalhamento dos produtos e impostos do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Total do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private total PreencheTotal(ref XDocument xDoc)
            {
                try
                {
                    // ICMSTot, ISSQNtot and DescAcrEntr are optional and give zeros when absent.
                    // vCFe and vCFeLei12741 are read directly from the total element.
                    total _totalf = (from x in xDoc.Descendants("total")
                                     select new total()
                                     {
                                         vICMS = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vICMS"), 2),
                                         vProd = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vProd"), 2),
                                         vDesc = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vDesc"), 2),
                                         vPIS = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vPIS"), 2),
                                         vCOFINS = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vCOFINS"), 2),
                                         vPISST = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vPISST"), 2),
                                         vCOFINSST = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vCOFINSST"), 2),
                                         vOutro = x.Element("ICMSTot") == null ? 0 : Converte.CDecimalElement(x.Element("ICMSTot").Element("vOutro"), 2),
                                         vCFe = Converte.CDecimalElement(x.Element("vCFe"), 2),
                                         vBC = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vBC"), 2),
                                         vISS = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vISS"), 2),
                                         vPIS_ISS = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vPIS"), 2),
                                         vCOFINS_ISS = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vCOFINS"), 2),
                                         vPISST_ISS = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vPISST"), 2),
                                         vCOFINSST_ISS = x.Element("ISSQNtot") == null ? 0 : Converte.CDecimalElement(x.Element("ISSQNtot").Element("vCOFINSST"), 2),
                                         vDescSubtot = x.Element("DescAcrEntr") == null ? 0 : Converte.CDecimalElement(x.Element("DescAcrEntr").Element("vDescSubtot"), 2),
                                         vAcresSubtot = x.Element("DescAcrEntr") == null ? 0 : Converte.CDecimalElement(x.Element("DescAcrEntr").Element("vAcresSubtot"), 2),
                                         vCFeLei12741 = Converte.CDecimalElement(x.Element("vCFeLei12741"), 2)
                                     }
                                    ).First();
                    return _totalf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de totalização do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Pagamento do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private SatPayments PreenchePgto(ref XDocument xDoc)
            {
                try
                {
                    // Two queries: the first takes vTroco from the first pgto element, and the
                    // second collects every MP under any pgto. cMP is cast from its integer to
                    // TipoPagamento without checking that the value is a defined member.
                    SatPayments _pgtof = (from x in xDoc.Descendants("pgto")
                                          select new SatPayments()
                                          {
                                              vTroco = Converte.CDecimalElement(x.Element("vTroco"), 2)
                                          }
                                 ).First();
                    _pgtof.MeiosDePagamento = (from x in xDoc.Descendants("pgto").Elements("MP")
                                               select new SaleDocument.Payments.PaymentEntry()
                                               {
                                                   cMP = (SaleDocument.Payments.TipoPagamento)Converte.CIntElement(x.Element("cMP")),
                                                   vMP = Converte.CDecimalElement(x.Element("vMP"), 2),
                                                   cAdmC = (byte)Converte.CIntElement(x.Element("cAdmC"))
                                               }).ToList();
                    return _pgtof;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de pagamento do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            /// <summary>
            /// Preenche informações do Tipo Informações Adicionais do CFe SAT
            /// </summary>
            /// <param name="xDoc">XDocument</param>
            /// <returns>Objeto preenchido</returns>
            private infAdic PreencheInfAdic(ref XDocument xDoc)
            {
                try
                {
                    // An absent infAdic gives an empty object instead of null, so the build
                    // continues and the notes section is skipped later.
                    if (!xDoc.Descendants("infAdic").Any())
                    {
                        return new infAdic();
                    }

                    infAdic _infAdicf = (from x in xDoc.Descendants("infAdic")
                                         select new infAdic()
                                         {
                                             infCpl = Converte.CStringElement(x.Element("infCpl"), 5000),
                                             obsFisco = Converte.CStringElement(x.Element("obsFisco"), 0)
                                         }
                                        ).First();
                    return _infAdicf;
                }
                catch
                {
                    RetNumero = 1;
                    RetTexto = "Os dados de detalhamento dos produtos e impostos do SAT CF-e não foram localizados.";
                    return null;
                }
            }

            #endregion
            #region Funções Privadas SAT DataTable

            /// <summary>
            /// Retorna um DataTable com as informações de cancelamento
            /// </summary>
            /// <param name="xIde">Informações de identificação</param>
            /// <param name="xEmit">Informações do emitente</param>
            /// <param name="xDest">Informações do destinatário</param>
            /// <param name="xTotal">Informações dos valores</param>
            /// <param name="xInfAdic">Informações adicionais</param>
            /// <returns>DataTable com as informações de cancelamento</returns>
            private DataTable RetTabCancelamento(SatIdentification xIde, SatIssuer xEmit, SatRecipient xDest, total xTotal, infAdic xInfAdic)
            {
                // Rows.Add matches values to columns by position, so the arguments must stay in
                // the same order as the columns above. The table reuses the name tbNota and the
                // column names of RetTabNota so that the shared print helpers can read either one.
                DataTable Tab = new DataTable();
                Tab.TableName = "tbNota";
                Tab.Columns.Add("Ide_id", typeof(string));
                Tab.Columns.Add("Ide_cuf", typeof(string));
                Tab.Columns.Add("Ide_cnf", typeof(string));
                Tab.Columns.Add("Ide_mod", typeof(string));
                Tab.Columns.Add("Ide_nseriesat", typeof(string));
                Tab.Columns.Add("Ide_ncfe", typeof(string));
                Tab.Columns.Add("Ide_demi", typeof(string));
                Tab.Columns.Add("Ide_hemi", typeof(string));
                Tab.Columns.Add("Ide_cdv", typeof(string));
                Tab.Columns.Add("Ide_cnpj", typeof(string));
                Tab.Columns.Add("Ide_signac", typeof(string));
                Tab.Columns.Add("Ide_assinaturaQRCODE", typeof(string));
                Tab.Columns.Add("Ide_numerocaixa", typeof(string));
                Tab.Columns.Add("Emit_cnpj", typeof(string));
                Tab.Columns.Add("Emit_xnome", typeof(string));
                Tab.Columns.Add("Emit_xfant", typeof(string));
                Tab.Columns.Add("Emit_xlgr", typeof(string));
                Tab.Columns.Add("Emit_nro", typeof(string));
                Tab.Columns.Add("Emit_xcpl", typeof(string));
                Tab.Columns.Add("Emit_xbairro", typeof(string));
                Tab.Columns.Add("Emit_xmun", typeof(string));
                Tab.Columns.Add("Emit_cep", typeof(string));
                Tab.Columns.Add("Emit_ie", typeof(string));
                Tab.Columns.Add("Emit_im", typeof(string));
                Tab.Columns.Add("Dest_cpf", typeof(string));
                Tab.Columns.Add("Dest_cnpj", typeof(string));
                Tab.Columns.Add("Total_vcfe", typeof(string));
                Tab.Columns.Add("InfAdic_xcampo", typeof(string));
                Tab.Columns.Add("InfAdic_xtexto", typeof(string));

                // Numeric and enum values go into string columns and are converted to text when
                // the row is added.
                Tab.Rows.Add(xIde.id, xIde.cUF, xIde.cNF, xIde.mod, xIde.nserieSAT, xIde.nCFe, xIde.dEmi, xIde.hEmi, xIde.cDV, xIde.CNPJ, xIde.signAC,
                    xIde.assinaturaQRCODE, xIde.numeroCaixa, xEmit.CNPJ, xEmit.xNome, xEmit.xFant, xEmit.xLgr, xEmit.nro, xEmit.xCpl, xEmit.xBairro,
                    xEmit.xMun, xEmit.CEP, xEmit.IE, xEmit.IM, xDest.CPF, xDest.CNPJ, xTotal.vCFe, xInfAdic.xCampo, xInfAdic.xTexto);

                return Tab;
            }

            /// <summary>
            /// Retorna um DataTable com as informações do cupom
            /// </summary>
            /// <param name="xIde">Informações de identificação</param>
            /// <param name="xEmit">Informações do emitente</param>
            /// <param name="xDest">Informações do destinatário</param>
            /// <param name="xEntrega">Informações de entrega</param>
            /// <param name="xTotal">Informações dos valores</param>
            /// <param name="xPgto">Informações do pagamento</param>
            /// <param name="xInfAdic">Informações adicionais</param>
            /// <returns>DataTable com as informações do cupom</returns>
            private DataTable RetTabNota(SatIdentification xIde, SatIssuer xEmit, SatRecipient xDest, entrega xEntrega, total xTotal, SatPayments xPgto, infAdic xInfAdic)
            {
                // A one-row table holding every header-level field of the receipt. All columns are
                // strings, so numbers and enums become text on insert, and the print helpers
                // convert them back with Converte where they compare or format amounts.
                DataTable Tab = new DataTable();
                Tab.TableName = "tbNota";
                Tab.Columns.Add("Ide_id", typeof(string));
                Tab.Columns.Add("Ide_cuf", typeof(string));
                Tab.Columns.Add("Ide_cnf", typeof(string));
                Tab.Columns.Add("Ide_mod", typeof(string));
                Tab.Columns.Add("Ide_nseriesat", typeof(string));
                Tab.Columns.Add("Ide_ncfe", typeof(string));
                Tab.Columns.Add("Ide_demi", typeof(string));
                Tab.Columns.Add("Ide_hemi", typeof(string));
                Tab.Columns.Add("Ide_cdv", typeof(string));
                Tab.Columns.Add("Ide_tpamb", typeof(string));
                Tab.Columns.Add("Ide_cnpj", typeof(string));
                Tab.Columns.Add("Ide_signac", typeof(string));
                Tab.Columns.Add("Ide_assinaturaQRCODE", typeof(string));
                Tab.Columns.Add("Ide_numerocaixa", typeof(string));
                Tab.Columns.Add("Emit_cnpj", typeof(string));
                Tab.Columns.Add("Emit_xnome", typeof(string));
                Tab.Columns.Add("Emit_xfant", typeof(string));
                Tab.Columns.Add("Emit_xlgr", typeof(string));
                Tab.Columns.Add("Emit_nro", typeof(string));
                Tab.Columns.Add("Emit_xcpl", typeof(string));
                Tab.Columns.Add("Emit_xbairro", typeof(string));
                Tab.Columns.Add("Emit_xmun", typeof(string));
                Tab.Columns.Add("Emit_cep", typeof(string));
                Tab.Columns.Add("Emit_ie", typeof(string));
                Tab.Columns.Add("Emit_im", typeof(string));
                Tab.Columns.Add("Emit_cregtrib", typeof(string));
                Tab.Columns.Add("Emit_cregtribissqn", typeof(string));
                Tab.Columns.Add("Emit_indratissqn", typeof(string));
                Tab.Columns.Add("Dest_cpf", typeof(string));
                Tab.Columns.Add("Dest_cnpj", typeof(string));
                Tab.Columns.Add("Dest_xnome", typeof(string));
                Tab.Columns.Add("Entrega_xlgr", typeof(string));
                Tab.Columns.Add("Entrega_nro", typeof(string));
                Tab.Columns.Add("Entrega_xcpl", typeof(string));
                Tab.Columns.Add("Entrega_xbairro", typeof(string));
                Tab.Columns.Add("Entrega_xmun", typeof(string));
                Tab.Columns.Add("Entrega_uf", typeof(string));
                Tab.Columns.Add("Total_vicms", typeof(string));
                Tab.Columns.Add("Total_vprod", typeof(string));
                Tab.Columns.Add("Total_vdesc", typeof(string));
                Tab.Columns.Add("Total_vpis", typeof(string));
                Tab.Columns.Add("Total_vcofins", typeof(string));
                Tab.Columns.Add("Total_vpisst", typeof(string));
                Tab.Columns.Add("Total_vcofinsst", typeof(string));
                Tab.Columns.Add("Total_voutro", typeof(string));
                Tab.Columns.Add("Total_vcfe", typeof(string));
                Tab.Columns.Add("Total_vbc", typeof(string));
                Tab.Columns.Add("Total_viss", typeof(string));
                Tab.Columns.Add("Total_vpisiss", typeof(string));
                Tab.Columns.Add("Total_vcofinsiss", typeof(string));
                Tab.Columns.Add("Total_vpisstiss", typeof(string));
                Tab.Columns.Add("Total_vcofinsstiss", typeof(string));
                Tab.Columns.Add("Total_vdescsubtot", typeof(string));
                Tab.Columns.Add("Total_vacressubtot", typeof(string));
                Tab.Columns.Add("Total_vcfelei12741", typeof(string));
                Tab.Columns.Add("Pgto_vtroco", typeof(string));
                Tab.Columns.Add("InfAdic_infcpl", typeof(string));
                Tab.Columns.Add("InfAdic_obsFisco", typeof(string));
                Tab.Columns.Add("InfAdic_xcampo", typeof(string));
                Tab.Columns.Add("InfAdic_xtexto", typeof(string));

                // The argument order must match the column order above exactly. Adding a column
                // means inserting its value at the same position here.
                Tab.Rows.Add(xIde.id, xIde.cUF, xIde.cNF, xIde.mod, xIde.nserieSAT, xIde.nCFe, xIde.dEmi, xIde.hEmi, xIde.cDV, xIde.tpAmb, xIde.CNPJ, xIde.signAC,
                    xIde.assinaturaQRCODE, xIde.numeroCaixa, xEmit.CNPJ, xEmit.xNome, xEmit.xFant, xEmit.xLgr, xEmit.nro, xEmit.xCpl, xEmit.xBairro,
                    xEmit.xMun, xEmit.CEP, xEmit.IE, xEmit.IM, xEmit.cRegTrib, xEmit.cRegTribISSQN, xEmit.indRatISSQN, xDest.CPF, xDest.CNPJ, xDest.xNome,
                    xEntrega.xLgr, xEntrega.nro, xEntrega.xCpl, xEntrega.xBairro, xEntrega.xMun, xEntrega.UF, xTotal.vICMS, xTotal.vProd, xTotal.vDesc,
                    xTotal.vPIS, xTotal.vCOFINS, xTotal.vPISST, xTotal.vCOFINSST, xTotal.vOutro, xTotal.vCFe, xTotal.vBC, xTotal.vISS, xTotal.vPIS_ISS,
                    xTotal.vCOFINS_ISS, xTotal.vPISST_ISS, xTotal.vCOFINSST_ISS, xTotal.vDescSubtot, xTotal.vAcresSubtot, xTotal.vCFeLei12741,
                    xPgto.vTroco, xInfAdic.infCpl, xInfAdic.obsFisco, xInfAdic.xCampo, xInfAdic.xTexto);

                return Tab;
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de pagamento
            /// </summary>
            /// <returns>DataTable de estrutura de pagamento</returns>
            private DataTable RetTabPgtoDetalhes()
            {
                // Schema only. PreencheDataTablePgtoDetalhe adds one row per payment, in the
                // column order type, amount, administrator code.
                DataTable Tab = new DataTable()
                {
                    TableName = "tbPgto",
                    Columns ={
                        { "Pgto_cMP", typeof(string) },
                        { "Pgto_vMP", typeof(string) },
                        { "Pgto_cAdmC", typeof(string) } }
                };

                return Tab;
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto completo
            /// </summary>
            /// <returns>DataTable de estrutura de produto completo</returns>
            private DataTable RetTabProdutoCompleto()
            {
                // Combines the product columns and all per-item tax columns in one row per item.
                // This is the table the item print helpers read, and the first Rows.Add in
                // PreencheDataTableDetalhe mirrors its column order.
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoCompleto";
                    Tab.Columns.Add("Det_nItem", typeof(string));
                    Tab.Columns.Add("Det_cprod", typeof(string));
                    Tab.Columns.Add("Det_cean", typeof(string));
                    Tab.Columns.Add("Det_xprod", typeof(string));
                    Tab.Columns.Add("Det_ncm", typeof(string));
                    Tab.Columns.Add("Det_cfop", typeof(string));
                    Tab.Columns.Add("Det_ucom", typeof(string));
                    Tab.Columns.Add("Det_qcom", typeof(string));
                    Tab.Columns.Add("Det_vuncom", typeof(string));
                    Tab.Columns.Add("Det_vprod", typeof(string));
                    Tab.Columns.Add("Det_indregra", typeof(string));
                    Tab.Columns.Add("Det_vdesc", typeof(string));
                    Tab.Columns.Add("Det_voutro", typeof(string));
                    Tab.Columns.Add("Det_vitem", typeof(string));
                    Tab.Columns.Add("Det_vratdesc", typeof(string));
                    Tab.Columns.Add("Det_vratacr", typeof(string));
                    Tab.Columns.Add("Det_cest", typeof(string));
                    Tab.Columns.Add("Det_codanp", typeof(string));
                    Tab.Columns.Add("Det_infAdProd", typeof(string));
                    Tab.Columns.Add("Det_vItem12741", typeof(string));
                    Tab.Columns.Add("Icms_origem", typeof(string));
                    Tab.Columns.Add("Icms_cst_csosn", typeof(string));
                    Tab.Columns.Add("Icms_picms", typeof(string));
                    Tab.Columns.Add("Icms_vicms", typeof(string));
                    Tab.Columns.Add("Pis_cst", typeof(string));
                    Tab.Columns.Add("Pis_vbc", typeof(string));
                    Tab.Columns.Add("Pis_ppis", typeof(string));
                    Tab.Columns.Add("Pis_qbcprod", typeof(string));
                    Tab.Columns.Add("Pis_valiqprod", typeof(string));
                    Tab.Columns.Add("Pis_vpis", typeof(string));
                    Tab.Columns.Add("PisST_vbc", typeof(string));
                    Tab.Columns.Add("PisST_ppis", typeof(string));
                    Tab.Columns.Add("PisST_qbcprod", typeof(string));
                    Tab.Columns.Add("PisST_valiqprod", typeof(string));
                    Tab.Columns.Add("PisST_vpis", typeof(string));
                    Tab.Columns.Add("Cofins_cst", typeof(string));
                    Tab.Columns.Add("Cofins_vbc", typeof(string));
                    Tab.Columns.Add("Cofins_pcofins", typeof(string));
                    Tab.Columns.Add("Cofins_qbcprod", typeof(string));
                    Tab.Columns.Add("Cofins_valiqprod", typeof(string));
                    Tab.Columns.Add("Cofins_vcofins", typeof(string));
                    Tab.Columns.Add("CofinsST_vbc", typeof(string));
                    Tab.Columns.Add("CofinsST_pcofins", typeof(string));
                    Tab.Columns.Add("CofinsST_qbcprod", typeof(string));
                    Tab.Columns.Add("CofinsST_valiqprod", typeof(string));
                    Tab.Columns.Add("CofinsST_vcofins", typeof(string));
                    Tab.Columns.Add("ISSQN_vDeducISSQN", typeof(string));
                    Tab.Columns.Add("ISSQN_vbc", typeof(string));
                    Tab.Columns.Add("ISSQN_vAliq", typeof(string));
                    Tab.Columns.Add("ISSQN_vISSQN", typeof(string));
                    Tab.Columns.Add("ISSQN_cMunFG", typeof(string));
                    Tab.Columns.Add("ISSQN_cListServ", typeof(string));
                    Tab.Columns.Add("ISSQN_cServTribMun", typeof(string));
                    Tab.Columns.Add("ISSQN_cNatOp", typeof(string));
                    Tab.Columns.Add("ISSQN_indIncFisc", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto 
            /// </summary>
            /// <returns>DataTable de estrutura de produto</returns>
            private DataTable RetTabProduto()
            {
                DataTable Tab = new DataTable();
                try
                {
                    // Its columns are the same as the first nineteen of tbProdutoCompleto, in the
                    // same order, without any tax columns.
                    Tab.TableName = "tbProduto";
                    Tab.Columns.Add("Det_nItem", typeof(string));
                    Tab.Columns.Add("Det_cprod", typeof(string));
                    Tab.Columns.Add("Det_cean", typeof(string));
                    Tab.Columns.Add("Det_xprod", typeof(string));
                    Tab.Columns.Add("Det_ncm", typeof(string));
                    Tab.Columns.Add("Det_cfop", typeof(string));
                    Tab.Columns.Add("Det_ucom", typeof(string));
                    Tab.Columns.Add("Det_qcom", typeof(string));
                    Tab.Columns.Add("Det_vuncom", typeof(string));
                    Tab.Columns.Add("Det_vprod", typeof(string));
                    Tab.Columns.Add("Det_indregra", typeof(string));
                    Tab.Columns.Add("Det_vdesc", typeof(string));
                    Tab.Columns.Add("Det_voutro", typeof(string));
                    Tab.Columns.Add("Det_vitem", typeof(string));
                    Tab.Columns.Add("Det_vratdesc", typeof(string));
                    Tab.Columns.Add("Det_vratacr", typeof(string));
                    Tab.Columns.Add("Det_cest", typeof(string));
                    Tab.Columns.Add("Det_codanp", typeof(string));
                    Tab.Columns.Add("Det_infAdProd", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/ICMS
            /// </summary>
            /// <returns>DataTable de estrutura de produto/ICMS</returns>
            private DataTable RetTabProdutoIcms()
            {
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoIcms";
                    // The id column receives the item number, so each tax row can be matched back
                    // to its product row. The PIS, PIS ST, COFINS, COFINS ST and ISSQN tables use
                    // the same key.
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("Icms_origem", typeof(string));
                    Tab.Columns.Add("Icms_cst_csosn", typeof(string));
                    Tab.Columns.Add("Icms_picms", typeof(string));
                    Tab.Columns.Add("Icms_vicms", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/PIS
            /// </summary>
            /// <returns>DataTable de estrutura de produto/PIS</returns>
            private DataTable RetTabProdutoPis()
            {
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoPis";
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("Pis_cst", typeof(string));
                    Tab.Columns.Add("Pis_vbc", typeof(string));
                    Tab.Columns.Add("Pis_ppis", typeof(string));
                    Tab.Columns.Add("Pis_qbcprod", typeof(string));
                    Tab.Columns.Add("Pis_valiqprod", typeof(string));
                    Tab.Columns.Add("Pis_vpis", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/PIS/ST
            /// </summary>
            /// <returns>DataTable de estrutura de produto/PIS/ST</returns>
            private DataTable RetTabProdutoPisST()
            {
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoPisST";
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("PisST_vbc", typeof(string));
                    Tab.Columns.Add("PisST_ppis", typeof(string));
                    Tab.Columns.Add("PisST_qbcprod", typeof(string));
                    Tab.Columns.Add("PisST_valiqprod", typeof(string));
                    Tab.Columns.Add("PisST_vpis", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/COFINS
            /// </summary>
            /// <returns>DataTable de estrutura de produto/COFINS</returns>
            private DataTable RetTabProdutoCofins()
            {
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoCofins";
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("Cofins_cst", typeof(string));
                    Tab.Columns.Add("Cofins_vbc", typeof(string));
                    Tab.Columns.Add("Cofins_pcofins", typeof(string));
                    Tab.Columns.Add("Cofins_qbcprod", typeof(string));
                    Tab.Columns.Add("Cofins_valiqprod", typeof(string));
                    Tab.Columns.Add("Cofins_vcofins", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/COFINS/ST
            /// </summary>
            /// <returns>DataTable de estrutura de produto/COFINS/ST</returns>
            private DataTable RetTabProdutoCofinsST()
            {
                DataTable Tab = new DataTable();
                try
                {
                    Tab.TableName = "tbProdutoCofinsST";
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("CofinsST_vbc", typeof(string));
                    Tab.Columns.Add("CofinsST_pcofins", typeof(string));
                    Tab.Columns.Add("CofinsST_qbcprod", typeof(string));
                    Tab.Columns.Add("CofinsST_valiqprod", typeof(string));
                    Tab.Columns.Add("CofinsST_vcofins", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Retorna um DataTable preenchido com estrutura de produto/ISSQN
            /// </summary>
            /// <returns>DataTable de estrutura de produto/ISSQN</returns>
            private DataTable RetTabProdutoISSQN()
            {
                DataTable Tab = new DataTable();
                try
                {
                    // This table is named tbProdutoISS, although the method and its columns use
                    // ISSQN.
                    Tab.TableName = "tbProdutoISS";
                    Tab.Columns.Add("id", typeof(string));
                    Tab.Columns.Add("ISSQN_vDeducISSQN", typeof(string));
                    Tab.Columns.Add("ISSQN_vbc", typeof(string));
                    Tab.Columns.Add("ISSQN_vAliq", typeof(string));
                    Tab.Columns.Add("ISSQN_vISSQN", typeof(string));
                    Tab.Columns.Add("ISSQN_cMunFG", typeof(string));
                    Tab.Columns.Add("ISSQN_cListServ", typeof(string));
                    Tab.Columns.Add("ISSQN_cServTribMun", typeof(string));
                    Tab.Columns.Add("ISSQN_cNatOp", typeof(string));
                    Tab.Columns.Add("ISSQN_indIncFisc", typeof(string));

                    return Tab;
                }
                catch (System.Data.SqlClient.SqlException Err)
                {
                    RetNumero = 1;
                    RetTexto = Err.Message;

                    return null;
                }
            }

            /// <summary>
            /// Preenche os DataTables de detalhe
            /// </summary>
            /// <param name="xDetalhe">Classe do detalhe</param>
            /// <param name="dtProdutoCompleto">DataTable referente a estrutura do produto completo</param>
            /// <param name="dtProduto">DataTable referente a estrutura do produto</param>
            /// <param name="dtICMS">DataTable referente a estrutura do ICMS</param>
            /// <param name="dtPIS">DataTable referente a estrutura do PIS</param>
            /// <param name="dtPIS_ST">DataTable referente a estrutura do PIS ST</param>
            /// <param name="dtCOFINS">DataTable referente a estrutura do COFINS</param>
            /// <param name="dtCOFINS_ST">DataTable referente a estrutura do COFINS ST</param>
            /// <param name="dtISS">DataTable referente a estrutura do ISS</param>
            private void PreencheDataTableDetalhe(SatLineItem xDetalhe, ref DataTable dtProdutoCompleto, ref DataTable dtProduto, ref DataTable dtICMS, ref DataTable dtPIS,
                ref DataTable dtPIS_ST, ref DataTable dtCOFINS, ref DataTable dtCOFINS_ST, ref DataTable dtISS)
            {
                // Adds exactly one row to each table passed in, every row keyed by nItem. In each
                // Rows.Add the values must follow that table's column order, because DataTable
                // assigns them by position.
                dtProdutoCompleto.Rows.Add(xDetalhe.nItem, xDetalhe.cProd, xDetalhe.cEan, xDetalhe.xProd, xDetalhe.NCM, xDetalhe.CFOP, xDetalhe.uCom, xDetalhe.qCom,
                    xDetalhe.vUnCom, xDetalhe.vProd, xDetalhe.indRegra, xDetalhe.vDesc, xDetalhe.vOutro, xDetalhe.vItem, xDetalhe.vRatDesc, xDetalhe.vRatAcr, xDetalhe.CEST,
                    xDetalhe.CodANP, xDetalhe.infAdProd, xDetalhe.vItem12741,
                    xDetalhe.Orig, xDetalhe.CST_CSOSN, xDetalhe.pICMS, xDetalhe.vICMS,
                    xDetalhe.CST_PIS, xDetalhe.vBC_PIS, xDetalhe.pPIS, xDetalhe.qBCProd_PIS, xDetalhe.vAliqProd_PIS, xDetalhe.vPIS,
                    xDetalhe.vBC_PISST, xDetalhe.pPIS_PISST, xDetalhe.qBCProd_PISST, xDetalhe.vAliqProd_PISST, xDetalhe.vPIS_ST,
                    xDetalhe.CST_COFINS, xDetalhe.vBC_COFINS, xDetalhe.pCOFINS, xDetalhe.qBCProd_COFINS, xDetalhe.vAliqProd_COFINS, xDetalhe.vCOFINS,
                    xDetalhe.vBC_COFINSST, xDetalhe.pCOFINS_COFINSST, xDetalhe.qBCProd_COFINSST, xDetalhe.vAliqProd_COFINSST, xDetalhe.vCOFINS_ST,
                    xDetalhe.vDeducISSQN, xDetalhe.vBC, xDetalhe.vAliq_ISS, xDetalhe.vISSQN, xDetalhe.cMunFG_ISS, xDetalhe.cListServ_ISS,
                    xDetalhe.cServTribMun_ISS, xDetalhe.cNatOp_ISS, xDetalhe.indIncFisc_ISS);

                dtProduto.Rows.Add(xDetalhe.nItem, xDetalhe.cProd, xDetalhe.cEan, xDetalhe.xProd, xDetalhe.NCM, xDetalhe.CFOP, xDetalhe.uCom, xDetalhe.qCom,
                    xDetalhe.vUnCom, xDetalhe.vProd, xDetalhe.indRegra, xDetalhe.vDesc, xDetalhe.vOutro, xDetalhe.vItem, xDetalhe.vRatDesc, xDetalhe.vRatAcr, xDetalhe.CEST,
                    xDetalhe.CodANP, xDetalhe.infAdProd);

                dtICMS.Rows.Add(xDetalhe.nItem, xDetalhe.Orig, xDetalhe.CST_CSOSN, xDetalhe.pICMS, xDetalhe.vICMS);

                dtPIS.Rows.Add(xDetalhe.nItem, xDetalhe.CST_PIS, xDetalhe.vBC_PIS, xDetalhe.pPIS, xDetalhe.qBCProd_PIS, xDetalhe.vAliqProd_PIS, xDetalhe.vPIS);

                dtPIS_ST.Rows.Add(xDetalhe.nItem, xDetalhe.vBC_PISST, xDetalhe.pPIS_PISST, xDetalhe.qBCProd_PISST, xDetalhe.vAliqProd_PISST, xDetalhe.vPIS_ST);

                dtCOFINS.Rows.Add(xDetalhe.nItem, xDetalhe.CST_COFINS, xDetalhe.vBC_COFINS, xDetalhe.pCOFINS, xDetalhe.qBCProd_COFINS, xDetalhe.vAliqProd_COFINS, xDetalhe.vCOFINS);

                dtCOFINS_ST.Rows.Add(xDetalhe.nItem, xDetalhe.vBC_COFINSST, xDetalhe.pCOFINS_COFINSST, xDetalhe.qBCProd_COFINSST, xDetalhe.vAliqProd_COFINSST, xDetalhe.vCOFINS_ST);

                dtISS.Rows.Add(xDetalhe.nItem, xDetalhe.vDeducISSQN, xDetalhe.vBC, xDetalhe.vAliq_ISS, xDetalhe.vISSQN, xDetalhe.cMunFG_ISS,
                    xDetalhe.cListServ_ISS, xDetalhe.cServTribMun_ISS, xDetalhe.cNatOp_ISS, xDetalhe.indIncFisc_ISS);

            }

            /// <summary>
            /// Preenche o DataTable de pagamentos
            /// </summary>
            /// <param name="xPgtoDet">Classe de preenchimento dos pagamentos</param>
            /// <param name="dtPgtoDet">DataTable a ser preenchido</param>
            private void PreencheDataTablePgtoDetalhe(SaleDocument.Payments.PaymentEntry xPgtoDet, ref DataTable dtPgtoDet)
            {
                // Stores the payment type, amount and administrator code by position. The type
                // enters a string column as text, and Ret_ImpressaoTotal later prints it with
                // underscores replaced by spaces.
                dtPgtoDet.Rows.Add(xPgtoDet.cMP, xPgtoDet.vMP, xPgtoDet.cAdmC);
            }

            #endregion
            #region Grupos

            /// <summary>
            /// 3. Grupo de informações de identificação do Cupom Fiscal Eletrônico
            /// </summary>
            private class SatIdentification : Estrutura.SaleDocument.Identification
            {
                #region Propriedades

                /// <summary>
                /// Adds fields that exist only in an emitted document, such as the key, issue date
                /// and time, serial number and QR signature. id holds the Id attribute, or the
                /// chCanc attribute for cancellations.
                /// </summary>
                public string id { get; set; }
                public int cUF { get; set; }
                public int cNF { get; set; }
                public byte mod { get; set; }
                public string nserieSAT { get; set; }
                public int nCFe { get; set; }
                public string dEmi { get; set; }
                public string hEmi { get; set; }
                public byte cDV { get; set; }
                public byte tpAmb { get; set; }
                public string assinaturaQRCODE { get; set; }

                #endregion

                #region Construtor

                /// <summary>
                /// Instancia o grupo de informações de identificação do Cupom Fiscal Eletrônico
                /// </summary>
                public SatIdentification()
                {
                }

                #endregion
            }

            /// <summary>
            /// 4. Grupo de identificação do emitente do Cupom Fiscal Eletrônico
            /// </summary>
            private class SatIssuer : Estrutura.SaleDocument.Issuer
            {
                #region Propriedades

                /// <summary>
                /// Adds the name and address fields read from the emitted XML, which the receipt
                /// header prints. The CNPJ, IE and IM are inherited from Issuer.
                /// </summary>
                public string xNome { get; set; }
                public string xFant { get; set; }
                public string xLgr { get; set; }
                public string nro { get; set; }
                public string xCpl { get; set; }
                public string xBairro { get; set; }
                public string xMun { get; set; }
                public string CEP { get; set; }
                public byte cRegTrib { get; set; }

                #endregion
            }

            /// <summary>
            /// 5. Grupo de identificação do destinatário do Cupom Fiscal Eletrônico
            /// </summary>
            private class SatRecipient : Estrutura.SaleDocument.Recipient
            {
            }

            /// <summary>
            /// 6. Endereço de Entrega do Cupom Fiscal Eletrônico
            /// </summary>
            private class entrega : Estrutura.SaleDocument.entrega
            {
            }

            /// <summary>
            /// 7.1 Dados dos produtos e serviços por itens e toda a parte de impostos por itens
            /// </summary>
            private class SatLineItem : Estrutura.SaleDocument.LineItem
            {
                /// <summary>
                /// Adds values present in the emitted XML that ToXml does not write: the item
                /// value, the shares of subtotal adjustments and the tax amounts for each group.
                /// </summary>
                public decimal vProd { get; set; }
                public decimal vItem { get; set; }
                public decimal vRatDesc { get; set; }
                public decimal vRatAcr { get; set; }
                public decimal vICMS { get; set; }
                public decimal vPIS { get; set; }
                public decimal vPIS_ST { get; set; }
                public decimal vCOFINS { get; set; }
                public decimal vCOFINS_ST { get; set; }
                public decimal vBC { get; set; }
                public decimal vISSQN { get; set; }
            }

            /// <summary>
            /// 8. Totalizador do Cupom Fiscal Eletrônico
            /// </summary>
            private class total : Estrutura.SaleDocument.total
            {
                /// <summary>
                /// Inside SatReceiptPrinter, the names total, entrega and infAdic refer to these
                /// private subclasses, which hide the SaleDocument classes of the same names. The
                /// readers and table builders therefore work with the extended types.
                /// </summary>
                public decimal vICMS { get; set; }
                public decimal vProd { get; set; }
                public decimal vDesc { get; set; }
                public decimal vPIS { get; set; }
                public decimal vCOFINS { get; set; }
                public decimal vPISST { get; set; }
                public decimal vCOFINSST { get; set; }
                public decimal vOutro { get; set; }
                public decimal vCFe { get; set; }
                public decimal vBC { get; set; }
                public decimal vISS { get; set; }
                public decimal vPIS_ISS { get; set; }
                public decimal vCOFINS_ISS { get; set; }
                public decimal vPISST_ISS { get; set; }
                public decimal vCOFINSST_ISS { get; set; }
            }

            /// <summary>
            /// 9. Informações dos pagamentos do Cupom Fiscal Eletrônico
            /// </summary>
            private class SatPayments : Estrutura.SaleDocument.Payments
            {
                /// <summary>
                /// Read from the pgto group and stored in tbNota as Pgto_vtroco, where
                /// Ret_ImpressaoTotal prints it only when positive.
                /// </summary>
                public decimal vTroco { get; set; }
            }

            /// <summary>
            /// 12. Informações Adicionais do Cupom Fiscal Eletrônico
            /// </summary>
            private class infAdic : Estrutura.SaleDocument.infAdic
            {
                /// <summary>
                /// obsFisco is read from infAdic into the tbNota table. xCampo and xTexto fill the
                /// InfAdic_xcampo and InfAdic_xtexto columns, which Ret_ImpressaoTotal prints when
                /// non-blank.
                /// </summary>
                public string obsFisco { get; set; }
                public string xCampo { get; set; }
                public string xTexto { get; set; }
            }

            #endregion

        }
        #endregion
    }
}
