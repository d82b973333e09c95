/*
 * Response model with RetNumero, RetTexto and Result, and no validation attributes.
 */
namespace EvlaTia.Modelos
{
    public class RespostaCCe
    {
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }
        public string Result { get; set; }
    }
}
