/*
 * Runs as a Windows service that hosts a WCF SOAP endpoint and drives background work through the
 * shared static xCfg. The constructor loads the XML settings into xCfg before any start request
 * arrives. OnStart first checks the database, then logs the loaded values, then opens the web host
 * on the configured URL. Only after the host is open does it run the Registro_ steps on xCfg.
 * OnStop closes the host, and a host fault ends the whole process.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.ComponentModel;

using TorleRix.Util;
namespace TorsaNo.Service
{
    class TorsaNoServer : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Static, so the instance built in the constructor is the one OnStart later uses. It
        /// carries the settings and reports each call's outcome through RetNumero and RetTexto,
        /// where RetNumero 1 marks a failure.
        /// </summary>
        public static code.Comunicacao xCfg;
        /// <summary>
        /// Null until OnStart opens a host. OnStart and OnStop test it to decide whether there is a
        /// host to close.
        /// </summary>
        public System.ServiceModel.ServiceHost serviceHost;

        private System.ComponentModel.IContainer components;

        public TorsaNoServer()
        {
            InitializeComponent();

            xCfg = new code.Comunicacao();

            TorleRix.Util.Log.HabilitarLog = true;
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "");
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "Inicio do Serviço TorsaNo");
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "Carregando configurações do XML");
            // A load failure is only logged. Construction still finishes, so OnStart runs with
            // whatever xCfg holds.
            xCfg.CarregarXML (string.Empty);
            if (xCfg.RetNumero == 1)
                TorleRix.Util.Log.SalvarLogDia("Erro ao Ler XML: " + xCfg.RetTexto);
        }

        /// <summary>
        /// Entry point when the service manager launches the executable. Run blocks until the
        /// service stops.
        /// </summary>
        public static void Main()
        {
            System.ServiceProcess.ServiceBase.Run(new TorsaNoServer());
        }

        protected override void OnStart(string[] args)
        {
            TorleRix.Util.Log.HabilitarLog = true;

            // A host left from an earlier start is closed and dropped first. Any close error is
            // swallowed so the new start can go on.
            if (serviceHost != null)
            {
                try
                {
                    serviceHost.Close();
                    serviceHost = null;
                }
                catch { }
            }

            if (serviceHost == null)
            {
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Iniciando Configuração do Serviço");
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Data:" + DateTime.Now.ToString());

                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Iniciar Verificação Database");
                string xVerifBD = string.Empty;
                // On a failed check OnStart returns without throwing. The service manager then
                // sees the service as running, but no web host is open and none of the xCfg steps
                // have started.
                if (!TorsaNo.Classe.clPosto.Registro_VerificarDatabase(ref xVerifBD))
                {
                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Erro Verificar Database: " + xVerifBD);
                    return;
                }

                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Verificar Database: " + xVerifBD);

                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Url Serviço: " + TorsaNo.Classe.clPosto.UrlService);
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Tempo de Atualizacao: " + TorsaNo.Classe.clPosto.TempoAtualizacao.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "StringConexao: " + TorsaNo.Classe.clPosto.StringConexao);
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Tipo de Comando de Abastecimento: " + TorsaNo.Classe.clPosto.TpComandoAbastecida.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Casas Decimais Bomba: " + TorsaNo.Classe.clPosto.CasasDecimaisBomba.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Porta Serial: " + TorsaNo.Classe.clPosto.PortaSerial);
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Bloqueio Inicial: " + (TorsaNo.Classe.clPosto.BloqueioInicial == true ? "Sim" : "Não"));
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Baud Rate: " + TorsaNo.Classe.clPosto.BaudRate.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Timeout Comando: " + TorsaNo.Classe.clPosto.TimeoutComando.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Tipo de Comunicação: " + TorsaNo.Classe.clPosto.TpComunicacao.ToString());
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Log do Concentrador: " + TorsaNo.Classe.clPosto.LogConcentrador.ToString());
                // Both values are written as asterisks so their contents never reach the log.
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Chave: ********");
                TorleRix.Util.Log.SalvarLogDia("PostoServer", "Senha de Consumo: ********");

                try
                {
                    string urlService = TorsaNo.Classe.clPosto.UrlService;
                    Uri baseAddress = new Uri(urlService);
                    Uri[] addresses = new Uri[] { baseAddress };
                    // The configured URL becomes the single base address. A malformed URL makes
                    // the Uri constructor throw, which the catch below logs and rethrows.
                    serviceHost = new ServiceHost(typeof(TorsaNo.Classe.servicos.Posto), addresses);
                    serviceHost.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

                    // HttpGetEnabled publishes the service description over HTTP GET at the HTTP
                    // base address.
                    ServiceMetadataBehavior serviceMetadataBehavior = new ServiceMetadataBehavior();
                    serviceMetadataBehavior.HttpGetEnabled = true;
                    serviceHost.Description.Behaviors.Add(serviceMetadataBehavior);

                    BasicHttpBinding binding = new BasicHttpBinding();
                    // Message size and every reader quota are raised to the Int32 maximum,
                    // 2147483647, so large payloads aren't rejected by the default limits. In
                    // buffered transfer mode MaxBufferSize must equal MaxReceivedMessageSize, and
                    // both here are 2147483647.
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                    binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                    binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                    binding.Security.Mode = BasicHttpSecurityMode.None;

                    // The contract endpoint uses the full base URL, so it is served at that
                    // address itself. The mex endpoint is relative and lands at the base URL plus
                    // "/mex".
                    serviceHost.AddServiceEndpoint(typeof(TorsaNo.Classe.servicos.IPosto), binding, urlService);
                    serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");

                    serviceHost.UnknownMessageReceived += new EventHandler<UnknownMessageReceivedEventArgs>(ServiceHost_UnknownMessageReceived);
                    serviceHost.Faulted += new EventHandler(ServiceHost_Faulted);
                    serviceHost.Closed += new EventHandler(ServiceHost_Closed);
                    // The host opens before any xCfg step. If the URL can't be bound, the
                    // exception is thrown before the concentrator is touched.
                    serviceHost.Open();

                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Configurando Concentrador");
                    // Order matters: configure, then start, then verification, processing and
                    // sending. Only the start call's RetNumero is checked, and a failure there is
                    // logged while the later steps still run.
                    xCfg.Registro_ConfigurarConcentrador();

                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Inicializando Concentrador");
                    xCfg.Registro_IniciarConcentrador();
                    if (xCfg.RetNumero == 1)
                        TorleRix.Util.Log.SalvarLogDia("PostoServer", "Erro ao Iniciar: " + xCfg.RetTexto);

                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Iniciando Verificação de Abastecimentos");
                    xCfg.Registro_IniciarVerificacaoAbastecimento();

                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Iniciando o Processamento de Abastecimentos");
                    xCfg.Registro_ProcessarRecebimentos();

                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Iniciando o Envio de Informações para a Retaguarda");
                    xCfg.Registro_IniciarEnvioInformacoesRetaguarda();
                }
                catch (Exception x)
                {
                    TorleRix.Util.Log.SalvarLogDia("PostoServer", "Erro ao Inicializar o Serviço: " + x.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Raised for incoming messages that no endpoint handles. They are only logged.
        /// </summary>
        private void ServiceHost_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "Mensagem desconhecida recebida pelo Serviço Web");
        }

        private void ServiceHost_Closed(object sender, EventArgs e)
        {
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "O Serviço Web foi Desativado");
        }

        /// <summary>
        /// A faulted host can't be reused. FailFast ends the process at once, without finally
        /// blocks or OnStop.
        /// </summary>
        private void ServiceHost_Faulted(object sender, EventArgs e)
        {
            TorleRix.Util.Log.SalvarLogDia("PostoServer", "O Serviço Web retornou alguma Falha");
            Environment.FailFast("O Serviço Web retornou uma Falha. Verifique o Log TerminalServer para mais Detalhes.");
        }

        /// <summary>
        /// If closing throws, the error is logged and OnStop returns with serviceHost still set.
        /// </summary>
        protected override void OnStop()
        {
            if (serviceHost != null)
            {
                try { serviceHost.Close(); }
                catch (Exception exc)
                {
                    Log.SalvarLogDia("Stop Service:" + exc.Message);
                    return;
                }

                serviceHost.Close();
                serviceHost = null;

            }
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is released only on an explicit
        /// Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ServiceBase uses ServiceName to identify this service to the service manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "TorsaNoServer";
        }

       
    }
}
