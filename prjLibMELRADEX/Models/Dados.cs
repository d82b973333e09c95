using System.Text;

namespace prjLibMELRADEX.Models
{
    /// <summary>
    /// Estado compartilhado entre quem chama a biblioteca e as telas de pagamento (Scope e Zoop):
    /// configuração do PDV, a operação escolhida, as respostas das coletas e o resultado da transação.
    /// </summary>
    public static class Dados
    {
        #region Configuração

        public static string Empresa { get; set; }
        public static string Filial { get; set; }
        public static string Pdv { get; set; }

        /// <summary>
        /// Porta do PIN-pad (número da COM)
        /// </summary>
        public static string PortaPP { get; set; }

        /// <summary>
        /// Nome do gateway; "Scope" libera as opções de parcelado administradora, voucher e cancelamento
        /// </summary>
        public static string NomeGW { get; set; }

        public static string MarketPlaceId { get; set; }
        public static string SellerId { get; set; }
        public static string PublishAbleKey { get; set; }

        #endregion

        #region Transação

        public static string Valor { get; set; }

        /// <summary>
        /// 0 crédito, 1 débito, 2 parcelado loja, 3 parcelado administradora, 4 cancelamento, 5 voucher
        /// </summary>
        public static int Operacao { get; set; }
        public static int NumeroParcelas { get; set; }
        public static bool Interativa { get; set; }

        /// <summary>
        /// Item que a tela interativa deve pedir
        /// </summary>
        public static string Coleta { get; set; } = "operacao";
        public static string RespColeta { get; set; }
        public static bool FrmInterativoClose { get; set; }
        public static bool Cancelar { get; set; }
        public static string MsgmErro { get; set; } = string.Empty;

        public static bool ConectadoServer { get; set; }
        public static bool PinpadConnectadoScope { get; set; }
        public static bool ZoopConectado { get; set; }

        /// <summary>
        /// Falso enquanto a última transação não foi confirmada
        /// </summary>
        public static bool ConfirmaUlt { get; set; } = true;
        public static bool TransacaoOK { get; set; }
        public static bool TransacaoJaEfetuada { get; set; }
        public static int NumeroTransacoes { get; set; }
        public static int CountSales { get; set; }

        public static string IdTransacao { get; set; }
        public static string PdvTransactionId { get; set; }
        public static string Nsu { get; set; }
        public static string Cartao { get; set; }
        public static string ZoopPrimeirosDigitosCartao { get; set; }
        public static string ZoopUltimosDigitosCartao { get; set; }

        #endregion

        #region Comprovantes

        public static StringBuilder CpCliente { get; set; } = new StringBuilder();
        public static StringBuilder CpLoja { get; set; } = new StringBuilder();
        public static StringBuilder CpReduzido { get; set; } = new StringBuilder();

        #endregion
    }
}
