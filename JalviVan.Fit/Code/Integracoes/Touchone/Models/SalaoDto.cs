/*
 * A hall (salao) with its id and description. Its status and counter flag are each an enum code
 * paired with a description.
 */
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using System;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class SalaoDto
    {
        public Guid Id { get; set; }
        public string Descricao { get; set; }

        public EnumSerializer<TipoStatusSalaoEnum> Status { get; set; }
        public EnumSerializer<TipoBalcaoSalaoEnum> Balcao { get; set; }

    }
}
