/*
 * Talks to a concentrator over a serial port using the inherited ComunicacaoManual state.
 * Iniciar_Conexao builds the SerialPort and hooks portaSerial_DataReceived. That handler runs on a
 * SerialPort worker thread, appends incoming characters to the shared RxBuf and RxLen, and, once
 * RetString reports a complete reply, publishes it in RetTextoEnvio and sets RetStatusEnvio.
 * EnviarComando reserves the port, clears that shared state, writes the command and polls
 * RetStatusEnvio until the handler sets it or tempotimeout runs out. portaSerial stays null until
 * Iniciar_Conexao runs, so ConexaoAtiva throws if called earlier.
 */
using System;
using System.IO.Ports;
using TorleRix.Util;

namespace TorsaNo.Classe.code
{
    public class ComunicacaoSerial : ComunicacaoManual
    {
        #region Declaração Local

        /// <summary>
        /// This link's own port. Each Iniciar_Conexao replaces it with a fresh SerialPort object.
        /// </summary>
        private SerialPort portaSerial;

        private string nomePorta = "COM1";
        private int baudRate = 9600;

        #endregion

        #region Eventos

        /// <summary>
        /// xTpComandoAbast selects the command string stored in
        /// ComunicacaoManual.ComandoAbastecida. Values 1 and 2 each pick their own string, and
        /// every other value, 0 included, gives the same string. The member is assigned through the
        /// type name, so the last link constructed sets it for all instances.
        /// </summary>
        public ComunicacaoSerial(int xTpComandoAbast, int xTempoComando, int xTempoTimeout, string xNomePorta, int xBaudRate, string xNomeLog, int xCasasDecimaisBomba)
        {
            this.tempocomando = xTempoComando;
            this.tempotimeout = xTempoTimeout;
            this.nomePorta = xNomePorta;
            this.baudRate = xBaudRate;
            this.nomeLog = xNomeLog;
            this.casasdecimaisbomba = xCasasDecimaisBomba;

            switch (xTpComandoAbast)
            {
                case 0:
                    ComunicacaoManual.ComandoAbastecida = "(&A299)";
                    break;
                case 1:
                    ComunicacaoManual.ComandoAbastecida = "(&A)";
                    break;
                case 2:
                    ComunicacaoManual.ComandoAbastecida = "(&A67)";
                    break;
                default:
                    ComunicacaoManual.ComandoAbastecida = "(&A299)";
                    break;
            }
        }

        #endregion
    
        #region Métodos


        /// <summary>
        /// The receive handler is attached before Open so no early data is missed. DTR stays off
        /// until Open succeeds; if raising it throws, DTR is turned off again and the port stays
        /// open.
        /// </summary>
        public override bool Iniciar_Conexao()
        {
            if (!string.IsNullOrEmpty(nomeLog))
                TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;INICIANDO CONEXAO");

            try
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                try
                {
                    portaSerial = new SerialPort();
                    portaSerial.DataReceived += new SerialDataReceivedEventHandler(portaSerial_DataReceived);
                    portaSerial.PortName = nomePorta;
                    portaSerial.BaudRate = baudRate;
                    portaSerial.DtrEnable = false;

                    // Caso já existe a conexao, apenas retorna Ok.
                    if (portaSerial.IsOpen) 
                        return true;

                    portaSerial.Open();

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;PORTA SERIAL ABERTA COM SUCESSO");

                    try
                    {
                        portaSerial.DtrEnable = true;
                    }
                    catch (Exception)
                    {
                        portaSerial.DtrEnable = false;
                    }
                    

                }
                catch (Exception ex)
                {
                    portaSerial.DtrEnable = false;

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;CATCH - NÃO FOI POSSIVEL CONECTAR COM O CONCENTRADOR: " + ex.Message);
                }

                // Reached whether Open succeeded or its exception was caught and logged.
                // ConexaoAtiva tells the real port state.
                RetTexto = "Conexão realizada com Sucesso";


                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// If Iniciar_Conexao never ran, portaSerial is null, and the resulting exception is
        /// reported as RetNumero 1.
        /// </summary>
        public override void Fechar_Conexao()
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                if (portaSerial.IsOpen)
                {
                    portaSerial.Close();
                }
                portaSerial.DtrEnable = false;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        public override bool ConexaoAtiva()
        {
            return portaSerial.IsOpen;
        }

        private void portaSerial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDia("Porta_Serial", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - RECEBEU COMANDO: BYTES PARA LER - " + portaSerial.BytesToRead.ToString());

                int bytesToRead = portaSerial.BytesToRead;

                if (bytesToRead > 0)
                {
                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDia("Porta_Serial", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - BUFFER ANTES: " + new string(RxBuf) + " - " + RxBuf.Length.ToString() + "/" + RxLen.ToString());

                    // Read appends at offset RxLen, and RxLen is advanced only afterwards, so a
                    // reply split across events builds up in one buffer. For example, 12
                    // characters held plus 8 new gives RxLen 20.
                    portaSerial.Read(RxBuf, RxLen, bytesToRead);

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDia("Porta_Serial", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - BUFFER DEPOIS: " + new string(RxBuf) + " - " + RxBuf.Length.ToString() + "/" + RxLen.ToString());

                    RxLen += bytesToRead;

                    bool comandoCompleto;
                    // Verifica btyes buscados
                    string retornoComando = RetString(RxBuf, RxLen, out comandoCompleto);

                    // Resets when a complete reply is found, or when bytesToRead plus the updated
                    // RxLen reaches 1000 (e.g. 300 new characters bringing RxLen to 700).
                    // Otherwise the characters wait for the next event.
                    if ((bytesToRead + RxLen >= 1000) | comandoCompleto)  //buffer overflow
                    {
                        portaSerial.DiscardInBuffer();
                        RxLen = 0;
                        RxBuf = new char[1000];

                        if (comandoCompleto)  // -> Leitura COMPLETA do comando
                        {
                            if (!string.IsNullOrEmpty(nomeLog))
                            {
                                // If the CSV write returns false, the same RET line goes to the
                                // "Log_ComunicacaoLOG" daily log. NUL characters are stripped from
                                // the logged text.
                                if (!Log.SalvarLogDiaCSV(nomeLog, "RET;" + Converte.CString(retornoComando).Replace(Char.MinValue.ToString(), "")))
                                {
                                    Log.SalvarLogDia("Log_ComunicacaoLOG", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";RET;" + Converte.CString(retornoComando).Replace(Char.MinValue.ToString(), ""));
                                }
                            }

                            // The text is stored before the flag is set, so the EnviarComando loop
                            // that stops on RetStatusEnvio finds RetTextoEnvio already filled.
                            RetTextoEnvio = retornoComando;
                            RetStatusEnvio = true;
                        }
                        else // -> Comando com lixo
                        {
                            // Input dropped without a complete reply is only logged.
                            // RetStatusEnvio stays false, so a waiting sender runs into its
                            // timeout.
                            if (!string.IsNullOrEmpty(nomeLog))
                                TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;" + Converte.CString(retornoComando).Replace(Char.MinValue.ToString(), "") + ";COMANDO_INVALIDO");
                        }
                    }
                }




            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDia("Porta_Serial", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";EXCEPTION;" + ex.Message);
            }
        }

        /// <summary>
        /// A true result only means the command was written; whether a reply arrived, and its text,
        /// must be read from RetStatusEnvio and RetTextoEnvio.
        /// </summary>
        public override bool EnviarComando(string xComando, bool xAguardaRetorno = true)
        {
            try
            {

                System.Threading.Thread.Sleep(this.tempocomando);

                int _LimiteEspera = 0;

                // Porta em Utilização
                while (!ReservarPorta())
                {
                    if (!string.IsNullOrEmpty(nomeLog))
                        Log.SalvarLogDiaCSV(this.nomeLog, "ENV;" + Converte.CString(xComando) + ";PORTA ESTA EM USO - " + _LimiteEspera.ToString() + "x");

                    _LimiteEspera = _LimiteEspera + 1;
                    // Delay

                    System.Threading.Thread.Sleep(50);

                    // Retries every 50 ms. After the 101st failed ReservarPorta call the counter
                    // is 101 and the send is abandoned, about 5 seconds after the tempocomando
                    // wait.
                    if (_LimiteEspera > 100)
                    {
                        if (!string.IsNullOrEmpty(nomeLog))
                            Log.SalvarLogDiaCSV(this.nomeLog, "ENV;" + Converte.CString(xComando) + ";ENVIO CANCELADO");

                        RetStatusEnvio = false;
                        RetTextoEnvio = "Comunicação com o Aparelho não Realizada";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    Log.SalvarLogDiaCSV(this.nomeLog, "ENV;" + Converte.CString(xComando) + ";CATCH_AGUARDAR - " + ex.Message);
                RetStatusEnvio = false;
                RetTextoEnvio = "Comunicação com o Aparelho não Realizada";
                return false;
            }

            try
            {
                // Proxima leitura irá ler o buffer
                PortaLivre = false;

                // A false flag here means the previous command got no complete reply; that is only
                // logged before the reset below.
                if (!RetStatusEnvio)
                {
                    if (!string.IsNullOrEmpty(nomeLog))
                        Log.SalvarLogDiaCSV(this.nomeLog, "RET;;TIMEOUT DE RETORNO1");
                }

                // Resetting the flag, text and buffer before writing makes the next completed
                // reply belong to this command. DiscardInBuffer then drops bytes received before
                // the write.
                RetStatusEnvio = false;
                RetTextoEnvio = string.Empty;
                RxLen = 0;
                RxBuf = new char[1000];

                if (portaSerial.IsOpen)
                {
                    portaSerial.DiscardInBuffer();

                    portaSerial.Write(xComando);

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;" + TorleRix.Util.Converte.CString(xComando));

                    if (!xAguardaRetorno)
                    {
                        // Set at once so the next EnviarComando does not log TIMEOUT DE RETORNO1
                        // for this command.
                        RetStatusEnvio = true;
                    }
                    else
                    {
                        // Delay
                        DateTime dt = DateTime.Now.AddMilliseconds(this.tempotimeout);
                        // Polls every 50 ms; with tempotimeout 2000 that is about 40 checks, and
                        // true is returned whether or not a reply came.
                        while ((!RetStatusEnvio && (dt > DateTime.Now)))
                        {
                            System.Threading.Thread.Sleep(50);
                        }
                    }

                    return true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;" + TorleRix.Util.Converte.CString(xComando) + ";PORTA NAO ESTÁ ABERTA");

                    return false;
                }

            }
            catch (Exception ex)
            {
                RetTexto = ex.Message;
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;" + TorleRix.Util.Converte.CString(xComando) + ";CATCH_ENV - " + ex.Message);

                return false;
            }
            finally
            {
                // Runs on every exit from the sending block, exceptions included; the early
                // returns of the reservation loop do not reach it.
                PortaLivre = true;
            }
        }

        #endregion
	
    }
}
