using System;
using System.Xml.Linq;
using CyveLix.Master.Code;
using Xunit;

namespace CyveLix.Tests
{
    public class WsMasterTests
    {
        private const string Ns = "http://zenlenex.net.br/";
        private const string NsConfig = "http://config.zenlenex.example/zenlenex_config";

        [Fact]
        public void Consultas_Cep_EnviaOCepEscapadoELeOEndereco()
        {
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "retConsultaCep",
                new XElement("endereco", new XElement("xMun", "SUZANO")), ("xRetNumero", 0), ("xRetTexto", "CEP localizado"))))
            {
                var ws = new WsMaster.Consultas { URL = srv.Url + "serviceMaster.asmx" };

                // The characters < and & check that the CEP is escaped inside xXmlParametros and
                // arrives intact.
                XElement ret = ws.Registro_Localizar_CEP("08630<&>000");

                Assert.Equal("SUZANO", ret.Element("xMun").Value);
                Assert.Equal(0, ws.RetNumero);
                Assert.Equal("CEP localizado", ws.RetTexto);

                var req = srv.Unica;
                Assert.Contains("http://zenlenex.net.br/retConsultaCep", req.Cabecalhos["SOAPAction"]);
                var op = Soap.Operacao(req);
                // In these services xXmlParametros is plain XML text, unlike the compressed
                // xBytesParametros in the Retaguarda services.
                var par = XElement.Parse(Soap.Valor(op, "xXmlParametros"));
                Assert.Equal("08630<&>000", par.Element("CEP").Value);
                // A password is sent even though the test never sets one.
                Assert.False(string.IsNullOrEmpty(Soap.Valor(op, "xSenha")));
            }
        }

        [Fact]
        public void Consultas_Ncm_SemUfUsaSP()
        {
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "retConsultaNCM",
                new XElement("ncms", new XElement("ncm", "61091000")), ("xRetNumero", 0), ("xRetTexto", "OK"))))
            {
                var ws = new WsMaster.Consultas { URL = srv.Url };

                // No UF is passed, so the client must fill in "SP".
                XElement ret = ws.Registro_Localizar_NCM("6109", "camiseta", 10);

                Assert.Equal("61091000", ret.Element("ncm").Value);
                var par = XElement.Parse(Soap.Valor(Soap.Operacao(srv.Unica), "xXmlParametros"));
                Assert.Equal("6109", par.Element("Codigo").Value);
                Assert.Equal("camiseta", par.Element("Descricao").Value);
                Assert.Equal("10", par.Element("QtdeRegistros").Value);
                Assert.Equal("SP", par.Element("Uf").Value);
            }
        }

        /// <summary>
        /// The terminal key is the licence check: the local server refuses it, and the refusal has
        /// to reach the caller as RetNumero 1 with the server's text and no data.
        /// </summary>
        [Fact]
        public void Consultas_ChaveTerminal_RecusaDoServidorChegaAoChamador()
        {
            using (var srv = new ServidorLocal(r => Soap.Retorno(Ns, "retConsultaChaveTerminal",
                null, ("xRetNumero", 1), ("xRetTexto", "Chave de terminal não autorizada"))))
            {
                var ws = new WsMaster.Consultas { URL = srv.Url };

                XElement ret = ws.Registro_Localizar_ChaveTerminal(WsMaster.Consultas.TpTerminal.PDV, "CHAVE-PDV", "PARAMS", true, false, false);

                Assert.Null(ret);
                Assert.Equal(1, ws.RetNumero);
                Assert.Equal("Chave de terminal não autorizada", ws.RetTexto);
                var par = XElement.Parse(Soap.Valor(Soap.Operacao(srv.Unica), "xXmlParametros"));
                // TpTerminal.PDV is sent as its number, 4, and the boolean as "True", its ToString
                // text.
                Assert.Equal("4", par.Element("TpTerm").Value);
                Assert.Equal("CHAVE-PDV", par.Element("ChaveTerminal").Value);
                Assert.Equal("True", par.Element("CadastrarChave").Value);
            }
        }

        [Fact]
        public void Consultas_ServidorForaDoAr_DaMensagemDeConexao()
        {
            int porta;
            // The server is disposed at once, so nothing listens on the port and the responder
            // never runs.
            using (var srv = new ServidorLocal(r => null)) { porta = srv.Porta; }
            var ws = new WsMaster.Consultas { URL = "http://127.0.0.1:" + porta + "/serviceMaster.asmx" };

            Assert.Null(ws.Registro_Localizar_CEP("08630000"));
            Assert.Equal(1, ws.RetNumero);
            // A connection failure must give exactly this text and RetNumero 1, not an exception.
            Assert.Equal("Erro ao Comunicar com o WebService, Verificar conexão com a Internet.", ws.RetTexto);
        }

        [Fact]
        public void Config_RetornaCaixaConfig_ExigeSenhaELeOTextoDoServico()
        {
            // This service uses another namespace, returns a plain string and names its out
            // parameters nRetId and tcRet.
            using (var srv = new ServidorLocal(r => Soap.Retorno(NsConfig, "RetornaCaixaConfig",
                "<caixa><cfg>1</cfg></caixa>", ("nRetId", 1), ("tcRet", "OK"))))
            {
                var cfg = new Config { UrlAtualizacao = srv.Url + "consultas.asmx" };

                // An empty password is refused locally with "Digite a Senha" before any request is
                // made.
                Assert.Null(cfg.RetornaCaixaConfig(""));
                Assert.Equal("Digite a Senha", cfg.RetTexto);
                Assert.Empty(srv.Recebidas);

                Assert.Equal("<caixa><cfg>1</cfg></caixa>", cfg.RetornaCaixaConfig("SENHA"));
                Assert.Equal(0, cfg.RetNumero);
                var op = Soap.Operacao(srv.Unica);
                Assert.Equal(XName.Get("RetornaCaixaConfig", NsConfig), op.Name);
                Assert.Equal("SENHA", Soap.Valor(op, "xSenha"));
            }
        }
    }
}
