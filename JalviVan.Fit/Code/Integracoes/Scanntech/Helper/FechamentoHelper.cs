/*
 * Builds one day's sales closing summary from the stored sales history. ObterFechamento queries a
 * range that starts and ends on the reference date and asks for the closing-type report. It then
 * folds every returned row into one FechamentoModel by summing cancellation counts, item counts,
 * cancelled amounts and totals, so an empty result gives zeros.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Helper
{
    public static class FechamentoHelper
    {
        internal static Models.FechamentoModel ObterFechamento(DateTime referencia)
        {
            Classe.code.clMovimentacao.Movimentacao_Historico_Vendas mvh = new Classe.code.clMovimentacao.Movimentacao_Historico_Vendas()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                DInicial = referencia,
                DFinal = referencia
            };

            IEnumerable<Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.RetornoRelatorio> retoRelatorios = mvh.Registro_RetornoRelatorio(Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.TpBusca.FECHAMENTO);

            // RetNumero 1 marks a failed query, and RetTexto carries the reason, which becomes the
            // exception message.
            if (mvh.RetNumero == 1) throw new Exception("Erro ao localizar fechamentos: " + mvh.RetTexto);

            return new()
            {
                FechaVentas = referencia,
                CantidadCancelaciones = retoRelatorios.Sum(s => s.QtdCanc),
                CantidadMovimientos = retoRelatorios.Sum(s => s.QtdItens),
                MontoCancelaciones = retoRelatorios.Sum(s => s.VCanc),
                MontoVentaLiquida = retoRelatorios.Sum(s => s.VTot),
            };
        }
    }
}
