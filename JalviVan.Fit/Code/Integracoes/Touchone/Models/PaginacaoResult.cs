/*
 * A page of results, with the page index and the total page and result counts.
 */
using System.Collections.Generic;
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PaginacaoResult<T>
    {
        public List<T> Results { get; set; }
        public List<T> List { get; set; }
        /// <summary>
        /// Reads Results, or List when Results is null, so either key fills it. Writing sets only
        /// Results.
        /// </summary>
        public List<T> Resultados { get => Results ?? List; set => Results = value; }
        public int PageIndex { get; set; }
        public int TotalPage { get; set; }
        public int TotalResult { get; set; }
    }
    
}
