/*
 * Same fields as RespostaCCe plus a TpArquivo ResultType, which defaults to HTML.
 */
namespace EvlaTia.Modelos
{
    public class RespostaDanfe
    {
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }
        public string Result { get; set; }
        public TpArquivo ResultType { get; set; }
    }
}
