/*
 * Identifies the integrator behind an order and the customer credential it sent.
 */
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoDadosIntegracaoDTO
    {
        public string NomeIntegrador { get; set; }
        public string CnpjIntegrador { get; set; }
        public string CredencialCliente { get; set; }
        /// <summary>
        /// Nullable, so a missing application code can be told apart from zero.
        /// </summary>
        public int? CodigoAplicacao { get; set; }
    }
}
