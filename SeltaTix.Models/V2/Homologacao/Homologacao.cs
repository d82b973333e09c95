/*
 * Input bundles: a V2 Loja.LojaRequest paired with a Credencial, and the same pair plus an
 * IPedidoZenlenex order.
 */
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Models.Aplicacao;

namespace SeltaTix.Models.V2.Homologacao
{
	public class HomologacaoLojaDTO
	{
		public Loja.LojaRequest Loja { get; set; }
		public Credencial Credencial { get; set; }
	}
	public class HomologacaoPedidoDTO
	{
		public Loja.LojaRequest Loja { get; set; }
		public IPedidoZenlenex Pedido { get; set; }
		public Credencial Credencial { get; set; }
	}
}
