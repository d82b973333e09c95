/*
 * Data shapes for product modifiers. ModificadorDados groups the ModificadorProduto options of one
 * modifier, and each option holds its catalog data plus the quantity and values of the current
 * selection. ModificadorProdutoVDiferenca pairs a modifier id with a price difference.
 */
using JalviVan.Fit.Code.Models;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Models
{
    public class ModificadorDados
    {
        public int? IdModificador { get; set; }
        public int? IdProdutoPadrao { get; set; }
        public int? IdSubItemPai { get; set; }
        public TpValor TpValor { get; set; }
        public string DescModificador { get; set; }
        /// <summary>
        /// Not initialised here, so the list stays null until assigned.
        /// </summary>
        public List<ModificadorProduto> Produtos { get; set; }
        //EXISTE EM TELA
        public bool EmTela { get; set; } = false;
    }

    public class ModificadorProduto
    {
        public int IdModProd { get; set; }
        public int IdProduto { get; set; }
        public TpMovimentacao TpMovimentacao { get; set; }
        public string CProd { get; set; }
        public string DescProduto { get; set; }
        public string DescMedida { get; set; }
        public int Ordem { get; set; }

        //MOVIMENTO SELECIONADO
        public int QCom { get; set; }
        public decimal VUnCom { get; set; }
        public decimal VProd { get; set; }
        /// <summary>
        /// Held next to VProd and VProdTabPreco for the selected option.
        /// </summary>
        public decimal VDiferenca { get; set; }
        public decimal VProdTabPreco { get; set; }
        public int SubItens { get; set; }
    }
    public class ModificadorProdutoVDiferenca
    {
        public int IdModificador { get; set; }
        public decimal VDiferenca { get; set; }
    }
}
