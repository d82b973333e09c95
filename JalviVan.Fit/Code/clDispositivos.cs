/*
 * Keeps the point-of-sale peripherals as shared static state: printers, a barcode reader, a scale,
 * a customer display and a DVR log queue. Registro_InicializaEquipamentos rebuilds the reader,
 * scale and display from Configuracoes, then starts named threads kept in Configuracoes.thsistema.
 * Each of those polling loops runs while a thread with its name stays listed. EscreverDisplay
 * gathers display writes per line and flushes them after one quiet second, and EnviarDisplayAgora
 * then writes the physical display and feeds a de-duplicated DVR queue. Printers are chosen by
 * TpMovPadrao code, falling back to the first whose code isn't 80.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorleRix.Util;
using JalviVan.Dispositivos;
using JalviVan.Dispositivos.LerCod;
using JalviVan.Dispositivos.Impressor;
using JalviVan.Dispositivos.LerPeso;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Classe.DvrIntelbras;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Apart from the nested types, every member is static, so the whole process shares one set of
    /// devices and one display batch.
    /// </summary>
    public class clDispositivos : TorleRix.Util.clPropriedades
    {
        /// <summary>
        /// Printer list exposed through Impressoras. Polling threads address printers by index:
        /// index 0 is always polled, and index 1 is polled only when PermiteContingencia is set.
        /// </summary>
        private static List<Impressora> impressoras = new List<Impressora>();
        /// <summary>
        /// Reader, scale and display are replaced with fresh instances on each
        /// Registro_InicializaEquipamentos call. The polling loops read these fields on every pass,
        /// so they pick up the new instances without being restarted.
        /// </summary>
        public static clLerCod Leitor = new clLerCod();
        public static clLerPeso Balanca = new clLerPeso();
        public static clDisplay Display = new clDisplay();
        /// <summary>
        /// Receives DVR texts through Enfileirar. Its context is set during initialization, and a
        /// failure there is ignored.
        /// </summary>
        public static clPosLog PosLog = new clPosLog();
        /// <summary>
        /// Janela padrão para agrupar sequência de atualizações do display em um único envio.
        /// Garante regra: mínimo 1 segundo entre envios de atualizações de display.
        /// </summary>
        private const int JanelaAgrupamentoEnvioMs = 1000;

        /// <summary>
        /// Trava do histórico de textos enviados ao DVR Intelbras.
        /// </summary>
        private static readonly object _lockDvr = new object();

        /// <summary>
        /// Histórico dos últimos textos válidos enviados ao DVR.
        /// Este histórico descarta retries consecutivos iguais antes de enfileirar o texto.
        /// </summary>
        private static readonly List<string> _ultimosTextosEnviadosDvr = new List<string>();

        /// <summary>
        /// Guards _enviosPendentesDisplay, _envioAgendadoParaUtc and the creation or rescheduling
        /// of the timer. It is held only briefly, so callers of EscreverDisplay never wait on
        /// device I/O.
        /// </summary>
        private static readonly object _lockAgrupamentoDisplay = new object();
        /// <summary>
        /// Held for a whole batch send, so two timer callbacks cannot interleave their lines on the
        /// device.
        /// </summary>
        private static readonly object _lockEnvioDisplay = new object();
        /// <summary>
        /// Pending writes keyed by display line; a newer write to the same line replaces the older
        /// one before it is sent.
        /// </summary>
        private static readonly Dictionary<int, EnvioDisplayPendente> _enviosPendentesDisplay = new Dictionary<int, EnvioDisplayPendente>();
        /// <summary>
        /// One-shot timer, created on the first write and pushed back on every later write, so it
        /// fires one second after the last write.
        /// </summary>
        private static System.Threading.Timer _timerAgrupamentoDisplay;
        /// <summary>
        /// UTC time the current batch is due. The timer callback compares against it to skip
        /// firings that happened before the latest reschedule.
        /// </summary>
        private static DateTime _envioAgendadoParaUtc = DateTime.MinValue;

        #region "Funções Dispositivos"

        /// <summary>
        /// One configured printer: its movement code, print settings, next polling time and the
        /// clImpressor device it wraps.
        /// </summary>
        public class Impressora
        {
            private JalviVan.Dispositivos.Impressor.clImpressor impressor = new clImpressor();
            /// <summary>
            /// Movement code matched exactly by the printer lookups further down.
            /// </summary>
            public int TpMovPadrao
            {
                get
                {
                    return Converte.CInt(tpmovpadrao);
                }
                set
                {
                    tpmovpadrao = Converte.CInt(value);
                }
            }
            public string ModeloImpressao
            {
                get
                {
                    return Converte.CString(modeloimpressao);
                }
            }
            public string TipoImpressao
            {
                get
                {
                    return Converte.CString(tipoimpressao);
                }
            }
            public int ColunasEquipamento
            {
                get
                {
                    return Converte.CInt(colunasequipamento);
                }
            }
            /// <summary>
            /// Read and set by the polling loop, which refreshes status only after this time has
            /// passed and then moves it 15 seconds ahead. It starts at construction time, so the
            /// first check is due at once.
            /// </summary>
            public DateTime ProximaVerificacao
            {
                get
                {
                    return proximaverificacao;
                }
                set
                {
                    proximaverificacao = value;
                }
            }
            /// <summary>
            /// Settable so that, when both printers share one port, the second printer can be given
            /// the first printer's device object.
            /// </summary>
            public clImpressor Impressor
            {
                get
                {
                    return impressor;
                }
                set
                {
                    impressor = value;
                }
            }

            /// <summary>
            /// Defaults that the constructor overwrites, except proximaverificacao.
            /// </summary>
            DateTime proximaverificacao = DateTime.Now;
            int tpmovpadrao = 40;
            string modeloimpressao = "Mini";
            string tipoimpressao = "Automático";
            int colunasequipamento = 45;

            /// <summary>
            /// Stores the print settings and configures the wrapped device. Serial parameters are
            /// converted through the device's own Ret helpers, and columns come from xColunas.
            /// Headers and footers are copied from Configuracoes at this point, so later
            /// configuration changes do not reach an existing printer.
            /// </summary>
            public Impressora(int xTpMov, string xModeloImpressora, string xModeloImpressao, string xTpImpressao, string xPorta, int xBaud, int xColunas, string xStopBits, int xDataBits, string xTpParity)
            {
                tpmovpadrao = xTpMov;
                modeloimpressao = xModeloImpressao;
                // A value of Manual is stored in TipoImpressao as Apenas Reimpressões; any other
                // value is stored as given.
                if (xTpImpressao == "Manual")
                    xTpImpressao = "Apenas Reimpressões";
                tipoimpressao = xTpImpressao;
                if (xTpImpressao == "Automático")
                    xTpImpressao = "Impressão";
                if (xTpImpressao == "Apenas Reimpressões" || xTpImpressao == "Perguntar ao Operador")
                    xTpImpressao = "Nenhum";
                colunasequipamento = xColunas;
                impressor.Impressor = xModeloImpressora;
                impressor.Colunas = ColunasEquipamento;
                impressor.Porta = xPorta;
                impressor.Baud = impressor.RetBaud(xBaud);
                impressor.Parity = impressor.RetornaParity(xTpParity);
                impressor.DataBits = impressor.RetDataBits(xDataBits);
                impressor.StopBit = impressor.RetortaStopBits(xStopBits);
                impressor.Cabecalho01 = Fit.Code.Configuracoes.Cabecalho1;
                impressor.Cabecalho02 = Fit.Code.Configuracoes.Cabecalho2;
                impressor.Rodape01 = Fit.Code.Configuracoes.Rodape1;
                impressor.Rodape02 = Fit.Code.Configuracoes.Rodape2;
            }
            /// <summary>
            /// Checks the printer while a loading screen is shown; finally always hides it. Status
            /// is refreshed as ECF when xFiscal exists, otherwise as non-fiscal. A required Z
            /// reduction or X reading is printed, and status is refreshed again before deciding.
            /// Returns false for Desconhecido or Bloqueado. Any other non-Livre status returns
            /// false only when xTratarImpressoraLivre is true; everything else returns true. Any
            /// exception returns false.
            /// </summary>
            public bool Registro_ValidarImpressora(bool xTratarImpressoraLivre)
            {
                Fit.Code.Configuracoes.MostrarCarregando("Verificando Equipamento", "Aguarde enquanto realizamos a validação do Equipamento de Impressão", null, false);
                try
                {
                    // ECF details are logged only when a fiscal object exists, after each status
                    // refresh.
                    if (Impressor.xFiscal != null)
                        Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Validar Equipamento ECF");
                    Impressor.AtualizarStatus(Impressor.xFiscal != null ? clImpressor.TpImpressor.ECF : clImpressor.TpImpressor.NAOFISCAL);
                    if (Impressor.xFiscal != null)
                    {
                        Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - DataImpressora ReducaoZ" + Impressor.xFiscal.DataImpressora.ToString());
                        Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - DataUltimaReducaoZ ReducaoZ" + Impressor.xFiscal.DataUltimaReducaoZ.ToString());
                        Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - RetNumero" + Impressor.xFiscal.RetNumero.ToString());
                        Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - RetTexto" + Impressor.xFiscal.RetTexto);
                    }
                    // After the Z reduction prints, status is refreshed so the checks below see
                    // the post-report state.
                    if (Impressor.StatusImpressor == clImpressor.TpImpStatus.Requer_Z)
                    {
                        Fit.Code.Configuracoes.Registro_ImprimirReducaoZ();
                        if (Impressor.xFiscal != null)
                        {
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Registro_ImprimirReducaoZ - DataImpressora ReducaoZ" + Impressor.xFiscal.DataImpressora.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Registro_ImprimirReducaoZ - DataUltimaReducaoZ ReducaoZ" + Impressor.xFiscal.DataUltimaReducaoZ.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Registro_ImprimirReducaoZ - RetNumero" + Impressor.xFiscal.RetNumero.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Registro_ImprimirReducaoZ - RetTexto" + Impressor.xFiscal.RetTexto);
                        }
                            Impressor.AtualizarStatus(Impressor.xFiscal != null ? clImpressor.TpImpressor.ECF : clImpressor.TpImpressor.NAOFISCAL);
                        if (Impressor.xFiscal != null)
                        {
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - DataImpressora ReducaoZ" + Impressor.xFiscal.DataImpressora.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - DataUltimaReducaoZ ReducaoZ" + Impressor.xFiscal.DataUltimaReducaoZ.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - RetNumero" + Impressor.xFiscal.RetNumero.ToString());
                            Log.SalvarLog("ECF", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AtualizarStatus - RetTexto" + Impressor.xFiscal.RetTexto);
                        }
                    }
                    // This branch refreshes as ECF whether or not xFiscal exists.
                    if (Impressor.StatusImpressor == clImpressor.TpImpStatus.Requer_X)
                    {
                        Fit.Code.Configuracoes.Registro_ImprimirLeituraX(false);
                        Impressor.AtualizarStatus(clImpressor.TpImpressor.ECF);
                    }
                    if (Impressor.StatusImpressor == clImpressor.TpImpStatus.Desconhecido || Impressor.StatusImpressor == clImpressor.TpImpStatus.Bloqueado)
                    {
                        return false;
                    }
                    else if (Impressor.StatusImpressor != clImpressor.TpImpStatus.Livre)
                    {
                        // With xTratarImpressoraLivre false, any status other than Desconhecido,
                        // Bloqueado or Livre is accepted.
                        if (xTratarImpressoraLivre)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    return false;
                }
                finally
                {
                    JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
                }
            }
        }

        /// <summary>
        /// Each lookup returns the first printer with the given TpMovPadrao (40 here; 70, 20 and 80
        /// below), or null when none matches.
        /// </summary>
        public static clDispositivos.Impressora ImpressoraOrcamento
        {
            get
            {
                return Impressoras.Find(x => x.TpMovPadrao == 40);
            }
        }
        public static clDispositivos.Impressora ImpressoraSAT
        {
            get
            {
                return Impressoras.Find(x => x.TpMovPadrao == 70);
            }
        }
        public static clDispositivos.Impressora ImpressoraNFCe
        {
            get
            {
                return Impressoras.Find(x => x.TpMovPadrao == 20);
            }
        }
        public static clDispositivos.Impressora ImpressoraECF
        {
            get
            {
                return Impressoras.Find(x => x.TpMovPadrao == 80);
            }
        }
        /// <summary>
        /// Returns the first printer whose code isn't 80. It returns null if the list is empty or
        /// every printer has code 80.
        /// </summary>
        public static clDispositivos.Impressora ImpressoraTermica
        {
            get
            {
                try
                {
                    return Impressoras.Find(x => x.TpMovPadrao != 80);
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Tries an exact code match first. With no match, or if the search throws, it falls back
        /// to ImpressoraTermica, which may itself be null.
        /// </summary>
        public static clDispositivos.Impressora RetornaImpressoraTpMov(int xTpMov)
        {
            try
            {
                Impressora retorno = Impressoras.Find(x => x.TpMovPadrao == xTpMov);
                if (retorno == null)
                    retorno = ImpressoraTermica;
                return retorno;
            }
            catch
            {
                return ImpressoraTermica;
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so a caller's additions and removals change
        /// what every lookup sees.
        /// </summary>
        public static List<Impressora> Impressoras
        {
            get
            {
                return impressoras;
            }
        }
        /// <summary>
        /// Sets EmTransacao on the first printer and, if there is one, the second. The polling loop
        /// skips status refreshes while the flag is true, keeping it off the device until the flag
        /// is cleared.
        /// </summary>
        public static void Registro_AlterarTransacaoImpressoras(bool xValor)
        {
            impressoras[0].Impressor.EmTransacao = xValor;
            if (Impressoras.Count > 1)
                impressoras[1].Impressor.EmTransacao = xValor;
        }
        /// <summary>
        /// Rebuilds the display, reader and scale from Configuracoes. Each is configured only when
        /// enabled: display type not NENHUM, LeitorSerial true, scale type not NENHUMA. A disabled
        /// device keeps a default, unconfigured instance. Afterwards it sets the DVR log context
        /// and starts or restarts the polling threads.
        /// </summary>
        public static void Registro_InicializaEquipamentos()
        {
            Display = new clDisplay();
            if (Fit.Code.Configuracoes.TipoDisplay.ToUpper() != "NENHUM")
            {
                Display.ModeloDisplay = Display.RetModeloDisplay(Fit.Code.Configuracoes.TipoDisplay);
                Display.Porta = Fit.Code.Configuracoes.PortaDisplay;
                Display.Baud = Display.RetBaud(Fit.Code.Configuracoes.BaudDisplay);
                Display.Parity = Display.RetornaParity(Fit.Code.Configuracoes.TipoParidadeDisplay);
                Display.DataBits = Display.RetDataBits(Fit.Code.Configuracoes.DataBitsDisplay);
                Display.StopBit = Display.RetortaStopBits(Fit.Code.Configuracoes.StopBitDisplay);
            }

            Leitor = new clLerCod();
            if (Fit.Code.Configuracoes.LeitorSerial)
            {
                Leitor.ModeloLeitor = clLerCod.TpModeloLeitor.Serial;
                Leitor.Porta = Fit.Code.Configuracoes.PortaLeitorSerial;
                Leitor.Baud = Leitor.RetBaud(Fit.Code.Configuracoes.BaudLeitorSerial);
                Leitor.Parity = Leitor.RetornaParity(Fit.Code.Configuracoes.TipoParidadeLeitorSerial);
                Leitor.DataBits = Leitor.RetDataBits(Fit.Code.Configuracoes.DataBitsLeitorSerial);
                Leitor.StopBit = Leitor.RetortaStopBits(Fit.Code.Configuracoes.StopBitLeitorSerial);
                // Readings from the serial reader go to xLeitor_onEfetuouLeitura, which types them
                // into the active window.
                Leitor.onEfetuouLeitura += new clLerCod.EfetuouLeitura(xLeitor_onEfetuouLeitura);
            }

            Balanca = new clLerPeso();
            if (Fit.Code.Configuracoes.TipoBalanca.ToUpper() != "NENHUMA")
            {
                Balanca.ModeloBalanca = Balanca.RetModeloBalanca(Fit.Code.Configuracoes.TipoBalanca);
                Balanca.Porta = Fit.Code.Configuracoes.PortaBalanca;
                Balanca.Baud = Balanca.RetBaud(Fit.Code.Configuracoes.BaudBalanca);
                Balanca.Parity = Balanca.RetornaParity(Fit.Code.Configuracoes.TipoParidadeBalanca);
                Balanca.DataBits = Balanca.RetDataBits(Fit.Code.Configuracoes.DataBitsBalanca);
                Balanca.StopBit = Balanca.RetortaStopBits(Fit.Code.Configuracoes.StopBitBalanca);
            }

            // Context failures are swallowed so device startup continues.
            try { PosLog.ConfigurarContexto(Fit.Code.Configuracoes.StringConexao, Fit.Code.Configuracoes.Id_Caixa, Fit.Code.Configuracoes.Id_Master, Fit.Code.Configuracoes.Id_Loja); } catch { }
            Registro_GerenciarThreadsDispositivos();
        }

        /// <summary>
        /// Threads are tracked by name in Configuracoes.thsistema, and each loop exits on its own
        /// once no thread with its name is listed. Printer threads are aborted and recreated on
        /// every call. Scale, display, reader and services threads are started only if not already
        /// listed, so repeated calls keep one of each.
        /// </summary>
        private static void Registro_GerenciarThreadsDispositivos()
        {
            Log.SalvarLogDia("-GerenciarEquip", "Inicio");
            var thread1 = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarStatusEquip01");
            if (thread1 != null)
            {
                try
                {
                    Log.SalvarLogDia("-GerenciarEquip", "Abortou Equip01");
                    thread1.Abort();
                    thread1 = null;
                }
                catch { }
            }
            System.Threading.Thread Atualizar_Equipamento_1 = new System.Threading.Thread(Registro_AtualizarStatusEquip01);
            Atualizar_Equipamento_1.Name = "Registro_AtualizarStatusEquip01";
            Fit.Code.Configuracoes.thsistema.Add(Atualizar_Equipamento_1);
            Atualizar_Equipamento_1.Start();
            Log.SalvarLogDia("-GerenciarEquip", "IniciouEqui01");
            var thread2 = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarStatusEquip02");
            if (thread2 != null)
            {
                try
                {
                    Log.SalvarLogDia("-GerenciarEquip", "Abortou Equip02");
                    thread2.Abort();
                    thread2 = null;
                }
                catch { }
            }
            // The second printer is polled only with contingency enabled. On a distinct port it
            // gets its own thread. On the same port, compared case-insensitively, it takes the
            // first printer's device object, so thread 01 refreshes both and two threads never
            // poll one port.
            if (Fit.Code.Configuracoes.PermiteContingencia)
            {
                if (!Impressoras[0].Impressor.Porta.ToUpper().Equals(Impressoras[1].Impressor.Porta.ToUpper()))
                {
                    System.Threading.Thread Atualizar_Equipamento_2 = new System.Threading.Thread(Registro_AtualizarStatusEquip02);
                    Atualizar_Equipamento_2.Name = "Registro_AtualizarStatusEquip02";
                    Fit.Code.Configuracoes.thsistema.Add(Atualizar_Equipamento_2);
                    Atualizar_Equipamento_2.Start();
                }
                else 
                {
                    Impressoras[1].Impressor = Impressoras[0].Impressor;
                }
            }

            var thread3 = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarStatusBalanca");
            if (thread3 == null)
            {
                Log.SalvarLogDia("-GerenciarEquip", "Iniciou Balanca");
                System.Threading.Thread Atualizar_Balanca = new System.Threading.Thread(Registro_AtualizarStatusBalanca);
                Atualizar_Balanca.Name = "Registro_AtualizarStatusBalanca";
                Fit.Code.Configuracoes.thsistema.Add(Atualizar_Balanca);
                Atualizar_Balanca.Start();
            }

            var thread4 = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarStatusDisplay");
            if (thread4 == null)
            {
                Log.SalvarLogDia("-GerenciarEquip", "Iniciou Display");
                System.Threading.Thread Atualizar_Display = new System.Threading.Thread(Registro_AtualizarStatusDisplay);
                Atualizar_Display.Name = "Registro_AtualizarStatusDisplay";
                Fit.Code.Configuracoes.thsistema.Add(Atualizar_Display);
                Atualizar_Display.Start();
            }

            var thread5 = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarStatusLeitor");
            if (thread5 == null)
            {
                Log.SalvarLogDia("-GerenciarEquip", "Iniciou Leitor");
                System.Threading.Thread Atualizar_Leitor = new System.Threading.Thread(Registro_AtualizarStatusLeitor);
                Atualizar_Leitor.Name = "Registro_AtualizarStatusLeitor";
                Fit.Code.Configuracoes.thsistema.Add(Atualizar_Leitor);
                Atualizar_Leitor.Start();
            }

            var thread = Fit.Code.Configuracoes.thsistema.Find(x => x?.Name == "Registro_AtualizarServicos");
            if (thread == null)
            {
                Log.SalvarLogDia("-GerenciarEquip", "Iniciou Servicos");
                System.Threading.Thread Atualizar_Servicos = new System.Threading.Thread(Registro_AtualizarServicos);
                Atualizar_Servicos.Name = "Registro_AtualizarServicos";
                Fit.Code.Configuracoes.thsistema.Add(Atualizar_Servicos);
                Atualizar_Servicos.Start();
            }
        }

        private static void Registro_AtualizarStatusEquip01()
        {
            Registro_AtualizarStatusEquip(0);
        }
        private static void Registro_AtualizarStatusEquip02()
        {
            Registro_AtualizarStatusEquip(1);
        }
        /// <summary>
        /// Checks printer xIndexImp every 500 ms. When ProximaVerificacao has passed and no
        /// transaction is running, it refreshes status: as ECF for code 80, non-fiscal otherwise.
        /// It runs while a thread named Registro_AtualizarStatusEquip0 followed by index plus one
        /// stays in thsistema; for index 1 that name ends in 02.
        /// </summary>
        private static void Registro_AtualizarStatusEquip(int xIndexImp)
        {
            Boolean ExecutarApenasUmaVez = false;
            try
            {
                // A port that parses as a URI with a Basic host type makes the loop return after
                // the first refresh. A port that fails to parse throws here and leaves the flag
                // false, so polling continues.
                ExecutarApenasUmaVez = new Uri(impressoras[xIndexImp].Impressor.Porta).HostNameType == UriHostNameType.Basic;
            }
            catch { }
            Boolean PrimeiraVez = true;
            while (Fit.Code.Configuracoes.thsistema.FindAll(x => x?.Name == "Registro_AtualizarStatusEquip0" + (xIndexImp + 1).ToString()).Count > 0)
            {
                Impressora Imp = impressoras[xIndexImp];
                if (Imp.ProximaVerificacao < DateTime.Now)
                {
                    try
                    {
                        if (!Imp.Impressor.EmTransacao)
                        {
                            Imp.Impressor.AtualizarStatus(Imp.TpMovPadrao == 80 ? clImpressor.TpImpressor.ECF : clImpressor.TpImpressor.NAOFISCAL);
                            if (PrimeiraVez)
                            {
                                //Em algumas máquinas a tela demora a apresentar, dando a impressão que a impressora não está disponível e causando erros.
                                Imp.Impressor.AtualizarStatus(Imp.TpMovPadrao == 80 ? clImpressor.TpImpressor.ECF : clImpressor.TpImpressor.NAOFISCAL);
                            }
                            PrimeiraVez = false;
                            if (ExecutarApenasUmaVez)
                                return;
                        }
                    }
                    catch { }
                    // The next check is set 15 seconds ahead even when the refresh was skipped for
                    // a transaction or threw. A busy printer is therefore retried 15 seconds
                    // later, not on the next 500 ms pass.
                    Imp.ProximaVerificacao = DateTime.Now.AddSeconds(15);
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Refreshes the scale every 15 seconds, logging its return number, text, model and port
        /// before and after. Errors are swallowed so the loop survives a failing device; the reader
        /// and display loops below work the same way.
        /// </summary>
        private static void Registro_AtualizarStatusBalanca()
        {
            while (Fit.Code.Configuracoes.thsistema.FindAll(x => x?.Name == "Registro_AtualizarStatusBalanca").Count > 0)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLogDia("Balanca", "INICIO" + Balanca.RetNumero.ToString() + "-" + Balanca.RetTexto + "(" + Balanca.ModeloBalanca.ToString() + "|" + Balanca.Porta + ")");
                    Balanca.AtualizarStatus();
                    TorleRix.Util.Log.SalvarLogDia("Balanca", "FIM" + Balanca.RetNumero.ToString() + "-" + Balanca.RetTexto + "(" + Balanca.ModeloBalanca.ToString() + "|" + Balanca.Porta + ")");
                }
                catch { }
                System.Threading.Thread.Sleep(15 * 1000);
            }
        }

        private static void Registro_AtualizarStatusLeitor()
        {
            while (Fit.Code.Configuracoes.thsistema.FindAll(x => x?.Name == "Registro_AtualizarStatusLeitor").Count > 0)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLogDia("Leitor", "INICIO" + Leitor.RetNumero.ToString() + "-" + Leitor.RetTexto + "(" + Leitor.ModeloLeitor.ToString() + "|" + Leitor.Porta + ")");
                    Leitor.AtualizarStatus();
                    TorleRix.Util.Log.SalvarLogDia("Leitor", "FIM" + Leitor.RetNumero.ToString() + "-" + Leitor.RetTexto + "(" + Leitor.ModeloLeitor.ToString() + "|" + Leitor.Porta + ")");
                }
                catch { }
                System.Threading.Thread.Sleep(15 * 1000);
            }
        }

        private static void Registro_AtualizarStatusDisplay()
        {
            while (Fit.Code.Configuracoes.thsistema.FindAll(x => x?.Name == "Registro_AtualizarStatusDisplay").Count > 0)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLogDia("Display", "INICIO" + Display.RetNumero.ToString() + "-" + Display.RetTexto + "(" + Display.ModeloDisplay.ToString() + "|" + Display.Porta + ")");
                    Display.AtualizarStatus();
                    TorleRix.Util.Log.SalvarLogDia("Display", "FIM" + Display.RetNumero.ToString() + "-" + Display.RetTexto + "(" + Display.ModeloDisplay.ToString() + "|" + Display.Porta + ")");
                }
                catch { }
                System.Threading.Thread.Sleep(15 * 1000);
            }
        }
        /// <summary>
        /// Refreshes the terminal server and the sync service every 15 seconds, each in its own try
        /// so a failure in one does not skip the other.
        /// </summary>
        private static void Registro_AtualizarServicos()
        {
            while (Fit.Code.Configuracoes.thsistema.FindAll(x => x?.Name == "Registro_AtualizarServicos").Count > 0)
            {
                try
                {
                    Fit.Code.Configuracoes.TerminalServer.Registro_AtualizarStatus();
                }
                catch { }
                try
                {
                    Fit.Code.Configuracoes.SyncService.Registro_AtualizarStatus();
                }
                catch { }
                System.Threading.Thread.Sleep(15 * 1000);
            }
        }
        /// <summary>
        /// Envia um texto para os dispositivos de exibição ao consumidor.
        /// Atualizações sucessivas dentro da janela de agrupamento são consolidadas em um único envio,
        /// sempre respeitando o mínimo de 1 segundo entre envios.
        ///
        /// Parâmetro <paramref name="xEnviarSomenteDvr"/>:
        ///   Quando <c>true</c>, envia o texto diretamente ao DVR Intelbras, sem passar pelo
        ///   display físico nem pelo agrupamento por linha.
        /// </summary>
        public static void EscreverDisplay(string xTexto, int xLinha = 0, TorleRix.Util.Alinhamento.Orientacao xAlinhamento = TorleRix.Util.Alinhamento.Orientacao.Left, int xTela = 0, bool xEnviarSomenteDvr = false)
        {
            // Envio exclusivo para o DVR: não entra na fila de agrupamento.
            if (xEnviarSomenteDvr)
            {
                EnviarDisplayAgora(xTexto, xLinha, xAlinhamento, xTela, enviarSomenteDvr: true);
                return;
            }

            lock (_lockAgrupamentoDisplay)
            {
                _enviosPendentesDisplay[xLinha] = new EnvioDisplayPendente
                {
                    Texto = xTexto,
                    Linha = xLinha,
                    Alinhamento = xAlinhamento,
                    Tela = xTela
                };

                // Each write moves both the due time and the timer one second past now. A steady
                // stream of writes less than a second apart therefore holds the flush back until
                // the stream pauses.
                _envioAgendadoParaUtc = DateTime.UtcNow.AddMilliseconds(JanelaAgrupamentoEnvioMs);

                if (_timerAgrupamentoDisplay == null)
                    _timerAgrupamentoDisplay = new System.Threading.Timer(EnviarDisplayAgrupado, null, JanelaAgrupamentoEnvioMs, System.Threading.Timeout.Infinite);
                else
                    _timerAgrupamentoDisplay.Change(JanelaAgrupamentoEnvioMs, System.Threading.Timeout.Infinite);
            }
        }

        /// <summary>
        /// Timer callback: takes a snapshot of pending writes under the grouping lock and clears
        /// them. It then sends outside that lock, so new EscreverDisplay calls are not held up by
        /// device I/O.
        /// </summary>
        private static void EnviarDisplayAgrupado(object state)
        {
            List<EnvioDisplayPendente> lEnviosPendentes = null;

            try
            {
                lock (_lockAgrupamentoDisplay)
                {
                    // An empty batch means an earlier callback already flushed it. A due time more
                    // than 50 ms away means a later write rescheduled the timer, so this firing
                    // leaves the work to the later one.
                    if (_enviosPendentesDisplay.Count == 0)
                        return;

                    // Garante mínimo 1 segundo entre atualizações de display,
                    // respeitando o agendamento atual.
                    if (DateTime.UtcNow.AddMilliseconds(50) < _envioAgendadoParaUtc)
                        return;

                    // Lines are sent in ascending line number, whatever order they arrived in.
                    lEnviosPendentes = _enviosPendentesDisplay.Values
                        .OrderBy(p => p.Linha)
                        .ToList();

                    _enviosPendentesDisplay.Clear();
                }
            }
            catch (Exception ex)
            {
                // A failure here drops only this firing. Entries not yet cleared stay pending
                // until the next write schedules the timer again.
                Log.SalvarLogDia("-DvrIntelbras-Fila", "Erro ao agrupar envio do display. Erro: " + ex.Message);
                return;
            }

            if (lEnviosPendentes == null)
                return;

            // Garante que os envios agrupados saiam em ordem, sem entrelace entre execuções.
            lock (_lockEnvioDisplay)
            {
                foreach (var lEnvio in lEnviosPendentes)
                {
                    EnviarDisplayAgora(lEnvio.Texto, lEnvio.Linha, lEnvio.Alinhamento, lEnvio.Tela);
                }
            }
        }

        /// <summary>
        /// Writes one line to the physical display unless the model is DVR_Intelbras_API or the
        /// call is DVR-only, ignoring display errors. It then queues the text for the DVR
        /// independently of that write.
        /// </summary>
        private static void EnviarDisplayAgora(string xTexto, int xLinha, TorleRix.Util.Alinhamento.Orientacao xAlinhamento, int xTela, bool enviarSomenteDvr = false)
        {
            try
            {
                if (Display != null && Display.ModeloDisplay != clDisplay.TpModeloDisplay.DVR_Intelbras_API && !enviarSomenteDvr)
                    Display.EscreverLinha(xTexto, xLinha, xAlinhamento, xTela);
            }
            catch
            {
            }

            // Fila DVR Intelbras: esta lógica roda mesmo quando Display == null.
            try
            {
                // Blank texts and texts containing SENHA: are never queued for the DVR.
                if (!string.IsNullOrWhiteSpace(xTexto))
                {
                    if (!xTexto.Contains("SENHA:"))
                    {
                        // Duplicate detection compares this normalized form, but the original text
                        // is what gets queued.
                        string lTextoNormalizado = TorleRix.Util.Impressao.RetornaImpressao("GENERICO", xTexto);

                        bool lEnviar = false;
                        lock (_lockDvr)
                        {
                            // A text matching either of the last two accepted texts is dropped.
                            // Example: A, B, A sends A and B only. A, B, C, A sends all four,
                            // because by then the window holds B and C.
                            bool lRepetidoConsecutivo = _ultimosTextosEnviadosDvr.Contains(lTextoNormalizado);
                            if (!lRepetidoConsecutivo)
                            {
                                // Janela de 2 itens descarta retries consecutivos sem reter todo o histórico da venda.
                                _ultimosTextosEnviadosDvr.Add(lTextoNormalizado);
                                while (_ultimosTextosEnviadosDvr.Count > 2)
                                    _ultimosTextosEnviadosDvr.RemoveAt(0);
                                lEnviar = true;
                            }
                        }

                        // Enqueued outside _lockDvr, so the lock covers only the history check.
                        if (lEnviar)
                            PosLog.Enfileirar(xTexto);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-DvrIntelbras-Fila", "Erro no bloco de envio do EscreverDisplay. Texto: [" + xTexto + "] | Erro: " + ex.Message);
            }
        }

        /// <summary>
        /// One pending display write, held per line until the batch flush.
        /// </summary>
        private sealed class EnvioDisplayPendente
        {
            public string Texto;
            public int Linha;
            public TorleRix.Util.Alinhamento.Orientacao Alinhamento;
            public int Tela;
        }
        #endregion

        /// <summary>
        /// Handles serial reader readings: logs each one with a millisecond timestamp and ignores
        /// blank readings. The rest are typed, followed by Enter, into the focused window through
        /// SendKeys.SendWait, so the serial reader acts like a keyboard reader.
        /// </summary>
        public static void xLeitor_onEfetuouLeitura(string xLeitura)
        {
            TorleRix.Util.Log.SalvarLog("LeitorSerial-Leitura", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + xLeitura);
            if (String.IsNullOrWhiteSpace(xLeitura))
                return;
            System.Windows.Forms.SendKeys.SendWait(xLeitura + "{ENTER}");
        }
    }
}
