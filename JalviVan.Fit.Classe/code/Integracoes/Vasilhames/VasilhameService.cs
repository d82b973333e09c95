/*
 * Matches the items of a Vale against a sale's movement products and a catalog of ProdutoVasilhame
 * records, and reaches that catalog over HTTP. An instance keeps a base Uri and a key, builds a
 * fresh HttpClient with that key in the Authorization header for every call, and hands this
 * factory to its two nested clients. The static methods form a chain: GerarContraVale calls
 * ValidarVale, which may fall back to ConsultarValeDesativado and then calls MergeVasilhamesProd.
 * GerarValeEstorno builds a trimmed copy of a Vale for a given value. Products fetched remotely
 * are kept in the static ProdutosDesativados list, shared by every caller in the process.
 */
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames
{
    public class VasilhameService
    {
        /// <summary>
        /// Base address that every generated HttpClient is built on; the routes in Urls are
        /// relative to it.
        /// </summary>
        readonly Uri _uriService;
        /// <summary>
        /// Sent as the Authorization header value on every request.
        /// </summary>
        readonly string _chavePdv;

        /// <summary>
        /// Client for the ProdutoVasilhame routes; it reuses the factory below, so it gets a fresh
        /// authorized client per call.
        /// </summary>
        public VasilhameService.clVasilhame Vasilhame { get; }
        public VasilhameService.clVasilhameEstoque VasilhameEstoque { get; }

        /// <summary>
        /// Static cache of products fetched from the server by code, shared across all instances.
        /// It is created lazily by ConsultarValeDesativado or GerarValeEstorno and is only ever
        /// appended to.
        /// </summary>
        public static List<ProdutoVasilhame> ProdutosDesativados { get; set; }
        public VasilhameService(string uri, string chavePdv)
        {
            // The string overload parses the address here, so a malformed uri throws in the
            // constructor rather than on the first request.
            _uriService = new Uri(uri);
            _chavePdv = chavePdv;
            // A factory is passed rather than a single client, so each request starts from a new
            // HttpClient. Headers set by one call, such as "codigos", therefore do not carry over
            // into the next one.
            Vasilhame = new clVasilhame(new Func<HttpClient>(() => GerarHttpCliente()));
            VasilhameEstoque = new clVasilhameEstoque(new Func<HttpClient>(() => GerarHttpCliente()));
        }
        public VasilhameService(Uri uri, string chavePdv)
        {
            _uriService = uri;
            _chavePdv = chavePdv;

            Vasilhame = new clVasilhame(new Func<HttpClient>(() => GerarHttpCliente()));
            VasilhameEstoque = new clVasilhameEstoque(new Func<HttpClient>(() => GerarHttpCliente()));
        }

        HttpClient GerarHttpCliente()
        {
            // Builds the client on the base address and then adds the key. Every method of
            // clVasilhame and clVasilhameEstoque goes through this.
            var httpClient = new ComunicacaoApi(_uriService).Registro_GerarHttpCliente();
            ComunicacoHelper.Registro_InserirAuthorization(httpClient, "Authorization", _chavePdv);
            return httpClient;
        }

        /// <summary>
        /// Pairs each ProdutoVasilhame with every movement line whose EAN or internal code is
        /// either the product's own Codigo or one listed in its ListaProdutos. The result can hold
        /// the same movement line more than once if it matches several products.
        /// </summary>
        public static List<MergeProdutos> MergeVasilhamesProd(List<ProdutoVasilhame> produtos, List<vwMovProd> prodsMov)
        {
            var merge = new List<MergeProdutos>();
            foreach (var prodVasilhame in produtos)
            {
                try
                {
                    var codigosAceitos = prodVasilhame.ListaProdutos;
                    // The Add goes into the product's own ListaProdutos, not into a copy. The
                    // distinct step below then replaces the local variable with a separate list.
                    codigosAceitos.Add(prodVasilhame.Codigo);

                    // GroupBy on the key removes repeated codes. For example, ["X","Y"] plus
                    // Codigo "X" gives ["X","Y"].
                    codigosAceitos = codigosAceitos.GroupBy(x => x).Select(x => x.Key).ToList();

                    var prods = prodsMov.Where(c => codigosAceitos.Contains(c.prod_cEan) || codigosAceitos.Contains(c.prod_cProd)).ToList();

                    if (prods.IsNullOrEmpty()) continue;

                    foreach (var prod in prods)
                    {
                        var mergeProd = new MergeProdutos
                        {
                            ProdMov = prod,
                            ProdutoVasilhame = prodVasilhame
                        };
                        merge.Add(mergeProd);
                    }

                }
                catch { }
            }
            return merge;
        }
        /// <summary>
        /// Works out what is left of a Vale after the sale. Item quantities are consumed by the
        /// matching movement quantities, and any leftover items become a new contra-vale. A null
        /// vale with success true means everything was used. The caller's movement lines have their
        /// prod_qCom reduced as a side effect.
        /// </summary>
        public static (Vale contraVale, bool success, string message) GerarContraVale(Vale valeRecebido, List<ProdutoVasilhame> produtos, List<vwMovProd> prodsMov, VasilhameService service)
        {
            // Two copies are made so the received Vale is never changed. One copy is consumed
            // below, and the other only lends its header data to the result.
            var vale = CopiarNovoVale(valeRecebido);
            var contraVale = CopiarNovoVale(valeRecebido);
            var limpezaProd = ValidarVale(vale, produtos, prodsMov, service);
            if (!limpezaProd.success) return (null, false, limpezaProd.message);
            var merge = limpezaProd.prodMerge;
            var prods = merge.Select(x => x.ProdMov).ToList();
            var produtoVasilhames = merge.Select(x => x.ProdutoVasilhame).ToList();

            foreach (var prod in prods)
            {
                var qcom = prod.prod_qCom;
                // Finds the catalog product for this line using the same code rules as
                // MergeVasilhamesProd; the first match wins.
                var produtoVasilhame = produtoVasilhames.FirstOrDefault(x => x.Codigo == prod.prod_cEan || x.Codigo == prod.prod_cProd || x.ListaProdutos.Contains(prod.prod_cProd) || x.ListaProdutos.Contains(prod.prod_cEan));

                if (produtoVasilhame is null) continue;

                // Consumes vale items of this product one by one until the sold quantity runs out
                // or no item with quantity remains.
                while (true)
                {
                    var itemContraVale = vale.TrocaItens.FirstOrDefault(x => x.CodProduto == produtoVasilhame.Codigo && x.QCom > 0);
                    if (itemContraVale is null || qcom == 0) break;

                    // The sale needs more than this item holds, so the item is used up and the
                    // rest is carried on to the next item. Example: sale 7, item 3 leaves sale 4
                    // and item 0.
                    if (qcom > itemContraVale.QCom)
                    {
                        qcom -= itemContraVale.QCom;
                        prod.prod_qCom -= itemContraVale.QCom;
                        itemContraVale.QCom = 0;
                    }
                    else if (itemContraVale.QCom > qcom)
                    {
                        // The item holds more than was sold. Its value is scaled to the quantity
                        // left at its old unit price. Example: QCom 5, VProd 10, sold 2 gives QCom
                        // 3 and VProd (10/5)*3 = 6. prod_qCom equals qcom here, because both are
                        // reduced together in the branch above.
                        var qComTemp = itemContraVale.QCom;
                        qcom = 0;
                        itemContraVale.QCom -= prod.prod_qCom;
                        itemContraVale.VProd = (itemContraVale.VProd / qComTemp) * itemContraVale.QCom;
                        prod.prod_qCom = 0;
                    }
                    else
                    {
                        qcom = 0;
                        itemContraVale.QCom = 0;
                        prod.prod_qCom = 0;
                    }
                }
            }
            // RecalculoContraVale appends to this list, so the copied items must be cleared first
            // or they would be counted twice.
            contraVale.TrocaItens = new List<ValeTrocaItens>();
            if (vale.TrocaItens.Exists(x => x.QCom > 0))
            {
                RecalculoContraVale(vale, ref contraVale);
            }
            else
            {
                return (null, true, "Não foi nescessario gerar o Contra Vale");
            }

            return (contraVale, true, "Contra vale Gerado com Sucesso");
        }
        /// <summary>
        /// Checks that a Vale can be used with the current sale. It keeps the catalog products
        /// named in the vale that have status Ativado and then pairs them with movement lines.
        /// Failure returns a null list and a message for the user.
        /// </summary>
        public static (List<MergeProdutos> prodMerge, bool success, string message) ValidarVale(Vale valeRecebido, List<ProdutoVasilhame> produtos, List<vwMovProd> prodsMov, VasilhameService service)
        {
            var produtosVale = valeRecebido.TrocaItens.Select(x => x.CodProduto).ToList();
            if (produtosVale.IsNullOrEmpty()) return (null, false, "Não foram encontrados produtos no vale");
            if (produtosVale.IsNullOrEmpty()) return (null, false, "Os produtos do vale não estão ativos ou não estão mais validos.");

            var produtosValidos = produtos.Where(x => produtosVale.Contains(x.Codigo) && x.Status == StatusProdutoVasilhame.Ativado).ToList();
            // If the local catalog has no active product for the vale, the codes are looked up
            // through the cache or the server. The result is filtered again, so only active
            // products whose code is in the vale go on.
            if (produtosValidos.IsNullOrEmpty())
            {
                var produtosValidosDesativados = ConsultarValeDesativado(produtosVale, produtos, service);
                if (produtosValidosDesativados.IsNullOrEmpty()) return (null, false, "Não é possível utilizar o vale, pois não há produtos validos.");
                produtosValidos = produtosValidosDesativados.Where(x => produtosVale.Contains(x.Codigo) && x.Status == StatusProdutoVasilhame.Ativado).ToList();
                if (produtosValidos.IsNullOrEmpty()) return (null, false, "Não é possível utilizar o vale, pois não foi localizados produtos validos.");
            }

            var prodMerge = MergeVasilhamesProd(produtosValidos, prodsMov);

            if (prodMerge.IsNullOrEmpty()) return (null, false, "Não é possível utilizar o vale, pois não foi verificados produtos validos.");
            return (prodMerge, true, "Os Produtos foram validados");
        }

        /// <summary>
        /// Returns products for the given codes, first from the static cache. Only the codes
        /// missing from it are fetched in a single request. Fetched products that are already in
        /// the supplied catalog are not cached.
        /// </summary>
        public static List<ProdutoVasilhame> ConsultarValeDesativado(List<string> codigos, List<ProdutoVasilhame> produtos, VasilhameService service)
        {
            var codigosBuscar = new List<string>();
            var produtoRetorno = new List<ProdutoVasilhame>();

            if (ProdutosDesativados == null) ProdutosDesativados = new List<ProdutoVasilhame>();

            foreach (var cod in codigos)
            {
                if (!ProdutosDesativados.IsNullOrEmpty())
                {
                    var prodACarregar = ProdutosDesativados.FirstOrDefault(x => x.Codigo == cod);
                    if (prodACarregar != null) produtoRetorno.Add(prodACarregar);
                    else codigosBuscar.Add(cod);
                }
                else codigosBuscar.Add(cod);
            }
            // Every code was found in the cache, so no request is made.
            if (codigosBuscar.IsNullOrEmpty())
            {
                return produtoRetorno;
            }
            var prodInfo = service.Vasilhame.Registro_BuscarVasilhames(codigosBuscar);
            if (prodInfo.success && !prodInfo.retorno.IsNullOrEmpty())
            {
                var codigosJaCarregados = produtos.Select(x => x.Codigo).ToList();
                var produtosValidos = prodInfo.retorno.Where(x => !codigosJaCarregados.Contains(x.Codigo)).ToList();
                if (produtosValidos.IsNullOrEmpty()) return produtoRetorno;
                ProdutosDesativados.AddRange(produtosValidos);
                // The whole cache is added, not just this call's fetch, so the result can hold
                // products for other codes. ValidarVale filters by code afterwards.
                produtoRetorno.AddRange(ProdutosDesativados);
            }
            return produtoRetorno;
        }

        /// <summary>
        /// Builds a new pending Vale worth valorVale from the received one. If the items' values do
        /// not add up to that amount, the item list is rebuilt from items that match a movement
        /// line, in order.
        /// </summary>
        public static Vale GerarValeEstorno(Vale valeRecebido, decimal valorVale, List<ProdutoVasilhame> produtos, List<vwMovProd> prodsMov, VasilhameService service)
        {
            var valeEstorno = CopiarNovoVale(valeRecebido);
            // The target value is set before the comparison below, which checks the items' sum
            // against it.
            valeEstorno.Valor = valorVale;

            if (valeEstorno.TrocaItens.Sum(x => x.VProd) != valeEstorno.Valor)
            {
                var valor = 0m;
                var novosItemsTroca = new List<ValeTrocaItens>();
                foreach (var item in valeEstorno.TrocaItens)
                {
                    // The check comes before adding, so the total can overshoot. Example:
                    // valorVale 10 with items worth 6 and 6 keeps both, for 12.
                    if (valor >= valorVale) break;
                    // Product lookup order: the caller's catalog, then the static cache, then a
                    // request by this single code. If the request returns nothing, the method
                    // throws.
                    var prodVasilhame = produtos.FirstOrDefault(x => x.Codigo == item.CodProduto);
                    if (prodVasilhame == null)
                    {
                        if (ProdutosDesativados != null && ProdutosDesativados.Count > 0)
                            prodVasilhame = ProdutosDesativados.FirstOrDefault(x => x.Codigo == item.CodProduto);
                        if (prodVasilhame == null)
                        {
                            var buscarNovosProduto = service.Vasilhame.Registro_BuscarVasilhames(item.CodProduto);
                            if (buscarNovosProduto.retorno.IsNullOrEmpty())
                                throw new Exception("Não foi possivel localizar o vasilhame do vale.");
                            if (ProdutosDesativados.IsNullOrEmpty())
                                ProdutosDesativados = new List<ProdutoVasilhame>();
                            ProdutosDesativados.AddRange(buscarNovosProduto.retorno);
                            prodVasilhame = ProdutosDesativados.FirstOrDefault(x => x.Codigo == item.CodProduto);
                        }
                    }
                    var prodMov = prodsMov.FirstOrDefault(x => x.prod_cEan == prodVasilhame.Codigo || prodVasilhame.ListaProdutos.Contains(x.prod_cEan) || x.prod_cProd == prodVasilhame.Codigo || prodVasilhame.ListaProdutos.Contains(x.prod_cProd));

                    // Items with no matching movement line are dropped from the new list.
                    if (prodMov == null) continue;

                    // A sold quantity of at least the item's quantity keeps the item at full
                    // value.
                    if (prodMov.prod_qCom > item.QCom || prodMov.prod_qCom == item.QCom)
                    {
                        valor += item.VProd;
                        item.Id = null;
                        novosItemsTroca.Add(item);
                    }
                    else
                    {
                        //pega o valor simples do produto
                        var novoValor = (item.VProd / item.QCom) * prodMov.prod_qCom;
                        // Example: item QCom 4 with VProd 20 and 3 sold gives (20/4)*3 = 15.
                        item.VProd = novoValor;
                        item.Id = null;
                        valor += item.VProd;
                        novosItemsTroca.Add(item);

                        continue;
                    }
                }
                valeEstorno.TrocaItens = novosItemsTroca;
            }

            // Ids are cleared on every item and on the vale so the result is a new record and not
            // an update of the received one. This also covers the path where the item list was
            // kept as copied.
            valeEstorno.TrocaItens.ForEach(x => x.Id = null);
            valeEstorno.Id = null;
            valeEstorno.Status = ValeStatus.TpStatus.Pendente;
            return valeEstorno;
        }

        /// <summary>
        /// Copies a Vale field by field and builds new ValeTrocaItens objects, so changing
        /// quantities or values on the copy leaves the source's items untouched. Ids are kept;
        /// callers clear them when they need a new record.
        /// </summary>
        public static Vale CopiarNovoVale(Vale vale)
        {
            var valeCopiar = new Vale
            {
                ClienteCEP = vale.ClienteCEP,
                ClienteCMun = vale.ClienteCMun,
                ClienteCPais = vale.ClienteCPais,
                ClienteDocumento = vale.ClienteDocumento,
                ClienteEmail = vale.ClienteEmail,
                ClienteNome = vale.ClienteNome,
                ClienteNro = vale.ClienteNro,
                ClienteTelefone = vale.ClienteTelefone,
                ClienteUF = vale.ClienteUF,
                ClienteXBairro = vale.ClienteXBairro,
                ClienteXCpl = vale.ClienteXCpl,
                ClienteXLgr = vale.ClienteXLgr,
                ClienteXMun = vale.ClienteXMun,
                ClienteXPais = vale.ClienteXPais,
                DtAtivacao = vale.DtAtivacao,
                DtCancelamento = vale.DtCancelamento,
                DtCriacao = vale.DtCriacao,
                DtExpiracao = vale.DtExpiracao,
                DtUtilizacao = vale.DtUtilizacao,
                Emitente = vale.Emitente,
                EmitenteDocumento = vale.EmitenteDocumento,
                Id = vale.Id,
                LogStatus = vale.LogStatus,
                NroVale = vale.NroVale,
                ReferenceId = vale.ReferenceId,
                Status = vale.Status,
                Tipo = vale.Tipo,
                TrocaItens = new List<ValeTrocaItens>(),
                UsuarioCancelamento = vale.UsuarioCancelamento,
                UsuarioCriacao = vale.UsuarioCriacao,
                UsuarioUtilizacao = vale.UsuarioUtilizacao,
                Valor = vale.Valor
            };

            foreach (var item in vale.TrocaItens)
            {
                var itemCopiar = new ValeTrocaItens
                {
                    CupomDocumentoLoja = item.CupomDocumentoLoja,
                    CupomDtEmissao = item.CupomDtEmissao,
                    CodProduto = item.CodProduto,
                    CupomNro = item.CupomNro,
                    CupomSerie = item.CupomSerie,
                    CupomTpMov = item.CupomTpMov,
                    DescProduto = item.DescProduto,
                    Id = item.Id,
                    IdProduto = item.IdProduto,
                    NItem = item.NItem,
                    QCom = item.QCom,
                    ValeId = item.ValeId,
                    VProd = item.VProd

                };
                valeCopiar.TrocaItens.Add(itemCopiar);
            }
            return valeCopiar;
        }

        /// <summary>
        /// Sets contraVale to the items of valeBase that still have quantity, with Valor as the sum
        /// of their VProd. The items are added as the same objects held by valeBase, and they go
        /// onto whatever contraVale.TrocaItens already holds.
        /// </summary>
        public static void RecalculoContraVale(Vale valeBase, ref Vale contraVale)
        {
            var itemsContraVale = valeBase.TrocaItens.Where(x => x.QCom > 0).ToList();
            contraVale.Valor = 0;
            foreach (var itemVale in itemsContraVale)
            {
                contraVale.TrocaItens.Add(itemVale);
                contraVale.Valor += itemVale.VProd;
            }
        }

        public class clVasilhame
        {
            /// <summary>
            /// Called once per request to get a new authorized client.
            /// </summary>
            Func<HttpClient> _valueHttpClient;
            protected internal clVasilhame(Func<HttpClient> value) => _valueHttpClient = value;


            /// <summary>
            /// Sends a DELETE to the product's id route, which is the same path as Put_Vasilhame.
            /// Success comes from the helper's sixth tuple item, and the message is the error Title
            /// when an error body is present.
            /// </summary>
            public (ErrorVasilhame error, bool success, string message) Registro_DeleteVasilhame(Guid id)
            {
                var retorno = ComunicacoHelper.Delete<object, ErrorVasilhame>(_valueHttpClient(), Urls.Put_Vasilhame(id));
                var message = retorno.Item2 == null ? "Vasilhame removido com sucesso" : retorno.Item2.Title;
                return (retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Fetches the full product list from the collection route.
            /// </summary>
            public (List<ProdutoVasilhame> retorno, ErrorVasilhame error, bool success, string message) Registro_BuscarVasilhames()
            {
                var retorno = ComunicacoHelper.Get<List<ProdutoVasilhame>, ErrorVasilhame>(_valueHttpClient(), Urls.Get_Vasilhames);
                var message = retorno.Item2 == null ? "Busca de vasilhames executada com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }

            /// <summary>
            /// Sends the codes in a "codigos" header, each followed by a semicolon: ["A","B"]
            /// becomes "A;B;". The header goes on this call's own client, so it does not affect
            /// other requests.
            /// </summary>
            public (List<ProdutoVasilhame> retorno, ErrorVasilhame error, bool success, string message) Registro_BuscarVasilhames(List<string> codigos)
            {
                var httpClient = _valueHttpClient();
                var codigosString = string.Empty;
                foreach (var item in codigos) codigosString += $"{item};";
                ComunicacoHelper.Registro_InserirHeader(httpClient, "codigos", codigosString);
                var retorno = ComunicacoHelper.Get<List<ProdutoVasilhame>, ErrorVasilhame>(httpClient, Urls.Get_Vasilhame());
                var message = retorno.Item2 == null ? "Busca de vasilhames executada com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Same request as the list overload, for codes passed one by one; GerarValeEstorno
            /// uses it with a single code.
            /// </summary>
            public (List<ProdutoVasilhame> retorno, ErrorVasilhame error, bool success, string message) Registro_BuscarVasilhames(params string[] codigos)
            {
                var httpClient = _valueHttpClient();
                var codigosString = string.Empty;
                foreach (var item in codigos) codigosString += $"{item};";
                ComunicacoHelper.Registro_InserirHeader(httpClient, "codigos", codigosString);
                var retorno = ComunicacoHelper.Get<List<ProdutoVasilhame>, ErrorVasilhame>(httpClient, Urls.Get_Vasilhame());
                var message = retorno.Item2 == null ? "Busca de vasilhames executada com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Fetches one product by its id.
            /// </summary>
            public (ProdutoVasilhame retorno, ErrorVasilhame error, bool success, string message) Registro_BuscarVasilhames(Guid id)
            {
                var retorno = ComunicacoHelper.Get<ProdutoVasilhame, ErrorVasilhame>(_valueHttpClient(), Urls.Get_Vasilhame(id));
                var message = retorno.Item2 == null ? "Busca executada com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Posts to the collection route, which has the same path as Post_Vasilhame.
            /// </summary>
            public (ProdutoVasilhame retorno, ErrorVasilhame error, bool success, string message) Registro_SalvarVasilhame(ProdutoVasilhame value)
            {
                var retorno = ComunicacoHelper.Post<ProdutoVasilhame, ErrorVasilhame>(_valueHttpClient(), Urls.Get_Vasilhames, value, false);
                var message = retorno.Item2 == null ? "Vasilhame inserido com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Sends a PUT of the product to its id route.
            /// </summary>
            public (ProdutoVasilhame retorno, ErrorVasilhame error, bool success, string message) Registro_AtualizarVasilhame(Guid id, ProdutoVasilhame value)
            {
                var retorno = ComunicacoHelper.Put<ProdutoVasilhame, ErrorVasilhame>(_valueHttpClient(), Urls.Put_Vasilhame(id), value, false);
                var resultMessage = retorno.Item4.Content.ReadAsStringAsync().Result;
                var message = retorno.Item2 == null ? "Vasilhame atualizado com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
        }
        /// <summary>
        /// Client for stock records tied to a vale id; like clVasilhame, it gets a new client for
        /// each call.
        /// </summary>
        public class clVasilhameEstoque
        {
            Func<HttpClient> _valueHttpClient;
            protected internal clVasilhameEstoque(Func<HttpClient> value) => _valueHttpClient = value;

            /// <summary>
            /// Sends a DELETE to the stock route of the given vale.
            /// </summary>
            public (ErrorVasilhame error, bool success, string message) Registro_CancelarVasilhameEstoque(Guid idVale, VasilhameEstoque value)
            {
                var retorno = ComunicacoHelper.Delete<object, ErrorVasilhame>(_valueHttpClient(), Urls.Delete_Vasilhame_Estoque(idVale));
                var message = retorno.Item2 == null ? "Vasilhame inserido com sucesso" : retorno.Item2.Title;
                return (retorno.Item2, retorno.Item6, message);
            }
            /// <summary>
            /// Posts the stock record to the route of the given vale and returns the server's echo.
            /// </summary>
            public (VasilhameEstoque retorno, ErrorVasilhame error, bool success, string message) Registro_SalvarVasilhameEstoque(Guid idVale, VasilhameEstoque value)
            {
                var retorno = ComunicacoHelper.Post<VasilhameEstoque, ErrorVasilhame>(_valueHttpClient(), Urls.Post_Vasilhame_Estoque(idVale), value, false);
                var message = retorno.Item2 == null ? "Vasilhame inserido com sucesso" : retorno.Item2.Title;
                return (retorno.Item1, retorno.Item2, retorno.Item6, message);
            }
        }
        /// <summary>
        /// Routes relative to the service's base Uri. Several names resolve to the same path and
        /// differ only by the HTTP verb used with them.
        /// </summary>
        struct Urls
        {
            public const string Get_Vasilhames = "/api/vale/produtoVasilhame";
            public const string Post_Vasilhame = "/api/vale/produtoVasilhame";
            /// <summary>
            /// Takes no id; the codes to look up travel in the "codigos" header instead.
            /// </summary>
            public static string Get_Vasilhame() => "/api/vale/produtoVasilhame/codigos";
            public static string Get_Vasilhame(Guid id) => $"/api/vale/produtoVasilhame/{id}";
            public static string Put_Vasilhame(Guid id) => $"/api/vale/produtoVasilhame/{id}";
            public static string Delete_Vasilhame(Guid id) => $"/api/vale/produtoVasilhame/{id}";

            public static string Post_Vasilhame_Estoque(Guid idVale) => $"/api/vale/produtoVasilhame/Estoque/{idVale}";
            public static string Delete_Vasilhame_Estoque(Guid idVale) => $"/api/vale/produtoVasilhame/Estoque/{idVale}";


        }
        /// <summary>
        /// One pairing of a sale movement line with the catalog product it matched, produced by
        /// MergeVasilhamesProd.
        /// </summary>
        public class MergeProdutos
        {
            /// <summary>
            /// Only code in this assembly can create pairings.
            /// </summary>
            protected internal MergeProdutos() { }

            public vwMovProd ProdMov { get; set; }
            public ProdutoVasilhame ProdutoVasilhame { get; set; }
        }

    }
}
