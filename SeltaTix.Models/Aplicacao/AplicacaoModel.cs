/*
 * Describes an application: its code, situation, authorization parameter definitions and
 * integration settings such as service types, credentials, batch size, base URL and token
 * lifetime. AplicacaoZenlenex holds one AplicacaoConfiguracao with its Configuracores list and one
 * ConfiguracoesIntegracao. Each description property is computed from its enum on every read.
 */
using global::MongoDB.Bson.Serialization.Attributes;
using SeltaTix.Models.interfaces;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;


namespace SeltaTix.Models.Aplicacao
{
	public class AplicacaoZenlenex : IAplicacao
	{		
		public Guid? Id { get; set; }
		public int CodigoAplicacao { get; set; }
		public TpSituacaoAplicacao TpSituacao { get; set; }
		/// <summary>
		/// The setter is empty, so a value assigned, for example by a deserializer, is dropped and
		/// each read recomputes the text from TpSituacao.
		/// </summary>
		public string TpSituacaoDescricao { get { return Converte.ToDisplayName(TpSituacao); } set { } }
		public AplicacaoConfiguracao Configuracoes { get; set; }
		public ConfiguracoesIntegracao ConfiguracoesIntegracao { get; set; }
		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public string DescricaoAplicacao { get; set; }
		public Uri UriImagem { get; set; }
	}

	/// <summary>
	/// BsonIgnoreExtraElements makes the MongoDB driver skip stored fields with no matching
	/// property instead of throwing.
	/// </summary>
	[BsonIgnoreExtraElements]
	public class AplicacaoConfiguracao
	{
		public List<Configuracores> ConfiguracaoAuthorizacao { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class Configuracores
	{
		public string Descricao { get; set; }
		public string Parametro { get; set; }
		public TpCampoEnum Tipo { get; set; }
		public bool Obrigatorio { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class ConfiguracoresSituacao
	{
		public string Parametro { get; set; }
		public SituacaoIntegracaoEnum TpStatus { get; set; }
	}

	[BsonIgnoreExtraElements]
	public class ConfiguracoesIntegracao
	{
		public TpServicoEnum TpServicoPedido { get; set; }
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

}
