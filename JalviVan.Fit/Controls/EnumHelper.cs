using System;
using System.ComponentModel;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Texto de exibição de um valor de enum: o seu [Description], ou o nome quando não tem.
    /// </summary>
    public static class EnumHelper
    {
        public static string GetEnumDescription(Enum xValor)
        {
            DescriptionAttribute xDescricao = (DescriptionAttribute)Attribute.GetCustomAttribute(xValor.GetType().GetField(xValor.ToString()), typeof(DescriptionAttribute));
            return xDescricao?.Description ?? xValor.ToString();
        }
    }
}
