/*
 * Pairs a store's integration data with its credential list; the constructor stores both
 * references as given, without copying or null checks.
 */
using SeltaTix.Models.Aplicacao;
using System.Collections.Generic;

namespace SeltaTix.Models.Loja
{
	public class DadosLoja
	{
		public DadosLoja(DadosIntegracao dadosIntegracao, List<Credencial> credenciais)
		{
			this.DadosIntegracao = dadosIntegracao;
			this.Credenciais = credenciais;
		}

		public DadosIntegracao DadosIntegracao { get; set; }
		public List<Credencial> Credenciais { get; set; }
	}
}
