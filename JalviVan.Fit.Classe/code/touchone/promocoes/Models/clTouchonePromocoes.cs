/*
 * Groups a sale's product lines with its simplified movement header and the customer's document
 * string.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    public class clTouchonePromocoes
    {
        public List<MovProdTouchone> Produtos{ get; set; }
        public clTouchoneMovDadosSimplificado Movimentacao { get; set; }
        public string DocumentoCliente { get; set; }
    }
}
