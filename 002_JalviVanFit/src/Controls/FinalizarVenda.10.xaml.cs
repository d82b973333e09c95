using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.Fidelidade;
using JalviVan.Fit.Classe.code.Fidelidade.DataAccess;
using JalviVan.Fit.Classe.code.Fidelidade.Resource;
using JalviVan.Fit.Classe.code.Integracoes.Glutag;
using JalviVan.Fit.Classe.code.Integracoes.GrynCash;
using JalviVan.Fit.Classe.code.Integracoes.Mamba;
using JalviVan.Fit.Classe.code.Integracoes.MyCred;
using JalviVan.Fit.Classe.code.Integracoes.PicPay;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Classe.code.Integracoes.Safrapay;
using JalviVan.Fit.Classe.code.Integracoes.Valor;
using JalviVan.Fit.Classe.Others;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls.Mamba;
using JalviVan.Fit.PopUps;
using JalviVan.Fit.Style;
using JalviVan.Fit.wsTerminalServer;
using JalviVan.Fit.Impressao;
using JalviVan.V4.ClientNFeNFCe.Controls.controls.XMLVeiculo;
using ValroLin.Classe.code;
using ValroLin.Fit.Classe.code.tef;
using System;
using System.Windows;
using System.Windows.Controls;
using TorleRix;
using JalviVan.V4.ClientTEF.ClasseTEF;
using JalviVan.Ecommerce.Controls.Controls;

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
			Safrapay_Pix = 17
		}
	}
}
