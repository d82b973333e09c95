/*
 * Stored credential record for one application integration: credential values, integration status,
 * token data, URLs and store status. BsonIgnoreExtraElements lets MongoDB deserialization skip
 * stored fields this class does not have.
 */
using SeltaTix.Estrutura.Models.Enums;
using MongoDB.Bson.Serialization.Attributes;
using SeltaTix.Estrutura.Models;
using System;

namespace SeltaTix.Models.Aplicacao
{
    [BsonIgnoreExtraElements]
    public class Credencial
    {
        /// <summary>
        /// On read, a null or empty Guid is replaced by a new one, so id.Value never fails. The
        /// generated value then stays the same until it is set again.
        /// </summary>
        public Guid? id
        {
            get
            {
                if (_id == null || _id == Guid.Empty)
                {
                    _id = Guid.NewGuid();
                }
                return _id;
            }
            set { _id = value; }
        }

        public bool ConfirmacaoAutomaticaAtivada { get; set; }

        public Credenciaisdicionario Credenciais { get; set; }
        public int CodigoAplicacao { get; set; }
        public bool Ativo { get; set; }
        public SituacaoIntegracaoEnum TpSituacao { get; set; }

        /// <summary>
        /// On read, null becomes the current local time, and writing DateTime.MinValue does the
        /// same. So after null is set, the next read returns the time of that read, not null.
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
        public TpStatusLoja StatusLoja { get; set; }

        private DateTime? dInsert;
        private Guid? _id;
    }
}
