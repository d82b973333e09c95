/*
 * Drives a two-line terminal over a TCP stream with ANSI escape sequences and relays its input.
 * IniciaTerminal must run first: it sets 16 columns, takes the client's stream and starts a
 * background thread that reports either a scale weight through OnPesoRecebido or key bytes through
 * OnBufferRecebido. SolicitaBalanca and EnviarPrecoBalanca send commands through EnviarSerial.
 * SolicitaBalanca sets dhUltimoPeso and pesando, which the reader thread reads to decide how to
 * treat incoming data. Every display write redraws a whole line from xlinhas, the cache of both
 * lines.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorleRix.Util;
using TelriZo.TerminalServer.Microterminal.code;

namespace TelriZo.TerminalServer.Microterminal.code.interfaces;

public class TcpTerminal : AbsMicroTerminal
{
    private TcpClient xcli;

    /// <summary>
    /// Set by FinalizarTerminal. The reader thread checks it only after a read returns data, so the
    /// thread stops on the next incoming chunk.
    /// </summary>
    private bool finalizar;

    /// <summary>
    /// Text last written to each line, indexed by xlinhaatual minus one. It is redrawn in full on
    /// every write and trimmed by Backspace.
    /// </summary>
    private string[] xlinhas = new string[2];

    private NetworkStream xstream;

    private int xlinhaatual = 1;

    private DateTime dhUltimoPeso = DateTime.MinValue;

    private DateTime dhUltimoPreco = DateTime.MinValue;

    /// <summary>
    /// True from SolicitaBalanca until the next chunk arrives. While it is set, unframed input is
    /// reported as key code 3 instead of as keys.
    /// </summary>
    private bool pesando;

    public MicroTerminalServerFabric.BufferRecebido OnBufferRecebido;

    public MicroTerminalServerFabric.PesoRecebido OnPesoRecebido;

    public Guid? Id { get; private set; }

    public override void EnviarTexto(string xTexto, int xLinha)
    {
        EnviarTexto(xTexto, xLinha, xLimpa: false);
    }

    /// <summary>
    /// xLinha 1 or 2 moves to that line, and other values keep the current one. The text is stored
    /// in the cache and the whole line is redrawn from column 1, writing exactly Colunas bytes.
    /// </summary>
    public override void EnviarTexto(string xTexto, int xLinha, bool xLimpa)
    {
        if (xLinha > 0 && xLinha < 3 && xLinha != xlinhaatual)
        {
            IrLinha(xLinha);
        }

        // The previous text is read before the cache is replaced, so the scroll check below can
        // tell whether the line was already full.
        string anterior = Converte.ParseString(xlinhas[xlinhaatual - 1]);
        xlinhas[xlinhaatual - 1] = xTexto;
        PosicionarTerminal(xlinhaatual);
        string atual = Converte.ParseString(xlinhas[xlinhaatual - 1]);
        string saida = Alinhamento.AlinhaEsquerda(atual + " ", " ", base.Colunas);
        // As on the Gertec terminal, a text that goes on from a full line (typing) shows its end;
        // a longer message shows its start.
        if (atual.Length > base.Colunas && anterior.Length >= base.Colunas)
        {
            saida = Alinhamento.AlinhaDireita(atual.Substring(atual.Length - base.Colunas), " ", base.Colunas) + " ";
        }

        // Accents are removed before ASCII encoding. Only Colunas bytes go out, so the output is
        // cut at the line width.
        xstream.Write(Encoding.ASCII.GetBytes(ZenlenexXml.RetiraAcentos(saida).ToCharArray()), 0, base.Colunas);
    }

    public override void EnviarTexto(string xTexto, bool xLimpa)
    {
        EnviarTexto(xTexto, 0, xLimpa);
    }

    public override void EnviarTexto(string xTexto)
    {
        EnviarTexto(xTexto, 0, xLimpa: false);
    }

    private void PosicionarTerminal(int linha, int col = 1)
    {
        string sequencia = "\u001b[" + linha + ";" + col + "H";
        xstream.Write(Encoding.ASCII.GetBytes(sequencia), 0, sequencia.Length);
    }

    public override void FinalizarTerminal()
    {
        finalizar = true;
    }

    /// <summary>
    /// Resets the line cache and the stop flag for a new client. If GetStream throws, the method
    /// returns before the reader thread starts.
    /// </summary>
    public override void IniciaTerminal(Guid? xId, TcpClient xCli)
    {
        Colunas = 16;
        Id = xId;
        finalizar = false;
        xcli = xCli;
        xlinhas[0] = "";
        xlinhas[1] = "";
        try
        {
            xstream = xCli.GetStream();
        }
        catch
        {
            return;
        }

        new Thread(delegate ()
        {
            try
            {
                byte[] buffer = new byte[1024];
                int lidos;
                // Read blocks until data arrives. A result of 0 means the peer closed the
                // connection and ends the thread, as does any exception from the stream.
                while ((lidos = xstream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    if (finalizar)
                    {
                        break;
                    }

                    Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log03");
                    try
                    {
                        // The whole 1024-byte buffer is decoded and its NUL padding removed next.
                        // The buffer is replaced after each chunk so old bytes don't carry over.
                        string recebido = Encoding.UTF8.GetString(buffer);
                        bool leituraBalanca = false;
                        Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-1-" + recebido);
                        recebido = recebido.Replace(Convert.ToChar(0).ToString(), "");
                        // Data containing code 2 is a framed scale reply. The text after the first
                        // code 2 is kept and then cut at code 3, so code 2, "01250", code 3 yields
                        // "01250".
                        if (recebido.Contains(Convert.ToChar(2)))
                        {
                            leituraBalanca = true;
                            try
                            {
                                recebido = recebido.Split(new string[1] { Convert.ToChar(2).ToString() }, StringSplitOptions.None)[1];
                            }
                            catch
                            {
                                recebido = recebido.Replace(Convert.ToChar(2).ToString(), "");
                            }
                        }

                        if (recebido.Contains(Convert.ToChar(3)))
                        {
                            try
                            {
                                recebido = recebido.Split(new string[1] { Convert.ToChar(3).ToString() }, StringSplitOptions.None)[0];
                            }
                            catch
                            {
                                recebido = recebido.Replace(Convert.ToChar(3).ToString(), "");
                            }
                        }

                        // Input that is not a weight while a request is pending, or a framed reply
                        // with more than 5 digits, clears pesando and is reported as key code 3.
                        if (pesando && !leituraBalanca || (leituraBalanca && Converte.CStringNumeros(recebido).Length > 5))
                        {
                            pesando = false;
                            Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-99-RECEBIDO NAO PESO APOS PESAGEM");
                            buffer = new byte[1024];
                            OnBufferRecebido?.Invoke(this, 3, xAtualizarTexto: true, Id);
                        }
                        else
                        {
                            pesando = false;
                            Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-2-" + recebido);
                            // A framed reply within 2 seconds of the request becomes a weight. Its
                            // digits are converted and divided by 1000, so "01250" gives 1.250.
                            if (leituraBalanca && dhUltimoPeso > DateTime.Now.AddSeconds(-2.0))
                            {
                                Log.SalvarLogDia("BufferTcpip-" + Id, "BALANÇA: " + recebido);
                                decimal xPeso = Converte.CDecimal(Converte.CStringNumeros(recebido), 3);
                                xPeso /= 1000m;
                                Log.SalvarLogDia("BufferTcpipBalanca", " BUFFER ORIGINAL: " + Encoding.UTF8.GetString(buffer) + " BUFFER INTERPRETADO: " + recebido + " PESO: " + xPeso.ToString("F3"));
                                Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-3-" + recebido);
                                OnPesoRecebido.Invoke(this, xPeso);
                            }
                            else if (dhUltimoPeso < DateTime.Now.AddSeconds(-2.0))
                            {
                                string teclas = recebido;
                                for (int j = 0; j < teclas.Length; j++)
                                {
                                    char c = teclas[j];
                                    if (c == ',')
                                    {
                                        c = 'X';
                                    }

                                    Log.SalvarLogDia("BufferTcpip-" + Id, "TECLA: " + (int)c + " BUFFER: " + c);
                                    Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-4-" + recebido);
                                    // Each character is reported separately as a byte key code, in
                                    // arrival order.
                                    OnBufferRecebido?.Invoke(this, (byte)c, xAtualizarTexto: true, Id);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    buffer = new byte[1024];
                }
            }
            catch
            {
            }
        }).Start();
    }

    public override void IrLinha(int xLinha)
    {
        xlinhaatual = xLinha;
        PosicionarTerminal(xlinhaatual);
    }

    public override void LimparTela()
    {
        string sequencia = Convert.ToChar(27).ToString() + "[1;1H" + Convert.ToChar(27).ToString() + "[J";
        byte[] bytes = Encoding.ASCII.GetBytes(sequencia);
        xstream.Write(bytes, 0, sequencia.Length);
        IrLinha(1);
    }

    /// <summary>
    /// Trims one character from the cached current line and redraws it; an empty line is simply
    /// redrawn.
    /// </summary>
    public override void Backspace()
    {
        if (xlinhas[xlinhaatual - 1].Length > 0)
        {
            xlinhas[xlinhaatual - 1] = xlinhas[xlinhaatual - 1].Substring(0, xlinhas[xlinhaatual - 1].Length - 1);
        }

        EnviarTexto(xlinhas[xlinhaatual - 1]);
    }

    /// <summary>
    /// Sends byte 5 through EnviarSerial, opens the 2-second weight window and marks a request as
    /// pending for the reader thread.
    /// </summary>
    public override void SolicitaBalanca()
    {
        EnviarSerial(Convert.ToChar(5).ToString());
        dhUltimoPeso = DateTime.Now;
        pesando = true;
    }

    /// <summary>
    /// Wraps the payload between ESC[5i and ESC[4i, which in VT100 terms turn printer-controller
    /// mode on and off, so the bytes go to the terminal's auxiliary port rather than the display.
    /// ESC[?24h is sent first.
    /// </summary>
    private void EnviarSerial(string xcomando)
    {
        string sequencia = Convert.ToChar(27).ToString() + "[?24h" + Convert.ToChar(27).ToString() + "[5i" + xcomando + Convert.ToChar(27).ToString() + "[4i";
        byte[] bytes = Encoding.ASCII.GetBytes(sequencia);
        xstream.Write(bytes, 0, sequencia.Length);
    }

    /// <summary>
    /// Frames a positive price between codes 2 and 3 and sends it through EnviarSerial.
    /// dhUltimoPreco is stamped even when the value is zero or negative.
    /// </summary>
    public override void EnviarPrecoBalanca(decimal xValor)
    {
        if (xValor > 0m)
        {
            string xcomando = Convert.ToChar(2) + Alinhamento.AlinhaDireita(xValor.ToString("F2").Replace(",", ""), "0", 6) + Convert.ToChar(3);
            EnviarSerial(xcomando);
        }

        dhUltimoPreco = DateTime.Now;
    }
}
