using System;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        /// <summary>
        /// The database maintenance screen of the closing, unless the maintenance was done today
        /// (UltimaLimpeza, saved by the screen); it ends the PDV itself.
        /// </summary>
        static partial void Registro_MostrarManutencaoFechamento(bool xDesligar, ref bool xAbriu)
        {
            Classe.code.clPDV xPDV = new Classe.code.clPDV() { StringConexao = StringConexao };
            xPDV.Registro_LocalizarCod(Classe.code.clPDV.TpRegMaster.UltimaLimpeza);
            if (xPDV.RetNumero == 0 && TorleRix.Util.Converte.CDate(xPDV.VConfig, false).Date >= DateTime.Today)
                return;
            ConfigManutencaoBD xTela = new ConfigManutencaoBD(ConfigManutencaoBD.TpManutencao.Fechamento, xDesligar, StringConexao);
            xTela.Show();
            xAbriu = true;
        }

        /// <summary>
        /// The X reading options screen; Salvar only keeps the options, Imprimir also prints or
        /// previews the session report with them.
        /// </summary>
        static partial void Registro_MostrarLeituraX(Guid? xIdSessao, bool xReimpressao, TpTelaConfiguracaoLeituraX xTpTela, ref bool xImprimiu)
        {
            ImpressaoLeituraX xTela = new ImpressaoLeituraX(xIdSessao, xReimpressao, xTpTela);
            xTela.ShowDialog();
            if (xTela.Cancelar || xTpTela != TpTelaConfiguracaoLeituraX.Imprimir)
                return;

            xImprimiu = Registro_ImprimirRelatorioSessao(xIdSessao, xTela.Visualizar, xTela.ModeloDetalhado, xTela.DetalharProd, xTela.DetalharSubCat,
                                                         xTela.DetalharVendedor, xTela.DetalharVendedorItem, xTela.AgruparFormaPagPorCancelamento, xTela.Encerrantes);
        }
    }
}
