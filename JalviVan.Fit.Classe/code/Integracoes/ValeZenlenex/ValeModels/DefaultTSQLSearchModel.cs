/*
 * Carries the Where and OrderBy texts of a search, together with optional Page and Top numbers.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class DefaultTSQLSearchModel
    {
        public string Where { get; set; }
        public string OrderBy { get; set; }
        public int? Page { get; set; }
        public int? Top { get; set; }
    }
}
