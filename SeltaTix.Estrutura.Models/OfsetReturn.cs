/*
 * Paged result: a list of objects plus the current page, items per page and page count.
 */
using SeltaTix.Estrutura.Models.InterfaceModels;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models
{
    public class OfsetReturn<T> where T : class
    {
        /// <summary>
        /// Starts with an empty list and zeroed paging so callers can add items without null
        /// checks.
        /// </summary>
        public OfsetReturn()
        {
            Ofset = new OfsetConfig();
            objetos = new List<T>();
        }

        public OfsetConfig Ofset { get; set; }
        public List<T> objetos { get; set; }

        public class OfsetConfig
        {
            public int Pagina_Atual { get; set; }
            public int Total_Por_Pagina { get; set; }
            public int Quantidade_De_Paginas { get; set; }
        }
    }
}
