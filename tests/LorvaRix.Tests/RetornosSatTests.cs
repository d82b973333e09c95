/*
 * Builds the SAT return classes from the pipe-separated strings returned by the SAT DLL and checks
 * the fields they expose. The first fields are always the session number, the five-digit operation
 * code (as in "06000" giving 6000) and, for commands that have one, an alert code, followed by the
 * message. The later fields depend on the command. Base64 fields are decoded as UTF-8. Funcoes is
 * also exercised with a DLL path that cannot be loaded.
 */
using System;
using System.Text;
using LorvaRix.Comunicacao.SAT;
using LorvaRix.Comunicacao.SAT.Retornos;
using Xunit;

namespace LorvaRix.Tests
{
    /// <summary>
    /// Parsing of the pipe-separated returns of the SAT DLL, and the library's answer when the DLL cannot be reached.
    /// </summary>
    public class RetornosSatTests
    {
        [Fact]
        public void AuthorisedSaleReturnCarriesTheDecodedXml()
        {
            // The sale XML from CupomSatTests is encoded here the way the DLL delivers it, so the
            // parsed Xml can be compared with its source.
            string b64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(CupomSatTests.Venda));
            var r = new EnviarDadosVenda("123456|06000|0000|Emitido com sucesso + conteúdo notas.|||" + b64
                + "|20170615143015|CFe35170612345678000195599000012340001231234561|20.00|12345678909|QRSIG");

            Assert.Equal(123456, r.Numero_Sessao);
            Assert.Equal(6000, r.Codigo_Operacao);
            Assert.Equal(0, r.Codigo_Alerta);
            Assert.Equal("Emitido com sucesso + conteúdo notas.", r.Mensagem_Operacao);
            Assert.Equal(CupomSatTests.Venda, r.Xml);
        }

        [Fact]
        public void RejectedSaleAndCancellationKeepTheirCodes()
        {
            // A rejected sale stops after the SEFAZ code and message. The missing XML field must
            // come back as an empty string, not null.
            var venda = new EnviarDadosVenda("654321|06098|0000|SAT em processamento. Tente novamente.|1999|Rejeição: erro não identificado");
            Assert.Equal(6098, venda.Codigo_Operacao);
            Assert.Equal(1999, venda.Codigo_Sefaz);
            Assert.Equal("Rejeição: erro não identificado", venda.Mensagem_Sefaz);
            Assert.Equal(string.Empty, venda.Xml);

            var canc = new CancelarUltimaVenda("111|07007|0000|Cancelamento não efetuado|1218|CF-e-SAT já cancelado");
            Assert.Equal(7007, canc.Codigo_Operacao);
            // In a cancellation the fifth field is read as Codigo_Cancelamento instead of a SEFAZ
            // code.
            Assert.Equal(1218, canc.Codigo_Cancelamento);
        }

        [Fact]
        public void ReturnsWithoutAlertCodeAndTheirExtraFields()
        {
            // ConsultarSAT has no alert code, so the message is the third field. The empty SEFAZ
            // field reads as 0.
            var consulta = new ConsultarSAT("42|08000|SAT em operação||");
            Assert.Equal(8000, consulta.Codigo_Operacao);
            Assert.Equal("SAT em operação", consulta.Mensagem_Operacao);
            Assert.Equal(0, consulta.Codigo_Sefaz);

            // The status reply has the network, memory, date and version fields in a fixed order.
            // Each assertion below checks one position of that order.
            var status = new ConsultarStatusOperacional("7|10000|Resposta com Sucesso.|||900001234|DHCP|192.168.0.50|00:11:22:33:44:55|255.255.255.0|192.168.0.1|8.8.8.8|8.8.4.4"
                + "|CONECTADO|ALTO|2 GB|200 MB|20170615143015|01.00.00|0.07|000123|000001|000123|20170615143015|20170615140000|20150101|20200101|0");
            Assert.Equal("900001234", status.CRet_NumeroSerie);
            Assert.Equal("00:11:22:33:44:55", status.CRet_MAC);
            Assert.Equal("192.168.0.1", status.CRet_Gateway);
            Assert.Equal("01.00.00", status.CRet_Versao_Software_Basico);
            Assert.Equal("000123", status.CRet_Ultimo_CFeSat);
            Assert.Equal("20200101", status.CRet_Vencimento);

            var teste = new TesteFimAFim("9|09000|Emitido com sucesso|||PENGZT48L0NGZT4=|20170615143015|000321|CFe35170612345678000195599000012340001231234561");
            // The document number stays a string, so its leading zeros are kept.
            Assert.Equal("000321", teste.NumDocFiscal);
            Assert.Equal("CFe35170612345678000195599000012340001231234561", teste.ChaveAcessoConsulta);

            var logs = new ExtrairLogs("3|15000|Transferência completa|||" + Convert.ToBase64String(Encoding.UTF8.GetBytes("linha 1\nlinha 2")));
            // The log file field is Base64 and comes back as the decoded text, line break
            // included.
            Assert.Equal("linha 1\nlinha 2", logs.Arquivo_Log);

            // This command does carry an alert code, "0000", so its message is the fourth field.
            var assinatura = new AssociarAssinatura("5|13001|0000|Código de ativação inválido||");
            Assert.Equal("Código de ativação inválido", assinatura.Mensagem_Operacao);
        }

        [Fact]
        public void SessionQueryNamesTheCommandOfTheQueriedSession()
        {
            var sessao = new ConsultarNumeroSessao("777|07000|0000|Cupom cancelado com sucesso|||");
            // The queried session's reply is named by its operation code. Here 07000 maps to the
            // cancel command.
            Assert.Equal("CancelarUltimaVenda", sessao.RetornoClasse);
            Assert.Equal(777, sessao.Numero_Sessao);
        }

        [Fact]
        public void UnreachableDllGivesNoReturnAndTheReason()
        {
            // The reply comes back empty, so callers go down their "driver only" path on RetNumero.
            var sat = new Funcoes { dllSat = "/nao/existe/SAT.dll" };
            // A return object comes back even on failure, with zero and empty fields instead of
            // null.
            CancelarUltimaVenda canc = sat.CancelarUltimaVenda(1, "12345678", "CFe35170612345678000195599000012340001231234561", "<CFeCanc/>");
            Assert.Equal(1, sat.RetNumero);
            Assert.StartsWith("Erro na comunicação com o SAT (CancelarUltimaVenda)", sat.RetTexto);
            Assert.Equal(0, canc.Codigo_Operacao);
            Assert.Equal(string.Empty, canc.Mensagem_Operacao);

            // An empty path is reported with its own message instead of the communication error.
            sat.dllSat = "";
            sat.BloquearSAT(2, "12345678");
            Assert.Contains("DLL do SAT não informada", sat.RetTexto);
        }
    }
}
