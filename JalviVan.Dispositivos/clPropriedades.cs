/*
 * Holds serial-port settings and converts them between local enums, plain numbers or strings, and
 * ACBrFramework serial types. It extends Propriedades and so inherits RetNumero and RetTexto for
 * reporting results. The port is kept as one raw string that may carry a copy count after a '|',
 * and both Porta and Vias split that string each time they are read. Each conversion method
 * returns a fixed fallback for input it does not match: 9600 baud, parity None, one stop bit or 8
 * data bits.
 */
using TorleRix.Util;
using System;

namespace JalviVan.Dispositivos
{
    public class clPropriedades : Propriedades
    {
        /// <summary>
        /// Connection states; a new instance starts in Tentando, set by the status field
        /// initializer.
        /// </summary>
        public enum TpStatus
        {
            Ativado,
            Tentando,
            Alerta,
            Problemas,
            Desativado,
        }
        private TpStatus status = TpStatus.Tentando;
        /// <summary>
        /// Holds either a bare port such as "COM1" or a port plus copy count such as "COM3|2".
        /// </summary>
        private string porta = "COM1";
        private TpBaud baud = TpBaud.Baud_9600;
        /// <summary>
        /// Has no initializer, so it holds default(TpStopBits) until StopBit is assigned.
        /// </summary>
        private TpStopBits stopbits;
        private TpParity parity = TpParity.None;
        private TpDataBits databits = TpDataBits.Bits_8;

        /// <summary>
        /// Armazena a porta e as vias 
        /// caso não seja uma impressora de rede 
        /// irá armazenar a porta e as vias iguais a 1
        /// </summary>
        public string Porta
        {
            get
            {
                // For "COM3|2" the first segment "COM3" is passed through Converte.ParseString; a
                // string without '|' is returned unchanged.
                if (porta.Contains("|"))
                    return Converte.ParseString(porta.Split('|')[0]);
                else
                    return porta;
            }
            // The whole string is stored, including any '|' suffix, so Vias can still read the
            // copy count from it.
            set { porta = Converte.CString(value); }
        }

        public int Vias
        {
            get
            {
                // For "COM3|2" this returns 2; for "COM3|0" or a plain "COM3" it returns 1.
                if (porta.Contains("|"))
                {
                    string[] dados = porta.Split('|');
                    // A count that converts to zero is treated as missing, so at least one copy is
                    // always reported.
                    if (Converte.ToInt(dados[1]) != 0)
                        return Converte.ToInt(dados[1]);
                    else
                        return 1;
                }                    
                else
                    return 1;
            }
        }

        /// <summary>
        /// Starts at Baud_9600 through the field initializer.
        /// </summary>
        public TpBaud Baud
        {
            get { return baud; }
            set
            {
                try { baud = value; }
                catch { baud = TpBaud.Baud_9600;}
            }
        }
        public TpStatus Status
        {
            get { return status; }
            set
            {
                try { status = value; }
                catch { status = TpStatus.Desativado;}
            }
        }

        public TpStopBits StopBit
        {
            get { return stopbits; }
            set
            {
                try { stopbits = value; }
                catch { stopbits = TpStopBits.One; }
            }
        }

        public TpParity Parity
        {
            get { return parity; }
            set
            {
                try { parity = value; }
                catch { parity = TpParity.None; }
            }
        }
        public TpDataBits DataBits
        {
            get { return databits; }
            set
            {
                try { databits = value; }
                catch { databits = TpDataBits.Bits_8; }
            }
        }

        /// <summary>
        /// Maps a numeric rate to its enum member; for example 9600 gives Baud_9600, while an
        /// unlisted rate such as 300 falls back to Baud_9600.
        /// </summary>
        public TpBaud RetBaud(int xBaud)
        {
            switch (xBaud)
            {
                case 1200:
                    return TpBaud.Baud_1200;
                case 1800:
                    return TpBaud.Baud_1800;
                case 2400:
                    return TpBaud.Baud_2400;
                case 4800:
                    return TpBaud.Baud_4800;
                case 7200:
                    return TpBaud.Baud_7200;
                case 9600:
                    return TpBaud.Baud_9600;
                case 14400:
                    return TpBaud.Baud_14400;
                case 19200:
                    return TpBaud.Baud_19200;
                case 38400:
                    return TpBaud.Baud_38400;
                case 57600:
                    return TpBaud.Baud_57600;
                case 115200:
                    return TpBaud.Baud_115200;
                case 128000:
                    return TpBaud.Baud_128000;
                default:
                    return TpBaud.Baud_9600;
            }
        }
        /// <summary>
        /// Reverse of the overload above, so every listed rate round-trips; a value outside the
        /// enum gives 9600.
        /// </summary>
        public int RetBaud(TpBaud xBaud)
        {
            switch (xBaud)
            {
                case TpBaud.Baud_1200:
                    return 1200;
                case TpBaud.Baud_1800:
                    return 1800;
                case TpBaud.Baud_2400:
                    return 2400;
                case TpBaud.Baud_4800:
                    return 4800;
                case TpBaud.Baud_7200:
                    return 7200;
                case TpBaud.Baud_9600:
                    return 9600;
                case TpBaud.Baud_14400:
                    return 14400;
                case TpBaud.Baud_19200:
                    return 19200;
                case TpBaud.Baud_38400:
                    return 38400;
                case TpBaud.Baud_57600:
                    return 57600;
                case TpBaud.Baud_115200:
                    return 115200;
                case TpBaud.Baud_128000:
                    return 128000;
                default:
                    return 9600;
            }
        }

        public TpParity RetornaParity(string xParity)
        {
            // Comparison is case-insensitive through ToUpper, so "odd" and "Odd" both give Odd; an
            // unmatched string gives None, and a null argument throws on the ToString call.
            switch (xParity.ToString().ToUpper())
            {
                case "EVEN":
                    return TpParity.Even;
                case "MARK":
                    return TpParity.Mark;
                case "NONE":
                    return TpParity.None;
                case "ODD":
                    return TpParity.Odd;
                case "SPACE":
                    return TpParity.Space;
                default:
                    return TpParity.None;

            }
        }
        /// <summary>
        /// Maps each member to the ACBrFramework parity of the same name; an integer cast outside
        /// the enum falls back to None.
        /// </summary>
        public ACBrFramework.SerialParity RetParity(TpParity xParity)
        {
            switch (xParity)
            {
                case TpParity.Even:
                    return ACBrFramework.SerialParity.Even;
                case TpParity.Mark:
                    return ACBrFramework.SerialParity.Mark;
                case TpParity.None:
                    return ACBrFramework.SerialParity.None;
                case TpParity.Odd:
                    return ACBrFramework.SerialParity.Odd;
                case TpParity.Space:
                    return ACBrFramework.SerialParity.Space;
                default:
                    return ACBrFramework.SerialParity.None;

            }
        }

        public ACBrFramework.SerialStopBits RetStopBits(TpStopBits xStopBits)
        {
            switch (xStopBits)
            {
                case TpStopBits.One:
                    return ACBrFramework.SerialStopBits.One;
                case TpStopBits.OneAndHalf:
                    // Only this case differs in name: OneAndHalf becomes OnePointFive.
                    return ACBrFramework.SerialStopBits.OnePointFive;
                case TpStopBits.Two:
                    return ACBrFramework.SerialStopBits.Two;
                default:
                    return ACBrFramework.SerialStopBits.One;

            }
        }
        public TpStopBits RetortaStopBits(string xStopBits)
        {
            // Case-insensitive, so "oneandhalf" gives OneAndHalf; a string such as "1.5" is
            // unmatched and gives One.
            switch (xStopBits.ToString().ToUpper())
            {
                case "ONE":
                    return TpStopBits.One;
                case "ONEANDHALF":
                    return TpStopBits.OneAndHalf;
                case "TWO":
                    return TpStopBits.Two;
                default:
                    return TpStopBits.One;

            }
        }

        /// <summary>
        /// Returns the bit count 4 to 8 for each member; anything else gives 8.
        /// </summary>
        public int RetDataBits(TpDataBits xDataBits)
        {
            switch (xDataBits)
            {
                case TpDataBits.Bits_4:
                    return 4;
                case TpDataBits.Bits_5:
                    return 5;
                case TpDataBits.Bits_6:
                    return 6;
                case TpDataBits.Bits_7:
                    return 7;
                case TpDataBits.Bits_8:
                    return 8;
                default:
                    return 8;

            }
        }
        /// <summary>
        /// Inverse of the overload above; for example 7 gives Bits_7, while 9 or 0 gives Bits_8.
        /// </summary>
        public TpDataBits RetDataBits(int xDataBits)
        {
            switch (xDataBits)
            {
                case 4:
                    return TpDataBits.Bits_4;
                case 5:
                    return TpDataBits.Bits_5;
                case 6:
                    return TpDataBits.Bits_6;
                case 7:
                    return TpDataBits.Bits_7;
                case 8:
                    return TpDataBits.Bits_8;
                default:
                    return TpDataBits.Bits_8;

            }
        }
    }
}
