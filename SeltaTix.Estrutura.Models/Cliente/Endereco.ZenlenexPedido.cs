/*
 * Address shape shared by customers, stores and order delivery. Every field is free text except
 * the two coordinates.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace SeltaTix.Estrutura.Models.Cliente
{
    public class EnderecoZenlenex
    {
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }

        public string Municipio { get; set; }

        public string Uf { get; set; }

        public string Cep { get; set; }

        /// <summary>
        /// Decimal128 stores the coordinates as exact decimal numbers in MongoDB; Longitude below
        /// carries the same attribute.
        /// </summary>
        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal Latitude { get; set; }

        [BsonRepresentation(MongoDB.Bson.BsonType.Decimal128)]
        public decimal Longitude { get; set; }

        public string Complemento { get; set; }
        public string EnderecoCompleto { get; set; }

        public string Pais { get; set; }

        public string PontoReferencia { get; set; }

        public string CodigoMunicipio { get; set; }

    }
}
