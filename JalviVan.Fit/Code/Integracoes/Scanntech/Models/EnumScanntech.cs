namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    /// <summary>
    /// The numbers are sales-channel codes sent to Scanntech. Keep them as they are, because
    /// renumbering changes what is sent.
    /// </summary>
    public enum EnumCodigoCanalVenta
    {
        /// <summary>
        /// Venta en Local
        /// </summary>
        VendaLoja = 1,
        /// <summary>
        /// Phisical + Digital
        /// </summary>
        ECommerce = 2,
        /// <summary>
        /// Outro
        /// </summary>
        Outro = 3,
        /// <summary>
        /// Delivery App
        /// </summary>
        Rappi = 4,
    }

    /// <summary>
    /// Payment-type codes start at 9 and are explicit. They are sent as they are, so they must not
    /// be renumbered or made implicit.
    /// </summary>
    public enum EnumCodigoTipoPago
    {
        /// <summary>
        /// Efetivo
        /// </summary>
        Efetivo = 9,
        /// <summary>
        /// Tarjeta de Crédito
        /// </summary>
        Credito = 10,
        /// <summary>
        /// Cheque
        /// </summary>
        Cheque = 11,
        /// <summary>
        /// Vale
        /// </summary>
        Vale = 12,
        /// <summary>
        /// Tarjeta de Debito
        /// </summary>
        Debito = 13,
        /// <summary>
        /// Pix
        /// </summary>
        Pix = 14,
        /// <summary>
        /// Finalizadora
        /// </summary>
        Finalizadora = 15,
    }

    /// <summary>
    /// Promotion kinds from Scanntech. For DESCUENTO_VARIABLE the discount and the shelf label come
    /// as two fields: porcentajeDescuento carries 20.00 and etiquetaPrecioPromocion carries 30.00,
    /// the label price shown on the shelf.
    /// </summary>
    public enum EnumTpPromocao
    {
        /// <summary>
        /// Llevo X pago Y
        /// </summary>
        LLEVA_PAGA = 0,
        /// <summary>
        /// adicional que nao impacta na quantidade do produto e adicional com desconto
        /// </summary>
        ADICIONAL_DESCUENTO = 1,
        /// <summary>
        /// adicional que nao impacta na quantidade do produto e adicional com preco zero
        /// </summary>
        ADICIONAL_REGALO = 2,
        /// <summary>
        /// promocao que define o preco de um ou mais produtos
        /// </summary>
        PRECIO_FIJO = 3,
        /// <summary>
        /// promocao que define a porcentagem de desconto a ser aplicado em um ou mais produtos
        /// vao existir labels para esta porcentagem: 1 pago 30 382.00 desconto 20.00
        /// no retorno da api do monitoreo virao dois campos:
        /// porcentajeDescuento indicando o desconto de 20.00
        /// y etiquetaPrecioPromocion indicando o valor da label: 30.00 que esta label ta escrito no produto na gondola
        /// </summary>
        DESCUENTO_VARIABLE = 4,
        /// <summary>
        /// promocao que define o valor de desconto a ser aplicado em um ou mais produtos
        /// </summary>
        DESCUENTO_FIJO = 5,
    }
}
