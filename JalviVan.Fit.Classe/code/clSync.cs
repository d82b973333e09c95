/*
 * Moves sales, catalogue and financial data between a point-of-sale database and a remote back
 * office, and also serves the receiving side of that exchange. Recebimentos downloads a compressed
 * catalogue file, stores it through a stored procedure, then prepares and processes it. Envios
 * builds XML for each kind of communication from database functions, sends it, and records the
 * returned id. Retaguarda runs live queries and writes against the back office, and SyncService
 * records and processes received files. All classes report results through the RetNumero/RetTexto
 * pair they inherit from clPropriedades, where 1 means failure, so callers must check RetNumero
 * after each step before going on.
 */
using TorleRix.Util;
using System;
using System.Xml.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using JalviVan.Fit.Classe.linq;
using System.Linq;
using System.Data.Linq;
using System.ServiceModel;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using TorleRix;
using CyveLix.Retaguarda.Code;
using System.Net.Http;
using Newtonsoft.Json;
using wsSyncService = TelriZo.TerminalServer.Classe.wsSyncService;

#pragma warning disable CS0105

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Holds no state of its own and serves only as the outer scope for the nested sync classes.
    /// Each nested class inherits StringConexao, Id_Master, Id_LojaMaster and the
    /// RetNumero/RetTexto status pair from clPropriedades.
    /// </summary>
    public class clSync
    {
        public clSync()
        {

        }

        #region Classes de WebServices
        /// <summary>
        /// Reads the registration and product numbers recorded in the most recent confirmed sync
        /// row, and exposes them through NroCadastro and NroProduto.
        /// </summary>
        public class Versoes : clPropriedades
        {
            private int nrocadastro = 0;
            private int nroproduto = 0;

            public int NroCadastro
            {
                set { nrocadastro = Converte.CInt(value); }
                get { return nrocadastro; }
            }

            public int NroProduto
            {
                set { nroproduto = Converte.CInt(value); }
                get { return nroproduto; }
            }

            public string UrlWebService { get; set; }

            /// <summary>
            /// Leaves NroCadastro and NroProduto unchanged when no row matches, and reports that
            /// case as RetNumero 1. Only SqlException is caught here, so any other exception
            /// reaches the caller.
            /// </summary>
            public void Registro_LocalizarUltConfirmacao()
            {
                // The status is reset first so that a failure left over from an earlier call on
                // the same object is not read as this call's result.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                try
                {
                    // Only rows with cfg_indStatus 2 are considered, and the newest by sys_dUpdate
                    // wins. For example, if two such rows exist, the one updated later supplies
                    // both numbers.
                    config_sync configSync = dbsaurus.config_sync.Where(tb => tb.cfg_indStatus == 2).OrderByDescending(tb => tb.sys_dUpdate).FirstOrDefault();

                    if (configSync == null)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "O Registro não existe ou foi deletado";
                    }
                    else
                    {
                        this.NroCadastro = Converte.CInt(configSync.cfg_nroCadastro);
                        this.NroProduto = Converte.CInt(configSync.cfg_nroProduto);
                    }
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    // ErrosXml.RetornaErro turns the SQL error number and message into the text
                    // stored in RetTexto. The same pattern is used by every SqlException handler
                    // in this document.
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
            }
        }
        /// <summary>
        /// Client for receiving catalogue updates. It picks its transport from the URL given to the
        /// constructor and sends the domain, the cash-register key and the date of the last applied
        /// sync.
        /// </summary>
        public class Recebimentos : clPropriedades
        {
            /// <summary>
            /// Sent as TpArquivo in the WCF envelope and as the matching argument in the web
            /// service call, so both transports request the same file format.
            /// </summary>
            private const int versaocompativelarquivogeracao = 50;
            /// <summary>
            /// Stays WebService when the parameterless constructor is used, because only the
            /// three-argument constructor inspects a URL.
            /// </summary>
            private TpServidorURL tpservidor = TpServidorURL.WebService;
            private string dominio = null;

            /// <summary>
            /// Nullable key, sent as-is. When it is null, the WCF envelope gets an empty ChaveCaixa
            /// element.
            /// </summary>
            private Guid? chaveCaixa = null;
            private string urlwebservice = null;

            /// <summary>
            /// Static, so every Recebimentos instance uses the same token. It is separate from the
            /// TokenWs properties of Envios and Retaguarda.
            /// </summary>
            public static string TokenWs { get; set; } = string.Empty;

            /// <summary>
            /// Filled at the start of each Registro_Receber call, and used as DhReferencia or as
            /// the date argument of the web service request.
            /// </summary>
            DateTime? dataReferencia = null;

            public Recebimentos() { }
            /// <summary>
            /// xUrlWebService must be non-null, because Contains is called on it. Any URL whose
            /// text includes "/syncservice" selects the WCF client, and any other URL selects the
            /// web service client.
            /// </summary>
            public Recebimentos(Guid? xChaveCaixa, string xDominio, string xUrlWebService)
            {
                chaveCaixa = xChaveCaixa;
                dominio = xDominio;
                urlwebservice = xUrlWebService;
                this.tpservidor = xUrlWebService.Contains("/syncservice") ? TpServidorURL.WCF : TpServidorURL.WebService;
            }


            /// <summary>
            /// Realiza o Recebimento dos arquivos da Retaguarda com WebService
            /// </summary>
            public bool Registro_Receber(int xTpSync, ref StringBuilder xlog)
            {
                // The start time is kept so that the finally block can log how long the whole
                // exchange took, on success and on failure alike.
                DateTime ini = DateTime.Now;

                try
                {
                    xlog.AppendLine();
                    xlog.AppendLine($"       Inicia Atualização às {ini.ToString("dd/MM/yyyy HH:mm:ss")}");

                    // When the date cannot be read, Registro_DataUltimaAtualizacao still returns
                    // today minus 50 years. That widens the request window instead of aborting,
                    // and the status it sets is overwritten further down.
                    dataReferencia = Registro_DataUltimaAtualizacao();
                    xlog.AppendLine($"       Pega data de referência...");

                    int retornoEnvio;
                    string retornoMensagem;
                    byte[] retornoXmlBytes = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        // The static token and the instance URL are copied into a new client on
                        // each call. The client's own RetNumero/RetTexto are then copied out as
                        // the result of the exchange.
                        CyveLix.Cadastros.Code.WsCadastros objCad = new CyveLix.Cadastros.Code.WsCadastros() { Token = TokenWs, URL = urlwebservice };
                        retornoXmlBytes = objCad.Registro_RetornarArquivoCadastrosBytes(dominio, versaocompativelarquivogeracao, chaveCaixa, xTpSync, dataReferencia);
                        retornoEnvio = objCad.RetNumero;
                        retornoMensagem = objCad.RetTexto;

                        xlog.AppendLine($"       Retorna XML de Atualização (WebService)");
                    }
                    else
                    {
                        // The send and receive timeouts are set to 30 minutes here. The other WCF
                        // calls in this document use 1 or 2 minutes.
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 30, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 30, 0);
                        // MaxReceivedMessageSize takes the same Int32.MaxValue as MaxBufferSize.
                        // BasicHttpBinding buffers messages by default, and in that mode the two
                        // limits must be equal.
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        // The request is a flat XML envelope with one child per parameter. A null
                        // value, such as a null ChaveCaixa, produces an empty element rather than
                        // a missing one.
                        XElement xmlIntegracao = new XElement("xmlIntegracao");
                        xmlIntegracao.Add(new XElement("Dominio", dominio));
                        xmlIntegracao.Add(new XElement("TpArquivo", versaocompativelarquivogeracao));
                        xmlIntegracao.Add(new XElement("ChaveCaixa", chaveCaixa));
                        xmlIntegracao.Add(new XElement("TpSync", xTpSync));
                        xmlIntegracao.Add(new XElement("DhReferencia", dataReferencia));

                        // The envelope is serialized without indentation, encoded as UTF-8 and
                        // compressed with Zip.ComprimirArquivo. Every WCF call in this document
                        // uses this same encoding.
                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlIntegracao.ToString(SaveOptions.DisableFormatting)));
                        // The second argument is the value Registro_SenhaWS computes for the
                        // domain. The status code and message come back through the out
                        // parameters, mirroring the web service path.
                        retornoXmlBytes = objSyncWs.retCadastros(arqCompactado, Registro_SenhaWS(dominio), out retornoEnvio, out retornoMensagem);

                        xlog.AppendLine($"       Retorna XML de Atualização (WCF)");
                    }

                    base.RetNumero = retornoEnvio;
                    // The byte count is appended to the server message. For example, "OK" with a
                    // 2048-byte reply becomes "OK. Tamanho: 2048", and a null or empty reply
                    // becomes "OK. Tamanho: Vazio".
                    base.RetTexto = retornoMensagem + ((retornoXmlBytes == null || retornoXmlBytes.Length == 0) ? ". Tamanho: Vazio" : (". Tamanho: " + retornoXmlBytes.Length));

                    // Only the value 1 is treated as failure. Throwing here sends control to the
                    // catch block, which logs the reason and returns false. Any other code goes on
                    // to save the file.
                    if (base.RetNumero == 1)
                    {
                        throw new Exception(base.RetTexto);
                    }

                    // Only decompresses and stores the file. Preparing and processing it are done
                    // by Registro_ProcessarAtualizacaoZip. The outcome of the save is reported
                    // through RetNumero/RetTexto, and a null reply skips the save without changing
                    // the status.
                    Registro_SalvarAtualizacao(xTpSync, retornoXmlBytes);

                    // True whenever the server returned any array, including an empty one. The
                    // save status must be read separately from RetNumero.
                    return retornoXmlBytes != null;
                }
                catch (Exception ex)
                {
                    // Any exception, including the one thrown on RetNumero 1, ends here with
                    // RetNumero 1 and the exception message as RetTexto.
                    base.RetNumero = 1;
                    base.RetTexto = ex.Message;

                    xlog.AppendLine($"       ---------------------------------------------------------------");
                    xlog.AppendLine($"       Não foi possível realizar a atualização. Motivo: {base.RetTexto}");

                    return false;
                }
                finally
                {
                    // Logs the elapsed time in seconds since ini, for example 12.5, on every exit
                    // path.
                    xlog.AppendLine($"       Final de Atualização às {(DateTime.Now - ini).TotalSeconds.ToString()}");
                }
            }


            /// <summary>
            /// Salva e Processa o arquivo de Atualização recebido da Retaguarda
            /// </summary>
            public void Registro_ProcessarAtualizacaoZip(int xIdSistema, int xTpSync, byte[] xByteXml)
            {
                // Runs three steps in order: store the file, prepare the processing routines, then
                // process the stored file. Each step resets the status, and a RetNumero of 1 stops
                // the chain before the next step. An exception ends the sequence with whatever
                // status was last set.
                try
                {
                    // A null file returns at once and leaves the previous RetNumero/RetTexto
                    // untouched.
                    if (xByteXml == null) { return; }

                    //Descompacta e Salva o Arquivo de Atualização
                    Guid? idSync = this.Registro_SalvarAtualizacao(xTpSync, xByteXml);

                    // Stops when the file could not be decompressed or stored, so that no
                    // preparation runs without a stored file.
                    if (base.RetNumero == 1) { return; }

                    //Prepara as rotinas para Processamento de Atualização
                    this.Registro_PreparaProcessamentoAtualizacoes(xIdSistema);

                    // Stops when preparation reported no stage id. Processing then never runs
                    // against an unprepared state.
                    if (base.RetNumero == 1) { return; }

                    //Realiza a Leitura do XML de Atualização dos cadastros
                    this.Registro_ProcessaAtualizacoes(idSync);
                }
                catch { }
            }

            /// <summary>
            /// Faz a chamada do Metodo de Descompactação e Registro da Atualização
            /// </summary>
            public Guid? Registro_SalvarAtualizacao(int xTpSync, byte[] xByteXml)
            {
                // A null file yields null without touching the status. Otherwise the bytes are
                // decompressed before they are handed to the database, so the stored XML is
                // uncompressed.
                if (xByteXml == null) { return null; }

                //Descompacta o arquivo
                byte[] arquivoDesc = Zip.DescomprimirArquivo(xByteXml);

                //Realiza a gravação do XML de atualização no banco de dados
                return this.Registro_SalvarAtualizacaoFinal(xTpSync, arquivoDesc);
            }

            /// <summary>
            /// Realiza a gravação do XML de atualização no banco de dados
            /// </summary>
            public Guid? Registro_SalvarAtualizacaoFinal(int xTpSync, byte[] xArqXml)
            {
                //Realiza a gravação do XML de atualização no banco de dados
                Guid? idSync = this.Registro_ProcedureSync(xTpSync, xArqXml);

                // Returns null whenever the procedure reported failure, so callers get either a
                // usable sync id or null, with the reason in RetTexto.
                if (base.RetNumero == 1) { return null; }

                return idSync;
            }

            /// <summary>
            /// Returns the cfg_retXml of the newest config_sync row of any status, ordered by
            /// sys_dUpdate. On an empty table it returns null with RetNumero 1.
            /// </summary>
            public XElement Registro_LocalizarUltAlteracao()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                try
                {
                    config_sync configSync = dbsaurus.config_sync.OrderByDescending(tb => tb.sys_dUpdate).FirstOrDefault();

                    if (configSync == null)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "O Registro não existe ou foi deletado";
                        return null;
                    }
                    else
                    {
                        // The stored XML is returned as it is held by the mapped row, without
                        // further parsing.
                        return configSync.cfg_retXml;
                    }
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
            }

            /// <summary>
            /// Finds the latest cfg_dSync across all config_sync rows, which becomes the reference
            /// date for the next download.
            /// </summary>
            private DateTime Registro_DataUltimaAtualizacao()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                // The query only reads, so change tracking is turned off for this context.
                dbsaurus.ObjectTrackingEnabled = false;

                try
                {
                    // Casting to DateTime? lets Max return null on an empty table instead of
                    // throwing. The null then becomes today minus 50 years, so a fresh database
                    // asks for everything.
                    var dhUltAtu = dbsaurus.config_sync.Select(tb => (DateTime?)tb.cfg_dSync).Max();

                    // se nao especificado (null) entao pega a data de 50 anos atrás
                    return dhUltAtu == null ? (DateTime.Today.AddYears(-50)) : dhUltAtu.Value;
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    // Both error paths return the same fallback date as the empty-table case,
                    // while RetNumero 1 and RetTexto record the error.
                    return DateTime.Today.AddYears(-50);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return DateTime.Today.AddYears(-50);
                }
            }
            /// <summary>
            /// Metodo de Salvar o arquivo de Atualização no Banco de Dados
            /// </summary>
            private Guid? Registro_ProcedureSync(int xTpSync, byte[] xXml)
            {
                // Stores the decompressed file through the config_logSyncV2 procedure and returns
                // the sync id it produces. Failure means a null id, with RetTexto holding the
                // procedure's message or the error text.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                try
                {
                    string msg = string.Empty;
                    Guid? idSync = null;

                    // A CommandTimeout of 0 lets the command run without a time limit, because the
                    // whole catalogue XML goes into a single procedure call.
                    dbsaurus.CommandTimeout = 0;
                    // The first argument is the character 'S'. The XML bytes, the type code and
                    // the master and store ids are passed in, and the procedure writes its message
                    // and the new id back through the two ref parameters.
                    dbsaurus.config_logSyncV2('S', null, xTpSync, null, null, null, xXml, null, 0, base.Id_Master, base.Id_LojaMaster, ref msg, ref idSync);
                    base.RetTexto = msg;

                    // A missing id is the only failure signal from the procedure. The message it
                    // returned is kept in RetTexto.
                    if (!idSync.HasValue)
                    {
                        base.RetNumero = 1;
                    }

                    return idSync;
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }
            /// <summary>
            /// Mettodo que Processa os arquivos salvos no Database
            /// </summary>
            public void Registro_ProcessaAtualizacoes(Guid? xIdSync)
            {
                // Runs is_ArqSync for the given sync id and reports RetNumero 1 when the procedure
                // returns no id. Registro_ProcessarAtualizacaoZip calls it only after storing and
                // preparing have succeeded.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                // No command timeout, as in the storing step, because processing a full catalogue
                // runs as one procedure call.
                dbsaurus.CommandTimeout = 0;

                try
                {
                    string msgretorno = string.Empty;
                    Guid? idretorno = null;
                    // The sync id is passed as-is, so a null id from an earlier failed step
                    // reaches the procedure unless the caller has stopped first.
                    dbsaurus.is_ArqSync(xIdSync, base.Id_Master, base.Id_LojaMaster, ref msgretorno, ref idretorno);
                    base.RetTexto = msgretorno;

                    if (!idretorno.HasValue)
                    {
                        base.RetNumero = 1;
                    }
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            /// <summary>
            /// Runs sp_preparacaoPreProcessamentoCarga for the given system id. The procedure
            /// signals success by returning a stage id.
            /// </summary>
            private void Registro_PreparaProcessamentoAtualizacoes(int xIdSistema)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                dbsaurus.CommandTimeout = 0;

                try
                {
                    string msgretorno = string.Empty;
                    int? idetapa = null;
                    dbsaurus.sp_preparacaoPreProcessamentoCarga(xIdSistema, ref msgretorno, ref idetapa);
                    base.RetTexto = msgretorno;

                    // Both null and 0 count as failure. For example, a stage id of 3 succeeds,
                    // while 0 sets RetNumero 1 with the procedure's message.
                    if (idetapa == null || idetapa == 0)
                    {
                        base.RetNumero = 1;
                    }
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            /// <summary>
            /// Reports whether any config_sync row still has cfg_indStatus 0. On error it returns
            /// false with RetNumero 1, so check RetNumero before reading false as "nothing
            /// pending".
            /// </summary>
            public bool Registro_ArquivoSyncPendente()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                dbsaurus.CommandTimeout = 0;

                try
                {
                    // Any is translated into an existence test in SQL, so the rows themselves are
                    // not loaded.
                    return dbsaurus.config_sync.Where(tb => tb.cfg_indStatus == 0).Any();
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return false;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return false;
                }
            }


            /// <summary>
            /// Nested in Recebimentos. The equally named enums in Envios and Retaguarda are
            /// distinct types, so their values cannot be assigned across classes without a cast.
            /// </summary>
            public enum TpServidorURL { WebService = 1, WCF = 2 }

            /// <summary>
            /// Tipo de atualização pedida ao servidor (o xTpSync de Registro_Receber): 0 é a carga
            /// inicial; até NCMImposto a atualização traz as tabelas de impostos por NCM.
            /// </summary>
            public enum TpAtualizacao { CargaInicial = 0, NCMImposto = 1 }
        }
        /// <summary>
        /// Client for sending local movements. It builds each file from a database function, posts
        /// it to the server and records the returned envio id, and it also sends card payments as
        /// JSON to an HTTP API.
        /// </summary>
        public class Envios : clPropriedades
        {
            /// <summary>
            /// The underlying values 0 to 4 are cast to int and sent as TpLanc in both transports.
            /// </summary>
            public enum TpLanc { Venda, Status, Sessao, Ticket, Tef }
            /// <summary>
            /// Values are Venda 0, Status 1, Tef 3, Pag 4 and Campanha 5, and 2 has no name. The
            /// int value is passed to fn_tbPendenciasEnvio.
            /// </summary>
            public enum TpSync { Venda, Status, Tef = 3, Pag, Campanha }
            /// <summary>
            /// Status starts at 1 and the next three follow as 2, 3 and 4, while Venda is 20 and
            /// VendaRevisao is 23. The int value is what gets sent as TpArqXml and stored by
            /// sp_tbMovEnvioXmls.
            /// </summary>
            public enum TpComunicacao
            {
                Venda = 20,
                Status = 1,
                Sessao,
                Ticket,
                Tef,
                /// <summary>Orçamento aprovado, entregue à integração; o arquivo é o da venda.</summary>
                OrcamentoAprovado = 21,
                VendaRevisao = 23
            }
            public enum TpServidorURL
            {
                WebService = 1,
                WCF = 2
            }

            /// <summary>
            /// Stays WebService when the parameterless constructor is used.
            /// </summary>
            private TpServidorURL tpservidor = TpServidorURL.WebService;
            private string dominio = string.Empty;
            private string urlwebservice = string.Empty;

            /// <summary>
            /// Static, so it is shared by all Envios instances and is independent of the other
            /// classes' tokens.
            /// </summary>
            public static string TokenWs { get; set; } = string.Empty;

            public Envios() { }

            /// <summary>
            /// xUrlWebService must be non-null. A URL containing "/syncservice" selects WCF, as in
            /// Recebimentos.
            /// </summary>
            public Envios(string xDominio, string xUrlWebService)
            {
                dominio = xDominio;
                urlwebservice = xUrlWebService;
                this.tpservidor = xUrlWebService.Contains("/syncservice") ? TpServidorURL.WCF : TpServidorURL.WebService;
            }

            /// <summary>
            /// Returns the mov_idMov of each pending row for the given type. An empty list means
            /// nothing is pending, and null with RetNumero 1 means the query failed.
            /// </summary>
            public List<Guid> Registro_ConsultaPendencias(TpSync xTpSync)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao);

                dbsaurus.ObjectTrackingEnabled = false;

                try
                {
                    // The enum is cast to int for the table-valued function, so TpSync.Tef queries
                    // with 3.
                    List<fn_tbPendenciasEnvioResult> dados = dbsaurus.fn_tbPendenciasEnvio((int)xTpSync).ToList();

                    if (dados == null)
                    {
                        throw new Exception("O Registro não existe ou foi deletado");
                    }

                    // Only the movement id of each row is kept, in the order the function returned
                    // them.
                    return dados.Select(x => { return x.mov_idMov; }).ToList();

                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }

            /// <summary>
            /// Loads one TEF record and turns it into the Pagamento model sent to the payment API,
            /// including the order it belongs to.
            /// </summary>
            private Pagamento Registro_RetornaPagamento(Guid? xId, Guid xIdPinPad, string xChavePublica)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                try
                {
                    dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                    // Tracking stays on because the helper methods walk navigation properties such
                    // as tbMovFaturaPags, which LINQ to SQL loads lazily only while object
                    // tracking is enabled.
                    dbsaurus.ObjectTrackingEnabled = true;

                    // A missing record returns null with RetNumero 1, which stops
                    // Registro_EnviarPagamentoS2Pay before anything is sent.
                    tbMovFaturaTefs registroTef = dbsaurus.tbMovFaturaTefs.Where(tb => tb.fat_idFaturaTef == xId).FirstOrDefault();

                    if (registroTef == null)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "O Registro não existe ou foi deletado";
                        return null;
                    }

                    // DRetorno falls back from fat_dRetorno to fat_dataTransacao to sys_dUpdate.
                    // For example, with no return date but a transaction date, the transaction
                    // date is used. The (Guid) cast throws when fat_idFaturaPag is null, and that
                    // exception lands in the general catch.
                    Pagamento pagamento = new Pagamento()
                    {
                        IdFaturaPag = (Guid)registroTef.fat_idFaturaPag,
                        TpTransacao = (S2PayEnums.TpTransacaoPagamento)registroTef.fat_tpTransacao,
                        TpComando = registroTef.fat_tpComando,
                        IdTef = registroTef.fat_idTef,
                        CodNSU = registroTef.fat_codNSU,
                        CodAut = registroTef.fat_codAut,
                        DRetorno = registroTef.fat_dRetorno ?? registroTef.fat_dataTransacao ?? registroTef.sys_dUpdate,
                        CodControle = registroTef.fat_codControle,
                        MsgOperador = registroTef.fat_msgOperador,
                        ViaCliente = registroTef.fat_viaCliente,
                        ViaEstabelecimento = registroTef.fat_viaEstabelecimento,
                        TpConfirmacao = Converte.ToInt(registroTef.fat_tpConfirmacao),
                        NumCartao = registroTef.fat_numCartao,
                        Bandeira = registroTef.fat_bandeira,
                        Rede = registroTef.fat_rede,
                        Financiamento = registroTef.fat_financiamento,
                        DTransacao = registroTef.fat_dataTransacao ?? registroTef.sys_dUpdate,
                        IndStatus = (S2PayEnums.IndStatusPagamento)registroTef.fat_indStatus,
                        ArqRetorno = registroTef.fat_arqRetorno,
                        IdPinPad = xIdPinPad,
                        DInsert = registroTef.sys_dUpdate,
                        PedidoOriginal = RetornaPedidoOriginal(xIdPinPad, xChavePublica, dbsaurus, registroTef)
                    };

                    // These three values come from the linked payment row through
                    // PedidoOriginal.FormaPagamento, not from the TEF row itself.
                    pagamento.ModPagamento = pagamento.PedidoOriginal.FormaPagamento.ModPagamento;
                    pagamento.QtdeParcelas = pagamento.PedidoOriginal.FormaPagamento.QtdParcelas;
                    pagamento.ValorPagamento = pagamento.PedidoOriginal.FormaPagamento.ValorPagamento;

                    return pagamento;
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ex.Message;
                    return null;
                }
            }

            /// <summary>
            /// Builds the order from the movement reached through payment, invoice and movement
            /// data. Both IdPinPad and ChavePDV receive the cash-register id, and both timestamps
            /// take the current time.
            /// </summary>
            private JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Pedido RetornaPedidoOriginal(Guid xIdPinPad, string xChavePublica, dbPDVDataContext dbsaurus, tbMovFaturaTefs registroTef)
            {
                JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Pedido pedido = new JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Pedido()
                {
                    IdPedido = registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.mov_idMov,
                    NPedido = registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.mov_nNf,
                    Vendedor = registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.tbCadastroLogins.cad_login,
                    Itens = null,
                    FormaPagamento = RetornaPedidoFormaPagamento(registroTef),
                    Cliente = RetornaPedidoCliente(registroTef),
                    Transacao = Converte.CEnum<S2PayEnums.TpTransacaoPedido>(registroTef.fat_tpTransacao),
                    IndStatus = Converte.CEnum<S2PayEnums.IndStatusPedido>(Converte.ToInt(registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.mov_indStatus)),
                    IdPinPad = xIdPinPad,
                    ChavePDV = xIdPinPad,
                    ChavePublica = xChavePublica,
                    DInsert = DateTime.Now,
                    DUpdate = DateTime.Now
                };

                return pedido;
            }

            /// <summary>
            /// Takes name and document from the first recipient of the movement. With no recipient,
            /// the null-conditional leaves both fields null instead of throwing.
            /// </summary>
            private JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Cliente RetornaPedidoCliente(tbMovFaturaTefs registroTef)
            {
                JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Cliente cliente = new JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.Cliente()
                {
                    XNome = registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.tbMovDest.FirstOrDefault()?.dest_xNome,
                    Documento = registroTef.tbMovFaturaPags.tbMovFaturas.tbMovDados.tbMovDest.FirstOrDefault()?.dest_doc,
                    Enderecos = null,
                    Telefones = null,
                    Emails = null,
                    Cartoes = null
                };

                return cliente;
            }

            /// <summary>
            /// QtdParcelas counts the installment rows of the payment. For example, three
            /// tbMovFaturaParcs rows give 3.
            /// </summary>
            private JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.FormaDePagamento RetornaPedidoFormaPagamento(tbMovFaturaTefs registroTef)
            {
                JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.FormaDePagamento formaPagamento = new JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido.FormaDePagamento()
                {
                    TpTransacao = Converte.CEnum<S2PayEnums.TpTransacaoPagamento>(registroTef.fat_tpTransacao),
                    IdFaturaPag = registroTef.tbMovFaturaPags.fat_idFaturaPag,
                    ModPagamento = registroTef.tbMovFaturaPags.tbPagDados.pag_tpMod,
                    QtdParcelas = registroTef.tbMovFaturaPags.tbMovFaturaParcs.Count(),
                    ValorPagamento = registroTef.tbMovFaturaPags.fat_vPago
                };

                return formaPagamento;
            }

            /// <summary>
            /// Writes the id returned by the payment API onto the TEF record through
            /// sp_tbMovFaturaTefs. Every other column argument is null, and RetNumero becomes 1
            /// only when the call throws.
            /// </summary>
            private void Registro_AtualizaIdEnvioPag(Guid? xId, Guid? xIdEnvioPag)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                string msg = string.Empty;
                Guid? idEnvioPag = null;

                try
                {
                    dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                    dbsaurus.sp_tbMovFaturaTefs('S', xId, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, xIdEnvioPag, base.Id_Master, base.Id_LojaMaster, ref msg, ref idEnvioPag);
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ex.Message;
                }
            }

            /// <summary>
            /// Realiza o Envio dos arquivos de Venda, Finalização de Venda, Sessão e Pagamentos 
            /// </summary>
            /// <param name="xTpArqXml">Tipo comunicação que se deseja realizar</param>
            /// <param name="xId">Id (Mov_idMov || Acf_IdSessao)</param>
            /// <param name="xIdLoja">IdLoja do PDV</param>
            /// <param name="xIdCaixa">IdCaixa do PDV</param>
            /// <param name="xNumCaixa">NumCaixa do PDV</param>
            /// <param name="xChave">ChaveTerminal do PDV</param>
            /// <param name="xIndicadorId">Indicador de id de localização do documento</param>
            public void Registro_EnviaArquivo(TpComunicacao xTpArqXml, Guid? xId, int xIdLoja, int? xIdCaixa, int? xNumCaixa, Guid? xChave, int xIndicadorId)
            {
                // Generates the XML for one item, sends it, and then records the returned envio id
                // locally. The steps run in that order and stop at the first failure.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                Guid? idenvio = null;

                try
                {
                    dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                    Guid? iretorno = null;

                    // The database function may fill the cash-register id, number and terminal key
                    // through the ref parameters. Those filled values are what Registro_EnvWS
                    // receives.
                    XElement regCancelado = Registro_GeraArquivoXml(xTpArqXml, xId, ref xIdCaixa, ref xNumCaixa, ref xChave, xIndicadorId, out TpLanc tplanc, ref iretorno);

                    // A null result, or an element with no children, ends the call with RetNumero
                    // 0 and "Nenhuma Pendencia de Envio". This also happens when
                    // Registro_GeraArquivoXml returned null after setting RetNumero 1.
                    if (regCancelado == null || !regCancelado.Descendants().Any()) { base.RetNumero = 0; base.RetTexto = "Nenhuma Pendencia de Envio"; return; }

                    //Envia o Arquivo de Retorno                    
                    idenvio = this.Registro_EnvWS(xIdLoja, Converte.CInt(xIdCaixa), Converte.CInt(xNumCaixa), xChave, xId, tplanc, xTpArqXml, regCancelado);

                    // A transport or server failure keeps the message already set by
                    // Registro_EnvWS.
                    if (base.RetNumero == 1) { return; }

                    // A reply without an id is a failure even when the server code was not 1. An
                    // empty message is replaced by a generic one.
                    if (!idenvio.HasValue)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = string.IsNullOrEmpty(base.RetTexto) ? "Erro ao enviar o arquivo XML." : base.RetTexto;
                        return;
                    }

                    //Registra o Envio
                    Guid? ienvio = null;
                    string msg = "";
                    // Venda stamps the envio id on the movement row through sp_tbMovDados.
                    // VendaRevisao records nothing and reuses the received id, so the check below
                    // passes. Every other type is logged in sp_tbMovEnvioXmls together with the
                    // XML.
                    switch (xTpArqXml)
                    {
                        case TpComunicacao.Venda:
                            dbsaurus.sp_tbMovDados(xId, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, idenvio, base.Id_Master, base.Id_LojaMaster, ref msg, ref ienvio);
                            break;

                        case TpComunicacao.VendaRevisao:
                            ienvio = idenvio;
                            break;

                        default:
                            // The type is stored as its int value, so Tef becomes 4 and
                            // OrcamentoAprovado becomes 21.
                            dbsaurus.sp_tbMovEnvioXmls(Converte.ToInt(xTpArqXml), regCancelado, idenvio, ref msg, ref ienvio);
                            break;
                    }

                    // A missing id from the recording procedure turns the whole send into a
                    // failure, even though the server already accepted the file.
                    if (!ienvio.HasValue)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = msg;
                    }
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
            }
            /// <summary>
            /// Chooses the database function by communication type and returns the XML it produces,
            /// or null with RetNumero 1 when no id comes back. The method never resets RetNumero on
            /// success, so callers read a status they set themselves.
            /// </summary>
            public XElement Registro_GeraArquivoXml(TpComunicacao xTpArqXml, Guid? xId, ref int? xIdCaixa, ref int? xNumCaixa, ref Guid? xChave, int xIndicadorId, out TpLanc xTpLanc, ref Guid? iretorno)
            {
                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());
                string erroretorno = string.Empty;

                XElement regCancelado = null;
                switch (xTpArqXml)
                {
                    case TpComunicacao.Venda:
                    // The default label shares this branch, so OrcamentoAprovado, VendaRevisao and
                    // any other unlisted value also produce the sale file with TpLanc.Venda.
                    default:
                        xTpLanc = TpLanc.Venda;
                        // xIndicadorId is used only by the sale function.
                        dbsaurus.if_xmlArqVenda(xId, xIndicadorId, ref regCancelado, ref xIdCaixa, ref xNumCaixa, ref xChave, ref erroretorno, ref iretorno);
                        break;

                    case TpComunicacao.Status:
                        xTpLanc = TpLanc.Status;
                        dbsaurus.if_xmlArqStatus(xId, ref regCancelado, ref xIdCaixa, ref xNumCaixa, ref xChave, ref erroretorno, ref iretorno);
                        break;

                    case TpComunicacao.Sessao:
                        xTpLanc = TpLanc.Sessao;
                        // The session function takes no id, so the result does not depend on xId.
                        dbsaurus.if_xmlArqSessoes(ref regCancelado, ref erroretorno, ref iretorno);
                        break;

                    case TpComunicacao.Ticket:
                        // No function is called for Ticket, so iretorno keeps the caller's value.
                        // With the null that Registro_EnviaArquivo passes, the result is RetNumero
                        // 1 and null.
                        xTpLanc = TpLanc.Ticket;
                        break;

                    case TpComunicacao.Tef:
                        xTpLanc = TpLanc.Tef;
                        dbsaurus.if_xmlArqTefs(xId, ref regCancelado, ref xIdCaixa, ref xNumCaixa, ref xChave, ref erroretorno, ref iretorno);
                        break;
                }

                // The id written back by the database function is the only success signal. Its
                // message becomes RetTexto.
                if (!iretorno.HasValue)
                {
                    base.RetNumero = 1;
                    base.RetTexto = erroretorno;
                    return null;
                }

                return regCancelado;
            }

            /// <summary>
            /// Gera o Xml em modelo texto a partir do Id passado
            /// </summary>
            public string Registro_GerarArquivoXml(TpComunicacao xTpArqXml, Guid? xIdMov, int? xIdCaixa, int? xNumCaixa, Guid? xChave)
            {
                // The ref arguments are the method's own parameters, so any cash-register id,
                // number or key the database writes back is discarded here.
                Guid? iretorno = null;
                // The indicator is fixed at 1. When generation fails the result is null, and
                // null is returned.
                return this.Registro_GeraArquivoXml(xTpArqXml, xIdMov, ref xIdCaixa, ref xNumCaixa, ref xChave, 1, out TpLanc tplanc, ref iretorno)?.ToString(SaveOptions.DisableFormatting);
            }


            /// <summary>
            /// Sends one TEF payment to the payment API and stores the returned id on the local
            /// record. xIdCaixa serves as the pin pad id, and xChavePublica serves both as the
            /// order key and as the Authorization header.
            /// </summary>
            public void Registro_EnviarPagamentoS2Pay(string xUrlBase, Guid xId, Guid? xIdCaixa, string xChavePublica)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                try
                {
                    // Rejects an empty payment id, a null or empty cash-register id, or a blank
                    // key. For example, a null xIdCaixa returns RetNumero 1 with "Parametros
                    // informados incorretos".
                    if (xId == Guid.Empty || xIdCaixa == null || xIdCaixa == Guid.Empty || string.IsNullOrWhiteSpace(xChavePublica))
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Parametros informados incorretos";
                        return;
                    }

                    Pagamento pagamento = Registro_RetornaPagamento(new Guid?(xId), xIdCaixa.Value, xChavePublica);
                    // Stops when the TEF record was not found or the model could not be built.
                    if (base.RetNumero == 1) { return; }

                    Guid? retornoIdPagamento = Registro_EnviarPagamento(xUrlBase, xChavePublica, pagamento);
                    // Stops when the HTTP call failed, so no id is written back.
                    if (base.RetNumero == 1) { return; }
                    
                    // The final status is whatever the write-back sets, which is RetNumero 0
                    // unless that procedure call throws.
                    this.Registro_AtualizaIdEnvioPag(xId, retornoIdPagamento);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ex.Message;
                    return;
                }
            }
            /// <summary>
            /// Sends one XML file to the back office over the transport chosen in the constructor,
            /// and returns the reception id the server assigns. An empty domain fails at once
            /// without contacting the server.
            /// </summary>
            public Guid? Registro_EnvWS(int xIdLoja, int xIdCaixa, int xNumCaixa, Guid? xChave, Guid? xIdReg, TpLanc xTpLanc, TpComunicacao xTpArqXml, XElement xArqXml)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(this.dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    Guid? idrecpcao = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        clPDV PDV = new clPDV();

                        CyveLix.Recepcao.Code.WsEnvios objEnvios = new CyveLix.Recepcao.Code.WsEnvios() { URL = urlwebservice, Token = TokenWs };
                        // The two enums travel as ints, for example TpLanc.Tef as 4 and
                        // TpComunicacao.Venda as 20.
                        idrecpcao = objEnvios.Registro_EnviarArquivoIntegracao(dominio, xIdLoja, xIdCaixa, xNumCaixa, xIdReg, xArqXml, xChave, (int)xTpLanc, Converte.ToInt(xTpArqXml));

                        retorno = objEnvios.RetNumero;
                        retornoMenssagem = objEnvios.RetTexto;
                    }
                    else
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        // Two-minute send and receive timeouts apply to single-file sends.
                        httpBinding.SendTimeout = new TimeSpan(0, 2, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        // The file is nested as a child of ArquivoXml rather than serialized as
                        // text. IdReg is added only when an id is given, while a null terminal key
                        // still yields an empty ChaveTerminal element.
                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        xmlintegracao.Add(new XElement("IdLoja", xIdLoja));
                        xmlintegracao.Add(new XElement("ArquivoXml", xArqXml));
                        xmlintegracao.Add(new XElement("ChaveTerminal", xChave));
                        xmlintegracao.Add(new XElement("TpLanc", (int)xTpLanc));
                        xmlintegracao.Add(new XElement("TpArqXml", (int)xTpArqXml));
                        xmlintegracao.Add(new XElement("IdCaixa", xIdCaixa));
                        if (xIdReg != null) { xmlintegracao.Add(new XElement("IdReg", xIdReg)); }
                        xmlintegracao.Add(new XElement("NumCaixa", xNumCaixa));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        // Uses the same compressed UTF-8 envelope and Registro_SenhaWS credential
                        // as the download path.
                        byte[] idRecepcao = objSyncWs.envArqIntegracao(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (idRecepcao != null)
                        {
                            // The reply is decompressed, parsed, and its idRecepcao element is
                            // read as a Guid. That is the element name Registro_EnvXml produces.
                            idrecpcao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(idRecepcao))).Element("idRecepcao").CGuidElement();
                        }
                    }

                    // The server code and message become this object's status on both transports.
                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return idrecpcao;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    // Any exception, including parse errors in the reply, becomes RetNumero 1 with
                    // an "Erro : " prefix.
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            /// <summary>
            /// PUTs the payment serialized as JSON to api/FunctionPagamento under the given base
            /// URL. On success it returns the id from the response body, and on failure it returns
            /// null with the server's retTexto.
            /// </summary>
            private Guid? Registro_EnviarPagamento(string xUrlBase, string xAuthorization, Pagamento xPagamento)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                string controller = "api/FunctionPagamento";

                try
                {
                    // Newtonsoft.Json serializes the whole Pagamento object, including the nested
                    // order.
                    string json = JsonConvert.SerializeObject(xPagamento);


                    using (var httpClient = new HttpClient())
                    {
                        httpClient.BaseAddress = new Uri(xUrlBase);
                        // TryAddWithoutValidation lets the key go into the Authorization header as
                        // given, without being parsed into a scheme and parameter.
                        httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", xAuthorization);

                        StringContent content = new StringContent(json);

                        // Blocking on Result turns the asynchronous PUT into a synchronous call. A
                        // transport failure surfaces as an exception, which the catch below
                        // handles.
                        var retornoHttp = httpClient.PutAsync(controller, content).Result;

                        if (retornoHttp.IsSuccessStatusCode)
                        {
                            // A success reply is deserialized as S2PayResponse<Pagamento>. Its
                            // retTexto becomes RetTexto and its response.id is returned.
                            var response = JsonConvert.DeserializeObject<S2PayResponse<Pagamento>>(retornoHttp.Content.ReadAsStringAsync().Result);

                            base.RetNumero = 0;
                            base.RetTexto = response.retTexto;

                            return response.response.id;
                        }
                        else
                        {
                            base.RetNumero = 1;
                            // An error reply is expected to carry the same JSON shape. A body that
                            // cannot be parsed throws into the catch, which keeps the exception
                            // message instead.
                            base.RetTexto = JsonConvert.DeserializeObject<S2PayResponse<Pagamento>>(retornoHttp.Content.ReadAsStringAsync().Result).retTexto;
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ex.Message;
                    return null;
                }
            }
        } //Fim Classe Envios
        /// <summary>
        /// Client for live back-office operations. Each method uses either a web service client, a
        /// compressed WCF envelope, or local classes working directly on this database, depending
        /// on the URL given to the constructor.
        /// </summary>
        public class Retaguarda : clPropriedades
        {
            /// <summary>
            /// Local exists only in this class and marks a configuration without a server URL.
            /// </summary>
            public enum TpServidorURL { WebService = 1, WCF = 2, Local = 3}

            private Guid? chavecaixa;
            private string dominio, urlwebservice;
            /// <summary>
            /// Static and without an initializer, so it stays null until some caller sets it.
            /// </summary>
            public static string TokenWs { get; set; }

            private TpServidorURL tpservidor = TpServidorURL.WebService;

            /// <summary>
            /// A null or empty URL selects Local. Otherwise the "/syncservice" substring decides
            /// between WCF and WebService, as in the other classes.
            /// </summary>
            public Retaguarda(Guid? xChaveCaixa, string xDominio, string xUrlWebService)
            {
                chavecaixa = xChaveCaixa;
                dominio = xDominio;
                urlwebservice = xUrlWebService;

                if (string.IsNullOrEmpty(xUrlWebService))
                {
                    this.tpservidor = TpServidorURL.Local;
                }
                else
                {
                    this.tpservidor = xUrlWebService.Contains("/syncservice") ? TpServidorURL.WCF : TpServidorURL.WebService;
                }
            }

            /// <summary>
            /// Realiza a consulta de Estoque do Produto Indicado
            /// </summary>
            public XElement Registro_RetQtdeEstoque(int xIdProduto, string xCodProduto, int xIdUsuario)
            {
                // Returns the stock XML for a product from the chosen source. The domain is
                // required even for the local path.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    XElement retornoEstq = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Produto objProd = new WsRetaguarda.Produto() { URL = urlwebservice, Token = TokenWs };
                        // The web service receives the product id, product code and user id.
                        retornoEstq = objProd.Registro_RetornarProdutoEstoque(this.dominio, xIdProduto, xCodProduto, xIdUsuario);
                        retorno = objProd.RetNumero;
                        retornoMenssagem = objProd.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        // The WCF envelope carries only the domain, product id and product code,
                        // so the user id is not sent on this path.
                        XElement xmlintegracao = new XElement("xmlIntegracao");

                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        xmlintegracao.Add(new XElement("IdProduto", xIdProduto));
                        xmlintegracao.Add(new XElement("CodProduto", xCodProduto));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.retProdutoEstoque(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornoEstq = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }
                    }
                    else if (this.tpservidor == TpServidorURL.Local)
                    {
                        // The local object gets the connection string and master ids from this
                        // instance. It receives the product id with an empty second argument, so
                        // xCodProduto plays no part here.
                        clProduto.Produto_Dados objProd = new clProduto.Produto_Dados() { StringConexao = base.StringConexao, Id_LojaMaster = this.Id_LojaMaster, Id_Master = this.Id_Master };

                        retornoEstq = objProd.Registro_RetornarEstoqueProduto(xIdProduto, "");
                        retorno = objProd.RetNumero;
                        retornoMenssagem = objProd.RetTexto;
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEstq;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            public bool Registro_EnviarRevisaoPDV(int xIdRegCadastro, int xIdRegProduto)
            {
                // Sends the cash register's current registration and product revision numbers to
                // the back office. It returns true when the transport reports acceptance.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return false;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    bool retornoEnvio = false;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Caixa objProd = new WsRetaguarda.Caixa() { URL = urlwebservice, Token = TokenWs };
                        retornoEnvio = objProd.Registro_SalvarRevisaoCaixa(this.dominio, chavecaixa, xIdRegCadastro, xIdRegProduto);
                        retorno = objProd.RetNumero;
                        retornoMenssagem = objProd.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        XElement xmlintegracao = new XElement("xmlIntegracao");

                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        xmlintegracao.Add(new XElement("ChaveCaixa", chavecaixa));
                        xmlintegracao.Add(new XElement("IdRegCadastro", xIdRegCadastro));
                        xmlintegracao.Add(new XElement("IdRegProdutos", xIdRegProduto));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        // Any non-null reply counts as success, whatever its content. The server
                        // code and message still become the status.
                        if (objSyncWs.evSalvarRevisoesCaixa(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem) != null)
                        {
                            retornoEnvio = true;
                        }
                    }
                    else
                    {
                        // In Local mode nothing is sent, and the call reports success with
                        // RetNumero 0.
                        retorno = 0;
                        retornoMenssagem = "Revisão não Utilizada.";
                        retornoEnvio = true;
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEnvio;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return false;
                }
            }

            public int Registro_RetNNfMovAtual(int xTpMov, int xNumCaixa, int xIdLoja)
            {
                // Asks for the last document number used for a movement type on one cash register.
                // It returns 0 on failure, so RetNumero is what tells a real 0 from an error.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return 0;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    int retornoEnvio = 0;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Movimentacao objProd = new WsRetaguarda.Movimentacao() { URL = urlwebservice, Token = TokenWs };
                        retornoEnvio = objProd.Registro_RetornarNNfUltimaMov(this.dominio, xTpMov, xNumCaixa, xIdLoja);
                        retorno = objProd.RetNumero;
                        retornoMenssagem = objProd.RetTexto;
                    }
                    else
                    {
                        // Every type other than WebService, including Local, takes this WCF path.
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 2, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        xmlintegracao.Add(new XElement("TpMov", xTpMov));
                        xmlintegracao.Add(new XElement("NumCaixa", xNumCaixa));
                        xmlintegracao.Add(new XElement("IdLoja", xIdLoja));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.retNNfMovimentacaoAtual(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            // Reads the ultNNF element of the reply as an int.
                            // Registro_RetNumCupom builds its reply with this same element name.
                            retornoEnvio = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq))).Element("ultNNF").ToInt();
                        }
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEnvio;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return 0;
                }
            }
            public Guid? Registro_SalvarPagamento(int xIdPag, string xNumDoc, string xHistorico, DateTime xDataPag, decimal xValorTotal, decimal xMulta, decimal xJuros, XElement xXmlFinanceiro)
            {
                // Records one financial payment. The WCF and Local paths build the same envelope,
                // and xMulta is sent under the name DescAcresc.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    Guid? retornoEnvio = null;

                    // The WCF branch is tested first here, unlike the other methods. The order of
                    // the tests does not change which branch runs.
                    if (this.tpservidor == TpServidorURL.WCF)
                    {
                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("IdMaster", base.Id_Master));
                        xmlintegracao.Add(new XElement("IdLoja", base.Id_LojaMaster));
                        xmlintegracao.Add(new XElement("IdPag", xIdPag));
                        xmlintegracao.Add(new XElement("NumDoc", xNumDoc));
                        xmlintegracao.Add(new XElement("DataPag", xDataPag));
                        xmlintegracao.Add(new XElement("Historico", xHistorico));
                        xmlintegracao.Add(new XElement("Valor", xValorTotal));
                        xmlintegracao.Add(new XElement("DescAcresc", xMulta));
                        xmlintegracao.Add(new XElement("Juros", xJuros));
                        xmlintegracao.Add(new XElement("XmlFinanceiro", xXmlFinanceiro));

                        XElement retornaRegOper = null;

                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 2, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.evSalvarPagamentoFinanceiro(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornaRegOper = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }

                        // The idFinPag element text of the reply is converted to a Guid. A null
                        // reply gives a null id with the server's status.
                        retornoEnvio = retornaRegOper == null ? new Guid?() : Converte.ToGuid(retornaRegOper.Element("idFinPag").Value);
                    }
                    else if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Financeiro objFin = new WsRetaguarda.Financeiro() { URL = urlwebservice, Token = TokenWs };
                        objFin.Id_Master = base.Id_Master;
                        objFin.Id_LojaMaster = base.Id_LojaMaster;
                        // The web service client receives the master and store ids from this
                        // instance, then the same parameters as the envelope.
                        retornoEnvio = objFin.Registro_SalvarPagamento(dominio, xIdPag, xNumDoc, xHistorico, xDataPag, xValorTotal, xMulta, xJuros, xXmlFinanceiro);
                        retorno = objFin.RetNumero;
                        retornoMenssagem = objFin.RetTexto;
                    }
                    else
                    {
                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("IdMaster", base.Id_Master));
                        xmlintegracao.Add(new XElement("IdLoja", base.Id_LojaMaster));
                        xmlintegracao.Add(new XElement("IdPag", xIdPag));
                        xmlintegracao.Add(new XElement("NumDoc", xNumDoc));
                        xmlintegracao.Add(new XElement("DataPag", xDataPag));
                        xmlintegracao.Add(new XElement("Historico", xHistorico));
                        xmlintegracao.Add(new XElement("Valor", xValorTotal));
                        xmlintegracao.Add(new XElement("DescAcresc", xMulta));
                        xmlintegracao.Add(new XElement("Juros", xJuros));
                        xmlintegracao.Add(new XElement("XmlFinanceiro", xXmlFinanceiro));

                        XElement retornaRegOper = null;

                        // The local object receives only the connection string. The master and
                        // store ids reach it inside the envelope.
                        clFinanceiro.Fidelidade objFidelidade = new clFinanceiro.Fidelidade() { StringConexao = base.StringConexao };
                        retornaRegOper = objFidelidade.Registro_SalvarPagamento(xmlintegracao);

                        retorno = objFidelidade.RetNumero;
                        retornoMenssagem = objFidelidade.RetTexto;

                        // The same idFinPag extraction as on the WCF path, applied to the XML the
                        // local class returns.
                        retornoEnvio = retornaRegOper == null ? new Guid?() : Converte.ToGuid(retornaRegOper.Element("idFinPag").Value); ;
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEnvio;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            public XElement Registro_SalvarPagamentoAgrupado(DateTime xDataPag, XElement xXmlFinanceiro)
            {
                // Grouped payments go only through the web service. Any other transport returns
                // null with RetNumero 1 and a not-implemented message.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    XElement retornoEnvio = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Financeiro objFin = new WsRetaguarda.Financeiro() { URL = urlwebservice, Token = TokenWs };
                        objFin.Id_Master = base.Id_Master;
                        objFin.Id_LojaMaster = base.Id_LojaMaster;

                        retornoEnvio = objFin.Registro_SalvarPagamentoAgrupado(dominio, xDataPag, xXmlFinanceiro);
                        retorno = objFin.RetNumero;
                        retornoMenssagem = objFin.RetTexto;
                    }
                    else
                    {
                        retorno = 1;
                        retornoMenssagem = "Tipo de Recebimento de Contas não Implementado";
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEnvio;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }
            public Guid? Registro_DeletarPagamento(Guid? xIdFinPag)
            {
                    // Deletes a financial payment by id and returns the id echoed back by the
                    // chosen source.
                    base.RetNumero = 0;
                    base.RetTexto = string.Empty;

                    if (string.IsNullOrEmpty(dominio))
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "O domínio é obrigatório.";
                        return null;
                    }

                    string retornoMenssagem = "";
                    int retorno = 0;

                    try
                    {
                        Guid? retornoEnvio = null;

                        if (this.tpservidor == TpServidorURL.WebService)
                        {
                            WsRetaguarda.Financeiro objFin = new WsRetaguarda.Financeiro() { URL = urlwebservice, Token = TokenWs };
                            objFin.Id_Master = base.Id_Master;
                            objFin.Id_LojaMaster = base.Id_LojaMaster;

                            // .Value throws InvalidOperationException for a null id, which the
                            // catch turns into "Erro : " plus the message.
                            retornoEnvio = objFin.Registro_DeletarPagamento(dominio, xIdFinPag.Value);
                            retorno = objFin.RetNumero;
                            retornoMenssagem = objFin.RetTexto;
                        }
                        else if(this.tpservidor == TpServidorURL.WCF)
                        {
                        // The WCF request identifies the payment by master id, store id and
                        // payment id, without the domain.
                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("IdMaster", base.Id_Master));
                        xmlintegracao.Add(new XElement("IdLoja", base.Id_LojaMaster));
                        xmlintegracao.Add(new XElement("IdFinPag", xIdFinPag));

                        XElement retornaRegOper = null;

                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 2, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.evDeletarPagamentoFinanceiro(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornaRegOper = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }

                        // The deleted id is read from the reply's idFinPag element, as in
                        // Registro_SalvarPagamento.
                        retornoEnvio = retornaRegOper == null ? new Guid?() : Converte.ToGuid(retornaRegOper.Element("idFinPag").Value);                    
                        }
                        else
                        {
                            XElement xmlintegracao = new XElement("xmlIntegracao");
                            xmlintegracao.Add(new XElement("IdMaster", base.Id_Master));
                            xmlintegracao.Add(new XElement("IdLoja", base.Id_LojaMaster));
                            xmlintegracao.Add(new XElement("IdFinPag", xIdFinPag));

                            XElement retornaRegOper = null;

                            // The local object gets the connection string and master id, and
                            // receives the nullable payment id directly.
                            clFinanceiro.Fidelidade objFidelidade = new clFinanceiro.Fidelidade() { StringConexao = base.StringConexao, Id_Master = base.Id_Master };

                            retornaRegOper = objFidelidade.Registro_Deletar(xIdFinPag);

                            retorno = objFidelidade.RetNumero;
                            retornoMenssagem = objFidelidade.RetTexto;

                            retornoEnvio = retornaRegOper == null ? new Guid?() : Converte.ToGuid(retornaRegOper.Element("idFinPag").Value); ;
                        }

                        base.RetNumero = retorno;
                        base.RetTexto = retornoMenssagem;

                        return retornoEnvio;
                    }
                    catch (Exception ex)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Erro : " + ex.Message;
                        return null;
                    }
                }

            /// <summary>
            /// Envia o Arquivo de Status referente a Venda Local
            /// </summary>
            public Guid? Registro_SalvarMovStatus(Guid? xIdMov, int xTpStatus, string xNFRef = "", XElement xArqXml = null, int? xRetNumero = null, string xRetTexto = "")
            {
                // Records a status change for a sale on the back office and returns the status id.
                // Local mode does not support it and returns null with RetNumero 1.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    Guid? retornoEnvio = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Movimentacao objMov = new WsRetaguarda.Movimentacao() { URL = urlwebservice, Token = TokenWs };
                        objMov.Id_Master = base.Id_Master;
                        objMov.Id_LojaMaster = base.Id_LojaMaster;

                        // The web service receives all optional arguments as given, including
                        // empty strings and nulls.
                        retornoEnvio = objMov.Registro_SalvarMovStatus(dominio, xIdMov, xTpStatus,xNFRef, xArqXml, xRetNumero, xRetTexto);
                        retorno = objMov.RetNumero;
                        retornoMenssagem = objMov.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        XElement xmlintegracao = new XElement("xmlIntegracao");

                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        xmlintegracao.Add(new XElement("IdMov", xIdMov));
                        xmlintegracao.Add(new XElement("IdMaster", base.Id_Master));
                        xmlintegracao.Add(new XElement("IdLoja", base.Id_LojaMaster));
                        // The type, ids and domain are always present in the envelope. The
                        // optional items follow below.
                        xmlintegracao.Add(new XElement("TpStatus", xTpStatus));                        

                        // NRef is added only when the text is non-empty after Converte.CString.
                        // For example, the default "" omits the element.
                        if (Converte.CString(xNFRef).Length > 0) { xmlintegracao.Add(new XElement("NRef", xNFRef)); }
                        if (xArqXml != null) { xmlintegracao.Add(new XElement("ArqXml", xArqXml)); }

                        // RetNumero and RetTexto go in only when supplied, so the server can tell
                        // "not given" apart from zero or empty.
                        if (xRetNumero != null) { xmlintegracao.Add(new XElement("RetNumero", xRetNumero)); }                        
                        if (Converte.CString(xRetTexto).Length > 0) { xmlintegracao.Add(new XElement("RetTexto", xRetTexto)); }


                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.evSalvarMovStatus(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            // The new status id is read from the mov_idStatus element of the
                            // decompressed reply.
                            retornoEnvio = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq))).Element("mov_idStatus").CGuidElement();
                        }
                    }
                    else
                    {
                        retorno = 1;
                        retornoMenssagem = "Função não Existente para PDV Local";
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoEnvio;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            public XElement Registro_ProcessarFidelidade(XElement xArquivoXml, int xColunasImpViaCliente, string xSenhaCartao)
            {
                // Sends a loyalty XML for processing and returns the server's XML result. The card
                // password and the number of columns for the customer receipt travel with the
                // file.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    XElement retornoXml = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Fidelidade objFidelidade = new WsRetaguarda.Fidelidade() { URL = urlwebservice, Token = TokenWs };
                        retornoXml = objFidelidade.Registro_ProcessarFidelidade(dominio, xArquivoXml, xColunasImpViaCliente, xSenhaCartao);
                        retorno = objFidelidade.RetNumero;
                        retornoMenssagem = objFidelidade.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 2, 00);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        // The file is nested as a child element, so its structure reaches the
                        // server intact inside the envelope.
                        xmlintegracao.Add(new XElement("ArquivoXml", xArquivoXml));
                        xmlintegracao.Add(new XElement("ColImpViaCliente", xColunasImpViaCliente));
                        xmlintegracao.Add(new XElement("SenhaCartao", xSenhaCartao));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.evProcessarFidelidade(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornoXml = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }
                    }
                    else
                    {
                        // Local mode has no loyalty processing and reports RetNumero 1.
                        retorno = 1;
                        retornoMenssagem = "Processamento Fidelidade Inexistente em PDV Local.";
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoXml;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            public XElement Registro_RetornarFinanceiroAberto(int xTpLancamento, int? xIdCadastro, string xDocumento, string xNumCartao, DateTime? xDInicial, DateTime? xDFinal, Guid? xChaveCaixa, int xIdUsuario)
            {
                // Returns the open financial entries for a customer or card. The WCF and Local
                // replies are enriched with customer fields added by this method.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    XElement retornoXml = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Financeiro objfin = new WsRetaguarda.Financeiro() { URL = urlwebservice, Token = TokenWs };
                        // The (Guid) cast throws for a null cash-register key, and the catch then
                        // reports "Erro : ". Only this path sends the key, the card number and the
                        // user id.
                        retornoXml = objfin.Registro_RetornarFinanceiroAberto(dominio, xTpLancamento, xIdCadastro, xDocumento, xNumCartao, xDInicial, xDFinal, (Guid)xChaveCaixa, xIdUsuario);
                        retorno = objfin.RetNumero;
                        retornoMenssagem = objfin.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        // Type 1 is refused on WCF before any request is made, with its own
                        // message and RetNumero 1.
                        if (xTpLancamento == 1)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = "Consulta de Pendências de Pagamento não é permitida neste modelo de Servidor.";
                            return null;
                        }

                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        // Each filter element is added only when its value is given. The dates use
                        // the dd/MM/yyyy HH:mm:ss format.
                        if (xIdCadastro != null) { xmlintegracao.Add(new XElement("IdCadastro", xIdCadastro)); }
                        if (xDocumento != null) { xmlintegracao.Add(new XElement("DocCadastro", xDocumento)); }
                        if (xDInicial != null) { xmlintegracao.Add(new XElement("DInicial", ((DateTime)xDInicial).ToString("dd/MM/yyyy HH:mm:ss"))); }
                        if (xDFinal != null) { xmlintegracao.Add(new XElement("DFinal", ((DateTime)xDFinal).ToString("dd/MM/yyyy HH:mm:ss"))); }

                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.retFidelidadePendente(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornoXml = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }

                        // Appends summary fields to the reply. The document defaults to xDocumento
                        // and is replaced by the first DocDest attribute found anywhere in the
                        // tree, and the name comes from the first DestNome attribute. The balance
                        // is fixed at 0.
                        if (retornoXml != null)
                        {
                            string docdest = Converte.ParseString(xDocumento);
                            string nomedest = string.Empty;

                            var atrsNome = retornoXml.Descendants().Attributes().Where(x => x.Name == "DestNome").FirstOrDefault();
                            var atrdoc = retornoXml.Descendants().Attributes().Where(x => x.Name == "DocDest").FirstOrDefault();

                            if (atrsNome != null) { nomedest = atrsNome.Value; }
                            if (atrdoc != null) { docdest = atrdoc.Value; }

                            retornoXml.Add(new XElement("cad_idCadastro", Converte.ToInt(xIdCadastro)));
                            retornoXml.Add(new XElement("cad_doc", docdest));
                            retornoXml.Add(new XElement("cad_xNome", nomedest));
                            retornoXml.Add(new XElement("cad_saldoAtual", 0));
                            // An empty card number becomes "SEM CARTAO VINCULADO". A null number
                            // is not equal to string.Empty, so it yields an empty cad_numCartao
                            // element instead.
                            retornoXml.Add(new XElement("cad_numCartao", xNumCartao == string.Empty ? "SEM CARTAO VINCULADO" : xNumCartao));
                        }
                    }
                    else
                    {
                        clFinanceiro.Fidelidade objFidelidade = new clFinanceiro.Fidelidade() { StringConexao = base.StringConexao };
                        // The same filters are built inline. The null entries produced for missing
                        // values are skipped by the XElement constructor, giving the same envelope
                        // as the WCF path.
                        retornoXml = objFidelidade.Registro_RetornaPendenciaFidelidade(new XElement("xmlIntegracao",
                                                                                                                                    new XElement("Dominio", this.dominio),
                                                                                                                                    xIdCadastro != null ? new XElement("IdCadastro", xIdCadastro) : null,
                                                                                                                                    xDocumento != null ? new XElement("DocCadastro", xDocumento) : null,
                                                                                                                                    xDInicial != null ? new XElement("DInicial", ((DateTime)xDInicial).ToString("dd/MM/yyyy HH:mm:ss")) : null,
                                                                                                                                    xDFinal != null ? new XElement("DFinal", ((DateTime)xDFinal).ToString("dd/MM/yyyy HH:mm:ss")) : null));

                        retorno = objFidelidade.RetNumero;
                        retornoMenssagem = objFidelidade.RetTexto;

                        // The same enrichment as the WCF branch, applied to the local result.
                        if (retornoXml != null)
                        {
                            string docdest = Converte.ParseString(xDocumento);
                            string nomedest = string.Empty;

                            var atrsNome = retornoXml.Descendants().Attributes().Where(x => x.Name == "DestNome").FirstOrDefault();
                            var atrdoc = retornoXml.Descendants().Attributes().Where(x => x.Name == "DocDest").FirstOrDefault();

                            if (atrsNome != null) { nomedest = atrsNome.Value; }
                            if (atrdoc != null) { docdest = atrdoc.Value; }

                            retornoXml.Add(new XElement("cad_idCadastro", Converte.ToInt(xIdCadastro)));
                            retornoXml.Add(new XElement("cad_doc", docdest));
                            retornoXml.Add(new XElement("cad_xNome", nomedest));
                            retornoXml.Add(new XElement("cad_saldoAtual", 0));
                            retornoXml.Add(new XElement("cad_numCartao", xNumCartao == string.Empty ? "SEM CARTAO VINCULADO" : xNumCartao));
                        }
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoXml;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }

            public XElement Registro_RetornarMovimentacoes(DateTime xDInicial, DateTime xDFinal, 
                                                            Guid? xIdMov = null, int? xTpMov = null, int? xNNf = null,
                                                            string xDoc = "", string xNome = "", int? xIndStatus = null, int? xSerie = null, string xDocEmitente = null, int? xIdUsuario = null)
            {
                // Searches the back office for movements in a date range with optional filters.
                // Local mode does not support it and returns RetNumero 1.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                if (string.IsNullOrEmpty(dominio))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                string retornoMenssagem = "";
                int retorno = 0;

                try
                {
                    XElement retornoXml = null;

                    if (this.tpservidor == TpServidorURL.WebService)
                    {
                        WsRetaguarda.Movimentacao objFin = new WsRetaguarda.Movimentacao() { URL = urlwebservice, Token = TokenWs };
                        retornoXml = objFin.Registro_RetornarMov(dominio, xDInicial, xDFinal, xIdMov, xTpMov, xNNf, xDoc, xNome, xIndStatus, xSerie, xDocEmitente, xIdUsuario);
                        retorno = objFin.RetNumero;
                        retornoMenssagem = objFin.RetTexto;
                    }
                    else if (this.tpservidor == TpServidorURL.WCF)
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding();
                        httpBinding.SendTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.MaxBufferSize = Int32.MaxValue;

                        EndpointAddress remoteAddress = new EndpointAddress(this.urlwebservice);
                        wsSyncService.SyncServiceClient objSyncWs = new wsSyncService.SyncServiceClient(httpBinding, remoteAddress);

                        XElement xmlintegracao = new XElement("xmlIntegracao");
                        xmlintegracao.Add(new XElement("Dominio", this.dominio));
                        // Each optional filter appears only when given. Text filters must be
                        // non-empty after Converte.CString to be included.
                        if (xIdMov != null) { xmlintegracao.Add(new XElement("IdMov", xIdMov)); }
                        if (xTpMov != null) { xmlintegracao.Add(new XElement("TpMov", xTpMov)); }
                        if (xSerie != null) { xmlintegracao.Add(new XElement("Serie", xSerie)); }
                        if (xNNf != null) { xmlintegracao.Add(new XElement("NNF", xNNf)); }
                        if (xIndStatus != null) { xmlintegracao.Add(new XElement("IndStatus", xIndStatus)); }
                        if (Converte.CString(xDoc).Length > 0) { xmlintegracao.Add(new XElement("Doc", xDoc)); }
                        if (Converte.CString(xNome).Length > 0) { xmlintegracao.Add(new XElement("xNome", xNome)); }
                        if (Converte.CString(xDocEmitente).Length > 0) { xmlintegracao.Add(new XElement("DocEmitente", xDocEmitente)); }

                        // Both dates are always sent, in the yyyy-MM-dd HH:mm:ss format. This
                        // differs from the day-first format used by
                        // Registro_RetornarFinanceiroAberto.
                        xmlintegracao.Add(new XElement("DInicial", xDInicial.ToString("yyyy-MM-dd HH:mm:ss")));
                        xmlintegracao.Add(new XElement("DFinal", xDFinal.ToString("yyyy-MM-dd HH:mm:ss")));

                        var arqCompactado = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlintegracao.ToString(SaveOptions.DisableFormatting)));
                        byte[] retornoArq = objSyncWs.retMovimentacoes(arqCompactado, Registro_SenhaWS(dominio), out retorno, out retornoMenssagem);

                        if (retornoArq != null)
                        {
                            retornoXml = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retornoArq)));
                        }
                    }
                    else
                    {
                        retorno = 1;
                        retornoMenssagem = "Consulta de Movimentações não Existe no PDV Local.";
                    }

                    base.RetNumero = retorno;
                    base.RetTexto = retornoMenssagem;

                    return retornoXml;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }
        } //Fim Classe Retaguarda 
        /// <summary>
        /// Works on the receiving database. It builds catalogue files, records incoming files,
        /// processes pending receptions in timed passes and writes dated log files.
        /// </summary>
        public class SyncService : clPropriedades
        {
            /// <summary>
            /// Builds the catalogue file for a cash-register key and sync type through if_Arq50,
            /// and returns it compressed the same way the clients compress their requests.
            /// </summary>
            public byte[] Registro_RetornaCadastrosArquivo_Local(string xChave, int xTpSync, DateTime? xDUpdate)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                try
                {
                    string msg = string.Empty;
                    Guid? iretorno = null;
                    XElement xmlIntegracao = null;

                    dbsaurus.if_Arq50(xChave, xTpSync, xDUpdate, ref xmlIntegracao, ref msg, ref iretorno);
                    base.RetTexto = msg;

                    // A missing id sets RetNumero 1, but any XML the function produced is still
                    // compressed and returned.
                    if (!iretorno.HasValue)
                    {
                        base.RetNumero = 1;
                    }

                    // A null XML yields null instead of compressing an empty payload.
                    return xmlIntegracao == null ? null : Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlIntegracao?.ToString(SaveOptions.DisableFormatting)));
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }

            /// <summary>
            /// Registra a venda que está sendo enviada e 
            /// retorna o id do registro.
            /// </summary>
            public XElement Registro_EnvXml(int xIdLoja, int xIdCaixa, string xChave, Guid? xId, int xTpLanc, int xTpArqXml, XElement xArqXml)
            {
                // Stores a received file through sp_tbMovRecepcoes and answers with the reception
                // id wrapped in XML. Registro_EnvWS reads that id on the sending side.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                try
                {
                    // The success text is set before the database call and is overwritten only
                    // when the procedure returns no id or an exception occurs.
                    base.RetNumero = 0;
                    base.RetTexto = "Envio realizado com Sucesso";

                    dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                    Guid? iretorno = null;
                    string msg = string.Empty;
                    dbsaurus.sp_tbMovRecepcoes('S', null, xId, xIdLoja, xIdCaixa, xChave, xTpLanc, xTpArqXml, xArqXml, ref msg, ref iretorno);

                    if (!iretorno.HasValue)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Erro ao Realizar a Leitura do XML : " + msg;
                    }

                    // Returned even after a procedure failure. With a null id the result is
                    // retRecebimento containing an empty idRecepcao element, which the reader
                    // turns into no id.
                    return new XElement("retRecebimento", new XElement("idRecepcao", iretorno));
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }

            //Task Para Processamento de Movimento
            public void ThreadProcessarRecepcoes(bool isServer)
            {
                // Runs one processing pass and then blocks the calling thread, for 5 seconds when
                // isServer is true and 30 seconds otherwise. Every outcome is logged, and no
                // exception escapes the method.
                try
                {
                    DateTime dataUltimoEnvio = DateTime.MinValue;
                    clRecepcao.Recepcao_Erros objErr = new clRecepcao.Recepcao_Erros() { StringConexao = base.StringConexao };

                    FazerLog("  CONSULTANDO PENDENCIAS");
                    // The filter selects receptions with mov_indStatus 0, ordered by mov_tpLanc
                    // ascending and then by mov_data descending. The value 1000 and the key column
                    // name are passed as the remaining arguments.
                    DataTable dtb = objErr.Registro_Consulta_Recepcoes("AND mov_indStatus = 0", "mov_tpLanc ASC, mov_data DESC", 1000, "mov_idRecepcao");

                    // A null table turns into an exception carrying the query's message, which the
                    // catch logs.
                    if (dtb == null) { throw new Exception("Erro na consulta - " + objErr.RetTexto); }

                    if (dtb.Rows.Count > 0)
                    {
                        FazerLog("      " + dtb.Rows.Count.ToString() + " ENCONTRADAS - INICIANDO PROCESSAMENTO");
                        // Rows are processed one at a time. Registro_ProcessaRecepcoes catches its
                        // own errors, so one failing reception is logged and the loop goes on.
                        foreach (DataRow dtr in dtb.Rows)
                        {
                            FazerLog("          PROCESSANDO '" + dtr["mov_idRecepcao"].ToString() + "'");

                            DateTime dataProcessada = DateTime.Now;

                            this.Registro_ProcessaRecepcoes(Converte.ToGuid(dtr["mov_idRecepcao"]));

                            // Logs the time taken in milliseconds together with the status text
                            // left by the processing call.
                            FazerLog("              " + (DateTime.Now - dataProcessada).TotalMilliseconds.ToString() + "ms - " + base.RetTexto);
                        }
                    }
                    else
                    {
                        FazerLog("      NADA ENCONTRADO - " + objErr.RetTexto);

                        if (dataUltimoEnvio.AddMinutes(10) < DateTime.Now)
                        {
                            //Reabre rejeitados
                            FazerLog("  REABRINDO REJEITADOS");
                            // These two maintenance calls run only on a pass that found no pending
                            // receptions.
                            objErr.Registro_RevisarPendencias(null);

                            //Reabre os pendentes de envio de status e pagamentos
                            FazerLog("  REABRINDO STATUS E TEFS PENDENTES");
                            objErr.Registro_TrazerPendenciasDeVendas();

                            dataUltimoEnvio = DateTime.Now;
                        }
                    }
                }
                catch (Exception ex)
                {
                    FazerLog("  ERRO NO PROCESSAMENTO. Detalhe: " + ex.Message);
                }
                finally
                {
                    FazerLog("  FINALIZADO - PROXIMA CONSULTA EM 15s");
                    // The sleep is in finally, so the pause applies after errors as well as after
                    // normal passes.
                    System.Threading.Thread.Sleep(isServer ? 5000 : 30000);
                }
            }

            /// <summary>
            /// Appends to a per-day log whose name is "SyncProcessamento-" plus the date in
            /// yyyyMMdd form. Each line starts with a timestamp to the millisecond.
            /// </summary>
            public static void FazerLog(string xLog)
            {
                //Salva o Log de Processamento
                Log.SalvarLog(Log.LocalLog, "SyncProcessamento-" + DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + xLog, true, true);
            }

            /// <summary>
            /// Same format as FazerLog, written to the daily "SyncEnvio-" log.
            /// </summary>
            public static void FazerLogEnvio(string xLog)
            {
                //Salva o Log de Processamento
                Log.SalvarLog(Log.LocalLog, "SyncEnvio-" + DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + xLog, true, true);
            }


            /// <summary>
            /// Same format as FazerLog, written to the daily "SyncRecebimento-" log.
            /// </summary>
            public static void FazerLogRecebimento(string xLog)
            {
                //Salva o Log de Processamento
                Log.SalvarLog(Log.LocalLog, "SyncRecebimento-" + DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + xLog, true, true);
            }

            /// <summary>
            /// Metodo que Realiza a Coonsulta das procedures no database (Processamento)
            /// </summary>
            /// <param name="xIdRecepcao"></param>
            public void Registro_ProcessaRecepcoes(Guid? xIdRecepcao)
            {
                // Runs is_ArqProcessar for one reception. Only an exception changes the preset
                // success text, so RetNumero 0 means the procedure call completed.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                try
                {
                    base.RetNumero = 0;
                    base.RetTexto = "Envio realizado com Sucesso";

                    dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao);
                    dbsaurus.is_ArqProcessar(xIdRecepcao);
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            /// <summary>
            /// Retorna o ultimo número de nota da movimentação
            /// </summary>
            public XElement Registro_RetNumCupom(int xTpMov, int xNroCaixa)
            {
                // Looks up the last document number for a movement type and cash register, and
                // wraps it as retConsulta/ultNNF. For example, 1234 becomes an ultNNF element
                // holding 1234.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                try
                {
                    base.RetNumero = 0;
                    base.RetTexto = "Consulta Realizada com Sucesso";

                    int? ultnum = null;
                    // The using block disposes the data context as soon as the scalar is read.
                    using (dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao))
                    {
                        ultnum = dbsaurus.fn_retNumNota(xTpMov, xNroCaixa);
                    }

                    // A null from fn_retNumNota is treated as "not found" and returns null with
                    // RetNumero 1.
                    if (ultnum == null)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Não foi possível localizar a Última Movimentação realizada";
                        return null;
                    }

                    base.RetNumero = 0;
                    base.RetTexto = "Última Movimentação localizada com Sucesso";

                    return new XElement("retConsulta", new XElement("ultNNF", ultnum));
                }
                catch (SqlException exsql)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exsql.Number, exsql.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }

        } //Syncronização Local
        #endregion
    }
}
