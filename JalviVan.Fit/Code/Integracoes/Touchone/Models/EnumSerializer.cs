/*
 * Pairs a typed enum code with its text description, for response fields.
 */
using System;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class EnumSerializer<T> where T : Enum
    {
        public T Codigo { get; set; }
        public string Descricao { get; set; }

    }
}
