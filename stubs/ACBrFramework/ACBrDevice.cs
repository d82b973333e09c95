// Stand-in for the ACBr device library's .NET wrapper (ACBrFramework), which is not to be had here.
// Only the types and members that JalviVan.Dispositivos calls. Each component opens the serial port it is
// given and talks over it as plainly as the callers need; it reproduces no device protocol and invents no readings.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace ACBrFramework
{
    public class ACBrException : Exception
    {
        public ACBrException(string message) : base(message) { }
        public ACBrException(string message, Exception inner) : base(message, inner) { }
    }

    public enum SerialParity { None, Odd, Even, Mark, Space }

    public enum SerialStopBits { One, OnePointFive, Two }

    /// <summary>
    /// Serial port settings of a component. The port (a device path) is opened as a plain stream: line
    /// settings are kept but not applied, and what arrives is handed on as it is read.
    /// </summary>
    public class ACBrDevice
    {
        public string Porta { get; set; } = "";
        public int Baud { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public SerialParity Parity { get; set; } = SerialParity.None;
        public SerialStopBits StopBits { get; set; } = SerialStopBits.One;
        public int TimeOut { get; set; } = 3;

        private FileStream porta;
        private readonly StringBuilder recebido = new StringBuilder();
        internal event Action<string> Recebido;

        internal void Abrir()
        {
            try
            {
                porta = new FileStream(Porta, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (Exception ex)
            {
                porta = null;
                throw new ACBrException($"Erro abrindo a porta {Porta}: {ex.Message}", ex);
            }
            var leitura = porta;
            new Thread(() =>
            {
                var buffer = new byte[256];
                try
                {
                    int lidos;
                    while ((lidos = leitura.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        var texto = Encoding.GetEncoding("ISO-8859-1").GetString(buffer, 0, lidos);
                        // A component that takes what arrives as it comes (the barcode reader) gets it
                        // handed on; otherwise it waits for LerLinha (the scale).
                        var entregar = Recebido;
                        if (entregar != null)
                            entregar(texto);
                        else
                            lock (recebido) recebido.Append(texto);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true, Name = "ACBrDevice " + Porta }.Start();
        }

        internal void Fechar()
        {
            porta?.Dispose();
            porta = null;
        }

        internal bool Aberta => porta != null;

        internal void Enviar(string texto)
        {
            if (!Aberta) throw new ACBrException("Componente não está ativo.");
            var bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(texto);
            porta.Write(bytes, 0, bytes.Length);
            porta.Flush();
        }

        /// <summary>
        /// Takes the first line received, waiting up to the timeout; null when none arrives. A line ends
        /// once at CR, LF or CRLF: line ends left before it are skipped.
        /// </summary>
        internal string LerLinha(int timeOut)
        {
            var fim = DateTime.Now.AddMilliseconds(timeOut);
            do
            {
                lock (recebido)
                {
                    var texto = recebido.ToString().TrimStart('\r', '\n');
                    var fimLinha = texto.IndexOfAny(new[] { '\r', '\n' });
                    if (fimLinha >= 0)
                    {
                        recebido.Remove(0, recebido.Length - texto.Length + fimLinha + 1);
                        return texto.Substring(0, fimLinha);
                    }
                }
                Thread.Sleep(20);
            } while (DateTime.Now < fim);
            return null;
        }
    }

    /// <summary>Base of the components: activation over the serial device.</summary>
    public abstract class ACBrComponente
    {
        public ACBrDevice Device { get; } = new ACBrDevice();

        public bool Ativo => Device.Aberta;

        public virtual void Ativar() => Device.Abrir();

        public virtual void Desativar() => Device.Fechar();
    }
}
