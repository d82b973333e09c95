/*
 * V1 credential with token data, dates, URLs and status; id and creation date fill themselves on
 * first read.
 */
using SeltaTix.Models.Aplicacao;
using System;

namespace SeltaTix.Models.V1.Credencial
{
	public class CredencialResponse
	{
		private Guid? _id;
		/// <summary>
		/// A null or Guid.Empty id is replaced by a new Guid and kept, so later reads agree;
		/// assigning either again gives a fresh Guid on the next read.
		/// </summary>
		public Guid? id
		{
			get
			{
				if (_id == null || _id == Guid.Empty)
					_id = Guid.NewGuid();

				return _id;
			}
			set { _id = value; }
		}
		public Credenciaisdicionario Credenciais { get; set; }
		public int CodigoAplicacao { get; set; }
		public bool Ativo { get; set; }
		public SituacaoIntegracaoEnum TpSituacao { get; set; }
		private DateTime? dInsert;
		/// <summary>
		/// A null value is filled with local DateTime.Now on read and kept; assigning
		/// DateTime.MinValue stores Now instead.
		/// </summary>
		public DateTime? DataCriacaoToken
		{
			get
			{
				if (dInsert == null)
					dInsert = DateTime.Now;

				return dInsert;
			}
			set
			{
				if (value == DateTime.MinValue)
					dInsert = DateTime.Now;
				else
					dInsert = value;
			}
		}
		public DateTime? DataAtualizacaoToken { get; set; }
		public string JsonToken { get; set; }
		public DateTime? DataVencimento { get; set; }
		public string Documento { get; set; }
		public string UltimoRetorno { get; set; }
		public Uri UrlBase { get; set; }
		public Uri UrlRedirectLogin { get; set; }
		public string MensagemLoja { get; set; }
		public Estrutura.Models.Enums.TpStatusLoja StatusLoja { get; set; }
	}
}
