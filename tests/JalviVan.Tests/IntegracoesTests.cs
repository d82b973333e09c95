/*
 * Tests the integration clients against a local ServidorHttp. Each server answers every request
 * with the status, body and content type chosen by the test's function, and Proximo hands over the
 * recorded requests one at a time so their method, path, headers and body can be checked.
 * MergeVasilhamesProd, GerarValeEstorno and ToDataTable are called directly on in-memory lists.
 * clPosLog is checked against a plain TcpListener that plays the DVR. The last test checks a guard
 * in clSync.Envios that rejects a call before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels;
using JalviVan.Fit.Classe.code.propaganda;
using JalviVan.Fit.Classe.code.propaganda.model;
using JalviVan.Fit.Classe.DvrIntelbras;
using JalviVan.Fit.Classe.linq;
using Xunit;

namespace JalviVan.Tests
{
    public class IntegracoesTests
    {
        [Fact]
        public void VasilhamesSaoBuscadosPelosCodigosNaApi()
        {
            // The API returns one item, matching both codes asked for.
            string json = "[{\"Id\":\"" + Guid.NewGuid() + "\",\"Codigo\":\"GARRAFAO\",\"Valor\":12.5,\"ListaProdutos\":[\"789100\"],\"Vasilhame\":\"Garrafão 20L\"}]";
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(200, json, "application/json")))
            {
                // The server's Url ends with '/' and the asserted paths begin with '/', so
                // trimming avoids a double slash.
                VasilhameService service = new VasilhameService(api.Url.TrimEnd('/'), "chave-do-pdv");
                var retorno = service.Vasilhame.Registro_BuscarVasilhames("GARRAFAO", "789100");

                Assert.True(retorno.success, retorno.message);
                Assert.Equal("Garrafão 20L", retorno.retorno.Single().Vasilhame);
                Pedido pedido = api.Proximo();
                Assert.Equal("/api/vale/produtoVasilhame/codigos", pedido.Caminho);
                // Each code is followed by ';', including the last one, so the two codes become
                // "GARRAFAO;789100;".
                Assert.Equal("GARRAFAO;789100;", pedido.Cabecalhos["codigos"]);
                // The key is sent as the raw Authorization value, with no scheme in front of it.
                Assert.Equal("chave-do-pdv", pedido.Cabecalhos["Authorization"]);
            }

            string erro = "{\"Title\":\"Vasilhame não encontrado\"}";
            // A 404 whose body has a Title returns success false, with that Title as the message.
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(404, erro, "application/json")))
            {
                var retorno = new VasilhameService(api.Url.TrimEnd('/'), "chave-do-pdv").Vasilhame.Registro_BuscarVasilhames(Guid.NewGuid());
                Assert.False(retorno.success);
                Assert.Equal("Vasilhame não encontrado", retorno.message);
            }
        }

        [Fact]
        public void ValeTrocaUtilizadoNoPagamentoVoltaComOStatusDoServico()
        {
            Guid idVale = Guid.NewGuid(), idFaturaPag = Guid.NewGuid();
            string vale = "{\"response\":{\"Id\":\"" + idVale + "\",\"NroVale\":\"12345678901234567890\",\"Valor\":30.0,\"LogStatus\":[{\"Status\":2,\"ReferenceID\":\"" + idFaturaPag + "\"}]}}";
            // PUT calls get the status body. Every other call gets the vale, whose LogStatus
            // already shows it as used for this payment.
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(200, p.Metodo == "PUT" ? "{\"response\":{\"Status\":2}}" : vale, "application/json")))
            {
                ZenlenexVale servico = new ZenlenexVale(api.Url.TrimEnd('/'));
                Vale usado = servico.UtilizarVale("12345678901234567890", "12345678909", idFaturaPag, Guid.NewGuid(), 30m, 15, 1, "caixa", new Vale { Id = idVale });

                Assert.Equal(0, servico.RetNumero);
                Assert.Equal(ValeStatus.TpStatus.Utilizado, usado.LogStatus.Single().Status);
                Pedido status = api.Proximo();
                Assert.Equal("PUT", status.Metodo);
                Assert.Equal("/api/vale/" + idVale + "/status", status.Caminho);
                var corpo = Newtonsoft.Json.Linq.JObject.Parse(status.Corpo);
                // The PUT body carries the Utilizado status as its integer value and the payment
                // id as ReferenceID.
                Assert.Equal((int)ValeStatus.TpStatus.Utilizado, (int)corpo["Status"]);
                Assert.Equal(idFaturaPag.ToString(), (string)corpo["ReferenceID"]);
                // A request for the vale by its number is recorded after the status PUT.
                Assert.Equal("/api/vale/12345678901234567890", api.Proximo().Caminho);
            }

            // A 400 whose body has validations makes UtilizarVale return null, set RetNumero to 1
            // and put the validations text into RetTexto.
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(400, "{\"validations\":\"Vale já utilizado\"}", "application/json")))
            {
                ZenlenexVale servico = new ZenlenexVale(api.Url.TrimEnd('/'));
                Assert.Null(servico.UtilizarVale("1", "2", Guid.NewGuid(), null, 1m, 1, 1, "caixa", new Vale { Id = Guid.NewGuid() }));
                Assert.Equal(1, servico.RetNumero);
                Assert.Equal("Vale já utilizado", servico.RetTexto);
            }
        }

        [Fact]
        public void VendaCasaComVasilhamePeloEanOuPeloCodigo()
        {
            List<ProdutoVasilhame> vasilhames = new List<ProdutoVasilhame>
            {
                new ProdutoVasilhame { Codigo = "GARRAFAO", ListaProdutos = new List<string> { "789100" } },
                new ProdutoVasilhame { Codigo = "ENGRADADO", ListaProdutos = new List<string>() }
            };
            List<vwMovProd> venda = new List<vwMovProd>
            {
                new vwMovProd { prod_cProd = "10", prod_cEan = "789100", prod_qCom = 1 },
                new vwMovProd { prod_cProd = "ENGRADADO", prod_cEan = "", prod_qCom = 2 },
                new vwMovProd { prod_cProd = "99", prod_cEan = "000", prod_qCom = 1 }
            };

            // Item "10" matches GARRAFAO through its EAN in ListaProdutos. The item coded
            // "ENGRADADO" matches by code, since that vasilhame lists no products. Item "99" with
            // EAN "000" matches nothing.
            var merge = VasilhameService.MergeVasilhamesProd(vasilhames, venda);

            // The result follows the order of the sale, and the unmatched item is left out.
            Assert.Equal(new[] { "10", "ENGRADADO" }, merge.Select(x => x.ProdMov.prod_cProd).ToArray());
            Assert.Equal(new[] { "GARRAFAO", "ENGRADADO" }, merge.Select(x => x.ProdutoVasilhame.Codigo).ToArray());
        }

        [Fact]
        public void ValeDeEstornoFicaSoComOsItensDaVenda()
        {
            List<ProdutoVasilhame> vasilhames = new List<ProdutoVasilhame>
            {
                new ProdutoVasilhame { Codigo = "GARRAFAO", ListaProdutos = new List<string> { "789100" } },
                new ProdutoVasilhame { Codigo = "ENGRADADO", ListaProdutos = new List<string>() }
            };
            List<vwMovProd> venda = new List<vwMovProd> { new vwMovProd { prod_cProd = "10", prod_cEan = "789100", prod_qCom = 2 } };
            Vale recebido = new Vale
            {
                Valor = 35m,
                TrocaItens = new List<ValeTrocaItens>
                {
                    new ValeTrocaItens { CodProduto = "ENGRADADO", QCom = 1, VProd = 10m },
                    new ValeTrocaItens { CodProduto = "GARRAFAO", QCom = 2, VProd = 25m }
                }
            };

            // The sale holds only GARRAFAO. Of the vale's 35, made of ENGRADADO 10 and GARRAFAO
            // 25, only the GARRAFAO line remains, and the vale's value is expected to equal what
            // its items add up to.
            Vale estorno = VasilhameService.GerarValeEstorno(recebido, 25m, vasilhames, venda, null);

            Assert.Equal(new[] { "GARRAFAO" }, estorno.TrocaItens.Select(x => x.CodProduto).ToArray());
            Assert.Equal(estorno.Valor, estorno.TrocaItens.Sum(x => x.VProd));
        }

        [Fact]
        public void TabelaDeVasilhamesTemOsTiposDasPropriedades()
        {
            // Only Codigo, Valor and Status are set. The Id left unset must still produce a
            // Guid-typed column.
            var tabela = new List<ProdutoVasilhame> { new ProdutoVasilhame { Codigo = "GARRAFAO", Valor = 12.5m, Status = StatusProdutoVasilhame.Ativado } }.ToDataTable();

            Assert.Equal(typeof(string), tabela.Columns["Codigo"].DataType);
            Assert.Equal(typeof(decimal), tabela.Columns["Valor"].DataType);
            Assert.Equal(typeof(Guid), tabela.Columns["Id"].DataType);
            // The unset Id is stored as DBNull in that Guid column.
            Assert.Equal(DBNull.Value, tabela.Rows[0]["Id"]);
            Assert.Equal(12.5m, tabela.Rows[0]["Valor"]);
            // Status is stored as the enum, so ToString gives its name.
            Assert.Equal("Ativado", tabela.Rows[0]["Status"].ToString());
        }

        [Fact]
        public void PropagandasDoClienteVemDaApi()
        {
            string json = "{\"RetTexto\":\"OK\",\"response\":[{\"Id\":\"" + Guid.NewGuid() + "\",\"Html\":\"<p>Oferta</p>\",\"Descricao\":\"Oferta da semana\",\"TempoExibicao\":5}]}";
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(200, json, "application/json")))
            {
                // Item1 holds the parsed list and Item3 the HTTP status.
                var retorno = new clPropaganda.Propaganda(api.Url.TrimEnd('/')).BuscarPropaganda("12345678000195");

                Assert.Equal(HttpStatusCode.OK, retorno.Item3);
                Assert.Equal("Oferta da semana", retorno.Item1.Single().Descricao);
                Pedido pedido = api.Proximo();
                // The tax id goes in the Cnpj query parameter, and the request also asks for
                // Local=0,1.
                Assert.Equal("/api/Anuncio/Cliente?Cnpj=12345678000195&Local=0,1", pedido.Caminho);
                Assert.False(string.IsNullOrEmpty(pedido.Cabecalhos["pass"]));
            }
        }

        [Fact]
        public void LeituraJaConfirmadaEAtualizadaPeloId()
        {
            Guid id = Guid.NewGuid();
            string json = "{\"RetTexto\":\"OK\",\"response\":{\"Id\":\"" + id + "\"}}";
            using (ServidorHttp api = new ServidorHttp(p => Tuple.Create(200, json, "application/json")))
            {
                // A read confirmation is sent as a PUT to the answer's own id.
                var retorno = new clPropaganda.Propaganda(api.Url.TrimEnd('/')).ConfirmarLeitura(new clAnuncioResposta { Id = id });

                Assert.Equal(HttpStatusCode.OK, retorno.Item3);
                Pedido pedido = api.Proximo();
                Assert.Equal("PUT", pedido.Metodo);
                Assert.Equal("/api/Respostas/" + id, pedido.Caminho);
            }
        }

        [Fact]
        public void LinhasDoCupomChegamAoDvrUmaVezCada()
        {
            // Port 0 lets the system choose a free port, which is read back for clPosLog.
            TcpListener dvr = new TcpListener(IPAddress.Loopback, 0);
            dvr.Start();
            int porta = ((IPEndPoint)dvr.LocalEndpoint).Port;
            try
            {
                using (clPosLog posLog = new clPosLog("127.0.0.1", porta, true, 1000))
                {
                    posLog.Enviar("ITEM 1 ARROZ 5KG");
                    // This line differs from the first only in letter case and the trailing CRLF,
                    // yet it must not arrive as a second line.
                    posLog.Enviar("item 1 arroz 5kg\r\n");
                    posLog.Enviar("TOTAL 20,00");

                    // The connection is completed in the listener's backlog before AcceptTcpClient
                    // picks it up, so the lines sent earlier are waiting to be read.
                    using (TcpClient conexao = dvr.AcceptTcpClient())
                    {
                        // The timeout makes ReadLine fail rather than hang if a line never comes.
                        conexao.ReceiveTimeout = 10000;
                        StreamReader leitor = new StreamReader(conexao.GetStream(), Encoding.UTF8);
                        Assert.Equal("ITEM 1 ARROZ 5KG", leitor.ReadLine());
                        // The repeat within the duplicate window was dropped.
                        Assert.Equal("TOTAL 20,00", leitor.ReadLine());
                    }
                }
            }
            finally
            {
                // Stopping in finally frees the port even when an assert fails.
                dvr.Stop();
            }
        }

        [Fact]
        public void LinhaDepoisQueODvrFechaAConexaoChegaPelaNovaConexao()
        {
            TcpListener dvr = new TcpListener(IPAddress.Loopback, 0);
            dvr.Start();
            int porta = ((IPEndPoint)dvr.LocalEndpoint).Port;
            try
            {
                using (clPosLog posLog = new clPosLog("127.0.0.1", porta, true, 1000))
                {
                    posLog.Enviar("CUPOM 7 ABERTO");
                    // Disposing this client at the end of the block closes the connection from the
                    // DVR side.
                    using (TcpClient conexao = dvr.AcceptTcpClient())
                    {
                        conexao.ReceiveTimeout = 10000;
                        Assert.Equal("CUPOM 7 ABERTO", new StreamReader(conexao.GetStream(), Encoding.UTF8).ReadLine());
                    }
                    // The DVR has closed the idle connection before the next line.
                    System.Threading.Thread.Sleep(300);
                    posLog.Enviar("CUPOM 7 FECHADO");

                    // An asynchronous accept with a 15-second bound, so a sender that never
                    // reconnects fails the test instead of blocking it.
                    var aceite = dvr.AcceptTcpClientAsync();
                    Assert.True(aceite.Wait(15000), "A conexão fechada pelo DVR não foi reaberta.");
                    using (TcpClient conexao = aceite.Result)
                    {
                        conexao.ReceiveTimeout = 10000;
                        // The line sent after the close must arrive whole on the new connection.
                        Assert.Equal("CUPOM 7 FECHADO", new StreamReader(conexao.GetStream(), Encoding.UTF8).ReadLine());
                    }
                }
            }
            finally
            {
                dvr.Stop();
            }
        }

        [Fact]
        public void PagamentoS2PaySemParametrosNaoEEnviado()
        {
            // Port 1 on loopback has nothing listening, so any request that did go out would fail.
            clSync.Envios envios = new clSync.Envios("loja", "http://127.0.0.1:1/syncservice/");
            // Guid.Empty as the second id is rejected as incorrect parameters before any request
            // is made.
            envios.Registro_EnviarPagamentoS2Pay("http://127.0.0.1:1/", Guid.NewGuid(), Guid.Empty, "chave");
            Assert.Equal(1, envios.RetNumero);
            Assert.Equal("Parametros informados incorretos", envios.RetTexto);
        }
    }
}
