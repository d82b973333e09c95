using System;
using JalviVan.Fit.Classe.code;
using System.Xml.Linq;
using System.Data;
using System.Linq;
using static JalviVan.Fit.Classe.code.clSync;
using static JalviVan.Fit.Classe.code.clFinanceiro;
using static JalviVan.Fit.Classe.code.clProduto;
using TorleRix.Util;
using System.Text;

namespace JalviVan.Fit.Service.servicos
{
    using System.ServiceModel;
    using System.Xml;
    /// <summary>
    /// Each data operation takes XML parameters as bytes (compressed or not) and the service
    /// password. It reports through RetNumero (0 success, 1 error) and RetTexto, and returns
    /// compressed XML or null.
    /// </summary>
    [ServiceContract()]
    public interface ISyncService
    {
        //serviço que verifica o status do serviço(precisa sempre ser o primeiro)
        [OperationContract]
        int RetornaStatusServico();

        //Novos serviços para cadastros
        [OperationContract()]
        int retStatusServico();

        [OperationContract()]
        byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Recupera o estoque do produto
        /// </summary>
        /// <param name="xBytesParametros">Bytes que contém a string Xml descomprimida que representa um clProduto.</param>
        /// <param name="xSenha">Senha de comunicação com o PDV</param>
        /// <param name="xRetNumero">Retorno para o sistema sobre o retorno de integração</param>
        /// <param name="xRetTexto">Retorno para o sistema sobre o retorno de ingração</param>
        [OperationContract()]
        byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);


        //Novos serviços para transferencia de arquivo
        /// <summary>
        /// Recupera arquivos para serem exportados e atualizar os dados da retaguarda para o pdv
        /// </summary>
        /// <param name="xBytesParametros">Array de bytes que contém um XML comprimido com o parametro e depois descomprimido que representa um DataSet</param>
        /// <param name="xSenha">Senha de consumo do Web Service</param>
        /// <param name="xRetNumero">Retorno para o sistema sobre o retorno de integração</param>
        /// <param name="xRetTexto">Retorno para o sistema sobre o retorno de ingração</param>
        [OperationContract()]
        byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Envia os arquivos gerados no PDV para o sistema Fit Server, atualizando os dados do sistema retaguarda Zenlenex
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        [OperationContract()]
        byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Evento que processa a fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        [OperationContract()]
        byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);


        /// <summary>
        /// Retorna a fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Salva o pagamento do financeiro por fidelidade.
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);


        /// <summary>
        /// Deleta o registro do pagamento por parceiro de fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] evDeletarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Evento das revisões do caixa
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Evento que salva os movimentos de status
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Evento que busca as vendas online
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        [OperationContract()]
        byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);
    }

    public class SyncService : ISyncService
    {
        /// <summary>
        /// Shared by every request for the life of the process. Once a non-empty connection string
        /// is read, edits to JalviVan.xml are not seen until the service restarts.
        /// </summary>
        private static string xStringConexao = string.Empty;

        /// <summary>
        /// Turns the request bytes into XML text, whether the terminal sent them plain or
        /// compressed. It returns null on any failure, including a null or empty array, where
        /// indexing element 0 throws and the outer catch absorbs it.
        /// </summary>
        private static string ConverteXmlParametros(byte[] xBytesParametros)
        {
            string xRetorno = null;

            try
            {
                //Cria um XML com base no Bytes['<']

                if (((char)xBytesParametros[0]).ToString() == "<")
                {

                    try
                    {
                        xRetorno = System.Text.Encoding.UTF8.GetString(xBytesParametros);
                    }
                    catch
                    {

                        //converte já descompactando
                        xRetorno = System.Text.Encoding.UTF8.GetString(TorleRix.Util.Zip.DescomprimirArquivo(xBytesParametros));
                    }

                }
                else
                {
                    //Comprimido
                    try
                    {
                        //converte já descompactando
                        xRetorno = System.Text.Encoding.UTF8.GetString(TorleRix.Util.Zip.DescomprimirArquivo(xBytesParametros));

                    }
                    catch
                    {
                        //Sinal de que não esses bytes não estão comprimidos
                        xRetorno = System.Text.Encoding.UTF8.GetString(xBytesParametros);
                    }
                }
            }
            catch (Exception)
            {

            }

            return xRetorno;
        }

        private static string Registro_StringConexaoArquivoPDV()
        {
            // Only a non-empty value is cached. A missing file (empty string) or a read error
            // (null) is retried on the next call.
            if (!string.IsNullOrEmpty(xStringConexao))
                return xStringConexao;

            // The file is looked up beside the running program, and a missing file gives an empty
            // string, not null.
            if (!System.IO.File.Exists(TorleRix.Util.Funcoes.CurrentDirectory + @"\JalviVan.xml"))
                return string.Empty;

            try
            {
                DataSet xDataSet = new DataSet("dsZenlenexConexao");
                xDataSet.ReadXml(TorleRix.Util.Funcoes.CurrentDirectory + @"\JalviVan.xml");

                // Takes the StringConexao column of the first row of the JalviVan table. A missing
                // table, row or column throws and yields null.
                return xStringConexao = Converte.ParseString(xDataSet.Tables["JalviVan"].Rows[0]["StringConexao"]);
            }
            catch
            {
                // The caller assigns this null to StringConexao, and the business object decides
                // what happens with it.
                return null;
            }
        }

        ///<summary>
        /// serviço que verifica o status do serviço(precisa sempre ser o primeiro)
        ///</summary>
        public int RetornaStatusServico()
        {
            // Returns a constant and reads no configuration or database. A reply shows only that
            // the service is reachable.
            return 1;
        }

        public int retStatusServico()
        {
            // Same constant as RetornaStatusServico, kept as a separate operation name for clients
            // that call this one.
            return 1;
        }

        /// <summary>
        /// Evento das revisões do caixa, retorna as configurações fixas de cadastro e produto
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            // Input and password are ignored here. Every caller receives the same fixed
            // configuration ids 1000 and 1001, compressed and without formatting.
            XElement _xRetorno = new XElement("retSalvarRevisaoCaixa"
                , new XElement("idCfgCad", 1000)
                , new XElement("idCfgPro", 1001));

            return TorleRix.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(_xRetorno.ToString(SaveOptions.DisableFormatting)));
        }

        /// <summary>
        /// Recupera o proximo número da NFC-e do estabelecimento
        /// </summary>
        /// <param name="xBytesParametros">Bytes que contém a string Xml descomprimida, com a sequencia: Dominio, IdLoja e TpMov </param>
        /// <param name="xSenha">Senha de comunicação com o PDV</param>
        /// <param name="xRetNumero">Retorno para o sistema sobre o retorno de integração</param>
        /// <param name="xRetTexto">Retorno para o sistema sobre o retorno de ingração</param>
        public byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                XElement xElParametros = null;

                try
                {
                    // A null from ConverteXmlParametros makes XElement.Parse throw, so unreadable,
                    // empty or null parameters all end here as "Arquivo de Integração Inválido"
                    // with RetNumero 1.
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                string xDominio = Converte.CString(xElParametros.Element("Dominio")?.Value);
                int? xIdLoja = Converte.CIntNullable(xElParametros.Element("IdLoja")?.Value);
                int xTpMov = Converte.CInt(xElParametros.Element("TpMov")?.Value);
                int xNumCaixa = Converte.CInt(xElParametros.Element("NumCaixa")?.Value);

                //Varifica se a sequencia inicial foi efetuada
                if (xDominio.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Domínio não Informado";
                    return null;
                }

                if (Converte.CInt(xTpMov) <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Tipo da Movimentação não foi Informado";
                    return null;
                }

                if (Converte.CInt(xIdLoja) <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Id da Loja não foi Informado";
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, xDominio, -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                JalviVan.Fit.Classe.code.clSync.SyncService xSyncService = new JalviVan.Fit.Classe.code.clSync.SyncService();
                xSyncService.StringConexao = Registro_StringConexaoArquivoPDV();
                // NumCaixa is passed without validation. A missing value arrives as whatever
                // Converte.CInt yields for null.
                XElement xRetorno = xSyncService.Registro_RetNumCupom(xTpMov, xNumCaixa);

                // The business object's RetNumero and RetTexto are copied even when it returns
                // null. The terminal then gets null bytes together with that object's explanation.
                xRetTexto = xSyncService.RetTexto;
                xRetNumero = xSyncService.RetNumero;

                if (xRetorno == null)
                    return null;

                // The result is serialised with formatting, unlike evSalvarRevisoesCaixa and
                // envArqIntegracao, which disable it. Clients must not depend on whitespace.
                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Recupera o estoque do produto
        /// </summary>
        /// <param name="xBytesParametros">Bytes que contém a string Xml descomprimida que representa um clProduto.</param>
        /// <param name="xSenha">Senha de comunicação com o PDV</param>
        /// <param name="xRetNumero">Retorno para o sistema sobre o retorno de integração</param>
        /// <param name="xRetTexto">Retorno para o sistema sobre o retorno de ingração</param>
        public byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                string xDominio = Converte.CString(xElParametros.Element("Dominio")?.Value);
                int xIdProduto = Converte.CInt(xElParametros.Element("IdProduto")?.Value);
                string xCodProduto = Converte.CString(xElParametros.Element("CodProduto")?.Value);

                //Varifica se a sequencia inicial foi efetuada
                if (xDominio.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Domínio não Informado";
                    return null;
                }

                // A product can be identified by IdProduto above zero or by a non-empty
                // CodProduto. Either one is enough.
                if (xIdProduto <= 0 && xCodProduto.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Produto não foi Informado";
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, xDominio, -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                //Busca os Dados do sistema
                Produto_Dados xProduto_Dados = new Produto_Dados();
                xProduto_Dados.StringConexao = Registro_StringConexaoArquivoPDV();
                // Stock is always looked up for master 1 and store 1, whatever store the terminal
                // belongs to.
                xProduto_Dados.Id_Master = 1;
                xProduto_Dados.Id_LojaMaster = 1;

                XElement xRetorno = xProduto_Dados.Registro_RetornarEstoqueProduto(xIdProduto, xCodProduto);

                xRetNumero = xProduto_Dados.RetNumero;
                xRetTexto = xProduto_Dados.RetTexto;

                if (xRetorno == null)
                    return null;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));
            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Recupera arquivos de cadastro para serem exportados e atualizar os dados da retaguarda para o pdv
        /// </summary>
        /// <param name="xBytesParametros">Bytes que contém a string Xml descomprimida com o parametro necessario para atualização do PDV.</param>
        /// <param name="xSenha">Senha de consumo do Web Service</param>
        /// <param name="xRetNumero">Retorno para o sistema sobre o retorno de integração</param>
        /// <param name="xRetTexto">Retorno para o sistema sobre o retorno de ingração</param>
        public byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            // This success text stays only if nothing fails. Every validation failure and the
            // business object's own RetTexto replace it.
            xRetTexto = "Arquivo gerado com sucesso";

            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }


                string xDominio = Converte.CString(xElParametros.Element("Dominio")?.Value);
                int? xTpArquivo = Converte.CIntNullable(xElParametros.Element("TpArquivo")?.Value);
                Guid? xChaveCaixa = Converte.CGuid(xElParametros.Element("ChaveCaixa")?.Value);
                int? xTpSync = Converte.CInt(xElParametros.Element("TpSync")?.Value);
                DateTime? xDhReferencia = Converte.CDate(xElParametros.Element("DhReferencia")?.Value, false);

                if (xDominio.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Domínio não Informado";
                    return null;
                }

                if (!xTpArquivo.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "Tipo de Arquivo não Informado";
                    return null;
                }

                if (!xChaveCaixa.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "Chave do Caixa não Informada";
                    return null;
                }

                if (!xTpSync.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "Tipo de Sincronização não Informado";
                    return null;
                }

                // With no reference date, the cutoff is fifty years before now. A first sync
                // therefore asks for everything changed in that span rather than failing.
                if (!xDhReferencia.HasValue)
                    xDhReferencia = DateTime.Now.AddYears(-50);

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, xDominio, -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                JalviVan.Fit.Classe.code.clSync.SyncService xSyncService = new JalviVan.Fit.Classe.code.clSync.SyncService();
                xSyncService.StringConexao = Registro_StringConexaoArquivoPDV();

                //Busca os Dados do sistema
                byte[] xBytesRet = xSyncService.Registro_RetornaCadastrosArquivo_Local(xChaveCaixa.ToString(), Converte.CInt(xTpSync), xDhReferencia);

                xRetNumero = xSyncService.RetNumero;
                xRetTexto = xSyncService.RetTexto;

                // A null from the business layer passes through unchanged, along with its
                // RetNumero and RetTexto.
                return xBytesRet;

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Envia os arquivos gerados no PDV para o sistema Fit Server, atualizando os dados do sistema retaguarda Zenlenex
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = "Arquivo gerado com sucesso";

            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                string xDominio = Converte.CString(xElParametros.Element("Dominio")?.Value);
                int xIdLoja = Converte.CInt(xElParametros.Element("IdLoja")?.Value);
                int xIdCaixa = Converte.CInt(xElParametros.Element("IdCaixa")?.Value);
                // IdReg is optional and may reach Registro_EnvXml as null. IdLoja and IdCaixa are
                // not range-checked.
                Guid? xIdReg = Converte.CGuid(xElParametros.Element("IdReg")?.Value);
                XElement xElArquivoXml = xElParametros.Element("ArquivoXml");
                string xChaveTerminal = Converte.CString(xElParametros.Element("ChaveTerminal")?.Value);
                int? xTpLanc = Converte.CIntNullable(xElParametros.Element("TpLanc")?.Value);
                int? xTpArqXml = Converte.CIntNullable(xElParametros.Element("TpArqXml")?.Value);

                //Varifica se a sequencia inicial foi efetuada
                if (xDominio.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Domínio não Informado";
                    return null;
                }

                // ArquivoXml must exist and contain at least one node. An empty wrapper is refused
                // before the password is checked.
                if (xElArquivoXml == null || xElArquivoXml.FirstNode == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "ArquivoXml não Informado";
                    return null;
                }

                if (xChaveTerminal.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "ChaveTerminal não Informado";
                    return null;
                }

                if (!xTpLanc.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "TpLanc não Informado";
                    return null;
                }

                if (!xTpArqXml.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "TpArqXml não Informado";
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, xDominio, -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                //Pega o primero node dentro dele
                xElArquivoXml = xElArquivoXml.Descendants().First();

                JalviVan.Fit.Classe.code.clSync.SyncService xSyncService = new JalviVan.Fit.Classe.code.clSync.SyncService();
                xSyncService.StringConexao = Registro_StringConexaoArquivoPDV();

                //Busca os Dados do sistema
                XElement xRetorno = xSyncService.Registro_EnvXml(xIdLoja, xIdCaixa, xChaveTerminal, xIdReg, Converte.CInt(xTpLanc), Converte.CInt(xTpArqXml), xElArquivoXml);

                // RetTexto and RetNumero come from the business object, replacing the success text
                // set at entry.
                xRetTexto = xSyncService.RetTexto;
                xRetNumero = xSyncService.RetNumero;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Processa a fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            // This success text and RetNumero 0 are never replaced by the Fidelidade object's own
            // values. Only an exception changes them.
            xRetTexto = "Fidelidade processado com sucesso!";

            try
            {
                XElement xElParametros = null;

                try
                {
                    // Unlike the other operations, this one skips ConverteXmlParametros and always
                    // decompresses. Parameters must arrive compressed, or they are reported as an
                    // invalid integration file.
                    xElParametros = XElement.Parse(UTF8Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, Converte.CString(xElParametros.Element("Dominio")?.Value), -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                Fidelidade xfid = new Fidelidade();
                xfid.StringConexao = Registro_StringConexaoArquivoPDV();
                XElement xRetorno = xfid.Registro_ProcessarFidelidade(xElParametros);

                // A null result is turned into an exception. The caller then sees RetNumero 1 with
                // this message alone, without the "Erro ao Executar o Serviço" prefix the other
                // operations use.
                if (xRetorno == null)
                    throw new Exception("Arquivo de retorno inválido");

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                xRetTexto = Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Busca os dados da fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            // The out parameters are assigned only on each exit path, not at entry. Every return
            // and the catch must keep setting both.
            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, Converte.CString(xElParametros.Element("Dominio")?.Value), -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                Fidelidade xFidelidade = new Fidelidade();
                xFidelidade.StringConexao = Registro_StringConexaoArquivoPDV();

                XElement xRetorno = xFidelidade.Registro_RetornaPendenciaFidelidade(xElParametros);

                // The result comes from the Fidelidade object even when the returned XML is null.
                xRetNumero = xFidelidade.RetNumero;
                xRetTexto = xFidelidade.RetTexto;

                if (xRetorno == null)
                    return null;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Salva o pagamento do financeiro por fidelidade.
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, Converte.CString(xElParametros.Element("Dominio")?.Value), -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                Fidelidade xFidelidade = new Fidelidade();
                xFidelidade.StringConexao = Registro_StringConexaoArquivoPDV();

                // Payment data is passed whole to the Fidelidade object. Only the domain is read
                // here, for the password check.
                XElement xRetorno = xFidelidade.Registro_SalvarPagamento(xElParametros);

                xRetNumero = xFidelidade.RetNumero;
                xRetTexto = xFidelidade.RetTexto;

                if (xRetorno == null)
                    return null;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                // Failures carry a payment-specific prefix instead of the generic service error
                // text.
                xRetTexto = "Não foi possível efetuar o pagamento. " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Deleta o registro do pagamento por parceiro de fidelidade
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] evDeletarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement xElParametros = null;

                try
                {
                    xElParametros = XElement.Parse(SyncService.ConverteXmlParametros(xBytesParametros));
                }
                catch
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                // IdFinPag is the only required field. IdMaster and IdLoja go to the Fidelidade
                // object as read, with no range check.
                Guid? xIdFinPag = xElParametros.Element("IdFinPag")?.Value?.ToGuid();
                int xIdMaster = Converte.CInt(xElParametros.Element("IdMaster")?.Value);
                int xIdLoja = Converte.CInt(xElParametros.Element("IdLoja")?.Value);

                if (!xIdFinPag.HasValue)
                {
                    xRetNumero = 1;
                    xRetTexto = "Pagamento não Informado";
                    return null;
                }

                //Valida a senha local
                if (!clPropriedades.Registro_ValidarSenhaWS(xSenha, Converte.CString(xElParametros.Element("Dominio")?.Value), -1))
                {
                    // Inválida a senha de consumo do WS.
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WebService informada é inválida";
                    return null;
                }

                Fidelidade xFidelidade = new Fidelidade();
                xFidelidade.StringConexao = Registro_StringConexaoArquivoPDV();
                // Master and store come from the request here, while retProdutoEstoque always uses
                // 1 for both.
                xFidelidade.Id_LojaMaster = xIdLoja;
                xFidelidade.Id_Master = xIdMaster;

                XElement xRetorno = xFidelidade.Registro_Deletar(xIdFinPag);

                xRetNumero = xFidelidade.RetNumero;
                xRetTexto = xFidelidade.RetTexto;

                if (xRetorno == null)
                    return null;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString()));

            }
            catch (Exception Erro)
            {
                xRetNumero = 1;
                // Same pattern as saving a payment, with a deletion-specific prefix.
                xRetTexto = "Não foi possível deletar o pagamento. " + Erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Não permitido para este tipo de Ponto de Venda
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            // Always refuses, without reading the parameters or the password.
            xRetNumero = 1;
            xRetTexto = "Busca de Vendas Online não permitida para este tipo de Ponto de Venda";
            return null;
        }

        /// <summary>
        /// Não permitido para este tipo de Ponto de Venda
        /// </summary>
        /// <param name="xBytesParametros"></param>
        /// <param name="xSenha"></param>
        /// <param name="xRetNumero"></param>
        /// <param name="xRetTexto"></param>
        /// <returns></returns>
        public byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            // Always refuses, without reading the parameters or the password.
            xRetNumero = 1;
            xRetTexto = "Busca de Vendas Online não permitida para este tipo de Ponto de Venda";
            return null;
        }
    }
}
