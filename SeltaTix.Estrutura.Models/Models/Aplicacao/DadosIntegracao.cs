/*
 * Identifies the integrator by name and CNPJ and carries the client credential and its id.
 */
namespace SeltaTix.Estrutura.Models.Models.Aplicacao
{
    public class DadosIntegracao
    {
        public string NomeIntegrador { get; set; }

        public string CnpjIntegrador { get; set; }

        public string CredencialCliente { get; set; }

        public string CredencialId { get; set; }
    }
}
