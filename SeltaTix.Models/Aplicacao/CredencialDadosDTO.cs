using System;

namespace SeltaTix.Models.Aplicacao
{
    /// <summary>
    /// Subset of Credencial fields for transfer. Token data, dates and store status are not
    /// included.
    /// </summary>
    public class CredencialDadosDTO
    {
        /// <summary>
        /// id da credencial
        /// </summary>
        public Guid? Id { get; set; }
        /// <summary>
        /// credencial esta ativa 
        /// </summary>
        public bool Ativo { get; set; }
        /// <summary>
        /// codigo da aplicacao
        /// </summary>
        public int CodigoAplicacao { get; set; }
        /// <summary>
        /// indica se os pedidos serão confirmados automaticamente
        /// </summary>
        public bool ConfirmacaoAutomaticaAtivada { get; set; }
        /// <summary>
        /// dicionario de credenciais
        /// </summary>
        public Credenciaisdicionario Credenciais { get; set; }
        /// <summary>
        /// situação da integração
        /// </summary>
        public SituacaoIntegracaoEnum TpSituacao { get; set; }
    }
}
