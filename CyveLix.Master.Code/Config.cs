/*
 * Bridges the config.consultas web service and a local SQL Server database reached through
 * Conexao, reporting each outcome in the inherited RetNumero and RetTexto. The Retorna* methods
 * reject an empty password, point the proxy at UrlAtualizacao when it is set, and return the
 * reply. The Registro_VerificarDatabase overloads form a chain: the five-argument one may create a
 * SQL login, and the three-argument one creates the database. The one-argument one builds missing
 * config tables, deletes outdated version rows, downloads missing systems through
 * Registro_DownloadVersao and finally runs Registro_ExecAtualizacao. Later steps overwrite status
 * set by earlier ones.
 */
using TorleRix.Util;
using System;
using System.Data;
using System.Linq;

namespace CyveLix.Master.Code
{
    [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
    public class Config : clPropriedades
    {
        /// <summary>
        /// Backing field for UrlAtualizacao; when the property yields a non-empty string, every
        /// web-service call in this class redirects its proxy there, otherwise the proxy keeps its
        /// built-in URL.
        /// </summary>
        private string urlatualizacao;
        public string UrlAtualizacao
        {
            get { return Converte.CString(urlatualizacao); }
            set { urlatualizacao = Converte.CString(value); }
        }

        /// <summary>
        /// Returns the service's DataSet for the versions in xXmlVersao; Registro_CriarConfig and
        /// Registro_DownloadVersao read tables named config_versao, config_prog, config_tipo,
        /// config_tabela and config_coluna from it.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public DataSet RetornaAtualizacoes(string xXmlVersao, int xTpAmb, string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                DataSet _dsRet;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _dsRet = ws.RetornaAtualizacoesXml(xXmlVersao, xSenha);

                // Only a null DataSet counts as failure; an empty DataSet is returned as success,
                // so callers must check its tables themselves.
                if (_dsRet == null)
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _dsRet;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Shares its flow with the other string Retorna* methods: a null or empty reply is
        /// reported with a generic message instead of the service's nRetId and tcRet, and a
        /// non-empty reply is returned unchanged.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public string RetornaCaixaConfig(string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                int nRetId;
                string tcRet;
                string _result;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _result = ws.RetornaCaixaConfig(xSenha, out nRetId, out tcRet);

                // An empty string is treated like null, so a reply of "" is also reported as a
                // web-service error.
                if (string.IsNullOrEmpty(_result))
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. \r\n" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same flow as RetornaCaixaConfig, calling the service's RetornaAcessoModulos.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public string RetornaAcessoModulos(string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                int nRetId;
                string tcRet;
                string _result;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _result = ws.RetornaAcessoModulos(xSenha, out nRetId, out tcRet);

                if (string.IsNullOrEmpty(_result))
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. \r\n" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same flow as RetornaCaixaConfig, calling the service's RetornaLojaConfig.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public string RetornaLojaConfig(string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                int nRetId;
                string tcRet;
                string _result;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _result = ws.RetornaLojaConfig(xSenha, out nRetId, out tcRet);

                if (string.IsNullOrEmpty(_result))
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. \r\n" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same flow as RetornaCaixaConfig, calling the service's RetornaAcessoOpcoes.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public string RetornaAcessoOpcoes(string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                int nRetId;
                string tcRet;
                string _result;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _result = ws.RetornaAcessoOpcoes(xSenha, out nRetId, out tcRet);

                if (string.IsNullOrEmpty(_result))
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. \r\n" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same flow as RetornaCaixaConfig, calling the service's RetornaRelatorioDados.
        /// </summary>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public string RetornaRelatorioDados(string xSenha)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            if (string.IsNullOrEmpty(xSenha))
            {
                RetTexto = "Digite a Senha";
                RetNumero = 1;
                return null;
            }

            try
            {
                int nRetId;
                string tcRet;
                string _result;
                var ws = new global::CyveLix.Master.Code.config.consultas();

                //define a url caso exista 
                if (!string.IsNullOrEmpty(UrlAtualizacao))
                    ws.Url = UrlAtualizacao;

                _result = ws.RetornaRelatorioDados(xSenha, out nRetId, out tcRet);

                if (string.IsNullOrEmpty(_result))
                {
                    RetTexto = "Erro ao Fazer a Consulta no WebService";
                    RetNumero = 1;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Registro selecionado com sucesso.";
                return _result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Retornar Atualizações. \r\n" + ex.Message;
                return null;
            }
        }

        #region RegistroGE
        /// <summary>
        /// Derives a folder from the database file path by dropping a trailing ".mdf" and then a
        /// trailing database name, both compared case-sensitively. "C:\Dados\Loja.mdf" with "Loja"
        /// becomes "C:\Dados\Loja" and then "C:\Dados\", while "C:\Dados\Loja.MDF" keeps its
        /// extension, does not end in "Loja" and is returned whole. A null path throws
        /// NullReferenceException, which the calling overload catches.
        /// </summary>
        private static string PastaDatabase(string xArqDatabase, string xDatabase)
        {
            string pasta = xArqDatabase;
            if (pasta.EndsWith(".mdf", StringComparison.Ordinal))
                pasta = pasta.Substring(0, pasta.Length - 4);
            if (!string.IsNullOrEmpty(xDatabase) && pasta.EndsWith(xDatabase, StringComparison.Ordinal))
                pasta = pasta.Substring(0, pasta.Length - xDatabase.Length);
            return pasta;
        }

        /// <summary>
        /// Função que irá verificar se o banco de dados existe ou não e caso não exista cria será criado
        /// ao fim da criação irá ser chamada a rotina de criação das tabelas de configuração caso necessite
        /// será verificado sempre se tem uma nova atualização e caso venha novos dados serão atualizados 
        /// </summary>
        /// <param name="xXmlVersao">
        /// o XML das versões que irá informar ao WebService quais suas versões dos sistemas
        /// </param>
        /// <param name="xDatabase">
        /// Nome do Database
        /// </param>
        /// <param name="xDatabaseArquivo">
        /// O endereço na maquina aonde será criado o arquivo do Bando de Dados
        /// </param>
        /// <param name="xLogin">
        /// Login de acesso do do sistema ao SQL
        /// </param>
        /// <param name="xLoginPassword">
        /// Senha de acesso do sistema ao SQL
        /// </param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões desse serviço.", false)]
        public bool Registro_VerificarDatabase(string xXmlVersao, string xDatabase, string xDatabaseArquivo, string xLogin, string xLoginPassword)
        {
            // Does not reset RetNumero or RetTexto itself; when no login is requested, the whole
            // outcome comes from the three-argument overload.
            try
            {
                Conexao cn = new Conexao();
                cn.StringConexao = StringConexao;

                #region [ Cria Login com permissões ]
                // A login is created only when both login and password are non-empty; if either is
                // blank, the code moves straight on to database creation without reporting it.
                if (!string.IsNullOrEmpty(xLogin) && !string.IsNullOrEmpty(xLoginPassword))
                {
                    bool loginCriado = cn.CriarLogin(xLogin, xLoginPassword);

                    // Failure is taken from either cn.RetNumero or the returned bool, so a false
                    // return with RetNumero 0 still stops the chain here.
                    if (cn.RetNumero == 1 || !loginCriado)
                    {
                        RetNumero = 1;
                        RetTexto = "Erro ao Criar o Login de Acesso: " + cn.RetTexto;
                        return false;
                    }
                }
                #endregion

                return this.Registro_VerificarDatabase(xXmlVersao, xDatabase, xDatabaseArquivo);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_VerificarDatabase(CriarDatabase): " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Função que irá verificar se o banco de dados existe ou não e caso não exista cria será criado
        /// ao fim da criação irá ser chamada a rotina de criação das tabelas de configuração caso necessite
        /// será verificado sempre se tem uma nova atualização e caso venha novos dados serão atualizados 
        /// </summary>
        /// <param name="xXmlVersao">
        /// o XML das versões que irá informar ao WebService quais suas versões dos sistemas
        /// </param>
        /// <param name="xDatabase">
        /// Nome do Database
        /// </param>
        /// <param name="xArqDatabase">
        /// O endereço na maquina aonde será criado o arquivo do Bando de Dados
        /// </param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
        public bool Registro_VerificarDatabase(string xXmlVersao, string xDatabase, string xArqDatabase)
        {
            try
            {
                Conexao cn = new Conexao();
                cn.StringConexao = StringConexao;

                #region Criar o Database
                // The same derived folder is passed for both path arguments, with an empty string
                // last; "C:\Dados\Loja.mdf" with "Loja" passes "C:\Dados\" twice.
                bool bancoCriado = cn.CriarBanco(PastaDatabase(xArqDatabase, xDatabase), PastaDatabase(xArqDatabase, xDatabase), xDatabase, "");
                if (cn.RetNumero == 1 || !bancoCriado)
                {
                    RetNumero = 1;
                    RetTexto = "CriarDatabase: " + cn.RetTexto;
                    return false;
                }
                #endregion

                // The chain moves on to checking and updating the config tables only after the
                // database step succeeds.
                return this.Registro_VerificarDatabase(xXmlVersao);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_VerificarDatabase(CriarDatabase): " + ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Função que irá verificar se as configurações estão atualizadas e caso necessitem de alguma atualização 
        /// será atualizado 
        /// </summary>
        /// <param name="xXmlVersao">o XML das versões que irá informar ao WebService quais suas versões dos sistemas</param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
        public bool Registro_VerificarDatabase(string xXmlVersao)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // Blank or whitespace-only XML is rejected before any connection is opened.
            if (string.IsNullOrWhiteSpace(xXmlVersao))
            {
                RetNumero = 1;
                RetTexto = "XML inválido.";
                return false;
            }

            Conexao cn = new Conexao();
            cn.StringConexao = StringConexao;

            // Probe query: the only thing that matters is whether MDataTable returns a table at
            // all.
            string _strSql = "SELECT TOP 1 * FROM config_versao";

            try
            {
                #region Verificar se o Banco de dados Foi criado
                cn.AbreConexao();
                if (cn.RetNumero == 1)
                {
                    RetTexto = "Erro ao verificar versões locais: " + cn.RetTexto;
                    RetNumero = 1;
                    return false;
                }

                // A null result is taken to mean the config tables are not there yet, so
                // Registro_CriarConfig builds them first and leaves its own RetTexto on failure.
                if ((cn.MDataTable(_strSql) == null))
                {
                    if (!Registro_CriarConfig(xXmlVersao))
                    {
                        RetNumero = 1;
                        return false;
                    }
                }
                #endregion

                var xDocument = System.Xml.Linq.XDocument.Parse(xXmlVersao);
                var xRetorno = new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("root"));
                // Reads the idSistema, versaoApp and tpAmb children of each sistema element;
                // xRetorno collects only the systems whose config must be downloaded.
                foreach (var xSistema in xDocument.Root.Elements("sistema"))
                {
                    #region [ Verifica as versões primeiro ]
                    int snIdSistema = xSistema.Element("idSistema").CIntElement();
                    int snVersaoApp = xSistema.Element("versaoApp").CIntElement();
                    int snTpAmb = xSistema.Element("tpAmb").CIntElement();

                    // Looks for a local config_versao row for this system and app version;
                    // idSistema 3 with versaoApp 12 gives "... WHERE cfg_versaoapp = 12 AND
                    // cfgid_sistema = 3".
                    _strSql = "SELECT cfgid_versao, cfg_data FROM config_versao WHERE cfg_versaoapp = " + snVersaoApp + " AND cfgid_sistema = " + snIdSistema;
                    // AbreConexao is called again before each query in the loop; a failure at any
                    // point aborts the whole check, so neither the download nor the update runs.
                    cn.AbreConexao();
                    if (cn.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        RetTexto = "Erro ao verificar versão atual: " + cn.RetTexto;
                        return false;
                    }

                    var dataTable = cn.MDataTable(_strSql);
                    if (cn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = "Erro ao requistar as versões: " + cn.RetTexto;
                        return false;
                    }

                    // When the table is null the null-conditional makes the first test false, so
                    // the second test catches it. Either way, a system with no local row is queued
                    // for download without asking the service for dates.
                    if (dataTable?.Rows?.Count == 0 || dataTable == null)
                    {
                        // Adding an element that already has a parent makes LINQ to XML add a
                        // copy, so xDocument stays intact.
                        xRetorno.Root.Add(xSistema);
                        continue;
                    }
                    #endregion

                    DateTime? snData = null;
                    try
                    {
                        var ws = new CyveLix.Master.Code.config.consultas();
                        if (!string.IsNullOrEmpty(UrlAtualizacao))
                            ws.Url = UrlAtualizacao;

                        // Any exception from the service is swallowed and leaves snData null, so
                        // the local version is kept instead of the whole check failing.
                        snData = ws.DataAtualizacaoVersao(snIdSistema, snVersaoApp, snTpAmb, "SENHA_PLACEHOLDER");
                    }
                    catch { }

                    #region [ Exclui caso exista uma nova versão ]
                    if (snData != null)
                    {
                        DateTime versao = Converte.CDate(dataTable.Rows[0]["cfg_data"], false);
                        // The local row is replaced only when its cfg_data is strictly earlier
                        // than the service's date; equal dates keep it. Only the first matching
                        // row is compared.
                        if (versao < snData)
                        {
                            cn.AbreConexao();
                            // The row is deleted by its cfgid_versao, read as a Guid, and the
                            // system is queued so the newer version is downloaded in its place.
                            cn.ExecutaSql("DELETE config_versao WHERE cfgid_versao = '" + Converte.CGuid(dataTable.Rows[0]["cfgid_versao"])+ "'");
                            if (cn.RetNumero == 1)
                            {
                                RetNumero = 1;
                                RetTexto = "Erro ao Deletar a Versão: " + cn.RetTexto;
                                return false;
                            }
                            xRetorno.Root.Add(xSistema);
                        }
                    }
                    #endregion
                }

                // True as soon as one sistema was queued; only the queued systems, not the full
                // input, are then sent to Registro_DownloadVersao.
                if ((xRetorno.Root.Descendants().Any()))
                {
                    // A failed download keeps the RetTexto that Registro_DownloadVersao set and
                    // skips the update procedure.
                    if (!Registro_DownloadVersao(xRetorno.ToString()))
                    {
                        RetNumero = 1;
                        return false;
                    }
                }
                
                // On every successful path the update procedure runs with the full original XML,
                // even when nothing was downloaded.
                return Registro_ExecAtualizacao(xXmlVersao);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao Verificar Atualização: " + ex.Message;
                return false;
            }
            finally
            {
                // Closes the connection on every exit, including the early returns inside the try.
                cn.FecharConexao();
            }

        }

        /// <summary>
        /// Função que irá criar as configurações no SqlServer
        /// </summary>
        /// <param name="xXmlVersao">o XML das versões que irá informar ao WebService quais suas versões dos sistemas</param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
        private bool Registro_CriarConfig(string xXmlVersao)
        {
            Conexao cn = new Conexao();
            DataSet dsAtualizacoes = new DataSet();
            string cSql = string.Empty;
            cn.StringConexao = StringConexao;

            try
            {
                #region Busca das informações no WebSerivices
                // If the reply is null, the next line throws and the catch reports "Erro: " plus
                // the message, replacing the text RetornaAtualizacoes set.
                dsAtualizacoes = RetornaAtualizacoes(xXmlVersao, 1, "SENHA_PLACEHOLDER");
                // Fails only when tables came back but config_versao has no rows; a DataSet with
                // no tables passes this test and then throws on the missing config_prog table
                // below.
                if (dsAtualizacoes.Tables.Count > 0 && dsAtualizacoes.Tables["config_versao"].Rows.Count <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi encontrado uma atualização para a versão ";
                    return false;
                }
                #endregion

                // The bootstrap script is the cfg_create of the first row named sc_CriarTbConfig,
                // and it runs before any config_ row is processed.
                DataRow[] xRowsCreate = dsAtualizacoes.Tables["config_prog"].Select("cfg_descprog = 'sc_CriarTbConfig'");
                if (xRowsCreate.Length > 0)
                {
                    #region Cria a Base de dados do Config e chama o procedimento sc_CriarTbConfig
                    cn.AbreConexao();
                    if (cn.RetNumero == 1)
                    {
                        RetTexto = cn.RetTexto;
                        RetNumero = 1;
                        return false;
                    }

                    cSql = Converte.CString(xRowsCreate[0]["cfg_create"], 40000);
                    if (!string.IsNullOrEmpty(cSql))
                    {
                        cn.AbreConexao();
                        if (cn.RetNumero == 1)
                        {
                            RetTexto = cn.RetTexto;
                            RetNumero = 1;
                            return false;
                        }

                        cn.ExecutaSql(cSql);
                    }
                    #endregion

                }

                // Rows whose cfg_descprog matches config_% run in ascending cfg_seqprog order, and
                // those whose cfg_create mentions OPENROWSET are left out. Ordering by object uses
                // the default comparer, so the cfg_seqprog values must be mutually comparable.
                DataRow[] xRowsCreateProc = dsAtualizacoes.Tables["config_prog"].Select("cfg_descprog like 'config_%' AND cfg_create NOT LIKE '%OPENROWSET%'").OrderBy(r => r["cfg_seqprog"]).ToArray();
                #region Executa os procedimentos armazenados de criação
                cn.AbreConexao();
                foreach (DataRow xRow in xRowsCreateProc)
                {
                    // For each row, cfg_delete runs before cfg_create, and the first failure in
                    // either one stops the loop and returns false.
                    cSql = Converte.CString(xRow["cfg_delete"], 40000);
                    cn.ExecutaSql(cSql);
                    if (cn.RetNumero == 1)
                    {
                        RetTexto = cn.RetTexto;
                        RetNumero = 1;
                        return false;
                    }
                    
                    cSql = Converte.CString(xRow["cfg_create"], 40000);
                    cn.ExecutaSql(cSql);
                    if (cn.RetNumero == 1)
                    {
                        RetTexto = cn.RetTexto;
                        RetNumero = 1;
                        return false;
                    }
                }

                #endregion

                RetNumero = 0;
                RetTexto = "Sucesso ao criar o banco.";
                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro: " + ex.Message;
                return false;
            }
            finally
            {
                cn.FecharConexao();
            }

        }

        /// <summary>
        /// Função que irá baixar a atualização e inserir na base de dados de config no SQL Server 
        /// </summary>
        /// <param name="xXmlVersao">o XML das versões que irá informar ao WebService quais suas versões dos sistemas</param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
        private bool Registro_DownloadVersao(string xXmlVersao)
        {
            // RetTexto is preset to the success text because the config_tipo step below only
            // appends to it; a failed config_tipo copy leaves RetNumero 0 and RetTexto "Download
            // realizado com Sucesso-" followed by the exception message.
            this.RetNumero = 0;
            this.RetTexto = "Download realizado com Sucesso";

            DataSet dsv = new DataSet();

            try
            { 
                #region Busca das informações no WebSerivices
                dsv = RetornaAtualizacoes(xXmlVersao, 1, "SENHA_PLACEHOLDER");
                // An empty DataSet and one whose config_versao has no rows both mean there is
                // nothing to install for this version.
                if (dsv.Tables.Count <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Ainda não existe atualização para a versão dessa aplicação.";
                    return false;
                }
                else
                {
                    if (dsv.Tables.Count > 0 && dsv.Tables["config_versao"].Rows.Count <= 0)
                    {
                        RetNumero = 1;
                        RetTexto = "Ainda não existe atualização para a versão dessa aplicação.";
                        return false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }

            try
            {
                // foi implementado o bulkcopy mais como ele tem milhares de erros com tabelas de alinhamento e checagem da primary key da tabela, foi criado esse codigo para apenas inserir os registros do config_tipo
                var sqlBulkCopyTipo = new System.Data.SqlClient.SqlBulkCopy(this.StringConexao)
                {
                    DestinationTableName = "config_tipo"
                };

                // Clone copies only the schema, which gives an empty table with the same columns
                // to receive one row per cfgid_tipo.
                var dataTableTemp = dsv.Tables["config_tipo"].Clone();

                var xGroup = dsv.Tables["config_tipo"].AsEnumerable().GroupBy(x => x["cfgid_tipo"]).CDataTable();
                foreach (DataRow row in xGroup.Rows)
                { 
                    // Column 0 of each grouped row is read as the id, and the first source row
                    // with that id is copied; if config_tipo holds ids 5, 5 and 7, the copy
                    // receives the first 5 row and the 7 row.
                    dataTableTemp.Rows.Add(dsv.Tables["config_tipo"].Select("cfgid_tipo = " + Converte.CInt(row[0])).First().ItemArray);
                }

                // This copy opens its own connection from the connection string, outside the
                // transaction below, so its rows stay even if that transaction later rolls back.
                sqlBulkCopyTipo.WriteToServer(dataTableTemp);
            }
            catch (Exception ex)
            {
                this.RetTexto = this.RetTexto + "-" + ex.Message;
                // ignora caso dê erro na inserção específica do config_tipo
            }

            #region Inserir a Versão
            Conexao cn = new Conexao();
            cn.StringConexao = StringConexao;
            cn.AbreConexao();
            // One transaction covers the four bulk copies, so config_versao, config_tabela,
            // config_coluna and config_prog are committed together or all rolled back.
            System.Data.SqlClient.SqlTransaction OSQLTransaction = cn.cn.BeginTransaction();
            try
            {
                // Without ColumnMappings, SqlBulkCopy matches columns by position, so each service
                // table's column order must match its destination table; BulkCopyTimeout 0 removes
                // the time limit.
                var sqlBulkCopyVersao = new System.Data.SqlClient.SqlBulkCopy(cn.cn, System.Data.SqlClient.SqlBulkCopyOptions.Default, OSQLTransaction)
                {
                    DestinationTableName = "config_versao",
                    BulkCopyTimeout = 0
                };
                sqlBulkCopyVersao.WriteToServer(dsv.Tables["config_versao"]);

                var sqlBulkCopyTabela = new System.Data.SqlClient.SqlBulkCopy(cn.cn, System.Data.SqlClient.SqlBulkCopyOptions.Default, OSQLTransaction)
                {
                    DestinationTableName = "config_tabela",
                    BulkCopyTimeout = 0
                };
                var sqlBulkCopyColuna = new System.Data.SqlClient.SqlBulkCopy(cn.cn, System.Data.SqlClient.SqlBulkCopyOptions.Default, OSQLTransaction)
                {
                    DestinationTableName = "config_coluna",
                    BulkCopyTimeout = 0
                };
                var sqlBulkCopyProg = new System.Data.SqlClient.SqlBulkCopy(cn.cn, System.Data.SqlClient.SqlBulkCopyOptions.Default, OSQLTransaction)
                {
                    DestinationTableName = "config_prog",
                    BulkCopyTimeout = 0
                };
                sqlBulkCopyTabela.WriteToServer(dsv.Tables["config_tabela"]);
                sqlBulkCopyColuna.WriteToServer(dsv.Tables["config_coluna"]);
                sqlBulkCopyProg.WriteToServer(dsv.Tables["config_prog"]);
                OSQLTransaction.Commit();
                
                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao pesquisar novas Atualizações. Detalhe: " + ex.Message;
                OSQLTransaction.Rollback();
                return false;
            }
            finally
            {
                // Runs after whichever of Commit or Rollback executed.
                cn.FecharConexao();
            }
            #endregion
        }

        /// <summary>
        /// Função que Executa a Atualização da base de configurações que já existe no SqlServer
        /// </summary>
        /// <param name="xXmlVersao">o XML das versões que irá informar ao WebService quais suas versões dos sistemas</param>
        /// <returns>
        /// O RetTexto conterá a informação de erro ou sucesso, caso tenha ocorrido um erro RetNumero = 1
        /// </returns>
        [System.Obsolete("Será removida nas próximas versões dessa dll", false)]
        private bool Registro_ExecAtualizacao(string xXmlVersao)
        {
            // Registro_VerificarDatabase returns whatever this method returns, so its result
            // decides the outcome of the whole chain.
            this.RetNumero = 0;
            this.RetTexto = "Sucesso ao atualizar";

            Conexao cn = new Conexao();
            try
            {
                #region [ Atualizando e excluindo procedures existentes ]
                cn.StringConexao = StringConexao;
                cn.AbreConexao();

                if (cn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = cn.RetTexto;
                    return false;
                }

                var scmd = new System.Text.StringBuilder();

                // The batch drops config_atualizarLocalXML if it exists, then recreates it from
                // the cfg_create stored under that name for the newest config_versao by cfg_data,
                // so the definition comes from the most recent version row.
                scmd.AppendLine("DECLARE @ret nvarchar(4000) DECLARE @retid int");
                scmd.AppendLine();
                scmd.AppendLine("IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[config_atualizarLocalXML]') AND type in (N'P', N'PC'))");
                scmd.AppendLine("BEGIN");
                scmd.AppendLine("   DROP PROCEDURE [dbo].[config_atualizarLocalXML]");
                scmd.AppendLine("END                                                                                                                                                                                     ");
                scmd.AppendLine("DECLARE @createXml as nvarchar(max)");
                scmd.AppendLine("SELECT TOP 1 @createXml = ISNULL(cfg_create, '') FROM config_prog prog INNER JOIN config_versao ver on prog.cfgid_versao = ver.cfgid_versao");
                scmd.AppendLine("WHERE prog.cfg_descprog = 'config_atualizarLocalXML'");
                scmd.AppendLine("ORDER BY ver.cfg_data desc");
                scmd.AppendLine("EXEC sp_executesql @createXml");
                // Single quotes in the XML are doubled to stay inside the T-SQL string literal, so
                // <a n='1'/> is sent as <a n=''1''/>; a null XML becomes an empty literal.
                scmd.AppendLine("EXECUTE[config_atualizarLocalXML] @xml = '" + (xXmlVersao ?? string.Empty).Replace("'", "''") + "', @ret = @ret output, @retid = @retid output");
                // The outputs come back as a one-row result with columns named @ret and @retid,
                // which are read below by those names.
                scmd.AppendLine("SELECT @ret as N'@ret', @retid as N'@retid'                                                                                                                                             ");

                DataTable dtRet = cn.MDataTable(scmd.ToString(), 99999);
                if (cn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Erro ao executar o Config_Atualizar : " + cn.RetTexto;
                    return false;
                }

                // A batch that returns no rows, or a row whose @retid is null, is reported as a
                // failed run.
                if (dtRet.Rows.Count <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Erro ao executar a config_atualizar";
                    return false;
                }

                if (dtRet.Rows[0]["@retid"] == null)
                {
                    RetNumero = 1;
                    RetTexto = "Erro ao executar a config_atualizar";
                    return false;
                }

                int nRetId = Converte.CInt(dtRet.Rows[0]["@retid"]);
                string cRet = Converte.CString(dtRet.Rows[0]["@ret"]);
                RetTexto = cRet;

                // A @retid of 0 from the procedure means failure, the reverse of RetNumero where 0
                // means success. @retid 1 gives true with RetNumero 0, @retid 0 gives false with
                // RetNumero 1, and RetTexto holds @ret in both cases.
                if (nRetId == 0)
                {
                    RetNumero = 1;
                    return false;
                }
                else
                {
                    RetNumero = 0;
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao executar atualização: " + ex.Message;
                return false;
            }
            finally
            {
                cn.FecharConexao();
            }
        }

        #endregion
    }
}
