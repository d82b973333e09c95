// Stand-in for the fuel-pump controller ("concentrador"), a device that is not here. It listens on
// a TCP address taken from TorsaNoServer.xml (serial = IP, baudrate = port) and answers the
// commands that TorsaNo.Classe sends, in the frames RetornoComunicacao and ComunicacaoPosto parse.
// Every frame is "(" + text + ")"; where a checksum is given it is the last two characters, the
// sum of the other character codes modulo 256 in upper-case hex.
//   (&S)                 -> (S + 32 nozzle status letters + yyyyMMddHHmmss + checksum)
//   (&A) (&A67) (&A299)  -> oldest fueling not yet released, or (0) when there is none
//   (&I)                 -> no reply; releases the oldest fueling
//   (&Tbb L cs)          -> (T + bb + meter total 9 digits + checksum)
//   (&Mbb m cs)          -> sets mode m (L, B or A) and echoes (Mbb m cs)
//   (&Ubb 0 ppppp cs)    -> sets the price (CasasDecimais decimals) and echoes (Ubb0ppppp cs)
//   (&Pbb vvvvvv cs)     -> sets a preset value (cents) and echoes (Pbbvvvvvv cs)
//   anything else, or a wrong checksum -> (E)
// bb is the nozzle code: position 1 to 32 of the status frame plus 3, in hex ("04" is the first).
// A fueling record holds value 6 (cents), litres 6 (thousandths), price 4 (thousandths), nozzle 2,
// duration 4 (seconds), date ddMMyyHHmmss 12, meter total 9 (hundredths), number 5 and checksum:
// 52 characters with the parentheses. Positions without a nozzle report '0'.
// Fuelings are made by Abastecer, or by typing "abastecer <bb> <litres>" on the console.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Concentrador
{
    public class Concentrador
    {
        class Bico
        {
            public char Modo = 'L';
            public char Status = 'L';
            public decimal Preco = 1m;
            public decimal PreSet;
            public decimal Encerrante;
        }

        readonly object trava = new object();
        readonly Dictionary<string, Bico> bicos = new Dictionary<string, Bico>();
        readonly List<string> abastecimentos = new List<string>();
        readonly TcpListener listener;
        int numAbast;

        public int Porta { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Decimal places of the prices in the price command, as set up in the device.
        /// </summary>
        int casasDecimais = 2;

        /// <summary>
        /// Commands received, in order, without their parentheses (the device's command log).
        /// </summary>
        public List<string> Recebidos { get; } = new List<string>();

        public Concentrador(IPAddress xIP, int xPorta, int xQtdBicos = 4)
        {
            for (int i = 1; i <= xQtdBicos; i++)
                bicos.Add(Codigo(i), new Bico());
            listener = new TcpListener(xIP, xPorta);
        }

        static string Codigo(int xPosicao)
        {
            return (xPosicao + 3).ToString("X2");
        }

        static string CheckSum(string xTexto)
        {
            return (xTexto.Sum(c => (int)c) % 256).ToString("X2");
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient cliente = listener.AcceptTcpClient();
                        new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            listener.Stop();
        }

        public char Modo(string xBico) { lock (trava) return bicos[xBico].Modo; }
        public decimal Preco(string xBico) { lock (trava) return bicos[xBico].Preco; }
        public int Pendentes { get { lock (trava) return abastecimentos.Count; } }

        /// <summary>
        /// The pump's input: fuels xLitros on a released nozzle, or up to its preset value. Returns false when the
        /// nozzle is blocked.
        /// </summary>
        public bool Abastecer(string xBico, decimal xLitros, int xSegundos = 60)
        {
            lock (trava)
            {
                Bico b = bicos[xBico];
                if (b.Modo == 'B')
                    return false;
                if (b.PreSet > 0 && Math.Round(xLitros * b.Preco, 2) > b.PreSet)
                    xLitros = Math.Round(b.PreSet / b.Preco, 3);
                decimal total = Math.Round(xLitros * b.Preco, 2);
                b.PreSet = 0;
                b.Encerrante += xLitros;
                b.Status = 'C';
                numAbast++;
                string dados = ((int)(total * 100)).ToString("D6")
                    + ((int)(xLitros * 1000)).ToString("D6")
                    + ((int)(b.Preco * 1000)).ToString("D4")
                    + xBico
                    + xSegundos.ToString("D4")
                    + DateTime.Now.ToString("ddMMyyHHmmss")
                    + ((long)(b.Encerrante * 100)).ToString("D9")
                    + numAbast.ToString("D5");
                abastecimentos.Add("(" + dados + CheckSum(dados) + ")");
                return true;
            }
        }

        void Atender(TcpClient xCliente)
        {
            using (xCliente)
            {
                NetworkStream stream = xCliente.GetStream();
                StringBuilder pendente = new StringBuilder();
                byte[] buffer = new byte[1024];
                try
                {
                    int lidos;
                    while ((lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pendente.Append(Encoding.ASCII.GetString(buffer, 0, lidos));
                        int fim;
                        while ((fim = pendente.ToString().IndexOf(')')) >= 0)
                        {
                            string quadro = pendente.ToString(0, fim + 1);
                            pendente.Remove(0, fim + 1);
                            int inicio = quadro.LastIndexOf('(');
                            if (inicio < 0)
                                continue;
                            string resposta = Responder(quadro.Substring(inicio + 1, quadro.Length - inicio - 2));
                            if (resposta != null)
                            {
                                byte[] saida = Encoding.ASCII.GetBytes(resposta);
                                stream.Write(saida, 0, saida.Length);
                            }
                        }
                    }
                }
                catch (System.IO.IOException) { }
            }
        }

        /// <summary>
        /// Handles one command without its parentheses and returns the reply frame, or null when
        /// the command has no reply.
        /// </summary>
        string Responder(string xComando)
        {
            lock (trava)
            {
                Recebidos.Add(xComando);
                if (xComando == "&S")
                {
                    StringBuilder dados = new StringBuilder("S");
                    for (int i = 1; i <= 32; i++)
                        dados.Append(bicos.TryGetValue(Codigo(i), out Bico b) ? b.Status : '0');
                    dados.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                    return "(" + dados + CheckSum(dados.ToString()) + ")";
                }
                if (xComando == "&A" || xComando == "&A67" || xComando == "&A299")
                    return abastecimentos.Count > 0 ? abastecimentos[0] : "(0)";
                if (xComando == "&I")
                {
                    if (abastecimentos.Count > 0)
                    {
                        string bico = abastecimentos[0].Substring(17, 2);
                        abastecimentos.RemoveAt(0);
                        if (!abastecimentos.Any(a => a.Substring(17, 2) == bico))
                            bicos[bico].Status = bicos[bico].Modo;
                    }
                    return null;
                }

                if (xComando.Length < 6 || xComando[0] != '&'
                    || CheckSum(xComando.Substring(0, xComando.Length - 2)) != xComando.Substring(xComando.Length - 2)
                    || !bicos.TryGetValue(xComando.Substring(2, 2), out Bico bico2))
                    return "(E)";

                string corpo = xComando.Substring(1, xComando.Length - 3);
                string parametro = corpo.Substring(3);
                switch (corpo[0])
                {
                    case 'T':
                        string total = "T" + corpo.Substring(1, 2) + ((long)(bico2.Encerrante * 100)).ToString("D9");
                        return "(" + total + CheckSum(total) + ")";
                    case 'M':
                        if (parametro != "L" && parametro != "B" && parametro != "A")
                            return "(E)";
                        bico2.Modo = parametro[0];
                        if (bico2.Status != 'C')
                            bico2.Status = bico2.Modo;
                        return "(" + corpo + CheckSum(corpo) + ")";
                    case 'U':
                        if (parametro.Length != 6 || !int.TryParse(parametro, out int preco))
                            return "(E)";
                        bico2.Preco = preco / (decimal)Math.Pow(10, casasDecimais);
                        return "(" + corpo + CheckSum(corpo) + ")";
                    case 'P':
                        if (parametro.Length != 6 || !int.TryParse(parametro, out int valor))
                            return "(E)";
                        bico2.PreSet = valor / 100m;
                        return "(" + corpo + CheckSum(corpo) + ")";
                }
                return "(E)";
            }
        }

        /// <summary>
        /// Listens at the address of TorsaNoServer.xml (first argument, or the file in the current
        /// folder) until the console closes.
        /// </summary>
        public static void Main(string[] args)
        {
            DataSet xDados = new DataSet();
            xDados.ReadXml(args.Length > 0 ? args[0] : "TorsaNoServer.xml");
            DataRow cfg = xDados.Tables[0].Rows[0];
            Concentrador concentrador = new Concentrador(IPAddress.Parse(cfg["serial"].ToString()), int.Parse(cfg["baudrate"].ToString()));
            if (cfg.Table.Columns.Contains("casasdecimaisbomba"))
                concentrador.casasDecimais = int.Parse(cfg["casasdecimaisbomba"].ToString());
            concentrador.Iniciar();
            Console.WriteLine("Concentrador em " + concentrador.listener.LocalEndpoint);

            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                string[] partes = linha.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (partes.Length == 3 && partes[0] == "abastecer")
                    Console.WriteLine(concentrador.Abastecer(partes[1].ToUpper(), decimal.Parse(partes[2], CultureInfo.InvariantCulture)) ? "ok" : "bico bloqueado");
            }
            concentrador.Parar();
        }
    }
}
