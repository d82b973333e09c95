/*
 * Lists document models by number. XmlSerializer reads and writes each member as the string in its
 * XmlEnum attribute, which equals its value, so NFe appears in XML as 55.
 */
using System.Xml.Serialization;

namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    public enum ModEnum
    {
        [XmlEnum("1")]
        NotaManual = 1,
        [XmlEnum("10")]
        VendaSimples = 10,
        [XmlEnum("55")]
        NFe = 55,
        [XmlEnum("58")]
        MDFe = 58,
        [XmlEnum("59")]
        SAT = 59,
        [XmlEnum("65")]
        NFCe = 65,
        [XmlEnum("57")]
        CTe = 57,
        [XmlEnum("67")]
        CTeOS = 67,
        [XmlEnum("70")]
        SAT_Old = 70,
        [XmlEnum("90")]
        Inventario = 90
    }

}
