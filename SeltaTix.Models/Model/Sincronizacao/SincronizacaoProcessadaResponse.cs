/*
 * Progress record of a processed synchronization for one store; Calcular derives Porcentagem from
 * the two product counts.
 */
using global::MongoDB.Bson.Serialization.Attributes;
using System;

namespace SeltaTix.Models.Model.Sincronizacao
{
	[BsonIgnoreExtraElements]
	public class SincronizacaoProcessadaResponse
	{
		public Guid? Id { get; set; }
		public Guid LojaId { get; set; }
		public int Situacao { get; set; }
		public int TotalProdutos { get; set; }
		public int CodigoAplicacao { get; set; }
		public decimal Porcentagem { get; set; }
		public DateTime DataCriacao { get; set; }
		public DateTime UltimoEnvio { get; set; }
		public int TotalProdutosProcessados { get; set; }
		public string SituacaoSincronizacao { get; set; }
		public string Usuario { get; set; }
		public string Aplicacao { get; set; }
		public void Calcular()
		{
			// Zero processed gives 0 and equal counts give 100; otherwise the decimal cast keeps
			// the fraction, e.g. 25 of 200 gives 12.5 instead of 0 from integer division. A
			// nonzero processed count with TotalProdutos 0 throws DivideByZeroException.
			if (TotalProdutosProcessados == 0)
				Porcentagem = 0;
			else if (TotalProdutosProcessados == TotalProdutos)
				Porcentagem = 100;
			else
				Porcentagem = (decimal)TotalProdutosProcessados / TotalProdutos * 100;
		}
	}
}
