using System;
using System.ComponentModel;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Enum
{
    /// <summary>
    /// Each member's code is read from its Description attribute. Members have implicit values 0 to
    /// 6, so reordering them changes their numeric values.
    /// </summary>
    public enum ProcessCodePayTef
    {
        /// <summary>
        /// 002000 – Débito à Vista
        /// </summary>
        [Description("002000")]
        DebitoAVista,

        /// <summary>
        /// Same code family as the entry above, with a different final digits.
        /// </summary>
        [Description("002010")]
        DebitoAVistaCliente,

        /// <summary>
        /// 003000 – Crédito à vista
        /// </summary>
        [Description("003000")]
        CreditoAVista,

        [Description("003010")]
        CreditoAVistaCliente,

        /// <summary>
        /// 003100 – Crédito Parcelado Loja
        /// </summary>
        [Description("003100")]
        CreditoParceladoLoja,

        /// <summary>
        /// 003800 – Crédito Parcelado Emissor
        /// </summary>
        [Description("003800")]
        CreditoParceladoEmissor,

        [Description("003800")]
        CreditoParceladoCliente

    }
}
