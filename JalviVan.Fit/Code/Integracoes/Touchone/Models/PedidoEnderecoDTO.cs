/*
 * Delivery address of an order, used by PedidoResponse as EnderecoEntrega.
 */
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoEnderecoDTO
    {
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Municipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
        /// <summary>
        /// Non-nullable decimals: when coordinates are absent they read as 0, which is a real
        /// point, so 0/0 cannot be told apart from missing data.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public string Complemento { get; set; }
        public string EnderecoCompleto { get; set; }
        public string Pais { get; set; }
        public string PontoReferencia { get; set; }
        public string CodigoMunicipio { get; set; }
    }
}
