/*
 * Carries one open invoice as parsed from the query response: identifiers, payment codes
 * (digitable line, barcode, Pix copy-and-paste, URL), beneficiary and payer, due date, amount and
 * the '|'-separated instruction text used when printing.
 */
using TorleRix.Util;
using System;
using System.Diagnostics.Eventing.Reader;

namespace JalviVan.Fit.Code
{
    public class Boleto
    {
        public Guid IdFatura { get; set; }
        public int NossoNumero { get; set; }
        public string LinhaDigitavelBoleto { get; set; }
        public string PixCopiaECola { get; set; }
        public string CodigoBarrasBoleto { get; set; }
        public string BoletoURL { get; set; }
        public Beneficiario Beneficiario { get; set; }
        public DateTime Vencimento { get; set; }
        public string Competencia { get; set; }
        public string FormaDePagamento { get; set; }
        public decimal Valor { get; set; }
        public Pagador Pagador { get; set; }
        public string Descricao { get; set; }
        public Boleto()
        {

        }
    }
}
