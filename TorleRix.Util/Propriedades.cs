namespace TorleRix.Util;

/// <summary>
/// Retorno das operações: RetNumero 0 é sucesso e 1 é erro, com a mensagem em RetTexto.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
public class Propriedades
{
    public int RetNumero { get; set; }
    public string RetTexto { get; set; }
}
