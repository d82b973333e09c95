/*
 * Data model for a displayable HTML item: the markup, an active flag, display and minimum times,
 * an optional start and end date window, a placement and a highlight level; it only carries values
 * and checks none of them.
 */
using System;

namespace JalviVan.Fit.Classe.code.propaganda.model
{
    public class clHtml
    {
        public Guid Id { get; set; }
        public string Html { get; set; }
        public string Descricao { get; set; }
        public bool? Ativo { get; set; }
        public decimal TempoExibicao { get; set; }
        public decimal TempoMinimo { get; set; }
        public bool? IgnoraVisualizacao { get; set; }
        public string RespostasDisponiveis { get; set;}
        public DateTime? DtInicial { get; set; }
        public DateTime? DtFinal { get; set; }
        public TpLocal? Local { get; set; }
        public TpDestaque Destaques { get; set; }
        public DateTime Sys_dInsert { get; set; }

        /// <summary>
        /// These are string fields alongside the DateTime? properties DtInicial and DtFinal, and
        /// they carry the NonSerialized attribute.
        /// </summary>
        [NonSerialized]
        public String dtInicial;
        [NonSerialized]
        public String dtFinal;

        /// <summary>
        /// The numbers are not in declaration order: Baixo 1, Medio 2 and Alto 3 rise with
        /// emphasis, and 0 means unset.
        /// </summary>
        public enum TpDestaque
        {
            NaoInformado = 0,
            Alto = 3,
            Medio = 2,
            Baixo = 1
        }
        public enum TpLocal
        {
            Ambos = 0,
            Pdv = 1,
            Retaguarda = 2
        }

        public Guid AnuncioId { get; set; }
        public int Nivel { get; set; }
    }
}
