/*
 * Application record: id, insert and update dates, numeric code, a TpSituacaoAplicacao state with
 * a separate description text, an image URI and two configuration objects. DescricaoAplicacao is
 * read-only.
 */
using System;
using SeltaTix.Models;
using SeltaTix.Models.Aplicacao;

namespace SeltaTix.Models.interfaces
{
    public interface IAplicacao
    {
        Guid? Id { get; set; }
        DateTime? DUpdate { get; set; }
        DateTime? DInsert { get; set; }
        int CodigoAplicacao { get; set; }
        string DescricaoAplicacao { get; }
        TpSituacaoAplicacao TpSituacao { get; set; }
        string TpSituacaoDescricao { get; set; }
        Uri UriImagem { get; set; }
        AplicacaoConfiguracao Configuracoes { get; set; }
        ConfiguracoesIntegracao ConfiguracoesIntegracao { get; set; }
    }
}
