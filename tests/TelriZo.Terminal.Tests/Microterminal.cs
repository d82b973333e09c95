/*
 * Emulates a microterminal's display and scale port on a TCP client. Screen and serial data change
 * only inside Esperar, which drains the bytes on hand and feeds each one to the Interpretar state
 * machine. That machine writes to a 2 x 16 character grid or to the serial buffer, so Linha and
 * LerSerial show the state as of the last wait.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// A TCP/IP microterminal as the server sees it: a 2 x 16 display driven by VT100 cursor
    /// positioning (ESC[l;cH) and erase to the end of the screen (ESC[J), and a serial port for
    /// the scale reached through the printer pass-through (ESC[5i ... ESC[4i). Keys and scale
    /// replies are sent as bytes.
    /// </summary>
    internal sealed class Microterminal : IDisposable
    {
        private readonly TcpClient cliente;
        private readonly NetworkStream stream;
        private readonly char[][] tela = { new string(' ', 16).ToCharArray(), new string(' ', 16).ToCharArray() };
        private readonly StringBuilder serial = new StringBuilder();
        private readonly StringBuilder sequencia = new StringBuilder();
        /// <summary>
        /// estado is 0 for plain text, 1 after ESC and 2 while collecting a CSI sequence. The
        /// cursor starts at 0,0 and is zero-based.
        /// </summary>
        private int linha, coluna, estado;
        private bool passagem;

        public Microterminal(string ip, int porta)
        {
            cliente = new TcpClient(ip, porta);
            stream = cliente.GetStream();
        }

        /// <summary>
        /// n is 1-based, and trailing spaces are trimmed, so a blank line reads as "".
        /// </summary>
        public string Linha(int n) => new string(tela[n - 1]).TrimEnd();

        /// <summary>What went out of the serial port since the last call.</summary>
        public string LerSerial()
        {
            string s = serial.ToString();
            serial.Clear();
            return s;
        }

        public void Teclar(string teclas) => Enviar(Encoding.ASCII.GetBytes(teclas));

        public void Enviar(byte[] dados) => stream.Write(dados, 0, dados.Length);

        /// <summary>Reads the screen until the condition holds, for at most the given seconds.</summary>
        public bool Esperar(Func<Microterminal, bool> condicao, int segundos = 90)
        {
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            byte[] buffer = new byte[1024];
            while (true)
            {
                // Read runs only when Available is above zero, so it never blocks, and the loop
                // drains everything that has arrived.
                while (cliente.Available > 0)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    for (int i = 0; i < n; i++)
                        Interpretar((char)buffer[i]);
                }
                if (condicao(this))
                    return true;
                // The deadline is checked after the condition, so data read in the last pass is
                // still checked once.
                if (DateTime.Now > limite)
                    return false;
                Thread.Sleep(50);
            }
        }

        public bool EsperarTela(string linha1, string linha2, int segundos = 90)
            => Esperar(t => (linha1 == null || t.Linha(1) == linha1) && (linha2 == null || t.Linha(2) == linha2), segundos);

        private void Interpretar(char c)
        {
            if (estado == 1)
            {
                // ESC followed by anything other than '[' drops both characters.
                estado = c == '[' ? 2 : 0;
                sequencia.Clear();
                return;
            }
            if (estado == 2)
            {
                // Digits and ';' are parameters. The first character at '@' or above ends the
                // sequence; for example, ESC[2;5H gives "2;5", so linha 1, coluna 4.
                if (c < '@')
                {
                    sequencia.Append(c);
                    return;
                }
                estado = 0;
                string parametros = sequencia.ToString();
                if (c == 'i')
                {
                    // "5" starts the pass-through, and any other 'i' sequence, such as ESC[4i,
                    // ends it.
                    passagem = parametros == "5";
                }
                else if (c == 'H' && !passagem)
                {
                    string[] p = parametros.Split(';');
                    linha = int.Parse(p[0]) - 1;
                    // With no column parameter, as in ESC[2H, the cursor goes to column 0 of row
                    // 2.
                    coluna = p.Length > 1 ? int.Parse(p[1]) - 1 : 0;
                }
                else if (c == 'J' && !passagem)
                {
                    // Erases from the cursor to the end of its line and then all later lines,
                    // without moving the cursor.
                    for (int l = linha; l < 2; l++)
                        for (int k = l == linha ? coluna : 0; k < 16; k++)
                            tela[l][k] = ' ';
                }
                // Other final characters are ignored, and during pass-through H and J are dropped
                // rather than sent to the serial buffer.
                return;
            }
            if (c == (char)27)
            {
                estado = 1;
                return;
            }
            if (passagem)
            {
                serial.Append(c);
            }
            else if (linha >= 0 && linha < 2 && coluna < 16)
            {
                // There is no wrap: once coluna reaches 16, characters are dropped until the next
                // positioning.
                tela[linha][coluna++] = c;
            }
        }

        public void Dispose()
        {
            cliente.Close();
        }
    }
}
