/*
 * One item exchanged through a voucher, linked by ValeId. The receipt it came from is given by
 * store document, number, series, movement type and an integer issue date, followed by the
 * product, quantity and value.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class ValeTrocaItens
    {
        public Guid? Id { get; set; }
        public Guid? ValeId { get; set; }
        public string CupomDocumentoLoja { get; set; }
        public int CupomNro { get; set; }
        public int CupomSerie { get; set; }
        public int CupomTpMov { get; set; }
        public int CupomDtEmissao { get; set; }
        public int NItem { get; set; }
        public int IdProduto { get; set; }
        public string CodProduto { get; set; }
        public string DescProduto { get; set; }
        public decimal QCom { get; set; }
        public decimal VProd { get; set; }
    }
}
