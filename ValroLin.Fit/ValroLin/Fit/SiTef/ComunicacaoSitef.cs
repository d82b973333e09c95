/*
 * Runs card, top-up, reprint and administrative operations through the SiTef interactive library
 * and reports progress and results through the four events. The public entry points set the sale
 * or cancellation fields, pick a function code and call ExecutarTransacao. ExecutarTransacao does
 * all the work on a new thread: it configures the library, starts the function, then repeats
 * ContinuaFuncaoSiTefInterativo while the return code is 10000, and confirms when the loop ends
 * with 0. Each command returned in that loop goes to InterpretaComando, which stores a typed value
 * in valores, updates the status text, or asks for input through GetParametro.
 * TrataParametroPadrao answers known prompts from the sale or cancellation data before the
 * operator is asked. valores is later read by MontaRetorno and SerializarLista to build the result
 * object, its XML and the stored record.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ValroLin.Fit.SiTef
{
    /// <summary>
    /// Every operation on an instance shares the fields below. Each ExecutarTransacao thread clears
    /// valores and the cancel flag when it starts, so an operation started while another is running
    /// works on the same state.
    /// </summary>
    internal class ComunicacaoSitef : IComunicacao
    {        

        #region ** Propriedades Internas **

        /// <summary>
        /// Set by command 4 to the menu title. GetParametro uses it as the menu caption, and
        /// TrataParametroPadrao checks it for the payment-form menu. It is cleared after some
        /// automatic answers.
        /// </summary>
        private string tituloMenu = String.Empty;
        /// <summary>
        /// Pairs of (field type as decimal text, value), appended in arrival order by GuardarValor.
        /// Duplicates are kept: Find returns the first match for a type and FindLast the last.
        /// </summary>
        private List<Tuple<string, string>> valores = new List<Tuple<string, string>>();
        /// <summary>
        /// True from just before configuration until the finally block. CancelarTransacaoAtual only
        /// raises the cancel flag while this is true.
        /// </summary>
        private bool EmTransacao = false;
        /// <summary>
        /// Read at the start of each loop turn. When set, the next ContinuaFuncaoSiTefInterativo
        /// call gets action -1 and the flag is cleared.
        /// </summary>
        private bool cancelarTransacaoAtual { get; set; }
        /// <summary>
        /// Same as the cancel flag but sends action 1. Cancel is checked first, so it wins when
        /// both are set.
        /// </summary>
        private bool voltarMenuAnterior { get; set; }
        /// <summary>
        /// A non-null value marks the current operation as a sale, and most status choices (payment
        /// or cancellation) test it. IniciarCancelamento clears it. IniciarVenda does not clear
        /// _dadosCancelamento, and the reprint, pending and administrative calls leave both fields
        /// unchanged.
        /// </summary>
        private DadosVenda _dadosVenda = null;
        /// <summary>
        /// Source of the automatic answers for cancellation prompts (amount, date, NSU, control
        /// code, authorization code).
        /// </summary>
        private DadosCancelamento _dadosCancelamento = null;

        #endregion

        #region ** Eventos **

        /// <summary>
        /// Receives the status text from commands 1 to 4 and 22, an empty string from command 14,
        /// and "Confirmando Transação" before confirmation.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        /// <summary>
        /// Raised by GetParametro with the prompt type, the title or message, and the options (null
        /// for text input). The loop thread then waits for ParametroTransacao to be filled.
        /// </summary>
        public override event AddParametros OnAddParametros;
        /// <summary>
        /// Called with 0 on success and 1 on every failure path, followed by the message and the
        /// built result. The last argument is always null here.
        /// </summary>
        public override event Finalizar OnFinalizar;
        /// <summary>
        /// Raised only when the loop ends with 0 and salvaStatusTransacao is true. This happens
        /// before the pending record is saved and before confirmation.
        /// </summary>
        public override event GravarRetorno OnGravarRetorno;

        #endregion

        #region ** Métodos Gerais **

        /// <summary>
        /// Given the invoice id when a sale or cancellation starts. The results passed to the
        /// events are built fresh by MontaRetorno, not taken from this field.
        /// </summary>
        DadosRetornoTransacao RetTransacao;

        /// <summary>
        /// Returns right after starting the worker thread. The outcome arrives through
        /// OnGravarRetorno and OnFinalizar.
        /// </summary>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            RetTransacao = new DadosRetornoTransacao();
            RetTransacao.IdFaturaTef = dadosVenda.IdFaturaTef;
            _dadosVenda = dadosVenda;

            int Funcao = 0;

            // Credit and debit use a different function code when ModuloRede is set. For example,
            // Debito with ModuloRede false gives 2. Any card type not listed leaves Funcao at 0.
            switch (dadosVenda.CartaoTipo)
            {
                case TipoCartao.Credito:
                    if (dadosVenda.ModuloRede)
                        Funcao = 17;
                    else
                        Funcao = 3;
                    break;
                case TipoCartao.Debito:
                    if (dadosVenda.ModuloRede)
                        Funcao = 16;
                    else
                        Funcao = 2;
                    break;
                case TipoCartao.RecargaComValorTabelado:
                    Funcao = 300;
                    break;
                case TipoCartao.RecargaComValorNosso:
                    Funcao = 302;
                    break;
            }

            // The TEF number is passed as the fiscal cupom. The same text is later used to confirm
            // the transaction.
            ExecutarTransacao(Funcao, dadosVenda.ValorTotal, dadosVenda.NumeroTef.ToString(), dadosVenda.DataTransacao, dadosVenda.Operador, dadosVenda.IPServer, dadosVenda.IdLoja, dadosVenda.IdTerminal, MontaParametrosAdicionais(dadosVenda));
        }

        /// <summary>
        /// Clears _dadosVenda so that MontaRetorno and the error paths report cancellation
        /// statuses.
        /// </summary>
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            RetTransacao = new DadosRetornoTransacao();
            RetTransacao.IdFaturaTef = dadosCancelamento.IdFaturaTef;
            _dadosCancelamento = dadosCancelamento;
            _dadosVenda = null;
            // Card types other than credit and debit keep the normal cancellation code.
            int Funcao = SiTef.Funcao.CancelamentoNormal;

            switch (dadosCancelamento.CartaoTipo)
            {
                case TipoCartao.Credito:
                    Funcao = SiTef.Funcao.CancelamentoVendaCartaoCredito;
                    break;
                case TipoCartao.Debito:
                    Funcao = SiTef.Funcao.CancelamentoVendaCartaoDebito;
                    break;
            }

            // The start date is now. The cancelled sale's DataTransacao is only used to answer the
            // date prompt in TrataParametroPadrao.
            ExecutarTransacao(Funcao, dadosCancelamento.ValorTotal, dadosCancelamento.CupomFiscal.ToString(), DateTime.Now, dadosCancelamento.Operador, dadosCancelamento.IPServer, dadosCancelamento.IdLoja, dadosCancelamento.IdTerminal, MontaParametrosAdicionais(dadosCancelamento));
        }

        /// <summary>
        /// Runs with salvaStatusTransacao false, so OnGravarRetorno is not raised. Because the
        /// function is ConsultaTransacoesPendentes, a result of 0 skips confirmation, leaves the
        /// record pending and returns ExibirMensagem true. MontaRetorno fills the open-transaction
        /// lists when field 210 is above 0.
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
            ExecutarTransacao(Funcao.ConsultaTransacoesPendentes, 0.00m, string.Empty, DateTime.Now, dadosVenda.Operador, dadosVenda.IPServer, dadosVenda.IdLoja, dadosVenda.IdTerminal, MontaParametrosAdicionais(dadosVenda), false);
        }

        /// <summary>
        /// Only sets a flag. The loop sends the cancel action on its next turn, and GetParametro
        /// also comes here when the answer is "CANCELAR".
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            if (EmTransacao)
                cancelarTransacaoAtual = true;
        }

        public override void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
        }

        public override List<PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            mensagem = "";
            return null;
        }

        #endregion

        #region ** Métodos Internos **
        /// <summary>
        /// Returns at once. All work and all event calls happen on the new thread, so handlers run
        /// on that thread and not on the caller's.
        /// </summary>
        private void ExecutarTransacao(int Funcao, decimal xvalor, string cupomFiscal, DateTime dataTransacao, string Operador, string IPServer, string IdLoja, string IdTerminal, string ParametrosAdicionais, bool salvaStatusTransacao = true)
        {
            // usar nova Thread para que a lib do Sitef funcione corretamente
            new Thread(() =>
             {
                 // Resets the per-operation state so that a stale cancel request or fields from an
                 // earlier operation do not reach this one or its MontaRetorno output.
                 cancelarTransacaoAtual = false;
                 valores.Clear();
                 // Date and time are formatted as yyyyMMdd and HHmmss for both the start call and
                 // the confirmation call.
                 string Data = dataTransacao.ToString("yyyyMMdd");
                 string Hora = dataTransacao.ToString("HHmmss");
                 // The amount is rounded to two places by Converte.CDecimal and then sent to the
                 // library as text.
                 string Valor = Converte.CDecimal(xvalor, 2).ToString();
                 Log.SalvarLogDia("Nova Transação:");
                 Log.SalvarLogDia("Função: " + Funcao);
                 Log.SalvarLogDia("Valor: " + xvalor);
                 Log.SalvarLogDia("Cupom Fiscal: " + cupomFiscal);
                 Log.SalvarLogDia("Operador: " + Operador);
                 Log.SalvarLogDia("IPServer: " + IPServer);
                 Log.SalvarLogDia("IdLoja: " + IdLoja);
                 Log.SalvarLogDia("IdTerminal: " + IdTerminal);

                 string MensagemErro = string.Empty;
                 // This check comes before EmTransacao is set and before the try block, so the
                 // finally block does not run and the pinpad text is not reset. OnFinalizar gets
                 // code 1 with a null result.
                 if (string.IsNullOrWhiteSpace(IPServer) || string.IsNullOrWhiteSpace(IdLoja))
                 {
                     MensagemErro = "TEF não configurado.";

                     Log.SalvarLogDia(MensagemErro);
                     OnFinalizar?.Invoke(1, MensagemErro, null, null);

                     return;
                 }

                 EmTransacao = true;
                 try
                 {
                     // Configura TEF
                     int ret = InteropSiTef.ConfiguraIntSiTefInterativoEx(IPServer, IdLoja, "SW" + IdTerminal.PadLeft(6, '0'), "0", ParametrosAdicionais + ";MultiplosCupons=1");

                     Log.SalvarLogDia("InteropSiTef.ConfiguraIntSiTefInterativo = " + ret);

                     // The terminal id is left-padded to six digits after "SW" (for example "12"
                     // gives "SW000012"), and ";MultiplosCupons=1" is added to the extra
                     // parameters. Any result other than 0 skips the start call and the loop and
                     // goes to the error mapping below; for example, -5 gives "Sem conexão
                     // SiTef.".
                     if (ret == 0)
                     {
                         // Faz a chamada da transação propriamente dita
                         ret = InteropSiTef.IniciaFuncaoSiTefInterativo(Funcao, Valor, cupomFiscal, Data, Hora, Operador, "PortaPinPad=" + 1 + ";MultiplosCupons=1");

                         // Uses pinpad port 1 and the formatted amount, date and time. A result of
                         // 10000 is the only one that enters the command loop.
                         Log.SalvarLogDia("InteropSiTef.IniciaFuncaoSiTefInterativo = " + ret);
                         // If the start call fails, OnFinalizar reports the code and the method
                         // returns. The finally block still clears EmTransacao and resets the
                         // pinpad.
                         if (ret != 10000)
                         {
                             MensagemErro = "Não foi possível iniciar a transação. Código: " + ret;
                             Log.SalvarLogDia(MensagemErro);
                             OnFinalizar?.Invoke(1, MensagemErro, MontaRetorno(_dadosVenda != null ? StatusTransacao.PagamentoRealizado : StatusTransacao.CancelamentoRealizado), null);
                             return;
                         }

                         ret = 0;

                         int comando = 0, tipoCampo = 0, tamanhoMinimo = 0, tamanhoMaximo = 0;

                         // Shared in both directions. A pending answer is written at its start,
                         // and the library writes its message into it. It is replaced after every
                         // call, so the next answer is followed by zero bytes.
                         byte[] buffer = new byte[20000];

                         // Action values passed to the library on each loop turn, chosen from the
                         // two flags.
                         int CONTINUAR = 0, VOLTAR = 1, CANCELAR = -1;

                         int acao = 0;

                         // Laço que interpreta comandos do SiTef
                         int tamBufferMensagem = 0;

                         Log.SalvarLogDia("Inicia Loop");
                         // Each turn picks the action, copies any pending answer, calls the
                         // library, decodes and logs the message, interprets it when the result is
                         // 10000, and sleeps 10 ms. Any other result ends the loop, and 0 means
                         // success.
                         do
                         {
                             if (cancelarTransacaoAtual)
                             {
                                 Log.SalvarLogDia("Cancelar Transação Atual");
                                 acao = CANCELAR;
                                 cancelarTransacaoAtual = false;
                             }
                             else if (voltarMenuAnterior)
                             {
                                 Log.SalvarLogDia("Voltar menu anterior");
                                 acao = VOLTAR;
                                 voltarMenuAnterior = false;
                             }
                             else
                                 acao = CONTINUAR;

                             // The answer left by GetParametro or TrataParametroPadrao is copied
                             // as UTF-8 bytes and then cleared, so it is sent only once.
                             if (!string.IsNullOrWhiteSpace(ParametroTransacao))
                             {
                                 Log.SalvarLogDia("Passa Parâmetro = " + ParametroTransacao);
                                 byte[] byteParametro = Encoding.UTF8.GetBytes(ParametroTransacao);

                                 for (int i = 0; i < byteParametro.Length; i++)
                                     buffer[i] = byteParametro[i];

                                 ParametroTransacao = string.Empty;
                             }
                             ret = InteropSiTef.ContinuaFuncaoSiTefInterativo(ref comando, ref tipoCampo, ref tamanhoMinimo, ref tamanhoMaximo, buffer, ref tamBufferMensagem, acao);
                             Log.SalvarLogDia("InteropSiTef.ContinuaFuncaoSiTefInterativo = " + ret);

                             // All 20000 bytes are decoded, so the trailing zero characters stay
                             // in the string until InterpretaComando removes them. Bytes above 127
                             // decode as '?'.
                             string Mensagem = Encoding.ASCII.GetString(buffer);
                             Log.SalvarLogDia("Mensagem = " + Mensagem);

                             buffer = new byte[20000];

                             // Only results of 10000 carry a command to act on. The message
                             // returned with the final code is logged but not interpreted.
                             if (ret == 10000)
                             {
                                 Log.SalvarLogDia("INTERPRETA COMANDO");
                                 Log.SalvarLogDia("Comando: " + comando);
                                 Log.SalvarLogDia("Mensagem: " + Mensagem);
                                 Log.SalvarLogDia("Tipo Campo: " + tipoCampo);
                                 InterpretaComando(comando, Mensagem, tipoCampo);
                             }

                             Thread.Sleep(10);
                         } while (ret == 10000);

                         // This is false for the pending-transactions query and the administrative
                         // menu, so those never raise OnGravarRetorno.
                         if (salvaStatusTransacao)
                         {
                             if (ret == 0)
                             {
                                 Log.SalvarLogDia("OnGravarRetorno");
                                 // The result is stored as a payment whenever _dadosVenda is set.
                                 // _dadosVenda is cleared when a cancellation starts.
                                 OnGravarRetorno?.Invoke(MontaRetorno(_dadosVenda != null ? StatusTransacao.PagamentoRealizado : StatusTransacao.CancelamentoRealizado));
                             }
                         }
                     }

                     // Maps the final code to a message. For example, -2, -6 and -15 give
                     // "Operação cancelada pelo usuário.", any positive code gives "Transação
                     // negada.", and an unlisted negative code such as -1 leaves the message
                     // empty.
                     if (ret != 0)
                     {
                         // houve algum erro durante a transação
                         if (ret == -2 || ret == -6 || ret == -15)
                            // operacao cancelada pelo usuario
                            MensagemErro = "Operação cancelada pelo usuário.";
                         else if (ret > 0 && ret != 10000)
                            // operacao negada pelo SiTef
                            MensagemErro = "Transação negada.";
                         else if (ret == -5)
                             MensagemErro = "Sem conexão SiTef.";
                         else if (ret == -43)
                            MensagemErro = "Erro no Pinpad.";
                         else if (ret == -25)
                             MensagemErro = "Erro no Correspondente Bancário: Deve realizar sangria.";
                         else if (ret == -30)
                             MensagemErro = "Erro de acesso ao arquivo. Certifique-se que o usuário que roda a aplicação tem direitos de leitura/escrita";
                         else if (ret == -40)
                             MensagemErro = "Transação negada.";
                         else if (ret == -41)
                             MensagemErro = "Dados inválidos.";
                         else if (ret == -43)
                             MensagemErro = "Erro no PinPad.";
                         else if (ret == -100)
                             MensagemErro = "Erro interno do módulo.";

                         // For a sale whose Recarga phone text has at least 8 characters, -40 and
                         // 255 get phone-specific messages that replace the ones chosen above. For
                         // example, 255 first maps to "Transação negada." and then to "Num.
                         // Telefone tam. Inválido".
                         if (_dadosVenda != null && _dadosVenda.Recarga != null && _dadosVenda.Recarga.NumeroTelefone.ParseString().Length >= 8)
                         {
                             if (ret == -40)
                                 MensagemErro = "DDD Invalido";
                             else if (ret == 255)
                                 MensagemErro = "Num. Telefone tam. Inválido";
                         }

                         Log.SalvarLogDia("Erro = " + ret);
                         Log.SalvarLogDia("Mensagem = " + MensagemErro);

                         // The failure result is built from whatever fields were collected before
                         // the loop ended.
                         OnFinalizar?.Invoke(1, MensagemErro, MontaRetorno(_dadosVenda != null ? StatusTransacao.PagamentoRealizado : StatusTransacao.CancelamentoRealizado), null);

                         return;
                     }

                     // Saves the record as ConfirmacaoPendente before confirming, keyed by the
                     // invoice id, with the first field 134 as NSU and all fields as XML. A stop
                     // between this call and the confirmation leaves the record pending.
                     TefDados.Salvar(_dadosVenda != null ? _dadosVenda?.IdFaturaTef : _dadosCancelamento?.IdFaturaTef, valores?.Find(x => x.Item1 == "134")?.Item2, SerializarLista(valores), StatusTransacao.ConfirmacaoPendente);

                     Log.SalvarLogDia("Confirmando Transação");
                     Log.SalvarLogDia("Cupom Fiscal: " + cupomFiscal);
                     Log.SalvarLogDia("Data Fiscal: " + Data);
                     Log.SalvarLogDia("Hora Fiscal: " + Hora);

                     OnMudaStatus?.Invoke("Confirmando Transação");
                     bool ImprimirViaCliente = false;

                     // The pending query is not confirmed. Its message is returned with success
                     // code 0 and ExibirMensagem true. Every other function is confirmed with
                     // Confirma 1 and the same cupom, date and time used at start.
                     if (Funcao == SiTef.Funcao.ConsultaTransacoesPendentes) //Pendente
                     {
                         MensagemErro = "Não foi possível confirmar a transação. Refaça a operação novamente.";

                         ImprimirViaCliente = true;
                     }
                     else
                         ConfirmarTransacao(new DadosTef(), 1, cupomFiscal, Data, Hora);

                     // For the 130 path, where ConfirmarTransacao was not called, the record
                     // stays pending.
                     TefDados.Salvar(_dadosVenda != null ? _dadosVenda?.IdFaturaTef : _dadosCancelamento?.IdFaturaTef, valores?.Find(x => x.Item1 == "134")?.Item2, SerializarLista(valores), Funcao == SiTef.Funcao.ConsultaTransacoesPendentes ? StatusTransacao.ConfirmacaoPendente : StatusTransacao.Confirmada);

                     // On the normal path MensagemErro is still empty here, so success carries an
                     // empty message.
                     OnFinalizar?.Invoke(0, MensagemErro, MontaRetorno(_dadosVenda != null ? StatusTransacao.PagamentoConfirmado : StatusTransacao.CancelamentoConfirmado, ImprimirViaCliente), null);
                     return;
                 }
                 catch (Exception ex)
                 {
                     // Catches exceptions thrown inside the try block, including those from event
                     // handlers or from the confirmation call, and reports them with code 1 and
                     // the exception text.
                     Log.SalvarLogDia("Catch: " + ex.Message);
                     MensagemErro = ex.Message;
                     OnFinalizar?.Invoke(1, MensagemErro, MontaRetorno(_dadosVenda != null ? StatusTransacao.PagamentoConfirmado : StatusTransacao.CancelamentoConfirmado), null);
                     return;
                 }
                 finally
                 {
                     // Runs on every exit from the try block, including the early returns. It
                     // clears the busy flag and puts the default text back on the pinpad.
                     EmTransacao = false;
                     MostrarNoPinPad(new DadosTef(), "");
                 }
             }).Start();
        }

        /// <summary>
        /// Orders the fields by numeric type and names each element P_ plus the number, so ("134",
        /// "X") becomes &lt;P_134&gt;X&lt;/P_134&gt;. OrderBy is stable, so repeated types keep
        /// their arrival order as repeated elements.
        /// </summary>
        private XElement SerializarLista(List<Tuple<string, string>> list)
        {
            XElement _xml = new XElement("SiTef");

            foreach (var item in list.OrderBy(x => x.Item1.CInt()))
            {
                _xml.Add(new XElement("P_" + item.Item1.CInt().ToString(), item.Item2));
            }

            return _xml;
        }

        /// <summary>
        /// Replaces valores with the given fields (null becomes an empty list) and returns only the
        /// XML part of a Confirmada result. The invoice id comes from whichever sale or
        /// cancellation fields are currently set.
        /// </summary>
        internal XElement MontaRetornoMock(List<Tuple<string, string>> campos)
        {
            valores = campos ?? new List<Tuple<string, string>>();
            return MontaRetorno(StatusTransacao.Confirmada).Xml;
        }


        /// <summary>
        /// Builds the result from valores and the current sale or cancellation. If any step throws,
        /// for example when field 105 is not in yyyyMMddHHmmss form, filling stops and the partly
        /// filled object is still returned.
        /// </summary>
        private DadosRetornoTransacao MontaRetorno(StatusTransacao statusTransacao, bool exibirMensagem = false)
        {
            DadosRetornoTransacao retorno = new DadosRetornoTransacao();
            try
            {
                // Field 105 holds the authorization timestamp. When it is absent, the current time
                // is used instead.
                string DataTransacao = valores?.Find(x => x.Item1 == "105")?.Item2;

                DateTime DataTransacaoFormatada = DateTime.Now;

                if (!string.IsNullOrEmpty(DataTransacao))
                    DataTransacaoFormatada = DateTime.ParseExact(DataTransacao, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);

                retorno.IdFaturaTef = _dadosVenda != null ? _dadosVenda?.IdFaturaTef : _dadosCancelamento?.IdFaturaTef;
                retorno.Identificacao = valores?.Find(x => x.Item1 == "161")?.Item2;
                retorno.NSU = valores?.Find(x => x.Item1 == "134")?.Item2;
                retorno.CodigoControle = valores?.Find(x => x.Item1 == "133")?.Item2;
                retorno.CodigoAutorizacao = valores?.Find(x => x.Item1 == "135")?.Item2;
                retorno.ReciboCliente = valores?.Find(x => x.Item1 == "121")?.Item2;
                retorno.ReciboEstabelecimento = valores?.Find(x => x.Item1 == "122")?.Item2;
                retorno.Bandeira = valores?.Find(x => x.Item1 == "156")?.Item2;
                retorno.DataAutorizacao = DataTransacaoFormatada;
                retorno.Financiamento = valores?.Find(x => x.Item1 == "100")?.Item2;
                // The masked card number joins the last field 136, six asterisks and the last
                // field 1190. If both fields are missing, the result is just "******".
                retorno.NumeroCartao = valores?.FindLast(x => x.Item1 == "136")?.Item2 + "******" + valores?.FindLast(x => x.Item1 == "1190")?.Item2;
                // The network name is looked up from the last field 158, while the XML virtmerch
                // element below uses the first one.
                retorno.Rede = DicionarioRede.Retorno(valores?.FindLast(x => x.Item1 == "158")?.Item2);


                string EndToEndId = valores?.Find(x => x.Item1 == "4249")?.Item2?.Trim();
                // The bank code is characters 1 through 8 of the trimmed field 4249, skipping the
                // first character. For example, "E12345678..." gives "12345678". Values shorter
                // than 9 characters give an empty code, and then no bank lookup is done.
                string ISPB = !string.IsNullOrWhiteSpace(EndToEndId) && EndToEndId.Length >= 9 ? EndToEndId.Substring(1, 8) : string.Empty;
                string Banco = string.IsNullOrWhiteSpace(ISPB) ? string.Empty : DicionarioISPB.Retorno(ISPB);

                retorno.statusTransacao = statusTransacao;
                retorno.QuantidadeTransacoesPendentes = Converte.CInt(valores?.Find(x => x.Item1 == "210")?.Item2);
                retorno.CupomTransacoesAbertas = new List<string>();
                retorno.DataTransacoesAbertas = new List<string>();
                retorno.HoraTransacoesAbertas = new List<string>();
                retorno.ExibirMensagem = exibirMensagem;
                // The open-transaction lists are filled only when field 210 gives a count above 0.
                // Fields 160, 163 and 164 are appended to their lists in arrival order.
                if (retorno.QuantidadeTransacoesPendentes > 0)
                {
                    foreach (var v in valores)
                    {
                        if (v.Item1 == "160")
                            retorno.CupomTransacoesAbertas.Add(v.Item2);
                        else if (v.Item1 == "163")
                            retorno.DataTransacoesAbertas.Add(v.Item2);
                        else if (v.Item1 == "164")
                            retorno.HoraTransacoesAbertas.Add(v.Item2);
                    }
                }

                // Top-up data is copied only when a sale carries Recarga with a phone number.
                if (_dadosVenda != null && _dadosVenda.Recarga != null && _dadosVenda.Recarga.NumeroTelefone != 0)
                {
                    retorno.Recarga = _dadosVenda.Recarga;
                    decimal? Valor = valores?.Find(x => x.Item1 == "591")?.Item2.ToDecimal();
                    if (Valor != null)
                        retorno.Recarga.Valor = ((decimal)Valor / 100).ToDecimal(2);
                    retorno.Recarga.Operadora = valores?.Find(x => x.Item1 == "590")?.Item2.ParseString();
                }

                // The XML repeats the key fields under fixed element names. autdate uses ddMMyy
                // and auttime uses HHmmss from the parsed timestamp, and autrespcode is always
                // empty.
                retorno.Xml = new XElement("transacao", new object[]
                            {
                                new XElement("endtoendid", EndToEndId),
                                new XElement("ispbpagador", ISPB),
                                new XElement("bancopagador", Banco),
                                new XElement("reqnum", valores?.Find(x => x.Item1 == "161")?.Item2),
                                new XElement("autlocref", valores?.Find(x => x.Item1 == "133")?.Item2),
                                new XElement("autextref", valores?.Find(x => x.Item1 == "134")?.Item2),
                                new XElement("authcode", valores?.Find(x => x.Item1 == "135")?.Item2),
                                new XElement("autrespcode", ""),
                                new XElement("autdate", DataTransacaoFormatada.ToString("ddMMyy")),
                                new XElement("auttime", DataTransacaoFormatada.ToString("HHmmss")),
                                new XElement("rcptcholder", valores?.Find(x => x.Item1 == "121")?.Item2),
                                new XElement("rcptmerch", valores?.Find(x => x.Item1 == "122")?.Item2),
                                new XElement("virtmerch", valores?.Find(x => x.Item1 == "158")?.Item2),
                                new XElement("authsyst", DicionarioRede.Retorno(valores?.Find(x => x.Item1 == "158")?.Item2)),
                                new XElement("cardtype", valores?.Find(x => x.Item1 == "156")?.Item2),
                                new XElement("cardparcpan", valores?.FindLast(x => x.Item1 == "136")?.Item2 + "******" + valores?.FindLast(x => x.Item1 == "1190")?.Item2)
                            });
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retorno;
        }

        /// <summary>
        /// An empty message shows TextoPadraoPinPad. Carriage returns become '|' before the text is
        /// written. Every exception is ignored, so the call from the finally block cannot throw out
        /// of it.
        /// </summary>
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            try
            {
                InteropSiTef.EscreveMensagemPermanentePinPad(mensagem == "" ? TextoPadraoPinPad.Replace("\r", "|") : mensagem.Replace("\r", "|"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Strips the zero padding left by the fixed-size buffer, then handles the command.
        /// Commands 20, 21, 30 and 34 block the loop thread inside GetParametro until an answer
        /// exists.
        /// </summary>
        private void InterpretaComando(Int32 comando, string mensagem, Int32 tipoCampo)
        {
            mensagem = mensagem.Replace("\0", string.Empty);
            switch (comando)
            {
                // Command 0 is the only source of valores: the field type becomes the key.
                case 0:
                    {
                        GuardarValor(tipoCampo, mensagem);
                        break;
                    }
                case 1:
                    {
                        AtualizaStatusTela(mensagem);
                        break;
                    }
                case 2:
                    {
                        AtualizaStatusTela(mensagem);
                        break;
                    }
                case 3:
                    {
                        // Finaliza rede
                        AtualizaStatusTela(mensagem);
                        break;
                    }
                // The title is kept for the next menu prompt and for the payment-form check in
                // TrataParametroPadrao.
                case 4:
                    {
                        AtualizaStatusTela(mensagem);
                        tituloMenu = mensagem;
                        break;
                    }
                case 14:
                    {
                        // Termina interacoo com usuario
                        AtualizaStatusTela(string.Empty);
                        break;
                    }
                case 20:
                    {
                        // Le algum campo do com tipo = tipoCampo
                        GetParametro(mensagem, TipoParametro.SimNao);
                        break;
                    }
                case 21:
                    {
                        // Mostra mensagem para operador - menu de opcoes
                        GetParametro(mensagem, TipoParametro.Menu);
                        break;
                    }
                case 22:
                    {
                        // Remove mensagem exibida anteriormente
                        AtualizaStatusTela(mensagem);
                        break;
                    }
                case 30:
                    {
                        // texto que deve ser informado pelo operador
                        GetParametro(mensagem, TipoParametro.Texto);
                        break;
                    }
                case 34:
                    {
                        //Exibe no PinPad
                        GetParametro(mensagem, TipoParametro.Texto);
                        break;
                    }
                // Commands 13 and 23 need no action. Any code not listed is shown on screen
                // together with its message.
                case 13:
                    {
                        //Solicita teste comunicação do PinPad
                        break;
                    }
                case 23:
                    {
                        //Restaura mensagem de PinPad
                        break;
                    }
                default:
                    {
                        AtualizaStatusTela("Comando Desconhecido: " + comando + System.Environment.NewLine + mensagem);
                        break;
                    }
            }
        }

        /// <summary>
        /// Tries an automatic answer first. Otherwise it raises OnAddParametros and checks every
        /// 200 ms until ParametroTransacao is filled from outside the loop; the cancel flag alone
        /// does not end this wait. "CANCELAR" and "VOLTAR" also set the flags that choose the next
        /// action, and the answer text itself is still sent on the next turn. Yes/no prompts offer
        /// "0" for Sim and "1" for Não.
        /// </summary>
        private void GetParametro(string mensagem, TipoParametro tipoParametro)
        {
            if (!TrataParametroPadrao(mensagem))
            {
                if (tipoParametro == TipoParametro.Menu)
                    OnAddParametros?.Invoke(tipoParametro, tituloMenu, MontaOpcoesMenu(mensagem));
                else if (tipoParametro == TipoParametro.SimNao)
                {
                    List<DadosOpcoesMenu> opcoes = new List<DadosOpcoesMenu>();
                    opcoes.Add(new DadosOpcoesMenu { Valor = "0", Texto = "Sim" });
                    opcoes.Add(new DadosOpcoesMenu { Valor = "1", Texto = "Não" });

                    OnAddParametros?.Invoke(tipoParametro, mensagem, opcoes);
                }
                else
                    OnAddParametros?.Invoke(tipoParametro, mensagem, null);

                while (string.IsNullOrEmpty(ParametroTransacao))
                    Thread.Sleep(200);

                if (ParametroTransacao == "CANCELAR")
                    CancelarTransacaoAtual();

                if (ParametroTransacao.Equals("VOLTAR"))
                    voltarMenuAnterior = true;
            }
        }

        /// <summary>
        /// Splits on ';' and then at the first ':'. Parts without a colon are skipped, so "1:A
        /// Vista;2:Parcelado;" gives two options: (1, "A Vista") and (2, "Parcelado").
        /// </summary>
        private List<DadosOpcoesMenu> MontaOpcoesMenu(string mensagem)
        {
            List<DadosOpcoesMenu> opcoes = new List<DadosOpcoesMenu>();

            string[] op = mensagem.Split(';');

            foreach (string s in op)
            {
                int pos = s.IndexOf(':');
                if (pos >= 0)
                    opcoes.Add(new DadosOpcoesMenu { Valor = s.Substring(0, pos), Texto = s.Substring(pos + 1) });
            }

            return opcoes;
        }

        /// <summary>
        /// Prefers an option containing "CARTEIRA DIGITAL" and then one that is exactly "PIX". It
        /// answers with that option's value, and returns false when neither is present.
        /// </summary>
        private bool TrataMenuCarteiraDigitalPix(string mensagem)
        {
            List<DadosOpcoesMenu> opcoes = MontaOpcoesMenu(mensagem);

            DadosOpcoesMenu op = opcoes.Find(x => x.Texto.Trim().ToUpper().Contains("CARTEIRA DIGITAL"));

            if (op == null)
                op = opcoes.Find(x => x.Texto.Trim().ToUpper() == "PIX");

            if (op == null)
                return false;

            Log.SalvarLogDia("Carteira Digital/Pix selecionado automaticamente: " + op.Valor + " - " + op.Texto);

            ParametroTransacao = op.Valor;
            tituloMenu = string.Empty;
            return true;
        }

        /// <summary>
        /// The checks run in order and the first match wins. Messages are matched as uppercase
        /// substrings. A true result means ParametroTransacao now holds the answer and the operator
        /// is not asked.
        /// </summary>
        private Boolean TrataParametroPadrao(string mensagem)
        {
            Boolean BTratou = false;

            if (_dadosVenda?.CarteiraDigitalPix == true && TrataMenuCarteiraDigitalPix(mensagem))
                return true;

            // While the title holds the payment-form text, every prompt goes only into this block
            // and the message rules below are skipped. The title is cleared only by the credit
            // branch, by the Pix handler, or when a new command 4 replaces it.
            if (tituloMenu.ToUpper().Contains("SELECIONE A FORMA DE PAGAMENTO"))
            {
                if (_dadosVenda != null)
                {
                    if (_dadosVenda.CartaoTipo != TipoCartao.Debito
                        && _dadosVenda.CartaoTipo != TipoCartao.RecargaComValorNosso
                        && _dadosVenda.CartaoTipo != TipoCartao.RecargaComValorTabelado)
                    {
                        // For example, ParceladoPeloEmissor answers "3". A financing value that is
                        // not listed leaves ParametroTransacao unchanged, but the prompt still
                        // counts as handled.
                        switch (_dadosVenda.Financiamento)
                        {
                            case TipoFinanciamento.AVista:
                                ParametroTransacao = "1";
                                break;
                            case TipoFinanciamento.ParceladoPeloEstabelecimento:
                                ParametroTransacao = "2";
                                break;
                            case TipoFinanciamento.ParceladoPeloEmissor:
                                ParametroTransacao = "3";
                                break;
                        }

                        BTratou = true;
                        tituloMenu = string.Empty;
                    }
                    else if (_dadosVenda.CartaoTipo == TipoCartao.RecargaComValorNosso || _dadosVenda.CartaoTipo == TipoCartao.RecargaComValorTabelado)
                    {
                        // For top-ups, a menu containing "A VISTA;" gets "1". Any other prompt,
                        // except the two fee prompts (compared exactly), gets the Recarga
                        // tpPagamento text. The fee prompts fall through to the operator.
                        if (mensagem.ToUpper().Contains("A Vista;".ToUpper()))
                        {
                            ParametroTransacao = "1";
                            BTratou = true;
                        }
                        else if ("Forneca a taxa de embarque".ToUpper() != mensagem.ToUpper() && "Forneca a taxa de servico".ToUpper() != mensagem.ToUpper())
                        {
                            ParametroTransacao = _dadosVenda.Recarga.tpPagamento.ToString();
                            BTratou = true;
                        }
                    }
                    else
                    {
                        // For debit, only the fee prompts are answered, always with 0.
                        if (mensagem.ToUpper().Contains("FORNECA A TAXA DE EMBARQUE") || mensagem.ToUpper().Contains("FORNECA A TAXA DE SERVICO"))
                        {
                            ParametroTransacao = "0";
                            BTratou = true;
                        }
                    }
                }
            }
            else
            if (mensagem.ToUpper().Contains("FORNECA O NUMERO DE PARCELAS"))
            {
                // Answered only when a sale is in progress; otherwise the operator is asked.
                if (_dadosVenda != null)
                {
                    ParametroTransacao = _dadosVenda.NumeroParcelas.ToString();
                    BTratou = true;
                }
            }
            else
            if (mensagem.ToUpper().Contains("DIGITE O VALOR DA TRANSACAO"))
            {
                if (_dadosCancelamento != null)
                {
                    // The amount is sent using the default ToString format of ValorTotal.
                    ParametroTransacao = _dadosCancelamento.ValorTotal.ToString();
                    BTratou = true;
                }
            }
            else
            if (mensagem.ToUpper().Contains("FORNECA O VALOR DA TRANSACAO A SER CANCELADA"))
            {
                if (_dadosCancelamento != null)
                {
                    ParametroTransacao = _dadosCancelamento.ValorTotal.ToString();
                    BTratou = true;
                }
            }
            else
            if (mensagem.ToUpper().Contains("DATA DA TRANSACAO (DDMMAAAA)"))
            {
                if (_dadosCancelamento != null)
                {
                    // Answered with the cancelled sale's date as ddMMyyyy.
                    ParametroTransacao = _dadosCancelamento.DataTransacao.ToString("ddMMyyyy");
                    BTratou = true;
                }
            }
            else
            if (mensagem.ToUpper().Contains("FORNECA O NUMERO DO DOCUMENTO A SER CANCELADO"))
            {
                if (_dadosCancelamento != null)
                {
                    ParametroTransacao = _dadosCancelamento.NsuOriginal;
                    BTratou = true;
                }
            }
            else if (mensagem.ToUpper().Contains("NUMERO DO DOC"))
            {
                if (_dadosCancelamento != null)
                {
                    ParametroTransacao = _dadosCancelamento.CodigoControle;
                    BTratou = true;
                }
            }
            else if (mensagem.ToUpper().Contains("CONF.REIMPRESSAO"))
            {
                ParametroTransacao = "0";
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("FORNECA A TAXA DE EMBARQUE"))
            {
                ParametroTransacao = "0";
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("FORNECA A TAXA DE SERVICO"))
            {
                ParametroTransacao = "0";
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("VISA ELECTRON\nSAQUE"))
            {
                ParametroTransacao = "0";
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("FORNECA O CODIGO DE AUTORIZACAO"))
            {
                if (_dadosCancelamento != null)
                {
                    ParametroTransacao = _dadosCancelamento.CodigoAutorizacao;
                    BTratou = true;
                }
            }
            else if (mensagem.ToUpper().Contains("RECARGA DE CELULAR"))
            {
                ParametroTransacao = "1"; // CAMPO DDD + NUMERO
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("FORNECA O NUMERO DO DDD (2 DIGITOS) E DO CELULAR"))
            {
                ParametroTransacao = _dadosVenda.Recarga.NumeroTelefone.ToString();
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("Redigite o numero do DDD (2 digitos) e do Celular".ToUpper()))
            {
                ParametroTransacao = _dadosVenda.Recarga.NumeroTelefone.ToString();
                BTratou = true;
            }
            else if (mensagem.ToUpper().Contains("1:CODIGO DE BARRAS;2:CPF;3:NUMERO DO CARTAO;4:OUTROS;")
                && _dadosVenda?.SessaoValores?.Doc.ParseString().Length > 0)
            {
                ParametroTransacao = "2"; //CPF
                BTratou = true;
            }

            else if (mensagem.ToUpper().Contains("FORNECA O NUMERO DO CPF"))
            {
                if (_dadosVenda?.SessaoValores?.Doc.ParseString().Length > 0)
                {
                    ParametroTransacao = _dadosVenda.SessaoValores.Doc.ToString();
                    BTratou = true;
                }
            }

            return BTratou;
        }
        #endregion

        #region ** SiTef.NET **

        /// <summary>
        /// The field type is stored as decimal text, so type 134 is stored under "134", the key
        /// that MontaRetorno and TefDados.Salvar read.
        /// </summary>
        public void GuardarValor(Int32 tipoCampo, string mensagem)
        {
            valores.Add(new Tuple<string, string>(tipoCampo.ToString(), mensagem));
        }

        private void AtualizaStatusTela(string mensagem)
        {
            OnMudaStatus?.Invoke(mensagem);
        }

        #endregion

        #region ** Métodos Obrigatórios **               

        /// <summary>
        /// Passes the confirm flag and the fiscal cupom, date and time to
        /// FinalizaFuncaoSiTefInterativo. ExecutarTransacao calls it with 1 and the same values
        /// used at start.
        /// </summary>
        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
            // Finaliza transação
            InteropSiTef.FinalizaFuncaoSiTefInterativo(Confirma, CupomFiscal, DataFiscal, HoraFiscal, string.Empty);
        }

        public override int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao)
        {
            return 0;
        }

        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            // Uses amount 0, cupom "0" and an empty operator. salvaStatusTransacao stays true, so
            // a result of 0 raises OnGravarRetorno and is confirmed.
            ExecutarTransacao(Funcao.MenuReimpressao, 0, "0", DateTime.Now, string.Empty, dadosVenda.IPServer, dadosVenda.IdLoja, dadosVenda.IdTerminal, MontaParametrosAdicionais(dadosVenda));
        }

        private string MontaParametrosAdicionais(DadosTef dados)
        {
            // For example, CNPJ "111" and software house "222" give "[ParmsClient=1=111;2=222]".
            return "[ParmsClient=1=" + dados.CNPJ.Trim() + ";2=" + dados.CNPJSoftwareHouse.Trim() + "]";
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            // Runs the transaction menu with salvaStatusTransacao false, so OnGravarRetorno is not
            // raised. It is still saved and confirmed after the loop ends with 0.
            ExecutarTransacao(Funcao.MenuTransacoes, 0, "", DateTime.Now, dadosCancelamento.Operador, dadosCancelamento.IPServer, dadosCancelamento.IdLoja, dadosCancelamento.IdTerminal, MontaParametrosAdicionais(dadosCancelamento), false);
        }

        public override string SolicitarDocumento(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        public override string SolicitarNroCartao(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        public override string SolicitarSenha(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        public override bool PermiteDigitacaoPinPad()
        {
            return false;
        }
        #endregion
    }
}
