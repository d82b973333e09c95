/*
 * Hosts the microterminal servers. The constructor loads TerminalServer.xml, IniciarOperacao
 * starts a TCP server, a Gertec server or both and wires their buffer and weight events here, and
 * FinalizarOperacao stops them. Each event is routed to one TerminalOperacao per terminal, created
 * on first contact. Results are reported through RetNumero (0 success, 1 failure) and RetTexto
 * rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriZo.TerminalServer.Microterminal.code.interfaces;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code;
using Newtonsoft.Json;
using System.IO;
using TelriZo.TerminalServer.Microterminal.code;

namespace TelriZo.TerminalServer.Microterminal.code
{
    public class MicroTerminalServer : Propriedades
    {
        private MicroTerminalServerFabric.TcpServer jserver;
        private MicroTerminalServerFabric.GertecServer gserver;
        /// <summary>
        /// One entry per terminal object, shared by the event handlers; always accessed under
        /// lock(terminais).
        /// </summary>
        private List<TerminalOperacao> terminais = new List<TerminalOperacao>();
        
        public MicroTerminalServer()
        {
            // Logging is forced on regardless of the log switch, and the XML configuration is read
            // from the program folder.
            Log.HabilitarLog = true;                   
           ConfigServer.LerArqXml(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "TerminalServer.xml"));
        }

        public void IniciarOperacao(bool xIniciaJaia, bool xIniciaGertec)           
        {
            try
            {
                //Inicializa Operações do Terminal
                Conexao cn = new Conexao();
                cn.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                cn.AbreConexao(0);

                if(xIniciaJaia)
                {                
                    string xIp = Configuracoes.CfgTerminal.CfgUrl.Replace("http://", "").Replace(":8844/terminal/", "");
                    if (string.IsNullOrEmpty(xIp))
                    {
                        RetNumero = 1;
                        RetTexto = "Servidor Jaia não Iniciado por falta de IP.";
                        // Returning here also skips the Gertec server, even when xIniciaGertec is
                        // true.
                        return;
                    }
                    else
                    {
                        jserver = new MicroTerminalServerFabric.TcpServer();
                        jserver.OnBufferRecebido += BufferRecebido;
                        jserver.OnPesoRecebido += PesoRecebido;                        
                        jserver.IniciaServidor(xIp);

                        // The servers report failure through RetNumero instead of throwing.
                        // Rethrowing sends it to the catch, which stops whatever was started.
                        if (jserver.RetNumero == 1)
                            throw new Exception(jserver.RetTexto);
                    }
                }

                if (xIniciaGertec)
                {
                    if (gserver != null)
                    {
                        RetNumero = 1;
                        RetTexto = "Servidor Gertec já foi Inicializado";
                        return;
                    }
                    gserver = new MicroTerminalServerFabric.GertecServer();
                    gserver.OnBufferRecebido += BufferRecebido;
                    gserver.OnPesoRecebido += PesoRecebido;                    
                    gserver.IniciaServidor();

                    if (gserver.RetNumero == 1)
                        throw new Exception(gserver.RetTexto);
                }
                RetNumero = 0;
                RetTexto = "Servidor Inicializado com Sucesso!";
            }
            catch (Exception ex)
            {
                // Both servers are stopped and cleared, so a later IniciarOperacao starts from
                // scratch.
                if(gserver != null)
                    gserver.FinalizarServidor();
                if(jserver != null)
                    jserver.FinalizarServidor();
                jserver = null;
                gserver = null;
                RetNumero = 1;
                RetTexto = "Falha ao Inicializar o Servidor. Detalhe: " + ex.Message;
            }
        }

        private TerminalOperacao Operacao(AbsMicroTerminal xTerm)
        {
            // The lock makes lookup and insertion one step, so events from one terminal arriving
            // on several threads share a single TerminalOperacao.
            lock (terminais)
            {
                var operacao = terminais.Where(x => x.Terminal == xTerm).FirstOrDefault();
                if (operacao == null)
                {
                    operacao = new TerminalOperacao(xTerm, null);
                    terminais.Add(operacao);
                }
                return operacao;
            }
        }

        public void PesoRecebido(AbsMicroTerminal xTerm, decimal xPeso)
        {
            Operacao(xTerm).PesoCapturado(xPeso);
        }

        public void BufferRecebido(AbsMicroTerminal xTerm, byte xBuffer, bool xAtualizarTela, Guid? IdTerminal)
        {
            var operacao = Operacao(xTerm);

            GlobalData.TerminalConfig terminalAtivo;
            lock (GlobalData.ListaTerminais)
                terminalAtivo = GlobalData.ListaTerminais.FirstOrDefault(x => x.Guid == IdTerminal);
            if(terminalAtivo == null){
                // An unlisted Guid gets a temporary config with printing allowed and no prefix
                // check; it is not added to ListaTerminais.
                terminalAtivo = new GlobalData.TerminalConfig()
                {
                    Guid = IdTerminal,
                    NaoImprimir = false,
                    ValidarPrefixo = false
                };
            }
            else
            {
                // The flags are refreshed on every buffer from the per-IP configuration. When
                // ConfiguracoesTerminais is null or has no entry for this Ip, both become false.
                var config = ConfigTerminais.ConfiguracoesTerminais?.FirstOrDefault(x => x.Ip == terminalAtivo.Ip);
                terminalAtivo.NaoImprimir = config != null && config.NaoImprimir;
                terminalAtivo.ValidarPrefixo = config != null && config.ValidarPrefixo;
            }

            operacao.TrataBuf(xBuffer, xAtualizarTela, terminalAtivo);
        }

        public void FinalizarOperacao()
        {
            try
            {
                if (jserver != null)
                    jserver.FinalizarServidor();

                if (gserver != null)
                    gserver.FinalizarServidor();
                // Clearing gserver lets IniciarOperacao start the Gertec server again, and
                // clearing terminais makes later events build fresh operations.
                gserver = null;
                
                lock (terminais)
                    terminais.Clear();

                RetNumero = 0;
                RetTexto = "Servidor Finalizado com Sucesso";
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Falha ao Inicializar o Servidor. Detalhe: " + ex.Message;
            }
        }
    }
}
