using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.Integracoes.Mamba;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System;
using System.Windows;
using System.Windows.Controls;
using TorleRix;

namespace JalviVan.Fit.Controls
{
	/// <summary>
	/// Interaction logic for FinalizarVenda.xaml
	/// </summary>
	public partial class FinalizarVenda : UserControl
	{
		/// <summary>
		/// Raised to open the S2Pay QR screen for one payment of an invoice, identified by its
		/// Guid, with the transaction type to run.
		/// </summary>
		public delegate void OnExibirS2Pay(QrCodeS2Pay.TpTela xTpAbertura, Guid xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao);

		public delegate void SolicitaDadosFidadelidade(Movimentacao_Pagamento xPag);

		public delegate void TecladoVirtual(int xTpTeclado);

		/// <summary>
		/// Values are explicit and have a gap between 11 and 17, so keep existing numbers when
		/// adding members; stored or compared values depend on them.
		/// </summary>
		public enum TpTransacaoTEF
		{
			Normal = 0,
			TEF = 1,
			Fidelidade = 2,
			S2Pay_PIX = 3,
			ZenlenexPos = 4,
			S2Pay = 5,
			ZenlenexVale = 6,
			Mamba = 7,
			Iti = 8,
			PicPay = 9,
            GrynCash = 10,
			MyCredit = 11,
			/// <summary>
			/// Numbered 17, not 12; a new member must not reuse 12 to 16 without checking what
			/// reads these numbers.
			/// </summary>
			Safrapay_Pix = 17,
			/// <summary>
			/// Undoing of a card transaction when its payment is removed: the transaction stays a
			/// TEF one (S2PayEnums.TpTransacaoPagamento.TEF), the undoing is in its reply.
			/// </summary>
			Desfazimento = TEF
		}
	}
}
