/*
 * Email and password pair that DadosIntegracao carries as its authentication data.
 */
namespace SeltaTix.Models.Aplicacao
{
    public class DadosToken
    {
        public string Email { get; set; }
        public string Senha { get; set; }
    }
}
