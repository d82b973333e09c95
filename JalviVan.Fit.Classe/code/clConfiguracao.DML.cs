namespace JalviVan.Fit.Classe.code
{
    public partial class clConfiguracao
    {
        /// <summary>
        /// Códigos das configurações lidas pelas integrações de pagamento.
        /// </summary>
        public class DML
        {
            public static class AppConfigGetEnums
            {
                /// <summary>Configurações da loja (tbLojaConfigs, Loja_Configuracao).</summary>
                public static class EXEC_DC
                {
                    public const int TokenPenseBank = 1206;
                    public const int TokenSafraPay = 1207;
                    public const int SafraPayId = 1208;
                }

                /// <summary>Configurações do caixa (tbCaixaConfigs, Caixa_Config).</summary>
                public static class CAIXA
                {
                    public const int BARQUEIRO_TOKEN_ID = 1601;
                    public const int ALIAS = 1602;
                    public const int BARQUEIRO_TOKEN_SECRETO = 1603;
                }
            }
        }
    }
}
