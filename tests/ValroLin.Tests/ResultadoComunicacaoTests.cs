/*
 * Checks how ResultadoComunicacao parses a terminal reply of "NNN-NNN = value" lines joined with
 * Environment.NewLine. Known fields land in their properties. Quoted receipt lines lose their
 * quotes and are joined, each followed by a newline. An empty reply leaves the object on its
 * defaults.
 */
using System;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using Xunit;

namespace ValroLin.Tests
{
    public class ResultadoComunicacaoTests
    {
        private static string Resposta(params string[] linhas)
        {
            // Builds the reply text in the same line layout the constructor reads.
            return string.Join(Environment.NewLine, linhas);
        }

        [Fact]
        public void LeRespostaDoTerminalEDivideOComprovanteEntreAsVias()
        {
            var id = Guid.NewGuid();
            var r = new ResultadoComunicacao(id, ResultadoComunicacao.tpComunicacao.Venda, StatusTransacao.Aberta, "1", Resposta(
                "000-000 = CNC",
                "001-000 = 1012101500",
                "009-000 = 0",
                "010-000 = REDECARD",
                "012-000 = 000000123456",
                "029-001 = \"AB\"",
                "029-002 = \"CD\"",
                "030-000 = TRANSACAO APROVADA",
                "729-000 = 2",
                "999-999 = 0"));

            Assert.Equal(id, r.IdTef);
            Assert.Equal(ResultadoComunicacao.tpOperacao.CNC, r._000_Comando);
            Assert.Equal("1012101500", r._001_Identificacao);
            Assert.Equal("0", r._009_Status);
            Assert.Equal("000000123456", r._012_NSU);
            Assert.Equal("TRANSACAO APROVADA", r._030_MsgOp);
            Assert.Equal(2, r._729_statusConf);

            // AB and CD are unquoted and each followed by a newline. With no 713 or 715 fields,
            // that combined receipt is split at its midpoint: the first half for the store, the
            // second for the customer.
            string via = "AB" + Environment.NewLine + "CD" + Environment.NewLine;
            Assert.Equal(via, r._029_ImpVia);
            Assert.Equal(via.Substring(0, via.Length / 2), r._715_viaEstab);
            Assert.Equal(via.Substring(via.Length / 2), r._713_viaCliente);
        }

        [Fact]
        public void ViasEnviadasEmCamposPropriosNaoSaoSubstituidasPeloComprovante()
        {
            var r = new ResultadoComunicacao(null, ResultadoComunicacao.tpComunicacao.Venda, StatusTransacao.Aberta, "1", Resposta(
                "000-000 = XYZ",
                "029-001 = GERAL",
                "713-001 = CLIENTE 1",
                "713-002 = CLIENTE 2",
                "715-001 = LOJA"));

            // An unrecognised command such as XYZ comes back as ATV.
            Assert.Equal(ResultadoComunicacao.tpOperacao.ATV, r._000_Comando);
            // When 713 and 715 lines are present, they fill the two receipts and the 029 text is
            // not split into them.
            Assert.Equal("CLIENTE 1" + Environment.NewLine + "CLIENTE 2" + Environment.NewLine, r._713_viaCliente);
            Assert.Equal("LOJA" + Environment.NewLine, r._715_viaEstab);
        }

        [Fact]
        public void RespostaVaziaDeixaTudoNoPadrao()
        {
            var r = new ResultadoComunicacao(Guid.NewGuid(), ResultadoComunicacao.tpComunicacao.Cancelamento, StatusTransacao.Confirmada, "1", "");

            // An id and Confirmada are passed in, yet empty text gives a null IdTef, status Aberta
            // and a null _arquivo.
            Assert.Null(r.IdTef);
            Assert.Equal(StatusTransacao.Aberta, r.IndStatusComunicacao);
            Assert.Null(r._arquivo);
        }
    }
}
