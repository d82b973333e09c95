/*
 * V1 summary of a synchronization: dates, user, product total, a list of IntegracaoSincronizacao
 * entries and a processing status.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Models.Sincronizacao;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Integracao
{
	public class IntegracaoSincronizacaoDadosResponse
	{
		public DateTime DataCriacao { get; set; }
		public DateTime? DataUltimaAlteracao { get; set; }
		public string Usuario { get; set; }
		public int TotalProdutosProdutos { get; set; }
		public List<IntegracaoSincronizacao> AplicacaoSincronizacoes { get; set; }
		public TpSituacaoProcessamento TpStatusSincronizacao { get; set; }
		public string StatusSincronizacao { get; }

	}
}
