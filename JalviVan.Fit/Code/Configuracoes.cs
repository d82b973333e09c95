/*
 * Validates this PDV at startup and loads its settings into the static fields shared by every part
 * of Configuracoes. Registro_ValidarPDV reads JalviVan.xml through LerArquivo, tests the database,
 * fills the tbCaixaMaster values through Registro_CarregarMaster, and checks the key with the
 * Master web service, falling back to a local check of the saved private key.
 * Registro_CarregarConfigV4 then loads the store, the cashier, device, fiscal and server settings.
 * Everything after LerArquivo depends on StringConexao, so the file must be read first. The rest
 * covers permission prompts, searching the local network, database size and cleanup, and the list
 * of system threads.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using CyveLix.Master.Code;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        #region Metodos

        #region Registro

        /// <summary>
        /// Lê o JalviVan.xml, testa o Banco de Dados, carrega as configurações do PDV (tbCaixaMaster) e valida a chave do PDV.
        /// </summary>
        public static Boolean Registro_ValidarPDV()
        {
            // Each step gates the next one. A missing file, a failed connection or an empty public
            // key returns false before the web service is ever called.
            try
            {
                // ConexaoBD is reset first so that a failed file read leaves it false instead of
                // keeping the value from an earlier call.
                ConexaoBD = false;
                if (!LerArquivo())
                    return false;

                // The connection test only opens and closes a connection. ConexaoBD is true when
                // RetNumero is 0 after AbreConexao.
                Conexao xConexao = new Conexao();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexao();
                ConexaoBD = xConexao.RetNumero == 0;
                xConexao.FecharConexao();
                if (!ConexaoBD)
                    return false;

                // This must run before the key check, because it fills ChavePublica and
                // TpAtivacaoPDV, and Registro_VerificarChavePrivadaWS reads both.
                Registro_CarregarMaster();
                if (String.IsNullOrWhiteSpace(ChavePublica))
                    return false;

                // When no ChavePrivada record exists, an empty string is passed on. If the web
                // service then cannot answer, the local check rejects that empty key.
                clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.ChavePrivada);
                return Registro_VerificarChavePrivadaWS(ChavePublica, xPDV.RetNumero == 0 ? xPDV.VConfig : string.Empty);
            }
            catch (Exception ex)
            {
                // Any exception is logged under "ValidarPDV" and the PDV is treated as not valid.
                Log.SalvarLogDia("ValidarPDV", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Validação da chave privada sem o Master: a chave precisa estar dentro do vencimento informado pelo Master.
        /// </summary>
        private static Boolean Registro_ValidarChavePrivadaLocal(String xChavePublica, String xChavePrivada)
        {
            // Both keys are required. A blank value on either side returns false without
            // decrypting anything.
            try
            {
                if (String.IsNullOrWhiteSpace(xChavePublica) || String.IsNullOrWhiteSpace(xChavePrivada))
                    return false;

                // The decrypted private key holds three '|' fields: expiry, time of the last
                // validation and a status that must be "0". This is the same layout
                // Registro_VerificarChavePrivadaWS writes when the Master releases the terminal,
                // so only a key saved by a release passes here.
                String[] xDados = Criptografia.Descriptografar(xChavePrivada).Split('|');
                if (xDados.Length < 3 || xDados[2] != "0")
                    return false;

                DateTime xVencimento = Converte.CDate(xDados[0], false);
                DateTime xUltimaValidacao = Converte.CDate(xDados[1], false);
                // Chave vencida, ou com a última validação no Master depois da data atual (relógio atrasado), é recusada
                if (xVencimento.Date < DateTime.Now.Date || xUltimaValidacao > DateTime.Now)
                    return false;

                // The document is the first '|' field of the decrypted public key, in upper case.
                // It is the key that decrypts the Modulos record, matching how the web service
                // path encrypts that record.
                String xDoc = Criptografia.Descriptografar(xChavePublica).Split('|')[0].ToUpper();
                clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.Modulos);
                // A missing or empty Modulos record leaves Xml_Modulos as it was, and the key is
                // still accepted.
                if (xPDV.RetNumero == 0 && xPDV.VConfig.Length > 0)
                    Xml_Modulos = XElement.Parse(Criptografia.Descriptografar(xPDV.VConfig, xDoc));

                return true;
            }
            catch (Exception ex)
            {
                // Decryption or date errors end up here and are logged, so a damaged key counts as
                // invalid instead of stopping startup.
                Log.SalvarLogDia("ValidarPDV", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Remove a chave deste PDV (pública, privada e módulos); uma nova chave só é obtida na ativação, junto ao Master.
        /// </summary>
        private static Boolean Registro_GerarNovaChave(clPDV xPDV, out String xTexto)
        {
            // The three records are cleared in order. The first save that fails stops the loop and
            // returns that error, so records cleared before it stay empty.
            xTexto = string.Empty;
            foreach (clPDV.TpRegMaster xRegistro in new[] { clPDV.TpRegMaster.ChavePublica, clPDV.TpRegMaster.ChavePrivada, clPDV.TpRegMaster.Modulos })
            {
                xPDV.Registro_SalvarMaster(xRegistro, string.Empty);
                if (xPDV.RetNumero == 1)
                {
                    xTexto = xPDV.RetTexto;
                    return false;
                }
            }
            // The in-memory key and modules are cleared as well, so nothing loaded earlier
            // survives in this session.
            ChavePublica = string.Empty;
            Xml_Modulos = null;
            xTexto = "A chave deste PDV foi removida. Realize a ativação do PDV novamente.";
            // The result is false even on success, so the validation that called this ends as
            // failed and the user is sent back to activation.
            return false;
        }

        /// <summary>
        /// Carrega as configurações do PDV gravadas em tbCaixaMaster.
        /// </summary>
        private static void Registro_CarregarMaster()
        {
            // One clPDV is reused for every lookup. Each call overwrites RetNumero and VConfig, so
            // the lambda reads them right after its own lookup.
            clPDV xPDV = new clPDV() { StringConexao = StringConexao };
            Func<clPDV.TpRegMaster, String> xValor = xRegistro =>
            {
                xPDV.Registro_LocalizarCod(xRegistro);
                // A record that is not found gives an empty string instead of the text of the
                // previous lookup.
                return xPDV.RetNumero == 0 ? xPDV.VConfig : string.Empty;
            };

            ChavePublica = xValor(clPDV.TpRegMaster.ChavePublica);
            Chave = Converte.CGuid(xValor(clPDV.TpRegMaster.Chave));
            Dominio = xValor(clPDV.TpRegMaster.Dominio);
            // Only the number stored for Dominio selects domain activation. Any other value,
            // including an empty record that converts to 0 or an unknown number, falls back to
            // CNPJ.
            TpAtivacaoPDV = Converte.CInt(xValor(clPDV.TpRegMaster.TpAtivacao)) == (int)TpAtivacao.Dominio ? TpAtivacao.Dominio : TpAtivacao.CNPJ;
            TpServidorPDV = Converte.CEnum<TpServidor>(xValor(clPDV.TpRegMaster.TpServidor));
            TpTelaAdmPDV = Converte.CEnum<TpTelaAdm>(xValor(clPDV.TpRegMaster.TpTela));
            WsEnvio = xValor(clPDV.TpRegMaster.WsEnvio);
            WsRecebimento = xValor(clPDV.TpRegMaster.WsRecebimento);
            WsRetaguarda = xValor(clPDV.TpRegMaster.WsRetaguarda);
            WsTerminalServer = xValor(clPDV.TpRegMaster.WsTerminalServer);
            WsPosto = xValor(clPDV.TpRegMaster.WsPosto);
            TokenWsCadastro = xValor(clPDV.TpRegMaster.TokenWsRecebimento);
            // The receiving token is kept in two places: TokenWsCadastro and the clSync receiver.
            // The sending and back-office tokens go only to clSync.
            clSync.Recebimentos.TokenWs = TokenWsCadastro;
            clSync.Envios.TokenWs = xValor(clPDV.TpRegMaster.TokenWsEnvio);
            clSync.Retaguarda.TokenWs = xValor(clPDV.TpRegMaster.TokenWsRetaguarda);
            SalaoTerminal = xValor(clPDV.TpRegMaster.SalaoTerminal);
        }

        /// <summary>
        /// Grava as configurações do PDV (tbCaixaMaster) e as locais (JalviVan.xml). Retorna o erro, ou vazio.
        /// </summary>
        public static String Registro_SalvarMaster(TpAtivacao? xTpAtivacao, TpServidor xTpServidor, TpTelaAdm xTpTelaAdm, Guid? xChave, String xDominio,
                                                   String xWsEnvio, String xWsRecebimento, String xWsRetaguarda, String xWsTerminalServer, String xWsPosto,
                                                   String xPrefixoLoginCartao, String xImpressoraEtiqueta, Int32 xIdEtiquetaPadrao, String xLocalBackupBD, Int32 xDiasArmazenamentoBackup,
                                                   String xLocalBackupVendas, clMovimentacao.Movimentacao_Status.TpBackupVendas xTipoBackupVendas,
                                                   Boolean xTecladoVirtual, Boolean xAltaQualidade, Boolean xAutoAtendimento)
        {
            try
            {
                // The records are written in this order. TpAtivacao and Chave are added after the
                // list only when the caller passes them, so a null leaves the saved value
                // untouched.
                List<Tuple<clPDV.TpRegMaster, String>> xRegistros = new List<Tuple<clPDV.TpRegMaster, String>>
                {
                    Tuple.Create(clPDV.TpRegMaster.TpServidor, ((int)xTpServidor).ToString()),
                    Tuple.Create(clPDV.TpRegMaster.TpTela, ((int)xTpTelaAdm).ToString()),
                    Tuple.Create(clPDV.TpRegMaster.Dominio, Converte.CString(xDominio)),
                    Tuple.Create(clPDV.TpRegMaster.WsEnvio, Converte.CString(xWsEnvio)),
                    Tuple.Create(clPDV.TpRegMaster.WsRecebimento, Converte.CString(xWsRecebimento)),
                    Tuple.Create(clPDV.TpRegMaster.WsRetaguarda, Converte.CString(xWsRetaguarda)),
                    Tuple.Create(clPDV.TpRegMaster.WsTerminalServer, Converte.CString(xWsTerminalServer)),
                    Tuple.Create(clPDV.TpRegMaster.WsPosto, Converte.CString(xWsPosto))
                };
                if (xTpAtivacao.HasValue)
                    xRegistros.Add(Tuple.Create(clPDV.TpRegMaster.TpAtivacao, ((int)xTpAtivacao.Value).ToString()));
                if (xChave.HasValue)
                    xRegistros.Add(Tuple.Create(clPDV.TpRegMaster.Chave, xChave.Value.ToString()));

                clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                // Saving stops at the first record that fails and returns its error. Records
                // written before it stay saved, and JalviVan.xml is not rewritten in that case.
                foreach (var xRegistro in xRegistros)
                {
                    xPDV.Registro_SalvarMaster(xRegistro.Item1, xRegistro.Item2);
                    if (xPDV.RetNumero == 1)
                        return xPDV.RetTexto;
                }

                String xErro;
                // The local file is written only after every tbCaixaMaster record was saved. The
                // placeholders "@StringPadrao" and "@LocalPadrao" are resolved inside
                // CriarArquivoConfiguracao.
                if (!CriarArquivoConfiguracao(out xErro, StringConexao, xPrefixoLoginCartao, xImpressoraEtiqueta, xIdEtiquetaPadrao, xLocalBackupBD, xDiasArmazenamentoBackup,
                                              xLocalBackupVendas, xTipoBackupVendas, xTecladoVirtual, xAltaQualidade, xAutoAtendimento))
                    return xErro;

                // Both sources are read back so that the static fields show what was actually
                // stored, including placeholders that were replaced by the default paths and
                // connection.
                LerArquivo();
                Registro_CarregarMaster();
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are returned as text, never thrown. An empty string is the only sign of
                // success.
                return ex.Message;
            }
        }

        private static String ArquivoConfiguracao
        {
            // The file sits in Funcoes.CurrentDirectory, so reading and writing always use the
            // same path.
            get { return Path.Combine(Funcoes.CurrentDirectory, "JalviVan.xml"); }
        }

        /// <summary>
        /// Grava o JalviVan.xml. "@StringPadrao" e "@LocalPadrao" gravam a conexão e as pastas de backup padrão.
        /// </summary>
        public static Boolean CriarArquivoConfiguracao(out String xErro, String xStringConexao, String xPrefixoLoginCartao, String xImpressoraEtiqueta, Int32 xIdEtiquetaPadrao,
                                                       String xLocalBackupBD, Int32 xDiasArmazenamentoBackup, String xLocalBackupVendas,
                                                       clMovimentacao.Movimentacao_Status.TpBackupVendas xTipoBackupVendas,
                                                       Boolean xTecladoVirtual, Boolean xAltaQualidade, Boolean xAutoAtendimento)
        {
            xErro = string.Empty;
            try
            {
                // "@StringPadrao" is replaced by the connection string from the application
                // settings. Each "@LocalPadrao" becomes a folder under the current directory:
                // Backup for the database and BackupVendas for sales.
                if (xStringConexao == "@StringPadrao") xStringConexao = Properties.Settings.Default.dbjalvivanfitConnectionString;
                if (xLocalBackupBD == "@LocalPadrao") xLocalBackupBD = Path.Combine(Funcoes.CurrentDirectory, "Backup");
                if (xLocalBackupVendas == "@LocalPadrao") xLocalBackupVendas = Path.Combine(Funcoes.CurrentDirectory, "BackupVendas");

                // The data set name and the table name "JalviVan" must stay as they are, because
                // LerArquivo looks for the table by that name.
                DataSet xDs = new DataSet("dsZenlenexConexao");
                DataTable xTabela = xDs.Tables.Add("JalviVan");
                string[] xColunas = { "StringConexao", "PrefixoLoginCartao", "ImpressoraEtiqueta", "IdEtiquetaPadrao", "LocalBackupBD", "DiasArmazenamentoBackup",
                                      "LocalBackupVendas", "TipoBackupVendas", "TecladoVirtual", "AltaQualidade", "AutoAtendimento" };
                foreach (string xColuna in xColunas)
                    xTabela.Columns.Add(xColuna);
                // Every value is stored as text in one row. Booleans become "1" or "0" and the
                // backup type becomes its enum number, for example true and false give "1" and
                // "0".
                xTabela.Rows.Add(Converte.CString(xStringConexao), Converte.CString(xPrefixoLoginCartao), Converte.CString(xImpressoraEtiqueta), xIdEtiquetaPadrao.ToString(),
                                 Converte.CString(xLocalBackupBD), xDiasArmazenamentoBackup.ToString(), Converte.CString(xLocalBackupVendas), ((int)xTipoBackupVendas).ToString(),
                                 xTecladoVirtual ? "1" : "0", xAltaQualidade ? "1" : "0", xAutoAtendimento ? "1" : "0");
                // WriteXml replaces the whole file, so columns not listed above are lost from an
                // older file.
                xDs.WriteXml(ArquivoConfiguracao);
                return true;
            }
            catch (Exception ex)
            {
                // The message carries the exception text, and the caller returns it to the user
                // unchanged.
                xErro = "Não foi possível gravar o arquivo de configuração. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Lê o JalviVan.xml nas configurações locais; as colunas que o arquivo não tem ficam com o valor padrão.
        /// </summary>
        public static Boolean LerArquivo()
        {
            try
            {
                // A missing file, or a file without the "JalviVan" table or without a row, throws
                // here and ends up as false. Only the first row is read.
                DataSet xDs = new DataSet("dsZenlenexConexao");
                xDs.ReadXml(ArquivoConfiguracao);
                DataRow xLinha = xDs.Tables["JalviVan"].Rows[0];
                // A column that the file does not have gives null. Converte then turns it into an
                // empty string, 0 or false, so older files without newer columns still load.
                Func<String, object> xValor = xColuna => xLinha.Table.Columns.Contains(xColuna) ? xLinha[xColuna] : null;

                StringConexao = Converte.CString(xValor("StringConexao"));
                PrefixoLoginCartao = Converte.CString(xValor("PrefixoLoginCartao"));
                ImpressoraEtiqueta = Converte.CString(xValor("ImpressoraEtiqueta"));
                IdEtiquetaPadrao = Converte.CInt(xValor("IdEtiquetaPadrao"));
                LocalBackupBD = Converte.CString(xValor("LocalBackupBD"));
                DiasArmazenamentoBackup = Converte.CInt(xValor("DiasArmazenamentoBackup"));
                LocalBackupVendas = Converte.CString(xValor("LocalBackupVendas"));
                TipoBackupVendas = Converte.CEnum<clMovimentacao.Movimentacao_Status.TpBackupVendas>(xValor("TipoBackupVendas"));
                TecladoVirtual = Converte.CBool(xValor("TecladoVirtual"));
                AltaQualidade = Converte.CBool(xValor("AltaQualidade"));
                AutoAtendimento = Converte.CBool(xValor("AutoAtendimento"));
                // The file is accepted only when it has a connection string. The other values may
                // all be empty.
                return StringConexao.Length > 0;
            }
            catch (Exception ex)
            {
                // Read errors are logged under "LerArquivo". The caller only sees false.
                Log.SalvarLogDia("LerArquivo", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Servidor de um endereço da rede local (http://ip:8844/...); vazio para outros endereços.
        /// </summary>
        private static String RetornaIpServidor(String xUrl)
        {
            Uri xUri;
            if (Uri.TryCreate(Converte.CString(xUrl), UriKind.Absolute, out xUri) && xUri.Scheme == Uri.UriSchemeHttp && xUri.Port == 8844)
                return xUri.Host;
            return string.Empty;
        }

        /// <summary>
        /// Volta as configurações carregadas ao estado inicial. Com xManterLogin o usuário e a sessão continuam.
        /// </summary>
        public static void ZerarVariaveis(Boolean xManterLogin)
        {
            // Clears everything tied to the loaded PDV, store and cashier. The contingency worker
            // is told to finish its thread before its reference is dropped.
            ConexaoBD = false;
            Xml_Modulos = null;
            ChavePublica = string.Empty;
            Chave = null;
            Id_Loja = 0;
            Id_Caixa = 0;
            Nro_Caixa = 0;
            NfeContingencia?.Registro_FinalizarThread();
            NfeContingencia = null;
            // The SAT status and the payment list get fresh empty objects instead of null, so code
            // that reads them after a reset still finds an instance.
            StatusSat = new StatusOperacionalSat();
            LstFpagEcf = new List<Tuple<int, string, bool?>>();
            // The login fields and the session are kept only when xManterLogin is true, for
            // example when settings are reloaded for the same user.
            if (!xManterLogin)
            {
                Id_Master = 0;
                Login_Master = string.Empty;
                Usuario_Master = string.Empty;
                Id_Sessao = null;
            }
        }

        /// <summary>
        /// Cria as integrações de pagamento com as configurações carregadas (Configuracoes.Integracoes.cs).
        /// </summary>
        static partial void Registro_CarregarIntegracoes();

        /// <summary>
        /// Carrega a loja, o caixa e as configurações da loja (tbLojaConfigs) e do caixa (tbCaixaConfigs).
        /// </summary>
        public static Boolean Registro_CarregarConfigV4()
        {
            try
            {
                // The store is read first because its IdLoja scopes every lookup below. If it is
                // not found, a message is shown and nothing after this runs.
                clConfiguracao.Loja_Dados xLoja = new clConfiguracao.Loja_Dados() { StringConexao = StringConexao, Id_Master = 999 };
                xLoja.Registro_LocalizarID();
                if (xLoja.RetNumero == 1)
                {
                    MostrarMensagem("Carregar Configurações", "Não foi possível localizar os dados da Loja. Detalhe: " + xLoja.RetTexto, Mensagem.TpMensagem.Erro);
                    return false;
                }
                Id_Loja = xLoja.IdLoja;
                Loja_Doc = xLoja.Doc;
                // The trade name is preferred. When it is empty, the legal name is used.
                Loja_Nome = xLoja.Fant.Length > 0 ? xLoja.Fant : xLoja.XNome;
                Loja_UF = xLoja.Uf;
                // The state code is the first two digits of the municipality code, by integer
                // division. For example 3550308 / 100000 = 35.
                Loja_CUF = xLoja.CMun / 100000;
                Cabecalho1 = xLoja.XNome;
                Cabecalho2 = "CNPJ: " + Funcoes.FormataDocumento(xLoja.Doc);

                // The cashier is found by this PDV's Chave loaded by Registro_CarregarMaster. It
                // must belong to the store just loaded.
                clCaixa.Caixa_Dados xCaixa = new clCaixa.Caixa_Dados() { StringConexao = StringConexao, Id_Master = 999, Id_LojaMaster = Id_Loja, Chave = Converte.CString(Chave) };
                xCaixa.Registro_LocalizarChave();
                if (xCaixa.RetNumero == 1)
                {
                    MostrarMensagem("Carregar Configurações", "Não foi possível localizar o Caixa deste PDV. Detalhe: " + xCaixa.RetTexto, Mensagem.TpMensagem.Erro);
                    return false;
                }
                Id_Caixa = xCaixa.IdCaixa;
                Nro_Caixa = xCaixa.NumCaixa;

                // Store settings are read through a single Registro_LocalizarConfigs call. Cashier
                // settings have no such step, and every C call runs its own Registro_LocalizarCod.
                clConfiguracao.Loja_Configuracao xLojaConfig = new clConfiguracao.Loja_Configuracao() { StringConexao = StringConexao, Id_Master = 999, Id_LojaMaster = Id_Loja };
                xLojaConfig.Registro_LocalizarConfigs();
                clCaixa.Caixa_Config xCaixaConfig = new clCaixa.Caixa_Config() { StringConexao = StringConexao, Id_Master = 999, Id_LojaMaster = Id_Loja, IdCaixa = Id_Caixa };

                // Valor da configuração; null quando ela não existe. Códigos que o sistema já usa: loja 99, 101, 102, 120,
                // 326, 900-908, 910, 919, 920, 1501, 1502 e caixa 50, 60, 94-96; os demais (impressoras: caixa 51-59 e 61-69) foram escolhidos em faixas livres
                // ao lado deles e devem seguir os da base da loja.
                Func<int, string> L = xCod => xLojaConfig.Registro_RetornaConfig(xCod);
                Func<int, string> C = xCod =>
                {
                    xCaixaConfig.Registro_LocalizarCod(xCod);
                    return xCaixaConfig.RetNumero == 0 ? xCaixaConfig.VConfig : null;
                };
                Func<string, int, int> I = (xValor, xPadrao) => xValor == null ? xPadrao : Converte.CInt(xValor);

                #region Loja

                // Store values are assigned before the TerminalServer block, which takes
                // Casas_Valor and Casas_Qtde as its own defaults.
                TipoCritografia = Converte.CEnum<Classe.code.Enum.TpCriptografia>(L(99));
                Casas_Valor = I(L(101), 2);
                Casas_Qtde = I(L(102), 3);
                Certificado = Converte.CString(L(120));
                UrlCertificado = Converte.CString(L(121));
                Rodape1 = Converte.CString(L(130));
                Rodape2 = Converte.CString(L(131));
                // A missing page size gives 50 rows. A missing scale code size gives 4.
                RegistrosPagina = I(L(132), 50);
                TpPesquisaCodigo = Converte.CEnum<TpPesqCodigo>(L(133));
                TamanhoCodBalanca = I(L(134), 4);
                TpFinalCodBalanca = Converte.CInt(L(135));
                DiferencaMaximaPermitida = Converte.CDecimal(L(136));
                ConfrontarEtiquetaXBalanca = Converte.CBool(L(137));

                Id_Cliente_Padrao = Converte.CInt(L(326));
                Id_Transportadora_Padrao = Converte.CInt(L(327));
                Utilizar_Transportadora = Converte.CBool(L(328));
                PermCadastrarCliente = Converte.CBool(L(329));
                Id_Regime_Padrao = Converte.CInt(L(330));
                SolicitarClienteAbertura = Converte.CBool(L(331));
                SolicitarVendedorAbertura = Converte.CBool(L(332));
                VincularParceiroVenda = Converte.CInt(L(333));
                TpMovImportacaoV4 = Converte.CInt(L(334));

                TpAmbNFCe = Converte.CInt(L(520));
                NFCePermiteCancelamento30Min = Converte.CBool(L(521));
                ContingenciaLocal = Converte.CBool(L(522));
                QrCodeConferencia = Converte.CInt(L(523));
                TimeoutTransmissaoFiscal = Converte.CInt(L(524));

                PermitePosto = Converte.CBool(L(701));
                PermiteEstoque = Converte.CBool(L(702));
                PermiteEmissaoNFe = Converte.CBool(L(703));
                PermiteContingencia = Converte.CBool(L(704));
                PermiteIntegracaoFit = Converte.CBool(L(705));
                PermitePedidoOnline = Converte.CBool(L(706));
                PermiteConsultaEan = Converte.CBool(L(707));
                PermMovimentacaoIntegrada = Converte.CBool(L(708));

                Cod_Produto_Generico = Converte.CString(L(910));
                Utilizar_Edicao_Produto_Generico = Converte.CBool(L(911));
                TpAdicaoProduto = Converte.CInt(L(912));
                TpNroSequencialMovValores = Converte.CInt(L(914));
                OpcionaisGlobais = Converte.CString(L(915));
                CodigoProdutoPercentualGarcon = Converte.CString(L(919));
                CodigoProdutoCouvert = Converte.CString(L(920));

                FidelidadeLocal = Converte.CBool(L(1010));
                FidelidadeOnline = Converte.CBool(L(1011));
                TpAutenticacaoFidelidade = Converte.CInt(L(1012));
                Possui_FidelidadeTef = Converte.CBool(L(1013));
                MostrarInformacaoComplementarFidelidade = Converte.CBool(L(1014));
                EstornoFidelidadeOutrasFPags = Converte.CBool(L(1015));
                TipoBaixaFidelidade = Converte.CInt(L(1016));
                ImpressaoNotaPromissoriaFidelidade = Converte.CInt(L(1017));
                DiasHistoricoPagamentos = Converte.CInt(L(1018));

                Touchone_Email = Converte.CString(L(1501));
                Touchone_Senha = Converte.CString(L(1502));
                Touchone_TokenKeyMaster = Converte.CString(L(1503));
                IntegracaoTouchone = Converte.CBool(L(1504));
                IntegracaoCresceVendas = Converte.CBool(L(1505));
                UrlAPITouchone = Converte.CString(L(1506));
                UrlAPIPedidos = Converte.CString(L(1507));
                UrlAPIPromocoes = Converte.CString(L(1508));
                UrlAPISetores = Converte.CString(L(1509));

                UrlAPIVale = Converte.CString(L(1601));
                UrlAPIFiscal = Converte.CString(L(1602));
                UrlAPIDanfe = Converte.CString(L(1603));
                UrlAPIPropaganda = Converte.CString(L(1604));
                UrlAPITributario = Converte.CString(L(1605));
                UrlAPILicenciamento = Converte.CString(L(1606));
                UrlAPIPag = Converte.CString(L(1607));
                UrlAPICallebex = Converte.CString(L(1608));
                Callebex_TokenKeyMaster = Converte.CString(L(1609));
                CodCobranca = Converte.CString(L(1610));
                SistemaId = Converte.CString(L(1611));
                UrlHub = Converte.CString(L(1612));
                StringConexaoHub = Converte.CString(L(1613));

                #endregion

                #region Caixa

                // Cashier settings: screen layout, sale options and identification, then cash
                // drawer and value printouts, serial devices, printers, contingency and card
                // payment.
                TpVisualizacaoPrincipal = Converte.CEnum<TpVisualizacaoTelaPrincipal>(C(1));
                ModoRetrato = Converte.CBool(C(2));
                DesabilitarDivisorConta = Converte.CBool(C(3));
                AberturaAutomaticaSessao = Converte.CBool(C(4));
                TempoResumoPags = Converte.CInt(C(5));
                ExibirLembreteUltVenda = Converte.CInt(C(6));
                LocalFilaEspera = Converte.CString(C(7));
                ColunasPreVenda = I(C(8), 48);
                TipoIdentificacaoVenda = Converte.CEnum<TpIdentificacaoVenda>(C(9));
                TpRecCadastros = Converte.CEnum<TpEnvioCadastros>(C(10));

                AberturaGaveta = Converte.CInt(C(20));
                AberturaGavetaAntesMovValores = Converte.CInt(C(21));
                // A missing setting gives one printed copy of value movements.
                ViasImpressaoValores = I(C(22), 1);
                TpModeloImpressaoValores = Converte.CInt(C(23));
                // A missing email setting becomes NaoEnviar, through its number, before the enum
                // conversion.
                TipoEnvioEmail = Converte.CEnum<TpEnvioEmailEnum>(I(C(24), (int)TpEnvioEmailEnum.NaoEnviar));

                // A missing display or scale type becomes the text "NENHUM" or "NENHUMA". Any
                // other field of a missing device converts to empty or 0.
                TipoDisplay = C(30) ?? "NENHUM";
                PortaDisplay = Converte.CString(C(31));
                BaudDisplay = Converte.CInt(C(32));
                TipoParidadeDisplay = Converte.CString(C(33));
                DataBitsDisplay = Converte.CInt(C(34));
                StopBitDisplay = Converte.CString(C(35));
                TipoBalanca = C(36) ?? "NENHUMA";
                PortaBalanca = Converte.CString(C(37));
                BaudBalanca = Converte.CInt(C(38));
                TipoParidadeBalanca = Converte.CString(C(39));
                DataBitsBalanca = Converte.CInt(C(40));
                StopBitBalanca = Converte.CString(C(41));
                LeitorSerial = Converte.CBool(C(42));
                PortaLeitorSerial = Converte.CString(C(43));
                BaudLeitorSerial = Converte.CInt(C(44));
                TipoParidadeLeitorSerial = Converte.CString(C(45));
                DataBitsLeitorSerial = Converte.CInt(C(46));
                StopBitLeitorSerial = Converte.CString(C(47));
                // Impressoras: a primária (50-59) e a secundária, de contingência (60-69), cada uma com tpMov ("NFCe Sincrono" é a NFC-e, 20), modelo da
                // impressora, modelo de impressão, tipo de impressão, porta, baud, colunas, stop bits, data bits e paridade;
                // o que a secundária não tiver segue a primária.
                Func<Func<int, string>, int, clDispositivos.Impressora> Imp = (V, xCod) => new clDispositivos.Impressora(
                    V(xCod) == "NFCe Sincrono" ? 20 : I(V(xCod), 40), V(xCod + 1) ?? "N_GENERICA", V(xCod + 2) ?? "Mini", V(xCod + 3) ?? "Automático", Converte.CString(V(xCod + 4)),
                    Converte.CInt(V(xCod + 5)), I(V(xCod + 6), 48), Converte.CString(V(xCod + 7)), Converte.CInt(V(xCod + 8)), Converte.CString(V(xCod + 9)));
                // The list is rebuilt on each load. Index 0 is the primary printer and index 1 the
                // secondary.
                clDispositivos.Impressoras.Clear();
                // Each printer reads ten codes from its base. For example base 50 uses 50 to 59:
                // 50 is tpMov, where "NFCe Sincrono" becomes 20 and a missing value 40; 51 to 53
                // default to "N_GENERICA", "Mini" and "Automático"; 56 defaults to 48 columns.
                clDispositivos.Impressoras.Add(Imp(C, 50));
                // For the secondary printer each missing code falls back to the primary code ten
                // lower. For example, a missing 65 uses the baud rate in 55.
                clDispositivos.Impressoras.Add(Imp(xCod => C(xCod) ?? C(xCod - 10), 60));

                AtivacaoContingencia = Converte.CInt(C(71));
                TempoTentativaConexao = Converte.CInt(C(72));
                NFCeDiasBloqueioContingencia = Converte.CInt(C(73));

                MetodoComunicacaoTef = Converte.CEnum<TpMetodoTef>(C(80));
                SiTEF_IdLoja = Converte.CString(C(81));
                SiTEF_IPServidor = Converte.CString(C(82));
                SiTEF_TpModuloRecebimento = Converte.CInt(C(83));
                CNPJHomologacaoTEF = Converte.CString(C(84));
                SAFRAPAY_Token = Converte.CString(C(85));
                SAFRAPAY_ActivationCode = Converte.CString(C(86));
                ADITUM_ActivationCode = Converte.CString(C(87));
                TEF_AutorizarDesfazimento = Converte.CInt(C(88));
                SolicitarDadosPinPad = Converte.CInt(C(89));
                SolicitarCodAutorizacaoPOS = Converte.CBool(C(90));

                // The SAT activation code and library name come from cashier codes 612 and 613.
                CodAtivacaoSAT = Converte.CString(C(612));
                NomeDllSat = Converte.CString(C(613));

                #endregion

                #region Cores

                // Colors are built only when store code 900 exists. Otherwise Cor_PDV and Grid_PDV
                // keep whatever they held before this load.
                if (L(900) != null)
                {
                    // The first three values are read as integers and the next six as decimals
                    // with 5 places.
                    Cor_PDV = new clCores.CorPadrao(Converte.CInt(L(900)), Converte.CInt(L(901)), Converte.CInt(L(902)),
                                                    Converte.CDecimal(L(903), 5), Converte.CDecimal(L(904), 5), Converte.CDecimal(L(905), 5),
                                                    Converte.CDecimal(L(906), 5), Converte.CDecimal(L(907), 5), Converte.CDecimal(L(908), 5));
                    Grid_PDV = new clGrid(Cor_PDV);
                }

                #endregion

                #region Cadastros Padrão

                // The default customer supplies the document and payment used by sales. If the
                // lookup fails, both are cleared to empty and 0.
                clCadastro.Cadastro_Dados xCliente = new clCadastro.Cadastro_Dados() { StringConexao = StringConexao, Id_Master = 999, Id_LojaMaster = Id_Loja, IdCadastro = Id_Cliente_Padrao };
                xCliente.Registro_LocalizarID();
                Doc_Cliente_Padrao = xCliente.RetNumero == 0 ? xCliente.Doc : string.Empty;
                Id_Pagamento = xCliente.RetNumero == 0 ? xCliente.IdPagamento : 0;
                Id_Plano = Converte.CInt(L(916));

                // The name is cleared first, so a carrier that is missing or not found leaves it
                // empty instead of showing the previous one.
                Razao_Transportadora_Padrao = string.Empty;
                if (Id_Transportadora_Padrao > 0)
                {
                    clCadastro.Cadastro_Dados xTransportadora = new clCadastro.Cadastro_Dados() { StringConexao = StringConexao, Id_Master = 999, Id_LojaMaster = Id_Loja, IdCadastro = Id_Transportadora_Padrao };
                    xTransportadora.Registro_LocalizarID();
                    if (xTransportadora.RetNumero == 0) Razao_Transportadora_Padrao = xTransportadora.XNome;
                }

                Id_TabPreco_Padrao = clCadastro.Cadastro_Dados.Registro_LocalizarIdTabPreco(StringConexao, Id_Cliente_Padrao);
                // A null list of price tables is treated as empty, so the count is 0 and the
                // default description is empty.
                List<Classe.linq.tbProdutoTabPrecos> xTabPrecos = new clProduto.Produto_TabPreco() { StringConexao = StringConexao }.Registro_RetornaTabPrecos() ?? new List<Classe.linq.tbProdutoTabPrecos>();
                Qtde_TabPrecos = xTabPrecos.Count;
                Descricao_TabPreco_Padrao = Converte.CString(xTabPrecos.FirstOrDefault(x => x.pro_idTabPreco == Id_TabPreco_Padrao)?.pro_descTabPreco);

                clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                // A null count of products with letters in their code counts as 0, which gives
                // false.
                ProdutosComCodigoLetra = xPDV.Registro_ProdutosCodigoLetras().GetValueOrDefault() > 0;
                // The receptions connection reuses the server and credentials of StringConexao,
                // with only the catalog replaced by clPDV.DbRecepcoes.
                StringConexaoRecepcoes = new SqlConnectionStringBuilder(StringConexao) { InitialCatalog = clPDV.DbRecepcoes }.ConnectionString;

                #endregion

                #region Servidores

                // The table server settings come from store codes 1401 to 1430. Decimal places
                // 1422 and 1423 default to the store's own values, which is why the store section
                // runs first.
                TerminalServer = new clTerminalServer()
                {
                    PrefixoComanda = Converte.CString(L(1401)),
                    PercentualGarcon = Converte.CDecimal(L(1402), 3),
                    MesaInicial = Converte.CInt(L(1403)),
                    MesaFinal = Converte.CInt(L(1404)),
                    ComandaInicial = Converte.ToUlong(L(1405)),
                    ComandaFinal = Converte.ToUlong(L(1406)),
                    LocalBackupVendas = Converte.CString(L(1407)),
                    TpImpressaoSetor = Converte.CInt(L(1408)),
                    TpBeepSetor = Converte.CInt(L(1409)),
                    MinutosInativo = Converte.CInt(L(1410)),
                    DiasBackupOrcamento = Converte.CInt(L(1411)),
                    DeletarAbertos = Converte.CInt(L(1412)),
                    CabecalhoImpressao = Converte.CString(L(1413)),
                    RodapeImpressao = Converte.CString(L(1414)),
                    MinutosConfirmacaoAutomatica = Converte.CInt(L(1415)),
                    SepararComandasPedidos = Converte.CBool(L(1416)),
                    CaminhoCatracaAdvances = Converte.CString(L(1417)),
                    TamanhoComandaCatraca = Converte.CInt(L(1418)),
                    TpPrefixoComandaCatraca = Converte.CEnum<TelriZo.TerminalServer.Classe.Models.TerminalEnuns.TpModeloCatracaPrefixoEnum>(L(1419)),
                    PrefixoPedido = Converte.CBool(L(1420)),
                    LogHabilitado = Converte.CBool(L(1421)),
                    CasasValor = I(L(1422), Casas_Valor),
                    CasasQtde = I(L(1423), Casas_Qtde),
                    AgruparItens = Converte.CInt(L(1424)),
                    ValorMaximoConsulmo = Converte.CDecimal(L(1425)),
                    ModeloTerminal = Converte.CEnum<TelriZo.TerminalServer.Classe.Models.TerminalEnuns.TpModeloTerminal>(L(1426)),
                    ImprimirCancelamentoItem = Converte.CInt(L(1427)),
                    BloquearPedidoAposImpressao = Converte.CBool(L(1428)),
                    CaminhoImpressoraConferencia = Converte.CString(L(1429)),
                    PeriodoHistorico = Converte.CInt(L(1430))
                };
                TerminalServer.Registro_AtualizarStatus();

                // Posto settings come from store codes 1101 onward. Codes 1106 and 1114 default to
                // 1 and 3 when missing.
                PostoServer = new clPostoServer(Converte.CString(L(1101)), Converte.CString(L(1102)), Converte.CInt(L(1103)), Converte.CBool(L(1104)), Converte.CInt(L(1105)),
                                                I(L(1106), 1), Converte.CString(L(1107)), Converte.CInt(L(1108)), Converte.CInt(L(1109)), Converte.CInt(L(1111)),
                                                Converte.CInt(L(1112)), Converte.CInt(L(1113)), I(L(1114), 3));

                #endregion

                // Devices are started only after the cashier settings and the printer list are
                // filled, because they are configured from them.
                clDispositivos.Registro_InicializaEquipamentos();
                // Contingency emission starts only when a user is logged in (Id_Master above 0).
                // It uses the state code, the environment and the timing values loaded above.
                if (Id_Master > 0) Registro_IniciarEmissaoContingencia(Loja_CUF, TpAmbNFCe, TempoTentativaConexao, AtivacaoContingencia);
                // Payment integrations are created last, from the values loaded above. If no part
                // of the class implements this partial method, the language removes the call.
                Registro_CarregarIntegracoes();

                // The primary screen size is stored as whole pixels.
                HeightTela = (int)System.Windows.SystemParameters.PrimaryScreenHeight;
                WidthTela = (int)System.Windows.SystemParameters.PrimaryScreenWidth;

                return true;
            }
            catch (Exception ex)
            {
                // Any error shows a message and returns false. Fields assigned before the error
                // keep their new values.
                MostrarMensagem("Carregar Configurações", "Não foi possível carregar as configurações do PDV. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                return false;
            }
        }

        /// <summary>
        /// Asks the Master web service for this terminal's status, saves the resulting private key
        /// and modules, and handles blocks with a prompt. Any missing answer, unknown status or
        /// exception falls back to Registro_ValidarChavePrivadaLocal.
        /// </summary>
        private static Boolean Registro_VerificarChavePrivadaWS(String xChavePublica, String xChavePrivada)
        {
            try
            {
                // The encryption key is set before any encrypt or decrypt call below, including
                // the fallback to local validation.
                Criptografia.Chave = "<CRYPTO_KEY>";
                String xTexto = "";
                // The terminal identification sent to the Master is IP, machine name, an empty
                // field, app version and Windows version, joined with '|' and encrypted.
                String xIp = Funcoes.RetornaMaquinaIP() + "|" + Funcoes.RetornaMaquinaNome() +
                                    "||" + VersaoApp.ToString() + "|" + Funcoes.RetornaVersaoWindows();
                xIp = Criptografia.Criptografar(xIp);

                #region Validar no Master

                // The loop leaves only by break, when the terminal is released, or by a return.
                // Choosing "Tentar Novamente", or typing a wrong password for a new key, queries
                // the Master again.
                while (true)
                {

                    #region Validar Chave com o WS

                    WsMaster.Consultas wsConsultas = new WsMaster.Consultas();
                    // The document flag passed to the service is true for CNPJ activation and
                    // false for domain activation.
                    XElement xElChave = wsConsultas.Registro_Localizar_ChaveTerminal(
                                            WsMaster.Consultas.TpTerminal.PDV, xChavePublica, xIp,
                                            TpAtivacaoPDV != TpAtivacao.Dominio, true, false);

                    // With no answer or no infoTerminal element, the saved private key decides, so
                    // the PDV can start offline while that key has not expired.
                    if (xElChave == null || xElChave.Element("infoTerminal") == null)
                    {
                        return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
                    }


                    // For CNPJ activation, a valid docChave returned by the Master is written as
                    // the store document.
                    if (TpAtivacaoPDV == TpAtivacao.CNPJ && Funcoes.ValidaDocumento(xElChave.Element("infoTerminal").Attribute("docChave")?.Value))
                    {
                        clConfiguracao.Loja_Dados xLDados = new clConfiguracao.Loja_Dados
                        {
                            StringConexao = StringConexao,
                            Id_Master = 999999,
                            Doc = xElChave.Element("infoTerminal").Attribute("docChave").Value
                        };
                        xLDados.Registro_AtulizarDoc();
                    }

                    //atualizar config                    
                    clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                    xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.ChavePrivada);
                    // When no ChavePrivada record exists, IdConfig is set to 0 before the saves
                    // below use this same object.
                    if (xPDV.RetNumero == 1) xPDV.IdConfig = 0;

                    // A missing or unparsable vencTerm becomes DateTime.MinValue. A key saved with
                    // that expiry is rejected later by the local check.
                    Int32 xIndStatus = Converte.ToInt(xElChave.Element("infoTerminal").Attribute("indStatusTerm").Value);
                    DateTime? xVencimento = xElChave.Element("infoTerminal").Attribute("vencTerm") == null ? (DateTime?)null : Converte.ToDateNullable(xElChave.Element("infoTerminal").Attribute("vencTerm").Value);
                    if (!xVencimento.HasValue) xVencimento = DateTime.MinValue;

                    // The document from the public key is the key that encrypts the Modulos
                    // record. Registro_ValidarChavePrivadaLocal decrypts it with the same value.
                    String xDoc = Criptografia.Descriptografar(xChavePublica).Split('|')[0].ToUpper();

                    switch (xIndStatus)
                    {
                        //liberação
                        case 0:
                        // Statuses 0 and 2 release the terminal. The new private key is expiry,
                        // the time of this validation and "0", which is the layout the local check
                        // requires.
                        case 2:
                            xChavePrivada = Criptografia.Criptografar(Converte.CDate(xVencimento, false).ToShortDateString() +
                                        "|" + DateTime.Now.ToString() + "|" + "0");
                            break;

                        //bloqueio
                        case 1:
                            // Blocking statuses set the message and save a null private key, so a
                            // later offline start has no saved key to accept.
                            xTexto = "O PDV está bloqueado." +
                                     "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //cancelamento
                        case 3:
                            xTexto = "A chave do PDV foi desativada." +
                                     "\nEntre em contato com seu representante para maiores informações.";
                            xChavePrivada = null;
                            break;

                        //sem limite de Chaves
                        case 4:
                            xTexto = "A licença de uso do PDV não foi identificada." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem espaço para chave
                        case 8:
                            xTexto = "Não existe espaço disponível para Registrar a Chave deste PDV." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem chave
                        case 9:
                            xTexto = "A chave do PDV não foi identificada." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem Cnpj
                        case 10:
                            xTexto = "O " + (TpAtivacaoPDV == TpAtivacao.CNPJ ? "CNPJ" : "domínio") + " informado não foi identificado." +
                                    "\nEntre em contato com seu representate para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //erro
                        case 98:
                            // Status 98 shows the text the web service returned.
                            xTexto = Converte.CString(wsConsultas.RetTexto);
                            xChavePrivada = null;
                            break;

                        default:
                            // An unknown status saves nothing and uses the key already saved.
                            return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
                    }

                    // The status is added with two digits. For example, status 8 gives " Retorno
                    // WS: 08".
                    if (xTexto.Length > 0) xTexto += " Retorno WS: " + xIndStatus.ToString("00");

                    // Both records are saved even when the terminal is blocked. A failed save
                    // returns false without showing the message, and Xml_Modulos is not updated.
                    xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.ChavePrivada, xChavePrivada);
                    if (xPDV.RetNumero == 1)
                    {
                        xTexto = xPDV.RetTexto;
                        return false;
                    }
                    // The full answer is saved encrypted with the document as key, and it is also
                    // kept in memory as Xml_Modulos.
                    xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.Modulos, Criptografia.Criptografar(xElChave.ToString(SaveOptions.DisableFormatting), xDoc.ToUpper()));
                    if (xPDV.RetNumero == 1)
                    {
                        xTexto = xPDV.RetTexto;
                        return false;
                    }
                    Xml_Modulos = xElChave;

                    // Only a release leaves the loop. The method then returns true.
                    if (xIndStatus == 0 || xIndStatus == 2)
                        break;

                    // Pending billing (indStatus 3) or a blocked terminal replaces "Gerar Nova
                    // Chave". With tpCobranca 0 the option is "Verificar Pendências"; otherwise
                    // only retry and finalize remain. The user message from the Master is appended
                    // to the text.
                    String[] xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "Gerar Nova Chave", "TextBoxInfo" };
                    if (Converte.CInt(xElChave.Element("dadosCobranca")?.Attribute("indStatus")?.Value) == 3 || xIndStatus == 1)
                    {
                        if (Converte.CInt(xElChave.Element("dadosCobranca")?.Attribute("tpCobranca")?.Value) == 0)
                        {
                            xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "Verificar Pendências", "TextBoxInfo" };
                        }
                        else
                        {
                            xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "TextBoxInfo" };
                        }
                        xTexto += "\n" + Converte.CStringAtributo(xElChave.Element("dadosCobranca")?.Attribute("mensagemUsuario"));
                    }

                    // The decrypted document is passed to the message together with the buttons,
                    // and the chosen button text decides what happens next.
                    String xMsg = MostrarMensagem("Validação de PDV", xTexto, Mensagem.TpMensagem.Alerta,
                        xBotoes, xDoc, null, true);
                    // Finalizar closes the application through FecharProjeto and the validation
                    // fails.
                    if (xMsg == "Finalizar PDV")
                    {
                        FecharProjeto(false, false, false, false);
                        return false;
                    }
                    if (xMsg == "Gerar Nova Chave")
                    {
                        // The answer must match a value built from the current date and hour. Any
                        // other answer goes back to the start of the loop.
                        String xSenha = "@" + (DateTime.Now.Day + DateTime.Now.Month).ToString() + (DateTime.Now.Hour + 10).ToString();
                        if (MostrarMensagem("Validação de PDV", "Confirme a Senha Sync para gerar uma nova Chave", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "", null, true) == xSenha)
                        {
                            // A correct password removes all three key records.
                            // Registro_GerarNovaChave returns false, so activation has to be done
                            // again.
                            return Registro_GerarNovaChave(xPDV, out xTexto);
                        }
                    }
                    else
                    if (xMsg == "Verificar Pendências")
                    {
                        // The billing link opens only when it is present. The application closes
                        // in either case.
                        String xUrl = Converte.CStringAtributo(xElChave.Element("dadosCobranca")?.Attribute("linkCobranca"));
                        if (!String.IsNullOrWhiteSpace(xUrl)) System.Diagnostics.Process.Start(xUrl);
                        FecharProjeto(false, false, false, false);
                        return false;
                    }

                    #endregion
                }
                //validar 
                return true;
                #endregion

            }
            catch (Exception ex)
            {
                String xErr = ex.Message;
                // The fallback uses xChavePrivada as it stands at the moment of the error. If the
                // switch already ran, that is the new key or null, not the key received.
                return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
            }
        }

        /// <summary>
        /// Permissão xCodPermissao do usuário xIdLogin (0: o usuário logado). Com xSolicitarLogin pede o login e a senha
        /// de quem autoriza. xRetorno traz o valor da permissão ("1" permitido) ou null quando o login foi cancelado.
        /// Retorna o usuário consultado.
        /// </summary>
        public static int ValidarPermissao(int xCodPermissao, bool xSolicitarLogin, string xLogin, int xIdLogin, string xMensagem, out string xRetorno, System.Windows.Window xOwner = null)
        {
            // xRetorno starts as "0" (denied). It is set to null only when the user cancels the
            // login or password prompt.
            xRetorno = "0";
            try
            {
                // With xIdLogin 0 the permission of the logged user, Id_Master, is checked.
                int xIdUsuario = xIdLogin > 0 ? xIdLogin : Id_Master;
                if (xSolicitarLogin)
                {
                    string xUsuario = MostrarMensagem("Permissão de Acesso", xMensagem + "\nInforme o Login de um usuário com permissão.", Mensagem.TpMensagem.Pergunta, new string[] { "Confirmar", "TextBox" }, "", xOwner, true);
                    // "COMMAND_EXIT" or an empty login counts as a cancel. For the password only
                    // "COMMAND_EXIT" cancels, so an empty password is still tried.
                    if (xUsuario == "COMMAND_EXIT" || string.IsNullOrWhiteSpace(xUsuario))
                    {
                        xRetorno = null;
                        return xIdUsuario;
                    }
                    string xSenha = MostrarMensagem("Permissão de Acesso", "Informe a Senha do usuário " + xUsuario + ".", Mensagem.TpMensagem.Pergunta, new string[] { "Confirmar", "TextBox" }, "", xOwner, true);
                    if (xSenha == "COMMAND_EXIT")
                    {
                        xRetorno = null;
                        return xIdUsuario;
                    }

                    clCadastro.Cadastro_Login xCadLogin = new clCadastro.Cadastro_Login() { StringConexao = StringConexao, Id_Master = 999, Login = xUsuario, Senha = xSenha };
                    xCadLogin.Registro_Logar(Id_Loja, false, TipoCritografia);
                    // A login that fails shows its error and returns 0 with xRetorno left at "0",
                    // which means denied rather than cancelled.
                    if (xCadLogin.RetNumero == 1)
                    {
                        MostrarMensagem("Permissão de Acesso", xCadLogin.RetTexto, Mensagem.TpMensagem.Alerta);
                        return 0;
                    }
                    xIdUsuario = xCadLogin.IdLogin;
                }

                clCadastro.Cadastro_LoginPermissoes xPermissao = new clCadastro.Cadastro_LoginPermissoes() { StringConexao = StringConexao, Id_Master = xIdUsuario, Id_LojaMaster = Id_Loja };
                xRetorno = xPermissao.Registro_Permissao(xCodPermissao);
                // A failed lookup or an empty value counts as "0", so a permission that is not set
                // is denied.
                if (xPermissao.RetNumero == 1 || string.IsNullOrEmpty(xRetorno))
                    xRetorno = "0";

                // The denial message is shown only when someone typed a login. For the logged user
                // the caller decides what to show.
                if (xSolicitarLogin && !Converte.CBool(Converte.CInt(xRetorno)) && !string.IsNullOrEmpty(xMensagem))
                    MostrarMensagem("Permissão de Acesso", xMensagem, Mensagem.TpMensagem.Alerta);

                return xIdUsuario;
            }
            catch (Exception ex)
            {
                // Errors return user 0. xRetorno keeps whatever it held when the error occurred.
                Log.SalvarLogDia("ValidarPermissao", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Usuário com a permissão: o logado, ou quem informar o login até a permissão ser concedida. 0 quando cancelado.
        /// </summary>
        public static int ValidarPermissao(int xCodPermissao)
        {
            // The first pass checks the logged user without a prompt. After a denial every pass
            // asks for a login, until someone with the permission answers or the prompt is
            // cancelled.
            string xRetorno;
            bool xSolicitarLogin = false;
            while (true)
            {
                int xIdUsuario = ValidarPermissao(xCodPermissao, xSolicitarLogin, Login_Master, 0, "O usuário não possui permissão para esta operação.", out xRetorno);
                if (xRetorno == null)
                    return 0;
                // A value of "1" grants access. For example, a logged user with "0" leads to a
                // prompt, and a supervisor with "1" ends the loop with that supervisor's id.
                if (Converte.CBool(Converte.CInt(xRetorno)))
                    return xIdUsuario;
                xSolicitarLogin = true;
            }
        }

        /// <summary>
        /// Procura na rede local (a sub-rede desta máquina) um servidor do tipo informado na porta 8844. Retorna o IP, ou vazio.
        /// </summary>
        public static string Registro_RetornaServidor(TpBuscaServer xServer)
        {
            // The service path probed on each host: "posto", "terminal", or "syncservice" for any
            // other type.
            string xServico = xServer == TpBuscaServer.Posto ? "posto" : xServer == TpBuscaServer.TerminalServer ? "terminal" : "syncservice";
            string xIp = Funcoes.RetornaMaquinaIP();
            // Only a four-part dotted address is scanned. Anything else returns empty without
            // scanning.
            if (xIp.Split('.').Length != 4)
                return string.Empty;

            string xRede = xIp.Substring(0, xIp.LastIndexOf('.') + 1);
            string xEncontrado = string.Empty;
            // Hosts are probed in parallel. Stop keeps new iterations from starting, but probes
            // already running continue, so if several hosts answer, the returned IP depends on
            // timing.
            Parallel.For(1, 255, (i, xEstado) =>
            {
                string xHost = xRede + i.ToString();
                try
                {
                    using (TcpClient xCliente = new TcpClient())
                    {
                        // A host must accept a TCP connection on 8844 within 300 ms before the
                        // HTTP check, which waits up to 2000 ms.
                        IAsyncResult xConexao = xCliente.BeginConnect(xHost, 8844, null, null);
                        if (!xConexao.AsyncWaitHandle.WaitOne(300) || !xCliente.Connected)
                            return;
                    }
                    if (Funcoes.ConectividadeInternet("http://" + xHost + ":8844/" + xServico + "/", 2000))
                    {
                        xEncontrado = xHost;
                        xEstado.Stop();
                    }
                }
                catch { }
            });
            return xEncontrado;
        }

        /// <summary>
        /// Pasta do arquivo de dados do banco e seu tamanho em MB (null quando não foi possível consultar).
        /// </summary>
        public static (string, decimal?) Registro_RetornaInformacoesBD(string xStringConexao)
        {
            try
            {
                Conexao xConexao = new Conexao();
                xConexao.StringConexao = xStringConexao;
                // Type 0 in the SQL Server catalog view selects data files, not the log. The first
                // row supplies the folder.
                DataTable xArquivos = xConexao.MDataTable("SELECT physical_name FROM sys.database_files WHERE type = 0");
                if (xConexao.RetNumero == 1 || xArquivos == null || xArquivos.Rows.Count == 0)
                    return (string.Empty, null);

                int xTamanhoKB = 0, xLivreKB = 0;
                // The size comes back in KB and is divided by 1024 for MB. For example, 51200 KB
                // gives 50.
                xConexao.TamanhoBD(new SqlConnectionStringBuilder(xStringConexao).InitialCatalog, ref xTamanhoKB, ref xLivreKB);
                if (xConexao.RetNumero == 1)
                    return (string.Empty, null);

                return (Path.GetDirectoryName(Converte.CString(xArquivos.Rows[0][0])), xTamanhoKB / 1024m);
            }
            catch
            {
                // Any error gives an empty folder and a null size. Callers cannot tell this apart
                // from a failed query.
                return (string.Empty, null);
            }
        }

        /// <summary>
        /// Limpa o Banco de Dados do PDV (cadastros e movimentações) e força o recebimento dos cadastros. Sem
        /// AguardarFinalizar a limpeza segue em segundo plano e o retorno é true.
        /// </summary>
        public static bool Registro_LimpaBancoDeDados(bool AguardarFinalizar, bool TransmitirAoFinalizar, int InicioTerminal)
        {
            // The loading overlay is always hidden in finally. The lambda has no catch, so in the
            // waiting case an exception reaches the caller.
            Func<bool> xLimpar = () =>
            {
                try
                {
                    MostrarCarregando("Limpeza do Banco de Dados", "Aguarde enquanto limpamos os dados do PDV.");
                    XElement xRetMovs;
                    clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                    xPDV.Registro_LimpezaBancoDados(true, true, TransmitirAoFinalizar, InicioTerminal, out xRetMovs);
                    if (xPDV.RetNumero == 1)
                    {
                        MostrarMensagem("Limpeza do Banco de Dados", "Não foi possível limpar o Banco de Dados. Detalhe: " + xPDV.RetTexto, Mensagem.TpMensagem.Erro);
                        return false;
                    }
                    return true;
                }
                finally
                {
                    OcultarCarregando();
                }
            };

            // Only the waiting case returns the real result.
            if (AguardarFinalizar)
                return xLimpar();

            // In the background case the result is discarded. A failure appears only as the error
            // message shown by the lambda.
            new Thread(() => xLimpar()) { Name = "Registro_LimpaBancoDeDados" }.Start();
            return true;
        }

        /// <summary>
        /// Limpeza dos dados do PDV da Manutenção de Banco de Dados.
        /// </summary>
        public static bool Registro_LimpaBancoDeDados(string xStringConexao, out string xErro)
        {
            // This overload uses the connection string it is given instead of StringConexao and
            // shows no message. xErro carries RetTexto whatever the outcome.
            clPDV xPDV = new clPDV() { StringConexao = xStringConexao };
            xPDV.Registro_LimpezaBancoDadosFit();
            xErro = xPDV.RetTexto;
            return xPDV.RetNumero == 0;
        }

        /// <summary>
        /// Inicia a lista das threads do sistema (thsistema), encerradas por PararThreads.
        /// </summary>
        public static bool Registro_InicializarControleThreads()
        {
            // Threads still listed from earlier are aborted before a new empty list replaces them.
            try
            {
                PararThreads();
                thsistema = new List<Thread>();
                return true;
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("ControleThreads", ex.Message);
                return false;
            }
        }

        public static void PararThreads()
        {
            // The loop walks a copy of the list, so Clear after it cannot disturb the iteration.
            // Null or finished threads are skipped.
            foreach (Thread xThread in thsistema.ToList())
            {
                try
                {
                    if (xThread != null && xThread.IsAlive)
                        xThread.Abort();
                }
                catch { }
            }
            thsistema.Clear();
        }

        public static void Registro_VerificarBoletosCobranca()
        {
            // Nothing opens when LinkCobranca is blank. Otherwise the link goes to the system's
            // default handler.
            if (String.IsNullOrWhiteSpace(LinkCobranca)) return;
            System.Diagnostics.Process.Start(LinkCobranca);
        }




        #endregion

        #endregion
    }
}
