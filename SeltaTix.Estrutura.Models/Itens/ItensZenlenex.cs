/*
 * Order line item with codes, quantity, prices, a discount and flags for unavailable or withdrawn
 * items. SubItens nests further items of the same type, so an item can form a tree.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Itens
{
    public class ItensZenlenex
    {
        public string Id { get; set; }
        public int NItem { get; set; }
        public string CodigoReferencia { get; set; }
        public string Descricao { get; set; }
        public string CodigoLoja { get; set; }
        public bool PesoVariavel { get; set; }
        public string CodigoBarra { get; set; }
        public string Plu { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Decimal128 keeps quantities and money as exact decimals in MongoDB; every decimal field
        /// in this class carries the same attribute.
        /// </summary>
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal Quantidade { get; set; }
        /// <summary>
        /// Null unless set, since nothing here creates the list; walk the tree with null checks.
        /// </summary>
        public List<ItensZenlenex> SubItens { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal Valor { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal ValorTotal { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal ValorAdicional { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal ValorSubItem { get; set; }
        public bool Indisponivel { get; set; }
        public bool Desistencia { get; set; }
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal ValorDesconto { get; set; }
    }
}
