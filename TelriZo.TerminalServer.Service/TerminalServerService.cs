/*
 * Runs the terminal server as a Windows service, or under a test form when started with the manual
 * argument. Construction loads the XML configuration and names the service from its domain. On
 * start, IniciarServico reloads the XML, checks the database, publishes the Terminal WCF contract
 * over basic HTTP with a metadata endpoint, and starts two background threads: a five-second loop
 * for automatic status, sector printing, XML change detection and periodic cleanups, and a
 * turnstile watcher. The serviceHost field is the shared state, non-null while published and
 * cleared by PararServico after a clean close.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Classe.servicos;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe;

namespace TelriZo.TerminalServer.Service
{
    public class TerminalServerService : ServiceBase
    {
        /// <summary>
        /// Null until IniciarServico builds a host, and null again after PararServico closes it
        /// cleanly; the test form reads it to decide whether its button starts or stops.
        /// </summary>
        public ServiceHost serviceHost = null;
        /// <summary>
        /// Resolved on every access against the application's current directory, so the initial
        /// load, the reloads and the change check all target the same TerminalServer.xml.
        /// </summary>
        private string ArquivoXML => Path.Combine(Funcoes.CurrentDirectory, "TerminalServer.xml");

        /// <summary>
        /// The installer and the test form use the default, so the configuration is read and the
        /// service name is set even when the service is never started.
        /// </summary>
        public TerminalServerService(bool iniciar = true)
        {
            if (iniciar)
                Iniciar();
        }

        public void Iniciar()
        {
            Log.SalvarLogDia("-TerminalServer", "--------------------------------------------------------------------------------------------");
            Log.SalvarLogDia("-TerminalServer", "Inciando o Carregamento do XML de Configuração");

            Registro_IniciarXML();

            // With no terminal configuration loaded, the null-conditional leaves just the fixed
            // prefix as the name; ProjectInstaller copies this value when it registers the
            // service.
            this.ServiceName = "Zenlenex Terminal - " + Configuracoes.CfgTerminal?.CfgDominio;
        }

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Any argument equal to manual runs the test form on this thread instead of handing
            // control to the service control manager; the STAThread attribute is what Windows
            // Forms needs for its message loop.
            if (args.Contains("manual"))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new testes.frmPublicar());
            }
            else
            {
                // Blocks until the service control manager stops the service; the constructor has
                // already loaded the XML and set ServiceName.
                ServiceBase.Run(new TerminalServerService());
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                IniciarServico();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Masks credentials before logging: each password= or pwd= pair, in any letter case, has
        /// its value up to the next semicolon replaced while the key keeps its spelling, e.g.
        /// Server=a;Pwd=x1;Db=b becomes Server=a;Pwd=***;Db=b. Null or empty input comes back
        /// unchanged.
        /// </summary>
        private static string OcultarSenha(string stringConexao)
        {
            if (string.IsNullOrEmpty(stringConexao))
                return stringConexao;

            return Regex.Replace(stringConexao, @"(password|pwd)\s*=\s*[^;]*", "$1=***", RegexOptions.IgnoreCase);
        }

        public void IniciarServico()
        {
            // Switched on here so the startup lines below are written whether the caller is the
            // service or the test form.
            Log.HabilitarLog = true;

            // Reloads the configuration so the version, connection string and URL used below
            // reflect the file as it is at start, not as it was at construction.
            ConfigServer.LerArqXml(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "TerminalServer.xml"));
            Log.SalvarLogDia("-TerminalServer", "");
            Log.SalvarLogDia("-TerminalServer", "Inicio do Serviço Zenlenex Terminal");
            Log.SalvarLogDia("-TerminalServer", "    VersaoApp: " + Configuracoes.CfgTerminal.Versao);
            Log.SalvarLogDia("-TerminalServer", "    StringTerminal: " + OcultarSenha(Configuracoes.CfgTerminal.StringConexaoLocal));
            Log.SalvarLogDia("-TerminalServer", "");

            if (serviceHost != null)
            {
                serviceHost.Close();
            }

            if (serviceHost != null)
                return;

            Log.SalvarLogDia("-TerminalServer", "Iniciar Verificação do Banco de Dados");
            // The database check must pass before anything is published; the reason is logged
            // first because FailFast ends the process at once without running catch or finally
            // blocks.
            if (DBTerminal.Registro_VerificarDatabase(out string sResult) == false)
            {
                Log.SalvarLogDia("-TerminalServer", "Erro Verificar Banco de Dados: " + sResult);
                Environment.FailFast("Erro ao Verificar Banco de Dados. Verifique o Log TerminalServer para mais Detalhes.");
                return;
            }

            Log.SalvarLogDia("-TerminalServer", "Resultado da Verificação do Banco de Dados: " + sResult);

            try
            {
                string xUrl = Configuracoes.CfgTerminal.CfgUrl;
                Uri baseAddress = new Uri(xUrl);
                Uri[] baseAddresses;
                baseAddresses = new Uri[] { baseAddress };
                // The host creates Terminal instances for incoming calls, with the configured URL
                // as its only base address; a malformed URL makes the Uri constructor throw into
                // the catch below.
                serviceHost = new ServiceHost(typeof(TelriZo.TerminalServer.Classe.servicos.Terminal), baseAddresses);

                //PERMISSÕES PARA O WINDOWS
                serviceHost.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

                //METADADOS
                ServiceMetadataBehavior smd = new ServiceMetadataBehavior();
                // Lets clients fetch the WSDL with an HTTP GET on the base address, alongside the
                // mex endpoint added below.
                smd.HttpGetEnabled = true;
                serviceHost.Description.Behaviors.Add(smd);

                //BINDING - Permite Utilizar o WSDL no Protocolo HTTP
                var basicHttpBinding = new BasicHttpBinding();
                // Every message size and reader quota is raised to int.MaxValue so large requests
                // and responses are not rejected by the binding's default limits.
                basicHttpBinding.MaxReceivedMessageSize = int.MaxValue;
                basicHttpBinding.MaxBufferSize = int.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxDepth = int.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.None;

                Log.SalvarLogDia("-TerminalServer", "Url de Publicação: " + xUrl);

                // The ITerminal endpoint uses the full configured URL, while mex is a relative
                // address and so resolves under the base address, e.g. a base ending in /terminal/
                // gives /terminal/mex.
                serviceHost.AddServiceEndpoint(typeof(TelriZo.TerminalServer.Classe.servicos.ITerminal), basicHttpBinding, xUrl);
                serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
                // Handlers are attached before Open so a fault or close at any later point is
                // logged; PararServico detaches them again before it closes the host.
                serviceHost.Faulted += new EventHandler(ServiceHost_Faulted);
                serviceHost.Closed += new EventHandler(ServiceHost_Closed);

                serviceHost.Open();
                Log.SalvarLogDia("-TerminalServer", "Serviço Publicado com Sucesso em: " + xUrl);

                // Starts the change-detection clock at the moment of publication; VerificacaoXML
                // moves it forward each time it reloads.
                DateTime xUltimaLeitura = DateTime.Now;

                //Criando Threado para realizar o processo de Impressão de Pendencias Automaticas de Setor
                Thread threadImpressaoSetor = new Thread(() =>
                {
                    Log.HabilitarLog = true;
                    Log.SalvarLogDia("-TerminalServer", "Rodando Thread de Impressão De Setores. Tempo: " + Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica);
                    // Both data objects are created once and keep the connection string read when
                    // the thread starts, so a later change to that string in the XML does not
                    // reach them.
                    PedidoItens xItens = new PedidoItens();
                    PedidoDados xPedidoDados = new PedidoDados();
                    xItens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                    xPedidoDados.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                    int iCounter = 0;
                    int iCounterLimpeza = 0;
                    // Each pass takes five seconds plus its own work time; the first two steps
                    // each have their own catch, so a failure in one is logged and the pass goes
                    // on.
                    while (true)
                    {
                        try
                        {
                            xItens.Registro_StatusAutomatico(Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica, true);
                        }
                        catch (Exception ex)
                        {
                            Log.SalvarLogDia("-TerminalServer", "Erro no processo de Impressão de Setores. Detalhe: " + ex.Message);
                        }

                        try
                        {
                            // The clock is passed by reference, so a reload updates the value this
                            // loop keeps for the next pass.
                            this.VerificacaoXML(ref xUltimaLeitura);
                        }
                        catch (Exception ex)
                        {
                            Log.SalvarLogDia("-TerminalServer", "Erro no processo de Verificação do XML. Detalhe: " + ex.Message);
                        }

                        int xRetNumero = 0;
                        string xRetTexto = "";
                        Log.SalvarLogDia("-ImpressaoSetor", "Iniciando Registro_ImprimirPendenciasSetor pelo metodo Registro_StatusAutomatico");
                        PedidoSetor.Registro_ImprimirPendenciasSetor(out xRetTexto, out xRetNumero);

                        //Limpa as abertas vazias.
                        if (iCounter == 0)
                        {
                            // Reached when iCounter is 0, which, with the wrap below, is one pass
                            // in six, roughly every thirty seconds.
                            if (Configuracoes.CfgTerminal.CfgDeletarAbertasVazias == 1)
                            {
                                // A non-positive confirmation time falls back to 10 minutes, e.g.
                                // 0 gives 10 while 15 stays 15.
                                int minutosMaiorMenorQue = (Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica <= 0 ? 10 : Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica);
                                xPedidoDados.Registro_LimpezaAutomatica(minutosMaiorMenorQue, 1);
                            }
                        }




                        // Reached on the first pass and then once every 1440 passes, about two
                        // hours at five seconds each plus work time.
                        if (iCounterLimpeza == 0)
                        {
                            if (Configuracoes.CfgTerminal.CfgDiasBackupOrcamento > 0)
                            {
                                // Converts the configured days to minutes, e.g. 3 days gives
                                // 3*60*24 = 4320; a value of zero or below skips this cleanup.
                                xPedidoDados.Registro_LimpezaAutomatica((Configuracoes.CfgTerminal.CfgDiasBackupOrcamento * 60 * 24), 0); // Dias em Minutos
                            }
                        }

                        iCounter++;
                        iCounterLimpeza++;
                        // iCounter runs from 0 to 5 and iCounterLimpeza from 0 to 1439 before
                        // wrapping to 0, which sets the two cleanup periods above.
                        if (iCounter > 5)
                        {
                            iCounter = 0;
                        }
                        if (iCounterLimpeza > 1439)
                        {
                            iCounterLimpeza = 0;
                        }

                        Thread.Sleep(5000);
                    }
                });

                // As a background thread it does not keep the process alive, so the process can
                // exit while this endless loop is still running.
                threadImpressaoSetor.IsBackground = true;
                threadImpressaoSetor.Name = "Impressao de Setores / Verificação XML - Terminal Server";
                threadImpressaoSetor.Start();

                //Criando Threado para realizar o processo de Verificação se a catraca foi liberada manualmente
                Thread tVerificacaoCAtracas = new Thread(CatracaIntegracao.VerificarPastaAdvances);
                tVerificacaoCAtracas.IsBackground = true;
                tVerificacaoCAtracas.Name = "Verificação de Catracas";
                tVerificacaoCAtracas.Start();



            }

            catch (Exception ex)
            {
                // Logs and rethrows, so OnStart fails for the service control manager and the test
                // form shows the message in its label.
                Log.SalvarLogDia("-TerminalServer", "Erro ao Iniciar o Terminal Server. Detalhe: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reloads when the file's last write time is at or after the last read, e.g. last read at
        /// 10:00:00 and file saved at 10:00:03 triggers a reload and moves the clock to now; a
        /// missing or older file leaves the clock unchanged.
        /// </summary>
        public void VerificacaoXML(ref DateTime xUltimaLeitura)
        {
            if (File.Exists(this.ArquivoXML))
            {
                if (DateTime.Compare(xUltimaLeitura, File.GetLastWriteTime(this.ArquivoXML)) <= 0)
                {
                    xUltimaLeitura = DateTime.Now;

                    Registro_IniciarXML();
                }
            }
        }

        /// <summary>
        /// Called at construction and on each detected change; a missing file is only logged, and
        /// whatever configuration was loaded before stays in use.
        /// </summary>
        public void Registro_IniciarXML()
        {
            if (!File.Exists(this.ArquivoXML))
            {
                Log.SalvarLogDia("-TerminalServer", "Arquivo XML de Configuração não Localizado");
                return;
            }

            ConfigServer.LerArqXml(this.ArquivoXML);

            Log.SalvarLogDia("-TerminalServer", "Arquivo XML Carregado com Sucesso.");
        }

        protected override void OnStop()
        {
            PararServico();
        }

        /// <summary>
        /// Detaches the handlers first so the close is not logged through ServiceHost_Closed; if
        /// Close throws, the error is logged and serviceHost stays set, so callers still see the
        /// host as running.
        /// </summary>
        public void PararServico()
        {
            Log.SalvarLogDia("-TerminalServer", "Finalizando Terminal Server");

            if (serviceHost != null)
            {
                try
                {
                    serviceHost.Closed -= new EventHandler(this.ServiceHost_Closed);
                    serviceHost.Faulted -= new EventHandler(this.ServiceHost_Faulted);
                    serviceHost.Close();
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("-TerminalServer", "Erro ao Desativar o Serviço Web: " + ex.Message);
                    return;
                }

                // Cleared only after a clean close; callers test this field to know that the host
                // is stopped.
                serviceHost = null;
            }

            Log.SalvarLogDia("-TerminalServer", "--------------------------------------------------------------------------------------------");
            Log.SalvarLogDia("-TerminalServer", "--------------------------------------------------------------------------------------------");
        }

        private void ServiceHost_Closed(object sender, EventArgs e)
        {
            Log.SalvarLogDia("-TerminalServer", "O Serviço Web foi Desativado");
        }

        private void ServiceHost_Faulted(object sender, EventArgs e)
        {
            Log.SalvarLogDia("-TerminalServer", "O Serviço Web retornou alguma Falha");
        }
    }

    /// <summary>
    /// Installer tools find this class through RunInstaller; constructing a TerminalServerService
    /// here reads the XML, so the registered name is computed the same way the service computes its
    /// own.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        public ProjectInstaller()
        {
            TerminalServerService host = new TerminalServerService();

            process = new ServiceProcessInstaller();
            // Runs under a user account, so installation asks for that account's credentials;
            // startup is automatic but delayed until after the other automatic services.
            process.Account = ServiceAccount.User;
            service = new ServiceInstaller();
            service.ServiceName = host.ServiceName;
            service.Description = "Inicializa o Serviço WCF Zenlenex Terminal Server";

            service.StartType = ServiceStartMode.Automatic;
            service.DelayedAutoStart = true;

            //Installing Controller
            this.Installers.Add(process);
            this.Installers.Add(service);
        }
    }
}
