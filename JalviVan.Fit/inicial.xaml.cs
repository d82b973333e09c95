/*
 * Startup splash window for the point-of-sale app: it refuses to run below Windows 10, reads
 * key=value command-line flags into its fields and into Configuracoes, and shows whether a
 * "JalviVan" Run registry entry exists. A thread started in the constructor runs VerificarInicio,
 * which reads the connection string from the local XML file, creating that file on first run. It
 * then retries the database about every two seconds until it connects or the user cancels.
 * Depending on the outcome, it opens the database maintenance screen, closes the app, or hides
 * this window and runs InicializaPDV on the UI thread. InicializaPDV leads to ReinicializaPDV,
 * which validates activation, syncs data, loads settings and TEF, and then opens the conversion
 * screen or Login. xCancelar is shared between the cancel button and the polling loop, and
 * xRetomadaInicial limits automatic login to the first pass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using System.Windows.Media;

using JalviVan.Fit.Code;
using TorleRix.WPF.Toolkit;
using TorleRix.Util;
using JalviVan.Fit.Classe.conversao;
using TelriZo.TerminalServer.Microterminal;
using TelriZo.TerminalServer.Service;
using ValroLin.Fit.Modelos;
using Microsoft.Win32;
using Zenlenex_AccessControl.Code;
using LorvaRix.v006;

namespace JalviVan.Fit
{
    public partial class Inicial : Window
    {
        /// <summary>
        /// Set from the "teste" argument; when true, Registro_VerificarArgumentos ends by running
        /// Registro_TestarReferencias, which always terminates the process.
        /// </summary>
        bool xTestarReferencias = false;
        /// <summary>
        /// Defaults to true and is overridden only by the "verificahd" argument.
        /// </summary>
        bool xVerificaChaveHD = true;
        /// <summary>
        /// Set from "conversaobd"; when true, ReinicializaPDV opens the conversion screen instead
        /// of Login and closes the app afterwards.
        /// </summary>
        private bool xConversao { get; set; } = false;
        /// <summary>
        /// Timeout handed to AbreConexao on every polling attempt; defaults to 5 and is replaced by
        /// "timeout=N".
        /// </summary>
        int xTimeout = 5;
        /// <summary>
        /// Set only from the "importarv4" argument.
        /// </summary>
        bool xAbrirImportarV4 = false;
        #region Propriedades

        /// <summary>
        /// Window stored by Reiniciar and passed to Login.Show on the next ReinicializaPDV.
        /// </summary>
        Window xTelaAnterior = null;
        /// <summary>
        /// Written by the cancel button on the UI thread and read by the polling loop on the worker
        /// thread; the loop also sets it itself on a successful connection before breaking out.
        /// </summary>
        bool xCancelar = false;
        /// <summary>
        /// True while the constructor sets the auto-start checkbox, so the Checked handler does not
        /// rewrite the registry for that programmatic change.
        /// </summary>
        bool xCarregandoTela = false;
        /// <summary>
        /// Starts true and is cleared on the first trip to Login, so automatic session opening is
        /// only offered at the first startup and not after a restart.
        /// </summary>
        bool xRetomadaInicial = true;

        #endregion

        #region Métodos
        #region Registro

        /// <summary>
        /// Each known key is looked up with Registro_RetornaArg; a missing key leaves the current
        /// default untouched, except qconsultasnfe, which falls back to 15.
        /// </summary>
        void Registro_VerificarArgumentos()
        {
            // The first element is the executable path; it is scanned like the others but only
            // entries that split into exactly two parts around "=" can match.
            string[] args = Environment.GetCommandLineArgs();
            // string se refere a todos argumentos passados para aplicativo
            // baseado no que for encontrado atribui valor nas opções que forem retornadas

            string xTeste = Registro_RetornaArg("teste", args);
            if (xTeste != null)
            {
                // Converts the value text, e.g. "teste=true", into the flag.
                xTestarReferencias = Converte.ToBoolean(xTeste);
            }

            string xImportarV4 = Registro_RetornaArg("importarv4", args);
            if (xImportarV4 != null)
            {
                xAbrirImportarV4 = Converte.ToBoolean(xImportarV4);
            }
            //Força autorização sem NFCe, utilizado para poder executar manualmente a nfce.
            string xSemNFCe = Registro_RetornaArg("forcarautorizacao", args);
            if (xSemNFCe != null)
            {
                // Writes directly to the shared Configuracoes state, so it affects every later
                // reader of AutorizacaoSemDigVal.
                Configuracoes.AutorizacaoSemDigVal = Converte.ToBoolean(xSemNFCe);
            }

            //Verifica se deve pular a verificação da Chave do HD(utilizado apenas para ambiente de desenvolvimento)
            string xVerificaHD = Registro_RetornaArg("verificahd", args);
            if (xVerificaHD != null)
            {
                xVerificaChaveHD = Converte.ToBoolean(xVerificaHD);
            }

            string xxTimeout = Registro_RetornaArg("timeout", args);
            if (xxTimeout != null)
            {
                // Converted with Converte.ToInt, so "timeout=10" gives a 10 passed to every
                // AbreConexao call.
                xTimeout = Converte.ToInt(xxTimeout);
            }

            string xForcaAdm = Registro_RetornaArg("forcaradm", args);
            // Unlike the other flags there is no null check, and the setting is only ever switched
            // on; a false or absent value leaves ForcarAdm as it was.
            if (Converte.ToBoolean(xForcaAdm))
            {
                Configuracoes.ForcarAdm = true;
            }

            string xObterLog = Registro_RetornaArg("log", args);
            if (xObterLog != null)
            {
                // Turns the shared Log switch on or off for the whole process.
                Log.HabilitarLog = Converte.ToBoolean(xObterLog);
            }

            string xForcarNFCeSP = Registro_RetornaArg("forcarnfcesp", args);
            if (xForcarNFCeSP != null)
            {
                Configuracoes.ForcarNFCeSP = Converte.ToBoolean(xForcarNFCeSP);
            }

            string xConversaoBD = Registro_RetornaArg("conversaobd", args);
            if (xConversaoBD != null)
            {
                xConversao = Converte.ToBoolean(xConversaoBD);
            }

            string xQConsultaNFe = Registro_RetornaArg("qconsultasnfe", args);
            if (xQConsultaNFe != null)
            {
                // Example: "qconsultasnfe=30" sets 30; without the argument the else branch sets
                // 15.
                Configuracoes.QtdConsultasNFe = Converte.ToInt(xQConsultaNFe);
            }
            else
            {
                Configuracoes.QtdConsultasNFe = 15;
            }

            // Runs after every other flag has been applied, and the test always exits the process,
            // so nothing in the constructor after this call executes in test mode.
            if (xTestarReferencias)
                Registro_TestarReferencias();
        }

        /// <summary>
        /// Método responsável por criar a classes muito importantes do projeto
        /// Esse procedimento existe para indentificar se alguma referência não foi passada para o projeto pós publicação
        /// </summary>
        void Registro_TestarReferencias()
        {
            // Each block constructs one type from a different referenced assembly and calls
            // ToString on it; any exception, such as a type that fails to load, logs the message
            // under "TesteReferencias" and exits with code 1.
            try
            {
                var crip = new AssinaturaDigital();
                crip.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var SyncService = new JalviVan.Fit.Service.servicos.SyncService();
                SyncService.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var clCadastro = new Classe.code.clCadastro();
                clCadastro.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var CoresPadrao = new clCores.CorPadrao();
                CoresPadrao.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var Estrutura = new Estrutura();
                Estrutura.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var tef = new ValroLin.Fit.ResultadoComunicacao();
                tef.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var TerminalServerService = new TerminalServerService(true);
                TerminalServerService.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var disp = new Dispositivos.clPadrao();
                disp.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            try
            {
                var config = new TelriZo.TerminalServer.Classe.code.ConfigServer();
                config.ToString();
            }
            catch (Exception ex)
            {
                Log.SalvarLog("TesteReferencias", ex.Message);
                Environment.Exit(1);
            }

            // Reached only if all nine constructions succeeded; exit code 0 versus 1 lets the
            // caller tell a complete deployment from a broken one.
            Environment.Exit(0);
        }

        /// <summary>
        /// Método usado para obter os valores dos argumentos passados na chamada do aplicativo
        /// </summary>
        /// <param name="arg">Argumento a ser retornado</param>
        /// <param name="args">Argumentos da chamada do aplicativo</param>
        /// <returns></returns>
        public static string Registro_RetornaArg(string arg, string[] args)
        {
            // Any exception, for example a null args array or a null entry, ends in the catch and
            // returns null, which callers treat the same as an absent argument.
            try
            {
                foreach (string item in args)
                {
                    // Step 1: Identify the arguments passed in the call of application and proceed for whole argument
                    // Identifica os argumentos informados para o aplicativo e percorre todos eles

                    string[] parametros = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    // Step 2: Divide the argument between argument and value
                    // Divide o parametro informano entre o nome do argumento e seu valor(ex.: timeout=10 -> timeout = argumento; 10 = Valor )
                    if (parametros.Length == 2)
                    {
                        // The name match is case-sensitive and the first match wins. "timeout="
                        // splits into one part and "a=b=c" into three, so both are ignored, which
                        // is why "=" inside a value travels as "-equals-": "senha=ab-equals-cd"
                        // returns "ab=cd".
                        if (parametros[0] == arg)
                        {
                            // Step 3: Verify if the argument being proceeded is the excpected argument
                            // Verifica se o argumento sendo processado é o esperado

                            return parametros[1].Replace("-equals-", "=").Replace("&nbsp;"," ");
                            // Step 4: Returns the value for argument
                            // Retorna o valor do argumento, substituindo o equals e espaço convertidos nos argumentos da tela de login
                        }
                    }
                }
                // Step 5: Not found any occurrence, return null
                // Caso não encontre informações, retorna null
                return null;
            }
            catch
            {
                // Same result as "not found", so a failure here never stops startup.
                return null;
            }
        }
        #endregion Registro

        /// <summary>
        /// Used only when writing connection failures to the log. A non-empty Password is replaced
        /// with "****" and the string is rebuilt; text the builder cannot parse yields an empty
        /// string rather than the raw input.
        /// </summary>
        static string OcultarSenhaConexao(string xConexao)
        {
            try
            {
                SqlConnectionStringBuilder xBuilder = new SqlConnectionStringBuilder(xConexao);
                if (!string.IsNullOrEmpty(xBuilder.Password))
                    xBuilder.Password = "****";
                return xBuilder.ConnectionString;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the constructor, so every UI change below goes
        /// through Dispatcher.Invoke.
        /// </summary>
        void VerificarInicio()
        {
            System.Threading.Thread.Sleep(1000);

            try
            {
                // Makes sure the Produtos folder exists beside the app; any failure is ignored and
                // startup continues.
                if (!Directory.Exists(Path.Combine(Funcoes.CurrentDirectory, "Produtos")))
                    Directory.CreateDirectory(Path.Combine(Funcoes.CurrentDirectory, "Produtos"));
            }
            catch
            {

            }

            // Start time for the minimum five-second display enforced after a successful
            // connection.
            DateTime inicio = DateTime.Now;
            this.Dispatcher.Invoke(() =>
            {
                TxtTitulo.Text = "Testando Comunicação";
                TxtDesc.Text = "Por favor aguarte enquanto comunicamos com o Banco de Dados.";
            });

            // Starting at 100 makes the first pass try at once (100 % 100 == 0). Each pass sleeps
            // 20 ms, so attempts come every 100 passes, roughly two seconds plus the attempt's own
            // duration.
            int i = 100;
            bool iniciar = false;
            // Fallback to LocalDB master, used when the XML has no connection string or cannot be
            // read.
            string xStringConexao = "Data Source=(localdb)\\MSSQLLOCALDB;Initial Catalog=master;Integrated Security=true;";

            try
            {
                //Caso seja primeira execução, cria configuração local
                if (!File.Exists(Funcoes.CurrentDirectory + @"\JalviVan.xml"))
                {
                    string xErroGravarConfiguracao = "";
                    // The error text returned through the out parameter is not inspected; a
                    // failure surfaces as an exception in ReadXml below, which is swallowed.
                    Configuracoes.CriarArquivoConfiguracao(out xErroGravarConfiguracao, "@StringPadrao", "", "", 0, "@LocalPadrao", 4, "@LocalPadrao", 0, false, true, false);
                }

                //Carrega a configuração do PDV
                DataSet ds = new DataSet("dsZenlenexConexao");
                // Expects a table named JalviVan whose first row has a StringConexao column; a
                // missing file, table, row or column throws into the empty catch and keeps the
                // fallback string.
                ds.ReadXml(Funcoes.CurrentDirectory + @"\JalviVan.xml");
                // An empty value keeps the fallback instead of overwriting it.
                if (Converte.CString(ds.Tables["JalviVan"].Rows[0]["StringConexao"]).Length > 0)
                    xStringConexao = ds.Tables["JalviVan"].Rows[0]["StringConexao"].ToString();
            }
            catch { }

            // Ends when the user cancels or when a connection succeeds, since both set xCancelar.
            while (!xCancelar)
            {
                #region Verificar BD

                //Tenta Comunicar a cada dois segundos
                if (i % 100 == 0)
                {
                    // Attempts happen at i = 100, 200, 300, 400 and so on; from i = 400 the screen
                    // shows the failure text, with 400 / 100 = 4 as the count, numbering the
                    // attempt about to run.
                    if (i > 300)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            TxtTitulo.Text = "Serviço não Localizado (BD)";
                            TxtDesc.Text = "Sem comunicação com o Serviço de Dados." + Environment.NewLine + Converte.ToInt(i / 100).ToString() + " tentativas realizadas.";
                        });
                    }

                    try
                    {
                        //Conecta na Master
                        Conexao conn = new Conexao();
                        // Reaching the server through the master-side string returned by
                        // GetStringConexaoMaster is checked first, separately from the configured
                        // database itself.
                        conn.StringConexao = conn.GetStringConexaoMaster(xStringConexao);

                        conn.AbreConexao(xTimeout);
                        // RetNumero 0 is taken as success; any other value falls through to the
                        // log line below and the loop retries.
                        if (conn.RetNumero == 0)
                        {
                            conn.FecharConexao();

                            //Testa se está com espaço sobrando|                        
                            Conexao conn2 = new Conexao();
                            conn2.StringConexao = xStringConexao;

                            SqlConnectionStringBuilder strConexao = new SqlConnectionStringBuilder(xStringConexao);
                            // A result of -1 or lower skips the size check entirely.
                            int xTamanhoMaximo = conn2.TamanhoMaximoPermitidoPorBD();

                            if (xTamanhoMaximo > -1)
                            {
                                int xTamanhoAtual = 0, xTamanhoLvre = 0;
                                conn2.TamanhoBD(strConexao.InitialCatalog, ref xTamanhoAtual, ref xTamanhoLvre);
                                if (conn2.RetNumero == 0)
                                {
                                    // Example: a maximum of 10240 gives a limit of 9728, so a
                                    // current size of 9800 diverts to maintenance.
                                    if (xTamanhoAtual > (xTamanhoMaximo * 0.95))
                                    {
                                        this.Dispatcher.Invoke(() =>
                                        {
                                            this.Topmost = false;
                                            this.Hide();
                                            this.UpdateLayout();

                                            ConfigManutencaoBD tela_Manutencao = new ConfigManutencaoBD(ConfigManutencaoBD.TpManutencao.Inicial, false, xStringConexao);
                                            tela_Manutencao.Show();

                                        });
                                        // Leaves the thread with iniciar false and without hiding
                                        // the cancel button; startup continues only through the
                                        // maintenance screen.
                                        return;
                                    }
                                }
                            }

                            //Caso chegue aqui, está tudo correto, inicia PDV
                            iniciar = true;
                            // Also set so that the while condition agrees with the break.
                            xCancelar = true;
                            break;
                        }

                        //Salva Log
                        Log.SalvarLog("VerificarSQL.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro ao conectar no servico de Banco de Dados. Detalhe: " + conn.RetTexto + "-" + OcultarSenhaConexao(xStringConexao));
                    }
                    catch (Exception ex)
                    {
                        //Salva Log
                        Log.SalvarLog("VerificarSQL.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro ao conectar no servico de Banco de Dados. Detalhe: " + ex.Message + "-" + OcultarSenhaConexao(xStringConexao));
                    }
                }

                //Faz Loop para tentar comunicar em mais 20 milisegundos
                System.Threading.Thread.Sleep(20);
                // Incremented every pass, including passes that do not attempt a connection, which
                // is what spaces the attempts.
                i++;
                #endregion
            }

            this.Dispatcher.Invoke(() =>
            {
                BtnCancelar.Visibility = Visibility.Collapsed;
            });

            // False only when the user cancelled, because every success path either returns or
            // sets iniciar.
            if (iniciar)
            {
                this.Dispatcher.Invoke(() =>
                {
                    TxtTitulo.Text = "Inicializando PDV";
                    TxtDesc.Text = "Aguarde enquanto carregamos as informações necessárias.";
                });

                // Keeps the splash up for at least five seconds from inicio; a connection after
                // 1.8 s sleeps about 3200 ms.
                if (inicio.AddSeconds(5) > DateTime.Now)
                {
                    int xTempoEspera = Converte.CInt(inicio.AddSeconds(5).Subtract(DateTime.Now).TotalMilliseconds);
                    if (xTempoEspera > 0)
                        System.Threading.Thread.Sleep(xTempoEspera);
                }

                this.Dispatcher.Invoke(() =>
                {
                    this.Topmost = false;
                    this.Hide();
                    this.UpdateLayout();
                });
                // A separate Invoke after the hide, so InicializaPDV runs on the UI thread only
                // once the window is hidden; it must run there because it opens windows.
                this.Dispatcher.Invoke(() =>
                {
                    InicializaPDV();
                });
            }
            else
            {
                this.Dispatcher.Invoke(() =>
                {
                    TxtTitulo.Text = "Inicialização Abortada";
                    TxtDesc.Text = "Aguarde enquanto Finalizamos o PDV.";
                    Hide();
                    this.UpdateLayout();
                });
                this.Dispatcher.Invoke(() =>
                {
                    // Runs on the UI thread since closing the app touches windows.
                    Configuracoes.FecharProjeto();
                });
            }
        }
        #endregion Métodos

        #region Eventos
        /// <summary>
        /// Order matters: OS check, render options, InitializeComponent, then argument parsing,
        /// registry state, and finally the worker thread.
        /// </summary>
        public Inicial()
        {
            #region Valida Sistema Operacional
            Version xVersaoWindows = System.Environment.OSVersion.Version;
            // Below major version 10 the app closes and the constructor returns before
            // InitializeComponent, so none of the named controls are created.
            if (xVersaoWindows.Major < 10)
            {
                MessageBox.Show("Este aplicativo requer o Windows 10 ou superior.", "Sistema Operacional Não Suportado");
                Configuracoes.FecharProjeto(false, false, false, false);
                return;
            }
            #endregion Valida Sistema Operacional

            RenderOptions.SetEdgeMode(this, EdgeMode.Unspecified);
            RenderOptions.SetCachingHint(this, CachingHint.Unspecified);
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            InitializeComponent();
            // Parsed right after the controls exist; in test mode the process exits inside this
            // call.
            Registro_VerificarArgumentos();

            // Registers this window both as the application's main window and in
            // Configuracoes.FrmInicial for other code to reach.
            Application.Current.MainWindow = this;
            this.Focus();

            Configuracoes.FrmInicial = this;

            //------------------------//
            //Verifica Se será inicializado automaticamente
            chkIniciarAutomaticamente.IsChecked = false;
            // Guards the checkbox change below from triggering the Checked handler's registry
            // writes.
            xCarregandoTela = true;
            try
            {
                // Opens the machine-wide Run key with write access; any failure, including a null
                // key, is swallowed and leaves the box unchecked.
                if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).GetValue("JalviVan") != null)
                    chkIniciarAutomaticamente.IsChecked = true;
            }
            catch { }
            xCarregandoTela = false;
            //------------------------//

            TxtTitulo.Text = "Testando Comunicação";
            TxtDesc.Text = "Por favor aguarte enquanto comunicamos com o Banco de Dados.";
            try
            {
                // Any exception escaping VerificarInicio is logged to VerificarInicio.log and
                // closes the app on the UI thread instead of ending the thread silently.
                System.Threading.Thread trdVerificar = new System.Threading.Thread(delegate ()
                {
                    try
                    {
                        VerificarInicio();
                    }
                    catch (Exception ex)
                    {
                        Log.SalvarLog("VerificarInicio.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro na inicialização. Detalhe: " + ex.Message);
                        this.Dispatcher.Invoke(() =>
                        {
                            Configuracoes.FecharProjeto();
                        });
                    }
                });
                trdVerificar.Start();
            }
            catch { }
        }

        /// <summary>
        /// Only makes this window the main window again and remembers the previous screen; the
        /// caller still has to call ReinicializaPDV for the login flow to run.
        /// </summary>
        public void Reiniciar(Window xAnterior)
        {
            Application.Current.MainWindow = this;
            this.Focus();
            xTelaAnterior = xAnterior;
        }

        /// <summary>
        /// Called once from VerificarInicio on the UI thread; later restarts go straight to
        /// ReinicializaPDV.
        /// </summary>
        void InicializaPDV()
        {
            // Checa se a aplicação é uma atualização
            if (JalviVan.Fit.Properties.Settings.Default.NovaAtualizacao)
            {
                // Atualiza versão
                JalviVan.Fit.Properties.Settings.Default.Upgrade();
                // Marca que não foi atualizada ainda
                JalviVan.Fit.Properties.Settings.Default.NovaAtualizacao = false;
                // Salva Informações
                JalviVan.Fit.Properties.Settings.Default.Save();
            }

            // If thread control cannot be initialised, startup stops here with the splash already
            // hidden.
            if (!Configuracoes.Registro_InicializarControleThreads())
            {
                return;
            }

            // Shared with restarts, which is why the one-time steps above are kept out of it.
            ReinicializaPDV();
        }

        public void ReinicializaPDV()
        {
            if (Registro_ValidarInicializacao())
            {
                // Conversion mode never reaches Login; after the dialog closes the project is
                // finished.
                if (xConversao)
                {
                    Configuracoes.OcultarCarregando();
                    frmConversao.StringConexaoPDV = Configuracoes.StringConexao;
                    frmConversao tela = new frmConversao
                    {
                        IdLoja = Configuracoes.Id_Loja,
                        ChaveAcessoPDV = Converte.CString(Configuracoes.Chave),
                        IdMaster = Configuracoes.Id_Master,
                        TokenWs = Configuracoes.TokenWsCadastro
                    };
                    tela.ShowDialog();

                    Configuracoes.FecharProjeto(false, true, false, false);
                }
                else
                {
                    Login tela = new Login();
                    // Automatic login needs all three: first pass, self-service mode and automatic
                    // session opening.
                    var logarAuto = (xRetomadaInicial && Configuracoes.AutoAtendimento && Configuracoes.AberturaAutomaticaSessao);
                    xRetomadaInicial = false;
                    tela.Show(xTelaAnterior, true, logarAuto);
                }
            }
        }

        /// <summary>
        /// Returns true only when activation, data sync, configuration loading and device setup
        /// have all run; false means the caller must stop.
        /// </summary>
        bool Registro_ValidarInicializacao()
        {
            //Verifica se o PDV foi ativado e se existe chave cadastrada.
            bool xPdvValidado = false;
            // Each pass resets shared variables and revalidates; a failed validation opens
            // Ativacao and the loop retries until validation succeeds.
            do
            {
                Configuracoes.MostrarCarregando("Carregando Componentes", "Aguarde enquanto Carregamos os Complementos Iniciais do JalviVan");
                Configuracoes.ZerarVariaveis(false);
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarCarregando("Validando Instalação", "Verificando variáveis de Instalação e Conectividade com Servidor de Ativação");
                //EXIBIR TELA DE CARREGAMENTO
                if (!Configuracoes.Registro_ValidarPDV())
                {
                    Configuracoes.OcultarCarregando();
                    //EXIBIR TELA DE MENSAGEM PARA USUARIO PROCESSAR A ATIVAÇÃO DO PDV EXIBINDO O MOTIVO DO ERRO DE VALIDAÇÃO
                    // ESSA TELA DEVERIA SER EXIBIDA PARA O USUARIO NOS CASOS:
                    //1 - Verificação da chave da maquina NAO SEJA IGUAL AO ARQUIVO JalviVan.xml
                    //2 - Verificação de existencia do arquivo JalviVan.xml
                    //3 - Verificação das configurações necessária para criação da JalviVan.xml
                    //Caso contrario deveria usar o processo de erro Registro_CarregarConfig

                    if (!Configuracoes.ConexaoBD || Configuracoes.Fechou_Projeto)
                        break;

                    Ativacao tela = new Ativacao();
                    tela.ShowDialog();
                }
                else
                    xPdvValidado = true;
            }
            while (!xPdvValidado);

            if (!xPdvValidado)
            {
                // Avoids closing twice when something inside the loop already closed the project.
                if (!Configuracoes.Fechou_Projeto)
                    Configuracoes.FecharProjeto(false, false, false, false);

                //Fechou Projeto aqui
                return false;
            }

            //Sincroniza arquivos
            bool xForcar = false;
            do
            {
                // The first pass syncs by date; after "Forçar Atualização" the next pass runs a
                // full initial load.
                clSincronizacao.ReceberDadosServidor(xForcar ? clSincronizacao.TpSync.CargaInicial : clSincronizacao.TpSync.Data, true, true);

                //Caso erro na conexão pergunta se que ignorar, forçar ou finalizar
                if (clSincronizacao.RetNumero == 1)
                {
                    // "Finalizar PDV" is the default choice; any answer other than the two handled
                    // below, including a closed dialog, is treated as ignoring the sync.
                    string xMensagem = Configuracoes.MostrarMensagem("Atualizar Cadastros", "Não foi Possível realizar a atualização de Cadastros" + "\nMotivo: " + clSincronizacao.RetTexto, Mensagem.TpMensagem.Erro, new string[] { "Forçar Atualização", "Ignorar Atualização", "Finalizar PDV" }, "Finalizar PDV");
                    if (xMensagem == "Finalizar PDV")
                    {
                        Configuracoes.FecharProjeto();
                        return false;
                    }
                    else if (xMensagem == "Forçar Atualização")
                    {
                        xForcar = true;
                    }
                    else
                        break;
                }
            }
            while (clSincronizacao.RetNumero == 1);

            #region Registra biometria
            try
            {
                // Biometric setup never blocks startup: errors go to the daily log and the finally
                // block always hides the loading message.
                BiometriaDevice<object> biometricSdk = new BiometriaDevice<object>();

                Configuracoes.MostrarCarregando("Identificando Biometria", "Identificando algum dispositivo de biometria.");
                var xEncontrouDispositivo = biometricSdk.DispositivoPlugado();

                if (xEncontrouDispositivo)
                {
                    Configuracoes.MostrarCarregando("Sincronizando Biometrias", "Realizando carga de Biometrias cadastradas.");
                    biometricSdk.RealizarCarga(Configuracoes.Dominio);
                }
            }
            catch (Exception ec)
            {
                TorleRix.Util.Log.SalvarLogDia("CargaBiometria", ec.Message);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
            #endregion

            //Exibir Carregando Configurações
            Configuracoes.MostrarCarregando("Carregando Configurações", "Carregando Configurações do Sistema.");
            //1 Passo - CARREGAR AS CONFIGURAÇÕES BASE DO V4
            if (Configuracoes.Registro_CarregarConfigV4() != true)
                return false;

            //Continua carregando configurações
            Configuracoes.MostrarCarregando("Carregando Configurações", "Configurando Mensageiro de Dispositivos Zenlenex.");
            //2 Passo - CARREGAR CENTRALMENTE AS CONFIGURAÇÕES DE DISPOSITIVOS E OPCOES NOTIFICADOS EM TEMPO REAL
            Code.Notificacoes.CentralNotificacoes.ConfigurarNotificacoes();

            //Conexão com o Banco Sucedida, Limpa Mensagem de Carregando e Continua PDV.
            Configuracoes.FinalizarCarregando();

            #region Sincronizador de Serviço
            // When this machine is the sync server, a running service is stopped and then started
            // again; any error is ignored.
            if (Configuracoes.SyncService.ServidorSync)
            {
                try
                {
                   if (Configuracoes.SyncService.ServicoAtivo)
                   {
                      clSyncService.Registro_FinalizarServico();
                   }
                   clSyncService.Registro_InicarServico();
                }
                catch { }
            }
            #endregion

            //Cria tef
            Configuracoes.MostrarCarregando("Configurando PinPad", "Configurando o PinPad do TEF.");
            // The activation code depends on the TEF method: the Safrapay code for SafrapayTef,
            // the Aditum code for Aditum, otherwise empty; Token always takes the Safrapay token.
            clTef tef = new clTef();
            DadosTef xTef = new DadosTef
            {
                CNPJ = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                CNPJSoftwareHouse = Configuracoes.CNPJHomologacaoTEF,
                IdLoja = Configuracoes.SiTEF_IdLoja,
                IdTerminal = Configuracoes.Nro_Caixa.ToString(),
                IPServer = Configuracoes.SiTEF_IPServidor,
                NomeLoja = Configuracoes.Loja_Nome,
                CodAtivacao = Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.SafrapayTef ? Configuracoes.SAFRAPAY_ActivationCode : Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.Aditum ? Configuracoes.ADITUM_ActivationCode : string.Empty,
                Token = Configuracoes.SAFRAPAY_Token,
            };
            tef.MostrarNoPinPad(xTef, Configuracoes.Loja_Nome);

            Configuracoes.MostrarCarregando("Inicialização Concluída", "Aguarde mais alguns momentos para exibição do PDV.");

            // The loading message shown just above stays up; ReinicializaPDV moves on to Login or
            // conversion.
            return true;
        }

        /// <summary>
        /// Only raises the flag; the polling loop sees it after its 20 ms sleep, but an attempt
        /// already in progress runs to its timeout first.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            xCancelar = true;
        }

        /// <summary>
        /// Ignored while the constructor sets the box, and does nothing unless the executable is
        /// found at the built path. Checked removes any existing "JalviVan" Run value and writes a
        /// fresh quoted path. The else branch deletes the value whenever IsChecked is false when
        /// the handler runs. Registry errors are swallowed, leaving the checkbox as the user set
        /// it.
        /// </summary>
        private void chkIniciarAutomaticamente_Checked(object sender, RoutedEventArgs e)
        {
            if (xCarregandoTela)
                return;

            try
            {
                if (File.Exists(Funcoes.CurrentDirectory + "JalviVan.Fit.exe"))
                {
                    if (Converte.CBool(chkIniciarAutomaticamente.IsChecked))
                    {
                        if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).GetValue("JalviVan") != null)
                        {
                            Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).DeleteValue("JalviVan");
                        }

                        if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).GetValue("JalviVan") == null)
                        {
                            RegistryKey key;
                            key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                            key.SetValue("JalviVan", "\"" + Funcoes.CurrentDirectory + "JalviVan.Fit.exe\"");
                        }
                    }
                    else
                    {
                        if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).GetValue("JalviVan") != null)
                        {
                            Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).DeleteValue("JalviVan");
                        }
                    }
                }
            }
            catch { }
        }
        #endregion Eventos
    }
}
