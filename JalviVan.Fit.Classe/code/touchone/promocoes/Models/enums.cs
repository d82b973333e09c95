/*
 * Declares the enumerations for NFC-e environment, movement status, payment status, payment
 * transaction type, change type and the indIEDest indicator. Members of the first and last enums
 * carry XmlEnum attributes, so XmlSerializer writes their numeric text, and Description attributes
 * that hold display labels.
 */
namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    /// <summary>
    /// Tipos de ambiente de emissao de NFC-e
    /// </summary>
    public enum TipoAmbEnum
    {
        /// <summary>
        /// XmlSerializer reads and writes this member as "1" rather than "Producao".
        /// </summary>
        [System.Xml.Serialization.XmlEnum("1")]
        [System.ComponentModel.Description("Produção")]
        Producao = 1,
        [System.Xml.Serialization.XmlEnum("2")]
        [System.ComponentModel.Description("Homologação")]
        Homologacao = 2,
    }

    /// <summary>
    /// Status da movimentação
    /// </summary>
    public enum TipoStatusMovEnum
    {
        /// <summary>
        /// Values step by 10, so their numeric order matches the order they are listed in.
        /// </summary>
        EmDigitacao = 10,
        Pendente = 20,
        Finalizado = 30,
        Cancelado = 40,
        Abortado = 50,
        Rejeitado = 60,
    }

    /// <summary>
    /// Status do pegamento
    /// </summary>
    public enum TipoStatusPagamentoEnum
    {
        /// <summary>
        /// Numeric order differs from the listed order: the pending states 3 to 6 fall between
        /// EmAndamento (0) and Confirmado (100), so numeric comparisons don't follow the listed
        /// order.
        /// </summary>
        EmAndamento = 0,
        Confirmado = 100,
        Estornado = 200,
        ConfirmacaoPendente = 3,
        EstornoPendente = 4,
        EstornoAberto = 5,
        ConfirmacaoEstornoPendente = 6,
        Ignorado = 900,
    }

    /// <summary>
    /// Tipos de transacao de pagamento
    /// </summary>
    public enum TipoTransacaoEnum
    {
        /// <summary>
        /// Values are not contiguous: 12 and 13 are unused, and some members sit at 400, 800 and
        /// 10000.
        /// </summary>
        Normal = 0,
        TEF = 1,
        Fidelidade = 2,
        MercadoPago = 3,
        S2Pay = 4,
        Vale = 5,
        Mamba = 6,
        PicPay = 7,
        GrynCash = 8,
        MyCredit = 9,
        MercadoPagoPIX = 10,
        PagSeguroPIX = 11,
        PenseBank_Pix = 14,
        PayFace = 15,
        CRMBonus = 16,
        SafraPayPIX = 17,
        Boleto = 18,
        ZenlenexPos = 400,
        Iti = 800,
        WalletSafrapay = 10000,
    }

    /// <summary>
    /// Tipos de troco
    /// </summary>
    public enum TipoTrocoEnum
    {
        Dinheiro = 0,
        Vale = 1,
        Repique = 2,
        PIX_Troco = 3,
    }

    /// <summary>
    /// Tipo da indIEDest
    /// </summary>
    public enum indIEDestEnum
    {
        /// <summary>
        /// Serialized values are 1, 2 and 9; the values 3 to 8 have no member.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("1")]
        [System.ComponentModel.Description("Contribuinte ICMS")]
        ContribuinteICMS = 1,
        [System.Xml.Serialization.XmlEnum("2")]
        [System.ComponentModel.Description("Contribuinte isento de inscrição")]
        Isento = 2,
        [System.Xml.Serialization.XmlEnum("9")]
        [System.ComponentModel.Description("Não Contribuinte")]
        NaoContribuinte = 9,
    }
}
