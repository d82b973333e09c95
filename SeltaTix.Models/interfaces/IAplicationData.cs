/*
 * Pairs an application's name, numeric code and state with its IAplicacao record.
 */
using SeltaTix.Models;

namespace SeltaTix.Models.interfaces
{

    public interface IAplicationData
    {
        string NomeAplicacao { get; set; }
        int CodigoAplicacao { get; set; }
        TpSituacaoAplicacao SituacaoAplicacao { get; set; }
        IAplicacao Aplicacao { get; set; }
    }
}
