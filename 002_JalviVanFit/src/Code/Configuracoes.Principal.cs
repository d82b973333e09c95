namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        /// <summary>
        /// Tela de vendas aberta (Principal), ou null fora da venda.
        /// </summary>
        public static Principal FrmPrincipal { get; set; }
    }
}
