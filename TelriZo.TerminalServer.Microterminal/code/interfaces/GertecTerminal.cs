/*
 * Drives a two-line display through DllGertec calls addressed by a device index, and relays its
 * key presses and scale readings. Writes go through EnviarTexto, which keeps a per-line cache in
 * TextoAtual so it can send only the appended part of a growing text and scroll once the text
 * fills Colunas. Command codes reach TratarRetorno from outside. A scale code is acted on only
 * within 2 seconds of SolicitaBalanca and before any later EnviarPrecoBalanca, while a key code
 * reads one key. Results leave through the OnPesoRecebido and OnBufferRecebido delegates, which
 * are invoked without a null check and so must be set first.
 */
using System;
using System.Net.Sockets;
using System.Text;
using TorleRix.Util;

namespace TelriZo.TerminalServer.Microterminal.code.interfaces
{
    public class GertecTerminal : AbsMicroTerminal
    {
        public MicroTerminalServerFabric.BufferRecebido OnBufferRecebido;

        public MicroTerminalServerFabric.PesoRecebido OnPesoRecebido;

        /// <summary>
        /// Device index passed to every DllGertec call and added to the log file name; it stays 0
        /// until VincularIndex binds it.
        /// </summary>
        private int xIndex = 0;
        /// <summary>
        /// Current line, 1-based (1 or 2); TextoAtual is indexed by this value minus one.
        /// </summary>
        private int xLinhaAtual = 1;
        /// <summary>
        /// Last text shown on each line, used by EnviarTexto to send only what was appended and by
        /// Backspace. Elements start null until LimparTela or a write sets them.
        /// </summary>
        private string[] TextoAtual = new string[2];
        public Guid? Id { get; private set; }

        /// <summary>
        /// Stamped when a scale request is sent. TratarRetorno accepts a reading only within 2
        /// seconds of it and only while no price has been sent after it.
        /// </summary>
        DateTime dhUltimoPeso = DateTime.MinValue;
        DateTime dhUltimoPreco = DateTime.MinValue;

        public override void EnviarTexto(string xTexto, int xLinha)
        {
            EnviarTexto(xTexto, xLinha, false);
        }

        /// <summary>
        /// Handles a command code from the device. A scale code inside its window reads the serial
        /// data into a weight, and a key code reads one key. Any other code, or a scale code
        /// outside its window, is only logged.
        /// </summary>
        public void TratarRetorno(int xComando)
        {
            Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " TratarRetorno: " + xComando);

            if (xComando == Ids.IDbGetBinSerial)
            {
                if (dhUltimoPeso > DateTime.Now.AddSeconds(-2) && dhUltimoPreco < dhUltimoPeso)
                {
                    Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      COMANDO DE BALANÇA");
                }
            }
            if (xComando == Ids.IDbGetBinSerial)
            {
                // A price sent after the request (dhUltimoPreco newer than dhUltimoPeso) closes
                // the window, so a late reply is not turned into a weight.
                if (dhUltimoPeso > DateTime.Now.AddSeconds(-2) && dhUltimoPreco < dhUltimoPeso)
                {
                    Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      PROCESSAR BALANCA");

                    byte[] data = new byte[256];
                    int[] xTimeout = new int[1] { 1 };
                    Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      SOLICITA SERIAL");
                    int resultado = DllGertec.mt_getserial(xIndex, xTimeout, data);
                    if (resultado > 0)
                    {
                        Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "          RETORNO SERIAL");

                        // The ASCII reply is cleaned, parsed by Converte.ToDecimal and divided by
                        // 1000, so a reading of 1250 becomes a weight of 1.25.
                        decimal xPeso = Converte.ToDecimal(ZenlenexXml.LimpaString(Encoding.ASCII.GetString(data)), 0) / 1000;
                        Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "          ENVIA PESO RECEBIDO");
                        OnPesoRecebido(this, xPeso);
                        return;
                    }
                    else
                    {
                        Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "          NAO RETORNOU SERIAL");
                        return;
                    }
                }
            }

            if (xComando == Ids.IDcGetCharTerm)
            {
                Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      COMANDO CHAR");
                byte[] data = new byte[256];
                int resultado = DllGertec.mt_getkey(xIndex, data);
                if (resultado > 0)
                {
                    Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      PEGOU A KEY");
                    // Only the first byte of the key buffer is reported, with the update flag set
                    // and this terminal's Id.
                    OnBufferRecebido.Invoke(this, data[0], true, Id);
                    return;
                }
                else
                {
                    Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      NAO PEGOU A KEY");
                    return;
                }
            }
            Log.SalvarLogDia("MicroterminalGertec" + xIndex, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "      OUTRO COMANDO NAO MAPEADO");
        }

        public override void EnviarTexto(string xTexto, int xLinha, bool xLimpa)
        {
            if (xLinha > 0 && xLinha < 3)
            {
                IrLinha(xLinha);
            }

            if (xLimpa)
            {
                try
                {
                    // Blanks the line with a string padded to Colunas. If the device call throws,
                    // the method returns and nothing else is written.
                    DllGertec.mt_dispstr(xIndex, Alinhamento.AlinhaEsquerda(" ", " ", base.Colunas));
                }
                catch
                {
                    return;
                }

                // Returns to column 1 and empties the cache, so the text below is written whole
                // from the line start.
                IrLinha(xLinhaAtual);
                TextoAtual[xLinhaAtual - 1] = "";
            }

            if (TextoAtual[xLinhaAtual - 1] != xTexto)
            {
                string trecho = xTexto;
                // When the new text extends the cached one, only the added tail is sent. For
                // example, cached "12" and new "123" send just "3" at the cursor, which already
                // sits after "12".
                if (!string.IsNullOrEmpty(TextoAtual[xLinhaAtual - 1]) && xTexto.IndexOf(TextoAtual[xLinhaAtual - 1]) == 0)
                {
                    trecho = xTexto.Substring(xTexto.IndexOf(TextoAtual[xLinhaAtual - 1]) + TextoAtual[xLinhaAtual - 1].Length);
                }

                // Once the cached line fills Colunas, the line is redrawn as the last Colunas
                // characters of cache plus tail. With 20 columns, a 20-character line plus one
                // typed key shows characters 2 to 21.
                if (TextoAtual[xLinhaAtual - 1] != null && TextoAtual[xLinhaAtual - 1].Length >= base.Colunas)
                {
                    trecho = Alinhamento.AlinhaDireita((TextoAtual[xLinhaAtual - 1] + trecho).Substring((TextoAtual[xLinhaAtual - 1] + trecho).Length - base.Colunas, base.Colunas), " ", base.Colunas);
                }

                // Text nearly as wide as the line (Colunas - 1 or more) is drawn from column 1, so
                // a scrolled redraw or a long message starts at the line start.
                if (trecho.Length >= base.Colunas - 1)
                {
                    try
                    {
                        DllGertec.mt_gotoxy(xIndex, xLinhaAtual, 1);
                    }
                    catch
                    {
                        return;
                    }
                }

                try
                {
                    DllGertec.mt_dispstr(xIndex, trecho);
                }
                catch
                {
                    return;
                }

                // The cache changes only after a successful write, so a failed device call leaves
                // the next call comparing against the old text.
                TextoAtual[xLinhaAtual - 1] = xTexto;
            }
        }

        public override void EnviarTexto(string xTexto, bool xLimpa)
        {
            EnviarTexto(xTexto, 0, xLimpa);
        }

        public override void EnviarTexto(string xTexto)
        {
            EnviarTexto(xTexto, 0, xLimpa: false);
        }

        public override void FinalizarTerminal()
        {
        }

        /// <summary>
        /// Only stores the Id. The TcpClient is not used, because this terminal is reached through
        /// DllGertec by index.
        /// </summary>
        public override void IniciaTerminal(Guid? xId, TcpClient xCli)
        {
            Id = xId;
        }
        /// <summary>
        /// Binds the DllGertec index. It must be called before the terminal is used, since every
        /// earlier call goes to index 0.
        /// </summary>
        public void VincularIndex(int xIdTerminal)
        {
            xIndex = xIdTerminal;
        }

        public override void IrLinha(int xLinha)
        {
            xLinhaAtual = xLinha;
            try
            {
                DllGertec.mt_gotoxy(xIndex, xLinha, 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the line to 1 and empties both caches along with the device form feed, so the
        /// next EnviarTexto sends its text in full.
        /// </summary>
        public override void LimparTela()
        {
            xLinhaAtual = 1;
            TextoAtual[0] = "";
            TextoAtual[1] = "";
            try
            {
                DllGertec.mt_formfeed(xIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A line at or past Colunas is redrawn through EnviarTexto without its last character,
        /// which moves the scrolled window back. A shorter line is trimmed in the cache and erased
        /// with the device backspace. The current line's cache must already be set.
        /// </summary>
        public override void Backspace()
        {
            if (TextoAtual[xLinhaAtual - 1].Length >= base.Colunas)
            {
                EnviarTexto(TextoAtual[xLinhaAtual - 1].Substring(0, TextoAtual[xLinhaAtual - 1].Length - 1));
            }
            else
            {
                if (TextoAtual[xLinhaAtual - 1].Length > 0)
                {
                    TextoAtual[xLinhaAtual - 1] = TextoAtual[xLinhaAtual - 1].Substring(0, TextoAtual[xLinhaAtual - 1].Length - 1);
                }

                try
                {
                    DllGertec.mt_backspace(xIndex);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sends the single byte 5 to the device's serial port. Only if that call does not throw
        /// does it open the 2-second window in which TratarRetorno accepts a weight.
        /// </summary>
        public override void SolicitaBalanca()
        {
            byte[] comando = new byte[1] { 5 };
            try
            {
                DllGertec.mt_sendbinserial(xIndex, 0, comando, 1);
            }
            catch
            {
                return;
            }

            dhUltimoPeso = DateTime.Now;
            
        }
        /// <summary>
        /// Sends a positive price framed by character codes 2 and 3. Commas are removed from the F2
        /// text (12.50 in a comma-decimal culture becomes 1250), which then goes through
        /// AlinhaDireita with "0" and width 6. A zero or negative value sends nothing.
        /// </summary>
        public override void EnviarPrecoBalanca(decimal xValor)
        {
            if (xValor > 0m)
            {
                string xcomando = Convert.ToChar(2) + Alinhamento.AlinhaDireita(xValor.ToString("F2").Replace(",", ""), "0", 6) + Convert.ToChar(3);
                try
                {
                    DllGertec.mt_sendbinserial(xIndex, 0, Encoding.ASCII.GetBytes(xcomando), (byte)xcomando.Length);
                }
                catch
                {
                    return;
                }
            }
            // Stamped even when nothing was sent, but not when the send throws. A stamp later than
            // dhUltimoPeso makes TratarRetorno ignore scale readings.
            dhUltimoPreco = DateTime.Now;
        }
    }
}
