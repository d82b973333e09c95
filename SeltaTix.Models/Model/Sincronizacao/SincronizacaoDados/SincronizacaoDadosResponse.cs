/*
 * Summary of one synchronization with its user, dates, status and per-load counters in Cargas;
 * TotalProdutosProdutos is set separately, as nothing here sums Cargas.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Models.Sincronizacao;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.Model.Sincronizacao.SincronizacaoDados
{
	public class SincronizacaoDadosResponse
	{
		public Guid? Id { get; set; }
		public DateTime DataCriacao { get; set; }
		public DateTime? DataUltimaAlteracao { get; set; }
		public string Usuario { get; set; }
		public int TotalProdutosProdutos { get; set; }
		public IntegracaoSincronizacao AplicacaoSincronizacao { get; set; }
		public TpSituacaoProcessamento TpStatusSincronizacao { get; set; }
		/// <summary>
		/// Recomputed from TpStatusSincronizacao on each read; the empty setter drops assigned
		/// values.
		/// </summary>
		public string StatusSincronizacao
		{
			get { return Converte.ToDisplayName(TpStatusSincronizacao); }
			set { }
		}

		public List<SincronizacaoCargasDTO> Cargas { get; set; }
	}
}
