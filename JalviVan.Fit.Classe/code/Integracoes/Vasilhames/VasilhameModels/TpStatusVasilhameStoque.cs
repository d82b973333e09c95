/*
 * Status of a container stock movement. Under DataContract serialisation each value is written as
 * its EnumMember text.
 */
using System.Runtime.Serialization;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    [DataContract]
    public enum TpStatusVasilhameStoque
    {
        [EnumMember(Value ="0 - Cancelado")]
        Cancelado = 0,
        [EnumMember(Value = "1 - Finalizado")]
        Finalizado = 1
    }
}
