/*
 * Holds three settable flags for service activity, service start and automatic querying.
 */
namespace JalviVan.Ecommerce.Controls.Model
{
    public class ArquivoConfiguracaoModel
    {
        public bool ServicoAtivo { get; set; }
        public bool IniciarServicoAtivo { get; set; }
        public bool ConsultaAutomaticaAtiva { get; set; }
    }
}
