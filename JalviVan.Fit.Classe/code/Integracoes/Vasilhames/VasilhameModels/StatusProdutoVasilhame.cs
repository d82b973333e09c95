/*
 * Status of a container product. DataContract serialisation writes the EnumMember text, not the
 * number.
 */
using System.Runtime.Serialization;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    [DataContract]
    public enum StatusProdutoVasilhame
    {
        [EnumMember(Value = "1 - Ativado")]
        Ativado = 1,
        [EnumMember(Value = "0 - Desativado")]
        Desativado = 0
    }
}
