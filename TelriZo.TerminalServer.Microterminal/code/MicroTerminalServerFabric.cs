/*
 * Connects microterminals through two transports and hands each terminal's events to shared weight
 * and buffer callbacks; results are reported through RetTexto and RetNumero (0 success, 1 error).
 * GertecServer gives a DLL the handle of a hidden FormGertec, and that form's WndProc routes
 * communication messages back to GertecServer.BufferRecebido. TcpServer runs a background thread
 * that accepts TCP clients on port 1001 and keys each one by the last octet of its IP. Both
 * servers keep terminals in fixed 255-slot arrays, so usable slots run from 0 to 254. They wire
 * OnPesoRecebido and OnBufferRecebido into each terminal when it is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TorleRix.Util;
using TelriZo.TerminalServer.Microterminal.code.interfaces;

namespace TelriZo.TerminalServer.Microterminal.code;

public class MicroTerminalServerFabric
{
    public class GertecServer : Propriedades
    {
        private FormGertec xForm;

        /// <summary>
        /// Slots are filled lazily by BufferRecebido, keyed by the terminal number the DLL reports.
        /// </summary>
        private GertecTerminal[] terminais = new GertecTerminal[255];

        /// <summary>
        /// Window-message ids passed to mt_startserver; WndProc compares incoming messages against
        /// COMUNICATION_MSG, so both must keep the same values.
        /// </summary>
        public int COMUNICATION_MSG = 1025;

        public int CONNECT_MSG = 1026;

        public PesoRecebido OnPesoRecebido;

        public BufferRecebido OnBufferRecebido;

        public GertecServer()
        {
            xForm = new FormGertec();
            // The form needs this back-reference before any message arrives, because WndProc
            // dereferences xGertec.
            xForm.xGertec = this;
        }

        public void FinalizarServidor()
        {
            try
            {
                DllGertec.mt_finishserver();
                base.RetTexto = "Sucesso ao Finalizar o Serviço";
                base.RetNumero = 0;
            }
            catch (Exception ex)
            {
                base.RetTexto = ex.Message;
                base.RetNumero = 1;
            }
        }

        public void IniciaServidor()
        {
            try
            {
                // The form handle tells the DLL where to post its CONNECT_MSG and COMUNICATION_MSG
                // notifications. A positive return counts as success; zero or a negative value
                // counts as an error.
                int resultado = DllGertec.mt_startserver(xForm.Handle, CONNECT_MSG, COMUNICATION_MSG);
                if (resultado > 0)
                {
                    base.RetTexto = "Sucesso ao Iniciar o Serviço: " + resultado;
                    base.RetNumero = 0;
                }
                else
                {
                    base.RetTexto = "Erro ao Iniciar o Serviço: " + resultado;
                    base.RetNumero = 1;
                }
            }
            catch (Exception ex)
            {
                base.RetTexto = ex.Message;
                base.RetNumero = 1;
            }
        }

        public void BufferRecebido(int xTerminal, int xComando)
        {
            // A terminal is created on its first message. The handlers are combined at that
            // moment, so later reassignment of the server's delegate fields does not reach
            // existing terminals.
            if (terminais[xTerminal] == null)
            {
                terminais[xTerminal] = new GertecTerminal();
                terminais[xTerminal].IniciaTerminal(Guid.NewGuid(), null);
                terminais[xTerminal].VincularIndex(xTerminal);
                terminais[xTerminal].OnPesoRecebido += OnPesoRecebido;
                terminais[xTerminal].OnBufferRecebido += OnBufferRecebido;
            }

            terminais[xTerminal].TratarRetorno(xComando);
        }
    }

    public class FormGertec : Form
    {
        public GertecServer xGertec { get; set; }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == xGertec.COMUNICATION_MSG)
            {
                // The shift left then right keeps only the low 16 bits of LParam, sign-extended.
                // For example, 0x00030005 gives 5, and 0x0000FFFF gives -1.
                short nroTerminal = (short)(m.LParam.ToInt32() << 16 >> 16);
                xGertec.BufferRecebido(nroTerminal, (int)m.WParam);
            }

            // Every message, handled or not, still goes to the base Form processing.
            base.WndProc(ref m);
        }
    }

    public class TcpServer : Propriedades
    {
        /// <summary>
        /// Indexed by the last IP octet, so a client reconnecting from the same address replaces
        /// the previous object in its slot.
        /// </summary>
        private TcpTerminal[] terminais = new TcpTerminal[255];

        private System.Threading.Thread thNovos;

        /// <summary>
        /// Shared stop flag read by the listener thread. That thread checks it at least every 500
        /// ms, while it waits for a pending connection.
        /// </summary>
        private bool finalizado;

        public PesoRecebido OnPesoRecebido;

        public BufferRecebido OnBufferRecebido;

        public void FinalizarServidor()
        {
            try
            {
                // Success is set first and is overwritten only if PararServer throws.
                base.RetNumero = 0;
                base.RetTexto = "Servidor Finalizado com Sucesso!";
                PararServer();
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = "Erro ao finalizar o Servidor TCP/IP. Detalhe: " + ex.Message;
            }
        }

        private void PararServer()
        {
            // Clears the shared terminal list under the same lock the listener thread uses when it
            // updates entries.
            lock (GlobalData.ListaTerminais)
                GlobalData.ListaTerminais.Clear();
            if (thNovos != null)
            {
                finalizado = true;
                DateTime now = DateTime.Now;
                // Waits until about 5 seconds have passed since now, or until the listener thread
                // clears thNovos on exit, polling every 500 ms.
                while (now > DateTime.Now.AddSeconds(-5.0) && thNovos != null)
                {
                    Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log04");
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        public IMicroTerminal GetTerminal(Guid? xId)
        {
            // Empty slots map to a null id. GetTerminal(null) therefore still returns null, and an
            // unknown id also returns null.
            return terminais.Where(x => ((x != null) ? x.Id : ((Guid?)null)) == xId).FirstOrDefault();
        }

        public void IniciaServidor(string xIpServidor)
        {
            try
            {
                base.RetNumero = 0;
                base.RetTexto = "Servidor Inicializado com Sucesso!";
                try
                {
                    // A failure while stopping a previous instance is ignored, so a restart can go
                    // ahead.
                    PararServer();
                }
                catch
                {
                }

                finalizado = false;
                string rettextoinicio = "Serviço Inicializado com Sucesso!";
                // Three-state handshake with the thread: null means still starting, true means
                // listening, false means startup failed. The lambda captures it, along with
                // rettextoinicio.
                bool? iniciou = null;
                thNovos = new System.Threading.Thread(delegate ()
                {
                    System.Net.Sockets.TcpListener xListener = null;
                    try
                    {
                        System.Net.IPAddress address = System.Net.IPAddress.Parse(xIpServidor);
                        // Parse runs before the listener is built, so a malformed address goes to
                        // the catch below and sets iniciou to false.
                        System.Threading.Thread.Sleep(100);
                        xListener = new System.Net.Sockets.TcpListener(address, 1001);
                        xListener.Start();
                        while (!finalizado)
                        {
                            Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log01");
                            // Set on every loop pass. Only the first assignment matters, because
                            // it releases the waiting caller.
                            iniciou = true;
                            // Pending is polled instead of blocking in AcceptTcpClient, so the
                            // thread can notice finalizado without a connection arriving.
                            while (!xListener.Pending() && !finalizado)
                            {
                                Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log06");
                                System.Threading.Thread.Sleep(500);
                            }

                            if (finalizado)
                            {
                                break;
                            }

                            System.Net.Sockets.TcpClient tcpClient = xListener.AcceptTcpClient();
                            System.Net.IPEndPoint iPEndPoint = (System.Net.IPEndPoint)tcpClient.Client.RemoteEndPoint;
                            string ipTerminal = iPEndPoint.Address.ToString();
                            int nroTerminal = Converte.ToInt(ipTerminal.Split('.')[3]);
                            Guid guid = Guid.NewGuid();
                            terminais[nroTerminal] = new TcpTerminal();
                            terminais[nroTerminal].IniciaTerminal(guid, tcpClient);
                            terminais[nroTerminal].OnBufferRecebido += OnBufferRecebido;
                            terminais[nroTerminal].OnPesoRecebido += OnPesoRecebido;
                            lock (GlobalData.ListaTerminais)
                            {
                                // An existing config with the same IP keeps its entry and gets the
                                // new Guid; otherwise a new entry is added.
                                GlobalData.TerminalConfig terminalConfig = GlobalData.ListaTerminais.FirstOrDefault((GlobalData.TerminalConfig x) => x.Ip == ipTerminal);
                                if (terminalConfig != null)
                                {
                                    terminalConfig.Guid = guid;
                                }
                                else
                                {
                                    GlobalData.ListaTerminais.Add(new GlobalData.TerminalConfig
                                    {
                                        Guid = guid,
                                        Ip = ipTerminal
                                    });
                                }
                            }

                            // Announces the new connection to the buffer handler with byte 0 and a
                            // request to refresh text.
                            OnBufferRecebido(terminais[nroTerminal], 0, xAtualizarTexto: true, guid);
                        }

                        try
                        {
                            xListener.Stop();
                        }
                        catch
                        {
                        }

                        // Clearing thNovos is the signal PararServer waits for.
                        thNovos = null;
                    }
                    catch (Exception ex)
                    {
                        xListener?.Stop();
                        thNovos = null;
                        iniciou = false;
                        rettextoinicio = "Erro na inicialização do TCP/IP. Detalhes: " + ex.Message;
                    }
                });
                thNovos.Name = "SERVER TCP/IP";
                thNovos.IsBackground = true;
                thNovos.Start();
                // Blocks the caller until the thread reports either listening or failure.
                while (!iniciou.HasValue)
                {
                    Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log07");
                    System.Threading.Thread.Sleep(500);
                }

                if (iniciou == false)
                {
                    base.RetNumero = 1;
                    base.RetTexto = rettextoinicio;
                    // Marks the server stopped after a failed start, keeping finalizado consistent
                    // for a later PararServer.
                    finalizado = true;
                }
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = "Erro ao inicializar o Servidor TCP/IP. Detalhe: " + ex.Message;
            }
        }
    }

    /// <summary>
    /// Callback signature for a weight reading from a terminal.
    /// </summary>
    public delegate void PesoRecebido(interfaces.AbsMicroTerminal xTerm, decimal xPeso);

    /// <summary>
    /// Callback signature for a received byte, with a flag to refresh displayed text and the
    /// terminal's Guid, which may be null.
    /// </summary>
    public delegate void BufferRecebido(interfaces.AbsMicroTerminal xTerm, byte xBuffer, bool xAtualizarTexto, Guid? idTerminal);
}
