/*
 * Immutable product send settings: every property is get-only and set once by the constructor.
 */
using System;

namespace SeltaTix.Models.Produto
{
	public class ConfiguracaoProduto
	{
		/// <summary>
		/// PorcentagemEstoque defaults to 100 and DataUltimoEnvio to null when omitted; values are
		/// stored without validation.
		/// </summary>
		public ConfiguracaoProduto(bool envioProdutoNegativo, bool envioEstoque, bool envioProdutoSemPreco, decimal porcentagemEstoque = 100, DateTime? dataUltimoEnvio = default(DateTime?))
		{
			this.EnvioProdutoNegativo = envioProdutoNegativo;
			this.EnvioEstoque = envioEstoque;
			this.PorcentagemEstoque = porcentagemEstoque;
			this.DataUltimoEnvio = dataUltimoEnvio;
			this.EnvioProdutoSemPreco = envioProdutoSemPreco;
		}

		public bool EnvioProdutoNegativo { get; }
		public bool EnvioEstoque { get; }
		public bool EnvioProdutoSemPreco { get; }
		public decimal PorcentagemEstoque { get; }

		public DateTime? DataUltimoEnvio { get; }
	}
}
