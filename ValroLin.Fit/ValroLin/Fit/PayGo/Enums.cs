namespace ValroLin.Fit.PayGo
{
    /// <summary>
    /// Codes exchanged with the PayGo library. The card and financing types follow
    /// Transacoes.Cartao and Transacoes.Financiamento.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Return codes of the PW_i* functions; 0 is success.
        /// </summary>
        public enum E_PWRET
        {
            PWRET_OK = 0,
            PWRET_INVPARAM = -2499,
            PWRET_MOREDATA = -2497,
            PWRET_CANCEL = -2495,
            PWRET_ABORTED = -2494,
            PWRET_NODATA = -2493,
            PWRET_DISPLAY = -2492
        }

        /// <summary>
        /// Identifiers of the transaction fields, passed to PW_iAddParam and read with
        /// PW_iGetResult.
        /// </summary>
        public enum E_PWINFO : ushort
        {
            PWINFO_AUTNAME = 21,
            PWINFO_AUTVER = 22,
            PWINFO_AUTDEV = 23,
            PWINFO_AUTCAP = 36,
            PWINFO_TOTAMNT = 37,
            PWINFO_CURRENCY = 38,
            PWINFO_CURREXP = 39,
            PWINFO_CARDTYPE = 41,
            PWINFO_DATETIME = 49,
            PWINFO_REQNUM = 50,
            PWINFO_AUTHSYST = 53,
            PWINFO_VIRTMERCH = 54,
            PWINFO_FINTYPE = 59,
            PWINFO_INSTALLMENTS = 60,
            PWINFO_NUMPARCELAS = 61,
            PWINFO_RESULTMSG = 66,
            PWINFO_CNFREQ = 67,
            PWINFO_AUTLOCREF = 68,
            PWINFO_AUTEXTREF = 69,
            PWINFO_AUTHCODE = 70,
            PWINFO_AUTRESPCODE = 71,
            PWINFO_CARDNAME = 75,
            PWINFO_RCPTFULL = 82,
            PWINFO_RCPTMERCH = 83,
            PWINFO_RCPTCHOLDER = 84,
            PWINFO_TRNORIGDATE = 87,
            PWINFO_TRNORIGNSU = 88,
            PWINFO_TRNORIGAMNT = 96,
            PWINFO_TRNORIGAUTH = 98,
            PWINFO_TRNORIGTIME = 115,
            PWINFO_CARDFULLPAN = 116,
            PWINFO_CARDPARCPAN = 117,
            PWINFO_CNFCODE = 118,
            PWINFO_TRNCUST = 119,
            PWINFO_TRNHOSTAUTHCODE = 120,
            PWINFO_HOST_NSU = 121,
            PWINFO_LOCAL_NSU = 122,
            PWINFO_IDLEPROCTIME = 123
        }

        /// <summary>
        /// Operations started with PW_iNewTransac.
        /// </summary>
        public enum E_PWOPER : byte
        {
            PWOPER_REPRINT = 1,
            PWOPER_SALE = 2,
            PWOPER_SALEVOID = 3,
            PWOPER_INSTALL = 4
        }

        /// <summary>
        /// Outcome passed to PW_iConfirmation.
        /// </summary>
        public enum E_PWCNF : uint
        {
            PWCNF_CNF_AUTO = 1,
            PWCNF_REV_AUTO_ABORT = 2
        }

        /// <summary>
        /// Card chosen for a sale. Todos leaves the choice to the terminal and sends no card type.
        /// </summary>
        public enum TipoCartao
        {
            Todos = 0,
            Credito = 1,
            Debito = 2,
            Voucher = 3,
            RecargaComValorTabelado = 4,
            RecargaComValorNosso = 5
        }

        /// <summary>
        /// Financing of a sale; the number is sent as the financing type.
        /// </summary>
        public enum TipoFinanciamento
        {
            AVista = 1,
            ParceladoPeloEmissor = 2,
            ParceladoPeloEstabelecimento = 3
        }
    }
}
