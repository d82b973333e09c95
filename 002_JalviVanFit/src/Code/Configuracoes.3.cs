using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ServiceModel;
using System.Security.Principal;
using TorleRix.Util;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        #region DadosEndereco

        public struct DadosCnpj
        {
            public string IE;
            public string Nome;
            public string Nro;
            public string Lgr;
            public string Cpl;
            public string Bairro;
            public string Mun;
            public string Cep;
            public string Uf;
            public string InfAdic;
            public int cMun;
            public int RetNumero;
            public string RetTexto;
        }

        #endregion DadosEndereco

        #region Enumeradores

        public enum TpEnvioEmailEnum
        {
            Principal = 0,
            Contingencia = 1,
            Ambos = 2,
            NaoEnviar = 3
        }

        public enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0,
            MAPVK_VSC_TO_VK = 1,
            MAPVK_VK_TO_CHAR = 2,
            MAPVK_VSC_TO_VK_EX = 3
        }

        #endregion

        #region 'Configuracoes do ServidorLocal'

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;

            public long Luid;

            public int Attr;
        }

        #endregion

        #region 'Comunicação com Sys Integrado'

        public enum DirecaoRegistroGrid
        {
            Primeiro,
            Voltar,
            Avancar,
            Ultimo
        }

        public class clPostoServer : clPropriedades
        {
            public string PortaIP { get; }
            public string BaudPorta { get; }
            public int TimeoutComando { get; }
            public bool BloqueioInicial { get; }
            public int CasasDecimaisBomba { get; }
            public int WaitTime { get; }
            public int TpComunicacao { get; }

            private Guid? senhaconsumo = null;

            public Guid? SenhaConsumo { get { return senhaconsumo; } }
            public int LogConcentrador { get; }
            public int TpComandoAbastecida { get; }
            public List<Classe.code.clPosto.PostoBicos.Bicos> Bicos;

            public bool PreenchimentoObrigatorioEncerrantes { get; }
            public bool EnviarPrecosAutomaticamente { get; }
            public bool BloqueioPistaFechamento { get; }

            public bool ServidorLocal
            {
                get { return Registro_RetornaServidorLocal(); }
            }

            private int statusservico = 1;

            public int StatusServico
            {
                get
                {
                    // Once the status is 0 this getter no longer refreshes it, so only the polling
                    // loop in the constructor or a direct call to Registro_AtualizarStatus can
                    // bring it back.
                    if (statusservico > 0)
                    {
                        // Reading the property with a non-zero status starts a background refresh,
                        // so the value returned is the previous one and the refreshed status only
                        // shows on a later read. Each read while non-zero starts another thread.
                        System.Threading.Thread t = new System.Threading.Thread(() =>
                        {
                            Registro_AtualizarStatus();
                        });
                        t.Start();
                    }
                    return statusservico;
                }
            }

            public clPostoServer(string xPortaIp, string xBaudPorta, int xTimeoutComando, bool xBloqueioInicial, int xWaitTime, int xTpComunicacao, string xSenhaConsumo, int xLogConcentrador, int xTpComandoAbastecida, int xPreenchimentoObrigatorioEncerrantes, int xEnviarPrecosAutomaticamente, int xBloqueioPistaFechamento, int xCasasDecimaisBomba)
            {
                PortaIP = xPortaIp;
                BaudPorta = xBaudPorta;
                TimeoutComando = xTimeoutComando;
                BloqueioInicial = xBloqueioInicial;
                WaitTime = xWaitTime;
                TpComunicacao = xTpComunicacao;
                senhaconsumo = Converte.CGuid(xSenhaConsumo);
                LogConcentrador = xLogConcentrador;
                statusservico = 1;
                TpComandoAbastecida = xTpComandoAbastecida;
                // These two flags are stored inverted: a true input gives false here, the opposite
                // of EnviarPrecosAutomaticamente on the next line.
                PreenchimentoObrigatorioEncerrantes = !Converte.CBool(xPreenchimentoObrigatorioEncerrantes);
                EnviarPrecosAutomaticamente = Converte.CBool(xEnviarPrecosAutomaticamente);
                BloqueioPistaFechamento = !Converte.CBool(xBloqueioPistaFechamento);
                CasasDecimaisBomba = xCasasDecimaisBomba;

                // With no port or IP configured, no client is created and the polling thread never
                // starts, so StatusServico stays at 1 until something refreshes it.
                if (string.IsNullOrWhiteSpace(PortaIP)) return;

                if (InstanciarServico())
                {
                    // Polls the pump server every 5 seconds until Fechou_Projeto is set, and
                    // pushes prices once, on the first pass only, after the first status check.
                    System.Threading.Thread t = new System.Threading.Thread(() =>
                    {
                        bool PrecoExecutado = false;
                        while (!Fechou_Projeto)
                        {
                            Registro_AtualizarStatus();

                            if (!PrecoExecutado)
                            {
                                Registro_AlterarPrecoBicos(false);
                                PrecoExecutado = true;
                            }

                            System.Threading.Thread.Sleep(5000);
                        }
                    });
                    t.Start();
                }
            }

            #region Conexão e Consulta do Serviço

            private JalviVan.Fit.wsPosto.PostoClient wsPostoClient;
            public JalviVan.Fit.wsPosto.PostoClient ServidorPosto
            {
                get
                {
                    // The client is created lazily on first use. If creation fails, every access
                    // throws instead of returning null.
                    if ((wsPostoClient == null) && !InstanciarServico())
                    {
                        throw new Exception("Servidor de Posto não instanciado");
                    }
                    return wsPostoClient;
                }
            }
            public const string SERVICE_NAME = "Zenlenex Posto Server";

            private bool InstanciarServico()
            {
                try
                {
                    System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(0, 0, 0, 0, 500);
                    binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 0, 500);

                    // Quotas are raised to the maximum so large price and totals payloads are not
                    // rejected by the default message and reader limits.
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                    binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                    binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsPosto);

                    // These one-hour timeouts replace the 500 ms values set above, so the 500 ms
                    // values never take effect on the client.
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);

                    wsPostoClient = new JalviVan.Fit.wsPosto.PostoClient(binding, endpoint);
                    // Windows credentials are sent at Anonymous impersonation level, so the server
                    // cannot act as the logged-on user.
                    wsPostoClient.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Anonymous;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            /// <summary>
            /// Stores the value returned by the pump server's communication test. An empty WsPosto
            /// address or any exception sets the status to 0, which the Registro_ methods treat as
            /// the service being inactive.
            /// </summary>
            public void Registro_AtualizarStatus()
            {
                if (Configuracoes.WsPosto.Length > 0)
                {
                    try
                    {
                        statusservico = ServidorPosto.Proc_TesteComunicacao();
                        return;
                    }
                    catch
                    {
                    }
                }
                statusservico = 0;
            }


            /// <summary>
            /// Reports whether the pump service is installed on this machine. Any lookup error
            /// counts as not local.
            /// </summary>
            private static bool Registro_RetornaServidorLocal()
            {
                try
                {
                    return Configuracoes.RetornaServico(SERVICE_NAME) != null;
                }
                catch
                {
                    return false;
                }
            }
            public void Registro_CarregarBicos()
            {
                Classe.code.clPosto.PostoBicos pBicos = new Classe.code.clPosto.PostoBicos { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                this.Bicos = pBicos.Registro_View();
            }
            /// <summary>
            /// Returns true without doing anything when the fuel-station module is off, or when
            /// prices are not sent automatically and xForcar is false. Results and errors go to
            /// RetNumero and RetTexto, and the loading screen is always hidden afterwards.
            /// </summary>
            public bool Registro_AlterarPrecoBicos(bool xForcar)
            {
                try
                {
                    if (!Configuracoes.PermitePosto)
                        return true;

                    if (StatusServico == 0)
                    {
                        RetNumero = 1;
                        RetTexto = "O serviço não está ativo";
                        return false;
                    }

                    if (!xForcar && !EnviarPrecosAutomaticamente)
                    {
                        return true;
                    }

                    Configuracoes.MostrarCarregando("Atualizando Preços das Bombas", "Aguarde enquanto realizamos a comunicação para Alterar os Preços das Bombas");

                    Classe.code.clPosto.PostoBicos pBicos = new Classe.code.clPosto.PostoBicos { StringConexao = Configuracoes.StringConexao };

                    // A null result means there is nothing valid to send, so the error text from
                    // PostoBicos is passed on.
                    XElement pEnvio = pBicos.Registro_PrecoBicos(xForcar);
                    if (pEnvio == null)
                    {
                        RetNumero = 1;
                        RetTexto = pBicos.RetTexto;
                        return false;
                    }

                    int RetNumero1;
                    string RetTexto1;
                    // The price XML is sent unindented as a single string.
                    bool pretorno = ServidorPosto.Proc_AlterarTodosPrecos(pEnvio.ToString(SaveOptions.DisableFormatting), out RetTexto1, out RetNumero1);
                    RetNumero = RetNumero1;
                    RetTexto = RetTexto1;
                    return pretorno;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                    return false;
                }
                finally
                {
                    Configuracoes.OcultarCarregando();
                }
            }
            /// <summary>
            /// Shows the loading screen, locks or unlocks the forecourt, and always hides the
            /// screen afterwards.
            /// </summary>
            public bool Registro_AlterarStatusPista(bool xBloquear)
            {
                try
                {
                    if (!Configuracoes.PermitePosto)
                        return true;

                    if (StatusServico == 0)
                    {
                        RetNumero = 1;
                        RetTexto = "O serviço não está ativo";
                        return false;
                    }

                    if (xBloquear)
                        Configuracoes.MostrarCarregando("Bloqueando Pista", "Aguarde enquanto realizamos o bloqueio da Pista");
                    else
                        Configuracoes.MostrarCarregando("Desbloqueando Pista", "Aguarde enquanto realizamos o desbloqueio da Pista");

                    int RetNumero1;
                    string RetTexto1;
                    var pRetorno = ServidorPosto.Proc_AlterarStatusAutomacao(xBloquear, out RetTexto1, out RetNumero1);
                    // The status is set to 2 for locked or 1 for unlocked whatever the server
                    // answered, so it can differ from the server's real state until the next
                    // refresh.
                    statusservico = xBloquear ? 2 : 1;
                    RetNumero = RetNumero1;
                    RetTexto = RetTexto1;
                    return pRetorno;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                    return false;
                }
                finally
                {
                    Configuracoes.OcultarCarregando();
                }
            }
            /// <summary>
            /// Asks the pump server for the totals of every nozzle by logical number. This method
            /// never shows or hides the loading screen.
            /// </summary>
            public bool Registro_RecolherEncerrantes()
            {
                try
                {
                    if (!Configuracoes.PermitePosto)
                        return true;

                    if (StatusServico == 0)
                    {
                        RetNumero = 1;
                        RetTexto = "O serviço não está ativo";
                        return false;
                    }

                    Classe.code.clPosto.PostoBicos pBicos = new Classe.code.clPosto.PostoBicos
                    {
                        StringConexao = Configuracoes.StringConexao
                    };

                    List<string> bicosList = pBicos.Registro_ConsultasNumLogicoBicos();
                    if (bicosList == null)
                    {
                        RetNumero = 1;
                        RetTexto = pBicos.RetTexto;
                        return false;
                    }

                    int retNumero1;
                    string retTexto1;
                    // This call goes through the shared Configuracoes.PostoServer instance rather
                    // than this object's own client.
                    bool resultado = Configuracoes.PostoServer.ServidorPosto.Proc_RecolherEncerrantes(bicosList.ToArray(), out retTexto1, out retNumero1);
                    RetNumero = retNumero1;
                    RetTexto = retTexto1;
                    return resultado;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                    return false;
                }
            }

            #endregion Conexão e Consulta do Serviço
        }
        public class clSyncService
        {
            public bool ServidorSync
            {
                get
                {
                    return Properties.Settings.Default.ServidorSync;
                }
                set
                {
                    Properties.Settings.Default.ServidorSync = value;
                    Properties.Settings.Default.Save();
                }
            }
            public string IpServidorSync
            {
                get
                {
                    return Properties.Settings.Default.IpServidorSync;
                }
                set
                {
                    Properties.Settings.Default.IpServidorSync = value;
                    Properties.Settings.Default.Save();
                }
            }
            /// <summary>
            /// Starts as true so the service counts as active until the first status check.
            /// </summary>
            public bool ServicoAtivo { get; private set; } = true;

            /// <summary>
            /// Active only when a sync server is enabled and its IP answers within 2000 ms.
            /// Otherwise, or on any error, it is set to false.
            /// </summary>
            public void Registro_AtualizarStatus()
            {
                if (Configuracoes.SyncService.ServidorSync)
                {
                    try
                    {
                        ServicoAtivo = Funcoes.ConectividadeInternet(Configuracoes.SyncService.IpServidorSync, 2000);
                        return;
                    }
                    catch
                    {
                        ServicoAtivo = false;
                    }
                }
                ServicoAtivo = false;
            }
        }

        /// <summary>
        /// No member uses the value 1.
        /// </summary>
        public enum TpServidor
        {
            /// <summary>
            /// Não está conectado a nenhum servidor
            /// </summary>
            SemServidor = 0,

            /// <summary>
            /// Está conectado ao servidor por WebService
            /// </summary>
            WsWCF = 2,

            /// <summary>
            /// Indica se está Rodando Servidor Local
            /// </summary>
            ServidorLocal = 3
        }
        public enum TpBuscaServer
        {
            Posto = 0,
            TerminalServer = 1,
            SyncRetaguarda = 2,
            SyncRec = 3,
            SyncEnv = 4,
        }
        #endregion

        #region 'Configurações Ativação'
        public enum TpAtivacao
        {
            /// <summary>
            /// Indica que o PDV será Ativo por Conjunto de CNPJ
            /// </summary>
            CNPJ = 1,

            /// <summary>
            /// Indica que o PDV será Ativo por Domínio
            /// </summary>
            Dominio = 2
        }
        #endregion

        #region Enums Diversos

        public enum TpImpressaoFechamento
        {
            Sempre = 0,
            Nunca = 1,
            VerificarPermissao = 2,
        }

        public enum TpPesqCodigo
        {
            Like = 0,
            Completo = 1
        }
        public enum TpEquipamento
        {
            Primário = 0,
            Secundário = 1
        }
        public enum TpLanc
        {
            Suprimento, // Adiciona dinheiro
            Sangria,    // Desembolsos para terceiros
            Abertura,   // Lancamento valores a dinheiro e no cheque para inicio de venda
            Fechamento, // Lançamento do resumo de vendas e recebimentos efetuados
            FechamentoSangria, // Retirada de valores recebidos para o fundo de caixa
            Despesa, // Despesa
            Receita, // Receita
            Gorjeta,  // Gorjeta
        }

        public enum TpTelaAdm
        {
            /// <summary>
            /// Não usa a tela administrativa
            /// </summary>
            SemTelaAdm = 0,

            /// <summary>
            /// Usa a tela administrativa simplificada
            /// </summary>
            Simplificada = 1,

            /// <summary>
            /// Usa a tela administrativa completa
            /// </summary>
            Completa = 2
        }

        public enum TpTelaConfiguracaoLeituraX
        {
            Salvar,
            Imprimir,
            SemTela
        }

        public enum TpMetodoTef
        {
            PayGo = 0,

            Linx = 1,

            PayGoDll = 2,
            /// <summary>
            /// Usa o método de Comunicação SiTef da Software Express com conexão via DllExterna .DLL
            /// </summary>
            Sitef = 3,

            /// <summary>
            /// Metodo do PAGSEGURO (https://dev.pagseguro.uol.com.br)
            /// </summary>
            PagSeguro = 4,

            /// <summary>
            /// Metodo do Safrapay (https://api.develop.safrapay.com.br/)
            /// </summary>
            SafrapayTef = 5,

            /// <summary>
            /// Metodo do PayTef (https://doc.paytef.e-rede.com.br/#introducao)
            /// </summary>
            PayTef = 6,

            /// <summary>
            /// Metodo do Aditum (http://aditum-documentacao.s3-website-sa-east-1.amazonaws.com/tutorial/configurar-terminal)
            /// </summary>
            Aditum = 7
        }
        #endregion

        public enum TpVisualizacaoTelaPrincipal
        {
            Normal = 0,
            Grade = 1,
            Posto = 2,
            Simples = 3,
            Comandas = 4
        }

        public enum TpTelaDisplay
        {
            Login,
            Permissao,
            Sessao,
            Terminal,
            /// <summary>
            /// Starts at 10 to leave a gap after the first four values, and Saida is a fixed
            /// sentinel; changing these numbers changes any switch or stored value that uses them.
            /// </summary>
            Finalizacao = 10, // Para não atrapalhar na montagem do switch
            Saida = 999
        }
        public enum TpIdentificacaoVenda
        {
            /// <summary>
            /// Indica que não está utilizando identificação
            /// </summary>
            Nenhum = 0,

            /// <summary>
            /// Indica que a identificação será a mesa
            /// </summary>
            Mesa = 1,

            /// <summary>
            /// Indica que a identificação será o pager
            /// </summary>
            Pager = 2,

            /// <summary>
            /// Indica que a identificação será o nome
            /// </summary>
            Nome = 3

        }

    }
}
