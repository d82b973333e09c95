/*
 * Runs the sync server either as a Windows service or, with the "manual" argument, behind a form,
 * and in both cases hosts a WCF endpoint plus three background loops. IniciarServico opens the
 * host at UrlPublish, reads the connection string from JalviVan.xml, and starts the integration,
 * sending and receiving threads. Every loop runs while the static xServicoSync is non-null, so
 * FinalizarServico setting it to null is what lets them end after their current pass. The sending
 * and receiving loops re-read terminal settings from the database through RetornaParametros on
 * each pass. The host's Closed and Faulted handlers end the process, so FinalizarServico detaches
 * them before it closes the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clSync;
using JalviVan.Fit.Service.servicos;
using JalviVan.Fit.Service.testes;
using JalviVan.Fit.Service.Properties;
using TorleRix.Util;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.Configuration.Install;
using clSync = JalviVan.Fit.Classe.code.clSync.SyncService;


namespace JalviVan.Fit.Service
{
    public class SyncService : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// The constructor assigns this to ServiceName and ProjectInstaller registers the service
        /// under it, so both always use the same name.
        /// </summary>
        public const string SERVICE_NAME = "Zenlenex Sync Server";

        /// <summary>
        /// These are static so that Main's manual path can reach the threads IniciarServico created
        /// and abort them after the form closes.
        /// </summary>
        public static Thread xthIntegracao;
        public static Thread xthEnvio;
        public static Thread xthRecebimento;

        /// <summary>
        /// Besides holding the WCF host, its null or non-null state is the only stop signal the
        /// three loops check.
        /// </summary>
        public static ServiceHost xServicoSync;

        public static string UrlPublish
        {
            get
            {
                // When the stored setting is blank, a URL is built from this machine's IP on port
                // 8844 and saved, so later reads return that saved value instead of rebuilding it.
                if (string.IsNullOrEmpty(Settings.Default.ipServidor))
                {
                    Settings.Default.ipServidor = "http://" + Funcoes.RetornaMaquinaIP() + ":8844/syncservice/";
                    Settings.Default.Save();
                }

                return Settings.Default.ipServidor;
            }
        }

        public SyncService()
        {
            // ProjectInstaller also creates an instance, so the constructor sets only the service
            // name and starts nothing.
            Iniciar();
        }

        public void Iniciar()
        {

            this.ServiceName = SERVICE_NAME;
        }

        /// <summary>
        /// Needed by the WinForms form shown in manual mode.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // The argument may appear anywhere in args. Any other set of arguments runs as a
            // service.
            if (args.Contains("manual"))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Application.Run blocks until the form closes, so the cleanup below runs only
                // once the window is gone.
                Application.Run(new frmPublicar());

                // Errors are swallowed because the process is exiting anyway.
                try
                {
                    FinalizarServico();
                }
                catch
                {

                }

                try
                {
                    xthIntegracao.Abort();
                    xthRecebimento.Abort();
                    xthEnvio.Abort();
                }
                catch { }
            }
            else
            {
                // Service mode: the service control manager calls OnStart and OnStop.
                ServiceBase.Run(new SyncService());
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // The exception is logged and then rethrown, so the service control manager sees
                // that the start failed.
                IniciarServico();
            }
            catch (Exception exc)
            {
                Log.SalvarLogDia("-SyncServer", "Erro ao Iniciar o Sync Server. Detalhe: " + exc.Message);
                throw;
            }
        }

        protected override void OnStop()
        {
            try
            {
                // On failure the method returns early, so the separator lines are written only
                // after a clean stop.
                FinalizarServico();
            }
            catch (Exception exc)
            {
                Log.SalvarLogDia("-SyncServer", "Erro ao Desativar o Serviço Web: " + exc.Message);
                return;
            }

            Log.SalvarLogDia("-SyncServer", "--------------------------------------------------------------------------------------------");
            Log.SalvarLogDia("-SyncServer", "--------------------------------------------------------------------------------------------");
        }

        public static void FinalizarServico()
        {
            if (xServicoSync != null)
            {
                try
                {
                    // Both handlers call Environment.FailFast, so they are removed first.
                    // Otherwise a deliberate stop would kill the process through the Closed event.
                    xServicoSync.Closed -= new EventHandler(xServicoSync_Closed);
                    xServicoSync.Faulted -= new EventHandler(xServicoSync_Faulted);
                    xServicoSync.Close();
                    xServicoSync = null;
                }
                catch (Exception ex)
                {
                    // The field is cleared even when Close throws, so the loops still see the stop
                    // signal before the exception goes on.
                    xServicoSync = null;
                    throw ex;
                }
            }
        }

        public static void IniciarServico()
        {
            // Logging is switched on here, so the lines below are always written, whatever the
            // earlier setting was.
            Log.HabilitarLog = true;
            Log.SalvarLogDia("-SyncServer", "");
            Log.SalvarLogDia("-SyncServer", "Inicio do Serviço Zenlenex Terminal");
            Log.SalvarLogDia("-SyncServer", "    Ip: " + SyncService.UrlPublish);
            Log.SalvarLogDia("-SyncServer", "");

            if (xServicoSync != null)
            {
                xServicoSync.Close();
            }
            // A new host, and with it new threads, is built only when the field is null. A host
            // that already exists gets none of the setup below.
            if (xServicoSync == null)
            {
                // The same URL serves as the base address and, at the first endpoint, as the
                // endpoint address.
                Uri endereco = new Uri(SyncService.UrlPublish);
                Uri[] enderecos = { endereco };
                xServicoSync = new ServiceHost(typeof(servicos.SyncService), enderecos);

                xServicoSync.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

                BasicHttpBinding xConfiguracao = new BasicHttpBinding();
                // 2147483647 is int.MaxValue, which lifts the message and reader limits so large
                // sync files are accepted. In buffered mode WCF needs MaxBufferSize equal to
                // MaxReceivedMessageSize, and both are set to the same value.
                xConfiguracao.MaxReceivedMessageSize = 2147483647;
                xConfiguracao.MaxBufferSize = 2147483647;

                xConfiguracao.ReaderQuotas.MaxStringContentLength = 2147483647;
                xConfiguracao.ReaderQuotas.MaxArrayLength = 2147483647;
                xConfiguracao.ReaderQuotas.MaxBytesPerRead = 2147483647;
                xConfiguracao.ReaderQuotas.MaxDepth = 2147483647;
                xConfiguracao.ReaderQuotas.MaxNameTableCharCount = 2147483647;
                // The binding runs plain HTTP with no transport or message security.
                xConfiguracao.Security.Mode = BasicHttpSecurityMode.None;
                // One-hour send and receive timeouts allow long transfers of large files.
                xConfiguracao.SendTimeout = TimeSpan.FromHours(1);
                xConfiguracao.ReceiveTimeout = TimeSpan.FromHours(1);
                xConfiguracao.MaxReceivedMessageSize = 2147483647;
                xConfiguracao.MaxBufferSize = 2147483647;


                xServicoSync.AddServiceEndpoint(typeof(ISyncService), xConfiguracao, SyncService.UrlPublish);
                xServicoSync.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");

                // The handlers are attached before Open, so any fault or close from here on ends
                // the process.
                xServicoSync.Faulted += new EventHandler(xServicoSync_Faulted);
                xServicoSync.Closed += new EventHandler(xServicoSync_Closed);
                xServicoSync.Open();

                Log.SalvarLogDia("-SyncServer", "Serviço Publicado com Sucesso em: " + SyncService.UrlPublish);

                //Busca dados para conexão do Banco de Dados
                String FileNameXML = Funcoes.CurrentDirectory + @"\JalviVan.xml";
                // The connection string is read once and captured by all three thread delegates.
                // The host is already open here, so a missing file, table or row throws out of
                // IniciarServico with the endpoint still up.
                System.Data.DataSet xDs = new System.Data.DataSet("dsZenlenexConexao");
                xDs.ReadXml(FileNameXML);
                String xStringCon = xDs.Tables["JalviVan"].Rows[0]["StringConexao"].ToString();

                // Each pass builds a fresh clSync. This loop has no sleep, so its pace depends
                // only on how long ThreadProcessarRecepcoes takes.
                xthIntegracao = new Thread(delegate ()
                {
                    clSync.FazerLog("********************INICIANDO SERVIÇO********************");
                    while (xServicoSync != null)
                    {
                        clSync xSync = new clSync();
                        xSync.StringConexao = xStringCon;
                        xSync.ThreadProcessarRecepcoes(true);
                    }
                    clSync.FazerLog("********************SERVIÇO FINALIZADO********************");
                });
                xthIntegracao.Start();

                //Thread Envio
                xthEnvio = new Thread(delegate ()
                {
                    // Terminal parameters are read again on every pass, so changes saved in the
                    // database apply from the next pass on.
                    while (xServicoSync != null)
                    {
                        clSync.FazerLogEnvio("********************INICIANDO SERVIÇO********************");
                        {
                            Guid? xUid;
                            string xUrl, xUrlConsulta, xUrlTef;
                            int xId_Loja, xId_Caixa, xNroCaixa;
                            bool xRotinaEnviaVenda, xRotinaReceberCadastro;
                            RetornaParametros(xStringCon, out xUid, out xUrl, out xUrlConsulta, out xUrlTef, out xId_Loja, out xId_Caixa, out xNroCaixa, out xRotinaEnviaVenda, out xRotinaReceberCadastro);

                            // With sale sending switched off, the loop only checks again after 300
                            // seconds.
                            if (!xRotinaEnviaVenda)
                            {
                                clSync.FazerLogEnvio("Envio de Vendas não Informado.");
                                Thread.Sleep(TimeSpan.FromSeconds(300));
                            }
                            else
                            {
                                // The send URL, query URL, store id, key and register number are
                                // all required. The TEF URL and register id are not checked here.
                                if (string.IsNullOrEmpty(xUrlConsulta) || string.IsNullOrEmpty(xUrl) || xId_Loja == 0 || !xUid.HasValue || xNroCaixa == 0)
                                {
                                    clSync.FazerLogEnvio("Parametros de inicialização não identificados.");
                                    Thread.Sleep(TimeSpan.FromSeconds(60));
                                }
                                else
                                {
                                    Envios xEnvios = new Envios(xUrl, xUrlConsulta);
                                    xEnvios.StringConexao = xStringCon;

                                    // A null list is treated as empty, so the counts below never
                                    // throw.
                                    List<Guid> lUids = xEnvios.Registro_ConsultaPendencias(Envios.TpSync.Venda);
                                    if (lUids == null)
                                    {
                                        lUids = new List<Guid>();
                                    }

                                    clSync.FazerLogEnvio("Movs não enviadas : " + lUids.Count.ToString());
                                    //Envio de Movs
                                    clSync.FazerLogEnvio("Iniciando Envio de Movs pelo WebService: " + xUrlConsulta);
                                    clSync.FazerLogEnvio("Movs pendentes: " + lUids.Count.ToString());
                                    int xTotalEnviados = 0;
                                    // Empty Guids are skipped, but lUids.Count still includes them
                                    // in the logged totals.
                                    foreach (Guid xUidArquivo in lUids.Where(x => x != Guid.Empty))
                                    {
                                        // For example, with 5 pending and 2 already sent, the log
                                        // shows 3 remaining.
                                        Int32 xRestantes = lUids.Count - xTotalEnviados;
                                        clSync.FazerLogEnvio(String.Format("{0} Cupons Restantes", xRestantes));
                                        xEnvios.Registro_EnviaArquivo(Envios.TpComunicacao.Venda, xUidArquivo, xId_Loja, xId_Caixa, xNroCaixa, xUid, 1);
                                        // Here any non-zero RetNumero counts as a failure, while
                                        // the status, session and TEF steps below react only to 1.
                                        if (xEnvios.RetNumero != 0)
                                        {
                                            clSync.FazerLogEnvio("***Erro ao Enviar a Mov (AGENDADO 30s): " + xUidArquivo + " - " + xEnvios.RetTexto);
                                            Thread.Sleep(TimeSpan.FromSeconds(60));
                                            // After the wait, the loop moves on to the next
                                            // movement. The failed one is not counted as sent and
                                            // is picked up again only on a later pass.
                                            continue;
                                        }
                                        else
                                        {
                                            clSync.FazerLogEnvio("Sucesso ao Enviar a Mov: " + xUidArquivo);
                                        }
                                        xTotalEnviados += 1;
                                    }

                                    clSync.FazerLogEnvio("Envio de Movs Concluido");
                                    clSync.FazerLogEnvio("Iniciando Envio de Status");
                                    //Envio de Status de movimento pendentes para envio
                                    List<Guid> lUidsStatus = xEnvios.Registro_ConsultaPendencias(Envios.TpSync.Status);
                                    // A null status list skips this step and the loop goes on to
                                    // the session values.
                                    if (lUidsStatus != null)
                                    {
                                        clSync.FazerLogEnvio(lUidsStatus.Count.ToString() + " Status Pendentes para Envio");
                                        Int32 xCnt = 0;
                                        foreach (var item in lUidsStatus)
                                        {
                                            xCnt += 1;
                                            clSync.FazerLogEnvio("Enviando Status da Mov: " + item.ToString());
                                            xEnvios.Registro_EnviaArquivo(Envios.TpComunicacao.Status, item, xId_Loja, xId_Caixa, xNroCaixa, xUid, 0);
                                            // A failed status is logged, followed by a wait, and
                                            // the loop carries on with the next item.
                                            if (xEnvios.RetNumero == 1)
                                            {
                                                clSync.FazerLogEnvio("     Erro no envio do Status da Mov (AGENDADO 30s): " + item.ToString() + " - " + xEnvios.RetTexto);
                                                Thread.Sleep(TimeSpan.FromSeconds(60));
                                            }
                                        }
                                    }
                                    clSync.FazerLogEnvio("Envio de Status Concluído");
                                    clSync.FazerLogEnvio("Iniciando Envio Valores da Sessão");

                                    //Envio de Valores da Sessão
                                    xEnvios.Registro_EnviaArquivo(Envios.TpComunicacao.Sessao, null, xId_Loja, xId_Caixa, xNroCaixa, xUid, 0);
                                    // If the session send fails, the TEF step and the normal
                                    // 60-second wait are skipped, and only the error wait applies
                                    // before the next pass.
                                    if (xEnvios.RetNumero == 1)
                                    {
                                        clSync.FazerLogEnvio("     Erro no envio do Valor da Sessao (AGENDADO 30s): " + xEnvios.RetTexto);
                                        Thread.Sleep(TimeSpan.FromSeconds(60));
                                    }
                                    else
                                    {
                                        clSync.FazerLogEnvio("Iniciando Envio de Tefs");
                                        //Envio de TEFs
                                        List<Guid> lUidsTefs = xEnvios.Registro_ConsultaPendencias(Envios.TpSync.Tef);
                                        // A null TEF list is skipped, and the 60-second wait below
                                        // still applies.
                                        if (lUidsTefs != null)
                                        {
                                            clSync.FazerLogEnvio(lUidsTefs.Count.ToString() + " TEFs Pendentes para Envio");
                                            foreach (var item in lUidsTefs)
                                            {
                                                clSync.FazerLogEnvio("Enviando TEFs da Mov: " + item.ToString());

                                                xEnvios.Registro_EnviaArquivo(Envios.TpComunicacao.Tef, item, xId_Loja, xId_Caixa, xNroCaixa, xUid, 0);
                                                if (xEnvios.RetNumero == 1)
                                                {
                                                    clSync.FazerLogEnvio("     Erro no envio do TEF da Mov (AGENDADO 30s): " + item.ToString() + " - " + xEnvios.RetTexto);
                                                    Thread.Sleep(TimeSpan.FromSeconds(60));
                                                }
                                            }
                                        }
                                        clSync.FazerLogEnvio("Envio de TEFs Concluído");
                                        clSync.FazerLogEnvio("Aguardando 60s para Próximo Envio");
                                        // This wait paces a successful pass. The log line after it
                                        // marks the end of the pass, not of the thread.
                                        Thread.Sleep(TimeSpan.FromSeconds(60));
                                        clSync.FazerLogEnvio("********************SERVIÇO FINALIZADO********************");
                                    }
                                }
                            }
                        }
                    }
                });
                xthEnvio.Start();

                //Thread Recepcao
                xthRecebimento = new Thread(delegate ()
                {
                    clSync.FazerLogRecebimento("********************INICIANDO SERVIÇO********************");
                    // Unlike the sending loop, this one runs whatever RetornaParametros reports,
                    // including the sending and receiving flags.
                    while (xServicoSync != null)
                    {
                        Guid? xUid;
                        string xUrl,xUrlConsulta,xUrlTef;
                        int xId_Loja, xId_Caixa, xNroCaixa;
                        bool xRotinaEnviaVenda, xRotinaReceberCadastro;
                        RetornaParametros(xStringCon, out xUid, out xUrl, out xUrlConsulta, out xUrlTef, out xId_Loja, out xId_Caixa, out xNroCaixa, out xRotinaEnviaVenda, out xRotinaReceberCadastro);

                        Recebimentos xRecebimentos = new Recebimentos(xUid, xUrl, xUrlTef);
                        xRecebimentos.StringConexao = xStringCon;
                        xRecebimentos.Id_LojaMaster = xId_Loja;
                        // The master id is fixed at 1, and the store comes from the parameters
                        // read for this pass.
                        xRecebimentos.Id_Master = 1;

                        StringBuilder xErros = new StringBuilder();

                        // The return value tells whether anything was received. Errors are added
                        // to xErros and logged together with RetNumero and RetTexto.
                        bool xRecebido = xRecebimentos.Registro_Receber(1, ref xErros);
                        clSync.FazerLogRecebimento(xRecebimentos.RetNumero + "-" + xRecebimentos.RetTexto + xErros);

                        //fazer rotinas de processamento
                        if (xRecebimentos.RetNumero == 0 & xRecebido)
                        {
                            xRecebimentos.Registro_ProcessaAtualizacoes(null);
                            clSync.FazerLogRecebimento(xRecebimentos.RetNumero + "-" + xRecebimentos.RetTexto);
                        }
                        // Every pass waits 60 seconds, whether it failed or succeeded.
                        Thread.Sleep(TimeSpan.FromSeconds(60));
                    }
                    clSync.FazerLogRecebimento("********************SERVIÇO FINALIZADO********************");
                });

                xthRecebimento.Start();
            }
        }

        /// <summary>
        /// Every output starts from a default and is overwritten only when the matching
        /// configuration record is found (RetNumero 0). The two web service URLs are also kept at
        /// their defaults when the stored value is empty.
        /// </summary>
        private static void RetornaParametros(string xStringCon, out Guid? xChave, out string xDominio, out string xWsEnvio, out string xWsRecebimento, out Int32 xIdLoja, out Int32 xIdCaixa, out Int32 xNroCaixa, out bool xEnviarVendas, out bool xReceberCadastros)
        {
            xChave = null;
            xDominio = "";
            xWsEnvio = "https://pdv-sync.example/v001/serviceRecepcao.asmx";
            xWsRecebimento = "https://pdv-sync.example/v001/serviceRecepcao.asmx";
            xIdLoja = 0;
            xIdCaixa = 0;
            xNroCaixa = 0;

            // The terminal type stays 0 when the record is missing, and 0 turns off both sending
            // and receiving below.
            Int32 xTipoTerminal = 0;
            clPDV xPDV = new clPDV();
            xPDV.StringConexao = xStringCon;

            xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.Dominio);
            if (xPDV.RetNumero == 0)
            {
                xDominio = xPDV.VConfig.CString();
            }

            //Url de envio de dados para retaguardas
            xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.WsEnvio);
            if (xPDV.RetNumero == 0 && xPDV.VConfig.CString().Length > 0)
            {
                xWsEnvio = xPDV.VConfig.CString();
            }

            //Url de Recebimentos de dados para retaguardas
            xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.WsRecebimento);
            if (xPDV.RetNumero == 0 && xPDV.VConfig.CString().Length > 0)
            {
                xWsRecebimento = xPDV.VConfig.CString();
            }

            //Tipo de PDV
            xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.TpServidor);
            if (xPDV.RetNumero == 0)
            {
                xTipoTerminal = xPDV.VConfig.CInt();
            }

            //Id_Master do PDV
            xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.Chave);
            if (xPDV.RetNumero == 0)
            {
                // The key is kept only when the stored value converts to a Guid. Otherwise xChave
                // stays null and the sending loop waits for parameters.
                if (xPDV.VConfig.CGuid().HasValue)
                {
                    xChave = xPDV.VConfig.CGuid();
                }
            }

            //configuracao rotina de recebimento de cadastro e enviar Vendas
            xEnviarVendas = (xTipoTerminal != 0 && xTipoTerminal != 3);
            // Both flags follow the same rule: types 0 and 3 turn them off. For example, type 1
            // gives true for both, and type 3 gives false for both.
            xReceberCadastros = (xTipoTerminal != 0 && xTipoTerminal != 3);

            //Busca o Id da Loja
            clConfiguracao.Loja_Dados xLoja = new clConfiguracao.Loja_Dados();
            // The store lookup uses master 999 with IdLoja 0 and reads the id back from the object
            // after Registro_LocalizarID.
            xLoja.Id_Master = 999;
            xLoja.StringConexao = xStringCon;
            xLoja.IdLoja = 0;
            xLoja.Registro_LocalizarID();
            xIdLoja = xLoja.IdLoja;

            //Busca o Id do Caixa
            clCaixa.Caixa_Dados xCaixa = new clCaixa.Caixa_Dados();
            // A null key becomes an empty string through Nullable ToString, so the register lookup
            // then runs with an empty key.
            xCaixa.Chave = xChave.ToString();
            xCaixa.Id_Master = 999;
            xCaixa.StringConexao = xStringCon;
            xCaixa.Registro_LocalizarChave();
            xIdCaixa = xCaixa.IdCaixa;
            xNroCaixa = xCaixa.NumCaixa;
        }

        /// <summary>
        /// Environment.FailFast ends the process at once, without finally blocks or OnStop. Any
        /// close of the host not first detached by FinalizarServico therefore terminates the
        /// program.
        /// </summary>
        private static void xServicoSync_Closed(object sender, EventArgs e)
        {
            Log.SalvarLogDia("-SyncServer", "O Serviço Web foi Desativado");
            Environment.FailFast("O Serviço Web foi Desativado. Verifique o Log TerminalServer para mais Detalhes.");
        }

        /// <summary>
        /// Same rule as Closed: a faulted host ends the process instead of being recreated.
        /// </summary>
        private static void xServicoSync_Faulted(object sender, EventArgs e)
        {
            Log.SalvarLogDia("-SyncServer", "O Serviço Web retornou alguma Falha");
            Environment.FailFast("O Serviço Web retornou uma Falha. Verifique o Log TerminalServer para mais Detalhes.");
        }
    }

    /// <summary>
    /// The installer reads these settings when the service is installed.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        public ProjectInstaller()
        {
            SyncService istSercvice = new SyncService();

            process = new ServiceProcessInstaller();
            // With ServiceAccount.User and no username or password set, installation asks for the
            // account credentials.
            process.Account = ServiceAccount.User;

            service = new ServiceInstaller();
            service.ServiceName = SyncService.SERVICE_NAME;
            service.Description = "Inicializa o Serviço WCF de Sincronizacao";

            service.StartType = ServiceStartMode.Automatic;
            // Delayed automatic start runs the service shortly after the other automatic services
            // have started at boot.
            service.DelayedAutoStart = true;

            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
