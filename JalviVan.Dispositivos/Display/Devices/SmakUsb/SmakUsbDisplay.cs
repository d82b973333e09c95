/*
 * Adapts the SMAK USB display to IDisplay by forwarding clear, write and position calls to
 * SmakDll, with a local flag recording whether Ativar succeeded.
 */
using JalviVan.Dispositivos.Display.Interface;

namespace JalviVan.Dispositivos.Display.Devices.SmakUsb
{
    public class SmakUSBDisplay : IDisplay
    {
        public void Ativar(clDisplay.TpModeloDisplay modelo, string porta, TpBaud baud, TpStopBits stopBit, TpParity parity, TpDataBits dataBits)
        {
            try
            {
                SmakDll.Clear_Disp();
                // Set only after Clear_Disp returns, so a failing native call leaves the display
                // inactive; every parameter of Ativar is ignored.
                isAtivo = true;
            }
            catch
            {
                throw;
            }
        }

        public void Desativar()
        {
            // No native call is made; clearing this flag is what ends clDisplay's painting loop.
            isAtivo = false;
        }

        public void Escrever(string texto)
        {
            SmakDll.Disp(texto);
        }

        public int getColunas()
        {
            return 40;
        }

        public bool IsAtivo()
        {
            return isAtivo;
        }

        public void LimparDisplay()
        {
            SmakDll.Clear_Disp();
        }

        public void LimparTela()
        {
            SmakDll.Clear_Disp();
        }

        public void Posicionar(int xLinha, int xColuna)
        {
            SmakDll.Gotoxy(xColuna, xLinha);
        }

        private bool isAtivo = false;
    }
}
