/*
 * Processing window for one store: nullable start and expiry dates, an active flag, audit
 * timestamps and the owning LojaId.
 */
using System;

namespace SeltaTix.Models.interfaces
{
    public  interface ILojaProcessamento
    {
        DateTime? DataInicio { get; set; }

        DateTime? DataExpiracao { get; set; }

        bool Ativo { get; set; }

        DateTime? DUpdate { get; set; }

        DateTime? DInsert { get; set; }

        Guid LojaId { get; set; }

    }
}
