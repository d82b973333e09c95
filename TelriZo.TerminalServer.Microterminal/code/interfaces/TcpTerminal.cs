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

    private bool finalizar;

    private string[] xlinhas = new string[2];

    private NetworkStream xstream;

    private int xlinhaatual = 1;

    private DateTime dhUltimoPeso = DateTime.MinValue;

    private DateTime dhUltimoPreco = DateTime.MinValue;

    private bool pesando;

    public MicroTerminalServerFabric.BufferRecebido OnBufferRecebido;

    public MicroTerminalServerFabric.PesoRecebido OnPesoRecebido;

    public Guid? Id { get; private set; }

    public override void EnviarTexto(string xTexto, int xLinha)
    {
        EnviarTexto(xTexto, xLinha, xLimpa: false);
    }

    public override void EnviarTexto(string xTexto, int xLinha, bool xLimpa)
    {
        if (xLinha > 0 && xLinha < 3 && xLinha != xlinhaatual)
        {
            IrLinha(xLinha);
        }

        string anterior = Converte.ParseString(xlinhas[xlinhaatual - 1]);
        xlinhas[xlinhaatual - 1] = xTexto;
        PosicionarTerminal(xlinhaatual);
        string text = Converte.ParseString(xlinhas[xlinhaatual - 1]);
        string value = Alinhamento.AlinhaEsquerda(text + " ", " ", base.Colunas);
        // As on the Gertec terminal, a text that goes on from a full line (typing) shows its end;
        // a longer message shows its start.
        if (text.Length > base.Colunas && anterior.Length >= base.Colunas)
        {
            value = Alinhamento.AlinhaDireita(text.Substring(text.Length - base.Colunas), " ", base.Colunas) + " ";
        }

        xstream.Write(Encoding.ASCII.GetBytes(ZenlenexXml.RetiraAcentos(value).ToCharArray()), 0, base.Colunas);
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
        string s = "\u001b[" + linha + ";" + col + "H";
        xstream.Write(Encoding.ASCII.GetBytes(s), 0, s.Length);
    }

    public override void FinalizarTerminal()
    {
        finalizar = true;
    }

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
                byte[] array = new byte[1024];
                int num;
                while ((num = xstream.Read(array, 0, array.Length)) != 0)
                {
                    if (finalizar)
                    {
                        break;
                    }

                    Log.SalvarLogDia("Microterminal", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "Log03");
                    try
                    {
                        string text = Encoding.UTF8.GetString(array);
                        bool flag = false;
                        Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-1-" + text);
                        text = text.Replace(Convert.ToChar(0).ToString(), "");
                        if (text.Contains(Convert.ToChar(2)))
                        {
                            flag = true;
                            try
                            {
                                text = text.Split(new string[1] { Convert.ToChar(2).ToString() }, StringSplitOptions.None)[1];
                            }
                            catch
                            {
                                text = text.Replace(Convert.ToChar(2).ToString(), "");
                            }
                        }

                        if (text.Contains(Convert.ToChar(3)))
                        {
                            try
                            {
                                text = text.Split(new string[1] { Convert.ToChar(3).ToString() }, StringSplitOptions.None)[0];
                            }
                            catch
                            {
                                text = text.Replace(Convert.ToChar(3).ToString(), "");
                            }
                        }

                        if (pesando && !flag || (flag && Converte.CStringNumeros(text).Length > 5))
                        {
                            pesando = false;
                            Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-99-RECEBIDO NAO PESO APOS PESAGEM");
                            array = new byte[1024];
                            OnBufferRecebido?.Invoke(this, 3, xAtualizarTexto: true, Id);
                        }
                        else
                        {
                            pesando = false;
                            Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-2-" + text);
                            if (flag && dhUltimoPeso > DateTime.Now.AddSeconds(-2.0))
                            {
                                Log.SalvarLogDia("BufferTcpip-" + Id, "BALANÇA: " + text);
                                decimal xPeso = Converte.CDecimal(Converte.CStringNumeros(text), 3);
                                xPeso /= 1000m;
                                Log.SalvarLogDia("BufferTcpipBalanca", " BUFFER ORIGINAL: " + Encoding.UTF8.GetString(array) + " BUFFER INTERPRETADO: " + text + " PESO: " + xPeso.ToString("F3"));
                                Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-3-" + text);
                                OnPesoRecebido.Invoke(this, xPeso);
                            }
                            else if (dhUltimoPeso < DateTime.Now.AddSeconds(-2.0))
                            {
                                string teclas = text;
                                for (int j = 0; j < teclas.Length; j++)
                                {
                                    char c = teclas[j];
                                    if (c == ',')
                                    {
                                        c = 'X';
                                    }

                                    Log.SalvarLogDia("BufferTcpip-" + Id, "TECLA: " + (int)c + " BUFFER: " + c);
                                    Log.SalvarLogDia("Microterminal-buffer", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "-4-" + text);
                                    OnBufferRecebido?.Invoke(this, (byte)c, xAtualizarTexto: true, Id);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    array = new byte[1024];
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
        string s = Convert.ToChar(27).ToString() + "[1;1H" + Convert.ToChar(27).ToString() + "[J";
        byte[] bytes = Encoding.ASCII.GetBytes(s);
        xstream.Write(bytes, 0, s.Length);
        IrLinha(1);
    }

    public override void Backspace()
    {
        if (xlinhas[xlinhaatual - 1].Length > 0)
        {
            xlinhas[xlinhaatual - 1] = xlinhas[xlinhaatual - 1].Substring(0, xlinhas[xlinhaatual - 1].Length - 1);
        }

        EnviarTexto(xlinhas[xlinhaatual - 1]);
    }

    public override void SolicitaBalanca()
    {
        EnviarSerial(Convert.ToChar(5).ToString());
        dhUltimoPeso = DateTime.Now;
        pesando = true;
    }

    private void EnviarSerial(string xcomando)
    {
        string s = Convert.ToChar(27).ToString() + "[?24h" + Convert.ToChar(27).ToString() + "[5i" + xcomando + Convert.ToChar(27).ToString() + "[4i";
        byte[] bytes = Encoding.ASCII.GetBytes(s);
        xstream.Write(bytes, 0, s.Length);
    }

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
