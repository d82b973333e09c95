/*
 * Runs one card sale or cancellation through the ScopeApi terminal library on a background worker,
 * showing progress in this small fixed window. When the form is shown, the worker calls one of the
 * two Transacao overloads, chosen by Dados.Interativa. Each overload runs Inicializa to open the
 * server, configure it, open the PIN pad and start a TEF session, then ExecutaFuncaoInterativa
 * starts the purchase and answers each prompt the library raises in
 * FinalizaTransacaoTEFInterativa. A success reads the NSU and card data and writes the receipt
 * file; a failure raises Dados.Cancelar and tears everything down through Finaliza. All state
 * between steps, the prompt dialog and the form's closing logic lives in the static Dados fields,
 * and the form closes itself when the worker completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using prjLibMELRADEX.Models;
using static prjLibMELRADEX.Models.ScopeApi;
using prjLibMELRADEX.Models.StructsScope;

namespace prjLibMELRADEX
{
    public partial class frmScope : Form
    {
        /// <summary>
        /// Terminal configuration that InicializaVariaveis fills on every attempt;
        /// AbreConexaoServidor reads empresa, filial and pdv from it and ConfiguraAmbientePDV reads
        /// the option values, so it must be filled before either runs.
        /// </summary>
        private TIPO_CONFIGURACAO_PDV ConfiguracaoPDV;
        /// <summary>
        /// One prompt dialog reused for every question; before each ShowDialog the code sets
        /// Dados.Coleta to name the prompt, and after it returns it reads the answer back from
        /// Dados fields such as RespColeta, NumeroParcelas or Cancelar.
        /// </summary>
        private frmInterativo _frmInterativo;

        /// <summary>
        /// Folder that GuardaCupom creates when missing; the receipt path in GuardaCupom is built
        /// from its own literal of the same folder, so both must change together.
        /// </summary>
        private string PATH_CUPON = @"C:\LibMELRADEX\Cupons";

        #region <Eventos>

        public frmScope()
        {
            InitializeComponent();
            // Created once here so the same dialog instance serves every prompt of the sale.
            _frmInterativo = new frmInterativo();
        }

        private void frmScope_Load(object sender, EventArgs e)
        {
            // Clears the designer placeholder texts so no stale text shows before Inicializa
            // writes its first message; only lblMsgm is visible until then.
            lblMsgm.Text = "";
            lblMsgm1.Text = "";
            lblPagamentoValor.Text = "";
            lblMsgm.Visible = true;
        }
        private void frmScope_Shown(object sender, EventArgs e)
        {
            // The worker starts only after the window is visible, so the Invoke calls made by the
            // sale always have a window handle to target.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.RunWorkerAsync();
        }



        #endregion

        #region <Funcionalidades>

        /// <summary>
        /// Interactive sale started by the worker when Dados.Interativa is true; the operator
        /// chooses the operation in the dialog and the amount sent is Dados.Valor.
        /// </summary>
        public void Transacao(string _valor)

        {
            // Both flags are reset so FormClosing and the success test below judge only this sale.
            Dados.TransacaoJaEfetuada = false;
            Dados.TransacaoOK = false;

            // ConfirmaUlt is false only between Inicializa opening a session and Finaliza closing
            // it, so this closes a session left open by an earlier call before a new one is
            // opened.
            if (!Dados.ConfirmaUlt)
            {
                Finaliza(false);
            }

            Dados.Interativa = true;

            // Inicializa sets ConectadoServer true only after server, configuration, PIN pad and
            // session all succeeded; on any failure the block below is skipped and the form simply
            // waits for the worker to end.
            Inicializa();
            if (Dados.ConectadoServer == true && Dados.PinpadConnectadoScope == true)
            {

                //Formulário para interagir com PIN-PAD
                _frmInterativo.ShowDialog();
                // If the operator cancelled in the dialog, no transaction is started, TransacaoOK
                // stays false and the else branch below tears the connection down.
                if (!Dados.Cancelar)
                {
                    // The comma is stripped from the amount text before sending, so "12,50" is
                    // sent as "1250".
                    ExecutaFuncaoInterativa(Dados.Operacao, 0, new StringBuilder(Dados.Valor.Replace(",", "")));
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "Cancelando..";
                        lblMsgm1.Text = "";
                    });
                }

                // DadosTransacao must run before GuardaCupom, because the receipt file name uses
                // the Nsu and Cartao values it fills.
                if (Dados.TransacaoOK)
                {
                    DadosTransacao();
                    GuardaCupom();

                    Dados.CountSales++;
                }
                else
                {
                    // Raising Cancelar here lets the close requested on worker completion go
                    // through FormClosing without being blocked.
                    Dados.Cancelar = true;
                    Finaliza(false);
                }
            }
        }

        /// <summary>
        /// Metodo de transação de acordo com os parametros
        /// </summary>
        /// <param name="_valor"></param>
        /// <param name="_tipoCobranca">Se 1 = Debito, Se 2 = parcelado loja, Se 3 = Parcelado adm.</param>
        /// <param name="_numeroParcelas"></param>
        /// <param name="e"></param>
        private void Transacao(string _valor, int _tipoCobranca, int _numeroParcelas, ref object e)

        {
            // Non-interactive path: the operation code comes in as _tipoCobranca and is used
            // directly as the option for IniciaTransacaoTEF, and no operator dialog runs before
            // the sale starts.
            Dados.TransacaoJaEfetuada = false;
            Dados.TransacaoOK = false;
            if (!Dados.ConfirmaUlt)
            {
                // Unlike the interactive overload, a leftover session is closed here only with
                // FechaSessaoTEF, without closing the PIN pad or the server connection.
                FechaSessaoTEF(false);
            }

            Inicializa();
            if (Dados.ConectadoServer == true && Dados.PinpadConnectadoScope == true)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    lblMsgm.Text = "Aguarde...";
                    lblMsgm1.Text = "";
                });

                // Same comma stripping as the interactive path, applied to the caller's amount
                // text.
                ExecutaFuncaoInterativa(_tipoCobranca, 0, new StringBuilder(_valor.Replace(",", "")));


                if (Dados.TransacaoOK)
                {
                    DadosTransacao();
                    GuardaCupom();
                    Dados.CountSales++;
                }
                else
                {
                    // On failure the same cancel-and-teardown sequence as the interactive path
                    // runs.
                    Dados.Cancelar = true;
                    Finaliza(false);
                }
            }
        }

        /// <summary>
        /// Inicializa a conexao com o servidor e o PIN-Pad
        /// </summary>
        private void Inicializa()
        {
            // Reset first so the flag reads true only if this whole sequence succeeds.
            Dados.ConectadoServer = false;
            // Must precede AbreConexaoServidor, which reads empresa, filial and pdv from
            // ConfiguracaoPDV.
            InicializaVariaveis();

            this.Invoke((MethodInvoker)delegate ()
            {
                lblMsgm1.Text = "";
                lblMsgm.Text = "Conectando Servidor.";
                lblPagamentoValor.Text = "";
                lblMsgm1.Visible = true;
                lblPagamentoValor.Visible = true;
            });

            bool conexaoServidor = false;
            // With i fixed at 1 and count starting at 0, the body runs exactly once, so the server
            // open is attempted a single time.
            for (int i = 1, count = 0; count < i; count++)
            {
                conexaoServidor = AbreConexaoServidor(i);

                if (conexaoServidor)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "Servidor Conectado.";
                    });
                    break;
                }

            }

            if (conexaoServidor)
            {
                // The configuration options are sent only after the server connection is open.
                ConfiguraAmbientePDV();

                // When the PIN pad fails, the message stays up for three seconds and Finaliza
                // closes everything; ConectadoServer stays false, so the caller skips the sale.
                if (!AbrePINPad())
                {
                    Dados.PinpadConnectadoScope = false;
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "Não foi possivel conectar ao PinPad.";
                    });

                    System.Threading.Thread.Sleep(3000);


                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "Finalizando.";
                    });

                    Finaliza(true);
                }
                else
                {
                    // Order matters: collection mode is set, ConfirmaUlt is cleared to mark an
                    // open session that a later Finaliza must close, the TEF session is opened,
                    // and only then is the connection reported as ready.
                    ConfiguraColeta();
                    Dados.ConfirmaUlt = false;
                    // Abrindo sessao TEF
                    AbreSessaoTEF();
                    Dados.ConectadoServer = true;
                }
            }
            else
            {
                // A failed server open leaves the flag false, so the caller never reaches the PIN
                // pad dialog or the sale.
                Dados.ConectadoServer = false;
            }
        }

        /// <summary>
        /// Tears down in reverse of Inicializa: TEF session (confirmed or not per _confirma), PIN
        /// pad, then server, and marks that no session is pending and no transaction id is held.
        /// </summary>
        private void Finaliza(bool _confirma)
        {
            FechaSessaoTEF(_confirma);
            FechaPINPad();
            FechaConexaoServidor();

            Dados.ConfirmaUlt = true;
            Dados.IdTransacao = null;
            Dados.ConectadoServer = false;
        }

        /// <summary>
        /// Only empresa, filial and pdv come from Dados; every other option is a fixed value
        /// written on each call, so changes made elsewhere to ConfiguracaoPDV are overwritten here.
        /// </summary>
        private void InicializaVariaveis()
        {
            ConfiguracaoPDV.empresa = Dados.Empresa;
            ConfiguracaoPDV.filial = Dados.Filial;
            ConfiguracaoPDV.pdv = Dados.Pdv;
            ConfiguracaoPDV.exibirCabecalho = true;
            ConfiguracaoPDV.ppAbertoPelaAplicacao = false;
            ConfiguracaoPDV.transacaoRecorrencia = false;
            ConfiguracaoPDV.usaSaldoVoucher = false;
            ConfiguracaoPDV.cancelaOperacaoPP = 1;     // AUTO
            ConfiguracaoPDV.obtemServicos = 0;         // LOJA ADMINISTRADORA
            ConfiguracaoPDV.impressoraCarbonada = 0;     // NAO USA
            ConfiguracaoPDV.senhaCriptografada = 1;    // CRIPTO 3DES
            ConfiguracaoPDV.abrirDigitacaoPP = 0;      // AUTO
            ConfiguracaoPDV.mascaraDados = 1;
            ConfiguracaoPDV.plataformaPromociaolCielo = false;
            ConfiguracaoPDV.codigoBandeira = 22;
            ConfiguracaoPDV.exibeMenuDinamico = false;
            ConfiguracaoPDV.armazenaDadosTransacao = 0;
            ConfiguracaoPDV.coletaTelefonePP = 0;
            ConfiguracaoPDV.codigoRedePBM = 5;
            ConfiguracaoPDV.versaoPBM = 1;
            ConfiguracaoPDV.versaoListaPBM = 2;

            // The nested application and external TEF fields are StringBuilder values, matching
            // the text parameters the library takes.
            ConfiguracaoPDV.dadosAplicacao.tipoTerminal = new StringBuilder("P");
            ConfiguracaoPDV.dadosAplicacao.usuario = new StringBuilder("1");

            ConfiguracaoPDV.tipoTerminal = new StringBuilder("N");
            ConfiguracaoPDV.limpaTela = true;
            ConfiguracaoPDV.enviaAtributoAplic = false;
            ConfiguracaoPDV.deveEnviarListaSKU = false; // NAO USA SKU
                                                        // CODIGO DE AUTORIZACAO ORIGINAL OBRIGATORIO- DADOS DA REDE
            ConfiguracaoPDV.tefExterna.codigoRede = new StringBuilder("102");
            ConfiguracaoPDV.tefExterna.codigoNSU = new StringBuilder("001001");
            ConfiguracaoPDV.tefExterna.codigoNSUHost = new StringBuilder("00100100");
            ConfiguracaoPDV.tefExterna.PAN = new StringBuilder("4111111111111111");
        }

        /// <summary>
        /// ScopeSetAplColeta is called first, then each ScopeConfigura call pairs a setting
        /// selector (the first argument) with the value taken from ConfiguracaoPDV, so
        /// InicializaVariaveis must have run before this.
        /// </summary>
        private void ConfiguraAmbientePDV()
        {
            ScopeApi.ScopeSetAplColeta();
            ScopeApi.ScopeConfigura(1, ConfiguracaoPDV.cancelaOperacaoPP);
            ScopeApi.ScopeConfigura(2, ConfiguracaoPDV.obtemServicos);
            ScopeApi.ScopeConfigura(16, ConfiguracaoPDV.impressoraCarbonada);
            ScopeApi.ScopeConfigura(8, ConfiguracaoPDV.senhaCriptografada);
            ScopeApi.ScopeConfigura(4, ConfiguracaoPDV.abrirDigitacaoPP);
            ScopeApi.ScopeConfigura(64, ConfiguracaoPDV.mascaraDados);
            ScopeApi.ScopeConfigura(32, ConfiguracaoPDV.armazenaDadosTransacao);
            ScopeApi.ScopeConfigura(512, ConfiguracaoPDV.coletaTelefonePP);

            // Altera codigo medicamento
            // Obs: Esse codigo so e valido se for usado o fluxo por COLETA TEF
            ConfiguracaoPDV.codigoMedicamento = new StringBuilder("789618190125901");
        }
        /// <summary>
        /// Configura Aplicacao para realizar-se a Coleta do LibMELRADEX 
        /// </summary>
        private void ConfiguraColeta()
        {
            // Re-selects collection mode after the PIN pad opens and sets setting 1 to 1, the same
            // value cancelaOperacaoPP holds.
            ScopeApi.ScopeSetAplColeta();
            ScopeApi.ScopeConfigura(1, 1);
        }

        /// <summary>
        /// Returns true only when ScopeOpen returns 0; two known codes also show a message, raise
        /// Cancelar and pause three seconds so the operator can read it, while any other non-zero
        /// code fails silently.
        /// </summary>
        private bool AbreConexaoServidor(int nrTentativas)
        {
            // The open mode is passed as the text "2" together with the company, branch and
            // terminal identifiers.
            long iRet = ScopeApi.ScopeOpen(new StringBuilder("2"), ConfiguracaoPDV.empresa, ConfiguracaoPDV.filial, ConfiguracaoPDV.pdv);

            if (iRet != 0)
            {
                // For example, a return of 65032 shows "POS não cadastrado", sets Cancelar and
                // returns false after the pause.
                if (iRet == 65032)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "POS não cadastrado";
                    });

                    // Cancelar lets the form close without FormClosing blocking it once the worker
                    // ends.
                    Dados.Cancelar = true;

                    System.Threading.Thread.Sleep(3000);
                }

                if (iRet == 65280)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        lblMsgm.Text = "Server off-line";
                    });
                    Dados.Cancelar = true;
                    System.Threading.Thread.Sleep(3000);
                }

                return false;

            }

            return true;
        }

        /// <summary>
        /// Closes the server connection opened by AbreConexaoServidor; the result code is not
        /// checked.
        /// </summary>
        private void FechaConexaoServidor()
        {
            //Desconecta servidor
            int iRet = ScopeApi.ScopeClose();
        }

        /// <summary>
        /// Queries the PIN pad state first and fails on any non-zero result; only after that does
        /// it open the pad on Dados.PortaPP, log the outcome and, on success, set
        /// PinpadConnectadoScope and show a greeting on the pad.
        /// </summary>
        private bool AbrePINPad()
        {
            byte enumStatus = 0, configPP = 0, portaSTService = 0;
            int iRet = ScopeApi.ScopeConsultaPP(ref enumStatus, ref configPP, ref portaSTService);
            if (iRet != 0)
            {
                return false;
            }
            // Convert.ToByte requires the port value to fit in 0 to 255, otherwise it throws.
            iRet = ScopeApi.ScopePPOpen(Convert.ToByte(Dados.PortaPP));

            // Each open attempt writes its own log file named with a timestamp to the second; the
            // Log folder must already exist, since StreamWriter throws DirectoryNotFoundException
            // when it is missing.
            string path = @"c:\LibMELRADEX\Log\ConectaPP_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            StreamWriter sw = new StreamWriter(path);
            // The log line records the service port from ScopeConsultaPP, the configured port and
            // the ScopePPOpen result, written before that result is tested.
            sw.WriteLine(string.Format("Porta Service: {0} -- PortaPP: {1} -- Resposta: {2}", portaSTService, Dados.PortaPP, iRet));
            sw.Close();

            if (iRet != 0)
            {
                return false;
            }
            // Set only on success; the Transacao overloads and FormClosing read this flag.
            Dados.PinpadConnectadoScope = true;
            // The \r characters split the text into lines on the PIN pad display.
            ScopeApi.ScopePPDisplayEx(new StringBuilder("042   Aplicacao\r  demonstracao\r  da LibMELRADEX API"));
            return true;
        }

        /// <summary>
        /// Shows the same text used when opening, then closes the pad passing that text to
        /// ScopePPClose.
        /// </summary>
        private void FechaPINPad()
        {
            ScopeApi.ScopePPDisplayEx(new StringBuilder("042   Aplicacao\r  demonstracao\r  da LibMELRADEX API"));

            ScopeApi.ScopePPClose("042   Aplicacao\r  demonstracao\r  da LibMELRADEX API");
        }

        /// <summary>
        /// Opens the TEF session that FechaSessaoTEF closes; Inicializa calls it after
        /// ConfiguraColeta and ignores the returned value.
        /// </summary>
        private bool AbreSessaoTEF()
        {
            long iRet = ScopeApi.ScopeAbreSessaoTEF();

            return true;
        }
        /// <summary>
        /// Fecha sesao TEF com as situações corretas
        /// </summary>
        /// <param name="_confirma"></param>
        private void FechaSessaoTEF(bool _confirma)
        {
            int iRet;
            byte formaCartao = 0;

            // _confirma false passes 0 and true passes 1 to ScopeFechaSessaoTEF; the failed-sale
            // path passes false, while the pin pad failure path in Inicializa passes true.
            if (!_confirma)
            {
                iRet = ScopeApi.ScopeFechaSessaoTEF(0, ref formaCartao);
            }
            else
            {
                iRet = ScopeApi.ScopeFechaSessaoTEF(1, ref formaCartao);
            }
        }
        /// <summary>
        /// Clears Cancelar, starts the operation, runs the prompt loop to its end, and only when
        /// both return codes pass DeveIncrementarTransacoesOK counts the sale and sets TransacaoOK.
        /// </summary>
        private void ExecutaFuncaoInterativa(int _opcao, int _opcaoSubMenu, StringBuilder _valor)
        {

            this.Invoke((MethodInvoker)delegate ()
            {
                lblMsgm.Text = "Iniciando Transação...";
            });

            // Cleared here so only a cancel raised during this sale, by the dialog or by
            // FormClosing, makes the loop answer prompts with CANCELAR.
            Dados.Cancelar = false;


            long iRetIni = 0;
            long iRetFim = 0;

            ///////////////////////INICIO TRANSACAO///////////////////////////
            iRetIni = IniciaTransacaoTEF(_opcao, _opcaoSubMenu, ref _valor);
            // The prompt loop runs even when the start call returned non-zero;
            // DeveIncrementarTransacoesOK then rejects the result because iRetIni is not 0.
            iRetFim = FinalizaTransacaoTEFInterativa();

            if (DeveIncrementarTransacoesOK(_opcao, _opcaoSubMenu, iRetIni, iRetFim))
            {
                // NumeroTransacoes and TransacaoOK change only here and in
                // DeveIncrementarTransacoesOK, so a failed sale leaves both untouched.
                Dados.NumeroTransacoes++;
                Dados.TransacaoOK = true;
            }

        }

        #region <Inicia Transacao>

        /// <summary>
        /// Envia funcoes TEF Scope
        /// </summary>
        /// <sumary>
        /// Se _iOp = 0, Credito
        /// Se _iOp = 1, Debito
        /// Se _iOp = 2, Parcelado Loja
        /// Se _iOp = 3, Parcelado Adm
        /// Se _iOp = 4, Cancelamento
        /// </sumary>
        private long IniciaTransacaoTEF(int _iOp, int _opcaoSubMenu, ref StringBuilder _valor)
        {
            // A zero result means the library accepted the start; the label shown below depends
            // only on that.
            long iRet = 0;
            switch (_iOp)
            {

                case 0://Crédito a vista
                case 2://Parc Loja
                case 3:// parc Adm
                    // Options 0, 2 and 3 all start the same credit purchase; the cash or
                    // installment choice is made later in the prompt loop, at prompts 64521 and
                    // 64522, from Dados.Operacao.
                    iRet = ScopeApi.ScopeCompraCartaoCredito(_valor, new StringBuilder(""));
                    break;
                case 1:// Transacao Debito
                case 5:  // Voucher
                    // Option 5 starts the same debit call as option 1.
                    iRet = ScopeApi.ScopeCompraCartaoDebito(_valor);
                    break;
                case 4://Cancelamento 

                    // The cancellation call receives the amount text and an empty second buffer.
                    iRet = ScopeApi.ScopeCancelamento(_valor, new StringBuilder(""));
                    break;
            }

            if (iRet != 0)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    lblMsgm.Text = "Erro ao iniciar transação...";
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    lblMsgm.Text = "Aguarde...";
                });
            }


            return iRet;
        }

        #endregion

        #region <Finaliza Transacao>

        /// <summary>
        /// Drives the library's prompt loop: it polls ScopeStatus, treats codes from 64512 to 64767
        /// as prompts, reads each one with ScopeGetParam and answers with ScopeResumeParam, either
        /// with text in stColeta or with the CANCELAR action when Dados.Cancelar is set. The last
        /// status or resume code seen is returned.
        /// </summary>
        private int FinalizaTransacaoTEFInterativa()
        {
            StPARAM_COLETA pColeta = new StPARAM_COLETA();
            int _iRetorno = 0;
            int param = 0;
            ushort sTipo;
            // One reusable answer buffer of capacity 320; each branch clears it before appending
            // its answer so no earlier answer leaks into the next.
            StringBuilder stColeta = new StringBuilder(320);

            while (true)
            {
                //Caso receba este retorno o processamento TEF continua em execução interna
                while ((_iRetorno = ScopeApi.ScopeStatus()) == 65024)
                {
                    System.Threading.Thread.Sleep(200);
                }

                // This code is resumed at once with an empty buffer and action 0, before any
                // ScopeGetParam call.
                if (_iRetorno == 64764)
                {
                    param = 0;
                    ScopeApi.ScopeResumeParam(_iRetorno, new StringBuilder(""), 0, (EACAO_APL)param);
                    continue;
                }

                // For code 64645 the buffer is not cleared here; that branch clears it itself
                // before appending the typed card data.
                if (_iRetorno != 64645)
                {
                    stColeta.Remove(0, stColeta.Length);
                }

                // Anything outside the prompt range ends the loop. For example a status of 0 is
                // below 64512, so the loop stops and returns 0, which DeveIncrementarTransacoesOK
                // accepts; 65282 also ends it, after showing that the operator cancelled.
                if (_iRetorno < 64512 || _iRetorno > 64767)
                {
                    if (_iRetorno == 65282)
                    {
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            lblMsgm.Text = string.Format("Transação cancelada pelo operador");
                        });
                    }
                    break;
                }

                // Action 0 cast to EACAO_APL is used for normal answers, and sTipo 4 is passed as
                // the type of every answer in this loop.
                param = 0;
                sTipo = 4;
                // Fills pColeta for the current prompt; its Op1 and Op2 texts drive the message
                // handling further down.
                ScopeApi.ScopeGetParam(_iRetorno, ref pColeta);

                // Card expiry prompt: the dialog asks for it under the key "ValidadeCartao" and
                // its answer in RespColeta is sent back.
                if (_iRetorno == 64513)
                {
                    Dados.Coleta = "ValidadeCartao";

                    if (!Dados.Cancelar)
                    {

                        _frmInterativo.ShowDialog();

                        this.Invoke((MethodInvoker)delegate ()
                        {
                            lblMsgm.Text = string.Format("Aguarde...");
                        });
                        stColeta.Remove(0, stColeta.Length);
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Cash-or-installments prompt, answered without the dialog from Dados.Operacao:
                // above 1 appends "0", otherwise "1". For example, Operacao 3 sends "0" and shows
                // "Parcelado".
                if (_iRetorno == 64521)
                {
                    stColeta.Remove(0, stColeta.Length);
                    if (!Dados.Cancelar)
                    {

                        //Operações do consumidor
                        if (Dados.Operacao > 1)
                        {
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = "Parcelado";
                            });
                            stColeta.Append(0);
                        }
                        else
                        {
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = "A Vista";

                                lblPagamentoValor.Text = string.Format("A Vista = {0}", Dados.Valor);
                            });
                            stColeta.Append(1);
                        }
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Installment type prompt: Operacao 2 sends "2" (store installments) and any other
                // value sends "1" (card administrator installments), so Operacao 3 sends "1".
                if (_iRetorno == 64522)
                {
                    stColeta.Remove(0, stColeta.Length);
                    if (!Dados.Cancelar)
                    {
                        if (Dados.Operacao == 2)
                        {
                            //Operações do consumidor
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = "Parcelado Loja";
                                lblPagamentoValor.Text = "Parcelado Loja";
                            });

                            stColeta.Append(2);//Ira parcelar como Loja
                            
                        }
                        else
                        {
                            //Operações do consumidor
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = "Parcelado Administradora";
                                lblPagamentoValor.Text = "Parcelado Admin";
                            });
                            stColeta.Append(1);//Ira Como parcelado Administradora
                        }
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Installment count: the interactive path asks the dialog, the other path uses the
                // NumeroParcelas set by the caller. The labels show the per-installment value, for
                // example Valor 300 in 3 installments shows 3 x 100 in the current culture's
                // currency format; with 0 installments the double division yields infinity rather
                // than throwing.
                if (_iRetorno == 64526)
                {
                    Dados.Coleta = "numeroParcelas";
                    if (!Dados.Cancelar)
                    {
                        if (Dados.Interativa)
                        {
                            _frmInterativo.ShowDialog();

                            if (!Dados.Cancelar)
                            {
                                stColeta.Remove(0, stColeta.Length);
                                stColeta.Append(Dados.NumeroParcelas);
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    lblMsgm.Text = string.Format("Parcelado em {0} x de {1:C}", Dados.NumeroParcelas, Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas);
                                    lblPagamentoValor.Text += string.Format(" = {0} x {1:C}", Dados.NumeroParcelas, Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas);
                                });
                            }
                            else
                            {
                                // A cancel chosen in the dialog answers this prompt with CANCELAR
                                // and skips the normal resume below.
                                _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                                continue;
                            }
                        }
                        else
                        {
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = string.Format("Parcelado em {0} x de {1:C}", Dados.NumeroParcelas, Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas);
                                lblPagamentoValor.Text += string.Format(" = {0} x {1:C}", Dados.NumeroParcelas, Convert.ToDouble(Dados.Valor) / Dados.NumeroParcelas);

                            });
                            stColeta.Remove(0, stColeta.Length);
                            stColeta.Append(Dados.NumeroParcelas);
                        };

                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Control number prompt for a cancellation: Op1 is shown, then the answer is the
                // dialog's RespColeta in interactive mode, or the IdTransacao captured earlier
                // from a "Controle" message or a receipt.
                if (_iRetorno == 64530)
                {
                    Dados.Coleta = "controleCancelamento";
                    if (!Dados.Cancelar)
                    {
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                        });
                        if (Dados.Interativa)
                        {
                            _frmInterativo.ShowDialog();
                            stColeta.Remove(0, stColeta.Length);
                            stColeta.Append(Dados.RespColeta);
                        }
                        else
                        {
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                lblMsgm.Text = string.Format("Cancelando controle {0}", Dados.IdTransacao);
                            });
                            stColeta.Remove(0, stColeta.Length);
                            stColeta.Append(Dados.IdTransacao);
                        }

                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Last-four-digits prompt, handled with the same pattern as the expiry prompt: set
                // Coleta, show the dialog, send RespColeta, or CANCELAR when Cancelar is set.
                if (_iRetorno == 64536)
                {
                    Dados.Coleta = "ultimos4digitos";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();

                        stColeta.Remove(0, stColeta.Length);
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // "Continua" confirmation prompt, same dialog pattern; the answer is whatever the
                // dialog left in RespColeta.
                if (_iRetorno == 64540)
                {
                    Dados.Coleta = "Continua";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();

                        stColeta.Remove(0, stColeta.Length);
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Original authorization number prompt, same dialog pattern under the key
                // "NumAutOrig".
                if (_iRetorno == 64552)
                {
                    Dados.Coleta = "NumAutOrig";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();
                        stColeta.Remove(0, stColeta.Length);
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Card security code prompt, same dialog pattern under the key "cvs".
                if (_iRetorno == 64553)
                {
                    Dados.Coleta = "cvs";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();

                        stColeta.Remove(0, stColeta.Length);
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                // Service fee prompt: the interactive path asks the dialog, the other path always
                // answers "0".
                if (_iRetorno == 64563)
                {
                    /////-----------------------------TAXA DE SERVIÇO ---------------------------
                    if (!Dados.Cancelar)
                    {
                        if (Dados.Interativa)
                        {
                            Dados.Coleta = "taxaServico";
                            _frmInterativo.ShowDialog();
                            stColeta.Remove(0, stColeta.Length);
                            stColeta.Append(Dados.RespColeta);
                        }
                        else
                        {
                            stColeta.Remove(0, stColeta.Length);
                            stColeta.Append(0);
                        };

                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                //--------Operacao Cancelada------------
                if (_iRetorno == 64637)
                {
                    // Unlike the other prompts, this one ignores Cancelar: the dialog is always
                    // shown and its answer is sent with the normal action.
                    Dados.Coleta = "operacaoCancelada";
                    _frmInterativo.ShowDialog();
                    stColeta.Remove(0, stColeta.Length);        // Limpa Buffer
                    stColeta.Append(Dados.RespColeta);
                    _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    continue;
                }

                if (_iRetorno == 64645)
                {
                    // Typed card number prompt; the dialog's answer replaces the buffer before
                    // resuming.
                    Dados.Coleta = "digiteCartao";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            lblMsgm.Text = string.Format("Aguarde...");
                        });

                        stColeta.Remove(0, stColeta.Length);        // Limpa Buffer
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                if (_iRetorno == 64652)
                {
                    // The Coleta key itself carries the expected DDMMAA date format for the
                    // dialog.
                    Dados.Coleta = "DtTransOrig[DDMMAA]";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();
                        stColeta.Remove(0, stColeta.Length);        // Limpa Buffer
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                if (_iRetorno == 64653)
                {
                    // Document number prompt for a cancellation, same dialog pattern.
                    Dados.Coleta = "numeroDocCancelamento";
                    if (!Dados.Cancelar)
                    {
                        _frmInterativo.ShowDialog();

                        stColeta.Remove(0, stColeta.Length);        // Limpa Buffer
                        stColeta.Append(Dados.RespColeta);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }

                    continue;
                }

                //---------Mensagens do TEF-------            
                if (!pColeta.ParamColeta.Op2.Contains("A vista?") && !pColeta.ParamColeta.Op2.Contains("Numero de") && !pColeta.ParamColeta.Op2.Contains("Ultimo?") && !pColeta.ParamColeta.Op2.Contains("Controle ?") &&
                    !pColeta.ParamColeta.Op2.Contains("Confirma?") && !pColeta.ParamColeta.Op2.Contains("Taxa Servico ?") && !pColeta.ParamColeta.Op2.Contains("Imprimindo...") && !pColeta.ParamColeta.Op2.Contains("Continua") && !pColeta.ParamColeta.Op1.Contains("DEBITO (1/2)?"))
                {
                    // Reached only when Op2 contains none of the listed prompt phrases and Op1 is
                    // not the debit question, so only plain status messages from the library are
                    // displayed here.
                    if (!Dados.Cancelar)
                    {
                        // This flag lets FormClosing close the form at once even though
                        // TransacaoOK is false.
                        if (pColeta.ParamColeta.Op2.ToString().Contains("Transacao Ja Efetuada"))
                        {
                            Dados.TransacaoJaEfetuada = true;
                        }

                        // Known messages get a fixed Portuguese text and, except for the PIN pad
                        // timeout, a three-second pause so the operator can read them; unknown
                        // messages are shown as sent.
                        switch (pColeta.ParamColeta.Op2.ToString())
                        {
                            case "PIN-Pad: Esgotado o Tempo de Resposta":
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                    lblMsgm.Text = "Esgotado o Tempo de Resposta do PinPad.";
                                });
                                break;
                            case "Cartao/Servico invalido":
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                    lblMsgm.Text = "Cartao/Servico invalido";
                                });
                                System.Threading.Thread.Sleep(3000);
                                break;
                            case "Modo Invalido, Retire e Passe o Cartao":
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                    lblMsgm.Text = "Modo Invalido, Retire e Passe o Cartao";
                                });
                                System.Threading.Thread.Sleep(3000);
                                break;
                            case "Cartao com Chip, Insira o Cartao":
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                    lblMsgm.Text = "Cartao com Chip, Insira o Cartao";
                                });
                                System.Threading.Thread.Sleep(3000);
                                break;
                            default:
                                if (pColeta.ParamColeta.Op2.ToString().Contains("Controle"))
                                {
                                    // The transaction id is the message text with "Controle "
                                    // removed, so "Controle 123456" stores "123456".
                                    Dados.IdTransacao = pColeta.ParamColeta.Op2.ToString().Replace("Controle ", "");
                                    this.Invoke((MethodInvoker)delegate ()
                                    {
                                        lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                        lblMsgm.Text = "Codigo " + Dados.IdTransacao;
                                    });
                                    System.Threading.Thread.Sleep(3000);

                                }
                                else
                                {
                                    this.Invoke((MethodInvoker)delegate ()
                                    {
                                        lblMsgm1.Text = pColeta.ParamColeta.Op1.ToString();
                                        lblMsgm.Text = pColeta.ParamColeta.Op2.ToString();
                                    });
                                }
                                break;
                        }

                    }
                    // Captures the id even when Cancelar is set, so a cancelled sale still keeps
                    // the control number for later use.
                    if (pColeta.ParamColeta.Op2.ToString().Contains("Controle"))
                    {
                        Dados.IdTransacao = pColeta.ParamColeta.Op2.ToString().Replace("Controle ", "");
                    }
                }

                // The debit question in Op1 is answered automatically with "1"; the loop then
                // returns to polling without checking this resume result.
                if (pColeta.ParamColeta.Op1.Contains("DEBITO (1/2)?"))
                {
                    if (!Dados.Cancelar)
                    {
                        stColeta.Remove(0, stColeta.Length);        // Limpa Buffer
                        stColeta.Append(1);
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }
                }
                else
                {
                    // These three prompt codes mean receipts are available, so they are read into
                    // Dados before the prompt is resumed.
                    switch (_iRetorno)
                    {
                        case 64514:
                        case 64539:
                        case 64582:
                            GeraCupom();
                            Dados.Coleta = "operacao";
                            break;
                    }

                    if (!Dados.Cancelar)
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, (EACAO_APL)param);
                    }
                    else
                    {
                        _iRetorno = ScopeApi.ScopeResumeParam(_iRetorno, stColeta, (short)sTipo, EACAO_APL.CANCELAR);
                    }


                    //Erros e fluxos diferentes
                    if (_iRetorno != 0 && _iRetorno != 65296)
                    {
                        // Only this general path checks the resume result: any code other than 0
                        // or 65296 ends the loop and becomes the method's return value.
                        break;
                    }



                }

            }

            // The loop keeps an int, so this conversion returns the same value.
            return Convert.ToInt32(_iRetorno);
        }

        #endregion

        /// <summary>
        /// Define se deve incrementar ou nao as variaveis de Transacoes OK
        /// </summary>
        /// <param name="_opcao"></param>
        /// <param name="_opcaoSubMenu"></param>
        /// <param name="_retornoIni"></param>
        /// <param name="_retornoFim"></param>
        /// <returns></returns>
        private bool DeveIncrementarTransacoesOK(int _opcao, int _opcaoSubMenu, long _retornoIni, long _retornoFim)
        {
            // The start must have returned 0 and the loop must end with 0, 261, 262 or 263. For
            // example iRetIni 0 and iRetFim 262 counts the sale, while iRetIni 0 and iRetFim 65282
            // does not; the option parameters do not affect the result.
            if (_retornoIni == 0 && ((_retornoFim == 0 || _retornoFim == 263 || _retornoFim == 262) || _retornoFim == 261))
            {
                Dados.TransacaoOK = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads up to four receipt copies from the library and copies the second, third and fourth
        /// line by line into CpCliente, CpLoja and CpReduzido; while copying the customer copy it
        /// also takes the transaction id from the control line.
        /// </summary>
        private void GeraCupom()
        {
            int iRet, iLen = 0, iStart = 0, iCont = 1;
            int iPos = 0;

            byte boPrintType = 0;

            StringBuilder cuponVia1 = new StringBuilder(1024);
            StringBuilder cuponVia2 = new StringBuilder(2048);
            StringBuilder cuponVia3 = new StringBuilder(2048);
            StringBuilder cuponVia4 = new StringBuilder(2048);

            // Each buffer's capacity is passed as its size, so the copies are read into at most
            // 1024, 2048, 2048 and 2048 characters.
            iRet = ScopeApi.ScopeGetCupomEx((ushort)cuponVia1.Capacity, cuponVia1, (ushort)cuponVia2.Capacity, cuponVia2, (ushort)cuponVia3.Capacity, cuponVia3, (ushort)cuponVia4.Capacity, cuponVia4, ref boPrintType);

            // Cleared first so each call replaces, not extends, the receipts held in Dados.
            Dados.CpCliente.Clear();
            Dados.CpLoja.Clear();
            Dados.CpReduzido.Clear();

            string cupomCliente = cuponVia2.ToString();
            string cupomLoja = cuponVia3.ToString();
            string cupomReduzido = cuponVia4.ToString();

            // Copies whole lines including their '\n'; before the fourth line four " \n" lines are
            // inserted. For example "A\nB\nC\nD\n" becomes "A\nB\nC\n \n \n \n \nD\n". Text after
            // the last '\n' is dropped, and a line longer than 68 characters with its newline
            // stops the copy there.
            while (iStart < cupomCliente.Length)
            {
                if (iCont == 4)
                {
                    Dados.CpCliente.Append(" \n");
                    Dados.CpCliente.Append(" \n");
                    Dados.CpCliente.Append(" \n");
                    Dados.CpCliente.Append(" \n");
                }

                iStart = cupomCliente.IndexOf('\n', iPos);
                if (iStart == -1) { break; }
                iLen = iStart - iPos + 1;
                if (iLen > 68) { break; }

                string cupomAux = cupomCliente.Substring(iPos, iLen);
                Dados.CpCliente.Append(cupomAux);

                // The control line is recognised by "CONTROLE " plus a fixed trailer text;
                // removing both and every space leaves only the id, which then overwrites
                // Dados.IdTransacao.
                if (cupomAux.Contains("CONTROLE ") && cupomAux.Contains(" OKI BRASIL SCOPE\n"))
                {
                    cupomAux = cupomAux.Replace("CONTROLE ", "");
                    cupomAux = cupomAux.Replace(" OKI BRASIL SCOPE\n", "");
                    cupomAux = cupomAux.Replace(" ", "");
                    Dados.IdTransacao = cupomAux.Replace("CONTROLE ", "").Replace(" OKI BRASIL SCOPE\n", "").Replace(" ", "");
                }

                // Moves the start past the newline just consumed, so the next IndexOf searches
                // from the following line.
                iPos = iStart += 1;
                iCont++;
            }

            // Counters are reset so the store copy gets the same line handling, starting at its
            // first line.
            iLen = 0;
            iStart = 0;
            iPos = 0;
            iCont = 1;

            while (iStart < cupomLoja.Length)
            {
                if (iCont == 4)
                {
                    Dados.CpLoja.Append(" \n");
                    Dados.CpLoja.Append(" \n");
                    Dados.CpLoja.Append(" \n");
                    Dados.CpLoja.Append(" \n");
                }

                iStart = cupomLoja.IndexOf('\n', iPos);
                if (iStart == -1) { break; }

                iLen = iStart - iPos + 1;
                if (iLen > 68) { break; }

                Dados.CpLoja.Append(cupomLoja.Substring(iPos, iLen));

                iPos = iStart += 1;
                iCont++;

            }


            // Same reset and line handling for the reduced copy, which is copied without looking
            // for a control number.
            iLen = 0;
            iStart = 0;
            iPos = 0;
            iCont = 1;

            while (iStart < cupomReduzido.Length)
            {
                if (iCont == 4)
                {
                    Dados.CpReduzido.Append(" \n");
                    Dados.CpReduzido.Append(" \n");
                    Dados.CpReduzido.Append(" \n");
                    Dados.CpReduzido.Append(" \n");
                }

                iStart = cupomReduzido.IndexOf('\n', iPos);
                if (iStart == -1) { break; }

                iLen = iStart - iPos + 1;
                if (iLen > 68) { break; }

                Dados.CpReduzido.Append(cupomReduzido.Substring(iPos, iLen));

                iPos = iStart += 1;
                iCont++;
            }
        }

        /// <summary>
        /// Writes the three receipt copies, separated by blank lines, to a text file named after
        /// the transaction id, NSU and card values; a null part formats as empty text, so a missing
        /// id gives a name like "_123_4567.txt".
        /// </summary>
        private void GuardaCupom()
        {
            if (!Directory.Exists(PATH_CUPON))
            {
                Directory.CreateDirectory(PATH_CUPON);
            }
            string path = string.Format(@"C:\LibMELRADEX\Cupons\{0}_{1}_{2}.txt", Dados.IdTransacao, Dados.Nsu, Dados.Cartao);
            // The file is only created when missing, so a second sale with the same name appends
            // its receipts to the existing file.
            if (!File.Exists(path))
            {
                File.Create(path).Close();
            }

            File.AppendAllText(path, Dados.CpCliente.ToString());
            File.AppendAllText(path, "\r\n\r\n");
            File.AppendAllText(path, Dados.CpLoja.ToString());
            File.AppendAllText(path, "\r\n\r\n");
            File.AppendAllText(path, Dados.CpReduzido.ToString());
        }

        /// <summary>
        /// Looks up the finished transaction by IdTransacao and, only when the query returns 0,
        /// copies its NSU and card values into Dados; otherwise Nsu and Cartao keep whatever they
        /// held before.
        /// </summary>
        public void DadosTransacao()
        {
            int iRet;
            Cl_dadosTr _cl = new Cl_dadosTr();

            iRet = _cl.ScopeConsultaTransacao(new StringBuilder(Dados.IdTransacao));
            if (iRet == 0)
            {
                Dados.Nsu = _cl.stDados.NSU;
                Dados.Cartao = _cl.stDados.Cartao;
            }
        }


        #endregion

        /// <summary>
        /// Runs on the worker thread, which is why every label change in the sale code goes through
        /// Invoke; Dados.Interativa picks the overload, and the non-interactive one gets all its
        /// values from Dados.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            if (Dados.Interativa == false)
            {
                Transacao(Dados.Valor, Dados.Operacao, Dados.NumeroParcelas, ref sender);
            }
            else
            {
                Transacao(Dados.Valor);
            }
        }

        /// <summary>
        /// Blocks only the first close while a sale is still running, with the PIN pad open or the
        /// worker busy. It
        /// raises Cancelar, so the collection loop answers the next prompt with CANCELAR and the
        /// worker ends. The close requested on completion then goes through because Cancelar is
        /// true. A finished, already-done or cancelled sale closes at once.
        /// </summary>
        private void frmScope_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Dados.Cancelar)
            {
                if (!Dados.TransacaoOK && !Dados.TransacaoJaEfetuada)
                {
                    if (Dados.PinpadConnectadoScope || backgroundWorker1.IsBusy)
                    {
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            lblMsgm.Text = string.Format("Cancelando...");
                        });
                        Dados.Cancelar = true;
                        e.Cancel = true;
                    }
                }
            }




        }

        /// <summary>
        /// Closing here goes through FormClosing; by then TransacaoOK, TransacaoJaEfetuada or
        /// Cancelar is usually set, so the close goes through at once.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate ()
            {
                Close();
            });
        }
    }
}
