/*
 * Holds a boleto beneficiary's name, document and address, as parsed from the open-invoice query
 * response.
 */
using TorleRix.Util;
using System.Diagnostics.Eventing.Reader;

namespace JalviVan.Fit.Code
{
    public class Beneficiario
    {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public Endereco Endereco { get; set; }
        public Beneficiario()
        {

        }
    }
}
