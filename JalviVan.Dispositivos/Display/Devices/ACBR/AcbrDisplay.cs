/*
 * Drives a display through the ACBr DIS component. Ativar converts the project's model and serial
 * enums into ACBr values through the Ret helpers, writes them onto the component and its Device,
 * and then activates it. Escrever, LimparDisplay and Posicionar pass straight through to that same
 * component, so they depend on Ativar having run first. The class keeps its own isAtivo flag
 * alongside the component's Ativo property.
 */
using ACBrFramework.DIS;
using JalviVan.Dispositivos.Display.Interface;

namespace JalviVan.Dispositivos.Display.Devices.ACBR
{
    public class AcbrDisplay : IDisplay
    {
        /// <summary>
        /// Becomes true once the component's activation returns, and becomes false at the start of
        /// Desativar. It is public, so outside code can write it as well as read it through
        /// IsAtivo.
        /// </summary>
        public bool isAtivo;

        /// <summary>
        /// A single component per instance, created with the object and reused across every
        /// Ativar/Desativar cycle.
        /// </summary>
        ACBrDIS xDisplay = new ACBrDIS();

        /// <summary>
        /// GertecTeclado and GertecTecladoT55 both map to GERTEC_EM_TECLADO, and any model not
        /// listed falls back to DIS_NENHUM.
        /// </summary>
        ModeloDIS RetModeloDisplay(clDisplay.TpModeloDisplay xModeloDisplay)
        {
            switch (xModeloDisplay)
            {
                case clDisplay.TpModeloDisplay.GertecSerial: return ModeloDIS.GERTEC_EM_SERIE;
                case clDisplay.TpModeloDisplay.GertecTeclado: return ModeloDIS.GERTEC_EM_TECLADO;
                case clDisplay.TpModeloDisplay.GertecTecladoT55: return ModeloDIS.GERTEC_EM_TECLADO;
                case clDisplay.TpModeloDisplay.KeytecTeclado: return ModeloDIS.KEYTEC_EM_TECLADO;
                case clDisplay.TpModeloDisplay.SmakTeclado: return ModeloDIS.SMAK_EM_TECLADO;
                default: return ModeloDIS.DIS_NENHUM;
            }
        }

        /// <summary>
        /// A value outside the enum, such as (TpDataBits)9, reaches the default and yields 8, the
        /// same as Bits_8.
        /// </summary>
        public int RetDataBits(TpDataBits xDataBits)
        {
            switch (xDataBits)
            {
                case TpDataBits.Bits_4: return 4;
                case TpDataBits.Bits_5: return 5;
                case TpDataBits.Bits_6: return 6;
                case TpDataBits.Bits_7: return 7;
                case TpDataBits.Bits_8: return 8;
                default: return 8;
            }
        }

        /// <summary>
        /// OneAndHalf becomes OnePointFive, and any value not listed defaults to One.
        /// </summary>
        public ACBrFramework.SerialStopBits RetStopBits(TpStopBits xStopBits)
        {
            switch (xStopBits)
            {
                case TpStopBits.One: return ACBrFramework.SerialStopBits.One;
                case TpStopBits.OneAndHalf: return ACBrFramework.SerialStopBits.OnePointFive;
                case TpStopBits.Two: return ACBrFramework.SerialStopBits.Two;
                default: return ACBrFramework.SerialStopBits.One;
            }
        }

        public ACBrFramework.SerialParity RetParity(TpParity xParity)
        {
            switch (xParity)
            {
                case TpParity.Even: return ACBrFramework.SerialParity.Even;
                case TpParity.Mark: return ACBrFramework.SerialParity.Mark;
                case TpParity.None: return ACBrFramework.SerialParity.None;
                case TpParity.Odd: return ACBrFramework.SerialParity.Odd;
                case TpParity.Space: return ACBrFramework.SerialParity.Space;
                default: return ACBrFramework.SerialParity.None;
            }
        }

        /// <summary>
        /// Converts the enum's ordinal into a rate in bits per second: Baud_9600 has underlying
        /// value 5 and returns 9600. Any value not listed also gives 9600.
        /// </summary>
        public int RetBaud(TpBaud xBaud)
        {
            switch (xBaud)
            {
                case TpBaud.Baud_1200: return 1200;
                case TpBaud.Baud_1800: return 1800;
                case TpBaud.Baud_2400: return 2400;
                case TpBaud.Baud_4800: return 4800;
                case TpBaud.Baud_7200: return 7200;
                case TpBaud.Baud_9600: return 9600;
                case TpBaud.Baud_14400: return 14400;
                case TpBaud.Baud_19200: return 19200;
                case TpBaud.Baud_38400: return 38400;
                case TpBaud.Baud_57600: return 57600;
                case TpBaud.Baud_115200: return 115200;
                case TpBaud.Baud_128000: return 128000;
                default: return 9600;
            }
        }

        public void Ativar(clDisplay.TpModeloDisplay modelo, string porta, TpBaud baud, TpStopBits stopBit, TpParity parity, TpDataBits dataBits)
        {
            // Every setting is written before xDisplay.Ativar below, so the activation sees the
            // model and serial values chosen here.
            xDisplay.Modelo = RetModeloDisplay(modelo);
            xDisplay.RemoveAcentos = true;
            xDisplay.Device.Porta = porta;
            xDisplay.Device.Baud = RetBaud(baud);
            xDisplay.Device.DataBits = RetDataBits(dataBits);
            xDisplay.Device.Parity = RetParity(parity);
            xDisplay.Device.StopBits = RetStopBits(stopBit);

            xDisplay.Ativar();
            // Runs only if xDisplay.Ativar returned without throwing, so a failed activation
            // leaves the flag false.
            isAtivo = true;
            // The send intervals are set to zero only when the component reports itself active
            // after activation.
            if (xDisplay.Ativo) { xDisplay.IntervaloEnvioBytes = 0; xDisplay.Intervalo = 0; }
        }
        public void Desativar()
        {
            // The flag is cleared before the component call, so it reads false even if
            // xDisplay.Desativar throws.
            isAtivo = false;
            xDisplay.Desativar();
        }
        public void Escrever(string xTexto)
        {
            xDisplay.Escrever(xTexto);
        }
        public int getColunas()
        {
            // Returns a fixed width of 40 whatever model was configured.
            return 40;
        }
        public bool IsAtivo()
        {
            return isAtivo;
        }
        public void LimparDisplay()
        {
            xDisplay.LimparDisplay();
        }
        public void Posicionar(int xLinha, int xColuna)
        {
            xDisplay.PosicionarCursor(xLinha, xColuna);
        }
    }
}
