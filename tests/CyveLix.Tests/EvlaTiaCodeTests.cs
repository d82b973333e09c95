using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvlaTia.Code;
using EvlaTia.Modelos;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CyveLix.Tests
{
    public class EvlaTiaCodeTests
    {
        private static RequisicaoDanfe NovaRequisicao()
        {
            return new RequisicaoDanfe
            {
                XmlNFe = "<nfeProc><NFe/></nfeProc>",
                CasasValor = 2,
                CasasQtde = 3,
                Colunas = 1,
                EnderecoConsultaChaveNFCe = "http://consulta.example/chave",
                Saida = TpArquivo.PDF,
                TpSituacao = TpSituacao.Autorizada,
                TpDanfe = TpDanfe.DanfeMini,
                ModeloImpressora = ModeloImpressora.Mini_UmaLinha
            };
        }

        /// <summary>
        /// Every API reply in these tests is JSON; xStatus lets a case return an error status with
        /// a body.
        /// </summary>
        private static Resposta Json(string xJson, int xStatus = 200)
        {
            return Resposta.Texto(xJson, "application/json; charset=utf-8", xStatus);
        }

        [Fact]
        public void GerarDanfe_PostaOModeloComLogoEToken()
        {
            // The logo is a real temporary file because this overload takes a path and reads the
            // bytes itself.
            string logo = Path.GetTempFileName();
            File.WriteAllBytes(logo, new byte[] { 1, 2, 3, 4 });
            try
            {
                using (var srv = new ServidorLocal(r => Json("{\"RetNumero\":0,\"RetTexto\":\"Danfe gerado\",\"Result\":\"JVBERi0=\",\"ResultType\":1}")))
                {
                    var cliente = new EvlaTiaCode(srv.Url, 30);

                    RespostaDanfe resp = cliente.GerarDanfe(NovaRequisicao(), logo, null);

                    Assert.Equal(0, resp.RetNumero);
                    Assert.Equal("JVBERi0=", resp.Result);
                    Assert.Equal(TpArquivo.PDF, resp.ResultType);
                    // The client prefixes the server's RetTexto with "Sucesso, " when the call
                    // succeeds.
                    Assert.Equal("Sucesso, Danfe gerado", cliente.RetTexto);
                    Assert.Equal(0, cliente.RetNumero);

                    var req = srv.Unica;
                    Assert.Equal("POST", req.Metodo);
                    Assert.Equal("/api/Danfe/GerarDanfe", req.Caminho);
                    Assert.StartsWith("application/json", req.Cabecalhos["Content-Type"]);
                    Assert.Contains("application/json", req.Cabecalhos["Accept"]);
                    // The Authorization header must pass the same check that the web services use
                    // for their passwords.
                    Assert.True(TorleRix.Util.clPropriedades.Registro_ValidarSenhaWS(req.Cabecalhos["Authorization"], "", -1));
                    var json = JObject.Parse(req.Texto);
                    Assert.Equal("<nfeProc><NFe/></nfeProc>", (string)json["XmlNFe"]);
                    Assert.Equal(2, (int)json["CasasValor"]);
                    Assert.Equal(3, (int)json["CasasQtde"]);
                    // The file's bytes travel as base64 in arquivoImagem. modeloRpt is null
                    // because no report model was passed.
                    Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3, 4 }), (string)json["arquivoImagem"]);
                    Assert.Equal(JTokenType.Null, json["modeloRpt"].Type);
                    Assert.Equal((int)TpArquivo.PDF, (int)json["Saida"]);
                    Assert.Equal((int)TpSituacao.Autorizada, (int)json["TpSituacao"]);
                    Assert.Equal((int)TpDanfe.DanfeMini, (int)json["TpDanfe"]);
                    Assert.Equal((int)ModeloImpressora.Mini_UmaLinha, (int)json["ModeloImpressora"]);
                }
            }
            finally
            {
                File.Delete(logo);
            }
        }

        [Fact]
        public void GerarDanfe_LogoAcimaDoLimiteNaoChamaAApi()
        {
            string logo = Path.GetTempFileName();
            // A logo of this size is over the limit, so the client must refuse it before any
            // request is made.
            File.WriteAllBytes(logo, new byte[1148577]);
            try
            {
                using (var srv = new ServidorLocal(r => Json("{}")))
                {
                    var cliente = new EvlaTiaCode(srv.Url, 30);

                    RespostaDanfe resp = cliente.GerarDanfe(NovaRequisicao(), logo, null);

                    Assert.Equal(1, resp.RetNumero);
                    // On this refusal Result is an empty string, not null.
                    Assert.Equal(string.Empty, resp.Result);
                    Assert.StartsWith("Imagem muito Grande", cliente.RetTexto);
                    Assert.Empty(srv.Recebidas);
                }
            }
            finally
            {
                File.Delete(logo);
            }
        }

        /// <summary>
        /// Each case covers one failure path: a 400 with a JSON body quotes the body and the status
        /// name, a 500 with an empty body reports an invalid return, and a 502 with HTML reports a
        /// deserialization error.
        /// </summary>
        [Theory]
        [InlineData(400, "{\"RetNumero\":1,\"RetTexto\":\"XML inválido\"}", "A Api retornou um erro,{\"RetNumero\":1,\"RetTexto\":\"XML inválido\"} Code: BadRequest")]
        [InlineData(500, "", "O retorno da Api esta invalida, Reponse Code :InternalServerError ")]
        [InlineData(502, "<html>gateway</html>", "Houve um problema para deserializar o objeto")]
        public void GerarDanfe_RespostaDeErroDaApi(int xStatus, string xCorpo, string xInicioMensagem)
        {
            using (var srv = new ServidorLocal(r => Json(xCorpo, xStatus)))
            {
                var cliente = new EvlaTiaCode(srv.Url, 30);

                // The cast to string selects the synchronous overload that takes a file path, not
                // the Uri overload that downloads from a blob.
                RespostaDanfe resp = cliente.GerarDanfe(NovaRequisicao(), (string)null, null);

                Assert.Equal(1, resp.RetNumero);
                Assert.Equal(1, cliente.RetNumero);
                Assert.StartsWith(xInicioMensagem, resp.RetTexto);
                Assert.Equal(resp.RetTexto, cliente.RetTexto);
            }
        }

        [Fact]
        public void GerarCCe_SemArquivosUsaOsBytesDaRequisicao()
        {
            using (var srv = new ServidorLocal(r => Json("{\"RetNumero\":0,\"RetTexto\":\"CCe gerada\",\"Result\":\"PDF\"}")))
            {
                var cliente = new EvlaTiaCode(srv.Url, 30);
                // With no file paths, the logo and report bytes are taken from the request and
                // sent as imgLogoCCe and rpt, which differ from the property names.
                var req = new RequisicaoCCe { ArquivoXml = "<nfe/>", ArquivoXmlCCe = "<cce/>", ImgLogoCCe = new byte[] { 9 }, ModeloRpt = new byte[] { 8, 7 } };

                RespostaCCe resp = cliente.GerarCCe(req, (string)null, null);

                Assert.Equal("PDF", resp.Result);
                Assert.Equal("Sucesso, CCe gerada", cliente.RetTexto);
                var enviada = srv.Unica;
                Assert.Equal("/api/CCe/GerarCCe", enviada.Caminho);
                var json = JObject.Parse(enviada.Texto);
                Assert.Equal("<nfe/>", (string)json["ArquivoXml"]);
                Assert.Equal("<cce/>", (string)json["ArquivoXmlCCe"]);
                Assert.Equal(Convert.ToBase64String(new byte[] { 9 }), (string)json["imgLogoCCe"]);
                Assert.Equal(Convert.ToBase64String(new byte[] { 8, 7 }), (string)json["rpt"]);
            }
        }

        [Fact]
        public async Task GerarDanfeAsync_BaixaOLogoDoBlobEEnviaNaRequisicao()
        {
            byte[] logo = { 5, 6, 7, 8, 9 };
            // One server plays both roles: GET requests act as the blob download and everything
            // else acts as the API.
            using (var srv = new ServidorLocal(r =>
            {
                if (r.Metodo == "GET")
                {
                    // These headers make the reply look like a Blob Storage Get Blob response to
                    // the storage client.
                    var blob = new Resposta { ContentType = "image/png", Corpo = logo };
                    blob.Cabecalhos["x-ms-blob-type"] = "BlockBlob";
                    blob.Cabecalhos["ETag"] = "\"0x8D1\"";
                    blob.Cabecalhos["Last-Modified"] = DateTime.UtcNow.ToString("R");
                    return blob;
                }
                return Json("{\"RetNumero\":0,\"RetTexto\":\"ok\",\"Result\":\"R\"}");
            }))
            {
                // BlobEndpoint points at the local server, so the logo download comes here and is
                // signed with this account.
                string chave = "DefaultEndpointsProtocol=http;AccountName=conta;AccountKey=" + Convert.ToBase64String(new byte[64]) + ";BlobEndpoint=" + srv.Url + "conta";
                var cliente = new EvlaTiaCode(srv.Url, 30);

                RespostaDanfe resp = await cliente.GerarDanfe(NovaRequisicao(), new Uri(srv.Url + "conta/logos/logo.png"), null, chave);

                Assert.Equal("R", resp.Result);
                var get = srv.Recebidas.Single(r => r.Metodo == "GET");
                Assert.Equal("/conta/logos/logo.png", get.Caminho);
                // A SharedKey signature for the account shows that the download used the
                // connection string.
                Assert.StartsWith("SharedKey conta:", get.Cabecalhos["Authorization"]);
                var json = JObject.Parse(srv.Recebidas.Single(r => r.Metodo == "POST").Texto);
                Assert.Equal(Convert.ToBase64String(logo), (string)json["arquivoImagem"]);
                Assert.Equal(1, (int)json["Colunas"]);
            }
        }

        [Fact]
        public async Task GerarDanfeAsync_SemEnderecoDoBlobEnviaSemLogo()
        {
            using (var srv = new ServidorLocal(r => Json("{\"RetNumero\":0,\"RetTexto\":\"ok\",\"Result\":\"R\"}")))
            {
                var cliente = new EvlaTiaCode(srv.Url, 30);

                // With no blob address, the call goes ahead without a logo, and the unusable
                // connection string does not stop it.
                RespostaDanfe resp = await cliente.GerarDanfe(NovaRequisicao(), null, null, "chave-invalida");

                Assert.Equal(0, resp.RetNumero);
                var json = JObject.Parse(srv.Unica.Texto);
                Assert.Equal(JTokenType.Null, json["arquivoImagem"].Type);
            }
        }
    }
}
