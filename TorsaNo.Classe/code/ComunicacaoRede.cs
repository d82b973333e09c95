/*
 * Drives a device over one TCP connection, with command sending and reply reading on separate
 * threads that share state. Iniciar_Conexao opens the socket and starts one background thread that
 * polls it every 50 ms. That thread appends incoming characters to RxBuf/RxLen and, once RetString
 * reports a whole reply, stores it in RetTextoEnvio and sets RetStatusEnvio. EnviarComando
 * reserves the port, clears that buffer and status, writes the command and then polls
 * RetStatusEnvio until the reply arrives or tempotimeout passes, reconnecting if the link has
 * dropped. Fechar_Conexao nulls the client, which also ends the reader loop.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorleRix.Util;

namespace TorsaNo.Classe.code
{
  public class ComunicacaoRede : ComunicacaoManual
  {
    #region Configuração
    private String IP = "127.0.0.1";
    private int PortaTCP = 1771;
    #endregion

    #region Protocolo
    private TcpClient tcpConnection;
    private NetworkStream stream;
    private Thread thRetornoTCP;
    #endregion

    #region Métodos

    #region Init

    public ComunicacaoRede( int xTpComandoAbast, int xTempoComando, int xTempoTimeout,
                             String xIP, int xPorta, String xNomeLog, int xCasasDecimaisBomba)
    {
      tempocomando = xTempoComando;
      tempotimeout = xTempoTimeout;
      PortaTCP = xPorta;
      IP = xIP;
      nomeLog = xNomeLog;
      casasdecimaisbomba = xCasasDecimaisBomba;
      // Picks the value stored in ComandoAbastecida: 2 gives "(&A67)", 1 gives "(&A)", and any
      // other value, 0 included, gives "(&A299)".
      switch ( xTpComandoAbast)
      {
        case 2:
          ComandoAbastecida = "(&A67)";
          break;
        case 1:
          ComandoAbastecida = "(&A)";
          break;
        default:
          ComandoAbastecida = "(&A299)";
          break;
      }
    }

    public override Boolean Iniciar_Conexao()
    {
      if (!String.IsNullOrEmpty(nomeLog))
        Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";INICIANDO CONEXAO");


      try
      {
        RetNumero = 0;
        RetTexto = String.Empty;

        // *** Realizando a Conexão TCP ***
        try
        {
          // A still-connected previous client is closed before being replaced, so a reconnect from
          // EnviarComando leaves only one open socket.
          if (tcpConnection != null && tcpConnection.Connected)
          {
            tcpConnection.GetStream().Close();
            tcpConnection.Close();
          }

          tcpConnection = new TcpClient();
          tcpConnection.SendTimeout = 3000;
          tcpConnection.ReceiveTimeout = 3000;
          tcpConnection.Connect(IP, PortaTCP);

          if (!String.IsNullOrEmpty(nomeLog))
            Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";CONEXAO TCP REALIZADA");

          if (tcpConnection.Connected)
          {
            stream = tcpConnection.GetStream();
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";STREAM CONECTADO");
          }
          else if (!String.IsNullOrEmpty(nomeLog))
          {
            Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";STREAM NAO CONECTADO");
          }

          if (tcpConnection.Connected)
          {
            // *** Montando a Thread de Monitoramento de Retorno da Porta TCP ***
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";INICIANDO THREAD DE RETORNO");
            // A reconnect reuses a reader thread that is still alive; it keeps working because the
            // loop reads the tcpConnection and stream fields on each pass and so picks up the new
            // ones.
            if (thRetornoTCP == null || !thRetornoTCP.IsAlive)
            {
              thRetornoTCP = new Thread(() => { Registro_MonitoraRetornoPortaTCP(); });
              thRetornoTCP.Start();
            }
          }

        }
        catch (Exception ex)
        {
          if (!String.IsNullOrEmpty(nomeLog))
            Log.SalvarLogDiaCSV(nomeLog, "INICIAL;" + ";CATCH - NÃO FOI POSSIVEL CONECTAR COM O CONCENTRADOR: " + ex.Message);
        }


        // *** Verificando se a Porta Foi Conectada ***
        if (tcpConnection != null && tcpConnection.Connected)
        {
          RetTexto = "Conexão realizada com Sucesso";
          RetNumero = 0;
          return true;
        }

        // *** Não Conseguiu Realizar a Conexão ***
        RetTexto = "Erro ao Realizar a Conexão";
        RetNumero = 1;
        return false;
      }

      // *** Trap para Exception ***
      catch (Exception ex)
      {
        RetNumero = 1;
        RetTexto = ex.Message;
        return false;
      }
    }

    #endregion

    #region Fechar
    public override void Fechar_Conexao()
    {
      RetNumero = 0;
      RetTexto = String.Empty;

      // *** Realizando a Desconexão da Porta TCP ***
      try
      {
        // GetStream throws InvalidOperationException on a socket that is not connected; that case
        // is ignored so Close still runs.
        try
        { tcpConnection.GetStream().Close(); }
        catch (InvalidOperationException) { }
        tcpConnection.Close();
        // Nulling the client is what ends the reader loop, whose condition tests this field. If
        // the connection was already null, Close throws and the outer catch reports it through
        // RetNumero 1.
        tcpConnection = null;

        // *** Terminando a Thread ***
        try
        { thRetornoTCP.Abort(); thRetornoTCP = null; }
        catch { }
      }

      // *** Trap para Exception ***
      catch (Exception ex)
      {
        RetNumero = 1;
        RetTexto = ex.Message;
      }
    }
    #endregion

    #region ConexaoAtiva


    public override Boolean ConexaoAtiva()
    {
      // TcpClient.Connected reflects the socket state as of its last operation, so a silently
      // dropped peer can still read as active here.
      return tcpConnection != null && tcpConnection.Connected;
    }

    #endregion

    #region Monitora_Retorno

    private void Registro_MonitoraRetornoPortaTCP()
    {
      if (!String.IsNullOrEmpty(nomeLog))
        Log.SalvarLogDiaCSV("Porta_TCP", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - INICIANDO MONITOREAMENTO DE RETORNO - 50 MS");

      if ( tcpConnection != null)
        tcpConnection.NoDelay = false;
      
      // *** Enquanto a Porta TCP Estiver Aberta ***
      while (tcpConnection != null)
      {
        try
        {
          // *** Se o Buffer Contiver Dados, realiza a Leitura dos Dados ***
          int xTamanho = tcpConnection.Available;
          if (xTamanho > 0)
          {
            // *** Captura o Buffer da Porta TCP ***
            Byte[] retBuffer = new byte[1024];
            // The read is capped at the free space left in RxBuf. For example, 30 bytes available
            // with RxLen 990 in a 1000-char buffer reads only 10, and the rest stays for a later
            // pass.
            xTamanho = stream.Read(retBuffer, 0, Math.Min(xTamanho, RxBuf.Length - RxLen));

            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDia("Porta_TCP", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - RECEBEU COMANDO: BYTES PARA LER - " + xTamanho.ToString());
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDia("Porta_TCP", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - BUFFER ANTES: " + new String(RxBuf) + " - " + RxBuf.Length.ToString() + "/" + RxLen.ToString());
            // Decoded characters are written at RxLen, and RxLen advances by the count written, so
            // partial replies build up across passes.
            RxLen += Encoding.UTF8.GetChars(retBuffer, 0, xTamanho, RxBuf, RxLen);
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDia("Porta_TCP", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - BUFFER DEPOIS: " + new String(RxBuf) + " - " + RxBuf.Length.ToString() + "/" + RxLen.ToString());

            // *** Validando se o Comando Recebido Foi Inteiro ***
            bool xIntegro = false;
            String xRetLinha;
            // RetString decides whether the received characters form a whole reply. Partial data
            // is logged as invalid and kept, so the next read completes it.
            xRetLinha = RetString(RxBuf, RxLen, out xIntegro);


            // *** Retorno Integro ***
            if (xIntegro)
            {
              // Text and buffer are set before RetStatusEnvio, so the EnviarComando loop waiting
              // on that flag finds the reply already stored.
              RetTextoEnvio = xRetLinha;
              RxLen = 0;
              RxBuf = new char[1000];

              if (!String.IsNullOrEmpty(nomeLog))
              {
                // If the CSV log cannot be written, the reply goes to a second log file instead.
                // Null characters are stripped from the text before logging.
                if (!Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + Converte.CString(xRetLinha).Replace('\0'.ToString(), String.Empty)))
                  Log.SalvarLogDia("Log_ComunicacaoLOG", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";RET;" + Converte.CString(xRetLinha).Replace('\0'.ToString(), String.Empty));
              }

              RetStatusEnvio = true;
            }
            else if (!String.IsNullOrEmpty(nomeLog))
            {
              Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + Converte.CString(xRetLinha).Replace('\0'.ToString(), String.Empty) + ";COMANDO_INVALIDO");
            }
          }
        }

        // *** Trap para Exception ***
        catch (Exception ex)
        {
          // Errors are only logged, so the loop keeps polling until the client is nulled.
          if (!String.IsNullOrEmpty(nomeLog))
            Log.SalvarLogDia("Porta_TCP", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";RET;;CATCH - " + ex.Message);
        }

        // *** Delay da Thread ***
        Thread.Sleep(50);
      }

      // *** Zerando Variável Thread ***
      thRetornoTCP = null;
    }
    #endregion

    #region Enviar_Comando

    public override Boolean EnviarComando(String xComando, Boolean xAguardaRetorno = true)
    {
      // *** Espera do Delay do Comando Anterior ***
      try
      {
        // Each command first waits tempocomando, which spaces it after the previous one.
        Thread.Sleep(tempocomando);
        int contador = 0;
        while (!ReservarPorta())
        {
          if (!String.IsNullOrEmpty(nomeLog))
            Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando
                                               + ";PORTA ESTA EM USO - " + contador.ToString() + "x");
          contador++;
          Thread.Sleep(50);
          // Cancels after 101 failed reservations, about 5 seconds of 50 ms waits. This early
          // return happens before the try whose finally sets PortaLivre.
          if (contador > 100)
          {
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando
                                                 + ";ENVIO CANCELADO");

            RetStatusEnvio = false;
            RetTextoEnvio = "Comunicação com o Aparelho não Realizada";
            return false;
          }
        }
      }
      // *** Trap para Exception ***
      catch (Exception ex)
      {
        if (!String.IsNullOrEmpty(nomeLog))
          Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando
                                             + ";CATCH_AGUARDAR - " + ex.Message);
        RetStatusEnvio = false;
        RetTextoEnvio = "Comunicação com o Aparelho não Realizada";
        return false;
      }

      // *** Realizando o Envio do Comando ***
      try
      {
        PortaLivre = false;

        // *** Setando Variáveis de Controle de Envio ***
        if (!RetStatusEnvio && !String.IsNullOrEmpty(nomeLog)) { Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + ";TIMEOUT DE RETORNO2"); }
        // Status and buffer are cleared before writing, so the reply to this command is not joined
        // to stale characters.
        RetStatusEnvio = false;
        RetTextoEnvio = String.Empty;
        RxLen = 0;
        RxBuf = new char[1000];

        // *** Realizando o Envio do Comando ***
        for (;;)
        {
          if (tcpConnection.Connected)
          {
            // *** Enviando o Comando Sem Esperar o Retorno ***
            stream.Write(Encoding.ASCII.GetBytes(xComando), 0, xComando.Length);
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando);

            // *** Se O Comando Não Espera Um Retorno (Ex.: (&A)), Enviar o Retorno ***
            if (!xAguardaRetorno)
            {
              if (!String.IsNullOrEmpty(nomeLog))
                Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + "METODO SEM RETORNO");
              RetStatusEnvio = true;
            }

            // *** Se O Comando Espera Retorno Aguardar o Timeout ***
            else
            {
              // *** Calculando a Data de Timeout ***
              DateTime xTimeout = DateTime.Now.AddMilliseconds(tempotimeout);
              // With tempotimeout 2000 this polls about 40 times.
              while (!RetStatusEnvio)
              {
                if (xTimeout <= DateTime.Now)
                  break;

                // *** Aguardando Tempo do Timeout, Checando A Cada 50ms se o Comando Já Retornou ***
                Thread.Sleep(50);
              }
            }

            // Returns true even when the wait timed out, so callers must check RetStatusEnvio to
            // know whether a reply came.
            return true;
          }

          // *** Reconectando a Porta TCP ***
          try
          {
            Thread.Sleep(tempocomando);
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando
                                                 + ";PERDA DE COMUNICACAO - TENTANDO RECONECTAR");
            // A successful reconnect loops back and resends the same command. A failed one breaks
            // out and returns false.
            Iniciar_Conexao();

            if (tcpConnection.Connected)
              continue;

            if (!tcpConnection.Connected && !String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + xComando
                                                 + ";PORTA TCP NÃO CONECTADA");

            // *** Erro no Envio do Comando ***
            break;
          }
          // *** Trap para Exception ***
          catch (Exception ex)
          {
            if (!String.IsNullOrEmpty(nomeLog))
              Log.SalvarLogDiaCSV(nomeLog, "RET" + ";" + xComando
                                                 + ";CATCH_CONEXAO - " + ex.Message);
            break;
          }
        }
        return false;
      }
      // *** Trap para Exception ***
      catch (Exception ex)
      {
        // On a send error RetStatusEnvio stays false from the reset above, and the message goes to
        // RetTexto.
        RetTexto = ex.Message;
        if (!String.IsNullOrEmpty(nomeLog))
          Log.SalvarLogDiaCSV(nomeLog, "ENV" + ";" + xComando
                                             + ";CATCH_ENV - " + ex.Message);
        return false;
      }
      finally
      {
        // Runs on every exit from the send block, including its returns, so the port is released
        // after each send attempt.
        PortaLivre = true;
      }
    }
    #endregion
    #endregion
  }
}
