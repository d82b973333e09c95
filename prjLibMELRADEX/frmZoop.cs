/*
 * Runs one card payment through the ZoopSDKPC terminal API. When the form is shown, a
 * BackgroundWorker calls one of two Transacao overloads, chosen by Dados.Interativa; both connect
 * the SDK once, may reverse the previous transaction, show the amount, register this form as
 * listener and call charge. The SDK then reports back through the listener methods: showMessage
 * updates labels, card-data requests open frmInterativo, paymentSuccessful and paymentFailed read
 * the response, and endOfTransaction either charges again or saves the receipt file and closes.
 * State is shared through static Dados fields and the fields fimTransacao and erroInserirCartao,
 * and label changes go through Invoke.
 */
using prjLibMELRADEX.Models;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZoopSDKPC;

namespace prjLibMELRADEX
{
    public partial class frmZoop : Form, ApplicationDisplayListener, DeviceSelectionListener, ExtraCardInformationListener, TransactionEventsListener, TerminalPaymentListener, VoidTransactionListener
    {
        /// <summary>
        /// A new instance is created on each Transacao call, and GeraCupon and endOfTransaction
        /// read receipts from whichever instance ran the last charge.
        /// </summary>
        ZoopSDKPC.ZoopTerminalPayment zoopTerminalPayment;
        frmInterativo _frmInterativo;
        /// <summary>
        /// Becomes true once a transaction reaches a final outcome. FrmZoop_FormClosing treats a
        /// close while it is false as a cancellation, and endOfTransaction saves the receipt file
        /// only when it is true.
        /// </summary>
        Boolean fimTransacao;
        /// <summary>
        /// Set by paymentFailed on code 8781019 and cleared when the pinpad asks for the card
        /// again. While it is true, endOfTransaction charges again instead of closing, Inicializa
        /// leaves the labels alone, and the previous transaction is not reversed.
        /// </summary>
        Boolean erroInserirCartao = false;
        string PATH_CUPON = @"C:\LibMELRADEX\Cupons";

        public frmZoop()
        {
            InitializeComponent();
            // One instance serves every prompt; the card-data callbacks set Dados.Coleta before
            // showing it and read Dados.RespColeta after it closes.
            _frmInterativo = new frmInterativo();
            fimTransacao = false;
        }

        private void FrmZoop_Load(object sender, EventArgs e)
        {
            // Clears the designer placeholder texts; lblMsgm1 stays hidden until Inicializa makes
            // it visible.
            lblMsgm.Text = "";
            lblMsgm1.Text = "";
            lblPagamentoValor.Text = "";
            lblPagamentoValor.Visible = true;
            lblMsgm.Visible = true;
        }

        private void FrmZoop_Shown(object sender, EventArgs e)
        {
            // The transaction starts only after the form is on screen, so the worker's Invoke
            // calls have a window whose labels they can update.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// Interactive path. After connecting, it shows frmInterativo once, and a second time with
        /// Dados.Coleta set to numeroParcelas when Dados.Operacao is 2. It then charges with
        /// Dados.Operacao and Dados.NumeroParcelas as they stand afterward, unless Dados.Cancelar
        /// is set.
        /// </summary>
        public void Transacao(string _valor)
        {
            Dados.TransacaoJaEfetuada = false;
            Dados.TransacaoOK = false;

            Dados.Valor = _valor;
            Inicializa();

            // The previous transaction is reversed only if it was not confirmed and this is not a
            // card-read retry, so a retry never undoes anything.
            if (!Dados.ConfirmaUlt && !erroInserirCartao)
            {
                DesfazerUltima();
            }

            if (!erroInserirCartao)
            {
                Dados.Interativa = true;
                _frmInterativo.ShowDialog();

                if (Dados.Operacao == 2)
                {
                    Dados.Coleta = "numeroParcelas";
                    _frmInterativo.ShowDialog();
                }
            }


            // Dados.Cancelar is read only after the prompts have closed.
            if (!Dados.Cancelar)
            {

                switch (Dados.Operacao)
                {
                    case 0://Crédito a vista.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lblPagamentoValor.Text = string.Format("Credito a Vista = {0}", Dados.Valor);
                            lblPagamentoValor.Refresh();
                        }));
                        break;
                    case 1://Débito.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lblPagamentoValor.Text = string.Format("Debito = {0}", Dados.Valor);
                            lblPagamentoValor.Refresh();
                        }));
                        break;
                    case 2:
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lblPagamentoValor.Text = string.Format("Parcelado Loja = {0} x {1}",
                                Dados.NumeroParcelas,
                                (Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas).ToString("C"));
                            lblPagamentoValor.Refresh();
                        }));
                        break;
                }

                // The listeners are registered before charge so that the SDK's callbacks reach
                // this form.
                zoopTerminalPayment = new ZoopSDKPC.ZoopTerminalPayment();
                zoopTerminalPayment.setApplicationDisplayListener(this);
                zoopTerminalPayment.setExtraCardInformationListener(this);
                zoopTerminalPayment.setTerminalPaymentListener(this);
                zoopTerminalPayment.setTransactionEventsListener(this);

                Boolean checkPinpad = ZoopSDKPC.ZoopAPI.checkPinpadCompatibility();
                // Reset before charging, so that closing the form during the charge counts as a
                // cancellation.
                fimTransacao = false;
                try
                {
                    // decimal.Parse uses the current culture. A value it cannot parse, or any
                    // exception from charge, lands in the catch, which only changes the label and
                    // leaves fimTransacao false.
                    zoopTerminalPayment.charge(decimal.Parse(_valor),
                    Dados.Operacao,
                    Dados.NumeroParcelas);
                }
                catch (Exception)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblMsgm.Text = "Dados incompletos para cobrança!";
                    }));
                }

            }
            else
            {
                // fimTransacao is set before Close, but Dados.Cancelar is true, so
                // FrmZoop_FormClosing still shows its cancelling text and pauses again.
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = "Transação Cancelada!";
                    lblMsgm.Refresh();
                    Thread.Sleep(2000);
                    fimTransacao = true;
                    this.Close();
                }));
            }

        }

        /// <summary>
        /// Non-interactive path, used when Dados.Interativa is false and by endOfTransaction for
        /// retries. It never prompts and never checks Dados.Cancelar. It charges with the given
        /// type and installments, and also sets the serial port and the pinpad idle text.
        /// </summary>
        private void Transacao(string _valor, int _tipoCobranca, int _numeroParcelas)
        {
            Dados.TransacaoJaEfetuada = false;
            Dados.TransacaoOK = false;

            Inicializa();

            if (!Dados.ConfirmaUlt && !erroInserirCartao)
            {
                DesfazerUltima();
            }

            // Cleared so that the next Transacao reverses this transaction unless something sets
            // the flag again; in this form only paymentFailed code 8781025 does.
            Dados.ConfirmaUlt = false;

            switch (_tipoCobranca)
            {
                case 2:
                    break;
                case 3:
                    break;
            }


            // The label follows Dados.Operacao rather than _tipoCobranca; both callers pass
            // Dados.Operacao, so the two agree.
            switch (Dados.Operacao)
            {
                case 0://Crédito a vista.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblPagamentoValor.Text = string.Format("Credito a Vista = {0}", Dados.Valor);
                        lblPagamentoValor.Refresh();
                    }));
                    break;
                case 1://Débito.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblPagamentoValor.Text = string.Format("Debito = {0}", Dados.Valor);
                        lblPagamentoValor.Refresh();
                    }));
                    break;
                case 2:
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblPagamentoValor.Text = string.Format("Parcelado Loja = {0} x {1}",
                            Dados.NumeroParcelas,
                            (Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas).ToString("C"));
                        lblPagamentoValor.Refresh();
                    }));
                    break;
            }

            zoopTerminalPayment = new ZoopSDKPC.ZoopTerminalPayment();
            zoopTerminalPayment.setApplicationDisplayListener(this);
            zoopTerminalPayment.setExtraCardInformationListener(this);
            zoopTerminalPayment.setTerminalPaymentListener(this);
            zoopTerminalPayment.setTransactionEventsListener(this);
            // Example: Dados.PortaPP 3 gives "COM3".
            zoopTerminalPayment.setSerialPort("COM" + Dados.PortaPP);

            Boolean checkPinpad = ZoopSDKPC.ZoopAPI.checkPinpadCompatibility();
            fimTransacao = false;

            try
            {
                ZoopSDKPC.ZoopAPI.setIdleMessage("LibMELRADEX", "");
                // The pinpad returns to the "LibMELRADEX" idle text 3 seconds after a transaction.
                ZoopSDKPC.ZoopAPI.setTimeToDisplayIdleMessageInSeconds(3);

                zoopTerminalPayment.charge(decimal.Parse(_valor),
                _tipoCobranca,
                _numeroParcelas);
            }
            catch (Exception)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = "Dados incompletos para cobrança!";
                }));
            }
        }

        /// <summary>
        /// Requests reversal of the transaction whose id onStartTransaction stored during the
        /// earlier run, then shows FrmErro with a fixed message. The request, the modal dialog and
        /// the 2-second pause all run on the UI thread through Invoke while the worker waits.
        /// </summary>
        private void DesfazerUltima()
        {
            FrmErro frmErro = new FrmErro();
            this.Invoke(new MethodInvoker(() =>
            {
                string respEstorno = ZoopSDKPC.ZoopTerminalPayment.requestTransactionReversalByClientTransactionId(Dados.MarketPlaceId, Dados.PublishAbleKey, Dados.PdvTransactionId);
                Dados.MsgmErro = "Transação Anterior Desfeita!";
                frmErro.ShowDialog();
                Thread.Sleep(2000);
            }));
        }

        /// <summary>
        /// Calls ZoopAPI.initialize only while Dados.ZoopConectado is false; the flag then stays
        /// true, so later transactions skip the call. During a card-read retry the labels are left
        /// alone, so the error text in lblMsgm1 stays visible.
        /// </summary>
        private void Inicializa()
        {

            if (!erroInserirCartao)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm1.Text = "";
                    lblMsgm.Text = @"Conectando Servidor.";
                    lblPagamentoValor.Text = "";
                    lblMsgm1.Visible = true;
                    lblPagamentoValor.Visible = true;
                }));
            }
            if (!Dados.ZoopConectado)
            {
                ZoopSDKPC.ZoopAPI.initialize(Dados.MarketPlaceId, Dados.SellerId, Dados.PublishAbleKey);
                Dados.ZoopConectado = true;
            }

            if (!erroInserirCartao)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = @"Servidor Conectado.";
                }));
            }
        }

        /// <summary>
        /// This id names the receipt file and is the one DesfazerUltima reverses if the transaction
        /// is never confirmed.
        /// </summary>
        public void onStartTransaction(string psClientTransaactionId)
        {
            Dados.PdvTransactionId = psClientTransaactionId;
        }

        /// <summary>
        /// Outside a card-read retry, every message is copied to lblMsgm, and the
        /// connection-failure text closes the form with fimTransacao still false, so
        /// FrmZoop_FormClosing marks it cancelled. The card prompt ends retry mode and clears
        /// lblMsgm1 even during a retry. Each call then blocks its thread for 2 seconds.
        /// </summary>
        void ApplicationDisplayListener.showMessage(string sMessage, TerminalMessageType messageType)
        {
            if (!erroInserirCartao)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = sMessage;
                }));

                if(sMessage.Contains("Não foi possível conectar. Por favor tente novamente"))
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.Close();
                    }));
                }
            }

            if (sMessage.Contains("Insira ou passe o cartão"))
            {
                erroInserirCartao = false;
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = sMessage;
                    lblMsgm1.Text = "";
                }));
            }
            Thread.Sleep(2000);
        }

        /// <summary>
        /// The explanation argument is ignored, and unlike the other overload this one neither
        /// checks erroInserirCartao nor pauses.
        /// </summary>
        void ApplicationDisplayListener.showMessage(string sMessage, TerminalMessageType messageType, string messageExplanation)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                lblMsgm.Text = sMessage;
            }));
        }

        /// <summary>
        /// e.Cancel is never set, so the close always goes ahead; the handler only shows the text,
        /// pauses 2 seconds and leaves Dados.Cancelar true.
        /// </summary>
        private void FrmZoop_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Dados.Cancelar || !fimTransacao)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblMsgm.Text = string.Format("Cancelando...");
                    lblMsgm.Refresh();
                    Thread.Sleep(2000);
                }));
                Dados.Cancelar = true;
            }
        }

        public void showDeviceListForUserSelection(object vectorZoopTerminals)
        {
        }

        public void updateDeviceListForUserSelecion(object terminalNamesToAdd)
        {
        }

        /// <summary>
        /// Each card-data callback blocks on the modal prompt and passes Dados.RespColeta back to
        /// the SDK as typed, without checking it.
        /// </summary>
        public void cardLast4DigitsRequested()
        {
            Dados.Coleta = "ultimos4digitos";
            _frmInterativo.ShowDialog();
            zoopTerminalPayment.addCardLast4Digits(Dados.RespColeta);
        }

        public void cardExpirationDateRequested()
        {
            Dados.Coleta = "ValidadeCartao";
            _frmInterativo.ShowDialog();
            zoopTerminalPayment.addCardExpirationDate(Dados.RespColeta);
        }

        public void cardCVCRequested()
        {
            Dados.Coleta = "cvs";
            _frmInterativo.ShowDialog();
            zoopTerminalPayment.addCardCVC(Dados.RespColeta);
        }

        /// <summary>
        /// Counts the transaction, extracts its id, captures the receipts, and sets fimTransacao
        /// last of all, after a 2-second pause, so that endOfTransaction will save the receipt
        /// file.
        /// </summary>
        public void paymentSuccessful(string sjoResponse)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                lblMsgm.Text = "Transação bem sucedida!";
                Dados.NumeroTransacoes++;
                Dados.TransacaoOK = true;

                // The JSON is flattened by string replacement and split on commas. idLido keeps
                // the first "id" field, so ids nested later are ignored. Example:
                // {"id":"abc","amount":1} yields abc.
                string resp = sjoResponse.Replace(":{", ":\"\",").Replace("{", "").Replace("}", "").Replace("[", "\"\",").Replace("]", "").Replace(",,", ",");
                string[] Resps = resp.Split(',');
                bool idLido = false;
                foreach (string r in Resps)
                {
                    if (r.Contains("\"id\"") && !idLido)
                    {
                        // Example: the piece "id":"abc" loses its prefix and quotes and becomes
                        // abc.
                        Dados.IdTransacao = r.Replace("\"id\":\"", "").Replace("\"", "");
                        idLido = true;
                    }
                }

                // Must run before endOfTransaction, which looks for the last card digits in
                // Dados.CpLoja.
                GeraCupon();

                Thread.Sleep(2000);
                fimTransacao = true;
            }));

        }

        /// <summary>
        /// Copies the SDK's merchant and cardholder receipts into Dados.
        /// </summary>
        private void GeraCupon()
        {
            Dados.CpLoja = new StringBuilder(zoopTerminalPayment.getTransactionMerchantReceipt());
            Dados.CpCliente = new StringBuilder(zoopTerminalPayment.getTransactionCardholderReceipt());
        }

        /// <summary>
        /// Runs from endOfTransaction after the card digit fields are filled. Dados.CpCliente,
        /// CpLoja and CpReduzido must be non-null here, because each is converted with ToString.
        /// </summary>
        private void GuardaCupom()
        {
            string fileCupom;
      
            if (!Directory.Exists(PATH_CUPON))
            {
                Directory.CreateDirectory(PATH_CUPON);
            }

            // e.g. C:\LibMELRADEX\Cupons\abc_123_411111-1234.txt. Text is appended, so a repeated name
            // accumulates receipts. The order is customer, merchant, then reduced, separated by
            // blank lines.
            fileCupom = PATH_CUPON + @"\" +
                Dados.IdTransacao + "_" + Dados.PdvTransactionId +
                "_" + Dados.ZoopPrimeirosDigitosCartao +
                "-" + Dados.ZoopUltimosDigitosCartao + ".txt";

            if (!File.Exists(fileCupom))
            {
                File.Create(fileCupom).Close();
            }
            File.AppendAllText(fileCupom, Dados.CpCliente.ToString());
            File.AppendAllText(fileCupom, "\r\n\r\n");
            File.AppendAllText(fileCupom, Dados.CpLoja.ToString());
            File.AppendAllText(fileCupom, "\r\n\r\n");
            File.AppendAllText(fileCupom, Dados.CpReduzido.ToString());
        }

        /// <summary>
        /// Flattens the failure JSON by removing backslashes and braces, then splits it on commas.
        /// A piece containing errorCode sets the code, and the last such piece wins. A single-piece
        /// response with either of two known exception texts maps to code 1 or 2. Otherwise the
        /// second piece is taken as status_code, and the seventh piece, when present, as the
        /// message. Example: no errorCode and a second piece "status_code":402 give errorCode 402.
        /// </summary>
        public void paymentFailed(string sjoResponse)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                string errorCode = "";
                string mensagem = "";
                string respts = sjoResponse.Replace("\\", "").Replace(":{", "\"\",")
                    .Replace("\"{", "")
                    .Replace("}\"", "")
                    .Replace("}", "")
                    .Replace("{", "");
                string[] resp = respts.Split(',');
                foreach (string Resp in resp)
                {
                    if (Resp.Contains("errorCode"))
                    {
                        errorCode = Resp.Replace("\"errorCode\":", "").Replace("\"", "");
                    }
                    if (Resp.Contains("startIndex não pode ser maior que o comprimento da cadeia de caracteres") && resp.Count() == 1)
                    {
                        errorCode = "1";
                        mensagem = "startIndex não pode ser maior que o comprimento da cadeia de caracteres.";
                    }
                    if (Resp.Contains("Referência de objeto não ") && resp.Count() == 1)
                    {
                        errorCode = "2";
                        mensagem = Resp;
                    }
                }

                if (errorCode == "" && resp.Count() > 1)
                {
                    errorCode = resp[1].Replace("\"status_code\":", "").Replace("\"", "");
                }


                if (resp.Count() > 6)
                {
                    mensagem = resp[6].Replace("\"message\":\"", "").Replace("\"", "");
                }

                // Only codes 8781025 and 8781037 set fimTransacao and close the form. Code 8781019
                // sets erroInserirCartao so that endOfTransaction charges again, and the default
                // case only updates the labels. A single-piece response is shown raw.
                switch (errorCode)
                {
                    case "8781019":
                        {
                            erroInserirCartao = true;
                            lblMsgm1.Text = mensagem;
                            lblMsgm1.Refresh();
                            break;
                        }
                    case "8781025":
                        {
                            // Marks the last transaction as confirmed, so the next Transacao skips
                            // the reversal.
                            Dados.ConfirmaUlt = true;
                            lblMsgm.Text = "Cancelando";
                            lblMsgm1.Text = "Transação Cancelada no PinPad";
                            lblMsgm1.Refresh();
                            lblMsgm.Refresh();
                            Thread.Sleep(2000);
                            fimTransacao = true;
                            this.Close();
                            break;
                        }
                    case "8781037":
                        {
                            lblMsgm1.Text = "PinPad Não Encontrado!";
                            lblMsgm.Text = "Transação NEGADA";
                            lblMsgm.Refresh();
                            lblMsgm1.Refresh();
                            Thread.Sleep(2000);
                            fimTransacao = true;
                            this.Close();
                            break;
                        }
                    default:
                        {
                            if (resp.Count() > 1)
                            {
                                lblMsgm1.Text = mensagem;
                                lblMsgm.Text = "Transação NEGADA";
                                lblMsgm.Refresh();
                                lblMsgm1.Refresh();
                            }
                            else
                            {
                                lblMsgm1.Text = sjoResponse;
                                lblMsgm1.Refresh();
                            }
                            break;
                        }

                }

                // Every failure ends with a 2-second pause on the UI thread.
                Thread.Sleep(2000);
            }));
        }

        /// <summary>
        /// Only the label changes; fimTransacao stays false, so a later close counts as a
        /// cancellation.
        /// </summary>
        public void paymentAborted()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                lblMsgm.Text = "Transação ABORTADA pelo usuário";
            }));
        }

        public void cardholderSignatureRequested()
        {
            this.Invoke(new MethodInvoker(() =>
            {
            }));
        }

        public void currentChargeCanBeAbortedByUser(bool canAbortCurrentCharge)
        {
        }

        public void signatureResult(int result)
        {
        }

        /// <summary>
        /// The void callbacks only report on lblMsgm and change no Dados state.
        /// </summary>
        public void voidTransactionFailed(string sjoResponse)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                lblMsgm.Text = "Não foi possível estornar a transação";
            }));
        }

        public void voidTransactionSuccessful(string sjoResponse)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                lblMsgm.Text = "Estorno de transação bem sucedido";
            }));
        }

        public void currentVoidTransactionCanBeAbortedByUser(bool canAbortCurrentCharge)
        {
        }

        /// <summary>
        /// During a card-read retry this starts a fresh charge through the non-interactive overload
        /// on the UI thread. Otherwise, after a success, it takes the first six digits from the
        /// receipt JSON and the last four from the merchant receipt, saves the receipt file, and
        /// closes. Any exception is swallowed, so the form may stay open.
        /// </summary>
        public void endOfTransaction()
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (erroInserirCartao)
                    {
                        Transacao(Dados.Valor, Dados.Operacao, Dados.NumeroParcelas);
                    }
                    else
                    {
                        if (fimTransacao)
                        {
                            string ReciboJson = zoopTerminalPayment.getReceiptJSONString();
                            string[] recJSON = ReciboJson.Split(',');
                            foreach (string RJs in recJSON)
                            {
                                if (RJs.Contains("first6_digits"))
                                {
                                    // Example: the piece "first6_digits":"123456"} becomes 123456.
                                    Dados.ZoopPrimeirosDigitosCartao = RJs.Replace("\"first6_digits\":\"", "").Replace("\"}", "");
                                    break;
                                }
                            }

                            string[] CpL = Dados.CpLoja.ToString().Split(' ');
                            foreach (string cp in CpL)
                            {
                                if (cp.Contains("*******"))
                                {
                                    // Takes the last four characters of the first space-separated
                                    // word with seven asterisks, e.g. ************1234 gives 1234.
                                    Dados.ZoopUltimosDigitosCartao = cp.Substring(cp.Length - 4, 4);
                                    break;
                                }
                            }
                            GuardaCupom();
                        }
                        // Reached whenever no retry is needed; if fimTransacao is false,
                        // FrmZoop_FormClosing then shows the cancelling text and sets
                        // Dados.Cancelar.
                        this.Close();
                    }
                }));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// When Dados.Interativa is false, the stored operation and installments are used with no
        /// prompts.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!Dados.Interativa)
            {
                Transacao(Dados.Valor, Dados.Operacao, Dados.NumeroParcelas);
            }
            else
            {
                Transacao(Dados.Valor);
            }
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        private void ProgressBar1_Click(object sender, EventArgs e)
        {

        }
    }
}
