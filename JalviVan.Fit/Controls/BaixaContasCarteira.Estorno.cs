/*
 * Reverses payments recorded in the current cash session, both cash payments and TEF card
 * payments. Session records come from RetornarMovSessoesValores and are matched through ids stored
 * in each record's XmlAdic element: IdFinPag, IdGrupoPag, IdFaturaTef and the Faturas list. For
 * cash, EstornarPagamentoDinheiro deletes the back-office entry, saves a negative Estorno session
 * record through Registro_SalvarMovSessaoValores, and gathers receipt XML and reopened invoices
 * before queuing printing on the dispatcher. For TEF, EstornarPagamentoTEF totals every session
 * record that shares one TEF id and passes them to EstornarTransacaoTEF, while FinalizarEstornoTEF
 * calls SalvarEstornoTEF once per such record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TorleRix.Util;
using System.Xml.Linq;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Sessao_Valor;
using static JalviVan.Fit.Classe.code.clPagamento;
using Mensagem = JalviVan.Fit.Mensagem;
using TorleRix.WPF.Toolkit;

namespace JalviVan.Fit.Controls
{
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// Returns the session records to reverse for a payment that belongs to a group. It throws
        /// when nothing matches or when the user cancels, so callers only ever receive a list to
        /// process.
        /// </summary>
        private List<fn_tbMovSessoesValores> ValidarGrupoPagamento(Guid? idGrupoPag, Guid? idFinPag)
        {
            //Obtendo os registros das transações de acordo com o ID do grupo informado, pois a fatura pode ter sido paga em um grupo 
            List<fn_tbMovSessoesValores> xRetMovSessoes = RetornarMovSessoesValores();
            // Only Pagamento records with a non-empty IdGrupoPag qualify. RetornarInfPagamento
            // writes an empty IdGrupoPag element when the group id is null, so the IsEmpty test
            // drops payments saved without a group.
            List<fn_tbMovSessoesValores> xRetPrincipal = xRetMovSessoes.Where(x => x.XmlAdic != null
                                                                          && x.XmlAdic.Name.LocalName.Equals("Pagamento")
                                                                          && x.XmlAdic.Elements("IdGrupoPag").Any()
                                                                          && !x.XmlAdic.Element("IdGrupoPag").IsEmpty
                                                                          && x.XmlAdic.Element("IdGrupoPag").Value.ToGuid() == idGrupoPag)
                                                              .ToList();
            if (xRetPrincipal == null || xRetPrincipal.Count == 0)
                throw new Exception("Não foi possível localizar o registro do pagamento.");//Fatura
            //Caso aja mais de um resultado, significa que a fatura fez parte de um pagamento de mais de uma fatura
            //Sendo assim, será dado a opção de abrir apenas a selecionada ou todas do grupo
            if (xRetPrincipal.Count > 1)
            {
                // Three buttons with "Voltar" as the default. The returned button text decides
                // which records come back.
                string xOpcao = MostrarMensagem("Estornar Pagamento", "A fatura selecionada pertence a um grupo de recebimento (realizado de uma vez).\n\nEscolha uma das opções para continuar.",
                                           Mensagem.TpMensagem.Pergunta,
                                           new string[] { "Voltar", "Estornar Apenas 01", "Estornar Todas" },
                                           "Voltar", null, true);
                // The text is upper-cased before comparing, so the letter case of the returned
                // button text does not matter.
                switch (xOpcao.ToUpper())
                {
                    case "VOLTAR":
                        // Cancelling is signalled by an exception, so the caller stops before any
                        // deletion is made.
                        throw new Exception("Operação cancelada pelo usuário.");
                    case "ESTORNAR APENAS 01":
                        // Keeps only the group member whose IdFinPag equals the selected payment.
                        // If none matches, the list is empty and the caller's loop reverses
                        // nothing.
                        return xRetPrincipal.Where(x => x.XmlAdic.Element("IdFinPag").Value.ToGuid() == idFinPag).ToList();
                    case "ESTORNAR TODAS":
                        return xRetPrincipal;
                    default:
                        throw new Exception("Operação não tratada pela aplicação.");
                }
            }
            else
            {
                return xRetPrincipal;
            }
        }
        /// <summary>
        /// Reads the transaction type of the stored payment method. A failed lookup throws inside
        /// RetornarPagamentoDados instead of returning null.
        /// </summary>
        private int? Registro_VerificarTransacao(int xIdPag)
        {
            return RetornarPagamentoDados(xIdPag)?.TpTransacao;
        }
        /// <summary>
        /// Reverses a cash payment. Every failed step throws with the message returned in xErro, so
        /// the receipt and filter refresh at the end run only if all deletions and saves succeeded.
        /// </summary>
        private void EstornarPagamentoDinheiro(Guid? xIdFinPag,
                                               int xIdPag,
                                               string xDescPag,
                                               string xHistorico,
                                               decimal vPago,
                                               int? xIdLoginFinanceiro,
                                               int? xIdLoginSuprimento)
        {
            //Objetos de sessão
            int? xNroSessao;
            string xErro = string.Empty;
            //Objetos locais
            XElement xFaturasReabertas = new XElement("Faturas");
            // Accumulates one receipt element per reversed payment. It is passed to
            // ImpressaoComprovante together with xFaturasReabertas.
            XElement xBaixaProc = new XElement("Pagamentos"); //Xml que irá compor o comprovante de estorno
            // Finds the latest session record for this IdFinPag. A null IdGrupoPag there means the
            // payment was not saved as part of a group.
            var xRetMovSessao = Registro_MovSessoesValores_RetornarId(xIdFinPag);
            // Single payment: one back-office deletion and one Estorno record, using the value and
            // description passed in by the caller.
            if (!xRetMovSessao.IdGrupoPag.HasValue)
            {
                //Deletando os registros existentes do contas pagar/receber
                Guid? xRet = Registro_DeletarPagamentoRetaguarda(xIdLoginFinanceiro, xIdFinPag, out xErro);
                // A null id from the deletion counts as failure, and xErro carries the reason.
                if (!xRet.HasValue) throw new Exception(xErro);
                //Deletando da tabela principal
                Guid? xRetMsv = Registro_SalvarMovSessaoValores(xIdLoginSuprimento,
                                                            xIdLoginFinanceiro,
                                                            vPago,
                                                            xIdPag,
                                                            xRetMovSessao.IdValor,
                                                            xHistorico,
                                                            BaixaContasCarteira.TpTransacao.Estorno,
                                                            null,
                                                            xRetMovSessao.xFaturas,
                                                            null,
                                                            out xNroSessao,
                                                            out xErro);
                // The Estorno record links to the original through IdValor, and its value is
                // stored negated. For example, vPago 50.00 is saved as -50.00.
                if (!xRetMsv.HasValue) throw new Exception(xErro);
                //----------------Impressão de comprovante -----------------//
                //Comprovante
                XElement xInf = Registro_RetXmlPagamentoComprovante(xRet,
                                                                    null,
                                                                    xIdPag,
                                                                    xDescPag,
                                                                    vPago,
                                                                    0, 0,
                                                                    xNroSessao.ToInt(),
                                                                    xHistorico,
                                                                    String.Empty);
                // xNroSessao is the sequence number set by Registro_SalvarMovSessaoValores and is
                // printed on the receipt.
                xBaixaProc.Add(xInf);
                //Faturas
                if (xRetMovSessao.xFaturas.Name.LocalName != "Faturas")
                    xFaturasReabertas.Add(xRetMovSessao.xFaturas); //Adicionando faturas do pagamento de 1 registro
                else
                    xFaturasReabertas = xRetMovSessao.xFaturas; //Adicionando faturas do grupo de registros
            }
            else
            {
                //-------------Faturas que possuem um grupo de pagamento---------//
                //Validando se a fatura pertence a mais de um
                var xLst = ValidarGrupoPagamento(xRetMovSessao.IdGrupoPag, xIdFinPag);
                // Group payment: each record chosen in ValidarGrupoPagamento is handled with its
                // own IdFinPag, value, payment id and description rather than the arguments.
                foreach (fn_tbMovSessoesValores item in xLst)
                {
                    Guid? xIdFin = item.XmlAdic.Element("IdFinPag").Value.ToGuid();
                    //Deletando os registros existentes do contas pagar/receber
                    Guid? xRet = Registro_DeletarPagamentoRetaguarda(xIdLoginFinanceiro, xIdFin, out xErro);
                    // The back-office deletion runs for every listed record, even one whose
                    // reversal is already recorded.
                    if (!xRet.HasValue) throw new Exception(xErro);
                    // Records already reversed get no second Estorno entry, no receipt and no
                    // reopened invoices.
                    if (!ValidarEstornoRealizado(item.IdValor))
                    {
                        //Deletando da tabela principal pagamento
                        Guid? xRetMsv = Registro_SalvarMovSessaoValores(xIdLoginSuprimento,
                                                                    xIdLoginFinanceiro,
                                                                    item.VLanc,
                                                                    item.IdPag,
                                                                    item.IdValor,
                                                                    xHistorico,
                                                                    BaixaContasCarteira.TpTransacao.Estorno,
                                                                    null,
                                                                    item.XmlAdic.Element("Faturas"),
                                                                    null,
                                                                    out xNroSessao,
                                                                    out xErro);
                        if (!xRetMsv.HasValue) throw new Exception(xErro);
                        //----------------Impressão de comprovante -----------------//
                        //Comprovante
                        XElement xInf = Registro_RetXmlPagamentoComprovante(xRet,
                                                                            null,
                                                                            item.IdPag,
                                                                            item.DescPag,
                                                                            item.VLanc,
                                                                            0, 0,
                                                                            xNroSessao.ToInt(),
                                                                            xHistorico,
                                                                            String.Empty);
                        // The receipt uses the record's own VLanc, so a group reversal prints one
                        // line per member payment.
                        xBaixaProc.Add(xInf);
                        //Faturas
                        xFaturasReabertas.Add(item.XmlAdic.Elements("Faturas").Nodes());
                    }
                }
            }
            // BeginInvoke queues the work on the UI thread and returns at once. Printing runs
            // first, then the list filter is reapplied so the reversed payments show their new
            // state.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ImpressaoComprovante(BaixaContasCarteira.TpTransacao.Estorno, xBaixaProc, xFaturasReabertas);
                Registro_AplicarFiltro();
            }));
        }
        /// <summary>
        /// Starts reversing a card payment. It finds the TEF id of the selected payment, then works
        /// out the total and the invoices of every session payment made in that same TEF
        /// transaction.
        /// </summary>
        private void EstornarPagamentoTEF(Guid? xIdFinPag, string xMotivo)
        {
            //Obtendo os registros das transações nesta sessão 
            var xFin = xIdFinPag;
            var xRetMovSessoes = RetornarMovSessoesValores();
            // Several records can carry the same IdFinPag. The most recently inserted one (highest
            // DInsert) is taken as the original payment.
            fn_tbMovSessoesValores xRetPrincipal = xRetMovSessoes.Where(x => x.XmlAdic.Element("IdFinPag")!=null && x.XmlAdic.Element("IdFinPag").Value.ToGuid()==xFin)
                                                          .OrderByDescending(s => s.DInsert)
                                                          .FirstOrDefault();
            if (xRetPrincipal == null)
                throw new Exception("Não encontramos a fatura original nesta sessão. Solicite o cancelamento pela retaguarda.");
            //Para estornar tem que ter a informação da identificação do TEF
            var xIdFaturaTef = xRetPrincipal.XmlAdic.Element("IdFaturaTef").Value.ToGuid();
            // Without a TEF identification the card transaction cannot be referenced, so the
            // reversal is refused here.
            if (!xIdFaturaTef.HasValue)
                throw new Exception("Identificação do TEF não localizada. Solicite o cancelamento pela retaguarda");
            //Verificando quantos pagamentos existem na sessão com a identificação do TEF 
            var xRetPagtos = RetornarPagamentosFaturaIdTef(xIdFaturaTef);
            decimal xTotalPagto = 0;
            XElement xFaturasSessao;
            // More than one record with the same TEF id means one card transaction paid several
            // payments. The whole transaction is reversed, so the user must agree to reopen all of
            // their invoices.
            if (xRetPagtos.Count > 1)
            {
                //Validando se é necessario avisar sobre abertura das faturas do pagamento do TEF
                if (MostrarMensagem("Estornar TEF", "O estorno do pagamento abrirá todas as faturas pagas. Deseja continuar?", Mensagem.TpMensagem.Pergunta) != "Sim")
                {
                    throw new Exception("Operação cancelada pelo usuário");
                }
                // The reversal amount is the sum over all records of the transaction. For example,
                // records of 30.00 and 20.00 give 50.00.
                xTotalPagto = xRetPagtos.Sum(s => s.VLanc);
                xFaturasSessao = RetornarFaturasAgrupadasFaturaTefId(xRetPagtos);
            }
            else
            {
                xTotalPagto = xRetPrincipal.VLanc; //Aplicar o estorno no total original (Faturas+Jurus+Fracao)
                xFaturasSessao = xRetPrincipal.XmlAdic.Element("Faturas");
            }
            // The acquirer network comes from the payment method of the principal record, and it
            // applies to all records in the transaction.
            EstornarTransacaoTEF(xIdFaturaTef, xTotalPagto,
                                 RetornarPagamentoDados(xRetPrincipal.IdPag)?.RedeCredenciadora,
                                 xMotivo, xFaturasSessao);
        }
        /// <summary>
        /// Loads the transaction records of the current session for the store. Only the entry type
        /// matching TpLancamento is loaded: 0 selects Receita and any other value selects Despesa.
        /// </summary>
        private List<fn_tbMovSessoesValores> RetornarMovSessoesValores()
        {
            //Obtendo os registros das transações desta sessão 
            var xVS = new Movimentacao_Sessao_Valor();
            xVS.Id_Master = Configuracoes.Id_Master;
            xVS.Id_LojaMaster = Configuracoes.Id_Loja;
            xVS.StringConexao = Configuracoes.StringConexao;
            xVS.IdSessao = Configuracoes.Id_Sessao;
            xVS.TpLancamento = TpLancamento == 0 ? Configuracoes.TpLanc.Receita.ToInt() : Configuracoes.TpLanc.Despesa.ToInt();
            var xRetMovSessoes = xVS.Registro_LocalizarSessoesValores();
            // RetNumero 1 marks a failed query. Its text is appended to the thrown message.
            if (xVS.RetNumero == 1) throw new Exception("Não foi possível realizar a Consulta das Transacões. Detalhe: " + xVS.RetTexto);
            return xRetMovSessoes;
        }
        /// <summary>
        /// Merges the Faturas children of every given record under one new Faturas root. For
        /// example, two records holding two and one invoices give a root with three invoice
        /// elements, in record order.
        /// </summary>
        private XElement RetornarFaturasAgrupadasFaturaTefId(List<fn_tbMovSessoesValores> xRet)
        {
            var xSb = new StringBuilder();
            xSb.AppendLine("<Faturas>");
            foreach (var item in xRet)
            {
                foreach (XElement f in item.XmlAdic.Element("Faturas").Elements())
                {
                    // Each invoice is written out as text and the whole string is parsed again at
                    // the end. A record without a Faturas element would fail here.
                    xSb.AppendLine(f.ParseString());
                }
            }
            xSb.AppendLine("</Faturas>");
            return XElement.Parse(xSb.ToString());
        }
        /// <summary>
        /// Returns every session record whose IdFaturaTef equals the given id. An empty result
        /// throws, so callers can count on at least one record.
        /// </summary>
        private List<fn_tbMovSessoesValores> RetornarPagamentosFaturaIdTef(Guid? idFaturaTef)
        {
            //Obtendo os registros das transações nesta sessão 
            var xRetMovSessoes = RetornarMovSessoesValores();
            // Records saved with a null TEF id hold an empty IdFaturaTef element and are excluded
            // by the IsEmpty test.
            List<fn_tbMovSessoesValores> xRet = xRetMovSessoes.Where(x => !x.XmlAdic.Element("IdFaturaTef").IsEmpty
                                                                        && x.XmlAdic.Element("IdFaturaTef").Value.ToGuid() == idFaturaTef)
                                                            .ToList();
            if (xRet == null || xRet.Count == 0)
                throw new Exception("Não foi possível localizar as faturas pagas. Solicite o cancelamento pela retaguarda");
            return xRet;
        }
        /// <summary>
        /// Builds the XmlAdic stored for a payment (Venda). The null ids become empty elements,
        /// which the lookups above then skip.
        /// </summary>
        private XElement RetornarInfPagamento(Guid? xIdFinPag, Guid? xIdFaturaTef, Guid? xIdGrupoPag, XElement xFaturas)
        {
            // new XElement(xFaturas) stores a copy of the invoices, so later edits to the caller's
            // element do not change the saved XML. A null xFaturas makes this constructor throw.
            return new XElement("Pagamento",
                                    new XElement("IdFinPag", xIdFinPag),//Registro de controle interno
                                    new XElement("IdFaturaTef", xIdFaturaTef),//Identificação do pagamento
                                    new XElement("IdGrupoPag", xIdGrupoPag),//Identificação do grupo de pagamento
                                    new XElement(xFaturas)
                                );
        }
        /// <summary>
        /// Builds the XmlAdic stored for a reversal. Its root is Estorno rather than Pagamento, so
        /// lookups that require a Pagamento root never pick reversal records.
        /// </summary>
        private XElement RetornarInfEstorno(Guid? xIdValor, Guid? xIdFaturaTef, XElement xFaturas)
        {
            return new XElement("Estorno",
                                    new XElement("IdOrigem", xIdValor.ToString()), //Vínculo apenas ao registro atual
                                    new XElement("IdFaturaTef", xIdFaturaTef.ToString()), //Vínculo apenas ao registro atual
                                    new XElement(xFaturas)
                                );
        }
        /// <summary>
        /// Loads the payment method record for the given id. The result is always the loaded
        /// object, and a failed lookup throws with the returned text.
        /// </summary>
        private Pagamento_Dados RetornarPagamentoDados(int? xIdPag)
        {
            var xRegPag = new Pagamento_Dados();
            xRegPag.StringConexao = Configuracoes.StringConexao;
            xRegPag.Id_Master = Configuracoes.Id_Master;
            xRegPag.Id_LojaMaster = Configuracoes.Id_Loja;
            // A null id is converted through ToInt before the lookup.
            xRegPag.IdPag = xIdPag.ToInt();
            xRegPag.Registro_LocalizarID();
            if (xRegPag.RetNumero == 1) throw new Exception("Localizar Pagamento: " + xRegPag.RetTexto);
            return xRegPag;
        }
        /// <summary>
        /// Returns the session id, the invoices and the group id of the most recent Pagamento
        /// record carrying the given IdFinPag.
        /// </summary>
        private (Guid? IdValor,XElement xFaturas, Guid? IdGrupoPag) Registro_MovSessoesValores_RetornarId(Guid? xIdFinPag) 
        {
            //Obtendo os registros das transações nesta sessão 
            var xRetMovSessoes = RetornarMovSessoesValores();
            // No records at all in the session gets its own message, separate from the case where
            // records exist but none matches.
            if (xRetMovSessoes.Count == 0)
                throw new Exception("Não foi possível localizar nenhum pagamento neste sessão. Solicite o cancelamento pela retaguarda");
            var xRetPrincipal = xRetMovSessoes.Where(x => x.XmlAdic != null 
                                                     && x.XmlAdic.Name.LocalName.Equals("Pagamento") 
                                                     && x.XmlAdic.Element("IdFinPag").Value.ToGuid() == xIdFinPag)
                                              .OrderByDescending(o => o.DInsert)
                                              .FirstOrDefault();
            if (xRetPrincipal == null) 
                throw new Exception("Não foi possível localizar o pagamento nesta sessão. Solicite o cancelamento pela retaguarda");
            Guid? IdValor = xRetPrincipal.IdValor;
            XElement xFaturas = xRetPrincipal.XmlAdic.Element("Faturas");
            // Records saved without an IdGrupoPag element yield a null group id, and
            // EstornarPagamentoDinheiro then takes the single-payment path.
            Guid? IdGrupoPag = !xRetPrincipal.XmlAdic.Elements("IdGrupoPag").Any() ? (Guid?)null : xRetPrincipal.XmlAdic.Element("IdGrupoPag").Value.ToGuid();// NULL caso não saiba
            return (IdValor, xFaturas, IdGrupoPag);
        }
        /// <summary>
        /// Saves one session value record and returns its new IdValor, or null with the reason in
        /// xRetTexto. Exceptions are caught and turned into that null return, so callers only need
        /// to check the returned id.
        /// </summary>
        private Guid? Registro_SalvarMovSessaoValores(int? xIdLoginSuprimento,
                                                  int? xIdLoginFinanceiro,
                                                  decimal xVPago,
                                                  int xIdPag,
                                                  Guid? xIdFinPag,
                                                  String xHistorico,
                                                  BaixaContasCarteira.TpTransacao xTpTransacao,
                                                  Guid? xIdFaturaTEF,
                                                  XElement xFaturas,
                                                  Guid? xIdGrupoPag,
                                                  out int? xNroSeq,
                                                  out string xRetTexto)
        {
            xNroSeq = null;
            // The success text is set first and is replaced only on failure.
            xRetTexto = "Salvo com sucesso!";
            try
            {
                //Salvando movimentação de sessão
                var xRegMs = new JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Sessao_Valor();
                // The master id of the saved record is the supply login passed in, not
                // Configuracoes.Id_Master, which the queries use.
                xRegMs.Id_Master = xIdLoginSuprimento.ToInt();
                xRegMs.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
                xRegMs.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
                xRegMs.Observacao = xHistorico;
                // The sequence number is the stored count for this session, entry type and
                // sequence kind plus one. For example, a count of 4 gives number 5, which is
                // returned through xNroSeq even if the save later fails.
                xNroSeq = xRegMs.Registro_RetCountBD(Configuracoes.Id_Sessao,
                                                     TpLancamento == 0 ? Configuracoes.TpLanc.Receita.ToInt() : Configuracoes.TpLanc.Despesa.ToInt(),
                                                     Configuracoes.TpNroSequencialMovValores) + 1;
                xRegMs.IdValor = null;
                xRegMs.IdSessao = Configuracoes.Id_Sessao;
                xRegMs.IdOperador = xIdLoginFinanceiro.ToInt();//Codigo do usuario que recebeu o valor - como será o financeiro, o login será trocado
                xRegMs.IdResponsavel = xIdLoginFinanceiro.ToInt();
                xRegMs.IdPag = xIdPag;
                xRegMs.TpLancamento = TpLancamento == 0 ? Configuracoes.TpLanc.Receita.ToInt() : Configuracoes.TpLanc.Despesa.ToInt();
                // Only Venda and Estorno set XmlAdic and VLanc. Any other type saves the record
                // without them.
                switch (xTpTransacao)
                {
                    case TpTransacao.Venda: //Pagamento registrado na retaguarda, ainda não recebido pelo sistema de automação
                        xRegMs.XmlAdic = RetornarInfPagamento(xIdFinPag, xIdFaturaTEF, xIdGrupoPag, xFaturas);
                        xRegMs.VLanc = xVPago;
                        break;
                    case TpTransacao.Estorno:
                        xRegMs.XmlAdic = RetornarInfEstorno(xIdFinPag, xIdFaturaTEF, xFaturas);
                        xRegMs.VLanc = xVPago * -1;//Sempre negativo para movimentação de valores
                        break;
                }
                xRegMs.Registro_Salvar();
                // RetNumero 1 marks a failed save. The returned text is passed back and the id is
                // null.
                if (xRegMs.RetNumero == 1) { xRetTexto = xRegMs.RetTexto; return null; };
                return xRegMs.IdValor;
            }
            catch (Exception ex) { xRetTexto = ex.Message; return null; }
        }
        /// <summary>
        /// Records the reversal of each session payment that shares the given TEF id.
        /// RetornarPagamentosFaturaIdTef throws if none is found.
        /// </summary>
        private void FinalizarEstornoTEF(Guid? xIdFaturaTEF)
        {
            //Obtendo os registros das transações nesta sessão 
            var xRetMovSessoes = RetornarPagamentosFaturaIdTef(xIdFaturaTEF);
            foreach (var item in xRetMovSessoes)
            {
                // xCancelamento is overwritten on every pass, so it holds the current record's
                // value and IdFinPag when SalvarEstornoTEF runs for that record.
                xCancelamento.VPago = item.VLanc;
                xCancelamento.IdFinPag = item.XmlAdic.Element("IdFinPag").Value.ToGuid();
                SalvarEstornoTEF(item.IdValor, xIdFaturaTEF, item.XmlAdic.Element("Faturas"));
            }
        }
    }
}
