namespace TelriZo.TerminalServer.Microterminal.code;

/// <summary>
/// Command codes the Gertec library puts in the WParam of its communication message
/// (GertecServer.COMUNICATION_MSG): what the terminal has waiting to be read.
/// </summary>
public static class Ids
{
    /// <summary>A key was pressed; read it with DllGertec.mt_getkey.</summary>
    public const int IDcGetCharTerm = 1;

    /// <summary>Data arrived on the serial port; read it with DllGertec.mt_getserial.</summary>
    public const int IDbGetBinSerial = 2;
}
