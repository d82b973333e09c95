/*
 * Availability flags for the three service modes: balcao, comanda and mesa.
 */
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class ConfiguracaoDisponibilidadeDto
    {
        public bool Balcao { get; set; }
        public bool Comanda { get; set; }
        public bool Mesa { get; set; }
    }
}
