/*
 * Model with two Required strings and two byte arrays that validation leaves optional.
 */
using System.ComponentModel.DataAnnotations;

namespace EvlaTia.Modelos
{
    public class RequisicaoCCe
    {
        /// <summary>
        /// Required rejects null, empty and whitespace-only text.
        /// </summary>
        [Required]
        public string ArquivoXml { get; set; }

        [Required]
        public string ArquivoXmlCCe { get; set; }

        public byte[] ModeloRpt { get; set; }

        public byte[] ImgLogoCCe { get; set; }
    }
}
