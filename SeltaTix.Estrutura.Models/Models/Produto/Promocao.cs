/*
 * Promotional price with an optional start and end date and an active flag, implementing
 * IPromocao.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using System;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class Promocao: IPromocao
    {
        public decimal ValorPromocao { get; set; }
        public DateTime? DataPromocaoInicial { get; set; }
        public DateTime? DataPromocaoFinal { get; set; }
        public bool Ativa { get; set; }       
    }
}
