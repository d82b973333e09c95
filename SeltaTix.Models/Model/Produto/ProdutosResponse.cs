/*
 * Product data returned to callers: identifiers, description, group, unit, sale and purchase
 * prices, stock levels, flags and an NCM code, plus a status whose text is derived.
 */
using SeltaTix.Models.interfaces;
using SeltaTix.Shared.Util;

namespace SeltaTix.Models.Model.Produto
{
	public class ProdutosResponse
	{
		public string ProdutoId { get; set; }
		public string CodigoPrincipal { get; set; }
		public string Descricao { get; set; }
		public string Grupo { get; set; }
		public string Medida { get; set; }
		public decimal Valor { get; set; }
		public decimal ValorCompra { get; set; }
		public bool ProdutoBalanca { get; set; }
		public decimal EstoqueAtual { get; set; }
		public bool Padrao { get; set; }
		public bool Ativo { get; set; }
		public string Marca { get; set; }
		public decimal EstoqueMinimo { get; set; }
		public string Ncm { get; set; }
		public TipoProdutosStatusEnum Status { get; set; }
		
		/// <summary>
		/// Computed on every read from Status through Converte.ToDisplayName; with no setter it is
		/// output-only.
		/// </summary>
		public string DescricaoStatus
		{
			get { return Converte.ToDisplayName(Status); }
		}
	}
}
