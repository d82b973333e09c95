/*
 * Contract that exposes its stores, with the store type constrained to ILoja.
 */
using System.Collections.Generic;

namespace SeltaTix.Models.interfaces
{
    public interface IContrato<Loja> where Loja : ILoja
    {

        List<Loja> Lojas { get; set; }
    }
}
