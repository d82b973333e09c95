using System;
using System.ComponentModel;
using System.Linq;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Enum
{
    public static class PayTefEnumUtility
    {
        /// <summary>
        /// Returns the Description attribute text, or the enum name when the member has no
        /// description.
        /// </summary>
        public static string GetDescription(ProcessCodePayTef processCode)
        {
            // Seleciona todos os membros do Enum
            var type = processCode.GetType();
            // Undefined numeric values give a null name, so no member matches and the fallback to
            // ToString is used.
            var member = type.GetMembers().Where(w => w.Name == System.Enum.GetName(type, processCode)).FirstOrDefault();

            // Pega todos os Atributos e buscar primeiro ou valor default
            var attribute = member?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();

            return ((attribute as DescriptionAttribute)?.Description == null) ? processCode.ToString() : (attribute as DescriptionAttribute).Description;
        }
    }
}
