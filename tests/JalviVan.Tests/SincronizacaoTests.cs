/*
 * Exercises the sync client classes against the hosted sync WCF service and against the
 * ServidorHttp SOAP double. No database is reachable. In the WCF cases the checks show that
 * requests get past the service's parameter and password checks and fail only at the database
 * step. The web service case decodes what the client sent: Base64 text of compressed XML carrying
 * domain, file type, register key and sync type. A direct call to the reception errors class
 * checks the failure code with no server.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code;
using TorleRix.Util;
using Xunit;

namespace JalviVan.Tests
{
    public class SincronizacaoTests
    {
        [Fact]
        public void RevisaoDoCaixaVaiAoServicoDeSincronizacaoEVolta()
        {
            using (ServicoSincronizacao servico = new ServicoSincronizacao())
            {
                clSync.Retaguarda retaguarda = new clSync.Retaguarda(Guid.NewGuid(), "loja", servico.Url);

                // The revision is expected to succeed with RetNumero 0 even though the service has
                // no reachable database.
                Assert.True(retaguarda.Registro_EnviarRevisaoPDV(10, 20), retaguarda.RetTexto);
                Assert.Equal(0, retaguarda.RetNumero);
            }
        }

        [Fact]
        public void RecebimentoPorWebServicePedeCadastrosCompactadosEEntregaOArquivo()
        {
            Guid chave = Guid.NewGuid();
            // The reply payload is compressed with Zip.ComprimirArquivo and Base64-encoded into
            // retCadastrosResult, with xRetNumero 0 and OK as its status.
            byte[] arquivo = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes("<atualizacao><tbProdutoDados /></atualizacao>"));
            string resposta = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><retCadastrosResponse xmlns=\"http://zenlenex.net.br/\">"
                            + "<retCadastrosResult>" + Convert.ToBase64String(arquivo) + "</retCadastrosResult><xRetNumero>0</xRetNumero><xRetTexto>OK</xRetTexto>"
                            + "</retCadastrosResponse></s:Body></s:Envelope>";
            using (ServidorHttp servidor = new ServidorHttp(p => Tuple.Create(200, resposta, "text/xml; charset=utf-8")))
            {
                clSync.Recebimentos recebimentos = new clSync.Recebimentos(chave, "loja", servidor.Url + "v001/servicecadastros.asmx");
                recebimentos.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1";
                StringBuilder log = new StringBuilder();

                Assert.True(recebimentos.Registro_Receber(1, ref log));

                Pedido pedido = servidor.Proximo();
                // The SOAPAction header arrives in quotes and holds the namespace followed by the
                // operation name.
                Assert.Equal("\"http://zenlenex.net.br/retCadastros\"", pedido.Cabecalhos["SOAPAction"]);
                string parametros = XElement.Parse(pedido.Corpo).Descendants().First(x => x.Name.LocalName == "xBytesParametros").Value;
                // Unpacks the parameters in reverse order of packing: Base64 decode, decompress,
                // then parse the UTF-8 text as XML.
                XElement integracao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(Convert.FromBase64String(parametros))));
                Assert.Equal("loja", integracao.Element("Dominio").Value);
                Assert.Equal("50", integracao.Element("TpArquivo").Value);
                Assert.Equal(chave.ToString(), integracao.Element("ChaveCaixa").Value);
                Assert.Equal("1", integracao.Element("TpSync").Value);
            }
        }

        [Fact]
        public void EnvioDeVendaChegaAoServicoQueGravaNaRecepcao()
        {
            using (ServicoSincronizacao servico = new ServicoSincronizacao())
            {
                clSync.Envios envios = new clSync.Envios("loja", servico.Url);
                Guid? id = envios.Registro_EnvWS(1, 2, 3, Guid.NewGuid(), Guid.NewGuid(), clSync.Envios.TpLanc.Venda, clSync.Envios.TpComunicacao.Venda,
                                                 new XElement("venda", new XElement("nNF", 123)));

                // A null id with RetNumero 1 marks the failure; the two checks after it rule out
                // the messages of the earlier validation steps.
                Assert.Null(id);
                Assert.Equal(1, envios.RetNumero);
                // Past every check of the request and its password, the service reaches its database step.
                Assert.DoesNotContain("não Informado", envios.RetTexto);
                Assert.DoesNotContain("Senha", envios.RetTexto);
            }
        }

        [Fact]
        public void PendenciasDeVendasQueOBancoNaoRecebeVoltamComErro()
        {
            // Only the connection string to the closed port is set before the call.
            clRecepcao.Recepcao_Erros recepcao = new clRecepcao.Recepcao_Erros { StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1" };
            recepcao.Registro_TrazerPendenciasDeVendas();
            Assert.Equal(1, recepcao.RetNumero);
        }

        [Fact]
        public void RecebimentoPorWcfPassaPelasChecagensDoServico()
        {
            using (ServicoSincronizacao servico = new ServicoSincronizacao())
            {
                clSync.Recebimentos recebimentos = new clSync.Recebimentos(Guid.NewGuid(), "loja", servico.Url);
                recebimentos.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1";
                StringBuilder log = new StringBuilder();

                // Unlike the web service case, the WCF path fails at the database, yet the log
                // shows that the client reached the WCF step for the update XML.
                Assert.False(recebimentos.Registro_Receber(1, ref log));
                Assert.Equal(1, recebimentos.RetNumero);
                Assert.DoesNotContain("não Informado", recebimentos.RetTexto);
                Assert.DoesNotContain("Senha", recebimentos.RetTexto);
                Assert.Contains("Retorna XML de Atualização (WCF)", log.ToString());
            }
        }
    }
}
