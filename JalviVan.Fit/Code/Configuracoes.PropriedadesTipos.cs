/*
 * Holds the point-of-sale configuration and session state as static properties of Configuracoes,
 * along with the enums and small types those values use. The properties are grouped by where their
 * values come from: the local file, the PDV and store tables, the cashier table, and the running
 * session. Most are auto-properties with defaults, but the scale and price-checker directories
 * read application settings on every get and save them on every set. The nested service classes
 * depend on this shared state: clPostoServer and clTerminalServer build their SOAP clients from
 * WsPosto and WsTerminalServer, pass StringConexao, Id_Loja and Id_Master to the data objects they
 * create, and send Login_Master with terminal calls, so these values must be set before the
 * classes are used. clPostoServer polls its service every five seconds on a background thread
 * until Fechou_Projeto turns true, and StatusOperacionalSat.PreenchePropriedades parses a SAT
 * reply into a fresh StatusSat.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using System.ServiceModel;
using System.Security.Principal;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using TelriZo.TerminalServer.Classe.Models;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        #region Propriedades

        #region 'Configurações Locais (JalviVan.xml)'

        /// <summary>
        /// Passed as StringConexao to every data object this file creates (PostoBicos,
        /// Movimentacao_Importacoes); it stays empty until assigned, and those objects then receive
        /// the empty string.
        /// </summary>
        public static string StringConexao { get; set; } = string.Empty;
        public static string PrefixoLoginCartao { get; set; } = string.Empty;
        public static string ImpressoraEtiqueta { get; set; } = string.Empty;
        public static int IdEtiquetaPadrao { get; set; }
        public static string LocalBackupBD { get; set; } = string.Empty;
        public static int DiasArmazenamentoBackup { get; set; }
        public static string LocalBackupVendas { get; set; } = string.Empty;
        public static clMovimentacao.Movimentacao_Status.TpBackupVendas TipoBackupVendas { get; set; }
        public static bool TecladoVirtual { get; set; }
        public static bool AltaQualidade { get; set; }
        public static bool AutoAtendimento { get; set; }

        /// <summary>
        /// This directory and the ones below it keep no copy here: the getter reads
        /// Properties.Settings.Default each time, and the setter saves the settings store right
        /// after assigning, so each assignment is one write to settings storage.
        /// </summary>
        public static string DiretorioCargaBalancaToledo
        {
            get { return Properties.Settings.Default.DiretorioCargaBalancaToledo; }
            set { Properties.Settings.Default.DiretorioCargaBalancaToledo = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioCargaBalancaFilizola
        {
            get { return Properties.Settings.Default.DiretorioCargaBalancaFilizola; }
            set { Properties.Settings.Default.DiretorioCargaBalancaFilizola = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioCargaBalancaFilizolaSetor
        {
            get { return Properties.Settings.Default.DiretorioCargaBalancaFilizolaSetor; }
            set { Properties.Settings.Default.DiretorioCargaBalancaFilizolaSetor = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioBuscarPrecoTanca
        {
            get { return Properties.Settings.Default.DiretorioBuscarPrecoTanca; }
            set { Properties.Settings.Default.DiretorioBuscarPrecoTanca = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioBuscarPrecoGertec
        {
            get { return Properties.Settings.Default.DiretorioBuscarPrecoGertec; }
            set { Properties.Settings.Default.DiretorioBuscarPrecoGertec = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioBuscarPrecoSweda
        {
            get { return Properties.Settings.Default.DiretorioCargaBalancaSweda; }
            set { Properties.Settings.Default.DiretorioCargaBalancaSweda = value; Properties.Settings.Default.Save(); }
        }
        public static string DiretorioBuscarPrecoElgin
        {
            get { return Properties.Settings.Default.DiretorioCargaBalancaElgin; }
            set { Properties.Settings.Default.DiretorioCargaBalancaElgin = value; Properties.Settings.Default.Save(); }
        }

        #endregion

        #region 'Configurações do PDV (tbCaixaMaster)'

        public static string ChavePublica { get; set; } = string.Empty;
        public static Guid? Chave { get; set; }
        public static string Dominio { get; set; } = string.Empty;
        /// <summary>
        /// Until the PDV configuration replaces them, activation defaults to CNPJ (1), the server
        /// mode to SemServidor (0) and the admin screen to Completa (2).
        /// </summary>
        public static TpAtivacao TpAtivacaoPDV { get; set; } = TpAtivacao.CNPJ;
        public static TpServidor TpServidorPDV { get; set; } = TpServidor.SemServidor;
        public static TpTelaAdm TpTelaAdmPDV { get; set; } = TpTelaAdm.Completa;
        public static string WsEnvio { get; set; } = string.Empty;
        public static string WsRecebimento { get; set; } = string.Empty;
        public static string WsRetaguarda { get; set; } = string.Empty;
        public static string WsTerminalServer { get; set; } = string.Empty;
        public static string WsPosto { get; set; } = string.Empty;
        public static string TokenWsCadastro { get; set; } = string.Empty;
        public static string SalaoTerminal { get; set; } = string.Empty;

        /// <summary>
        /// Servidor da rede local (http://ip:8844/...) de cada endereço; vazio quando o endereço é outro.
        /// </summary>
        public static string WsIpEnvio { get { return RetornaIpServidor(WsEnvio); } }
        public static string WsIpRecebimento { get { return RetornaIpServidor(WsRecebimento); } }
        public static string WsIpRetaguarda { get { return RetornaIpServidor(WsRetaguarda); } }
        public static string WsIpTerminalServer { get { return RetornaIpServidor(WsTerminalServer); } }
        public static string WsIpPosto { get { return RetornaIpServidor(WsPosto); } }

        /// <summary>
        /// Retorno do Master na validação da chave do PDV (infoTerminal, dadosCobranca).
        /// </summary>
        public static XElement Xml_Modulos { get; set; }
        /// <summary>
        /// Follows Xml_Modulos, then its dadosCobranca element, then the linkCobranca attribute;
        /// the null-conditional chain hands null to Converte.CStringAtributo when any step is
        /// missing, including before Xml_Modulos is set, so the chain itself never throws a
        /// NullReferenceException.
        /// </summary>
        public static string LinkCobranca
        {
            get { return Converte.CStringAtributo(Xml_Modulos?.Element("dadosCobranca")?.Attribute("linkCobranca")); }
        }

        #endregion

        #region 'Loja e Caixa'

        /// <summary>
        /// Id_Loja is also sent as Id_LojaMaster to the pump and import data objects in this file,
        /// so a store id still at 0 reaches them as 0.
        /// </summary>
        public static int Id_Loja { get; set; }
        public static string Loja_Doc { get; set; } = string.Empty;
        public static string Loja_Nome { get; set; } = string.Empty;
        public static string Loja_UF { get; set; } = string.Empty;
        public static int Loja_CUF { get; set; }
        public static string Cabecalho1 { get; set; } = string.Empty;
        public static string Cabecalho2 { get; set; } = string.Empty;
        public static string Rodape1 { get; set; } = string.Empty;
        public static string Rodape2 { get; set; } = string.Empty;
        public static int Id_Caixa { get; set; }
        public static int Nro_Caixa { get; set; }
        public static string Moeda { get; set; } = "R$";

        public static int Id_Cliente_Padrao { get; set; }
        public static string Doc_Cliente_Padrao { get; set; } = string.Empty;
        public static int Id_Pagamento { get; set; }
        public static int Id_Plano { get; set; }
        public static int Id_TabPreco_Padrao { get; set; }
        public static string Descricao_TabPreco_Padrao { get; set; } = string.Empty;
        public static int Qtde_TabPrecos { get; set; }
        public static int Id_Transportadora_Padrao { get; set; }
        public static string Razao_Transportadora_Padrao { get; set; } = string.Empty;
        public static int Id_Regime_Padrao { get; set; }
        public static string StringConexaoRecepcoes { get; set; } = string.Empty;
        public static bool ProdutosComCodigoLetra { get; set; }

        #endregion

        #region 'Configurações da Loja (tbLojaConfigs)'

        /// <summary>
        /// Two decimal places for values, three for quantities and 50 rows per page are the
        /// defaults until the store configuration overwrites them.
        /// </summary>
        public static int Casas_Valor { get; set; } = 2;
        public static int Casas_Qtde { get; set; } = 3;
        public static Classe.code.Enum.TpCriptografia TipoCritografia { get; set; }
        public static string Certificado { get; set; } = string.Empty;
        public static string UrlCertificado { get; set; } = string.Empty;
        public static int RegistrosPagina { get; set; } = 50;
        public static TpPesqCodigo TpPesquisaCodigo { get; set; }
        /// <summary>
        /// A scale code length of 4 is the default until the store configuration replaces it.
        /// </summary>
        public static int TamanhoCodBalanca { get; set; } = 4;
        public static int TpFinalCodBalanca { get; set; }
        public static decimal DiferencaMaximaPermitida { get; set; }
        public static bool ConfrontarEtiquetaXBalanca { get; set; }
        public static bool Utilizar_Transportadora { get; set; }
        public static bool PermCadastrarCliente { get; set; }
        public static bool SolicitarClienteAbertura { get; set; }
        public static bool SolicitarVendedorAbertura { get; set; }
        public static int VincularParceiroVenda { get; set; }
        public static int TpMovImportacaoV4 { get; set; }
        public static int TpAmbNFCe { get; set; }
        public static bool NFCePermiteCancelamento30Min { get; set; }
        public static bool ContingenciaLocal { get; set; }
        public static int QrCodeConferencia { get; set; }
        public static int TimeoutTransmissaoFiscal { get; set; }
        public static bool PermitePosto { get; set; }
        public static bool PermiteEstoque { get; set; }
        public static bool PermiteEmissaoNFe { get; set; }
        public static bool PermiteContingencia { get; set; }
        public static bool PermiteIntegracaoFit { get; set; }
        public static bool PermitePedidoOnline { get; set; }
        public static bool PermiteConsultaEan { get; set; }
        public static bool PermMovimentacaoIntegrada { get; set; }
        public static string Cod_Produto_Generico { get; set; } = string.Empty;
        public static bool Utilizar_Edicao_Produto_Generico { get; set; }
        public static int TpAdicaoProduto { get; set; }
        public static int TpNroSequencialMovValores { get; set; }
        public static string OpcionaisGlobais { get; set; } = string.Empty;
        public static string CodigoProdutoPercentualGarcon { get; set; } = string.Empty;
        public static string CodigoProdutoCouvert { get; set; } = string.Empty;
        public static bool FidelidadeLocal { get; set; }
        public static bool FidelidadeOnline { get; set; }
        public static int TpAutenticacaoFidelidade { get; set; }
        public static bool Possui_FidelidadeTef { get; set; }
        public static bool MostrarInformacaoComplementarFidelidade { get; set; }
        public static bool EstornoFidelidadeOutrasFPags { get; set; }
        public static int TipoBaixaFidelidade { get; set; }
        public static int ImpressaoNotaPromissoriaFidelidade { get; set; }
        public static int DiasHistoricoPagamentos { get; set; }
        public static string Touchone_Email { get; set; } = string.Empty;
        public static string Touchone_Senha { get; set; } = string.Empty;
        public static string Touchone_TokenKeyMaster { get; set; } = string.Empty;
        public static bool IntegracaoTouchone { get; set; }
        public static bool IntegracaoCresceVendas { get; set; }
        public static string UrlAPITouchone { get; set; } = string.Empty;
        public static string UrlAPIPedidos { get; set; } = string.Empty;
        public static string UrlAPIPromocoes { get; set; } = string.Empty;
        public static string UrlAPISetores { get; set; } = string.Empty;
        public static string UrlAPIVale { get; set; } = string.Empty;
        public static string UrlAPIFiscal { get; set; } = string.Empty;
        public static string UrlAPIDanfe { get; set; } = string.Empty;
        public static string UrlAPIPropaganda { get; set; } = string.Empty;
        public static string UrlAPITributario { get; set; } = string.Empty;
        /// <summary>
        /// Each API base URL starts empty; clLicenciamento refuses to make its request while
        /// UrlAPILicenciamento is blank and reports that as an error.
        /// </summary>
        public static string UrlAPILicenciamento { get; set; } = string.Empty;
        public static string UrlAPIPag { get; set; } = string.Empty;
        public static string UrlAPICallebex { get; set; } = string.Empty;
        public static string Callebex_TokenKeyMaster { get; set; } = string.Empty;
        public static string CodCobranca { get; set; } = string.Empty;
        public static string SistemaId { get; set; } = string.Empty;
        public static string UrlHub { get; set; } = string.Empty;
        public static string StringConexaoHub { get; set; } = string.Empty;

        #endregion

        #region 'Configurações do Caixa (tbCaixaConfigs)'

        public static TpVisualizacaoTelaPrincipal TpVisualizacaoPrincipal { get; set; }
        public static bool ModoRetrato { get; set; }
        public static bool DesabilitarDivisorConta { get; set; }
        public static bool AberturaAutomaticaSessao { get; set; }
        public static int TempoResumoPags { get; set; }
        public static int ExibirLembreteUltVenda { get; set; }
        public static string LocalFilaEspera { get; set; } = string.Empty;
        public static int ColunasPreVenda { get; set; }
        public static TpIdentificacaoVenda TipoIdentificacaoVenda { get; set; }
        public static TpEnvioCadastros TpRecCadastros { get; set; }
        public static int AberturaGaveta { get; set; }
        public static int AberturaGavetaAntesMovValores { get; set; }
        public static int ViasImpressaoValores { get; set; } = 1;
        public static int TpModeloImpressaoValores { get; set; }
        /// <summary>
        /// The initializer matters here: without it the property would start at
        /// default(TpEnvioEmailEnum), which is ViaPrincipal (0), instead of NaoEnviar (3).
        /// </summary>
        public static TpEnvioEmailEnum TipoEnvioEmail { get; set; } = TpEnvioEmailEnum.NaoEnviar;
        /// <summary>
        /// The no-device values are spelled differently: the display starts as "NENHUM" and the
        /// scale below as "NENHUMA", so a check for an absent device has to use the spelling of
        /// that device.
        /// </summary>
        public static string TipoDisplay { get; set; } = "NENHUM";
        public static string PortaDisplay { get; set; } = string.Empty;
        public static int BaudDisplay { get; set; }
        public static string TipoParidadeDisplay { get; set; } = string.Empty;
        public static int DataBitsDisplay { get; set; }
        public static string StopBitDisplay { get; set; } = string.Empty;
        public static string TipoBalanca { get; set; } = "NENHUMA";
        public static string PortaBalanca { get; set; } = string.Empty;
        public static int BaudBalanca { get; set; }
        public static string TipoParidadeBalanca { get; set; } = string.Empty;
        public static int DataBitsBalanca { get; set; }
        public static string StopBitBalanca { get; set; } = string.Empty;
        public static bool LeitorSerial { get; set; }
        public static string PortaLeitorSerial { get; set; } = string.Empty;
        public static int BaudLeitorSerial { get; set; }
        public static string TipoParidadeLeitorSerial { get; set; } = string.Empty;
        public static int DataBitsLeitorSerial { get; set; }
        public static string StopBitLeitorSerial { get; set; } = string.Empty;
        public static int AtivacaoContingencia { get; set; }
        public static int TempoTentativaConexao { get; set; }
        public static int NFCeDiasBloqueioContingencia { get; set; }
        public static TpMetodoTef MetodoComunicacaoTef { get; set; }
        public static string SiTEF_IdLoja { get; set; } = string.Empty;
        public static string SiTEF_IPServidor { get; set; } = string.Empty;
        public static int SiTEF_TpModuloRecebimento { get; set; }
        public static string CNPJHomologacaoTEF { get; set; } = string.Empty;
        public static string SAFRAPAY_Token { get; set; } = string.Empty;
        public static string SAFRAPAY_ActivationCode { get; set; } = string.Empty;
        public static string ADITUM_ActivationCode { get; set; } = string.Empty;
        public static int TEF_AutorizarDesfazimento { get; set; }
        public static int SolicitarDadosPinPad { get; set; }
        public static bool SolicitarCodAutorizacaoPOS { get; set; }
        public static string CodAtivacaoSAT { get; set; } = string.Empty;
        public static string NomeDllSat { get; set; } = string.Empty;

        #endregion

        #region 'Sessão e Estado do PDV'

        /// <summary>
        /// Login_Master is the login passed to every terminal server call in clTerminalServer,
        /// while Id_Master goes to the data objects that load pumps and import orders.
        /// </summary>
        public static int Id_Master { get; set; }
        public static string Login_Master { get; set; } = string.Empty;
        public static string Usuario_Master { get; set; } = string.Empty;
        /// <summary>
        /// Nullable; it goes to the import object as IdSessao unchanged, so a missing session
        /// passes through as null.
        /// </summary>
        public static Guid? Id_Sessao { get; set; }
        public static bool ConexaoBD { get; set; }
        /// <summary>
        /// The clPostoServer polling loop checks this flag once per pass, so after it turns true
        /// the thread still finishes its current pass and may sleep up to five seconds before it
        /// ends.
        /// </summary>
        public static bool Fechou_Projeto { get; set; }
        public static bool ForcarAdm { get; set; }
        public static bool ForcarNFCeSP { get; set; }
        public static bool AutorizacaoSemDigVal { get; set; }
        public static int QtdConsultasNFe { get; set; } = 15;
        public static Window FrmInicial { get; set; }
        public static WindowState StatusTela { get; set; } = WindowState.Maximized;
        public static int HeightTela { get; set; }
        public static int WidthTela { get; set; }
        public static int NroVersaoCadastro { get; set; }
        public static int NroVersaoProduto { get; set; }
        public static bool PendenciaPromocoes { get; set; }
        public static string PrefixoComandaTouchone { get; set; } = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated before anything is
        /// added.
        /// </summary>
        public static List<ProdutoVasilhame> ProdutosVasilhame { get; set; } = new List<ProdutoVasilhame>();
        /// <summary>
        /// Formas de pagamento da impressora fiscal: Id da forma, descrição e se abre a gaveta.
        /// </summary>
        public static List<Tuple<int, string, bool?>> LstFpagEcf { get; set; } = new List<Tuple<int, string, bool?>>();
        /// <summary>
        /// Starts as an empty StatusOperacionalSat; PreenchePropriedades replaces the whole object
        /// rather than editing it, so a reference taken earlier keeps showing the old values.
        /// </summary>
        public static StatusOperacionalSat StatusSat { get; set; } = new StatusOperacionalSat();
        public static Classe.code.clNFe.Contingencia NfeContingencia { get; set; }
        public static List<Thread> thsistema { get; set; } = new List<Thread>();
        public static string Cor_PDV_UriLogoCliente { get; set; } = string.Empty;
        public static string Cor_PDV_UriLogoZenlenex { get; set; } = string.Empty;

        /// <summary>
        /// Versão do aplicativo como número (Major, Minor, Build e Revision: 4.1.0.1 = 40100001).
        /// </summary>
        public static int VersaoApp
        {
            get
            {
                System.Version xVersao = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return Converte.CInt(xVersao.Major.ToString("0") + xVersao.Minor.ToString("00") + xVersao.Build.ToString("00") + xVersao.Revision.ToString("000"));
            }
        }

        #endregion

        #region 'Objetos'

        /// <summary>
        /// Grid_PDV is built from Cor_PDV, so Cor_PDV must stay declared above it: static
        /// initializers in one file run top to bottom, and with the order swapped clGrid would
        /// receive null.
        /// </summary>
        public static clCores Cor_PDV { get; set; } = new clCores.CorPadrao();
        public static clGrid Grid_PDV { get; set; } = new clGrid(Cor_PDV);
        /// <summary>
        /// TerminalServer and SyncService exist from type initialization, while PostoServer stays
        /// null until a clPostoServer is assigned; Registro_RecolherEncerrantes reaches the pump
        /// client through Configuracoes.PostoServer, so it needs that assignment.
        /// </summary>
        public static clTerminalServer TerminalServer { get; set; } = new clTerminalServer();
        public static clPostoServer PostoServer { get; set; }
        public static clSyncService SyncService { get; set; } = new clSyncService();

        #endregion

        #endregion

        #region DadosEndereco

        /// <summary>
        /// A mutable struct: assigning or returning it copies all thirteen fields, so a change made
        /// to a copy is not seen in the original. In default(DadosCnpj) the strings are null and
        /// the ints 0, and RetNumero and RetTexto travel in the same value as the address data.
        /// </summary>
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
            ViaPrincipal = 0,
            Contingencia = 1,
            Ambos = 2,
            NaoEnviar = 3
        }

        /// <summary>
        /// Values 0 to 3 match the Win32 MAPVK_* constants by name, and the uint base type lets a
        /// member be cast straight to an unsigned argument.
        /// </summary>
        public enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0,
            MAPVK_VSC_TO_VK = 1,
            MAPVK_VK_TO_CHAR = 2,
            MAPVK_VSC_TO_VK_EX = 3
        }

        #endregion

        #region 'Configuracoes do ServidorLocal'

        /// <summary>
        /// Pack = 1 removes alignment padding, giving Count at offset 0, Luid at 4 and Attr at 12,
        /// for 16 bytes in all. With default packing Luid would move to offset 8 and the struct
        /// would grow to 24 bytes, which changes what native code reading it sees.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;

            public long Luid;

            public int Attr;
        }

        #endregion

        #region 'Comunicação com Sys Integrado'

        /// <summary>
        /// Members have implicit values 0 to 3 in declaration order, so reordering them changes
        /// their numbers.
        /// </summary>
        public enum DirecaoRegistroGrid
        {
            Primeiro,
            Voltar,
            Avancar,
            Ultimo
        }

        /// <summary>
        /// Client for the pump service reached at Configuracoes.WsPosto. The constructor copies the
        /// pump settings and, when PortaIP is not blank, creates the SOAP client and starts a
        /// polling thread. Price sending, lane blocking and Registro_RecolherEncerrantes catch
        /// their own exceptions and report failure through RetNumero = 1 and RetTexto, returning
        /// false.
        /// </summary>
        public class clPostoServer : clPropriedades
        {
            /// <summary>
            /// These get-only values can be set only by the constructor, so changing a pump setting
            /// means building a new clPostoServer.
            /// </summary>
            public string PortaIP { get; }
            public string BaudPorta { get; }
            public int TimeoutComando { get; }
            public bool BloqueioInicial { get; }
            public int CasasDecimaisBomba { get; }
            public int WaitTime { get; }
            public int TpComunicacao { get; }

            /// <summary>
            /// Converted from the constructor's text with Converte.CGuid and exposed read-only
            /// through SenhaConsumo.
            /// </summary>
            private Guid? senhaconsumo = null;

            public Guid? SenhaConsumo { get { return senhaconsumo; } }
            public int LogConcentrador { get; }
            public int TpComandoAbastecida { get; }
            /// <summary>
            /// Public field, null until Registro_CarregarBicos replaces it with the list from
            /// PostoBicos.Registro_View.
            /// </summary>
            public List<Classe.code.clPosto.PostoBicos.Bicos> Bicos;

            public bool PreenchimentoObrigatorioEncerrantes { get; }
            public bool EnviarPrecosAutomaticamente { get; }
            public bool BloqueioPistaFechamento { get; }

            /// <summary>
            /// Computed on each read, so every access queries Configuracoes.RetornaServico for
            /// SERVICE_NAME again.
            /// </summary>
            public bool ServidorLocal
            {
                get { return Registro_RetornaServidorLocal(); }
            }

            /// <summary>
            /// 0 means the last check failed or WsPosto is empty. Registro_AlterarStatusPista
            /// stores 2 after blocking and 1 after unblocking; otherwise the field holds whatever
            /// Proc_TesteComunicacao returned. It starts at 1, so the first StatusServico read
            /// treats the service as up and triggers a refresh.
            /// </summary>
            private int statusservico = 1;

            /// <summary>
            /// Each read while the stored value is above 0 starts a new thread that reruns
            /// Registro_AtualizarStatus, but returns the value held before that thread finishes, so
            /// a caller sees the previous result. Once the value is not above 0, reads stop
            /// refreshing it; it rises again only through the polling loop,
            /// Registro_AlterarStatusPista or another Registro_AtualizarStatus call.
            /// </summary>
            public int StatusServico
            {
                get
                {
                    if (statusservico > 0)
                    {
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
                // PreenchimentoObrigatorioEncerrantes and BloqueioPistaFechamento hold the
                // negation of their converted flags, while EnviarPrecosAutomaticamente keeps its
                // flag as converted.
                PreenchimentoObrigatorioEncerrantes = !Converte.CBool(xPreenchimentoObrigatorioEncerrantes);
                EnviarPrecosAutomaticamente = Converte.CBool(xEnviarPrecosAutomaticamente);
                BloqueioPistaFechamento = !Converte.CBool(xBloqueioPistaFechamento);
                CasasDecimaisBomba = xCasasDecimaisBomba;

                // All settings are copied before this check, so a clPostoServer built with a blank
                // PortaIP still carries its configuration but has no client and no polling thread.
                if (string.IsNullOrWhiteSpace(PortaIP)) return;

                // The polling thread starts only when the client can be created; if
                // InstanciarServico fails here, the ServidorPosto getter retries creation on first
                // use.
                if (InstanciarServico())
                {
                    System.Threading.Thread t = new System.Threading.Thread(() =>
                    {
                        // Each pass refreshes statusservico, sends pump prices on the first pass
                        // only (unforced, so EnviarPrecosAutomaticamente decides), then waits 5000
                        // ms; the loop ends when Fechou_Projeto turns true.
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

            /// <summary>
            /// Created by InstanciarServico and reused for every later call.
            /// </summary>
            private JalviVan.Fit.wsPosto.PostoClient wsPostoClient;
            public JalviVan.Fit.wsPosto.PostoClient ServidorPosto
            {
                get
                {
                    // Creation is retried on each read while the field is null, and an exception
                    // is thrown only when that retry also fails.
                    if ((wsPostoClient == null) && !InstanciarServico())
                    {
                        throw new Exception("Servidor de Posto não instanciado");
                    }
                    return wsPostoClient;
                }
            }
            /// <summary>
            /// Service name passed to Configuracoes.RetornaServico to tell whether the pump service
            /// runs on this machine.
            /// </summary>
            public const string SERVICE_NAME = "Zenlenex Posto Server";

            /// <summary>
            /// Returns false instead of throwing, for example when WsPosto is empty or not a valid
            /// URI, since new EndpointAddress then throws and the catch turns that into false. On
            /// success wsPostoClient holds a fresh client that replaces any earlier one.
            /// </summary>
            private bool InstanciarServico()
            {
                try
                {
                    System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(0, 0, 0, 0, 500);
                    binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 0, 500);

                    // Message size, buffer and reader quotas are raised to Int32.MaxValue
                    // (2147483647), so large XML payloads such as the price list are not rejected
                    // by the default binding limits.
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                    binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                    binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                    binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsPosto);

                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);

                    wsPostoClient = new JalviVan.Fit.wsPosto.PostoClient(binding, endpoint);
                    wsPostoClient.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Anonymous;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            /// <summary>
            /// Sets statusservico to the service's reply when the call succeeds; an empty WsPosto,
            /// a failed client creation inside ServidorPosto or any call error all end at 0.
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
            /// Any exception from the lookup counts as no local service.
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
            /// <summary>
            /// This method reads only the database through PostoBicos, not the pump service, and
            /// any exception it raises reaches the caller.
            /// </summary>
            public void Registro_CarregarBicos()
            {
                Classe.code.clPosto.PostoBicos pBicos = new Classe.code.clPosto.PostoBicos { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                this.Bicos = pBicos.Registro_View();
            }
            /// <summary>
            /// The checks run in a fixed order. If posting is disabled, it returns true with
            /// nothing sent; a status of 0 fails with RetNumero 1; an unforced call with
            /// EnviarPrecosAutomaticamente off returns true. Only after these are prices built and
            /// sent. xForcar = true bypasses the automatic-send setting and is also passed to
            /// Registro_PrecoBicos.
            /// </summary>
            public bool Registro_AlterarPrecoBicos(bool xForcar = false)
            {
                try
                {
                    if (!Configuracoes.PermitePosto)
                        return true;

                    // Reading StatusServico here starts a background refresh but decides on the
                    // value from before it, so a service that just went down can still pass this
                    // check; the call below then fails and the catch reports it.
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

                    // The loading screen opens only after the checks, but the finally block hides
                    // it on every exit, including the early returns above.
                    Configuracoes.MostrarCarregando("Atualizando Preços das Bombas", "Aguarde enquanto realizamos a comunicação para Alterar os Preços das Bombas");

                    Classe.code.clPosto.PostoBicos pBicos = new Classe.code.clPosto.PostoBicos { StringConexao = Configuracoes.StringConexao };

                    // A null XML means PostoBicos could not build the price list, and its own
                    // RetTexto is passed on.
                    XElement pEnvio = pBicos.Registro_PrecoBicos(xForcar);
                    if (pEnvio == null)
                    {
                        RetNumero = 1;
                        RetTexto = pBicos.RetTexto;
                        return false;
                    }

                    int RetNumero1;
                    string RetTexto1;
                    // The XML is sent as one unindented string, and the service's result and
                    // message become this object's result.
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
            /// Uses the same guard order as Registro_AlterarPrecoBicos: disabled posting returns
            /// true and a status of 0 fails. The loading title then depends on xBloquear.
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
                    // Once the call returns without an exception, statusservico becomes 2 after a
                    // block and 1 after an unblock, so StatusServico reflects the lane state until
                    // the next status refresh replaces it.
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
            /// Uses the same guards, then asks PostoBicos for the logical pump numbers and sends
            /// them as an array; this method shows no loading screen and has no finally block.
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

                    // A null list means the query failed, and PostoBicos' RetTexto is passed on;
                    // an empty list is still sent.
                    List<string> bicosList = pBicos.Registro_ConsultasNumLogicoBicos();
                    if (bicosList == null)
                    {
                        RetNumero = 1;
                        RetTexto = pBicos.RetTexto;
                        return false;
                    }

                    int retNumero1;
                    string retTexto1;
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
        /// <summary>
        /// The sync server settings live in application settings and are saved on each assignment;
        /// ServicoAtivo records the result of the last reachability check.
        /// </summary>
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
            /// Starts true, so the service counts as active until the first
            /// Registro_AtualizarStatus runs.
            /// </summary>
            public bool ServicoAtivo { get; private set; } = true;

            /// <summary>
            /// Reads the settings through Configuracoes.SyncService and asks
            /// Funcoes.ConectividadeInternet about IpServidorSync, passing the value 2000.
            /// ServicoAtivo takes its answer, and is false when syncing is off or the check throws.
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
        /// Holds the terminal server settings plus the calls that check the server and pull its
        /// orders into a sale. Each call builds a new SOAP client through Cliente. Order import
        /// runs Registro_ImportarComanda, then Registro_ImportarPedido, then
        /// Registro_ConfirmarImportacao, and each step can also be called directly with the data
        /// the previous step would supply.
        /// </summary>
        public class clTerminalServer
        {
            public string PrefixoComanda { get; set; } = string.Empty;
            public decimal PercentualGarcon { get; set; }
            public int MesaInicial { get; set; }
            public int MesaFinal { get; set; }
            public ulong ComandaInicial { get; set; }
            public ulong ComandaFinal { get; set; }
            public string LocalBackupVendas { get; set; } = string.Empty;
            public int TpImpressaoSetor { get; set; }
            public int TpBeepSetor { get; set; }
            public int MinutosInativo { get; set; }
            public int DiasBackupOrcamento { get; set; }
            public int DeletarAbertos { get; set; }
            public string CabecalhoImpressao { get; set; } = string.Empty;
            public string RodapeImpressao { get; set; } = string.Empty;
            public int MinutosConfirmacaoAutomatica { get; set; }
            public bool SepararComandasPedidos { get; set; }
            public string CaminhoCatracaAdvances { get; set; } = string.Empty;
            public int TamanhoComandaCatraca { get; set; }
            public TerminalEnuns.TpModeloCatracaPrefixoEnum TpPrefixoComandaCatraca { get; set; }
            public bool PrefixoPedido { get; set; }
            public bool LogHabilitado { get; set; }
            public int CasasValor { get; set; }
            public int CasasQtde { get; set; }
            public int AgruparItens { get; set; }
            public decimal ValorMaximoConsulmo { get; set; }
            public TerminalEnuns.TpModeloTerminal ModeloTerminal { get; set; }
            public int ImprimirCancelamentoItem { get; set; }
            public bool BloquearPedidoAposImpressao { get; set; }
            public string CaminhoImpressoraConferencia { get; set; } = string.Empty;
            public int PeriodoHistorico { get; set; }

            /// <summary>
            /// Service name passed to Configuracoes.RetornaServico by ServidorLocal.
            /// </summary>
            public const string SERVICE_NAME = "Zenlenex Terminal";

            /// <summary>
            /// Resultado do último teste de comunicação com o Terminal Server (Registro_AtualizarStatus).
            /// </summary>
            public bool ServicoAtivo { get; private set; }

            /// <summary>
            /// Queried on each read; an exception in the lookup reads as false.
            /// </summary>
            public bool ServidorLocal
            {
                get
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
            }

            /// <summary>
            /// Falha da importação de um pedido: CancelarMov indica se a venda em andamento deve ser cancelada.
            /// </summary>
            public class ImportacaoException : Exception
            {
                public bool CancelarMov { get; set; }
                public XElement XmlRetorno { get; set; }

                public ImportacaoException(string message, bool xCancela, XElement xXmlRetorno) : base(message)
                {
                    CancelarMov = xCancela;
                    XmlRetorno = xXmlRetorno;
                }
            }

            /// <summary>
            /// A new client, binding and endpoint are made for each call, so the timeout is chosen
            /// per call: 2 seconds for the status check and 1 hour for order lookup, fetch and
            /// lock. An empty or invalid WsTerminalServer makes EndpointAddress throw here.
            /// </summary>
            private TerminalClient Cliente(TimeSpan xTimeout)
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = xTimeout;
                binding.ReceiveTimeout = xTimeout;
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = Int32.MaxValue;
                return new TerminalClient(binding, new EndpointAddress(Configuracoes.WsTerminalServer));
            }

            /// <summary>
            /// Only a reply of exactly 1 marks the service active; any other reply, an empty
            /// WsTerminalServer, or an exception (including the 2-second timeout) leaves
            /// ServicoAtivo false.
            /// </summary>
            public void Registro_AtualizarStatus()
            {
                if (Configuracoes.WsTerminalServer.Length > 0)
                {
                    try
                    {
                        ServicoAtivo = Cliente(new TimeSpan(0, 0, 2)).RetornaStatusServico() == 1;
                        return;
                    }
                    catch
                    {
                    }
                }
                ServicoAtivo = false;
            }

            /// <summary>
            /// Importa para a venda o pedido aberto da comanda informada.
            /// </summary>
            public XElement Registro_ImportarComanda(string xComanda, Guid? xIdMov, int xIdCadastro, string xDocumento, int xIdTransportadora, int xIdTabPreco, int xIdVendedor)
            {
                int xRetNumero;
                string xRetTexto;
                // Finds the open order for the pad under Login_Master; the call fills xRetTexto
                // and xRetNumero through out parameters.
                int xIdPedido = Cliente(new TimeSpan(1, 0, 0)).LocalizarPedidoComandaAberta(Configuracoes.Login_Master, xComanda, out xRetTexto, out xRetNumero);
                // A RetNumero of 1 or an order id of 0 or below both throw here with the service's
                // message, since there is no order to import.
                if (xRetNumero == 1 || xIdPedido <= 0)
                    throw new Exception(xRetTexto);

                return Registro_ImportarPedido(xIdPedido, xIdMov, xIdCadastro, xDocumento, xIdTransportadora, xIdTabPreco, xIdVendedor);
            }

            /// <summary>
            /// Busca o pedido no Terminal Server e o importa para a venda.
            /// </summary>
            public XElement Registro_ImportarPedido(int xIdPedido, Guid? xIdMov, int xIdCadastro, string xDocumento, int xIdTransportadora, int xIdTabPreco, int xIdVendedor)
            {
                int xRetNumero;
                string xRetTexto;
                // Fetches the order as XML text under the same login; a RetNumero of 1 or blank
                // XML throws with the service's message.
                string xXml = Cliente(new TimeSpan(1, 0, 0)).PedidoRetXml(Configuracoes.Login_Master, xIdPedido, out xRetTexto, out xRetNumero);
                if (xRetNumero == 1 || string.IsNullOrWhiteSpace(xXml))
                    throw new Exception(xRetTexto);

                return Registro_ConfirmarImportacao(xIdMov, xIdCadastro, xDocumento, xIdTransportadora, xIdTabPreco, xIdVendedor, xIdPedido, xXml);
            }

            /// <summary>
            /// Importa o XML do pedido na venda e bloqueia o pedido no Terminal Server, que passa a constar como importado.
            /// </summary>
            public XElement Registro_ConfirmarImportacao(Guid? xIdMov, int xIdCadastro, string xDocumento, int xIdTransportadora, int xIdTabPreco, int xIdVendedor, int xIdPedido, string xXmlPedido)
            {
                // The import object takes the session, store and master from Configuracoes, and
                // the sale, customer, carrier, price table and seller from the caller; the
                // nullable xIdMov passes through unchanged.
                clMovimentacao.Movimentacao_Importacoes xMov = new clMovimentacao.Movimentacao_Importacoes()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdSessao = Configuracoes.Id_Sessao,
                    IdMov = xIdMov,
                    IdDest = xIdCadastro,
                    DocDest = xDocumento,
                    IdTransp = xIdTransportadora,
                    TabPreco = xIdTabPreco,
                    IdVendedor = xIdVendedor
                };

                xMov.Registro_ImportacaoPreVendaOnline(xXmlPedido);
                // A local import failure throws ImportacaoException with CancelarMov false,
                // because it happens before the order is locked on the terminal server.
                if (xMov.RetNumero == 1)
                    throw new ImportacaoException(xMov.RetTexto, false, xMov.RetXml);

                int xRetNumero;
                string xRetTexto;
                // Itens já estão na venda: se o Terminal Server não registrar a importação, a venda é cancelada
                if (!Cliente(new TimeSpan(1, 0, 0)).PedidoBloquear(Configuracoes.Login_Master, xIdPedido, out xRetTexto, out xRetNumero) || xRetNumero == 1)
                    throw new ImportacaoException("Não foi possível realizar a Confirmação de Importação do Pedido. Detalhe: " + xRetTexto, true, xMov.RetXml);

                // Both steps succeeded, and the returned XML is the one produced by the local
                // import.
                return xMov.RetXml;
            }
        }

        /// <summary>
        /// Status Operacional do equipamento SAT, lido do retorno de ConsultarStatusOperacional.
        /// </summary>
        public class StatusOperacionalSat
        {
            /// <summary>
            /// No member has the value 0, so a fresh StatusOperacionalSat, such as the one set for
            /// a blank reply, has a CRet_Estado_Operacao of 0 with no name.
            /// </summary>
            public enum Estado_Operacao
            {
                BloqueioSefaz = 1,
                BloqueioContribuinte = 2,
                BloqueioAutonomo = 3,
                BloqueioParaDesativacao = 4
            }

            public string CRet_NumeroSerie { get; set; }
            public string CRet_Status_Lan { get; set; }
            /// <summary>
            /// Only the layout version starts as an empty string; the other text fields start null.
            /// </summary>
            public string CRet_Versao_Layout { get; set; } = string.Empty;
            public string CRet_Ultimo_CFeSat { get; set; }
            public DateTime CRet_DH_Ultima { get; set; }
            public Estado_Operacao CRet_Estado_Operacao { get; set; }
            public int Codigo_Sefaz { get; set; }
            public string Mensagem_Sefaz { get; set; }

            /// <summary>
            /// ESTADO_OPERACAO é o último campo do retorno, depois de CERT_VENCIMENTO.
            /// </summary>
            private class RetornoStatus : LorvaRix.Comunicacao.SAT.Retornos.ConsultarStatusOperacional
            {
                /// <summary>
                /// Parses xComando through the base class and adds EstadoOperacao, read with the
                /// base Texto method at position Dados + 22.
                /// </summary>
                public RetornoStatus(string xComando) : base(xComando) { }
                public string EstadoOperacao { get { return Texto(Dados + 22); } }
            }

            /// <summary>
            /// Atualiza StatusSat com o retorno do SAT; um retorno vazio (sem comunicação) deixa o status sem dados.
            /// </summary>
            public static void PreenchePropriedades(string xRetorno)
            {
                // A blank reply replaces StatusSat with an empty object instead of leaving the
                // previous device state in place.
                if (string.IsNullOrWhiteSpace(xRetorno))
                {
                    Configuracoes.StatusSat = new StatusOperacionalSat();
                    return;
                }

                RetornoStatus xStatus = new RetornoStatus(xRetorno);
                DateTime xDhUltima;
                // The last-transmission time must be exactly 14 digits in year, month, day, hour,
                // minute, second order; anything else, including a blank field, becomes
                // DateTime.MinValue instead of throwing.
                if (!DateTime.TryParseExact(xStatus.CRet_DH_Ultima, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out xDhUltima))
                    xDhUltima = DateTime.MinValue;

                // Builds a new object and assigns it only at the end, so StatusSat never holds a
                // half-filled status; the operation state text goes through Converte.CEnum into
                // Estado_Operacao.
                Configuracoes.StatusSat = new StatusOperacionalSat
                {
                    CRet_NumeroSerie = xStatus.CRet_NumeroSerie,
                    CRet_Status_Lan = xStatus.CRet_Status_Lan,
                    CRet_Versao_Layout = xStatus.CRet_Versao_Layout,
                    CRet_Ultimo_CFeSat = xStatus.CRet_Ultimo_CFeSat,
                    CRet_DH_Ultima = xDhUltima,
                    CRet_Estado_Operacao = Converte.CEnum<Estado_Operacao>(xStatus.EstadoOperacao),
                    Codigo_Sefaz = xStatus.Codigo_Sefaz,
                    Mensagem_Sefaz = xStatus.Mensagem_Sefaz
                };
            }
        }

        /// <summary>
        /// Desabilitado is an alias with the same value 0 as SemServidor, so the two cannot be told
        /// apart at run time and cannot both appear as switch cases; the value 1 has no name.
        /// </summary>
        public enum TpServidor
        {
            /// <summary>
            /// Não está conectado a nenhum servidor
            /// </summary>
            SemServidor = 0,

            /// <summary>
            /// Sem servidor: não envia nem recebe da retaguarda
            /// </summary>
            Desabilitado = SemServidor,

            /// <summary>
            /// Está conectado ao servidor por WebService
            /// </summary>
            WsWCF = 2,

            /// <summary>
            /// Indica se está Rodando Servidor Local
            /// </summary>
            ServidorLocal = 3
        }
        /// <summary>
        /// Each member carries an explicit number from 0 to 4, so reordering the lines keeps their
        /// values.
        /// </summary>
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

        public enum TipoTef
        {
            Dedito = 1
        }

        /// <summary>
        /// Recebimento de cadastros da retaguarda; os valores entre NaoReceber e AutomaticoPush recebem por data.
        /// </summary>
        public enum TpEnvioCadastros
        {
            NaoReceber = 0,
            AutomaticoPush = 2
        }

        /// <summary>
        /// TpPesquisaCodigo has no initializer, so it starts at Like (0) until the store
        /// configuration sets it.
        /// </summary>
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
            /// <summary>
            /// Values are implicit, Suprimento 0 through Gorjeta 7, so inserting or moving a member
            /// renumbers every member after it.
            /// </summary>
            Suprimento, // Adiciona dinheiro
            Sangria,    // Desembolsos para terceiros
            Abertura,   // Lancamento valores a dinheiro e no cheque para inicio de venda
            Fechamento, // Lançamento do resumo de vendas e recebimentos efetuados
            FechamentoSangria, // Retirada de valores recebidos para o fundo de caixa
            Despesa, // Despesa
            Receita, // Receita
            Gorjeta,  // Gorjeta
        }

        /// <summary>
        /// TpTelaAdmPDV starts at Completa (2), not at the enum default SemTelaAdm (0).
        /// </summary>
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

        /// <summary>
        /// Implicit values 0 to 2 in declaration order.
        /// </summary>
        public enum TpTelaConfiguracaoLeituraX
        {
            Salvar,
            Imprimir,
            SemTela
        }

        /// <summary>
        /// MetodoComunicacaoTef has no initializer, so it starts at PayGo (0) until the cashier
        /// configuration sets it.
        /// </summary>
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

        /// <summary>
        /// TpVisualizacaoPrincipal also has no initializer and starts at Normal (0).
        /// </summary>
        public enum TpVisualizacaoTelaPrincipal
        {
            Normal = 0,
            Grade = 1,
            Posto = 2,
            Simples = 3,
            Comandas = 4
        }

        /// <summary>
        /// Login to Terminal take 0 to 3, Finalizacao jumps to 10 and Saida to 999, so members
        /// added before Finalizacao take 4 onward without colliding with it.
        /// </summary>
        public enum TpTelaDisplay
        {
            Login,
            Permissao,
            Sessao,
            Terminal,
            Finalizacao = 10, // Para não atrapalhar na montagem do switch
            Saida = 999
        }
        /// <summary>
        /// TipoIdentificacaoVenda has no initializer and starts at Nenhum (0).
        /// </summary>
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
