/*
 * Records which sale an order was imported as, by id, note number and series, and when.
 */
using System;

namespace SeltaTix.Estrutura.Models.Models.Importacao
{
    public class DadosImportacao
    {
        public Guid VendaId { get; set; }
        public int VendaNota { get; set; }
        public int VendaSerie { get; set; }
        public DateTime DataImportacao { get; set; }
    }
}
