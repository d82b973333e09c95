/*
 * Controls how many terminal devices may use the service at once, and starts the order-handling
 * calls those devices make. When the type is first used, its static constructor asks the master
 * web service for the domain's licence data and stores the allowed count in application settings
 * through QtdAcesso. ValidarAcessoSimultaneo then checks each caller's IP against a shared static
 * list, under a lock, against that count. Each order method checks access before doing any work
 * and returns 0 or false when the check sets xRetNumero to 1. The order methods then work through
 * PedidoDados against the local connection string and report results through xRetNumero and
 * xRetTexto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using TelriZo.TerminalServer.Classe.Properties;
using CyveLix.Master.Code;
using CyveLix.Retaguarda.Code;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        #region Properties

        /// <summary>
        /// Holds one entry per admitted IP address, with the port and the time of its last check.
        /// It is static, so every Terminal instance shares it. It is changed only inside the lock
        /// on xLockAcesso.
        /// </summary>
        private static List<ValidarAcessoTerminal> xListDispositivoAcesso = new List<ValidarAcessoTerminal>();
        private static readonly object xLockAcesso = new object();
        /// <summary>
        /// Reads and writes the licensed device limit in user settings. A value of -1 means the
        /// terminal is blocked. Each set saves the settings at once, so the value survives a
        /// restart.
        /// </summary>
        private static int QtdAcesso
        {
            get
            {
                // When the nova_atualizacao flag is set, Upgrade copies the settings saved by the
                // previous application version. The flag is then cleared and saved, so the copy
                // happens once and a stored limit is not lost.
                if (Settings.Default.nova_atualizacao)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.nova_atualizacao = false;
                    Settings.Default.Save();
                }

                return Settings.Default.qtdAcessos;
            }
            set
            {
                Settings.Default.qtdAcessos = value;
                Settings.Default.Save();
            }
        }
        #endregion

        /// <summary>
        /// Runs once, before the first use of Terminal. Any exception is only logged, so QtdAcesso
        /// keeps whatever value was last saved in settings.
        /// </summary>
        static Terminal()
        {
            try
            {
                WsMaster.Consultas consultas2 = new WsMaster.Consultas();
               
                XElement DadosDominio = consultas2.Registro_Localizar_Dominio(CfgTerminal.CfgDominio, true, false, false);
               
                // A RetNumero of 1 from the lookup counts as a failure. In that case the limit is
                // left unchanged and RetTexto is logged.
                if (DadosDominio != null && consultas2.RetNumero != 1)
                {

                    try
                    {
                        // Primeiro, tentamos o sistema escolhido como padrão
                        var sistema = DadosDominio.Element("dadosCobranca")
                             ?? DadosDominio.Elements("sistemas")
                                         .FirstOrDefault(s => (string)s?.Attribute("tpSistema") == "31f2e5b0-1d29-48a3-9b85-8381699b0062");
                        // Se não encontrar o primário, tenta trial/demo
                        if (sistema == null)
                            sistema = DadosDominio.Elements("sistemas")
                                           .FirstOrDefault(s => (string)s?.Attribute("tpSistema") == "b2a22b5d-b681-43e1-b110-44bc2f8809b9");

                        // Se também não encontrar o trial, tenta fidelidade
                        if (sistema == null)
                            sistema = DadosDominio.Elements("sistemas")
                                           .FirstOrDefault(s => (string)s?.Attribute("tpSistema") == "bd2d7c0c-1383-444f-8ddb-70047aade745");

                        // If no candidate element was found, sistema is null and a null value
                        // reaches Converte.CInt.
                        var indStatus = Converte.CInt(sistema?.Attribute("indStatus")?.Value);

                        // Only indStatus 0, 2 or 9 grants access. Any other value stores -1, which
                        // ValidarAcessoSimultaneo treats as blocked.
                        if (new[] { 0, 2, 9 }.Contains(indStatus))
                        {
                            // Reads the qCom attribute of the permModulos child whose codModulo is
                            // "83". When no module matches, the null-conditional chain stops and
                            // null is passed to Converte.CInt.
                            var _AcessoMenu = Converte.CInt(sistema?.Element("permModulos")
                                            ?.Elements()
                                            ?.Where(x => x.Attribute("codModulo")?.Value == "83")
                                            ?.FirstOrDefault()?.Attribute("qCom").Value);


                            var _AcessoCheckOut = Converte.CInt(sistema?.Element("permModulos")
                                             ?.Elements()
                                             ?.Where(x => x.Attribute("codModulo")?.Value == "80")
                                             ?.FirstOrDefault()?.Attribute("qCom").Value);


                            var _TerminalGarcom = Converte.CInt(sistema?.Element("permModulos")
                                             ?.Elements()
                                             ?.Where(x => x.Attribute("codModulo")?.Value == "600450")
                                             ?.FirstOrDefault()?.Attribute("qCom").Value);


                            // The limit is the sum of the three module quantities. For example,
                            // qCom values of 2, 3 and 1 give QtdAcesso = 6.
                            QtdAcesso = (_AcessoCheckOut + _AcessoMenu + _TerminalGarcom);
                        }
                        else
                        {
                            QtdAcesso = -1;
                        }
                    }
                    catch (Exception exc)
                    {
                        Log.SalvarLogDia("-AcessosTerm", "Erro não identificado: " + exc);
                    }
                }
                else
                {
                    Log.SalvarLogDia("-AcessosTerm", "Erro ao obter dados do domínio: " + consultas2.RetTexto);
                }

                

            }
            catch (Exception exc)
            {
                Log.SalvarLogDia("-AcessosTerm", "Erro não identificado: " + exc.ToString());
            }

        }
        /// <summary>
        /// Looks up the user by name and reads the column named by xPermissao from the first row.
        /// It succeeds silently when that value converts to a nonzero int. An unknown user or a
        /// zero value throws, and a column name that does not exist makes the DataRow indexer
        /// throw.
        /// </summary>
        public void ValidarPermissao(string xUsuario, string xPermissao)
        {
            DataTable dt = DBCliente.Registro_RetornaUsuarios(0, xUsuario, "", "");
            if (dt == null || dt.Rows.Count == 0)
                throw new Exception("Usuário '" + xUsuario + "' não Localizado");

            if (!Converte.ToBoolean(Converte.ToInt(dt.Rows[0][xPermissao])))
                throw new Exception("Usuário '" + xUsuario + "' sem Permissão");

        }
        /// <summary>
        /// Uses the same lookup as ValidarPermissao but returns the raw permission value as an int
        /// instead of throwing when it is zero.
        /// </summary>
        public int RetornaPermissao(string xUsuario, string xPermissao)
        {

            DataTable dt = DBCliente.Registro_RetornaUsuarios(0, xUsuario, "", "");
            if (dt == null || dt.Rows.Count == 0)
                throw new Exception("Usuário '" + xUsuario + "' não Localizado");

            return Converte.ToInt(dt.Rows[0][xPermissao]);

        }

        public bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                // The expected password is built around the product of the current month and year,
                // so the value a caller must send changes each month.
                var Wssenha = "WS_SECRET_PLACEHOLDER" + (DateTime.Now.Month * DateTime.Now.Year).ToString() + "WS_SECRET_PLACEHOLDER";
                if (xSenhaWs != Wssenha)
                {
                    xRetNumero = 1;
                    xRetTexto = "Senha de Consumo de WS Inválida";
                    return false;
                }

                // The cleanup outcome is DBTerminal's own RetNumero and RetTexto. The method
                // returns true only when RetNumero is 0.
                DBTerminal dbT = new DBTerminal();
                dbT.Registro_LimpezaBanco();
                xRetTexto = dbT.RetTexto;
                xRetNumero = dbT.RetNumero;
                return (xRetNumero == 0);
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "LimparDadosBancoSync: " + exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Each call reads the caller's endpoint from the current WCF operation context, so it
        /// works only inside a service call. The lock serializes every check against the shared
        /// list. The limit is read from settings on each use of QtdAcesso.
        /// </summary>
        public bool ValidarAcessoSimultaneo(out int xRetNumero, out string xRetTexto)
        {
            lock (xLockAcesso)
            {
                try
                {
                    var requestProp = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                    ValidarAcessoTerminal xDispositivoAcesso = new ValidarAcessoTerminal();
                    xDispositivoAcesso.Ip = requestProp.Address;
                    xDispositivoAcesso.Porta = requestProp.Port;
                    xDispositivoAcesso.DateAcesso = DateTime.Now;
                    //Localizar se ip é igual
                    var fItem = xListDispositivoAcesso.Where(x => x.Ip == xDispositivoAcesso.Ip).FirstOrDefault();
                    //Se acesso liberado
                    if (fItem != null)
                    {
                        //Remove o antigo
                        xListDispositivoAcesso.Remove(fItem);
                        //Adiciona o novo a lista
                        xListDispositivoAcesso.Add(xDispositivoAcesso);
                        //Log
                        Log.SalvarLogDia("-AcessosTerm", requestProp.Address + " - Acesso Liberado|001-(" + xListDispositivoAcesso.Count + "/" + QtdAcesso + ")");
                        //Retorno
                        xRetNumero = 0;
                        xRetTexto = "Acesso Liberado";
                        return true;
                    }

                    //Caso o terminal não tenha acesso
                    if(QtdAcesso == -1)
                    {
                        xRetNumero = 1;
                        xRetTexto = "Terminal Bloqueado.";
                        return false;
                    }

                    //Caso seja possivel Add mais um acesso
                    if (xListDispositivoAcesso.Count < QtdAcesso)
                    {
                        //Remove o antigo
                        xListDispositivoAcesso.Remove(fItem);
                        //Adiciona o novo a lista
                        xListDispositivoAcesso.Add(xDispositivoAcesso);
                        //Log
                        Log.SalvarLogDia("-AcessosTerm", requestProp.Address + " - Acesso Liberado|002-(" + xListDispositivoAcesso.Count + "/" + QtdAcesso + ")");
                        //Retorno
                        xRetNumero = 0;
                        xRetTexto = "Acesso Liberado";
                        return true;
                    }

                    //Localizar ip com acesso a mais 5 minutos
                    var fUltimoAcesso = xListDispositivoAcesso.Where(x => x.DateAcesso.AddMinutes(5) < xDispositivoAcesso.DateAcesso).FirstOrDefault();
                    if (fUltimoAcesso != null)
                    {
                        //Remove o antigo
                        xListDispositivoAcesso.Remove(fUltimoAcesso);
                        //Adiciona o novo a lista
                        xListDispositivoAcesso.Add(xDispositivoAcesso);
                        //Log
                        Log.SalvarLogDia("-AcessosTerm", requestProp.Address + " - Acesso Liberado|003-(" + xListDispositivoAcesso.Count + "/" + QtdAcesso + ")");
                        //Retorno
                        xRetNumero = 0;
                        xRetTexto = "Acesso Liberado";
                        return true;
                    }

                    //Log
                    string log2 = requestProp.Address + " - Acesso Bloqueado|004-("+ xListDispositivoAcesso.Count + "/" + QtdAcesso + ")" + Environment.NewLine;
                    log2 = log2 + "            ----------------IPs Conectados----------------" + Environment.NewLine;
                    foreach (var el in xListDispositivoAcesso)
                    {
                        log2 = log2 + "            |" + el.Ip + ":" + el.Porta + " - " + el.DateAcesso.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine;
                    }
                    log2 = log2 + "            ----------------------------------------------" + Environment.NewLine;


                    Log.SalvarLogDia("-AcessosTerm", log2);
                    //Retorno
                    xRetNumero = 1;
                    xRetTexto = "Limite de Acesso Simultâneo Atingido";
                    return false;
                }
                catch (Exception exc)
                {
                    xRetNumero = 0;
                    xRetTexto = "" + exc.Message;
                    return false;
                }
            }
        }

        #region Terminal de Pedido
        /// <summary>
        /// Always returns 1, so a client can use it to check that the service answers.
        /// </summary>
        public int RetornaStatusServico()
        {
            return 1;
        }
        
        /// <summary>
        /// Most values are fixed. The multiplier is "*", the main screen is 0 and the printer path
        /// is empty. Only the version, read from CfgTerminal.Versao, and the upper-cased comanda
        /// prefix come from configuration.
        /// </summary>
        public bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {

            xMultiplicador = "";
            xVersaoSync = 0;
            xTelaPrincipal = 0;
            xInicialComanda = "";
            xCaminhoImpressora = "";
            try
            {
                xVersaoSync = Converte.CInt(CfgTerminal.Versao);
                xMultiplicador = "*";
                xTelaPrincipal = 0;
                xInicialComanda = CfgTerminal.CfgPrefixo.ToUpper();
                xCaminhoImpressora = string.Empty;
                xRetNumero = 0;
                xRetTexto = "Configurações configuradas com Sucesso";
                return true;
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao localizar as Configurações. Detalhe: " + exc.Message;
                return false;
            }
        }
        /// <summary>
        /// The access check's bool result is ignored, and only xRetNumero == 1 stops the call. The
        /// returned order id is 0 whenever the call is refused or fails.
        /// </summary>
        public int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;
            xNovoPedido = false;


            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (string.IsNullOrEmpty(xPedidoComanda))
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido ou comanda.";
                return 0;
            }

            try
            {
                int xIDPedido = 0;
                string xCodComanda = string.Empty;

                // The input is treated as a comanda code when it contains a null character, or
                // when it contains the configured prefix. Otherwise it is parsed as an order id.
                // Without a configured prefix, it is always parsed as an id.
                if (xPedidoComanda.IndexOf('\0') > -1)
                {
                    xCodComanda = xPedidoComanda;
                }
                else if (!string.IsNullOrEmpty(CfgTerminal.CfgPrefixo))
                {
                    if (xPedidoComanda.IndexOf(CfgTerminal.CfgPrefixo) > -1)
                        xCodComanda = xPedidoComanda;
                    else
                        xIDPedido = Converte.CInt(xPedidoComanda);
                }
                else
                {
                    xIDPedido = Converte.CInt(xPedidoComanda);
                }

                PedidoDados objPedido = new PedidoDados();
                objPedido.StringConexao = CfgTerminal.StringConexaoLocal;
                objPedido.Registro_LocalizarPedido(xIDPedido, xCodComanda, xUsuario, CfgTerminal.CfgPGarcon, CfgTerminal.CfgCouvert, 0);
                xRetTexto = objPedido.RetTexto;
                xRetNumero = objPedido.RetNumero;

                // A new order is detected only by comparing the exact result text with "Pedido
                // inserido com Sucesso". Changing that message in PedidoDados would make
                // xNovoPedido stay false.
                if (objPedido.RetTexto != "Pedido inserido com Sucesso")
                    xNovoPedido = false;
                else
                    xNovoPedido = true;

                return objPedido.IdPedido;
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "LocalizarPedidoComanda: " + exc.Message;
                xNovoPedido = false;
                return 0;
            }
        }
        /// <summary>
        /// Unlike LocalizarPedidoComanda, this variant always searches by comanda code, with the
        /// order id left at 0, and passes 1 as the last lookup argument. It refuses the call when
        /// no prefix is configured.
        /// </summary>
        public int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (string.IsNullOrEmpty(xPedidoComanda))
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido ou comanda.";
                return 0;
            }



            try
            {
                int xIDPedido = 0;
                string xCodComanda = xPedidoComanda.ToUpper();

                //Comanda Inteiro
                if (xPedidoComanda.IndexOf('\0') > -1)
                {
                    xCodComanda = xPedidoComanda;
                }
                else if (!string.IsNullOrEmpty(CfgTerminal.CfgPrefixo.ToUpper()))
                {
                    //Ver se a comanda possui o prefixo.
                    if (xPedidoComanda.ToUpper().IndexOf(CfgTerminal.CfgPrefixo.ToUpper()) > -1)
                        xCodComanda = clUtil.RemoverPrefixoComanda(xPedidoComanda.ToUpper(), CfgTerminal.CfgPrefixo.ToUpper());

                    xCodComanda = CfgTerminal.CfgPrefixo + Converte.CInt(xCodComanda).ToString("000");
                }
                else
                {
                    xRetNumero = 1;
                    xRetTexto = "Prefixo de comanda não Configurado.";
                    return 0;
                }

                PedidoDados objPedido = new PedidoDados();
                objPedido.StringConexao = CfgTerminal.StringConexaoLocal;
                objPedido.Registro_LocalizarPedido(xIDPedido, xCodComanda, xUsuario, CfgTerminal.CfgPGarcon, CfgTerminal.CfgCouvert, 1);
                xRetTexto = objPedido.RetTexto;
                xRetNumero = objPedido.RetNumero;
                xIDPedido = objPedido.IdPedido;

                return xIDPedido;
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "LocalizarPedidoComanda: " + exc.Message;
                return 0;
            }
        }
        /// <summary>
        /// Finds an imported order by storing its integration code in ped_nroComanda. It returns
        /// the lowest matching ped_idPedido, or 0 when there is no match or the query reports an
        /// error.
        /// </summary>
        public int LocalizarIntegracoesImportadas(string xCodigoIntegracao, out string xRetTexto, out int xRetNumero)
        {

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (string.IsNullOrEmpty(xCodigoIntegracao))
            {
                xRetNumero = 1;
                xRetTexto = "Informe o código de integração.";
                return 0;
            }

            try
            {
                PedidoDados objPedido = new PedidoDados();
                objPedido.StringConexao = CfgTerminal.StringConexaoLocal;
                // Single quotes in the code are doubled so the value stays inside the SQL string
                // literal built here.
                DataTable dtAux = objPedido.Registro_Consulta(" AND ped_nroComanda = '" + xCodigoIntegracao.Replace("'", "''") + "'", "ped_idPedido ASC", 0);

                xRetNumero = objPedido.RetNumero;
                xRetTexto = objPedido.RetTexto;

                if (xRetNumero == 1 || dtAux == null || dtAux.Rows.Count == 0)
                    return 0;

                return Converte.ToInt(dtAux.Rows[0]["ped_idPedido"]);
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "LocalizarIntegracoesImportadas: " + exc.Message;
                return 0;
            }
        }
        /// <summary>
        /// Exceptions are not caught in this method. A missing element in the CEP reply makes
        /// Element(...).Value throw, and the error reaches the service caller.
        /// </summary>
        public bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto)
        {

            xEndereco = string.Empty;
            xBairro = string.Empty;
            xMunicipio = string.Empty;
            xUF = string.Empty;
            xCodMun = 0;
            xCodUF = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);

            if (xRetNumero == 1)
                return false;

            xRetNumero = 0;
            xRetTexto = "Pesquisa realizada com sucesso.";

            WsMaster.Consultas consultas = new WsMaster.Consultas();
            // Converte.CStringNumeros is applied to the CEP before the lookup. A RetNumero of 1
            // passes the web service's own message back to the caller.
            var dadosCep = consultas.Registro_Localizar_CEP(Converte.CStringNumeros(xCep));
            if (consultas.RetNumero == 1)
            {
                xRetNumero = 1;
                xRetTexto = consultas.RetTexto;
                return false;
            }

            xEndereco = Converte.CString(dadosCep.Element("Logradouro").Value);
            xBairro = Converte.CString(dadosCep.Element("Bairro").Value);
            xMunicipio = Converte.CString(dadosCep.Element("Municipio").Value);
            xCodMun = Converte.CInt(dadosCep.Element("CMun").Value);
            xUF = Converte.CString(dadosCep.Element("UF").Value);
            xCodUF = Converte.CInt(dadosCep.Element("CUF").Value);

            return true;
        }
        /// <summary>
        /// Keeps the older signature and always applies the configured service percentage and
        /// couvert.
        /// </summary>
        public int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            return PedidoSalvarV2(xUsuario, xComanda, true, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Creates a new order with id 0 and status 0 for the given comanda and user. The service
        /// percentage and couvert come from configuration only when xAplicGarcon is true; otherwise
        /// both are 0.
        /// </summary>
        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados objPedido = new PedidoDados()
                {
                    StringConexao = CfgTerminal.StringConexaoLocal,
                    IdPedido = 0,
                    NroComanda = xComanda,
                    DocCliente = string.Empty,
                    CodVendedor = xUsuario,
                    InfAdic = string.Empty,
                    IndStatus = 0,
                    PercGarcon = 0,
                    VCouvert = 0
                };


                if (xAplicGarcon)
                {
                    objPedido.PercGarcon = CfgTerminal.CfgPGarcon;
                    objPedido.VCouvert = CfgTerminal.CfgCouvert;
                }


                objPedido.Registro_Salvar();
                xRetNumero = objPedido.RetNumero;

                if (objPedido.RetNumero == 0)
                {
                    xRetTexto = "Pedido inserido com Sucesso";
                    // Logging happens only after a successful save, and any failure is swallowed
                    // so it cannot undo the save. A user or comanda containing a double quote
                    // produces invalid XML, so Parse throws and no log entry is written.
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" comanda=\"{1}\" aplicGarcom=\"{2}\" /></root>", xUsuario, xComanda, xAplicGarcon));
                        SalvarLogPedido(xUsuario, objPedido.IdPedido, "Novo Pedido", infAdic, TpLogEnum.PedidoSalvar, "");
                    }
                    catch
                    {
                    }
                }
                else
                {
                    xRetTexto = objPedido.RetTexto;
                }

                // Returns the id held by PedidoDados after the save. When the save fails, that
                // value is returned together with xRetNumero 1 and PedidoDados' own message.
                return objPedido.IdPedido;
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + exc.Message;
                return 0;
            }
        }
        /// <summary>
        /// Loads the order first to check its status. Any IndStatus above 0 means the order can no
        /// longer be changed, and the call returns 0.
        /// </summary>
        public int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero)
        {

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados objPedido = new PedidoDados();
                objPedido.StringConexao = CfgTerminal.StringConexaoLocal;
                objPedido.IdPedido = xIdPedido;
                objPedido.Registro_LocalizarID();

                if (objPedido.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = objPedido.RetTexto;
                    return 0;
                }

                if (objPedido.IndStatus > 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Pedido não pode ser Alterado.";
                    return 0;
                }

                // A fresh PedidoDados carrying only the id and table number is saved, not the
                // loaded instance.
                objPedido = new PedidoDados();
                objPedido.StringConexao = CfgTerminal.StringConexaoLocal;
                objPedido.IdPedido = xIdPedido;
                objPedido.NroMesa = xNroMesa;
                objPedido.Registro_Salvar();

                xRetNumero = objPedido.RetNumero;
                if (objPedido.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(String.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" nroMesa=\"{2}\"/></root>", objPedido.CodVendedor, xIdPedido, xNroMesa));
                        // The log entry has an empty user argument. As in PedidoSalvarV2, any
                        // error while writing it is ignored.
                        SalvarLogPedido(string.Empty, objPedido.IdPedido, "Informou a Mesa " + xNroMesa.ToString(), infAdic, TpLogEnum.PedidoSalvarMesa, "");
                    }
                    catch
                    {
                    }

                    xRetTexto = "Pedido alterado com Sucesso";
                }
                else
                {
                    xRetTexto = objPedido.RetTexto;
                    return 0;
                }

                // Returns the saved order's id on success. A failed save returns 0 with the
                // message from PedidoDados.
                return objPedido.IdPedido;
            }
            catch (Exception exc)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Alterar o Pedido. Detalhe: " + exc.Message;
                return 0;
            }
        }
        #endregion
    }
}
