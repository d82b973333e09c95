/*
 * Exercises several WsRetaguarda client classes against ServidorLocal, whose handler function
 * builds each reply with Soap.Retorno or Soap.Falha. Each test calls one Registro_ method and
 * checks three things: the value it returns, the RetNumero and RetTexto the client keeps after the
 * call, and the request the server recorded. For that request it checks the path, the SOAPAction
 * header, the xSenha token and the zipped parameter XML that Soap.ParametrosZip unpacks. A SOAP
 * fault or an unreachable server is expected to show up as RetNumero 1 with text starting "Erro:
 * ", never as an exception.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CyveLix.Retaguarda.Code;
using Xunit;

namespace CyveLix.Tests
{
    public class WsRetaguardaTests
    {
        /// <summary>
        /// XML namespace of every fake reply; the SOAPAction asserted later is this value followed
        /// by the operation name.
        /// </summary>
        private const string Ns = "http://zenlenex.net.br/";

        [Fact]
        public void Produto_RetornarEstoque_EnviaXmlCompactadoComTokenELeRetorno()
        {
            // The handler ignores the request and always answers with an estoque element,
            // xRetNumero 0 and a success text.
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "retProdutoEstoque",
                new XElement("estoque", new XElement("qtd", "7.5")), ("xRetNumero", 0), ("xRetTexto", "Consulta OK"))))
            {
                // The URL includes the service path here so the recorded Caminho can be checked;
                // the other tests post to the bare server root.
                var ws = new WsRetaguarda.Produto { URL = srv.Url + "serviceretaguarda.asmx", Token = "TOKEN-LOJA" };

                // Arguments map as the assertions below show: domain, IdProduto 15, CodProduto,
                // then IdUsuario 3.
                XElement ret = ws.Registro_RetornarProdutoEstoque("loja1", 15, "789100", 3);

                Assert.Equal("7.5", ret.Element("qtd").Value);
                Assert.Equal(0, ws.RetNumero);
                Assert.Equal("Consulta OK", ws.RetTexto);

                // Unica is read as the single request this one call produced.
                var req = srv.Unica;
                Assert.Equal("/serviceretaguarda.asmx", req.Caminho);
                Assert.Contains("http://zenlenex.net.br/retProdutoEstoque", req.Cabecalhos["SOAPAction"]);
                var op = Soap.Operacao(req);
                Assert.Equal("retProdutoEstoque", op.Name.LocalName);
                // The token travels as the operation's own xSenha element, outside the compressed
                // parameters.
                Assert.Equal("TOKEN-LOJA", Soap.Valor(op, "xSenha"));
                // Parameters arrive compressed inside the operation; once unpacked, they form an
                // xmlIntegracao root with one child element per field.
                var par = Soap.ParametrosZip(op);
                Assert.Equal("xmlIntegracao", par.Name.LocalName);
                Assert.Equal("loja1", par.Element("Dominio").Value);
                Assert.Equal("3", par.Element("IdUsuario").Value);
                Assert.Equal("15", par.Element("IdProduto").Value);
                Assert.Equal("789100", par.Element("CodProduto").Value);
            }
        }

        [Fact]
        public void Produto_FalhaSoap_ViraRetNumero1SemExcecao()
        {
            // Every request gets a SOAP fault carrying the given message.
            using (var srv = new ServidorLocal(r => Soap.Falha("Token inválido")))
            {
                var ws = new WsRetaguarda.Produto { URL = srv.Url, Token = "X" };

                XElement ret = ws.Registro_RetornarProdutoEstoque("loja1", 1, "1", 1);

                // A fault yields a null result and RetNumero 1, with the fault message kept inside
                // RetTexto after the "Erro: " prefix.
                Assert.Null(ret);
                Assert.Equal(1, ws.RetNumero);
                Assert.StartsWith("Erro: ", ws.RetTexto);
                Assert.Contains("Token inválido", ws.RetTexto);
            }
        }

        [Fact]
        public void Status_ServidorForaDoAr_Retorna0ComRetNumero1()
        {
            int porta;
            // The port comes from a server that is disposed at once, so nothing is listening there
            // when the client calls.
            using (var srv = new ServidorLocal(r => null)) { porta = srv.Porta; }
            var ws = new WsRetaguarda.Status { URL = "http://127.0.0.1:" + porta + "/serviceretaguarda.asmx" };

            // On a connection failure, RetStatusServico returns 0 instead of throwing.
            Assert.Equal(0, ws.RetStatusServico());
            Assert.Equal(1, ws.RetNumero);
            Assert.StartsWith("Erro: ", ws.RetTexto);
        }

        [Fact]
        public void Caixa_SalvarRevisao_VerdadeiroSoQuandoOServidorDevolveDados()
        {
            var chave = Guid.NewGuid();
            bool devolver = true;
            // The devolver flag switches the reply between the two calls: data with RetNumero 0,
            // or null data with RetNumero 1.
            using (var srv = new ServidorLocal(r => devolver
                ? Soap.Retorno(Ns, "evSalvarRevisoesCaixa", new XElement("ok"), ("xRetNumero", 0), ("xRetTexto", "Salvo"))
                : Soap.Retorno(Ns, "evSalvarRevisoesCaixa", null, ("xRetNumero", 1), ("xRetTexto", "Caixa não encontrado"))))
            {
                var ws = new WsRetaguarda.Caixa { URL = srv.Url, Token = "T" };

                Assert.True(ws.Registro_SalvarRevisaoCaixa("loja1", chave, 10, 20));
                Assert.Equal("Salvo", ws.RetTexto);

                devolver = false;
                // With no data in the reply the method returns false, and RetNumero and RetTexto
                // are taken from the reply as sent.
                Assert.False(ws.Registro_SalvarRevisaoCaixa("loja1", chave, 10, 20));
                Assert.Equal(1, ws.RetNumero);
                Assert.Equal("Caixa não encontrado", ws.RetTexto);

                // Fields are checked on the first of the two recorded requests; the Guid key is
                // sent in its ToString form.
                var par = Soap.ParametrosZip(Soap.Operacao(srv.Recebidas.First()));
                Assert.Equal(chave.ToString(), par.Element("ChaveCaixa").Value);
                Assert.Equal("10", par.Element("IdRegCadastro").Value);
                Assert.Equal("20", par.Element("IdRegProdutos").Value);
            }
        }

        [Fact]
        public void Financeiro_SalvarPagamento_EnviaMasterLojaEXmlELeIdFinPag()
        {
            var idFinPag = Guid.NewGuid();
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "evSalvarPagamentoFinanceiro",
                new XElement("ret", new XElement("idFinPag", idFinPag)), ("xRetNumero", 0), ("xRetTexto", "OK"))))
            {
                // Id_Master and Id_LojaMaster are set on the client, not passed to the method, and
                // reach the parameters as IdMaster and IdLoja.
                var ws = new WsRetaguarda.Financeiro { URL = srv.Url, Token = "T", Id_Master = 4, Id_LojaMaster = 9 };
                var fin = new XElement("financeiro", new XElement("id", 77));

                // The Guid? result is read from the idFinPag element inside the reply data.
                Guid? ret = ws.Registro_SalvarPagamento("loja1", 2, "DOC-1", "Baixa", new DateTime(2024, 5, 6), 100.5m, 1m, 2m, fin);

                Assert.Equal(idFinPag, ret);
                var par = Soap.ParametrosZip(Soap.Operacao(srv.Unica));
                Assert.Equal("4", par.Element("IdMaster").Value);
                Assert.Equal("9", par.Element("IdLoja").Value);
                Assert.Equal("DOC-1", par.Element("NumDoc").Value);
                // The explicit decimal conversion parses the Valor text, so 100.5 must round-trip
                // exactly.
                Assert.Equal(100.5m, (decimal)par.Element("Valor"));
                // The passed financeiro element is embedded whole under XmlFinanceiro, not
                // flattened.
                Assert.Equal("77", par.Element("XmlFinanceiro").Element("financeiro").Element("id").Value);
            }
        }

        [Fact]
        public void Financeiro_RetornarAberto_EnviaSoOsFiltrosInformados()
        {
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "retFinanceiroAberto",
                new XElement("titulos"), ("xRetNumero", 0), ("xRetTexto", "OK"))))
            {
                var ws = new WsRetaguarda.Financeiro { URL = srv.Url, Token = "T" };

                // The null and empty-string filters are expected to be left out of the parameters
                // entirely rather than sent empty.
                Assert.NotNull(ws.Registro_RetornarFinanceiroAberto("loja1", 1, null, "123", "", new DateTime(2024, 1, 2, 3, 4, 5), null, Guid.Empty, 8));

                var par = Soap.ParametrosZip(Soap.Operacao(srv.Unica));
                Assert.Null(par.Element("IdCadastro"));
                Assert.Null(par.Element("NumCartao"));
                Assert.Null(par.Element("DFinal"));
                Assert.Equal("123", par.Element("DocCadastro").Value);
                // The start date is sent as text with the day before the month, followed by the
                // time.
                Assert.Equal("02/01/2024 03:04:05", par.Element("DInicial").Value);
            }
        }

        [Fact]
        public void Fidelidade_Processar_LevaOXmlDaVendaELeORetorno()
        {
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "evProcessarFidelidade",
                new XElement("fidelidade", new XElement("pontos", 120)), ("xRetNumero", 0), ("xRetTexto", "Pontuado"))))
            {
                var ws = new WsRetaguarda.Fidelidade { URL = srv.Url, Token = "T" };
                var venda = new XElement("venda", new XElement("total", "59.90"));

                // The sale element goes under ArquivoXml, the 2 under ColImpViaCliente and the
                // card password under SenhaCartao.
                XElement ret = ws.Registro_ProcessarFidelidade("loja1", venda, 2, "1234");

                Assert.Equal("120", ret.Element("pontos").Value);
                var par = Soap.ParametrosZip(Soap.Operacao(srv.Unica));
                Assert.Equal("59.90", par.Element("ArquivoXml").Element("venda").Element("total").Value);
                Assert.Equal("2", par.Element("ColImpViaCliente").Value);
                Assert.Equal("1234", par.Element("SenhaCartao").Value);
            }
        }

        [Fact]
        public void Movimentacao_UltimoNumeroEStatus_LeemOsCamposDoRetorno()
        {
            var idStatus = Guid.NewGuid();
            // One client makes two different calls here, so the handler picks the reply by the
            // operation name in the request.
            using (var srv = new ServidorLocal(r => Soap.Operacao(r).Name.LocalName == "retNNfMovimentacaoAtual"
                ? Soap.Retorno(Ns, "retNNfMovimentacaoAtual", new XElement("ret", new XElement("ultNNF", 4521)), ("xRetNumero", 0), ("xRetTexto", "OK"))
                : Soap.Retorno(Ns, "evSalvarMovStatus", new XElement("ret", new XElement("mov_idStatus", idStatus)), ("xRetNumero", 0), ("xRetTexto", "OK"))))
            {
                var ws = new WsRetaguarda.Movimentacao { URL = srv.Url, Token = "T", Id_Master = 1, Id_LojaMaster = 2 };

                // The last invoice number is read as an int from the ultNNF element.
                Assert.Equal(4521, ws.Registro_RetornarNNfUltimaMov("loja1", 65, 3, 2));
                // Only xRetTexto is passed by name; the optional parameters left at their defaults
                // are expected not to appear, as NRef and ArqXml show.
                Assert.Equal(idStatus, ws.Registro_SalvarMovStatus("loja1", Guid.NewGuid(), 5, xRetTexto: "Autorizado"));

                // Last() is the SalvarMovStatus request, the second of the two sent.
                var par = Soap.ParametrosZip(Soap.Operacao(srv.Recebidas.Last()));
                Assert.Equal("5", par.Element("TpStatus").Value);
                Assert.Equal("Autorizado", par.Element("RetTexto").Value);
                Assert.Null(par.Element("NRef"));
                Assert.Null(par.Element("ArqXml"));
            }
        }
    }
}
