/*
 * Order payment with an id, name and type, amount, change, a paid flag and a transaction list;
 * amounts use Decimal128 in MongoDB.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Pedido
{
    public class PagamentoZenlenex
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal Valor { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// Elements are typed only as object, so their shape depends on whoever fills or reads the
        /// list.
        /// </summary>
        public IList<object> Transacoes { get; set; }
        public bool PagamentoRealizado { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal ValorTroco { get; set; }
    }
}
