/*
 * Enumerations used by the request and response models, each member pinned to an explicit integer.
 */
namespace EvlaTia.Modelos
{
    public enum TpDanfe
    {
        DanfeA4 = 1,
        DanfeA5 = 2,
        DanfeMini = 3,
        Local = 4
    }

    public enum TpArquivo
    {
        /// <summary>
        /// Zero is a member here, so an unset TpArquivo reads as HTML.
        /// </summary>
        HTML = 0,
        PDF = 1,
        TXT = 2
    }

    public enum TpSituacao
    {
        Digitada = 1,
        Cancelada = 2,
        Inutilizada = 3,
        Denegada = 4,
        Autorizada = 5
    }

    public enum ModeloImpressora
    {
        Mini = 0,
        Mini_UmaLinha = 1,
        Mini_DuasLinhas = 2,
        Mini_SemDet = 3
    }
}
