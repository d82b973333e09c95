/*
 * Contract for a promotion: price, an optional start and end date, and an active flag.
 */
using System;

namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    public interface IPromocao
    {
        decimal ValorPromocao { get; set; }
        Nullable<DateTime> DataPromocaoInicial { get; set; }
        Nullable<DateTime> DataPromocaoFinal { get; set; }
        bool Ativa { get; set; }
    }
}
