/*
 * Drives card sales and refunds through a local PayTef HTTP service: it turns DadosVenda and
 * DadosCancelamento into JSON requests and reports back through the IComunicacao events.
 * IniciarVenda, IniciarCancelamento, MostrarNoPinPad and VerificaTransacaoPendente first call
 * Init, which queries the pinpad and the service status and posts an initialize request whenever
 * the status is not 0. The sale and refund entry points hand a built request to AguardarPagamento
 * or AguardarCancelamento. Those post it on a new thread, fill a DadosRetornoTransacao from the
 * reply, save it through TefDados and raise OnFinalizar with 0 for approval and 1 otherwise.
 * VerificaTransacaoPendente looks a sale up in the service's transaction list instead of starting
 * one. The EmTransacao flag is shared by these threads, and the payment, refund and lookup threads
 * restore the pinpad text in their finally blocks.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using JalviVan.Fit.Classe.code.Integracoes.PayTef;
using JalviVan.Fit.Classe.code.Integracoes.PayTef.Enum;
using JalviVan.Fit.Classe.code.Integracoes.PayTef.Models;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;
using ValroLin.Fit.PayTef.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using static ValroLin.Fit.Modelos.IComunicacao;

namespace ValroLin.Fit.PayTef
{
    /// <summary>
    /// Implements IComunicacao for the PayTef service. The PayGo-style members at the end only show
    /// a not-implemented notice, return empty results or throw NotSupportedException.
    /// </summary>
    class ComunicacaoPayTef : IComunicacao
    {
        /// <summary>
        /// Receives each screen status text. AtualizaStatusTela raises it and skips it when nobody
        /// subscribed; the stub members raise it directly.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        public override event AddParametros OnAddParametros;
        /// <summary>
        /// Raised when a sale, refund or lookup ends, with (code, message, retTransacao, null).
        /// Code 0 means approved or refunded; 1 means failure, rejection or a skipped start. The
        /// catch blocks of IniciarVenda and IniciarCancelamento invoke it without a null check, so
        /// those paths need a subscriber.
        /// </summary>
        public override event Finalizar OnFinalizar;
        public override event GravarRetorno OnGravarRetorno;
        /// <summary>
        /// The payment and refund threads set this true while their request runs and false on each
        /// of their exit paths. AguardarPagamento skips the start request while it is already true,
        /// and CancelarTransacaoAtual returns at once while it is false.
        /// </summary>
        public bool EmTransacao { get; set; }

        /// <summary>
        /// First argument of every Log.SalvarLogDia call here, and the value written to
        /// retTransacao.Rede on approval.
        /// </summary>
        private const string _NomeTef = "PayTef";
        /// <summary>
        /// Read from the application settings when the object is created. IniciarClient uses it as
        /// HttpClient.BaseAddress, so the relative endpoint names below resolve against it.
        /// Standard Uri resolution appends them only when this value ends with a slash; otherwise
        /// they replace its last path segment.
        /// </summary>
        private string _urlBase = Properties.Settings.Default.UrlPayTef;
        /// <summary>
        /// Relative endpoint names resolved against _urlBase. getStatus, getPinpad and
        /// getTransactions are sent as GET. initialize, transactionManagerStart,
        /// transactionManagerCancel and setDisplay are sent as POST.
        /// </summary>
        private readonly string _urlInit = "initialize";
        private readonly string _urlStatus = "getStatus";
        private readonly string _urlPinpad = "getPinpad";
        private readonly string _urlConnection = "connection";
        private readonly string _urlConsultaTransactions = "getTransactions";
        private readonly string _urlStartTransaction = "transactionManagerStart";
        private readonly string _urlCancelTransaction = "transactionManagerCancel";
        private readonly string _urlSetDisplay = "setDisplay";



        #region Metodos Principais

        /// <summary>
        /// Holds no setup; the service is first contacted when an operation calls Init.
        /// </summary>
        public ComunicacaoPayTef()
        {
        }

        /// <summary>
        /// Runs Init on the caller's thread, blocking it while the service answers. It then builds
        /// the start request and returns as soon as AguardarPagamento has launched its worker
        /// thread, so the outcome arrives later through OnFinalizar. Any exception before that
        /// point, such as a blank CNPJ or a failed activation, is reported at once through
        /// OnFinalizar with code 1.
        /// </summary>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            // Created before the try so the catch can still return both invoice ids through
            // OnFinalizar.
            var retTransacao = new DadosRetornoTransacao() { IdFaturaTef = dadosVenda.IdFaturaTef, IdFaturaPag = dadosVenda.IdFaturaPag };
            try
            {
                // Throws when the CNPJ is blank, the service answers with a failure code, or
                // activation returns status 3; the catch below turns each case into a failure
                // report.
                Init(dadosVenda.CNPJ);

                // Fills the default pinpad text with the store name only while it is empty, so a
                // value set earlier is kept on later calls.
                if (string.IsNullOrEmpty(TextoPadraoPinPad))
                    TextoPadraoPinPad = dadosVenda.NomeLoja;

                // A zero or negative installment count is sent as 1, so a cash sale still carries
                // one parcel.
                int parcelas = dadosVenda.NumeroParcelas;

                if(parcelas < 1)
                    parcelas = 1;

                // Amount is ValorTotal times 100 passed through Converte.ToInt, so 12.50 gives
                // 1250. ProcessCode is chosen in order: cash credit, then issuer installments,
                // then store installments. Anything else falls to DebitoAVista, including a cash
                // sale whose card type is not Credito. TransactionId is the trimmed IdFaturaPag,
                // the key VerificaTransacaoPendente later matches against.
                var pag = new StartTransactionRequest()
                {
                    Amount = Converte.ToInt(dadosVenda.ValorTotal * 100),
                    Type = Converte.ToInt(dadosVenda.CartaoTipo),
                    Parcels = parcelas,
                    TransactionId = dadosVenda.IdFaturaPag.ToString().Trim(),
                    ProcessCode = dadosVenda.Financiamento == TipoFinanciamento.AVista && dadosVenda.CartaoTipo == TipoCartao.Credito ? PayTefEnumUtility.GetDescription(ProcessCodePayTef.CreditoAVista) :
                                  dadosVenda.Financiamento == TipoFinanciamento.ParceladoPeloEmissor ? PayTefEnumUtility.GetDescription(ProcessCodePayTef.CreditoParceladoEmissor) :
                                  dadosVenda.Financiamento == TipoFinanciamento.ParceladoPeloEstabelecimento ? PayTefEnumUtility.GetDescription(ProcessCodePayTef.CreditoParceladoLoja) :
                                                                                                               PayTefEnumUtility.GetDescription(ProcessCodePayTef.DebitoAVista)
                };

                // The two texts are raised back to back, so the screen ends on "Transação em
                // Andamento" before the worker thread starts.
                AtualizaStatusTela("Iniciando Pagamento");
                Log.SalvarLogDia(_NomeTef, $"IniciarVenda ({_urlStartTransaction})");
                AtualizaStatusTela("Transação em Andamento");
                AguardarPagamento(pag, retTransacao);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(_NomeTef, $"IniciarVenda ({_urlStartTransaction}) Detalhe:{RetornaException(ex)}");
                OnFinalizar(1, "Erro ao Iniciar a Transação. Detalhe: " + this.RetornaException(ex), retTransacao, null);
            }
        }



        /// <summary>
        /// Refund counterpart of IniciarVenda. Init runs on the caller's thread, the cancel request
        /// names the sale, and AguardarCancelamento reports the result later through OnFinalizar;
        /// earlier exceptions are reported at once with code 1.
        /// </summary>
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            var retTransacao = new DadosRetornoTransacao() { IdFaturaTef = dadosCancelamento.IdFaturaTef, IdFaturaPag = dadosCancelamento.IdFaturaPag };
            try
            {
                Init(dadosCancelamento.CNPJ);

                if (string.IsNullOrEmpty(TextoPadraoPinPad))
                    TextoPadraoPinPad = dadosCancelamento.NomeLoja;


                // Only the id of the sale to refund is sent: the same trimmed IdFaturaPag text the
                // sale used as TransactionId.
                CancelTransactionRequest cancelTransaction = new CancelTransactionRequest()
                {
                    TransactionCanceledId = dadosCancelamento.IdFaturaPag.ToString().Trim()
                };

                AtualizaStatusTela("Iniciando Estorno");
                Log.SalvarLogDia(_NomeTef, $"IniciarCancelamento ({_urlCancelTransaction})");
                AtualizaStatusTela("Transação em Andamento");
                AguardarCancelamento(cancelTransaction, retTransacao);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(_NomeTef, $"IniciarCancelamento ({_urlCancelTransaction}) Detalhe:{RetornaException(ex)}");
                OnFinalizar(1, "Erro ao Iniciar a Transação. Detalhe: " + this.RetornaException(ex), retTransacao, null);
            }
        }
        #endregion
        #region Display/PinPad

        /// <summary>
        /// Ainda não existe retorno desse cancelar, apenas para ficar conforme o Padrão, mas não será realizado ZERO interações nele atualmente
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            // Does nothing unless a payment or refund thread has marked a transaction as running.
            if (!EmTransacao)
                return;
            // The status query blocks, so it runs on its own thread and leaves the caller free.
            // This method only changes screen messages; it sends no cancel request to the service.
            new Thread(() =>
            {
                try
                {
                // Status 1 is treated as a state where the running transaction cannot be
                // cancelled: the notice stays for three seconds, then the in-progress text
                // returns. GetStatus itself raises "Inicializando..." before this check.
                if (GetStatus().Data.Status == 1)
                {
                    AtualizaStatusTela("Cancelamento da Transação Indisponível");
                    Thread.Sleep(3000);
                    AtualizaStatusTela("Transação em Andamento");
                    return;
                }
                // Any other status only shows the abort text; nothing else is sent or changed
                // here.
                AtualizaStatusTela("Abortando Transação...");
                return;
                }
                catch (Exception ex)
                {
                    // A failed status query is only logged and the in-progress text restored, so
                    // the running transaction is not affected.
                    Log.SalvarLogDia(_NomeTef, $"CancelarTransacaoAtual ({_urlStatus}) Detalhe:{RetornaException(ex)}");
                    AtualizaStatusTela("Transação em Andamento");
                }
            }).Start();
        }

        /// <summary>
        /// Shows a message, or the stored default text when none is given, on the pinpad after
        /// Init. Every failure, including a failed activation, is only logged, so callers never see
        /// an exception from here.
        /// </summary>
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            try
            {
                Init(dados.CNPJ);
                if (string.IsNullOrEmpty(TextoPadraoPinPad))
                    TextoPadraoPinPad = dados.NomeLoja;

                Log.SalvarLogDia(_NomeTef, $"  MostrarNoPinPad ({_urlPinpad}) - Iniciando Alteração do PinPad ");
                if (string.IsNullOrEmpty(mensagem))
                    mensagem = TextoPadraoPinPad;
                
                // SetDisplay swallows its own errors, so reaching the OK log does not prove the
                // display changed.
                SetDisplay(mensagem);
                Log.SalvarLogDia(_NomeTef, $"  MostrarNoPinPad ({_urlPinpad}) - OK");

            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(_NomeTef, $"  MostrarNoPinPad ({_urlPinpad}) - Erro: {this.RetornaException(ex)}");
                return;
            }
        }
        #endregion
        #region Metodos de CHAMADAS de API'S

        /// <summary>
        /// Creates a fresh HttpClient per request with the Connection: close header, so each call
        /// opens and closes its own connection. Callers dispose it through using.
        /// </summary>
        HttpClient IniciarClient()
        {
            var client = new HttpClient
            {
                BaseAddress = new Uri(_urlBase),
                DefaultRequestHeaders = { ConnectionClose = true } //set keepalive false
            };
            return client;
        }

        /// <summary>
        /// Este Método visa Executar utilizando o Status, para verificar se o Equipamento está Inicializado, e se ele não estiver, tentará inicializalo.
        /// Ao final se o Status não estiver Livre ou com Status de Confirmado, ele Joga exceção com uma mensagem adequada do problema para facilitar no reparo.
        /// </summary>
        /// <exception cref="Exception"></exception>
        void Init(string documento)
        {
            // Checked before any HTTP call, because the initialize request carries this document.
            if (string.IsNullOrWhiteSpace(documento))
                throw new Exception("Documento do Lojista não Informado");

            // The pinpad query runs and is logged before the status query. GetPinPad swallows its
            // own failures, so only GetStatus can stop Init at this point.
            var pinpad = GetPinPad();

            // GetStatus throws on a non-success HTTP code, which ends Init before any activation
            // attempt.
            var status = GetStatus();

            Log.SalvarLogDia(_NomeTef, $"  Init - Validando Inicialização");

            // Any status other than 0 triggers activation. For example, 99999 (not initialized)
            // and 3 (error) both post initialize with the store document, while 0 skips straight
            // to the end of Init.
            if (status.Data.Status == 99999 || status.Data.Status != 0) // Status 3 significa com Erro // Status 0 de inicializado // Status - 99999 Significa Equipamento Sem Inicilizar
            {
                SetDisplay("Iniciando...");
                // The request carries a fixed Nsu and the document passed in.
                var init = new InitializeRequest
                {
                    Nsu = "0001",
                    Document = documento
                };

                AtualizaStatusTela("Aguardando Ativação...");
                using (var client = IniciarClient())
                {
                    // Blocks until the service replies, since activation must finish before the
                    // caller sends a transaction.
                    var response = client.PostAsync(_urlInit, new StringContent(JsonConvert.SerializeObject(init), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                    var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                    Log.SalvarLogDia(_NomeTef, $"  Init ({_urlBase}{_urlStatus}) - {response.StatusCode}");
                    Log.SalvarLogDia(_NomeTef, $"      {content}");
                    if (!response.IsSuccessStatusCode)
                        throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                    var resultInit = JsonConvert.DeserializeObject<StatusModel<DataResponse>>(content);
                    string mensagem = "";
                    // A body that parses to null, or a reply with status 3, aborts activation,
                    // with the service's own message appended when Data is present. Any other
                    // reply status counts as activated.
                    if (resultInit == null || resultInit.Data.Status == 3)
                    {
                        mensagem = "Não foi possível realizar a ativação.";
                        if (resultInit?.Data != null)
                            mensagem += $" {resultInit.Data.Message}";

                        throw new Exception(mensagem);
                    }
                }
                Log.SalvarLogDia(_NomeTef, $"Init ({_urlInit})");
                return;

            }
            else if (status.Data.Status == 3)
            {
                Log.SalvarLogDia(_NomeTef, $"Init ({_urlInit}) Falha na inicilização, não foi possive deserializar o json de retorno ou houve algum erro sem tratamento do tef");

                throw new Exception("Não foi inicializar o TEF, Reative-o e tente novamente e se necessário avalie o Log.");
            }
        }

        /// <summary>
        /// Verificar o Status do Equipamento
        /// </summary>
        /// <returns></returns>
        StatusModel GetStatus()
        {
            // Raises "Inicializando..." on every call, including calls made during a refund and
            // from CancelarTransacaoAtual, so that text briefly replaces the current status.
            AtualizaStatusTela("Inicializando...");

            Log.SalvarLogDia(_NomeTef, $"GetStatus ({_urlBase + _urlStatus})");
            using (var client = IniciarClient())
            {
                // Blocks the calling thread until both the reply and its body have been read.
                var response = client.GetAsync(_urlStatus).GetAwaiter().GetResult();
                var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                Log.SalvarLogDia(_NomeTef, $"  GetStatus ({_urlBase}{_urlStatus}) - {response.StatusCode}");
                Log.SalvarLogDia(_NomeTef, $"      {content}");

                // Only the HTTP code is judged here. Data.Status in the parsed body is left to the
                // callers: Init treats 0 as initialized and CancelarTransacaoAtual treats 1 as not
                // cancellable.
                if (!response.IsSuccessStatusCode)
                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                return JsonConvert.DeserializeObject<StatusModel>(content);
            }
        }

        /// <summary>
        /// Verificar o Status do Pinpad
        /// </summary>
        /// <returns></returns>
        StatusModel<PinpadDataResponse> GetPinPad()
        {
            // Any failure, including an unreachable service or a non-success code, is logged and
            // returned as null instead of thrown.
            try
            {
                Log.SalvarLogDia(_NomeTef, $"GetPinPad ({_urlBase}{_urlPinpad})");
                using (var client = IniciarClient())
                {
                    var response = client.GetAsync(_urlPinpad).GetAwaiter().GetResult();
                    var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    Log.SalvarLogDia(_NomeTef, $"  GetPinPad ({_urlBase}{_urlPinpad}) - {response.StatusCode}");
                    Log.SalvarLogDia(_NomeTef, $"      {content}");

                    if (!response.IsSuccessStatusCode)
                        throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                    return JsonConvert.DeserializeObject<StatusModel<PinpadDataResponse>>(content);
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(_NomeTef, $"GetPinPad ({ex.Message})");
                return null;
            }
        }

        /// <summary>
        /// Altera a Mensagem do PinPad fisico
        /// </summary>
        /// <param name="mensagem"></param>
        void SetDisplay(string mensagem = "TEF")
        {
            // Errors are logged and swallowed, so a display failure never interrupts a sale,
            // refund or lookup. The default argument "TEF" is the text the payment and refund
            // threads restore in their finally blocks.
            try
            {

                using (var client = IniciarClient())
                {
                    var displayRequest = new JalviVan.Fit.Classe.code.Integracoes.PayTef.Models.DisplayRequest
                    {
                        Line = "4",
                        Message = mensagem
                    };

                    // PostAsJsonAsync serializes the request with the formatting library's default
                    // JSON formatter. The other POSTs here serialize with JsonConvert into a UTF-8
                    // StringContent instead.
                    var response = client.PostAsJsonAsync(_urlSetDisplay, displayRequest).GetAwaiter().GetResult();
                    var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                    Log.SalvarLogDia(_NomeTef, $"  SetDisplay ({_urlBase}{_urlStatus}) - {response.StatusCode} - Mensagem: {mensagem}");
                    Log.SalvarLogDia(_NomeTef, $"      {content}");

                    if (!response.IsSuccessStatusCode)
                        throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(_NomeTef, $"SetDisplay ({ex.Message})");
            }
        }
        #endregion
        #region Métodos de Thread/Polling

        void AtualizaStatusTela(string mensagem)
        {
            // The null check lets the class run without a screen subscriber. The handler runs on
            // whichever thread calls this, often one of the worker threads.
            if (OnMudaStatus != null) OnMudaStatus.Invoke(mensagem);
        }

        /// <summary>
        /// Posts the start request on a new thread and returns immediately. The thread treats the
        /// service's single blocking reply as the final outcome instead of polling. From that reply
        /// it fills retTransacao, saves it through TefDados and raises OnFinalizar.
        /// </summary>
        void AguardarPagamento(StartTransactionRequest pag, DadosRetornoTransacao retTransacao)
        {
            // Runs before the thread starts, so "Enviando..." is on the pinpad while the request
            // goes out.
            SetDisplay("Enviando...");
            // Apenas Inicia o Thread do TEF
            new Thread(() =>
                {
                    StatusModel<DataResponse<PayloadDataModel>> transactionModel = null;
                    string mensagem = "";

                    try
                    {
                        // When a transaction is already running, the start request is skipped and
                        // transactionModel stays null. The check further down then reports a
                        // failure with an empty message.
                        if (!EmTransacao)
                        {
                            // Set before the request so CancelarTransacaoAtual can act while the
                            // call below blocks.
                            EmTransacao = true;
                            using (var client = IniciarClient())
                            {
                                AtualizaStatusTela("Transação em Andamento");
                                // Blocks until the service has finished the card interaction and
                                // answers.
                                var response = client.PostAsync(_urlStartTransaction, new StringContent(JsonConvert.SerializeObject(pag), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                                var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                                Log.SalvarLogDia(_NomeTef, $" AguardarPagamento ({_urlBase}{_urlStatus}) - {response.StatusCode}");
                                Log.SalvarLogDia(_NomeTef, $"      {content}");

                                if (!response.IsSuccessStatusCode)
                                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                                transactionModel = JsonConvert.DeserializeObject<StatusModel<DataResponse<PayloadDataModel>>>(content);
                                // The raw reply is converted to XML right away, so every later
                                // save, even a failed one, stores it.
                                retTransacao.Xml = SerializarPayment(transactionModel);

                                // A service error object or Data.Status 3 ends the sale here. The
                                // message is "Falha na transação TEF. " followed by the error
                                // details and the service message, and the attempt is saved as
                                // Ignorado with the invoice id as text.
                                if (transactionModel.Error != null || (transactionModel.Data != null && transactionModel.Data.Status == 3))
                                {
                                    mensagem = "Falha na transação TEF. ";
                                    if (transactionModel.Error != null)
                                        mensagem += transactionModel.Error.Details;

                                    if (transactionModel.Data != null)
                                        mensagem += transactionModel.Data.Message;

                                    TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);

                                    OnFinalizar(1, mensagem, retTransacao, null);
                                    EmTransacao = false;
                                    return;

                                }
                            }
                        }

                        Log.SalvarLogDia(_NomeTef, $"AguardarPagamento ({_urlConsultaTransactions})");

                        // Reached with a null model only when the start request was skipped
                        // because EmTransacao was already true.
                        if (transactionModel == null)
                        {
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, mensagem, retTransacao, null);
                            return;
                        }
                        try
                        {
                            // Status 2 is the only approved value; any other status saves the
                            // attempt as Ignorado and reports code 1. The pinpad first shows
                            // "Transação Rejeitada". The screen and OnFinalizar get the service
                            // message instead when it is not blank.
                            if (transactionModel.Data.Status != 2)
                            {
                                mensagem = "Transação Rejeitada";
                                SetDisplay(mensagem);
                                if (transactionModel.Error != null || transactionModel.Data.Status == 3)
                                {
                                    mensagem = transactionModel.Data.Message;
                                }
                                else if (!string.IsNullOrWhiteSpace(transactionModel.Data.Message))
                                {
                                    mensagem = transactionModel.Data.Message;
                                }
                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);
                                AtualizaStatusTela(mensagem);
                                EmTransacao = false;
                                if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                                return;
                            }
                            else
                            {
                                // On approval the payload fields become the returned record. Each
                                // receipt is a one-element join of an acquirer message, so it
                                // holds exactly that text, and a null message becomes an empty
                                // receipt.
                                var payload = transactionModel.Data.Data.Payload;
                                retTransacao.statusTransacao = StatusTransacao.Confirmada;
                                retTransacao.DataAutorizacao = DateTime.Now;
                                retTransacao.Bandeira = payload.Bandeira ?? "";
                                retTransacao.Recarga = null;
                                retTransacao.CodigoAutorizacao = payload.AuthorizeCode;
                                retTransacao.CodigoControle = "";
                                retTransacao.Financiamento = "PAYTEF_API";
                                retTransacao.NSU = payload.AcquirerNsu;
                                retTransacao.NumeroCartao = payload.CardNumber ?? "";
                                retTransacao.QuantidadeTransacoesPendentes = 0;
                                retTransacao.ReciboCliente = string.Join(Environment.NewLine, new[] { payload.AcquirerMessageTwo });
                                retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, new[] { payload.AcquirerMessage });
                                retTransacao.Rede = _NomeTef;
                                retTransacao.TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Venda;

                                mensagem = !string.IsNullOrEmpty(transactionModel.Data.Message) ? transactionModel.Data.Message : "Transação Aprovada";

                                // The second argument here is the acquirer NSU, while the rejected
                                // paths pass the invoice id converted to text.
                                TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);

                                AtualizaStatusTela(mensagem);
                                SetDisplay(mensagem);
                                // Keeps the approval text on the pinpad for a second, before
                                // OnFinalizar and before finally puts "TEF" back.
                                Thread.Sleep(1000);
                                EmTransacao = false;
                                if (OnFinalizar != null) OnFinalizar(0, mensagem, retTransacao, null);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Reached when reading the approved payload throws, for instance when
                            // Data.Data or its Payload is null. The attempt is saved as Ignorado
                            // with whatever NSU was already set.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                            AtualizaStatusTela(transactionModel.Data.Message ?? "Transação com Problemas");
                            EmTransacao = false;
                            if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                            Log.SalvarLogDia(_NomeTef, $"AguardarPagamento ({_urlConsultaTransactions}) - Catch FINISH: {ex.Message}");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures that occur before a result is judged, such as a
                        // non-success HTTP code or a reply that cannot be parsed or serialized.
                        // The screen shows the exception text, while OnFinalizar gets a generic
                        // message.
                        Log.SalvarLogDia(_NomeTef, $"AguardarPagamento ({_urlConsultaTransactions}) - Catch NOT FINISHED: {ex.Message}");
                        AtualizaStatusTela(ex.Message ?? "Transação com Problemas");
                        EmTransacao = false;
                        if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                        return;
                    }
                    finally
                    {
                        // Restores the default "TEF" pinpad text after every outcome, including
                        // the early returns above.
                        SetDisplay();
                    }
                }).Start();        
        }

        /// <summary>
        /// Refund counterpart of AguardarPagamento. On a new thread it waits a second, checks the
        /// service status, posts the cancel request, and turns the single reply into retTransacao,
        /// a TefDados save and OnFinalizar. Unlike the sale, it sets EmTransacao without checking
        /// it first.
        /// </summary>
        void AguardarCancelamento(CancelTransactionRequest cancelTransaction, DadosRetornoTransacao retTransacao)
        {
            SetDisplay("Enviando...");

            new Thread(() =>
            {
                EmTransacao = true;
                // The one-second pause leaves "Enviando..." on the pinpad before the status query
                // runs.
                Thread.Sleep(1000);
                try
                {
                    Log.SalvarLogDia(_NomeTef, $"AguardarCancelamento ({_urlCancelTransaction})");
                    // Works as a reachability check: a non-success status reply throws into the
                    // outer catch before the cancel request is sent.
                    GetStatus();
                    StatusModel<DataResponse<PayloadDataModel>> transactionModel = null;
                    string mensagem = "";
                    using (var client = IniciarClient())
                    {
                        AtualizaStatusTela("Transação em Andamento");
                        var response = client.PostAsync(_urlCancelTransaction, new StringContent(JsonConvert.SerializeObject(cancelTransaction), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                        var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        Log.SalvarLogDia(_NomeTef, $"  AguardarCancelamento ({_urlCancelTransaction}) - {response.StatusCode}");
                        Log.SalvarLogDia(_NomeTef, $"      {content}");

                        // A non-success HTTP code is reported with the status code in the message,
                        // e.g. "Falha na Transação. (BadRequest)", instead of throwing.
                        if (!response.IsSuccessStatusCode)
                        {
                            mensagem = $"Falha na Transação. ({response.StatusCode})";
                            AtualizaStatusTela(mensagem);
                            EmTransacao = false;
                            if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                            return;
                        }

                        transactionModel = JsonConvert.DeserializeObject<StatusModel<DataResponse<PayloadDataModel>>>(content);
                    }
                    // A message equal to "CANCELED" or a status other than 2 counts as a rejected
                    // refund, so even a status 2 reply carrying that message ends with code 1. The
                    // service message replaces the default text when an error object is present or
                    // the message is not blank.
                    if (transactionModel.Data.Message == "CANCELED" || transactionModel.Data.Status != 2)
                    {
                        mensagem = "Transação Rejeitada";
                        if (transactionModel.Error != null)
                        {
                            mensagem = transactionModel.Data.Message;
                        }
                        else if (!string.IsNullOrWhiteSpace(transactionModel.Data.Message))
                        {
                            mensagem = transactionModel.Data.Message;
                        }
                        SetDisplay("Abortando...");
                        retTransacao.statusTransacao = StatusTransacao.Ignorado;
                        TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);
                        AtualizaStatusTela(mensagem);
                        EmTransacao = false;
                        if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                        return;
                    }
                    else
                    {
                        try
                        {
                            // On the refund path the XML is built only here, inside the inner try,
                            // so a serialization error also ends in the Ignorado save below.
                            retTransacao.Xml = SerializarPayment(transactionModel);
                            var payload = transactionModel.Data.Data.Payload;
                            retTransacao.statusTransacao = StatusTransacao.Confirmada;
                            retTransacao.DataAutorizacao = DateTime.Now;
                            retTransacao.Bandeira = payload.Bandeira ?? "";
                            retTransacao.Recarga = null;
                            retTransacao.CodigoAutorizacao = payload.AuthorizeCode;
                            retTransacao.CodigoControle = "";
                            retTransacao.Financiamento = "PAYTEF_API";
                            retTransacao.NSU = payload.AcquirerNsu;
                            retTransacao.NumeroCartao = payload.CardNumber ?? "";
                            retTransacao.QuantidadeTransacoesPendentes = 0;
                            retTransacao.ReciboCliente = string.Join(Environment.NewLine, new[] { payload.AcquirerMessageTwo });
                            retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, new[] { payload.AcquirerMessage });
                            retTransacao.Rede = _NomeTef;
                            retTransacao.TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Venda;
                            // The default text here is "Transação Estornada". No pause follows, so
                            // the finally block resets the pinpad right after.
                            mensagem = !string.IsNullOrEmpty(transactionModel.Data.Message) ? transactionModel.Data.Message : "Transação Estornada";

                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);


                            AtualizaStatusTela(mensagem);
                            SetDisplay(mensagem);
                            EmTransacao = false;
                            if (OnFinalizar != null) OnFinalizar(0, mensagem, retTransacao, null);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // Saved with the NSU assigned so far, which is still the incoming
                            // value if the payload could not be read.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                            AtualizaStatusTela("Transação com Problemas");
                            EmTransacao = false;
                            if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                            Log.SalvarLogDia(_NomeTef, $"AguardarCancelamento ({_urlConsultaTransactions}) - Catch FINISH: {ex.Message}");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia(_NomeTef, $"AguardarCancelamento ({_urlConsultaTransactions}) - Catch NOT FINISHED: {ex.Message}");
                    AtualizaStatusTela(ex.Message ?? "Transação com Problemas");
                    EmTransacao = false;
                    if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                    return;
                }
                finally
                {
                    SetDisplay();
                }
            }).Start();
        }

        /// <summary>
        /// Checks how an earlier sale ended by reading the service's transaction list instead of
        /// starting a new one. Init runs on the caller's thread, and its exceptions reach the
        /// caller unhandled. The lookup then runs on a new thread and reports through OnFinalizar,
        /// as a sale does.
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
            AtualizaStatusTela("Iniciando Comunicação");
            // The half-second pause keeps "Iniciando Comunicação" visible before Init, through
            // GetStatus, replaces it.
            Thread.Sleep(500);
            Init(dadosVenda.CNPJ);

            var retTransacao = new DadosRetornoTransacao() { 
                IdFaturaTef = dadosVenda.IdFaturaTef,
                IdFaturaPag = dadosVenda.IdFaturaPag
            };

            new Thread(() =>
            {
                try
                {
                    StatusModel<DataResponse<Docs>> transactions = null;
                    PayloadModel transacaoEncontrada = null;
                    string mensagem = "";
                    using (var client = IniciarClient())
                    {
                        // Fetches the whole list in one GET; the search for the sale happens
                        // locally below.
                        var response = client.GetAsync(_urlConsultaTransactions).GetAwaiter().GetResult();
                        var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        Log.SalvarLogDia(_NomeTef, $" ConsultaPagamento ({_urlBase}{_urlStatus}) - {response.StatusCode}");
                        Log.SalvarLogDia(_NomeTef, $"               Lista Retornada: {content}");


                        if (!response.IsSuccessStatusCode)
                            throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                        transactions = JsonConvert.DeserializeObject<StatusModel<DataResponse<Docs>>>(content);

                        // A body that parses to null ends the lookup with code 1 and an empty
                        // message, without saving anything.
                        if (transactions == null)
                        {
                            AtualizaStatusTela("Finalizando Transação");
                            if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                            return;
                        }
                        // Matches TransactionId against IdFaturaPag as sent by the sale; duplicates
                        // resolve to the first match, and no match leaves this null.
                        transacaoEncontrada = transactions.Data.Data.PayloadModel.Where(p => string.Equals(p.TransactionId?.Trim(), retTransacao.IdFaturaPag.ToString().Trim(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        Log.SalvarLogDia(_NomeTef, $"               Pagamento Encontrado: {JsonConvert.SerializeObject(transacaoEncontrada)}");
                    }
                    Log.SalvarLogDia(_NomeTef, $"ConsultaPagamento ({_urlConsultaTransactions})");

                    try
                    {
                        // The list reply's own status must be 2 before any record is examined;
                        // otherwise the lookup is saved as Ignorado and reported as rejected.
                        if (transactions.Data.Status != 2)
                        {
                            mensagem = "Transação Rejeitada";
                            if (transactions.Error != null || transactions.Data.Status == 3)
                            {
                                mensagem = transactions.Data.Message;
                            }
                            else if (!string.IsNullOrWhiteSpace(transactions.Data.Message))
                            {
                                mensagem = transactions.Data.Message;
                            }
                            AtualizaStatusTela("Finalizando Transação");
                            retTransacao.statusTransacao = StatusTransacao.Ignorado;
                            TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);
                            if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                            return;
                        }
                        else
                        {

                            // Record statuses are compared upper-cased, so "canceled" and
                            // "CANCELED" both match. When no record matched, transacaoEncontrada
                            // is null and reading Status throws into the catch below, which saves
                            // Ignorado and reports the generic error.
                            if (transacaoEncontrada.Status.ToUpper() == "CANCELED")
                            {
                                mensagem = "Transação Rejeitada";
                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);
                                AtualizaStatusTela(mensagem);
                                if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                                return;
                            }
                            // A confirmed record is mapped into retTransacao the same way a live
                            // approval is, and saved under its acquirer NSU.
                            if (transacaoEncontrada.Status.ToUpper() == "CONFIRMED")
                            {
                                mensagem = "Transação Aprovada";
                                // Only the matched record is serialized, not the whole list.
                                retTransacao.Xml = SerializarPayment(transacaoEncontrada);
                                retTransacao.statusTransacao = StatusTransacao.Confirmada;
                                retTransacao.DataAutorizacao = DateTime.Now;
                                retTransacao.Bandeira = transacaoEncontrada.Bandeira ?? "";
                                retTransacao.Recarga = null;
                                retTransacao.CodigoAutorizacao = transacaoEncontrada.AuthorizeCode;
                                retTransacao.CodigoControle = "";
                                retTransacao.Financiamento = "PAYTEF_API";
                                retTransacao.NSU = transacaoEncontrada.AcquirerNsu;
                                retTransacao.NumeroCartao = transacaoEncontrada.CardNumber ?? "";
                                retTransacao.QuantidadeTransacoesPendentes = 0;
                                retTransacao.ReciboCliente = string.Join(Environment.NewLine, new[] { transacaoEncontrada.AcquirerMessageTwo });
                                retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, new[] { transacaoEncontrada.AcquirerMessage });
                                retTransacao.Rede = _NomeTef;
                                retTransacao.TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Venda;
                                AtualizaStatusTela(mensagem);                                
                                TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);
                                Thread.Sleep(1000);
                                if (OnFinalizar != null) OnFinalizar(0, mensagem, retTransacao, null);
                                return;
                            }
                            // Any other record status reports code 1 with an empty message,
                            // because mensagem is still empty on this path.
                            AtualizaStatusTela(mensagem);
                            if (OnFinalizar != null) OnFinalizar(1, mensagem, retTransacao, null);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                        AtualizaStatusTela("Transação com Problemas");
                        EmTransacao = false;
                        if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                        Log.SalvarLogDia(_NomeTef, $"ConsultaPagamento ({_urlConsultaTransactions}) - Catch FINISH: {ex.Message}");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia(_NomeTef, $"ConsultaPagamento ({_urlConsultaTransactions}) - Catch NOT FINISHED: {ex.Message}");
                    AtualizaStatusTela(ex.Message ?? "Transação com Problemas");
                    EmTransacao = false;
                    if (OnFinalizar != null) OnFinalizar(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                    return;
                }
                finally
                {
                    // Passes "TEF" explicitly, the same text the other threads get from
                    // SetDisplay's default.
                    SetDisplay("TEF");
                }
            }).Start();
        }



        #endregion

        #region MetodosHelpers

        /// <summary>
        /// Follows InnerException down to the innermost exception and returns only its message, so
        /// the messages of outer wrappers are dropped. For example, an exception wrapping one with
        /// no inner exception returns the wrapped one's message.
        /// </summary>
        public string RetornaException(Exception e)
        {
            if (e.InnerException != null)
                return RetornaException(e.InnerException);

            return e.Message;
        }

        /// <summary>
        /// Serializes any object with XmlSerializer for its runtime type. Mapping the empty prefix
        /// to the empty namespace keeps the xsi and xsd declarations off the root element. The text
        /// is then parsed back into an XElement for retTransacao.Xml. A type XmlSerializer cannot
        /// handle makes the constructor throw, which the callers' catch blocks absorb.
        /// </summary>
        XElement SerializarPayment(Object xResult)
        {
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(xResult.GetType());
            var xmlSerializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            xmlSerializerNamespaces.Add("", "");
            var stringWriter = new System.IO.StringWriter();

            xmlSerializer.Serialize(stringWriter, xResult, xmlSerializerNamespaces);

            return XElement.Parse(stringWriter.ToString());
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of a ProcessCodePayTef member, found by matching
        /// the member name. It falls back to ToString when the attribute is missing or holds null,
        /// so an undefined value comes back as its number in text.
        /// </summary>
        public String GetDescription(ProcessCodePayTef processCode)
        {
            var type = processCode.GetType();

            var memInfo = type.GetMembers().Where(w => w.Name == Enum.GetName(type, processCode)).FirstOrDefault();

            var attributes = memInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();

            if (!(attributes is DescriptionAttribute desc) || desc.Description == null)
                return processCode.ToString();
            else
                return desc.Description;
        }


        #endregion

        #region Métodos para Interface

        /// <summary>
        /// Confirmation in this form does not apply to PayTef; the method only shows the
        /// not-implemented notice.
        /// </summary>
        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        /// <summary>
        /// Shows the notice and returns 1 without contacting the service.
        /// </summary>
        public override int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return 1;
        }

        /// <summary>
        /// Returns null for both the list and the out message, so callers must handle a null
        /// result.
        /// </summary>
        public override List<PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            mensagem = null;
            return null;
        }

        /// <summary>
        /// Generic operation start is not offered here; sales and refunds go through IniciarVenda
        /// and IniciarCancelamento.
        /// </summary>
        public override void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }
        /// <summary>
        /// Reprinting is not offered; only the notice is shown and nothing is sent.
        /// </summary>
        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }
        /// <summary>
        /// Administrative transactions are not offered; only the notice is shown.
        /// </summary>
        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }
        /// <summary>
        /// Reading a document, card number or password from the pinpad is not offered: these three
        /// members throw NotSupportedException.
        /// </summary>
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
        /// <summary>
        /// Tells callers the pinpad does not accept typed input, matching the Solicitar members
        /// above that throw.
        /// </summary>
        public override bool PermiteDigitacaoPinPad() => false;

        #endregion
    }
}
