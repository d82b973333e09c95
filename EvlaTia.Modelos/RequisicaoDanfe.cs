/*
 * Request model holding an XML string, three integer settings, enum choices and optional byte
 * arrays, whose attributes drive DataAnnotations validation.
 */
using System.ComponentModel.DataAnnotations;

namespace EvlaTia.Modelos
{
    public class RequisicaoDanfe
    {
        [Required]
        public string XmlNFe { get; set; }
        public string MotivoCancelamento { get; set; }
        [Required]
        public int CasasValor { get; set; }
        [Required]
        public int CasasQtde { get; set; }
        [Required]
        public int Colunas { get; set; }
        public string EnderecoConsultaChaveNFCe { get; set; }
        public string EnderecoConsultaQRCodeNFCe { get; set; }
        public byte[] ModeloRpt { get; set; }
        public byte[] ImgLogoDanfe { get; set; }
        /// <summary>
        /// EnumDataType rejects values matching no member, including the default 0 when TpDanfe is
        /// omitted, since numbering starts at 1.
        /// </summary>
        [EnumDataType(typeof(TpDanfe))]
        public TpDanfe TpDanfe { get; set; }
        [EnumDataType(typeof(TpArquivo))]
        [Required]
        public TpArquivo Saida { get; set; }
        [EnumDataType(typeof(TpSituacao))]
        [Required]
        public TpSituacao TpSituacao { get; set; }
        public bool ExibirItens { get; set; }
        /// <summary>
        /// Without EnumDataType any integer passes validation here, and the default is Mini.
        /// </summary>
        public ModeloImpressora ModeloImpressora { get; set; }
    }
}
