/*
 * Drives card payment transactions through the InteropPayGo native calls and passes prompts,
 * status text and results to the host application through events. Each public start method (sale,
 * void, reprint, pending check) resets the shared RetornoTransacao and calls IniciarTransacao.
 * IniciarTransacao, on a worker thread, opens the transaction, adds the given parameters and runs
 * ExecutarTransacao. That loop hands each data request to ExecutarPassoCorrespondente, which
 * either polls the pin pad through LoopPinPad or asks the user through GetParametro and waits for
 * ParametroTransacao to be filled. Afterwards the results are read back, stored through TefDados,
 * confirmed when PWINFO_CNFREQ is "1", and reported through OnFinalizar.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ValroLin.Fit.PayGo
{


    /// <summary>
    /// Implements IComunicacao for the InteropPayGo calls. One instance runs one transaction at a
    /// time, because RetornoTransacao, the cancel flag and ParametroTransacao are single shared
    /// members that each run overwrites or clears.
    /// </summary>
    class ComunicacaoPayGo : IComunicacao
    {
        /// <summary>
        /// Cancel request set by CancelarTransacaoAtual and read on the worker thread. LoopPinPad
        /// clears it when it acts on it, so one request cancels one pin-pad wait.
        /// </summary>
        private bool cancelarTransacaoAtual;
        /// <summary>
        /// Holds the pending one-shot idle-processing timer; each new schedule replaces the
        /// reference to the previous one.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// True while the worker thread of IniciarTransacao is running; CancelarTransacaoAtual
        /// ignores requests while it is false.
        /// </summary>
        public bool EmTransacao = false;

        /// <summary>
        /// Objeto utilizado para o retorno de dados da transação. Inicializar antes de iniciar uma transação.
        /// </summary>
        DadosRetornoTransacao RetornoTransacao;

        /// <summary>
        /// OnAddParametros and OnFinalizar must be subscribed before a transaction starts, or
        /// IniciarTransacao ends with an exception; OnMudaStatus and OnGravarRetorno are optional
        /// and checked for null before each use.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        public override event AddParametros OnAddParametros;
        public override event Finalizar OnFinalizar;
        public override event GravarRetorno OnGravarRetorno;

        #region Transacao PayGo

        /// <summary>
        /// Runs the transaction until the native call gives a result other than PWRET_MOREDATA or
        /// PWRET_NODATA, or until a step handler returns nonzero. That value becomes the
        /// transaction result that IniciarTransacao maps to a message.
        /// </summary>
        private int ExecutarTransacao()
        {
            bool loop = true;
            int retExecute = -2496;
            while (loop)
            {
                // A new 10-slot buffer and a count of 10 are built on every pass because the count
                // goes by ref and the buffer is filled again by each call.
                CustomObjects.PW_GetData[] transDataExp = new CustomObjects.PW_GetData[10];
                short transDataCount = 10;

                retExecute = InteropPayGo.PW_iExecTransac(transDataExp, ref transDataCount);

                if (retExecute == (int)Enums.E_PWRET.PWRET_MOREDATA)
                {
                    // A step result of 0 means the request was satisfied, so the loop asks the
                    // library for the next step; any other value ends the transaction with that
                    // code.
                    int retPasso = ExecutarPassoCorrespondente(transDataExp);
                    if (retPasso != 0)
                    {
                        return retPasso;
                    }
                    continue;
                }
                else if (retExecute == (int)Enums.E_PWRET.PWRET_NODATA)
                {
                    if (OnMudaStatus != null)
                    {
                        this.OnMudaStatus("LEIA O QRCODE NO PINPAD");
                    }
                    // The cancel flag is checked only here and inside LoopPinPad; LoopPinPad
                    // aborts the pin pad, clears the flag and returns PWRET_CANCEL.
                    if (cancelarTransacaoAtual)
                    {
                        return LoopPinPad();
                    }
                    continue;
                }
                else
                {
                    Enums.E_PWRET retorno = (Enums.E_PWRET)Enum.Parse(typeof(Enums.E_PWRET), retExecute.ToString());
                    return retExecute;
                }
            }

            return retExecute;
        }

        /// <summary>
        /// Handles the first entry of the request array whose type is recognised and returns its
        /// result. Print and cheque entries, and unknown types, are skipped. A type of 0 marks the
        /// end of the list. The result is 0 if no entry needed work.
        /// </summary>
        private int ExecutarPassoCorrespondente(CustomObjects.PW_GetData[] dadoEsperado)
        {
            int retGetData = 0;
            // Tracks the array position of the current entry because every non-returning path
            // reaches i++. The pin-pad calls receive this index. Example: entry 0 is PWDAT_PRINT
            // and entry 1 is PWDAT_PPENTRY_CHECKOK, so PW_iPPGetPIN(1) is called.
            ushort i = 0;

            foreach (CustomObjects.PW_GetData dado in dadoEsperado)
            {
                // Reset on every entry, so the skipped print cases leave 0. A request made only of
                // those entries therefore returns 0 and the transaction loop continues.
                retGetData = 0;

                switch (dado.bTipoDeDado)
                {
                    case 0://se for o último dado deve sair
                        return retGetData;
                    case 12:
                        retGetData = GetParametro(TipoParametro.Texto, dado);
                        return retGetData;
                    case Constants.PWDAT_MENU://menu
                        retGetData = GetParametro(TipoParametro.Menu, dado);
                        return retGetData;
                    case Constants.PWDAT_CARDFULL://cartão scanning
                        // An input mode of 1 asks the user to type the card number. The request is
                        // re-tagged as PWINFO_CARDFULLPAN, so the typed text is added under that
                        // identifier instead of the one the library sent.
                        if (dado.ulTipoEntradaCartao == 1)
                        {
                            var cartaoEsp = dado;
                            cartaoEsp.wIdentificador = (ushort)Enums.E_PWINFO.PWINFO_CARDFULLPAN;
                            retGetData = GetParametro(TipoParametro.Texto, cartaoEsp);
                        }
                        else
                        {
                            // The pin-pad calls in this switch share one pattern: the call starts
                            // the operation, and only when it returns 0 does LoopPinPad poll until
                            // the operation finishes, fails or is cancelled.
                            retGetData = InteropPayGo.PW_iPPGetCard(i);
                            if (retGetData == 0)
                            {
                                retGetData = LoopPinPad();
                            }
                        }
                        return retGetData;
                    case Constants.PWDAT_CHIPSTEP4://Finaliza cartão chip método sem comandos
                        retGetData = InteropPayGo.PW_iPPFinishChip(i);
                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_CHIPSTEP2://inicia processo do cartão chip
                        retGetData = InteropPayGo.PW_iPPGoOnChip(i);
                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_CMC7://Cheques
                    case Constants.PWDAT_PRINT://Imprimir textos
                        break;
                    case Constants.PWDAT_PRINTLAST:
                        break;
                    case Constants.PWDAT_PRINTIMAGE:
                        break;
                    case Constants.PWDAT_PRINTQR:
                        break;
                    case Constants.PWDAT_CONFIRM_DATA://confirmar dados
                        retGetData = InteropPayGo.PW_iPPConfirmData(i);

                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_PPENTRY_CHECKOK://PIN
                        retGetData = InteropPayGo.PW_iPPGetPIN(i);
                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_PPENTRY://se pedir dados, ela envia
                        retGetData = InteropPayGo.PW_iPPGetData(i);
                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_RMCARD://removca do cartão
                        retGetData = InteropPayGo.PW_iPPRemoveCard();
                        if (retGetData == 0)
                        {
                            retGetData = LoopPinPad();
                        }
                        return retGetData;
                    case Constants.PWDAT_DSPMSG://mensagem
                        retGetData = GetParametro(TipoParametro.Texto, dado);
                        return retGetData;
                    case Constants.PWDAT_USERDATA_MESSAGE:
                        retGetData = GetParametro(TipoParametro.Texto, dado);
                        return retGetData;
                }
                i++;
            }

            return retGetData;
        }

        /// <summary>
        /// Polls the pin pad every 200 ms and forwards each PWRET_DISPLAY message to OnMudaStatus.
        /// It stops on the first result that is neither PWRET_NODATA nor PWRET_DISPLAY. A timeout
        /// of 0, which every caller here uses, means no limit. With timeout 5, the count reaches 6
        /// after six polls (about 1.2 s), and the next pass returns PWRET_ABORTED.
        /// </summary>
        private int LoopPinPad(int timeout = 0)
        {
            int ret = 99;
            int emTimeOut = 0;

            do
            {
                // Preset so that the timeout exit returns PWRET_ABORTED and not the last polled
                // value.
                ret = (int)Enums.E_PWRET.PWRET_ABORTED;

                // The cancel check comes before the timeout check and the poll. A pending cancel
                // therefore aborts the pin pad even if the timeout has also run out.
                if (cancelarTransacaoAtual)
                {
                    cancelarTransacaoAtual = false;
                    InteropPayGo.PW_iPPAbort();
                    ret = (int)Enums.E_PWRET.PWRET_CANCEL;
                    return ret;
                }

                if (emTimeOut > timeout && timeout > 0)
                {
                    return ret;
                }
                emTimeOut++;

                Thread.Sleep(200);

                StringBuilder msgOp = new StringBuilder(Constants.MAX_LEN_DADOS);
                ret = InteropPayGo.PW_iPPEventLoop(msgOp, Constants.MAX_LEN_DADOS);

                if (ret == (int)Enums.E_PWRET.PWRET_DISPLAY)
                {
                    if (OnMudaStatus != null)
                    {
                        this.OnMudaStatus(msgOp.ToString());
                    }
                }
            }
            while (ret == (int)Enums.E_PWRET.PWRET_NODATA || ret == (int)Enums.E_PWRET.PWRET_DISPLAY);

            return ret;
        }

        /// <summary>
        /// Asks the host for one value and adds it to the transaction. It raises OnAddParametros
        /// with the prompt, with carriage returns turned into spaces, and with menu options for
        /// menus. Then it blocks the worker thread until the host writes ParametroTransacao. It
        /// returns PWRET_INVPARAM for an installment request, PWRET_CANCEL for "CANCELAR", and
        /// otherwise the result of PW_iAddParam.
        /// </summary>
        private int GetParametro(TipoParametro tipoParametro, CustomObjects.PW_GetData dadoEsperado)
        {
            bool erroIdentificadorInvalido = false;

            //verifica se precisa informar parcelas
            if (dadoEsperado.wIdentificador == (ushort)Enums.E_PWINFO.PWINFO_NUMPARCELAS)
            {
                if (this.OnMudaStatus != null)
                {
                    this.OnMudaStatus("Número de parcelas inválido.");
                }
                erroIdentificadorInvalido = true;
                return (int)Enums.E_PWRET.PWRET_INVPARAM;
            }

            string parametroDigitado;
            do
            {
                if (tipoParametro == TipoParametro.Menu)
                {
                    if (this.OnAddParametros != null)
                    {
                        this.OnAddParametros(tipoParametro, dadoEsperado.szPrompt.Replace("\r", " "), this.GetMenu(dadoEsperado));
                    }
                }
                else if (tipoParametro == TipoParametro.Texto)
                {
                    if (this.OnAddParametros != null)
                    {
                        this.OnAddParametros(tipoParametro, dadoEsperado.szPrompt.Replace("\r", " "), null);
                    }
                }

                //Aguarda o preenchimento da tela indicando que foi preenchido
                int qtdLoop = 0;
                // The host signals that input is complete by setting ParametroTransacao to any
                // non-empty string; the loop checks it every 100 ms.
                while (String.IsNullOrEmpty(this.ParametroTransacao))
                {
                    Thread.Sleep(100);
                    qtdLoop++;
                }

                // A value equal to Int32.MinValue as text asks for the prompt again: the value is
                // cleared and, after 300 ms, the event is raised anew.
                if (this.ParametroTransacao != Int32.MinValue.ToString())
                {
                    break;
                }

                this.ParametroTransacao = String.Empty;
                Thread.Sleep(300);
            } while (true);

            if (this.ParametroTransacao == "CANCELAR")
            {
                if (this.OnMudaStatus != null)
                {
                    this.OnMudaStatus("Operação Cancelada.");
                }
                erroIdentificadorInvalido = true;
            }

            parametroDigitado = this.ParametroTransacao;
            // Cleared before returning so that the next prompt waits for new input instead of
            // reusing this answer.
            this.ParametroTransacao = String.Empty;

            if (erroIdentificadorInvalido)
            {
                return (int)Enums.E_PWRET.PWRET_CANCEL;
            }

            int retorno = InteropPayGo.PW_iAddParam(dadoEsperado.wIdentificador, parametroDigitado);

            return retorno;
        }

        /// <summary>
        /// Builds the option list from the fixed szTexto/szValor slots 1 to 20. The loop runs from
        /// 0 to bNumOpcoesMenu inclusive, and index 0 falls to default. Example: bNumOpcoesMenu = 3
        /// gives the three options from slots 1–3. A count of 0 gives an empty list, and slots past
        /// 20 are never read.
        /// </summary>
        private List<DadosOpcoesMenu> GetMenu(CustomObjects.PW_GetData dados)
        {
            List<DadosOpcoesMenu> listaMenu = new List<DadosOpcoesMenu>();

            for (int item = 0; item <= dados.bNumOpcoesMenu; item++)
            {
                switch (item)
                {
                    case 1:
                        listaMenu.Add(new DadosOpcoesMenu { Valor = dados.stMenu.szValor1, Texto = dados.stMenu.szTexto1 });
                        break;
                    case 2:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto2, Valor = dados.stMenu.szValor2 });
                        break;
                    case 3:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto3, Valor = dados.stMenu.szValor3 });
                        break;
                    case 4:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto4, Valor = dados.stMenu.szValor4 });
                        break;
                    case 5:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto5, Valor = dados.stMenu.szValor5 });
                        break;
                    case 6:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto6, Valor = dados.stMenu.szValor6 });
                        break;
                    case 7:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto7, Valor = dados.stMenu.szValor7 });
                        break;
                    case 8:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto8, Valor = dados.stMenu.szValor8 });
                        break;
                    case 9:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto9, Valor = dados.stMenu.szValor9 });
                        break;
                    case 10:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto10, Valor = dados.stMenu.szValor10 });
                        break;
                    case 11:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto11, Valor = dados.stMenu.szValor11 });
                        break;
                    case 12:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto12, Valor = dados.stMenu.szValor12 });
                        break;
                    case 13:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto13, Valor = dados.stMenu.szValor13 });
                        break;
                    case 14:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto14, Valor = dados.stMenu.szValor14 });
                        break;
                    case 15:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto15, Valor = dados.stMenu.szValor15 });
                        break;
                    case 16:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto16, Valor = dados.stMenu.szValor16 });
                        break;
                    case 17:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto17, Valor = dados.stMenu.szValor17 });
                        break;
                    case 18:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto18, Valor = dados.stMenu.szValor18 });
                        break;
                    case 19:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto19, Valor = dados.stMenu.szValor19 });
                        break;
                    case 20:
                        listaMenu.Add(new DadosOpcoesMenu { Texto = dados.stMenu.szTexto20, Valor = dados.stMenu.szValor20 });
                        break;
                    default:
                        break;

                }

            }
            return listaMenu;
        }

        #endregion

        /// <summary>
        /// Confirma a transação atual.
        /// </summary>
        public override int ConfirmarTransacao(Enums.E_PWCNF statusTransacao, List<CustomObjects.PW_Parameter> parametrosTransacao)
        {
            // Picks five values out of the result list by parameter code and passes them in order
            // to PW_iConfirmation. A code that is absent leaves an empty string. A repeated code
            // keeps its last value. PWINFO_CNFCODE and PWINFO_RCPTFULL match a case but are
            // ignored.
            string sNSU = String.Empty, sCodigoAutorizacao = String.Empty, sRede = String.Empty, sDataHora = String.Empty, sNumCtrl = String.Empty;

            foreach (var item in parametrosTransacao)
            {
                switch (item.parameterCode)
                {
                    case (ushort)Enums.E_PWINFO.PWINFO_TRNCUST:
                        sNSU = item.parameterValue;
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_TRNHOSTAUTHCODE:
                        sCodigoAutorizacao = item.parameterValue;
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_AUTHSYST:
                        sRede = item.parameterValue;
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_HOST_NSU:
                        sDataHora = item.parameterValue;
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_LOCAL_NSU:
                        sNumCtrl = item.parameterValue;
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_CNFCODE:
                        break;
                    case (ushort)Enums.E_PWINFO.PWINFO_RCPTFULL:
                        break;
                }
            }

            var retorno = InteropPayGo.PW_iConfirmation((uint)statusTransacao, sNSU, sCodigoAutorizacao, sRede, sDataHora, sNumCtrl);

            // Storage happens only when the call returns 0, the status name starts with
            // "PWCNF_CNF" (which excludes reversal statuses such as PWCNF_REV_AUTO_ABORT), and the
            // current run has an invoice id. It then overwrites the saved record with status
            // Confirmada.
            if (retorno == 0 && statusTransacao.ToString().StartsWith("PWCNF_CNF") && RetornoTransacao != null && RetornoTransacao.IdFaturaTef != null)
            {
                TefDados.Salvar(RetornoTransacao.IdFaturaTef, parametrosTransacao?.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_REQNUM.ToString())?.parameterValue
                                                                , SerializarLista(parametrosTransacao), StatusTransacao.Confirmada);
            }

            return retorno;
        }


        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
        }

        /// <summary>
        /// Calls PW_iIdleProc now if the requested moment has already passed. Otherwise it starts a
        /// one-shot timer (period Timeout.InfiniteTimeSpan) that calls it at that moment on a
        /// thread-pool thread.
        /// </summary>
        private void AgendarIdleProc(DateTime DataAgendamento)
        {
            TimeSpan tempoParaQueda = (DataAgendamento - DateTime.Now);

            if (tempoParaQueda <= TimeSpan.Zero)
            {
                InteropPayGo.PW_iIdleProc();
            }
            else
            {
                // Keeping the timer in a field holds a reference to it until it fires.
                timer = new Timer(new TimerCallback(x => InteropPayGo.PW_iIdleProc()), null, tempoParaQueda, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// The TEF, TEF\Data and TEF\Log folders under Funcoes.CurrentDirectory are created before
        /// PW_iInit receives the TEF folder. The empty catch means that a failure in any of these
        /// steps leaves the object constructed without an error being raised.
        /// </summary>
        public ComunicacaoPayGo()
        {
            try
            {
                if (!Directory.Exists(Funcoes.CurrentDirectory + "\\TEF\\"))
                    Directory.CreateDirectory(Funcoes.CurrentDirectory + "\\TEF\\");

                if (!Directory.Exists(Funcoes.CurrentDirectory + "\\TEF\\Data"))
                    Directory.CreateDirectory(Funcoes.CurrentDirectory + "\\TEF\\Data");
                
                if (!Directory.Exists(Funcoes.CurrentDirectory + "\\TEF\\Log"))
                    Directory.CreateDirectory(Funcoes.CurrentDirectory + "\\TEF\\Log");

                InteropPayGo.PW_iInit(Funcoes.CurrentDirectory + "\\TEF\\");
            }
            catch { }
        }

        /// <summary>
        /// Sale entry point. RetornoTransacao is recreated with the invoice id, so a successful run
        /// saves through TefDados. The call returns at once because IniciarTransacao does its work
        /// on its own thread.
        /// </summary>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            RetornoTransacao = new DadosRetornoTransacao();
            RetornoTransacao.IdFaturaTef = dadosVenda.IdFaturaTef;

            var dados = dadosVenda.getListaParametros();

            IniciarTransacao(Enums.E_PWOPER.PWOPER_SALE, dados);
        }

        /// <summary>
        /// Void entry point. Like IniciarVenda, it keeps the invoice id so that a successful void
        /// is saved through TefDados.
        /// </summary>
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            RetornoTransacao = new DadosRetornoTransacao();
            RetornoTransacao.IdFaturaTef = dadosCancelamento.IdFaturaTef;

            var dados = dadosCancelamento.getListaParametros();

            IniciarTransacao(Enums.E_PWOPER.PWOPER_SALEVOID, dados);
        }

        /// <summary>
        /// Runs a PWOPER_REPRINT with only the mandatory parameters and salvaStatusTransacao false,
        /// so OnGravarRetorno is not raised. No invoice id is set, so nothing is saved through
        /// TefDados.
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
            RetornoTransacao = new DadosRetornoTransacao();

            var dados = CustomObjects.getParametrosObrigatorios();

            IniciarTransacao(Enums.E_PWOPER.PWOPER_REPRINT, dados, false);
        }

        /// <summary>
        /// Runs the whole transaction on a new thread, and all results come back through events.
        /// The steps are: check the subscriptions, call PW_iNewTransac, add each parameter in list
        /// order, run the step loop, read the results, map the result code to a message, save and
        /// confirm on success, restore the pin-pad text, raise OnFinalizar, then schedule idle
        /// processing.
        /// </summary>
        public override void IniciarTransacao(Enums.E_PWOPER operacao, List<CustomObjects.PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            (new Thread(() =>
            {
                try
                {
                    Log.SalvarLogDia("Iniciou transação");

                    // Set on the worker thread and reset in finally, so EmTransacao is false again
                    // on every exit path, including the early returns.
                    EmTransacao = true;

                    // The exception thrown here goes to the catch below. Because OnFinalizar may
                    // be the missing event, its ?.Invoke there can do nothing, and the failure
                    // then shows only in the day log.
                    if (this.OnAddParametros == null || this.OnFinalizar == null)
                    {
                        Log.SalvarLogDia("Eventos de retorno não preenchidos");
                        throw new Exception("Eventos de retorno não preenchidos");
                    }

                    if (this.OnMudaStatus != null)
                        this.OnMudaStatus("Iniciando Transação");

                    int retorno = -2496;

                    retorno = InteropPayGo.PW_iNewTransac((byte)operacao);
                    Log.SalvarLogDia("InteropPayGo.PW_iNewTransac = " + operacao.ToString());

                    string mensagem = string.Empty;

                    // Any nonzero result stops the run. Only -2498 gets message text; any other
                    // code reaches OnFinalizar with an empty message.
                    if (retorno != 0)
                    {
                        if (retorno == -2498) mensagem = "Ponto de captura não instalado.";

                        Log.SalvarLogDia("Ponto de captura não instalado.");

                        this.OnFinalizar?.Invoke(retorno, mensagem, null, null);

                        return;
                    }

                    // Parameters are added in list order. The first nonzero result stops the run
                    // and is reported through OnFinalizar with no result data.
                    foreach (var item in listaParametros)
                    {
                        retorno = InteropPayGo.PW_iAddParam(item.parameterCode, item.parameterValue);

                        Log.SalvarLogDia("InteropPayGo.PW_iAddParam = " + item.parameterCode.ToString() + "-" + item.parameterName + " = " + item.parameterValue);

                        if (retorno != 0)
                        {
                            Log.SalvarLogDia("Erro na adição de parâmetro = " + retorno.ToString());

                            this.OnFinalizar?.Invoke(retorno, string.Empty, null, null);

                            return;
                        }
                    }

                    List<CustomObjects.PW_Parameter> retornoPayGo = new List<CustomObjects.PW_Parameter>();

                    Log.SalvarLogDia("Executar Transação.");
                    retorno = this.ExecutarTransacao();
                    // Results are read even when the step loop failed. The library's
                    // PWINFO_RESULTMSG text becomes the default message that the branches below
                    // may replace.
                    retornoPayGo = GetResultadoTransacao(out mensagem);
                    Log.SalvarLogDia("GetResultadoTransacao. RetMensagem = " + mensagem);

                    // Only PWRET_INVPARAM, PWRET_CANCEL and -2599 replace the message. For other
                    // nonzero codes the library's result text is kept, and only a result of 0
                    // reaches the save-and-confirm branch.
                    if (retorno == (int)Enums.E_PWRET.PWRET_INVPARAM)
                    {
                        mensagem = "Número de parcelas inválido.";

                        Log.SalvarLogDia(mensagem);
                    }
                    else if (retorno == (int)Enums.E_PWRET.PWRET_CANCEL)
                    {
                        mensagem = "Operação cancelada pelo usuário.";

                        Log.SalvarLogDia(mensagem);
                    }
                    else if (retorno == -2599)
                    {
                        mensagem = "Transação pendente.";

                        Log.SalvarLogDia(mensagem);
                    }
                    else if (retorno != 0)
                    {
                        Log.SalvarLogDia("Erro: " + retorno.ToString());
                    }
                    else
                    {
                        if (salvaStatusTransacao)
                        {
                            Log.SalvarLogDia("OnGravarRetorno");

                            // The host first receives the data with status ConfirmacaoPendente,
                            // and the same status is stored through TefDados. After a
                            // PWCNF_CNF_AUTO confirmation, ConfirmarTransacao rewrites the stored
                            // record as Confirmada.
                            this.OnGravarRetorno?.Invoke(MontaRetorno(retornoPayGo, StatusTransacao.ConfirmacaoPendente));
                        }

                        if (RetornoTransacao != null && RetornoTransacao.IdFaturaTef != null)
                        {
                            TefDados.Salvar(RetornoTransacao.IdFaturaTef, retornoPayGo?.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_REQNUM.ToString())?.parameterValue
                                                                            , SerializarLista(retornoPayGo), StatusTransacao.ConfirmacaoPendente);
                        }

                        //confirma transacao
                        var confirmaTransacao = retornoPayGo?.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_CNFREQ.ToString());

                        // Confirmation is sent only when the results carry PWINFO_CNFREQ equal to
                        // "1". If the parameter is missing, the ?. chain gives null and no
                        // confirmation call is made.
                        if (confirmaTransacao?.parameterValue == "1")
                        {
                            Log.SalvarLogDia("Exige Confirmação. RetNumero: " + retorno.ToString());

                            if (retorno == 0)
                            {
                                if (this.OnMudaStatus != null)
                                    this.OnMudaStatus("Confirmando Transação");

                                this.ConfirmarTransacao(Enums.E_PWCNF.PWCNF_CNF_AUTO, retornoPayGo);
                            }
                            else
                            {
                                if (this.OnMudaStatus != null)
                                    this.OnMudaStatus("Cancelando Transação");

                                this.ConfirmarTransacao(Enums.E_PWCNF.PWCNF_REV_AUTO_ABORT, retornoPayGo);
                            }
                        }
                    }

                    // Puts the default text back on the pin pad. MostrarNoPinPad then blocks in
                    // LoopPinPad until the pin pad stops answering NODATA or DISPLAY, so
                    // OnFinalizar is raised only after that.
                    MostrarNoPinPad(new DadosTef(), this.TextoPadraoPinPad);

                    Log.SalvarLogDia("Finalizou. RetNumero: " + retorno.ToString());
                    // OnFinalizar receives the code, the message, RetornoTransacao refilled by
                    // MontaRetorno with status Confirmada, and the raw result list.
                    // RetornoTransacao is the same instance passed to OnGravarRetorno earlier.
                    this.OnFinalizar?.Invoke(retorno, mensagem, MontaRetorno(retornoPayGo, StatusTransacao.Confirmada), retornoPayGo);

                    try
                    {
                        // PWINFO_IDLEPROCTIME is read as twelve digits: two each for year, month,
                        // day, hour, minute and second. If it is missing, ParseExact gets null and
                        // throws, and the empty catch skips scheduling without affecting the
                        // result already reported.
                        DateTime dataIdleProc = DateTime.ParseExact(retornoPayGo.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_IDLEPROCTIME.ToString())?.parameterValue, "yyMMddHHmmss", CultureInfo.InvariantCulture);

                        AgendarIdleProc(dataIdleProc);
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    // Any exception from the steps above is reported with code 1 and the exception
                    // message.
                    Log.SalvarLogDia("Finalizou Catch: " + (string.IsNullOrEmpty(ex.Message) ? "" : ex.Message));
                    this.OnFinalizar?.Invoke(1, ex.Message, null, null);
                }
                finally
                {
                    EmTransacao = false;
                }
            })).Start();
        }

        /// <summary>
        /// Fills the shared RetornoTransacao from the result list by parameter name, sets the given
        /// status and returns the same instance. If no start method has created the instance, the
        /// result is null. Every lookup uses ?.parameterValue, so a missing parameter gives null
        /// for text fields.
        /// </summary>
        private DadosRetornoTransacao MontaRetorno(List<CustomObjects.PW_Parameter> retorno, StatusTransacao statusTransacao)
        {
            if (RetornoTransacao != null)
            {
                RetornoTransacao.statusTransacao = statusTransacao;
                // The empty catch stops at the first exception. If PWINFO_DATETIME is missing or
                // is not fourteen yyyyMMddHHmmss digits, the identification, NSU, control code and
                // authorization code are already set. DataAutorizacao, the receipts, card data and
                // Xml keep their earlier values.
                try
                {
                    RetornoTransacao.Identificacao = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_REQNUM.ToString())?.parameterValue;
                    RetornoTransacao.NSU = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTEXTREF.ToString())?.parameterValue;
                    RetornoTransacao.CodigoControle = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTLOCREF.ToString())?.parameterValue;
                    RetornoTransacao.CodigoAutorizacao = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTHCODE.ToString())?.parameterValue;
                    RetornoTransacao.DataAutorizacao = DateTime.ParseExact(retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_DATETIME.ToString())?.parameterValue, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    RetornoTransacao.ReciboCliente = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_RCPTCHOLDER.ToString())?.parameterValue;
                    RetornoTransacao.ReciboEstabelecimento = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_RCPTMERCH.ToString())?.parameterValue;
                    RetornoTransacao.NumeroCartao = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_CARDPARCPAN.ToString())?.parameterValue;
                    RetornoTransacao.Rede = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTHSYST.ToString())?.parameterValue;
                    // Bandeira is trimmed, while the cardtype element in Xml below keeps the raw
                    // value.
                    RetornoTransacao.Bandeira = retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_CARDNAME.ToString())?.parameterValue?.Trim();
                    RetornoTransacao.Xml = new XElement
                    (
                        "transacao",//identificação do grupo de transações TEF
                        new XElement("reqnum", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_REQNUM.ToString())?.parameterValue),//Identificação do pedido de compra do sitema comercial integrado
                        new XElement("autlocref", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTLOCREF.ToString())?.parameterValue),//Número do comprovante fiscal da transação (CUPOM FISCAL)
                        new XElement("autextref", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTEXTREF.ToString())?.parameterValue),//Número da Transação (NSU)
                        new XElement("authcode", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTHCODE.ToString())?.parameterValue),//Número da autorização da transação - caso a transação seja aprovada
                        new XElement("autrespcode", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTRESPCODE.ToString())?.parameterValue),//Número da autorização da transação - caso a transação não seja aprovada
                        new XElement("autdate", DateTime.ParseExact(retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_DATETIME.ToString())?.parameterValue, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("ddMMyy")),//Data da transação (ddmmyy) - pode ser diferente da data do processamento da transação. Exemplo: se uma transação for feita às 23:55, a data da rede pode ser diferente da data de emissão do cupom
                        new XElement("auttime", DateTime.ParseExact(retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_DATETIME.ToString())?.parameterValue, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("HHmmss")),//Hora da Transação - (mesmo contexto do parâmetro "autdate")
                        new XElement("rcptcholder", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_RCPTCHOLDER.ToString())?.parameterValue),//via do cliente
                        new XElement("rcptmerch", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_RCPTMERCH.ToString())?.parameterValue),//via do estabelecimento
                        new XElement("virtmerch", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_VIRTMERCH.ToString())?.parameterValue),//conta no PP
                        new XElement("cardparcpan", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_CARDPARCPAN.ToString())?.parameterValue),//número cartão
                        new XElement("authsyst", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_AUTHSYST.ToString())?.parameterValue),//rede aut
                        new XElement("cardtype", retorno.Find(x => x.parameterName == Enums.E_PWINFO.PWINFO_CARDNAME.ToString())?.parameterValue)//bandeira
                    );
                }
                catch { }
            }

            return RetornoTransacao;
        }

        /// <summary>
        /// Only records the request; the worker thread acts on it at its next flag check in
        /// LoopPinPad or in the PWRET_NODATA branch of ExecutarTransacao. A request made while
        /// EmTransacao is false is dropped.
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            if (EmTransacao)
            {
                this.cancelarTransacaoAtual = true;
            }
        }

        /// <summary>
        /// Writes each parameter as an element named after parameterName, with a "codigo" attribute
        /// holding the numeric code and the value as text, all under one PayGo root. TefDados
        /// receives this element.
        /// </summary>
        private XElement SerializarLista(List<CustomObjects.PW_Parameter> list)
        {
            XElement retorno = new XElement("PayGo");

            foreach (var item in list)
            {
                retorno.Add(new XElement(item.parameterName, new XAttribute("codigo", item.parameterCode), item.parameterValue));
            }

            return retorno;
        }

        /// <summary>
        /// Queries every E_PWINFO value one at a time and keeps only those for which PW_iGetResult
        /// returns 0, named after the enum member. The list therefore holds only the fields the
        /// library has for the last transaction.
        /// </summary>
        public override List<CustomObjects.PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            List<CustomObjects.PW_Parameter> retorno = new List<CustomObjects.PW_Parameter>();
            mensagem = String.Empty;

            foreach (Enums.E_PWINFO paramenterName in Enum.GetValues(typeof(Enums.E_PWINFO)).Cast<Enums.E_PWINFO>())
            {
                StringBuilder parameterValue = new StringBuilder(10000);
                short ret = InteropPayGo.PW_iGetResult((short)paramenterName, parameterValue, 10001u);

                if (ret == 0)
                {
                    retorno.Add(new CustomObjects.PW_Parameter(paramenterName.ToString(), (ushort)paramenterName, parameterValue.ToString()));
                }

                // When PWINFO_RESULTMSG is available, its text becomes the message returned
                // through the out parameter; otherwise the message stays empty.
                if (ret == 0 && paramenterName == Enums.E_PWINFO.PWINFO_RESULTMSG)
                {
                    mensagem = parameterValue.ToString();
                }
            }

            return retorno;
        }

        /// <summary>
        /// An empty message shows TextoPadraoPinPad. LoopPinPad then blocks the caller until the
        /// pin pad returns a result other than NODATA or DISPLAY, or until a pending cancel aborts
        /// it.
        /// </summary>
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            if (mensagem != "")
                InteropPayGo.PW_iPPDisplay(mensagem);
            else
                InteropPayGo.PW_iPPDisplay(TextoPadraoPinPad);

            LoopPinPad();
        }

        /// <summary>
        /// Behaves exactly like VerificaTransacaoPendente: a reprint with the mandatory parameters,
        /// no status save and no invoice id.
        /// </summary>
        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            RetornoTransacao = new DadosRetornoTransacao();

            var dados = CustomObjects.getParametrosObrigatorios();

            IniciarTransacao(Enums.E_PWOPER.PWOPER_REPRINT, dados, false);
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            // Administrative transactions are not offered by this implementation; any call throws.
            throw new Exception("Menu Inválido");
        }

        /// <summary>
        /// This implementation collects card number, password and document through the transaction
        /// prompts in GetParametro, so the direct request methods throw NotSupportedException.
        /// </summary>
        public override string SolicitarNroCartao(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        public override string SolicitarSenha(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        public override string SolicitarDocumento(DadosTef dados)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports that direct pin-pad typing is unavailable, matching the Solicitar methods that
        /// throw.
        /// </summary>
        public override bool PermiteDigitacaoPinPad()
        {
            return false;
        }
    }
}
