/*
 * Implements IDisplay on top of the native tec55.dll functions declared in DllConnection. Ativar
 * opens the device and Desativar closes it, and each updates isAtivo only after its native call
 * returns, so the flag reflects the last open or close that succeeded. Escrever sends text
 * straight to DispStr without positioning, and the column count is fixed at 40.
 */
using TorleRix.Util;
using JalviVan.Dispositivos.Display.Interface;
using System;

namespace JalviVan.Dispositivos.Display.Devices.Tec55
{
    class Tec55Display : IDisplay
    {
        public void Ativar(clDisplay.TpModeloDisplay modelo, string porta, TpBaud baud, TpStopBits stopBit, TpParity parity, TpDataBits dataBits)
        {
            try
            {
                DllConnection.OpenTec55();
                // An exception from OpenTec55 skips this line, leaving isAtivo false; the catch
                // rethrows it unchanged to clDisplay.Ativar, which records its message.
                isAtivo = true;
            }
            catch
            {
                throw;
            }
        }

        public void Desativar()
        {
            try
            {
                DllConnection.CloseTec55();
                // Reached only if CloseTec55 returns normally; if it throws, isAtivo stays true
                // and clDisplay's painting loop keeps running.
                isAtivo = false;
            }
            catch
            {
                throw;
            }
        }

        public void Escrever(string xTexto)
        {
            DllConnection.DispStr(xTexto);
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
        }

        public void Posicionar(int xLinha, int xColuna)
        {
            throw new Exception();
        }

        private bool isAtivo = false;
    }

    /// <summary>
    /// EntryPoint is omitted, so each C# method name is itself the symbol looked up in tec55.dll.
    /// Renaming a method breaks its binding, and the break shows only when that method is first
    /// called.
    /// </summary>
    public class DllConnection
    {
        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void OpenTec55();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void Reset();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void CloseTec55();

        /// <summary>
        /// Passed as a null-terminated ANSI string under the default CharSet.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void DispStr(string c);

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void DispCh(char c);

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void BackSpace();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void FormFeed();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void LineFeed();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void CarRet();

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void GoToXY(int x, int y);

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void Contraste(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void DispGraph(int x, char[] c, int y, int z);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetEcho(int x, int y);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetCursorON(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetFontExtendida(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetNumL(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetCapsL(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void BeepOn(int x);



        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void BeepKeyOn(int x);

        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetAutoRepeat(int x);
        [System.Runtime.InteropServices.DllImport("tec55.dll")]
        public static extern void SetCard(int x);
    }

}
