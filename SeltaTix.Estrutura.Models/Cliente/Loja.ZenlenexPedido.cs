/*
 * Store record holding its address and the network (Rede) it belongs to, each with its own id and
 * name.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace SeltaTix.Estrutura.Models.Cliente
{
    public class LojaZenlenex
    {
        /// <summary>
        /// Creates an empty Endereco and Rede so callers can set nested fields right away without
        /// null checks.
        /// </summary>
        public LojaZenlenex()
        {
            Endereco = new EnderecoZenlenex();
            Rede = new Rede();
        }
        public string Id { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public string Status { get; set; }
        public EnderecoZenlenex Endereco { get; set; }
        public Rede Rede { get; set; }
    }

    public class Rede
    {
        public string Id { get; set; }
        public string Nome { get; set; }
    }
}
