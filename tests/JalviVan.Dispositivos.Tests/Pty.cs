using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace JalviVan.Dispositivos.Tests
{
    /// <summary>
    /// A pseudo-terminal pair: the program opens the slave side as its serial port, the test plays the
    /// device on the master side.
    /// </summary>
    internal sealed class Pty : IDisposable
    {
        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        private readonly int master;
        private readonly StringBuilder recebido = new StringBuilder();
        private readonly Thread leitor;
        private volatile bool fechado;

        public string Porta { get; }

        public Pty()
        {
            master = posix_openpt(2 | 0x100 | 0x800); // O_RDWR | O_NOCTTY | O_NONBLOCK
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new InvalidOperationException("pty");
            Porta = Marshal.PtrToStringAnsi(ptsname(master));
            // A serial line passes bytes as they are: no echo, no line editing.
            System.Diagnostics.Process.Start("stty", $"-F {Porta} raw -echo").WaitForExit();
            leitor = new Thread(() =>
            {
                var buf = new byte[256];
                while (!fechado)
                {
                    // Reads return at once (nothing to read, or no one holds the slave side open), so
                    // the thread sees Dispose and ends before the descriptor is closed.
                    var n = (int)read(master, buf, (IntPtr)buf.Length);
                    if (n <= 0) { Thread.Sleep(50); continue; }
                    lock (recebido) recebido.Append(Encoding.GetEncoding("ISO-8859-1").GetString(buf, 0, n));
                }
            }) { IsBackground = true };
            leitor.Start();
        }

        public void Enviar(string texto)
        {
            var bytes = Encoding.ASCII.GetBytes(texto);
            write(master, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>What the program sent, once it contains the expected text or the time runs out.</summary>
        public string Aguardar(string esperado, int ms = 5000)
        {
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < fim)
            {
                lock (recebido) if (recebido.ToString().Contains(esperado)) break;
                Thread.Sleep(50);
            }
            lock (recebido) return recebido.ToString();
        }

        /// <summary>
        /// The reader ends first: left reading a closed descriptor, it would read whatever file opens
        /// next under the same number, such as another test's port.
        /// </summary>
        public void Dispose()
        {
            fechado = true;
            leitor.Join();
            close(master);
        }
    }
}
