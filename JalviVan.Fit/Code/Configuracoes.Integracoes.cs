/*
 * Holds the static integration instances for the whole session; every card and wallet provider
 * sits behind IPagamentoS2Pay, so callers choose one by property. Registro_CarregarIntegracoes
 * builds them, and ApiS2PayComunicacao reads UrlAPIPag then, so UrlAPIPag must already be set.
 * TouchonePedidos and Scanntech are not assigned in this file.
 */
using JalviVan.Fit.Code.Integracoes;
using JalviVan.Fit.Code.Integracoes.ModeloMercadoPago;
using JalviVan.Fit.Code.Integracoes.ModelosMamba;
using JalviVan.Fit.Code.Integracoes.ModelosPicPay;
using JalviVan.Fit.Code.Integracoes.ModelosS2Pay;
using JalviVan.Fit.Code.Integracoes.PenseBank;
using JalviVan.Fit.Code.Integracoes.Safrapay;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using JalviVan.Fit.Code.Integracoes.ZenlenexPag.MyCredit;
using JalviVan.Fit.Code.Integracoes.ZenlenexPag.PayFace;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        #region Propriedades

        public static ConfiguracaoDisponibilidadeDto TouchonePedidos { get; set; }
        public static ScanntechIntegracao Scanntech { get; set; }
        public static S2Pay ApiS2PayComunicacao { get; set; }
        public static IPagamentoS2Pay ApiS2Pay { get; set; }
        public static IPagamentoS2Pay ApiMercadoLivre { get; set; }
        public static IPagamentoS2Pay ApiMamba { get; set; }
        public static IPagamentoS2Pay ApiPicPay { get; set; }
        public static IPagamentoS2Pay ApiPenseBank { get; set; }
        public static IPagamentoS2Pay ApiPayFace { get; set; }
        public static IPagamentoS2Pay ApiSafraPay { get; set; }
        public static IPagamentoS2Pay ApiMyCredit { get; set; }

        #endregion

        #region Metodos

        /// <summary>
        /// A partial method's body runs only where the other part of Configuracoes calls it. Each
        /// call replaces all nine instances with new ones.
        /// </summary>
        static partial void Registro_CarregarIntegracoes()
        {
            // UrlAPIPag is read once here; changing it later does not affect this instance until
            // the method runs again.
            ApiS2PayComunicacao = new S2Pay(UrlAPIPag);
            ApiS2Pay = new S2PayIntegracao();
            ApiMercadoLivre = new MercadoPagoIntegracao();
            ApiMamba = new MambaIntegracao();
            ApiPicPay = new PicPayIntegracao();
            ApiPenseBank = new PenseBankIntegracao();
            ApiPayFace = new PayFaceIntegracao();
            ApiSafraPay = new SafraPayIntegracao();
            ApiMyCredit = new MyCreditIntegracao();
        }

        /// <summary>
        /// Processa os cadastros já recebidos da retaguarda que aguardam atualização no banco.
        /// </summary>
        public static void Registro_VerificarRevisoesBD()
        {
            // Runs the revision-based receive from the server synchronisation with the two flags
            // given here.
            clSincronizacao.ReceberDadosServidor(clSincronizacao.TpSync.PorRevisao, false, true);
        }

        #endregion
    }
}
