/*
 * Company identity fields: id, contract id, document and description.
 */
using System;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class TouchoneJWTContentEmpresa
    {

        public Guid Id { get; set; }

        public Guid ContratoId { get; set; }

        public string Documento { get; set; }
        public string Descricao { get; set; }
    }
}
