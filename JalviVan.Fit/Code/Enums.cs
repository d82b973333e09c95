namespace JalviVan.Fit.Code
{
    public static class Enums
    {
        /// <summary>
        /// Tipo da movimentação (mov_tpMov) com que a venda é finalizada: 10 NF-e, 20 NFC-e (a venda ao consumidor).
        /// </summary>
        public enum TP_MOV : byte
        {
            NFE = 10,
            VENDA = 20
        }
    }
}
