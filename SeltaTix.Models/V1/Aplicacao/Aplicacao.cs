/*
 * V1 response shapes for an application: AplicacaoResponse holds the code, situation and
 * timestamps, one AplicacaoConfiguracaoResponse with authorization parameters and order-status
 * send data, and one ConfiguracoesIntegracaoResponse with service types, credentials, batch size,
 * base URL and token lifetime. Here TpSituacaoDescricao is a plain stored string, not derived from
 * TpSituacao.
 */
using global::MongoDB.Bson.Serialization.Attributes;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Aplicacao
{
	public class AplicacaoResponse
	{
		public Guid? id { get; set; }
		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public int CodigoAplicacao { get; set; }
		public string DescricaoAplicacao { get; }
		public TpSituacaoAplicacao TpSituacao { get; set; }
		public string TpSituacaoDescricao { get; set; }
		public AplicacaoConfiguracaoResponse Configuracoes { get; set; }
		public ConfiguracoesIntegracaoResponse ConfiguracoesIntegracao { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class ConfiguracoesIntegracaoResponse
	{
		public TpServicoEnum TpServicoPedido { get; set; }
		/// <summary>
		/// Both service descriptions are recomputed from their enums on each read, and their empty
		/// setters drop assigned values.
		/// </summary>
		public string DescricaoServicoPedido { get { return Converte.ToDisplayName(TpServicoPedido); } set { } }
		public TpServicoProdutosEnum TpServicoProduto { get; set; }
		public string DescricaoServicoProduto { get { return Converte.ToDisplayName(TpServicoProduto); } set { } }
		public string AuthorizationCredenciais { get; set; }
		public string AuthorizationWebHook { get; set; }
		public int QuantidadeEnvio { get; set; }
		public Uri UrlBase { get; set; }
		public int? TempoVidaMinutosToken { get; set; }
		public bool ControleProprio { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class AplicacaoConfiguracaoResponse
	{
		public List<ConfiguracoresResponse> ConfiguracaoAuthorizacao { get; set; }
		public List<ConfiguracoresSituacaoResponse> DadosEnvioAtualizacaoPedido { get; set; }
	}


	[BsonIgnoreExtraElements]
	public class ConfiguracoresResponse
	{
		public string Parametro { get; set; }
		/// <summary>
		/// Typed as object, so whatever value is assigned is kept as given, with no enum
		/// conversion.
		/// </summary>
		public object Tipo { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class ConfiguracoresSituacaoResponse
	{
		public string Parametro { get; set; }
		public SituacaoIntegracaoEnum TpStatus { get; set; }
	}
}
