/*
 * Handles the terminal service's order-editing operations. These change an order's customer data,
 * its additional information and the processing of its items, and they move the order between
 * statuses: cancel, confirm, block, reopen and request closing. An order can also be transferred
 * to another comanda. Each public method reports through its return value plus the out parameters
 * xRetTexto and xRetNumero, where xRetNumero 1 marks failure and the text explains it. Most
 * methods first call ValidarAcessoSimultaneo and stop when it yields 1. They then work through a
 * code.PedidoDados or code.PedidoItens object bound to CfgTerminal.StringConexaoLocal and read its
 * RetNumero and RetTexto after each call. After a successful write each builds an XML record and
 * calls SalvarLogPedido inside a try whose errors are ignored, so logging never changes the
 * outcome.
 */
using System;
using System.Data;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelriZo.TerminalServer.Classe.code;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using TelriZo.TerminalServer.Classe.Models;
using TorleRix.Util;
using System.Xml.Linq;
using static TelriZo.TerminalServer.Classe.Models.TerminalEnuns;
using TorleRix;

namespace TelriZo.TerminalServer.Classe.servicos {
    /// <summary>
    /// Serviços de comunicação com o terminal
    /// </summary>
    public partial class Terminal : ITerminal {

        #region 3.2	 Pedidos

        #region PedidoSalvarCliente

        /// <summary>
        /// Função para Alterar apenas o Nome e o Documento do Cliente do Pedido
        /// </summary>
        /// <param name="xUsuario">Número do Usuário</param>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xDoc">Documento do Cliente</param>
        /// <param name="xNome">Nome do Cliente</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome,
                                    out string xRetTexto, out int xRetNumero) {
            // The access check assigns both out parameters; a result of 1 returns at once with its
            // text, before any database work.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1) { return false; }

            try {
                // Normalized once here so that the validity test, the comparison with the stored
                // document, the customer lookup and the saved value all use the same form.
                xDoc = NormalizarDocumento(xDoc);

                bool xAlteraCliente;
                // The current order is loaded first to read its status and existing customer data;
                // RetNumero 1 from the lookup ends the call with the lookup's own text.
                var xPeds = new code.PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal };
                xPeds.IdPedido = xIdPedido;
                xPeds.Registro_LocalizarID();
                if (xPeds.RetNumero == 1) {
                    xRetNumero = 1;
                    xRetTexto = xPeds.RetTexto;
                    return false;
                }

                // Snapshot of the stored customer fields. xPeds is replaced by a fresh object
                // further down, so these locals are the only copies left for the branch that keeps
                // the old address.
                var xOldDoc = xPeds.DocCliente;
                var xOldNome = xPeds.NomeCliente;
                var xOldTel = xPeds.Tel;
                var xOldLgr = xPeds.Xlgr;
                var xOldCep = xPeds.Cep;
                var xOldNro = xPeds.Nro;
                var xOldCpl = xPeds.xCpl;
                var xOldBairo = xPeds.xBairro;
                var xOldcMun = xPeds.Cmun;
                var xOldMun = xPeds.xMun;
                var xOldUf = xPeds.Uf;

                // The customer counts as changed only when the new document passes ValidaDocumento
                // and differs from the stored one after both pass through ToAlphaNumericString.
                // Differences that conversion removes do not count, and an input that fails
                // validation never triggers a change.
                if (Funcoes.ValidaDocumento(xDoc) && Converte.ToAlphaNumericString(xPeds.DocCliente) != Converte.ToAlphaNumericString(xDoc)) {
                    xAlteraCliente = true;
                } else {
                    xAlteraCliente = false;
                }

                // Any status above zero blocks editing; this runs before any write, so a rejected
                // order is left as it was.
                if (xPeds.IndStatus > 0) {
                    xRetNumero = 1;
                    xRetTexto = "O Pedido não pode ser Alterado.";
                    return false;
                }

                // A fresh object, not the loaded one, is handed to Registro_Salvar, carrying only
                // the id, the document and whatever the branches below assign.
                xPeds = new code.PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal };
                xPeds.IdPedido = xIdPedido;
                // The normalized document is assigned even when it was judged invalid or
                // unchanged.
                xPeds.DocCliente = xDoc;
                DataTable xDtbClienteFinal = null;
                // Only a real document change triggers a customer lookup: LocalizarClienteSync is
                // tried first and LocalizarCliente only when that returns null. Both write
                // xRetTexto and xRetNumero, but xRetNumero is reassigned from the save result, so
                // a failed lookup does not by itself fail the call.
                if (xAlteraCliente) {
                    xDtbClienteFinal = this.LocalizarClienteSync(xUsuario, xDoc, "", "", "", out xRetTexto, out xRetNumero);
                    if (xDtbClienteFinal == null) {
                        xDtbClienteFinal = this.LocalizarCliente(xUsuario, xDoc, "", "", "", out xRetTexto, out xRetNumero);
                    }
                }

                // A found customer supplies phone and address; the caller's name wins when not
                // empty, otherwise the registered cli_xnome is used. Only the first row is read.
                if (xDtbClienteFinal != null) {
                    if (string.IsNullOrEmpty(xNome)) {
                        xPeds.NomeCliente = Converte.CString(xDtbClienteFinal.Rows[0]["cli_xnome"]);
                    } else {
                        xPeds.NomeCliente = xNome;
                    }
                    xPeds.Tel = Converte.CString(xDtbClienteFinal.Rows[0]["cli_telefone"]);
                    // cli_enderecoFormatado is split on '|' and read by position: 0 street, 1
                    // number, 2 complement, 3 district, 4 city name, 5 city code, 6 state, 7
                    // postal code. For 'Rua A|10|Casa|Centro|Cidade|99|XX|00000000', Xlgr is 'Rua
                    // A', Nro '10', Cmun 99 and Cep '00000000'. Fewer than eight parts throw on
                    // indexing, and the outer catch turns that into an error result.
                    var xEndereco = Converte.CString(xDtbClienteFinal.Rows[0]["cli_enderecoFormatado"]).Split('|');
                    xPeds.Xlgr = xEndereco[0];
                    xPeds.Cep = xEndereco[7];
                    xPeds.Nro = xEndereco[1];
                    xPeds.xCpl = xEndereco[2];
                    xPeds.xBairro = xEndereco[3];
                    xPeds.Cmun = Converte.CInt(xEndereco[5]);
                    xPeds.xMun = xEndereco[4];
                    xPeds.Uf = xEndereco[6];
                } else {
                    // No customer record for the new document, and the order had no document
                    // before: the old phone and address are kept, and the name is replaced only
                    // when xNome has content.
                    if (xAlteraCliente && string.IsNullOrWhiteSpace(Converte.ToAlphaNumericString(xOldDoc ?? ""))) {
                        xPeds.NomeCliente = Converte.ParseString(xNome).Length > 0 ? xNome : xOldNome;
                        xPeds.Tel = xOldTel;
                        xPeds.Xlgr = xOldLgr;
                        xPeds.Cep = xOldCep;
                        xPeds.Nro = xOldNro;
                        xPeds.xCpl = xOldCpl;
                        xPeds.xBairro = xOldBairo;
                        xPeds.Cmun = xOldcMun;
                        xPeds.xMun = xOldMun;
                        xPeds.Uf = xOldUf;
                    } else if (xAlteraCliente) {
                        xPeds.NomeCliente = xNome;
                        xPeds.Tel = "";
                        xPeds.Xlgr = "";
                        xPeds.Cep = "";
                        xPeds.Nro = "";
                        xPeds.xCpl = "";
                        xPeds.xBairro = "";
                        xPeds.Cmun = 0;
                        xPeds.xMun = "";
                        xPeds.Uf = "";
                    } else {
                        // Document unchanged or invalid: only the name may be assigned, and only
                        // when xNome is not empty after ParseString; an empty xNome assigns
                        // nothing.
                        if (xPeds.NomeCliente != xNome) {
                            if (Converte.ParseString(xNome).Length > 0) {
                                xPeds.NomeCliente = xNome;
                            }
                        }
                    }
                }

                // xRetNumero now takes the save result, replacing any value left by the customer
                // lookups.
                xPeds.Registro_Salvar();
                xRetNumero = xPeds.RetNumero;
                if (xPeds.RetNumero == 0) {
                    try {
                        // Values go into XML attributes unescaped, so a quote, '<' or '&' in the
                        // name or document makes XElement.Parse throw. The empty catch absorbs
                        // that, so only the log entry is lost and the save still counts as done.
                        var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" doc=""{2}"" nome=""{3}"" /></root>",
                            xUsuario, xIdPedido, xDoc, xNome));
                        // The log text shows the old and new formatted documents when the document
                        // changed, and a generic text otherwise.
                        SalvarLogPedido(xUsuario, xIdPedido, (xAlteraCliente? "Alterou o CPF/CNPJ de '" + Funcoes.FormataDocumento(xOldDoc) + "' para '" + Funcoes.FormataDocumento(xDoc) + "'": "Alterou as informações do Cliente"), xLog, TpLogEnum.PedidoSalvarCliente);
                    } catch {
                    }
                    xRetTexto = "Pedido Atualizado com Sucesso";
                } else {
                    xRetTexto = xPeds.RetTexto;
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // Any exception, including one from the lookups or the address split, becomes
                // xRetNumero 1 with the exception message appended.
                xRetNumero = 1;
                xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + ex.Message;
                return false;
            }

        } 

        #endregion 

        #region PedidoSalvarTodasInformacoes

        /// <summary>
        /// Função para Atualizar as Informações do Cliente
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xNome">Nome do Cliente</param>
        /// <param name="xDoc">Documento do Cliente</param>
        /// <param name="xInfAdic">Informação Adicional</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome,
                                                string xTelefone, string xLgr, string xNumero, string xComplemento,
                                                string xCep, string xBairro, int? cMun, string xMun, string xUf,
                                                string xInfAdic, string xReferencia,
                                                out string xRetTexto, out int xRetNumero) {
            // Older entry point: it always asks for the configured service percentage and couvert
            // to be applied, then forwards to V2.
            return PedidoSalvarTodasInformacoesV2(true, xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero, xComplemento,
                                                xCep, xBairro, cMun, xMun, xUf, xInfAdic, xReferencia, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Versão Dois
        /// </summary>
        /// <param name="xAplicGarcon"> aplicar Garcon</param>
        /// <param name="xUsuario">IxUsuario</param>
        /// <param name="xIdPedido">IxIdPedido</param>
        /// <param name="xDoc">Ixdoc</param>
        /// <param name="xNome">Ixnome</param>
        /// <param name="xTelefone">IxTelefone</param>
        /// <param name="xLgr">IxLgr</param>
        /// <param name="xNumero">IxNumero</param>
        /// <param name="xComplemento">IxComplemento</param>
        /// <param name="xCep">IxCep</param>
        /// <param name="xBairro">IxBairro</param>
        /// <param name="cMun">IcMun</param>
        /// <param name="xMun">IxMun</param>
        /// <param name="xUf">IxUf</param>
        /// <param name="xInfAdic">Ixinfadic</param>
        /// <param name="xReferencia">Ixreferencia</param>
        /// <param name="xRetTexto">IxRetTexto</param>
        /// <param name="xRetNumero">IxRetNumero</param>
        /// <returns></returns>
        public bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome,
                                              string xTelefone, string xLgr, string xNumero, string xComplemento,
                                              string xCep, string xBairro, int? cMun, string xMun, string xUf,
                                              string xInfAdic, string xReferencia,
                                              out string xRetTexto, out int xRetNumero) {
            // Forwards to V3 with a null state registration, so the indicator is calculated with
            // no registration given.
            return PedidoSalvarTodasInformacoesV3(xAplicGarcon, xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero, xComplemento,
                                                xCep, xBairro, cMun, xMun, xUf, xInfAdic, xReferencia, null, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Versão três
        /// </summary>
        /// <param name="xAplicGarcon"> aplicar Garcon</param>
        /// <param name="xUsuario">IxUsuario</param>
        /// <param name="xIdPedido">IxIdPedido</param>
        /// <param name="xDoc">Ixdoc</param>
        /// <param name="xNome">Ixnome</param>
        /// <param name="xTelefone">IxTelefone</param>
        /// <param name="xLgr">IxLgr</param>
        /// <param name="xNumero">IxNumero</param>
        /// <param name="xComplemento">IxComplemento</param>
        /// <param name="xCep">IxCep</param>
        /// <param name="xBairro">IxBairro</param>
        /// <param name="cMun">IcMun</param>
        /// <param name="xMun">IxMun</param>
        /// <param name="xUf">IxUf</param>
        /// <param name="xInfAdic">Ixinfadic</param>
        /// <param name="xReferencia">Ixreferencia</param>
        /// <param name="xIe">Inscrição Estadual do Cliente</param>
        /// <param name="xRetTexto">IxRetTexto</param>
        /// <param name="xRetNumero">IxRetNumero</param>
        /// <returns></returns>
        public bool PedidoSalvarTodasInformacoesV3(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome,
                                                   string xTelefone, string xLgr, string xNumero, string xComplemento,
                                                   string xCep, string xBairro, int? cMun, string xMun, string xUf,
                                                   string xInfAdic, string xReferencia, string xIe,
                                                   out string xRetTexto, out int xRetNumero) {
            // Same access check as the other editing methods; a result of 1 returns before the
            // try.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1) { return false; }

            try {
                // Normaliza CPF/CNPJ antes de salvar
                xDoc = NormalizarDocumento(xDoc);

                // IE somente com dígitos; vazia vira null.
                xIe = Converte.CStringNumeros(xIe);
                // The null, not an empty string, is what reaches both the Ie field and
                // CalcularIndIeDest below.
                if (string.IsNullOrWhiteSpace(xIe)) { xIe = null; }

                // Unlike PedidoSalvarCliente, nothing is loaded first, so there is no status
                // check. Every customer and address field on the object is assigned straight from
                // the arguments, null or empty values included.
                var xPeds = new code.PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal };
                xPeds.IdPedido = xIdPedido;
                xPeds.DocCliente = xDoc;
                xPeds.NomeCliente = xNome;
                xPeds.Tel = xTelefone;
                xPeds.Cep = xCep;
                xPeds.Xlgr = xLgr;
                xPeds.Nro = xNumero;
                xPeds.xCpl = xComplemento;
                xPeds.xBairro = xBairro;
                xPeds.Cmun = cMun;
                xPeds.xMun = xMun;
                xPeds.Uf = xUf;
                xPeds.InfAdic = xInfAdic;
                // Service percentage and couvert start at zero and take CfgPGarcon and CfgCouvert
                // only when xAplicGarcon is true; a false call leaves both at zero.
                xPeds.PercGarcon = 0;
                xPeds.VCouvert = 0;
                xPeds.Referencia = xReferencia;
                // indIEDest calculado a partir do documento e da IE.
                xPeds.Ie = xIe;
                // Must follow the document normalization and the IE cleanup, since the indicator
                // is derived from those two values; the result is also written into the log below.
                xPeds.IndIEDest = ClienteIeHelper.CalcularIndIeDest(xDoc, xIe);
                if (xAplicGarcon) {
                    xPeds.PercGarcon = CfgTerminal.CfgPGarcon;
                    xPeds.VCouvert = CfgTerminal.CfgCouvert;
                }                
                xPeds.Registro_Salvar();
                xRetNumero = xPeds.RetNumero;
                if (xPeds.RetNumero == 0) {
                    try {
                        // The log records every argument plus the derived indIEDest. A null cMun
                        // or IE formats as an empty attribute, and characters that break an XML
                        // attribute make Parse throw, losing only the log.
                        var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" doc=""{2}"" nome=""{3}"" telefone=""{4}"" lgr=""{5}"" numero=""{6}"" " +
                                                                @" complemento=""{7}"" cep=""{8}"" bairro=""{9}"" cMun=""{10}"" mun=""{11}"" uf=""{12}"" referencia=""{13}"" ie=""{14}"" indIEDest=""{15}"" infoAdic=""{16}"" /></root>",
                                                       xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero, 
                                                       xComplemento, xCep, xBairro, cMun, xMun, xUf, xReferencia, xIe, xPeds.IndIEDest, xInfAdic));
                        SalvarLogPedido(xUsuario, xIdPedido, "Alterou as informações do Cliente", xLog, TpLogEnum.PedidoSalvarTodasInformacoes);
                    } catch {
                    }
                    xRetTexto = "Pedido Atualizado com Sucesso";
                } else {
                    xRetTexto = xPeds.RetTexto;
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + ex.Message;
                return false;
            }
        }

        #endregion

        #region PedidoSalvarInfAdic

        /// <summary>
        /// Função para Atualizar a Informação Adicional do Pedido
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xInfAdic">Informação Adicional</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, 
                                        out string xRetTexto, out int xRetNumero) {
            // Access check first; a result of 1 returns with its text before any lookup.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1) { return false; }

            try {
                var xPeds = new code.PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal };
                xPeds.IdPedido = xIdPedido;
                // The order is loaded only to enforce the same rule as PedidoSalvarCliente: a
                // status above zero rejects the change.
                xPeds.Registro_LocalizarID();
                if (xPeds.RetNumero == 1) {
                    xRetTexto = xPeds.RetTexto;
                    return false;
                }

                if (xPeds.IndStatus > 0) {
                    xRetTexto = "O Pedido não pode ser Alterado.";
                    return false;
                }

                // A fresh object carrying just the id and the new additional information is passed
                // to Registro_Salvar.
                xPeds = new code.PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal };
                xPeds.IdPedido = xIdPedido;

                xPeds.InfAdic = xInfAdic;
                xPeds.Registro_Salvar();
                xRetNumero = xPeds.RetNumero;
                if (xPeds.RetNumero == 0) {
                    try {
                        var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" infoAdic=""{2}"" /></root>",
                            xUsuario, xIdPedido, xInfAdic));
                        // The additional text appears both in the readable log message and in the
                        // XML attribute.
                        SalvarLogPedido(xUsuario, xIdPedido, "Inseriu " + xInfAdic + " como Informação Adicional", xLog, TpLogEnum.PedidoSalvarInfAdic);
                    } catch {
                    }
                    xRetTexto = "Pedido Atualizado com Sucesso";
                } else {
                    xRetTexto = xPeds.RetTexto;
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + ex.Message;
                return false;
            }
        }

        #endregion

        #region PedidoItensProcessoInicial

        /// <summary>
        /// Função para Atualizar o Status dos Itens do Pedo
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, 
                                               out string xRetTexto, out int xRetNumero) {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1) { return false; }

            try {
                // Ids of zero or below are rejected before any database access.
                if (xIdPedido <= 0) {
                    xRetNumero = 1;
                    xRetTexto = "Informe o número do pedido.";
                    return false;
                }

                // The order is loaded only to read NroMesa for the table rule below.
                var xPdd = new code.PedidoDados();
                xPdd.StringConexao = CfgTerminal.StringConexaoLocal;
                xPdd.IdPedido = xIdPedido;
                xPdd.Registro_LocalizarID();
                // When NroMesa converts to a number above zero and CfgImpSetor is 2, the items are
                // left untouched but the call still returns true with xRetNumero 0. Callers must
                // read the text to learn nothing was done. NroMesa '5' with CfgImpSetor 2 returns
                // here; a NroMesa that converts to 0, or any other setting, goes on.
                if (Converte.ToInt(xPdd.NroMesa) > 0 && CfgTerminal.CfgImpSetor == 2) {
                    xRetTexto = "Pedido não Confirmado pela Regra de Aguardar Finalização de Mesa.";
                    xRetNumero = 0;
                    return true;
                }

                var xPis = new code.PedidoItens();
                xPis.StringConexao = CfgTerminal.StringConexaoLocal;
                // The items of the order, keyed by xIdPedido, get their status changed through
                // PedidoItens; success is read from xPis.RetNumero, which is also copied out.
                xPis.Registro_Status(0, null, 1,
                                     xIdPedido, null, null);
                xRetNumero = xPis.RetNumero;
                if (xPis.RetNumero == 0) {
                    try {
                        var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                            xUsuario, xIdPedido));
                        SalvarLogPedido(xUsuario, xIdPedido, "Confirmou o Setor", xLog, TpLogEnum.PedidoItensProcessoInicial);
                    } catch {
                    }
                    xRetTexto = "Os itens do pedido foram processados com Sucesso";
                    return true;
                }
                // On failure the items object's text is returned; xRetNumero was already copied
                // from it above.
                xRetTexto = xPis.RetTexto;
                return false;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro ao Processar o Item. Detalhe: " + ex.Message;
                return false;
            }

        } 
        #endregion

        #region PedidoCancelar

        /// <summary>
        /// Função para cancelar um Pedido bloqueado.
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            // Outs start as success so that the id check, the status call or the catch can
            // overwrite them.
            xRetTexto = string.Empty;
            xRetNumero = 0;
            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }

            try {
                // There is no concurrent-access check here; the cancel permission is checked
                // first, and any exception it raises is reported through the catch below.
                ValidarPermissao(xUsuario, "usu_permCancCupom");

                var xComd = new code.PedidoDados();
                xComd.StringConexao = CfgTerminal.StringConexaoLocal;
                // The status change goes through Registro_Status with the target StatusComandaTp.
                // Its RetTexto and RetNumero are passed out as they are, including any text on
                // success.
                xComd.Registro_Status(xIdPedido,string.Empty, TerminalEnuns.StatusComandaTp.Cancelado);
                xRetTexto = xComd.RetTexto;
                xRetNumero = xComd.RetNumero;
                if (xComd.RetNumero == 1) { return false; }

                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                        xUsuario, xIdPedido));
                    SalvarLogPedido(xUsuario, xIdPedido, "Cancelou o Pedido", xLog, TpLogEnum.PedidoCancelar);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        } 
        #endregion

        #region PedidoConfirmar

        /// <summary>
        /// Confirma um pedido.
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            // Same flow as PedidoCancelar, but with no access or permission check, moving the
            // order to Confirmar.
            xRetTexto = string.Empty;
            xRetNumero = 0;
            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }
            try {
                var xComd = new code.PedidoDados();
                xComd.StringConexao = CfgTerminal.StringConexaoLocal;
                xComd.Registro_Status(xIdPedido,string.Empty, TerminalEnuns.StatusComandaTp.Confirmar);
                xRetTexto = xComd.RetTexto;
                xRetNumero = xComd.RetNumero;
                if (xComd.RetNumero == 1) { return false; }

                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                        xUsuario, xIdPedido));
                    SalvarLogPedido(xUsuario, xIdPedido, "Confirmou o Pedido", xLog, TpLogEnum.PedidoConfirmar);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        } 
        #endregion

        #region PedidoBloquear
        /// <summary>
        /// Bloqueia um pedido.
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoBloquear(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }

            try {
                var xComd = new code.PedidoDados();
                xComd.StringConexao = CfgTerminal.StringConexaoLocal;
                // Moves the order to Bloqueado; like PedidoConfirmar, no access or permission
                // check precedes it.
                xComd.Registro_Status(xIdPedido,string.Empty, TerminalEnuns.StatusComandaTp.Bloqueado);
                xRetTexto = xComd.RetTexto;
                xRetNumero = xComd.RetNumero;
                if (xComd.RetNumero == 1) { return false; }
                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                        xUsuario, xIdPedido));
                    SalvarLogPedido(xUsuario, xIdPedido, "Pedido Bloqueado", xLog, TpLogEnum.PedidoCancelar);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        } 
        #endregion

        #region PedidoReabrir
        /// <summary>
        /// Reabre um pedido.
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            xRetTexto = string.Empty;
            xRetNumero = 0;
            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }

            try {
                // Here the access check runs after the id check and inside the try, and the reopen
                // permission is checked next.
                ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
                if (xRetNumero == 1) { return false; }

                ValidarPermissao(xUsuario, "usu_permReabrirCupom");

                var xComd = new code.PedidoDados();
                xComd.StringConexao = CfgTerminal.StringConexaoLocal;
                // Reopening sets the order's status back to Normal.
                xComd.Registro_Status(xIdPedido,string.Empty, TerminalEnuns.StatusComandaTp.Normal);
                xRetTexto = xComd.RetTexto;
                xRetNumero = xComd.RetNumero;
                if (xComd.RetNumero == 1) { return false; }
                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                        xUsuario, xIdPedido));
                    SalvarLogPedido(xUsuario, xIdPedido, "Reabriu o Pedido", xLog, TpLogEnum.PedidoReabrir);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        } 

        /// <summary>
        /// Cancela a Importação do Pedido realizada pelo PDV e recolocando o Pedido como Normal novamente.
        /// </summary>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoReabrirPDV(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            xRetTexto = string.Empty;
            xRetNumero = 0;
            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }

            try {
                ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
                if (xRetNumero == 1) { return false; }

                var xComd = new code.PedidoDados();
                xComd.StringConexao = CfgTerminal.StringConexaoLocal;
                // Same Normal status as PedidoReabrir, but with no permission check; only the log
                // message and log type set it apart.
                xComd.Registro_Status(xIdPedido, string.Empty, TerminalEnuns.StatusComandaTp.Normal);
                xRetTexto = xComd.RetTexto;
                xRetNumero = xComd.RetNumero;
                if (xComd.RetNumero == 1) { return false; }
                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" /></root>",
                        xUsuario, xIdPedido));
                    SalvarLogPedido(xUsuario, xIdPedido, "Cancelou Importação do PDV", xLog, TpLogEnum.PedidoReabrirPDV);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        } 
        #endregion

        
        #region PedidoTransferir

        /// <summary>
        /// Método para transferir todos os itens de um pedido para outra comanda e cancelar o pedido atual.
        /// </summary>
        /// <param name="xIdPedidoOrigem"></param>
        /// <param name="xComandaDestino"></param>
        /// <param name="xRetTexto"></param>
        /// <param name="xRetNumero"></param>
        /// <returns></returns>
        public int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero) {
            // Returns an order id rather than a bool: 0 on every failure path, otherwise the id
            // read back from xPed after the transfer.
            xRetTexto = string.Empty;
            xRetNumero = 0;
            if (xIdPedidoOrigem <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido Origem.";
                return 0;
            }

            try {
                // Transferring requires the same permission column as cancelling.
                ValidarPermissao(xUsuario, "usu_permCancCupom");

                var xPed = new code.PedidoDados();
                xPed.StringConexao = CfgTerminal.StringConexaoLocal;
                xPed.IdPedido = xIdPedidoOrigem;
                // The origin is loaded first so its NroComanda is available for the log. Success
                // is decided by the RetNumero of the transfer call, not of this lookup.
                xPed.Registro_LocalizarID();
                xPed.Registro_TransferirPedido(xIdPedidoOrigem, xComandaDestino);
                xRetTexto = xPed.RetTexto;
                xRetNumero = xPed.RetNumero;

                if (xPed.RetNumero == 1) {
                    return 0;
                }
                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedidoOrigem=""{1}"" comandaDestino=""{2}"" /></root>",
                        xUsuario, xIdPedidoOrigem, xComandaDestino));
                    // Writes two entries: one under the origin id carrying its comanda number, and
                    // one under xPed.IdPedido as it stands after the transfer call.
                    SalvarLogPedido(xUsuario, xIdPedidoOrigem, "Transferiu comanda '" + xPed.NroComanda + "' para a Comanda '" + xComandaDestino + "'", xLog, TpLogEnum.PedidoTransferir, xPed.NroComanda);
                    SalvarLogPedido(xUsuario, xPed.IdPedido, string.Format("Comanda {0} recebeu transferencia da comanda {1}", xComandaDestino, xIdPedidoOrigem), xLog, TpLogEnum.PedidoTransferir);
                } catch {
                }
                // This is the same id the second log entry was written under.
                return xPed.IdPedido;

            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return 0;
            }

        }
        #endregion

        #region PedidoSolicitaFechamento
        /// <summary>
        /// Envia o pedido para o Caixa.
        /// </summary>
        /// <param name="xUsuario">Número do Usuário</param>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            // A client count of zero means no count is stored.
            return PedidoSolicitaFechamentoClientes(xUsuario, xIdPedido, 0,
                                                    out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Envia o pedido para o Caixa.
        /// </summary>
        /// <param name="xUsuario">Número do Usuário</param>
        /// <param name="xIdPedido">Número ID do Pedido</param>
        /// <param name="xRetTexto">Retorno da Função Caso Falhe</param>
        /// <param name="xRetNumero">Retorno da Função Caso Falhe</param>
        /// <returns></returns>
        public bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroClientes,
                                                    out string xRetTexto, out int xRetNumero) {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            // Unlike the status methods above, the access check here runs before the id check and
            // outside the try.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1) { return false; }

            if (xIdPedido <= 0) {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }


            try {
                var xPed = new code.PedidoDados();
                xPed.StringConexao = CfgTerminal.StringConexaoLocal;
                // The status moves to Fechamento first. If the later save fails, the method
                // returns false after the status call has already run.
                xPed.Registro_Status(xIdPedido, string.Empty, TerminalEnuns.StatusComandaTp.Fechamento);
                xRetTexto = xPed.RetTexto;
                xRetNumero = xPed.RetNumero;
                if (xPed.RetNumero == 1) { return false; }

                // The same object is reused, so IdPedido is set explicitly before the save.
                xPed.IdPedido = xIdPedido;
                // A client count of 0 becomes null; any other value passes through CIntNullable.
                // For example, 4 stores 4 and the log gains ' e Informou 4 clientes.', while 0
                // stores null and adds nothing. A negative count still goes to CIntNullable but is
                // left out of the message, which needs a value above zero.
                xPed.NroClientes = (xNroClientes != 0 ? (int?)Converte.CIntNullable(xNroClientes) : null);

                xPed.Registro_Salvar();

                xRetTexto = xPed.RetTexto;
                xRetNumero = xPed.RetNumero;
                if (xPed.RetNumero == 1) { return false; }
                try {
                    var xLog = XElement.Parse(string.Format(@"<root><registro usuario=""{0}"" idPedido=""{1}"" nroClientes=""{2}"" /></root>",
                        xUsuario, xIdPedido, xNroClientes));
                    SalvarLogPedido(xUsuario, xIdPedido, "Solicitou Fechamento de Conta" + (xNroClientes > 0 ? string.Format(" e Informou {0} clientes.", xNroClientes) : ""), xLog, TpLogEnum.PedidoSolicitaFechamentoClientes);
                } catch {
                }
                return true;
            }
            catch (Exception ex) {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        }
        #endregion

        #endregion

    }
}
