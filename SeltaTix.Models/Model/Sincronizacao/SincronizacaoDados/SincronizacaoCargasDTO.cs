/*
 * Per-load counters of a synchronization; TotalProdutos changes only when CalcularTotal runs.
 */
using System;

namespace SeltaTix.Models.Model.Sincronizacao.SincronizacaoDados
{
	public class SincronizacaoCargasDTO
	{
		public Guid? Id { get; set; }

		public int ProdutosPendentes { get; set; }

		public int ProdutosProcessados { get; set; }

		public int ProdutosProdutosRejeitados { get; set; }

		public int TotalProdutos { get; set; }

		public DateTime? UltimaAtualizacao { get; set; }

		/// <summary>
		/// Sums the three counts, e.g. 3 + 5 + 2 gives 10; call it after they are set.
		/// </summary>
		public void CalcularTotal()
		{
			TotalProdutos = ProdutosPendentes
				+ ProdutosProcessados
				+ ProdutosProdutosRejeitados;
		}
	}
}
