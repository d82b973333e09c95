/*
 * An item within an order. Each item carries its pricing totals, its enum-typed product type,
 * cancellation status and waste flag, and its seller and sector ids. An item can hold SubItens of
 * the same type, so an order's products form a tree. PedidoResponse.Produtos holds the top level
 * of that tree.
 */
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoProdutoResponse
    {
        /// <summary>
        /// These Guids are nullable, so an id missing from the payload stays null instead of
        /// Guid.Empty.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? ProdutoIdReferencia { get; set; }
        public Guid? SetorId { get; set; }
        public bool IndFin { get; set; }
        public string Cliente { get; set; }
        public string Vendedor { get; set; }
        public Guid? VendedorId { get; set; }
        public Guid? ProdutoPai { get; set; }
        public string GroupId { get; set; }
        public string AdicionalId { get; set; }
        public int Nivel { get; set; }
        public string Plu { get; set; }
        public string Descricao { get; set; }
        public string Observacao { get; set; }
        public bool PesoVariavel { get; set; }
        public string CodigoBarra { get; set; }
        /// <summary>
        /// Each of these three fields pairs an enum code with its description through
        /// EnumSerializer.
        /// </summary>
        public EnumSerializer<TipoProdutoEnum> TpProduto { get; set; }
        public EnumSerializer<TipoMotivoCancelamentoEnum> Status { get; set; }
        public EnumSerializer<TipoDesperdicioEnum> IndDesperdicio { get; set; }
        public int NItem { get; set; }
        public string PosicaoMesa { get; set; }
        public string CodigoReferencia { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
        /// <summary>
        /// Each price figure is stored exactly as received. Nothing here derives ValorTotal from
        /// Quantidade and ValorUnitario.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public decimal TaxaServico { get; set; }
        public decimal ValorTotalFrete { get; set; }
        public decimal ValorTotalServico { get; set; }
        public decimal ValorTotalSubItens { get; set; }
        public decimal ValorTotalDesconto { get; set; }
        public decimal ValorTotalAdicional { get; set; }
        /// <summary>
        /// Children of the same type. ValorTotalSubItens is a separate stored figure, not summed
        /// from this list here.
        /// </summary>
        public List<PedidoProdutoResponse> SubItens { get; set; }
        public DateTime SystemInsertDate { get; set; }
        public DateTime SystemUpdateDate { get; set; }
        /// <summary>
        /// Defaults to "UN" when the payload omits the field. An explicit null in the payload still
        /// overwrites it.
        /// </summary>
        public string UnidadeComercial { get; set; } = "UN";
    }
}
