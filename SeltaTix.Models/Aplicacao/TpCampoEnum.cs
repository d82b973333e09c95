/*
 * Field kinds: text, number and two button kinds. For each member, the EnumMember value written by
 * DataContract serialization and the Display name are the same number-prefixed text.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace SeltaTix.Models.Aplicacao
{
    [DataContract]
    public enum TpCampoEnum
    {
        [EnumMember(Value = "1 - Texto"), Display(Name = "1 - Texto")]
        Texto = 1,

        [EnumMember(Value = "2 - Numero"), Display(Name = "2 - Numero")]
        Numero = 2,
        [EnumMember(Value = "3 - ButtonValidar"), Display(Name = "3 - ButtonValidar")]
        ButtonValidar = 3,
        [EnumMember(Value = "4 - Button Redirecionar"), Display(Name = "4 - Button Redirecionar")]
        ButtonRedirecionar = 4,
    }
}
