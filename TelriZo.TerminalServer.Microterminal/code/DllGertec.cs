using System;
using System.Runtime.InteropServices;

namespace TelriZo.TerminalServer.Microterminal.code;

/// <summary>
/// Calls into the Gertec microterminal library, a native Windows DLL that comes with the device
/// and is installed beside the executable. mt_startserver hands it the window that receives its
/// connection and communication messages; every other call addresses one terminal by the index
/// the library gives it in those messages. Return values above zero mean success.
/// </summary>
public static class DllGertec
{
    private const string Biblioteca = "Gertec.dll";

    [DllImport(Biblioteca)]
    public static extern int mt_startserver(IntPtr xJanela, int xMensagemConexao, int xMensagemComunicacao);

    [DllImport(Biblioteca)]
    public static extern int mt_finishserver();

    /// <summary>Reads the key waiting on the terminal into the first byte of xBuffer.</summary>
    [DllImport(Biblioteca)]
    public static extern int mt_getkey(int xTerminal, byte[] xBuffer);

    /// <summary>Reads what the device on the terminal's serial port (the scale) sent.</summary>
    [DllImport(Biblioteca)]
    public static extern int mt_getserial(int xTerminal, int[] xTempoLimite, byte[] xBuffer);

    [DllImport(Biblioteca)]
    public static extern int mt_dispstr(int xTerminal, string xTexto);

    [DllImport(Biblioteca)]
    public static extern int mt_gotoxy(int xTerminal, int xLinha, int xColuna);

    /// <summary>Clears the display and puts the cursor on line 1, column 1.</summary>
    [DllImport(Biblioteca)]
    public static extern int mt_formfeed(int xTerminal);

    [DllImport(Biblioteca)]
    public static extern int mt_backspace(int xTerminal);

    /// <summary>Sends xTamanho bytes of xDados out of the terminal's serial port xPorta.</summary>
    [DllImport(Biblioteca)]
    public static extern int mt_sendbinserial(int xTerminal, int xPorta, byte[] xDados, byte xTamanho);
}
