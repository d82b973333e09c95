/*
 * Gives names to the integer function codes of the integration, one public const per operation.
 * Callers use these names instead of bare numbers. Every value listed is distinct, so each code
 * maps back to exactly one name. Because the members are const, their values are copied into
 * calling code at compile time. A change here therefore only takes effect in assemblies rebuilt
 * against this class.
 */
namespace ValroLin.Fit.SiTef
{
    /// <summary>
    /// Static and holding only constants, so it is never instantiated. The values are plain ints
    /// rather than an enum, so the type adds no range check where these codes are expected.
    /// </summary>
    public static class Funcao
    {
        /// <summary>
        /// Codes 0 to 16 name payment kinds. The sequence skips 9 and 14, so this span is not
        /// contiguous.
        /// </summary>
        public const int Generico = 0;
        public const int Cheque = 1;
        public const int Debito = 2;
        public const int Credito = 3;
        public const int Fininvest = 4;
        public const int CartaoBeneficio = 5;
        public const int CreditoCentralizado = 6;
        public const int CartaoCombustivel = 7;
        public const int ParceleMaisRedecard = 8;
        public const int BeneficioRefeicaoWappa = 10;
        public const int BeneficioAlimentacaoWappa = 11;
        public const int CartaoInfocard = 12;
        public const int PayPass = 13;
        public const int VendaCartaoGift = 15;
        public const int DebitoCarne = 16;
        /// <summary>
        /// From 100 upward the names cover menus, queries, pre-authorization steps and other
        /// operations rather than a card kind.
        /// </summary>
        public const int Telemarketing = 100;
        public const int MenuTransacoes = 110;
        public const int TesteComunicacaoSiTef = 111;
        public const int MenuReimpressao = 112;
        public const int ReimpressaoComprovanteEspecífico = 113;
        public const int ReimpressãoUltimoComprovante = 114;
        public const int Preautorizacao = 115;
        public const int CapturaPreautorizacao = 116;
        public const int AjustePreautorizacao = 117;
        public const int ConsultaPreautorizacao = 118;
        public const int ConsultaTransacoesPendentes = 130;
        public const int ConsultatransacoesPendentesDocumentoFiscal = 131;
        public const int ConsultaBonus = 150;
        public const int ConsultaSaldoCartaoPresente = 151;
        public const int ConsultaSaldoCartaoGift = 152;
        public const int ConsultasCartaoEMS = 160;
        public const int VendasCartaoEMS = 161;
        /// <summary>
        /// Codes 200 to 213 are cancellations. Codes 210 to 213 each pair with a card kind, for
        /// example CancelamentoVendaCartaoDebito is 211.
        /// </summary>
        public const int CancelamentoNormal = 200;
        public const int CancelamentoTelemarketing = 201;
        public const int CancelamentoPreautorizacao = 202;
        public const int CancelamentoCapturaPreautorizacao = 203;
        public const int CancelamentoVendaCartaoCredito = 210;
        public const int CancelamentoVendaCartaoDebito = 211;
        public const int CancelamentoVendaCartaoCombustivel = 212;
        public const int CancelamentoVendaCartaoGift = 213;
        /// <summary>
        /// Bonus and gift operations share 250 to 269, with cancellations interleaved. For example,
        /// AcumuloPontosCartaoBonus is 256 while its cancellation is 253.
        /// </summary>
        public const int CancelamentoConsultaBonus = 250;
        public const int CancelamentoRecargaCartaoPresente = 251;
        public const int CancelamentoAcumuloPontosCartaoBonus = 253;
        public const int ResgatePontosCartaoBonus = 254;
        public const int CancelamentoResgatePontosCartaoBonus = 255;
        public const int AcumuloPontosCartaoBonus = 256;
        public const int CancelamentoRecargaCartaoGift = 257;
        public const int RecargaCartaoGift = 264;
        public const int AtivacaoPagamentoVinculadoCartaoGift = 265;
        public const int ConsultaCartaoGift = 266;
        public const int AtivacaoCartaoGiftSemPagamento = 267;
        public const int AtivacaoCartaoGiftPagamento = 268;
        public const int AtivacaoDesvinculadaCartaoGift = 269;
        /// <summary>
        /// Codes 310 to 325 run without gaps and group payment, deposit, transfer and top-up
        /// operations.
        /// </summary>
        public const int CorrespondeBancario = 310;
        public const int PagamentoContasSaque = 311;
        public const int ConsultaPagamentoDesvinculado = 312;
        public const int PagamentoDesvinculado = 313;
        public const int RecargaPrePagoCorbanSESaque = 314;
        public const int SaquePagamento = 315;
        public const int CancelamentoPagamentoDesvinculado = 316;
        public const int ConsultaLimitesCorrespondenteBancario = 317;
        public const int RecargaPrePagoBradesco = 318;
        public const int RecargaPrePagoBradescoDesvinculadaPagamento = 319;
        public const int RecargaPrePagoCorbanSE = 320;
        public const int RecargaPrePagoCorbanSEDesvinculadaPagamento = 321;
        public const int DepositoIdentificado = 322;
        public const int TransferenciaEntreContas = 323;
        public const int PagueFacil = 324;
        public const int RevalidacaoSenhaINSS = 325;
        public const int VendaProdutoSemValor = 350;
        public const int CancelamentoVendaProdutoSemValor = 351;
        public const int ValeGas = 400;
        public const int ValidacaoValeGas = 401;
        public const int TrocoSurpresa = 410;
        public const int AdesaoSeguro = 422;
        public const int LeCartaoSeguroLeCartaoSeguro = 430;
        public const int LeTrilhaChipLeTrilhaChipInterativoEx = 431;
        public const int ConsultaDetalhadaACSP = 500;
        public const int ConsultaDetalhadaSerasa = 501;
        public const int ConsultaSaldo = 600;
        public const int ConsultaSaldoCartaoDebito = 601;
        public const int ConsultaSaldoCartaoCredito = 602;
        /// <summary>
        /// Withdrawal, points and prepaid operations fill 657 to 680. Several of these sit next to
        /// their cancellation, such as CargaPrePago at 669 and CancelamentoCargaPrePago at 670.
        /// </summary>
        public const int SaqueCreditoTransferencia = 657;
        public const int SaqueCredito = 658;
        public const int MenuSaqueIBI = 660;
        public const int ConsultaSaqueBancoIBI = 661;
        public const int SaqueBancoIBI = 662;
        public const int SaqueGetNet = 663;
        public const int CancelamentoSaqueGetNet = 664;
        public const int ResgatePontos = 665;
        public const int EmissaoPontos = 667;
        public const int CancelamentoEmissaoPontos = 668;
        public const int CargaPrePago = 669;
        public const int CancelamentoCargaPrePago = 670;
        public const int ConsultaSaqueSaqueBancoIBI = 671;
        public const int CancelamentoSaqueBancoIBI = 672;
        public const int ConsultaSaldoPrePago = 680;
        public const int VendaOiPaggo = 700;
        public const int CancelamentoOiPaggo = 701;
        public const int PagamentoContas = 702;
        public const int CancelamentoPagamentoCartaoBeneficio = 703;
        public const int PagamentoFatura = 705;
        public const int ConsultaParcelasCreditoAdm = 740;
        /// <summary>
        /// Pinpad table and information operations use 770 to 775. The digits ending these names
        /// are part of the names as written.
        /// </summary>
        public const int CargaTabelasPinpad2 = 770;
        public const int CargaForcadaTabelasPinpadLocal = 771;
        public const int CargaforcadaTabelasPinpadSiTef = 772;
        public const int ObtencaoInformacoesPinpad3 = 775;
        /// <summary>
        /// Operation and cancellation are consecutive here: 899 and 900.
        /// </summary>
        public const int RecargaCartaoCredito = 899;
        public const int CancelamentoRecargaCartaoCredito = 900;
        public const int AlteracaoPreAutorizacao = 913;
        public const int CancelamentoDebitoPagamentoCarneRedeForcada = 928;
        /// <summary>
        /// Fechamento (999) and VoucherPapel (1000) are the two highest codes in the list.
        /// </summary>
        public const int Fechamento = 999;
        public const int VoucherPapel = 1000;
    }
}
