/*
 * Wraps one concentrator link and runs a background polling loop that drives the pumps.
 * IniciarConexao builds the concentrator object. IniciarVerificacaoAbastecimento then starts
 * VerificarAbastecimentos. Each cycle asks for nozzle status, sets the initial operating mode
 * once, sends one queued price change or one meter-total query when no nozzle is busy, and then
 * asks for a fueling record. Every reply goes through TratarRetornoConcentrador. It splits the
 * reply into frames, updates StatusCanais and hands meter totals and fueling records to the
 * OnRetornoConcentrador handler. Each public call resets RetNumero and RetTexto, then copies the
 * concentrator's values into them. FecharConexao stops the loop.
 */
using TorleRix.Util;
using TorsaNo.Classe.code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace TorsaNo.Classe
{
    public class ComunicacaoPosto : clPropriedades
    {
        /// <summary>
        /// Created once by IniciarConexao and shared by every query and command below, both from
        /// the polling thread and from callers. Each wrapper copies this object's RetNumero and
        /// RetTexto after the call.
        /// </summary>
        ComunicacaoConcentrador concentrador;
        /// <summary>
        /// Set by IniciarConexao. FecharConexao switches on it to decide whether the link is
        /// closed.
        /// </summary>
        TpComunicacao comunicacao;
        /// <summary>
        /// Queue of pending price changes. The polling thread sends them first in, first out, one
        /// per cycle, and only while no nozzle is fueling or finished. Other threads add to it under a
        /// lock on the list, and the polling thread takes items under the same lock.
        /// </summary>
        List<AtuPrecos> atualizarprecos = new List<AtuPrecos> { };
        /// <summary>
        /// Returns the live list, not a copy. A caller that locks this property therefore locks the
        /// same object the polling thread locks.
        /// </summary>
        public List<AtuPrecos> PrecosAtualizar
        {
            get { return atualizarprecos; }
        }

        /// <summary>
        /// Nozzle codes still waiting for a meter-total query. A code stays in the list until the
        /// controller answers with a "T" frame, so a failed query is retried on a later cycle. Other
        /// threads add to it under a lock on the list, as the polling thread reads and removes.
        /// </summary>
        List<string> buscaencerrantes = new List<string> { };

        /// <summary>
        /// The setter swaps the whole list. The polling thread locks whichever instance the
        /// property returns at that moment.
        /// </summary>
        public List<string> BuscaEncerrantes
        {
            get { return buscaencerrantes; }
            set { buscaencerrantes = value; }
        }

        Thread thEnviarComandos;
        /// <summary>
        /// Volatile so the polling thread sees a stop requested from another thread. The loop
        /// checks it only at the top of each cycle, so the calls already under way still finish.
        /// </summary>
        volatile bool pararVerificacao;
        /// <summary>
        /// One queued price change. NBico goes to the concentrator as given, and an item with
        /// VUnCom of zero or less is rejected when sent.
        /// </summary>
        public class AtuPrecos
        {
            public AtuPrecos(String xNBico, Decimal xVUnCom)
            {
                NBico = xNBico;
                VUnCom = xVUnCom;
            }

            public string NBico { get; set; }
            public decimal VUnCom { get; set; }
        }
        /// <summary>
        /// When true, ConsultaAbastecimento returns at once without asking the concentrator. Status
        /// polling, mode, price and meter-total commands still run.
        /// </summary>
        public bool BloqueiaAutomacao { get; set; }
        /// <summary>
        /// Parses one raw reply that may hold several frames and returns the kind of the frames
        /// handled. An S frame does not override Abastecida; otherwise the later frame's kind wins.
        /// Example: "(T…)(S…)" yields Status, while a fueling record followed by a status frame
        /// yields Abastecida.
        /// </summary>
        public TipoRetornoTratado TratarRetornoConcentrador(string xComandoRetorno)
        {
            TipoRetornoTratado iComandoRetorno = TipoRetornoTratado.NaoIdentificado;

            try
            {
                // A reply lacking either parenthesis is not parsed and yields NaoIdentificado. A
                // null reply throws here, and the catch below logs it.
                if (xComandoRetorno.Contains('(') && xComandoRetorno.Contains(')'))
                {
                    List<RetornoComunicacao.Status.StatusBicos> listabicos = new List<RetornoComunicacao.Status.StatusBicos>();

                    string unicoComando;
                    // Splitting on '(' with empty entries removed leaves each frame without its
                    // opening parenthesis but with its ')' and anything after it. For example,
                    // "(S…)(T…)" becomes "S…)" and "T…)". The cases below put the "(" back before
                    // validating.
                    foreach (string xCmd in xComandoRetorno.Split(new char[1] { '(' }
             , StringSplitOptions.RemoveEmptyEntries))
                    {
                        // The frame kind comes from the first character, in either case. S is
                        // status, T is a meter total, and any other character is treated as a
                        // fueling record.
                        switch (xCmd.Substring(0, 1).ToUpper())
                        {
                            case "S":
                                if (iComandoRetorno != TipoRetornoTratado.Abastecida)
                                    iComandoRetorno = TipoRetornoTratado.Status;

                                listabicos = new List<RetornoComunicacao.Status.StatusBicos>();
                                RetornoComunicacao.Status st = new RetornoComunicacao.Status();

                                // StatusCanais is replaced only when the frame parses. A short or
                                // failing status frame leaves the previous list in place.
                                if (st.ValidaBicosAtivo("(" + xCmd, out listabicos))
                                    this.StatusCanais = listabicos;
                                break;
                            case "T":
                                iComandoRetorno = TipoRetornoTratado.ConsultaEncerrante;

                                // Only the first 14 characters of the frame, starting at the "T",
                                // are passed to the handler.
                                unicoComando = xCmd.Substring(0, 14);
                                // A handler that returns false turns the result into
                                // NaoIdentificado, so the polling loop keeps the nozzle queued and
                                // retries it later. With no handler attached, the frame counts as
                                // ConsultaEncerrante.
                                if ((OnRetornoConcentrador != null && !OnRetornoConcentrador(unicoComando)))
                                {
                                    iComandoRetorno = TipoRetornoTratado.NaoIdentificado;
                                    if (clPosto.LogConcentrador == 1)
                                        Log.SalvarLogDiaCSV("Log_Comunicacao", "TRATA_CONSULTA_ENCERRANTE;"
                                            + xCmd + ";"
                                            + "CONSULTA INVÁLIDA BD: "
                                            + RetTexto);

                                }
                                break;

                            default:
                                RetornoComunicacao.Abastecimento abastecimento = new RetornoComunicacao.Abastecimento();

                                // Set before validation. Any frame not starting with S or T
                                // therefore yields Abastecida, even when ValidaAbastecimento
                                // rejects it.
                                iComandoRetorno = TipoRetornoTratado.Abastecida;

                                if (abastecimento.ValidaAbastecimento("(" + xCmd))
                                {
                                    // Only after the handler accepts the record is the
                                    // concentrator told to move to the next record. A rejected
                                    // record, or one with no handler attached, does not advance
                                    // it.
                                    if (OnRetornoConcentrador != null && OnRetornoConcentrador(abastecimento.ArqRetorno))
                                    {
                                        EnviaProximoAbastecimento();
                                        // Logs only when the advance command itself failed.
                                        if (RetNumero == 1 && clPosto.LogConcentrador == 1)
                                            Log.SalvarLogDiaCSV("Log_Comunicacao", "TRATA_ABAST;" + xCmd + ";"
                                    + "PROXIMO ABAST: " + RetTexto);
                                    }
                                    else
                                    {
                                        if (clPosto.LogConcentrador == 1)
                                            Log.SalvarLogDiaCSV("Log_Comunicacao", "TRATA_ABAST;" + xCmd + ";"
                                    + "ABAST INVÁLIDO BD: " + RetTexto);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the parsing. The method still returns the kind set by frames
                // handled before the exception.
                if (clPosto.LogConcentrador == 1)
                    Log.SalvarLogDiaCSV("Log_Comunicacao", "TRATA_ABAST;" + xComandoRetorno + ";"
                     + "CATCH - TRATAR RETORNO: " + ex.Message);
            }

            return iComandoRetorno;
        }

        /// <summary>
        /// Delegate Evento Retorno Concentrador. Acionado quando o comando se completa com sucesso
        /// </summary>
        /// <param name="xArqRetorno">Arquivo retorno que vem do concentrador</param>
        /// <returns>true se a inserção no banco for realizada com sucesso</returns>
        public delegate bool RetornoConcentrador(string xArqRetorno);

        /// <summary>
        /// Evento Retorno Concentrador
        /// </summary>
        public event RetornoConcentrador OnRetornoConcentrador;

        #region Propriedades

        /// <summary>
        /// Status dos Bicos
        /// </summary>
        public List<TorsaNo.Classe.RetornoComunicacao.Status.StatusBicos> StatusCanais { get; set; }

        #endregion

        #region "Iniciar Conexão"

        /// <summary>
        /// Permite Selecionar o tipo de comunicação
        /// </summary>
        /// <param name="xComunicacao">modos de comunicação definidos manualmente</param>
        public bool IniciarConexao(TpComunicacao xComunicacao = TpComunicacao.Serial)
        {

            // Clears the result fields so a stale error from an earlier call is not reported.
            try
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                comunicacao = xComunicacao;

                // The concentrator object is built only on the first call. A later call reuses it
                // even if xComunicacao differs, although comunicacao is still overwritten.
                if (concentrador == null)
                {
                        // Serial and Rede get the same settings, including TpComandoAbastecida and
                        // BaudRate. Both Companytec variants build the same ComunicacaoCompanyTec
                        // without those two. Arquivo has no case, so concentrador stays null,
                        // Iniciar_Conexao below throws, and the catch returns false with RetNumero
                        // 1.
                        switch (xComunicacao)
                        {
                            case TpComunicacao.Serial:
                                concentrador = new ComunicacaoSerial(
                                    clPosto.TpComandoAbastecida
                                    , clPosto.TempoAtualizacao
                                    , clPosto.TimeoutComando
                                    , clPosto.PortaSerial,
                                    clPosto.BaudRate
                                    , clPosto.LogConcentrador == 1
                                    ? "Log_Comunicacao" : ""
                                    , clPosto.CasasDecimaisBomba);
                                break;
                            case TpComunicacao.Rede:
                                concentrador = new ComunicacaoRede(
                                  clPosto.TpComandoAbastecida
                                    , clPosto.TempoAtualizacao
                                    , clPosto.TimeoutComando
                                    , clPosto.PortaSerial
                                    , clPosto.BaudRate
                                    , clPosto.LogConcentrador == 1
                                    ? "Log_Comunicacao" : ""
                                    , clPosto.CasasDecimaisBomba);
                                break;
                            case TpComunicacao.Serial_Companytec:
                                concentrador = new ComunicacaoCompanyTec(
                                    clPosto.TempoAtualizacao
                                    , clPosto.TimeoutComando
                                    , clPosto.PortaSerial
                                    , clPosto.LogConcentrador == 1
                                    ? "Log_Comunicacao" : ""
                                    , clPosto.CasasDecimaisBomba);
                                break;
                            case TpComunicacao.Rede_Companytec:
                                concentrador = new ComunicacaoCompanyTec(
                                    clPosto.TempoAtualizacao
                                    , clPosto.TimeoutComando
                                    , clPosto.PortaSerial
                                    , clPosto.LogConcentrador == 1
                                    ? "Log_Comunicacao" : ""
                                    , clPosto.CasasDecimaisBomba);
                                break;
                        }
                }
                var xret = concentrador.Iniciar_Conexao();
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;
                return xret;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Inicia a thread de consulta de abastecimentos
        /// </summary>
        public void IniciarVerificacaoAbastecimento()
        {
            try
            {
                // The thread runs in the background until FecharConexao stops it.
                pararVerificacao = false;
                // Each call starts a new thread running VerificarAbastecimentos. IniciarConexao
                // must have succeeded first, because every cycle goes through concentrador.
                this.thEnviarComandos = new Thread(new ThreadStart(VerificarAbastecimentos));
                this.thEnviarComandos.IsBackground = true;
                this.thEnviarComandos.Start();

            }

            catch
            {

            }
        }

        /// <summary>
        /// Sets the stop flag before closing and does not wait for the polling thread, which leaves
        /// at its next loop check. Only Serial and Rede close the link here; the Companytec
        /// variants leave it as it is. These log lines are written whatever the value of
        /// LogConcentrador.
        /// </summary>
        public void FecharConexao()
        {
            Log.SalvarLogDiaCSV("Log_Comunicacao", "FINAL;;FECHAR CONEXAO");
            pararVerificacao = true;

            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                switch (comunicacao)
                {
                    case TpComunicacao.Serial:
                    case TpComunicacao.Rede:
                        concentrador.Fechar_Conexao();
                        RetNumero = concentrador.RetNumero;
                        RetTexto = concentrador.RetTexto;
                        break;
                    case TpComunicacao.Serial_Companytec:
                    case TpComunicacao.Rede_Companytec:
                        break;

                }

                Log.SalvarLogDiaCSV("Log_Comunicacao", "FINAL;;FECHAR CONEXAO - RESULTADO: " + RetNumero + " - " + RetTexto );
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                Log.SalvarLogDiaCSV("Log_Comunicacao", "FINAL;;CATCH FECHAR CONEXAO: " + RetNumero + " - " + RetTexto );
            }
        }

        #endregion

        #region "Enviar Comandos"

        /// <summary>
        /// Body of the polling thread. Each cycle starts with a status query and ends either early,
        /// through continue, or with a fueling query. Exceptions inside a cycle are logged and the
        /// loop goes on until pararVerificacao is set.
        /// </summary>
        private void VerificarAbastecimentos()
        {
            if (clPosto.LogConcentrador == 1)
                Log.SalvarLogDiaCSV("Log_Comunicacao", "TH_ABAST;;" + "INICIO DA THREAD DE CONSULTA ABASTECIMENTO");

            // Waits one refresh interval before the first status query.
            Thread.Sleep(clPosto.TempoAtualizacao);

            try
            {
                bool bloqueado = false;
                TipoRetornoTratado oRetRet = TipoRetornoTratado.NaoIdentificado;  //inicializa
                int contretnulo = 0;
                TipoRetornoTratado oRetFinal;

                while (!pararVerificacao)
                {
                    try
                    {

                        oRetFinal = AtualizarStatusCanais();

                        // conta a quantidade de status seguida com retorno nulo dado pelo concentrador em TratarRetornoConcentrador
                        if (oRetFinal == TipoRetornoTratado.NaoIdentificado)
                            contretnulo++;

                        // Up to two NaoIdentificado status results in a row are skipped with
                        // continue. The third is acted on, and any other result is acted on at
                        // once and resets the count. Trace for N, N, N, Status: the count goes 1
                        // (skip), 2 (skip), 3 (acted on, reset to 0), then Status is acted on with
                        // the count reset again.
                        if (!(contretnulo <= 2 && oRetFinal == TipoRetornoTratado.NaoIdentificado))
                        {
                            if (contretnulo > 2 || oRetFinal != TipoRetornoTratado.NaoIdentificado)
                            {
                                contretnulo = 0;
                                oRetRet = oRetFinal;
                            }
                        }
                        else
                            continue;

                        // Abastecida has no case, so a cycle whose status reply carried a fueling
                        // record ends right after parsing it.
                        switch (oRetRet)
                        {
                            case TipoRetornoTratado.Status:
                            case TipoRetornoTratado.ConsultaEncerrante:
                            case TipoRetornoTratado.NaoIdentificado:

                                //verifica se nenhum bico está abastecendo ou concluído
                                if (!this.StatusCanais.Any(x => (x.Status == RetornoComunicacao.Status.TpStatus.Concluido)
                                    || (x.Status == RetornoComunicacao.Status.TpStatus.Abastecendo)))
                                {

                                    // The operating mode is sent once per thread run, the first
                                    // time no nozzle is fueling or finished. Nozzles in Falha or
                                    // NaoIdentificado are left out. Bicos holds their NumSeq
                                    // values 1 to 32.
                                    if (!bloqueado)
                                    {

                                        int[] Bicos = this.StatusCanais.Where(s => s.Status != RetornoComunicacao.Status.TpStatus.Falha
                                            && s.Status != RetornoComunicacao.Status.TpStatus.NaoIdentificado)
                                        .Select(s => s.NumSeq).ToList().ToArray();

                                        EnviaModoOperacao(Bicos, clPosto.BloqueioInicial ?
                                            TpModoOperacao.Bloquear : TpModoOperacao.Liberar);
                                        bloqueado = true;
                                    }

                                    // One price per cycle. The item is removed before sending, so
                                    // one the concentrator refuses, or with a price of zero or
                                    // less, is dropped rather than retried. The continue skips the
                                    // meter total and the fueling query for this cycle.
                                    if (PrecosAtualizar.Count > 0)
                                    {
                                        AtuPrecos atuPreco;
                                        lock (PrecosAtualizar)
                                        {
                                            atuPreco = PrecosAtualizar.FirstOrDefault();
                                            PrecosAtualizar.Remove(atuPreco);
                                        }
                                        EnviaAlteracaoPreco(atuPreco.NBico, atuPreco.VUnCom);
                                        continue;
                                    }
                                    else
                                    {
                                        // The first nozzle code is read but not removed. It leaves
                                        // the queue only when the reply is a meter total the
                                        // handler accepted. An Abastecida reply ends the cycle,
                                        // because a fueling record was already handled; any other
                                        // reply keeps the code for a later cycle.
                                        if (this.BuscaEncerrantes.Count > 0)
                                        {
                                            string bicoencerrante;
                                            lock (this.BuscaEncerrantes)
                                                bicoencerrante = this.BuscaEncerrantes.FirstOrDefault();
                                            oRetRet = ConsultaEncerrantes(bicoencerrante);
                                            if (oRetRet == TipoRetornoTratado.Abastecida)
                                                continue;

                                            if (oRetRet == TipoRetornoTratado.ConsultaEncerrante)
                                                lock (this.BuscaEncerrantes)
                                                    this.BuscaEncerrantes.Remove(bicoencerrante);
                                        }
                                    }
                                }

                                // The returned kind is not used here. Any fueling record is
                                // already passed to the handler inside TratarRetornoConcentrador.
                                ConsultaAbastecimento();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (clPosto.LogConcentrador == 1)
                            Log.SalvarLogDia("Log_Comunicacao", "TH_ABAST;;" + "CATCH_WHILE - CONSULTA THREAD: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                if (clPosto.LogConcentrador == 1)
                    Log.SalvarLogDia("Log_Comunicacao", "TH_ABAST;;" + "CATCH - THREAD FINALIZADA: " + ex.Message);
            }
        }

        /// <summary>
        /// Only stores the flag and always reports success. It takes effect on the next
        /// ConsultaAbastecimento.
        /// </summary>
        public void AlterarStatusAutomacao(bool xBloqueiaAutomacao)
        {
            BloqueiaAutomacao = xBloqueiaAutomacao;

            RetNumero = 0;
            RetTexto = "Situação de Automação alterada com Sucesso!";
        }

        /// <summary>
        /// A RetNumero of 1 from the concentrator means the query failed, and the reply is not
        /// parsed. Otherwise parsing may replace StatusCanais and pass frames to the handler.
        /// </summary>
        public TipoRetornoTratado AtualizarStatusCanais()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {

                //verifica endereço
                string xRetorno = concentrador.AtualizarStatusCanais();
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                if (this.RetNumero == 1)
                    return TipoRetornoTratado.NaoIdentificado;

                return TratarRetornoConcentrador(xRetorno);

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaStatus) : " + ex.Message;
                return TipoRetornoTratado.NaoIdentificado;
            }
        }

        /// <summary>
        /// Envia Comando Consulta Abastecimento (enviar via Timer)
        /// </summary>
        /// <returns></returns>
        public TipoRetornoTratado ConsultaAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                // With automation blocked, no request is sent and RetNumero stays 0.
                if (BloqueiaAutomacao)
                    return TipoRetornoTratado.NaoIdentificado;

                //verifica endereço
                string xRetorno = concentrador.ConsultaAbastecimento();
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                if (this.RetNumero == 1)
                    return TipoRetornoTratado.NaoIdentificado;

                return TratarRetornoConcentrador(xRetorno);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return TipoRetornoTratado.NaoIdentificado;
            }
        }

        /// <summary>
        /// xBico goes to the concentrator unchanged. The reply's T frame yields ConsultaEncerrante
        /// only when the handler accepts it.
        /// </summary>
        public TipoRetornoTratado ConsultaEncerrantes(string xBico)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                string xRetorno = concentrador.ConsultaEncerrante(xBico);
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                if (this.RetNumero == 1)
                    return TipoRetornoTratado.NaoIdentificado;


                return TratarRetornoConcentrador(xRetorno);

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return TipoRetornoTratado.NaoIdentificado;
            }
        }

        /// <summary>
        /// Envia comando alteração do modo de operação
        /// </summary>
        /// <param name="xSequencial">canal de comunicação</param>
        /// <param name="xModoOperacao">Modo de operação para liberação</param>
        /// <returns></returns>
        public bool EnviaModoOperacao(int[] xSequencial, TpModoOperacao xModoOperacao)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                RetTexto = string.Empty;
                RetNumero = 0;

                // Each nozzle's send overwrites RetNumero, so after the loop it holds the last
                // nozzle's value. RetTexto holds one line per nozzle in the form "seq - text". The
                // method returns true whatever each send returned, and an empty array gives true
                // with an empty RetTexto.
                foreach (int xSeq in xSequencial)
                {
                    EnviaModoOperacao(xSeq, xModoOperacao);
                    sb.AppendLine(xSeq.ToString() + " - " + RetTexto);

                }
                RetTexto = sb.ToString();
                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "(Envia Modo Operacao) : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Maps the mode to a one-letter command: A for Abastecer, B for Bloquear, L for Liberar.
        /// Any other enum value also sends B.
        /// </summary>
        public bool EnviaModoOperacao(int xSequencial, TpModoOperacao xModoOperacao)
        {
            RetNumero = 0;
            // Preset so that an exception from the concentrator call leaves an error message.
            RetTexto = "Erro ao Executar o Comando";
            try
            {
                string CommandLib = "";

                switch (xModoOperacao)
                {
                    case TpModoOperacao.Abastecer:
                        CommandLib = "A";
                        break;
                    case TpModoOperacao.Bloquear:
                        CommandLib = "B";
                        break;
                    case TpModoOperacao.Liberar:
                        CommandLib = "L";
                        break;
                    default:
                        CommandLib = "B";
                        break;
                }

                // Converts the 1-based nozzle sequence into the channel code the concentrator
                // expects.
                var strBico = this.RetornaPrimeiroLogicoCanal(xSequencial);
                var retorno = concentrador.EnviaModoOperacao(strBico, CommandLib);
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                return retorno;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Adds 3 to the sequence, formats it as uppercase hexadecimal, and passes it to
        /// AlinhaDireita with "0" and 2. Examples: 1 gives 4 and "4"; 13 gives 16 and "10"; 32
        /// gives 35 and "23".
        /// </summary>
        public string RetornaPrimeiroLogicoCanal(int xSequencial)
        {
            xSequencial += 3;
            return xSequencial.ToString("X").AlinhaDireita("0", 2);
        }

        /// <summary>
        /// Enviar comando pre set
        /// </summary>
        /// <param name="xBico">Numero do bico a ser utilizado</param>
        /// <param name="xValor">Valor de Pre-Set</param>
        /// <returns></returns>
        public bool EnviaPreSet(string xBico, decimal xValor)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                // A value of zero or less is refused locally with RetNumero 1, and nothing is sent
                // to the concentrator.
                if (xValor <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe um valor valido.";
                    return false;
                }
                var retorno = concentrador.EnviaPreSet(xBico, xValor);
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                return retorno;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Alterar preço de combustível
        /// </summary>
        /// <param name="xBico">Numero do bico a ser utilizado</param> 
        /// <param name="xPreco">valor de preço a ser utilizado</param>
        /// <returns></returns>
        private bool EnviaAlteracaoPreco(string xBico, decimal xPreco)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                // Used only by the polling thread for queued prices. A refused price is already
                // removed from the queue.
                if (xPreco <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe um valor válido.";
                    return false;
                }
                var retorno = concentrador.EnviaAlteracaoPreco(xBico, xPreco);
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;

                return retorno;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Called after the handler accepts a fueling record. The outcome is reported only through
        /// RetNumero and RetTexto.
        /// </summary>
        public void EnviaProximoAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                concentrador.EnviaProximoAbastecimento();
                this.RetNumero = concentrador.RetNumero;
                this.RetTexto = concentrador.RetTexto;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ProximoAbastecimento) : " + ex.Message;
                return;
            }
        }
        #endregion

        /// <summary>
        /// IniciarConexao builds a concentrator for the first four values only.
        /// </summary>
        public enum TpComunicacao
        {
            /// <summary>
            /// Comunicação modelo Serial (Bomba Serial modelo antigo)
            /// </summary>
            Serial,
            /// <summary>
            /// Comunicação modelo Rede (Bomba Rede modelo novo)
            /// </summary>
            Rede,
            /// <summary>
            /// Comunicação modelo Companytec (Conversor não autorizado)
            /// </summary>
            Serial_Companytec,
            /// <summary>
            /// Comunicação modelo Companytec Ethernet
            /// </summary>
            Rede_Companytec,
            /// <summary>
            /// Comunicação modelo Arquivo , quando não é possivel capturar retorno
            /// </summary>
            Arquivo
        }

        /// <summary>
        /// Sent to the concentrator as the letters L, B and A.
        /// </summary>
        public enum TpModoOperacao
        {
            Liberar,
            Bloquear,
            Abastecer
        }

        /// <summary>
        /// Kind of reply found by TratarRetornoConcentrador. NaoIdentificado also stands for failed
        /// queries and exceptions.
        /// </summary>
        public enum TipoRetornoTratado
        {
            Abastecida,
            Status,
            ConsultaEncerrante,
            NaoIdentificado
        }

    }
}
