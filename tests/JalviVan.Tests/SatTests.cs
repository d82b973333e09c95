/*
 * Checks the SAT fiscal flow with a database on a closed port and a device library path that does
 * not exist. A pipe-separated device reply is parsed by EnviarDadosVenda and passed to
 * retEnvDadosVenda, which is expected to expose the decoded coupon XML and the messages. With no
 * device, sale, cancellation and printing are each expected to stop with RetNumero 1.
 */
using System;
using System.Text;
using JalviVan.Fit.Classe.code.sat;
using LorvaRix.Comunicacao.SAT.Retornos;
using Xunit;

namespace JalviVan.Tests
{
    public class SatTests
    {
        private const string Conexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1";

        private static cl006.Processos Processos()
        {
            // Each test gets a new Processos holding no reachable database and no loadable device
            // library.
            return new cl006.Processos(Conexao, 1, "123456789", 1, "/nao/existe/sat.so");
        }

        [Fact]
        public void VendaAutorizadaPeloSatGuardaOCupom()
        {
            string cfe = "<CFe><infCFe Id=\"CFe35261212345678000195590000001230000011234560\"><ide><nCFe>000123</nCFe></ide></infCFe></CFe>";
            // The seventh field carries the coupon XML in Base64; retEnvDadosVenda is expected to
            // return it decoded as RetXml.
            EnviarDadosVenda retorno = new EnviarDadosVenda("250001|06000|0000|Emitido com sucesso + conteudo notas.|0|Autorizado|"
                                                            + Convert.ToBase64String(Encoding.UTF8.GetBytes(cfe)) + "|20261213100000");
            cl006.Processos sat = Processos();

            // The session number passed, 250001, is the same as the first field of the reply.
            Assert.True(sat.retEnvDadosVenda(Guid.NewGuid(), 250001, null, retorno));
            Assert.Equal(0, sat.RetNumero);
            Assert.Equal(cfe, sat.RetXml);
            Assert.StartsWith("Emitido com sucesso + conteudo notas.", sat.RetTexto);
            Assert.Contains("Mensagem SEFAZ:Autorizado", sat.RetTexto);
        }

        [Fact]
        public void SemEquipamentoVendaECancelamentoNaoSaoEnviados()
        {
            cl006.Processos sat = Processos();

            Assert.False(sat.envDadosVenda(Guid.NewGuid(), 250002));
            Assert.Equal(1, sat.RetNumero);
            Assert.StartsWith("Não foi possível realizar uma conexão com o equipamento SAT. A venda não foi efetuada", sat.RetTexto);

            Assert.False(sat.cancDadosVenda(Guid.NewGuid(), Guid.NewGuid(), 250003));
            Assert.Equal(1, sat.RetNumero);
            Assert.StartsWith("Não foi possível realizar uma conexão com o equipamento SAT. O cancelamento não foi efetuado", sat.RetTexto);

            // The bare <CFe/> is expected to be refused for printing with the status message
            // checked below.
            sat.envImpressao("<CFe/>", "", 1, "N_GENERICO", "Mini", 48, "/tmp/nao-usado.txt", 2, 2);
            Assert.Equal(1, sat.RetNumero);
            Assert.Equal("O status atual do cupom não permite impressão.", sat.RetTexto);
        }
    }
}
