namespace SeltaTix.Shared.Util
{
    /// <summary>
    /// COM-visible return holder; AutoDual exposes both properties to late- and early-bound COM
    /// clients.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Propriedades
    {
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }
    }
}
