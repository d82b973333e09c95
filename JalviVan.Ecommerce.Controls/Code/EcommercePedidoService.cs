/*
 * Imports an e-commerce order into the point-of-sale order tables, with ImportarPedido driving the
 * whole flow. It checks for an earlier import and for a configured generic product code, and tags
 * items that have no code with that code. It then creates the order row and rewrites the order's
 * prices in place: first the discount is spread, then prices are reshaped for the configured
 * import mode. After that it saves the customer block, the fee lines, the item lines and an
 * optional platform-discount payment. Because the order object is mutated along the way, later
 * steps read values that earlier steps wrote. Settings, dialogs and the loading indicator all come
 * from the shared clConfiguracoes.Configuracoes instance, and most failures show a dialog and
 * return 0, null or false instead of throwing.
 */
using JalviVan.Ecommerce.Controls.Code.TerminalService;
using JalviVan.Ecommerce.Controls.Extender;
using JalviVan.Ecommerce.Controls.Model;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Estrutura.Models.Cliente;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Estrutura.Models.Itens;
using SeltaTix.Estrutura.Models.Pedido;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using TorleRix.Util;
using Converte = SeltaTix.Shared.Util.Converte;
using Funcoes = TorleRix.Util.Funcoes;
using Log = SeltaTix.Shared.Util.Log;

namespace JalviVan.Ecommerce.Controls.Code
{
    /// <summary>
    /// Holds no fields; each method creates its own PedidoService, PedidoItensService or
    /// PedidoPagamentoService, so calls share state only through the order object and the
    /// configuration instance.
    /// </summary>
    internal class EcommercePedidoService
    {
        /// <summary>
        /// Saves one order line and returns its id from SalvarProdutoMarket, or 0 if anything
        /// throws. Callers pass the gross unit price in xVUnCom and the per-unit discount in
        /// xVDesc. Example: xVUnCom 10 and xVDesc 1 reach SalvarProdutoMarket as 10 (original) and
        /// 9 (net). With xVDesc 0, both arguments are the same price. The market parameters are
        /// forwarded unchanged.
        /// </summary>
        public int SalvarItem(int xIdItem, int xIdPedido, int xIdProduto, string xCodigo, decimal xVUnCom, decimal xQCom, decimal xVDesc, string xVendedor, string xProdutoDescricao, bool xIsImportando, string xInfAdic, string xMarketCnpj = null, int? xMarketTp = null, string xMarketLoja = null, string xMarketReferenciaId = null)
        {
            // The loading indicator shown here is hidden in the finally block, so it closes on the
            // return paths and on the exception path alike.
            clConfiguracoes.Configuracoes.MostrarCarregando("Localizando Produto", "Reunindo Informações sobre o Produto Informado");

            try
            {
                PedidoItensService service = new PedidoItensService();

                // Item1 of the returned tuple is the product; the lookup uses both the id and the
                // code.
                ProdutoDadosTerminalModel produto = service.BucarProdutoCodigoSemValidacao(xIdProduto, xCodigo).Item1;

                // An unknown product falls back to the configured generic code. If the generic
                // lookup also returns null, reading produto.UnidadeComercial below throws, and the
                // catch returns 0.
                if (produto == null)
                {
                    var generico = service.BucarProdutoCodigoSemValidacao(0, clConfiguracoes.Configuracoes.ProdutoGenerico);
                    // The code is replaced too, so the saved line carries the generic code rather
                    // than the code that could not be found.
                    xCodigo = clConfiguracoes.Configuracoes.ProdutoGenerico;
                    produto = generico.Item1;
                }

                #region Descontos

                // vdescAux keeps the price as it arrived, so SalvarProdutoMarket always receives
                // the original unit price followed by the net one.
                decimal vdescAux = xVUnCom;

                if (xVDesc > 0)
                {
                    vdescAux = xVUnCom;
                    xVUnCom = xVUnCom - xVDesc;
                }
                #endregion
                string auxRtnSalvarProd = string.Empty;
                int auxGerarLogSalvarProd = 0;
                xIdItem = service.SalvarProdutoMarket(out auxRtnSalvarProd, out auxGerarLogSalvarProd, clConfiguracoes.Configuracoes.Usuario, xIdItem, xIdPedido, xVendedor,
                                                xCodigo, produto.UnidadeComercial, (vdescAux), (xVUnCom), xQCom,
                                                xInfAdic, xProdutoDescricao, produto.DescricaoCategoria, produto.DescricaoSubCategoria, produto.DescricaoSetor, produto.DescricaoLocal, xMarketCnpj, xMarketTp, xMarketLoja, xMarketReferenciaId, "");
                // A flag value of 1 from the service asks for its returned text to be written to
                // the e-commerce log.
                if (auxGerarLogSalvarProd == 1)
                {
                    SessionEcommerce.LogEcommerce("SalvarItem salvando produto retorno:" + auxRtnSalvarProd);
                }

                return xIdItem;
            }
            catch (Exception ex)
            {
                // Every caller gets the same product-import message, along with a logged exception
                // and a 0 id.
                clConfiguracoes.Configuracoes.MostrarMensagem("Importação de Produtos", "Ocorreu um problema durante a importação dos produtos", TpMensagem.Erro);
                SessionEcommerce.LogEcommerce(ex, "SalvarItem");
                return 0;
            }
            finally
            {
                clConfiguracoes.Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Creates the order row for a comanda number and returns its id, with 0 meaning no order
        /// was created. PedidoSalvar returns a tuple of id, success flag and error text, and the
        /// text is shown when the flag is false.
        /// </summary>
        private int InserirPedido(string xComanda)
        {
            try
            {
                PedidoService service = new PedidoService();

                var salvar = service.PedidoSalvar(xComanda);

                if (!salvar.Item2)
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Inserir Pedido", salvar.Item3, TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                    return 0;
                }

                return salvar.Item1;
            }
            catch (EndpointNotFoundException)
            {
                // EndpointNotFoundException comes from System.ServiceModel when the terminal
                // service endpoint cannot be reached.
                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Não foi possível importar o pedido, o serviço do terminal não está ativo", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                return 0;
            }
            catch
            {
                // Any other exception also yields 0, with no dialog.
                return 0;
            }
        }

        /// <summary>
        /// Returns the new order id, or null when the user cancels, configuration is missing, the
        /// order row cannot be created, or an exception occurs.
        /// </summary>
        public int? ImportarPedido(IPedidoZenlenex pedido)
        {
            try
            {
                // The earlier-import check runs only when ToPossivelAlterarStatusEmOutrasOpcoes is
                // false and BuscarPedidosComanda finds at least one order for the same comanda
                // number.
                if (!ECommerceHelper.ToPossivelAlterarStatusEmOutrasOpcoes(pedido) && new PedidoService().BuscarPedidosComanda(pedido.ObterNumeroComanda(), out var tipoAcao, out var dtAgendamento) > 0)
                {
                    var opcoes = new string[2] { "Confirmar Importação", "Cancelar Importação" };

                    // The dialog's default answer is "Cancelar Importação", and any answer other
                    // than the confirm option stops the import.
                    var result = clConfiguracoes.Configuracoes.MostrarMensagem("Importar Pedido", "Este pedido já foi importado anteriormente, voce deseja realmente importar o pedido novamente?",
                        TpMensagem.Pergunta, opcoes, opcoes[1], null, true);
                    if (!result.Equals(opcoes[0]))
                    {
                        return null;
                    }
                }

                int idPedido = 0;
                ClienteZenlenex cliente = pedido.Cliente;
                // The delivery fee counts only for TpEntregaEnum.Entrega; any other delivery type
                // saves no delivery line.
                decimal ValorEntrega = pedido.TpEntrega == TpEntregaEnum.Entrega ? pedido.ValorEntrega : 0;

                decimal taxaGarcom = Converte.ToDecimal(pedido.TaxaServico);
                decimal taxaConveniencia = Converte.ToDecimal(pedido.ValorConveniencia);
                // At least one of these two codes must be configured for the import to continue,
                // as the else branch at the end shows.
                bool produtoGenericoCadastrado = !string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.ProdutoGenerico);
                bool taxaEntregaGenericoCadastrado = !string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.CodigoProdutoTaxaEntrega);
                List<string> produtosInexistentes = new List<string>();

                if (produtoGenericoCadastrado || taxaEntregaGenericoCadastrado)
                {
                    foreach (var item in pedido?.Items)
                    {
                        // An item with neither a barcode nor a reference code gets the generic
                        // code as its reference, and its description is collected for the warning
                        // shown after the items are saved. If only the delivery-fee code is
                        // configured, such an item stops the import here.
                        if (string.IsNullOrWhiteSpace(item.CodigoBarra) && string.IsNullOrWhiteSpace(item.CodigoReferencia))
                        {
                            if (!string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.ProdutoGenerico))
                            {
                                produtosInexistentes.Add(item.Descricao);
                                item.CodigoReferencia = clConfiguracoes.Configuracoes.ProdutoGenerico;
                            }
                            else
                            {
                                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Não Foi Possivel Importar o Pedido, o Código do 'Produto Genérico' Não Foi Encontrado. Verifique a Configuração!", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                                return null;
                            }

                        }
                        // Add-ons get the same treatment as their parent items, so every line
                        // saved later has a code to look up.
                        if (item?.SubItens != null)
                        {
                            foreach (var subItem in item?.SubItens)
                            {
                                if (string.IsNullOrWhiteSpace(subItem.CodigoBarra) && string.IsNullOrWhiteSpace(subItem.CodigoReferencia))
                                {
                                    if (!string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.ProdutoGenerico))
                                    {
                                        produtosInexistentes.Add(subItem.Descricao);
                                        subItem.CodigoReferencia = clConfiguracoes.Configuracoes.ProdutoGenerico;
                                    }
                                    else
                                    {
                                        clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Não Foi Possivel Importar o Pedido, o Código do 'Produto Genérico' Não Foi Encontrado. Verifique a Configuração!", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                                        return null;
                                    }
                                }
                            }
                        }
                    }

                    // The order row is created only after the code checks above, so a
                    // configuration error in the item loop leaves no order behind.
                    idPedido = InserirPedido(pedido.ObterNumeroComanda());

                    if (idPedido == 0) return null;
                    #region Descontos

                    decimal somaDescontos;
                    decimal? valorDescontoEcommerce = 0;

                    // The discount mode decides what gets spread into prices. Example with
                    // ValorDesconto 5 and DescontoEcommerce 3: ValidarDesconto spreads 8.
                    // ExibirMensagemENaoValidarDesconto spreads 5 and records 3 as a payment.
                    // NaoValidarDesconto and unknown values spread 5 and ignore the 3.
                    switch (clConfiguracoes.Configuracoes.ValidarDescontoEcommerce)
                    {
                        case (int)ValidarDescontoEcommerceEnum.NaoValidarDesconto:
                            somaDescontos = pedido.ValorDesconto;
                            break;
                        case (int)ValidarDescontoEcommerceEnum.ExibirMensagemENaoValidarDesconto:
                            // This check runs after InserirPedido, so returning here leaves the
                            // already created order without lines.
                            if (clConfiguracoes.Configuracoes.IdFormaPagamentoDescontoEcommerce <= 0)
                            {
                                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Não foi possível importar o pedido, o Id da 'Forma de Pagamento Descontos Ecommerce' não foi encontrado. Verifique a configuração.", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                                return null;
                            }
                            somaDescontos = pedido.ValorDesconto;
                            valorDescontoEcommerce = pedido.DescontoEcommerce;
                            break;
                        case (int)ValidarDescontoEcommerceEnum.ValidarDesconto:
                            somaDescontos = pedido.ValorDesconto + pedido.DescontoEcommerce;
                            break;
                        default:
                            somaDescontos = pedido.ValorDesconto;
                            break;
                    }

                    // Spreading the discount comes before reshaping for the import mode, so the
                    // add-on split or merge works on already discounted prices.
                    Registro_Ratear_Desconto(ref pedido, somaDescontos);
                    #endregion
                    #region Registro dos Itens do Pedido

                    Registro_CorrigirItemImpressao(ref pedido);

                    #endregion

                    // Customer data and the printed info block are saved before any line, and the
                    // boolean it returns is not read here.
                    SalvarDadosClienteEcommerce(cliente, idPedido, pedido);

                    // Each fee goes through the private overload, which skips values of zero or
                    // less. "Conveniencia" matches no case there, so it is saved under the generic
                    // product code.
                    SalvarItem(idPedido, ValorEntrega, "Entrega");
                    SalvarItem(idPedido, taxaGarcom, "Taxa Serviço");
                    SalvarItem(idPedido, taxaConveniencia, "Conveniencia");

                    // Uses item.CodigoReferencia as set by the tagging loop above. It keeps its
                    // own list of codes that failed to resolve and shows it separately from the
                    // list shown on the next line.
                    SalvarItensPedidoEcommerce(pedido, idPedido);
                    ExibirProdutoNaoLocalizado(produtosInexistentes);


                    // valorDescontoEcommerce is nonzero only in the
                    // ExibirMensagemENaoValidarDesconto mode, where the platform discount is
                    // booked as a payment under the configured form instead of lowering prices.
                    if (valorDescontoEcommerce > 0) new PedidoPagamentoService().SalvarPagamento(idPedido, clConfiguracoes.Configuracoes.IdFormaPagamentoDescontoEcommerce, "Desconto Plataforma", clConfiguracoes.Configuracoes.Usuario, "", (decimal)valorDescontoEcommerce);

                    return idPedido;
                }
                else
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Não Foi Possivel Importar o Pedido, o Código do 'Produto Genérico' ou 'Taxa de Entrega' Não Foi Encontrado. Verifique a configuração!", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                    return null;
                };
            }
            catch (Exception)
            {
                // Exceptions from any step land here. SalvarItem, SalvarItensPedidoEcommerce and
                // SalvarDadosClienteEcommerce catch their own errors, so those show their own
                // dialogs and the import carries on.
                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Erro ao importar.", TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
                return null;
            }
            finally
            {
                clConfiguracoes.Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Warns about descriptions whose codes had to be replaced by the generic product; a null
        /// or empty list shows nothing.
        /// </summary>
        private void ExibirProdutoNaoLocalizado(List<string> xItens)
        {
            if (xItens == null || xItens.Count == 0)
            {
                return;
            }

            // Grouping removes repeated names. Example: "Pizza", "Pizza", "Suco" gives two groups
            // and the multi-line message, while "Pizza", "Pizza" gives one group and the
            // single-sentence form.
            List<IGrouping<string, string>> produtos = xItens.GroupBy(x => x).Select(x => x).ToList();

            StringBuilder mensagem = new StringBuilder();

            if (produtos.Count == 1)
            {
                mensagem.AppendLine($"O item '{produtos[0].Key}' está com um código incompatível no PDV.\nReconfigure para que o código correto seja usado em futuras importações.");
            }
            else if (produtos.Count > 1)
            {
                mensagem.AppendLine("Os Seguintes itens estão com o código incompatível no PDV");
                mensagem.AppendLine("Reconfigure para que o código correto seja usado em futuras importações.");

                foreach (var item in produtos)
                {
                    mensagem.AppendLine(item.Key);
                }
            }

            clConfiguracoes.Configuracoes.MostrarMensagem("Importação do pedido", mensagem.ToString(), TpMensagem.Erro, new string[] { "OK" }, "OK", null, true);
        }

        /// <summary>
        /// Attaches text such as "2x Bacon" to an already saved line through SalvarOpcoes. Errors
        /// are reported in a dialog and not rethrown, so the item loop continues.
        /// </summary>
        private void SalvarAcompanhamentoItem(int xIdItem, string xDesc)
        {
            try
            {
                PedidoItensService service = new PedidoItensService();
                service.SalvarOpcoes(xIdItem, xDesc);
            }
            catch (Exception)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido do iFood", "Houve um erro ao importar os itens do pedido!", TpMensagem.Erro, new string[] { "OK" }, "OK", null, true);
            }
        }

        /// <summary>
        /// Reshapes the prices of items that have add-ons so they match how lines will be saved in
        /// the configured TipoImportacao. ImportarProdutoEAcompanhamento and unknown values leave
        /// the order untouched. The order is modified in place, and the ref adds nothing beyond
        /// that.
        /// </summary>
        private void Registro_CorrigirItemImpressao(ref IPedidoZenlenex pedido)
        {
            switch (clConfiguracoes.Configuracoes.TipoImportacao)
            {
                case TpImportacao.ImportarProdutoEAcompanhamento:
                default:
                    return;
                // In this mode the parent line is not saved (see SalvarItensPedidoEcommerce), so
                // the parent's price and discount are split evenly across its add-ons and carried
                // through them.
                case TpImportacao.ImportarSomenteAcompanhamento:

                    foreach (var item in pedido.Items)
                    {
                        // An item whose ValorTotal is zero keeps its add-ons' own prices.
                        if (item.SubItens == null || item.SubItens.Count == 0 || (item.ValorTotal == 0))
                            continue;

                        int qtdAcompanhamento = item.SubItens.Count;

                        // Example: Valor 9 and ValorDesconto 1.50 over three add-ons gives each
                        // add-on Valor 3.00 and ValorDesconto 0.50. Each add-on's own price is
                        // replaced by this share.
                        decimal valorUnitarioAcompanhamento = Converte.ToDecimal(item.Valor / qtdAcompanhamento, 2);
                        decimal diferencaValor = valorUnitarioAcompanhamento - item.Valor;

                        decimal valorDescontoAcompanhamento = Converte.ToDecimal(item.ValorDesconto / qtdAcompanhamento, 2);

                        bool somarDiferenca = false;

                        foreach (var subItem in item.SubItens)
                        {
                            // somarDiferenca is never set to true, so every add-on gets the plain even
                            // share.
                            if (somarDiferenca)
                            {
                                subItem.Valor = valorUnitarioAcompanhamento + diferencaValor;
                            }
                            else
                            {
                                subItem.Valor = valorUnitarioAcompanhamento;
                            }
                            subItem.ValorDesconto = valorDescontoAcompanhamento;
                            // The recomputed total decides later whether the add-on is saved as a
                            // line, because only add-ons with ValorTotal above zero are saved.
                            subItem.ValorTotal = Converte.ToDecimal(subItem.Valor * subItem.Quantidade * item.Quantidade, 2);
                        }
                    }

                    break;
                case TpImportacao.ImportarSomenteProduto:

                    foreach (var item in pedido.Items)
                    {
                        // Example: Valor 20 with add-ons (Valor 2, Quantidade 3) and (Valor 1,
                        // Quantidade 1) gives somaAdicionais 7 and a parent Valor of 27.
                        if (item.SubItens == null || item.SubItens.Count == 0) continue;

                        // In product-only mode the add-ons are not saved as lines, so their totals
                        // are folded into the parent's unit price. Prices and discounts are scaled by
                        // each add-on's own quantity, and discounts are rounded to the configured number of places.
                        decimal somaAdicionais = item.SubItens.Sum(s => s.Valor * s.Quantidade);

                        item.Valor += somaAdicionais;
                        item.ValorDesconto += Converte.ToDecimal(item.SubItens.Sum(s => s.ValorDesconto * s.Quantidade), clConfiguracoes.Configuracoes.CasasValor);
                    }

                    break;
            }
        }

        /// <summary>
        /// Saves the item and add-on lines of an already created order. Returns true after the loop
        /// finishes, or false after showing a dialog if an exception escapes. The result is not
        /// read by ImportarPedido.
        /// </summary>
        private bool SalvarItensPedidoEcommerce(IPedidoZenlenex pedido, int pedidoId)
        {
            bool sucesso = false;

            List<string> produtosInexistentes = new List<string>();

            // Unavailable, withdrawn and zero-quantity items are dropped here and never saved.
            List<ItensZenlenex> itemPedido = pedido.Items.Where(x => x.Quantidade > 0 && !x.Indisponivel && !x.Desistencia).ToList();

            PedidoItensService itemService = new PedidoItensService();

            try
            {
                foreach (ItensZenlenex item in itemPedido)
                {
                    int IdPedidoItem = 0;

                    // Items are looked up only by CodigoReferencia. ImportarPedido sets that field
                    // to the generic code for items that had no code, and any other code not found
                    // falls back to the generic product here.
                    ProdutoDadosTerminalModel produto = itemService.BucarProdutoCodigoSemValidacao(0, item.CodigoReferencia).Item1;
                    if (produto.IsNull())
                    {
                        produtosInexistentes.Add(item.Descricao);
                        produto = itemService.BucarProdutoCodigoSemValidacao(0, clConfiguracoes.Configuracoes.ProdutoGenerico).Item1;
                    }

                    bool flagImportaProduto = item.Valor > 0 || item.Quantidade > 0;

                    if (item.Valor == 0)
                    {
                        //PDV nao permite o registro do item se o valor for 0, caso o valor dos produtos, acompanhamentos e complementos forem 0 no pedido Zenlenex o sistema dará erro.
                        item.Valor = 0.01m;
                        item.ValorDesconto = 0m;
                    }

                    if (flagImportaProduto)
                    {
                        // When only add-ons are imported and the item has add-ons, the parent line
                        // is skipped and IdPedidoItem stays 0, because its price already lives in
                        // the add-ons.
                        if (!(clConfiguracoes.Configuracoes.TipoImportacao == TpImportacao.ImportarSomenteAcompanhamento &&
                            item.SubItens != null && item.SubItens.Count > 0))
                        {
                            // The gross price Valor + ValorDesconto is passed together with
                            // ValorDesconto, and SalvarItem subtracts the discount again. Example:
                            // Valor 9 and ValorDesconto 1 saves original 10 and net 9.
                            // Accent-stripped observations and the integration identifiers go with
                            // the line.
                            IdPedidoItem = SalvarItem(0, pedidoId, produto.IdProduto, produto.CodigoProduto, (item.Valor + item.ValorDesconto), item.Quantidade, item.ValorDesconto,
                                                      clConfiguracoes.Configuracoes.Usuario, item.Descricao, true, StringUtils.RemoverAcentos(item.Observacao), pedido.DadosIntegracao?.CnpjIntegrador, pedido.CodigoAplicacao,
                                                      pedido.DadosIntegracao?.CredencialCliente, pedido.CodigoReferecia);
                        }
                    }

                    if (item.SubItens != null && item.SubItens.Count > 0)
                    {
                        foreach (var acompanhamento in item.SubItens)
                        {
                            // Only add-ons with a positive total become lines; free add-ons can
                            // still appear as option text further down.
                            if (Converte.ToDecimal(acompanhamento.ValorTotal) > 0)
                            {
                                // The add-on is looked up by its own barcode or reference code,
                                // the same code the line is saved under.
                                produto = itemService.BucarProdutoCodigoSemValidacao(0, (!string.IsNullOrWhiteSpace(acompanhamento.CodigoBarra) ? acompanhamento.CodigoBarra : acompanhamento.CodigoReferencia)).Item1;

                                if (produto.IsNull())
                                {
                                    produtosInexistentes.Add(acompanhamento.Descricao);
                                    produto = itemService.BucarProdutoCodigoSemValidacao(0, clConfiguracoes.Configuracoes.ProdutoGenerico).Item1;
                                }
                                
                                // In product-only mode the add-on prices were already merged into
                                // the parent by Registro_CorrigirItemImpressao, so no separate
                                // line is saved.
                                if (clConfiguracoes.Configuracoes.TipoImportacao != TpImportacao.ImportarSomenteProduto)
                                {
                                    // The saved quantity is the add-on quantity times the parent's
                                    // quantity. Example: 2 parents with 3 of an add-on each saves
                                    // 6.
                                    SalvarItem(0, pedidoId, produto.IdProduto,
                                       (!string.IsNullOrWhiteSpace(acompanhamento.CodigoBarra) ? acompanhamento.CodigoBarra : acompanhamento.CodigoReferencia), (acompanhamento.Valor + acompanhamento.ValorDesconto), (acompanhamento.Quantidade * item.Quantidade),
                                                    acompanhamento.ValorDesconto, clConfiguracoes.Configuracoes.Usuario, acompanhamento.Descricao, true,
                                                    acompanhamento.Observacao, pedido.DadosIntegracao?.CnpjIntegrador, pedido.CodigoAplicacao, pedido.DadosIntegracao?.CredencialCliente, pedido.CodigoReferecia);
                                }
                            }

                            // Option text needs the parent line's id, which is not set when only
                            // add-ons are imported, so that mode is excluded.
                            if (flagImportaProduto && clConfiguracoes.Configuracoes.TipoImportacao != TpImportacao.ImportarSomenteAcompanhamento)
                            {
                                SalvarAcompanhamentoItem(IdPedidoItem, $"{acompanhamento.Quantidade}x {acompanhamento.Descricao}");
                            }
                        }
                    }

                    sucesso = true;
                }

                ExibirProdutoNaoLocalizado(produtosInexistentes);

                return true;
            }
            catch (Exception)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido", "Houve um erro ao importar os itens do pedido!", TpMensagem.Alerta, new string[] { "OK" }, "OK", null, true);
                sucesso = false;
            }

            return sucesso;
        }

        /// <summary>
        /// Saves one fee line (delivery, service or convenience) with quantity 1 and no discount,
        /// using the fee name as the line's description. Values of zero or less save nothing.
        /// </summary>
        private void SalvarItem(int pedidoId, decimal xValorTaxa, string xNomeProduto)
        {
            if (xValorTaxa > 0)
            {
                try
                {
                    // The configured generic code is the default. Only the exact names "Entrega"
                    // and "Taxa Serviço" switch to their own configured codes, and only when those
                    // codes are set.
                    string codigo = clConfiguracoes.Configuracoes.ProdutoGenerico;

                    switch (xNomeProduto)
                    {
                        case "Entrega":
                            if (!string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.CodigoProdutoTaxaEntrega))
                                codigo = clConfiguracoes.Configuracoes.CodigoProdutoTaxaEntrega;
                            break;

                        case "Taxa Serviço":
                            if (!string.IsNullOrWhiteSpace(clConfiguracoes.Configuracoes.CodigoPercentualDoGarcom))
                                codigo = clConfiguracoes.Configuracoes.CodigoPercentualDoGarcom;
                            break;
                    }

                    PedidoItensService itemService = new PedidoItensService();

                    // An id of 0 here means neither the product nor its id was found, and the fee
                    // is not saved.
                    int idProdutoTaxa = itemService.BucarProdutoCodigoSemValidacao(0, codigo).Item1?.IdProduto ?? 0;

                    if (idProdutoTaxa == 0)
                    {
                        clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido Zenlenex_Integracao.Models", "Houve um erro ao salvar a taxa de entrega do pedido.Verifique se o código cadastrado no PDV está correto.", TpMensagem.Erro, new string[] { "OK" }, "OK", null, true);
                        return;
                    }

                    int qtdeSobreEntrega = 1;
                    // The fee amount goes in as the unit price with quantity 1, so the saved line
                    // total equals the fee.
                    SalvarItem(0, pedidoId, idProdutoTaxa, codigo, xValorTaxa, qtdeSobreEntrega, 0,
                               clConfiguracoes.Configuracoes.Usuario, xNomeProduto, true, "", null, null, null, null);
                }
                catch (Exception)
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Importar pedido Zenlenex_Integracao.Models", "Houve um erro ao salvar a taxa de entrega do pedido.Verifique se o código cadastrado no PDV está correto.", TpMensagem.Erro, new string[] { "OK" }, "OK", null, true);
                }
            }
        }

        /// <summary>
        /// Spreads an order-level discount proportionally over the unit prices of every available
        /// item and add-on, rewriting Valor, ValorDesconto and ValorTotal in place at 4 decimal
        /// places. A discount of zero or less changes nothing.
        /// </summary>
        private void Registro_Ratear_Desconto(ref IPedidoZenlenex pedido, decimal desconto)
        {
            if (desconto > 0)
            {
                int decimais = 4;

                // The base is the sum over available items of Valor × Quantidade plus each
                // add-on's ValorTotal, so add-on totals already include the parent quantity.
                var valorTotalSemDesconto = pedido.Items.Where(p => !p.Indisponivel && !p.Desistencia).Sum(x => (x.Valor * x.Quantidade) + ((x.SubItens != null && x.SubItens.Count > 0) ? x.SubItens.Sum(s => s.ValorTotal) : 0));
                // Example: a base of 30 and a discount of 3 gives 10.0000 percent. An item at 10
                // becomes 9 with ValorDesconto 1, and an add-on at 5 becomes 4.5 with
                // ValorDesconto 0.5. A base of zero with a positive discount throws on this
                // division, and ImportarPedido's catch handles it.
                decimal descontoPorcentagem = Math.Round((desconto / valorTotalSemDesconto) * 100, decimais);


                foreach (var item in pedido.Items)
                {
                    if (item.Indisponivel || item.Desistencia) continue;

                    var valorDoItem = item.Valor;
                    // The percentage is applied to the unit price, not the line total, and the
                    // line total is then rebuilt from the new unit price.
                    var valorUnitarioComDesconto = Converte.ToDecimal(valorDoItem - (valorDoItem * descontoPorcentagem) / 100, decimais);

                    item.ValorDesconto = Converte.ToDecimal(valorDoItem - valorUnitarioComDesconto, decimais);
                    item.Valor = valorUnitarioComDesconto;

                    item.ValorTotal = Converte.ToDecimal(valorUnitarioComDesconto * item.Quantidade, decimais);

                    if (item.SubItens != null && item.SubItens.Count > 0)
                    {
                        foreach (var subItem in item.SubItens)
                        {
                            var valorDoSubItem = subItem.Valor;
                            var valorUnitarioSubItemComDesconto = Converte.ToDecimal(valorDoSubItem - (valorDoSubItem * descontoPorcentagem) / 100, decimais);

                            subItem.ValorDesconto = Converte.ToDecimal(valorDoSubItem - valorUnitarioSubItemComDesconto, decimais);
                            subItem.Valor = valorUnitarioSubItemComDesconto;

                            // The add-on total is multiplied by the add-on's own quantity and the
                            // parent item's quantity. The base and recheck read this ValorTotal, so
                            // changing the factor changes what the totals compare.
                            subItem.ValorTotal = Converte.ToDecimal(valorUnitarioSubItemComDesconto * subItem.Quantidade * item.Quantidade, decimais);
                        }
                    }
                }

                // The new total is summed the same way as the base so the two can be compared.
                decimal valorTotalCalculado = Converte.ToDecimal(pedido.Items.Where(p => !p.Indisponivel && !p.Desistencia).Sum(x => (x.Valor * x.Quantidade) + ((x.SubItens != null && x.SubItens.Count > 0) ? x.SubItens.Sum(s => s.ValorTotal) : 0)), decimais);

                // Rounding to 4 decimals can leave a small gap between the new total and base
                // minus discount.
                if (valorTotalCalculado != (valorTotalSemDesconto - desconto))
                {
                    decimal diferenca = valorTotalSemDesconto - desconto - valorTotalCalculado;

                    // The gap is absorbed by the item with the highest discounted unit price; a
                    // tie goes to the first one in order.
                    var itemMaiorValor = pedido.Items.Where(p => !p.Indisponivel && !p.Desistencia).OrderByDescending(x => x.Valor).FirstOrDefault();

                    if (itemMaiorValor != null)
                    {
                        // Example: a gap of 0.0001 on an item with Quantidade 1 raises Valor by
                        // 0.0001, lowers ValorDesconto by 0.0001 (floored at 0) and adds 0.0001 to
                        // ValorTotal.
                        decimal ajusteParaCadaUnidade = Converte.ToDecimal(diferenca / itemMaiorValor.Quantidade, decimais);

                        itemMaiorValor.Valor += ajusteParaCadaUnidade;
                        itemMaiorValor.ValorDesconto = Converte.ToDecimal(itemMaiorValor.ValorDesconto - ajusteParaCadaUnidade, decimais);
                        if (itemMaiorValor.ValorDesconto < 0)
                            itemMaiorValor.ValorDesconto = 0;
                        itemMaiorValor.ValorTotal += diferenca; // Ajuste no valor total
                    }
                }
            }
        }

        /// <summary>
        /// Computes the change as the amount handed over minus the payment value net of the advance
        /// payment, rounded to 2 places. Example: valorPedido 45, trocoSolicitado 50 and
        /// valorAidantado 5 gives 50 − 40 = 10.00.
        /// </summary>
        private decimal CalcularTroco(decimal valorPedido, decimal? trocoSolicitado, decimal? valorAidantado)
        {
            return Converte.ToDecimal(Converte.ToDecimal(trocoSolicitado) - (Converte.ToDecimal(valorPedido) - Converte.ToDecimal(valorAidantado)), 2);
        }

        /// <summary>
        /// Builds a printable text block with inline tags such as &lt;centro&gt;, &lt;b&gt; and
        /// &lt;grande&gt;, and saves it with the customer's document, name, phone and delivery
        /// address on the order. Returns Item1 of the service result, or false after a dialog and a
        /// daily log entry when an exception occurs.
        /// </summary>
        private bool SalvarDadosClienteEcommerce(ClienteZenlenex cliente, int idPedido, IPedidoZenlenex dadosPedido)
        {
            try
            {
                StringBuilder pagamentosAdiantadosInformacaoRelatorio = new StringBuilder();

                // The platform discount is printed as an advance payment whenever it is positive,
                // whatever discount mode was used.
                if (dadosPedido.DescontoEcommerce > 0)
                {
                    pagamentosAdiantadosInformacaoRelatorio.AppendLine(StringUtils.CetralizaParticaoTelaImp("<b>Pagamentos</b>", clConfiguracoes.Configuracoes.ColunasImpressora));
                    pagamentosAdiantadosInformacaoRelatorio.AppendLine("");
                    pagamentosAdiantadosInformacaoRelatorio.AppendLine("<centro>Pagamento Adiantado " + ECommerceHelper.ToIntegracaoName(dadosPedido.CodigoAplicacao));
                    pagamentosAdiantadosInformacaoRelatorio.AppendLine($"<centro><expandido>Valor: R$ {dadosPedido.DescontoEcommerce:F2}</expandido>");
                    pagamentosAdiantadosInformacaoRelatorio.AppendLine("");
                }

                StringBuilder informacaoCartoesRelatorio = new StringBuilder();
                StringBuilder tipoPagamentoCliente = new StringBuilder();
                bool existePagamentoRelatorio = true;

                // Cash is to be collected if any payment is not marked as done. With no payments
                // at all, the flag stays true and an empty list is put on the order, so the
                // FirstOrDefault calls below work.
                if (dadosPedido.Pagamentos != null && dadosPedido.Pagamentos.Count > 0)
                {
                    existePagamentoRelatorio = dadosPedido.Pagamentos.Any(x => !Converte.ToBoolean(x.PagamentoRealizado));
                }
                else
                {
                    dadosPedido.Pagamentos = new List<PagamentoZenlenex>();
                }

                if (existePagamentoRelatorio)
                {
                    informacaoCartoesRelatorio.AppendLine("<gigante>RECEBER NA HORA</gigante>");

                    // Only the first unpaid payment's type is printed, in upper case.
                    var pagamento = dadosPedido.Pagamentos.FirstOrDefault(x => !Converte.ToBoolean(x.PagamentoRealizado));

                    if (pagamento != null)
                    {
                        tipoPagamentoCliente.AppendLine("<centro><b>FORMA DE PAGAMENTO: " + pagamento.Tipo.ToUpper() + "</b>");
                    }
                }
                else
                {
                    tipoPagamentoCliente.AppendLine("<centro><b>PAGAMENTO ONLINE (PAGAMENTO JA REALIZADO)</b>");
                }

                StringBuilder valorReceberDebitoCartaoRelatorio = new StringBuilder();

                if (existePagamentoRelatorio)
                {
                    var pagamentoAEncontrar = dadosPedido.Pagamentos.FirstOrDefault(x => !Converte.ToBoolean(x.PagamentoRealizado));
                    // A null here is only possible when the payment list was empty, and in that
                    // case ValorTroco alone is printed as the amount to receive.
                    if (pagamentoAEncontrar == null)
                    {
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande>VALOR A RECEBER</grande>");
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande> " + StringUtils.RetornaValor(dadosPedido.ValorTroco, 2) + "</grande>");
                    }
                    else if (dadosPedido.ValorTroco > 0)
                    {
                        // When ValorTroco is positive, it is printed as the amount to collect and
                        // the change comes from CalcularTroco. Example: payment 45, ValorTroco 50
                        // and no platform discount prints change 5.00.
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande>VALOR A RECEBER</grande>");
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande> " + StringUtils.RetornaValor(dadosPedido.ValorTroco, 2) + "</grande>");

                        valorReceberDebitoCartaoRelatorio.AppendLine("");
                        valorReceberDebitoCartaoRelatorio.AppendLine("<grande>TROCO: " + StringUtils.RetornaValor(CalcularTroco(pagamentoAEncontrar.Valor, dadosPedido.ValorTroco, dadosPedido.DescontoEcommerce), 2) + $"</grande>");
                    }
                    else
                    {
                        // Without a ValorTroco, the amount due is the payment value minus the
                        // platform discount. Example: 60 − 10 prints 50.00.
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande>VALOR A RECEBER</grande>");
                        valorReceberDebitoCartaoRelatorio.AppendLine("<centro><grande>" + StringUtils.RetornaValor((pagamentoAEncontrar.Valor - dadosPedido.DescontoEcommerce), 2) + $"</grande>");
                    }
                }

                #region Cliente Dados                

                // A missing document becomes the text "Não informado", and that text is also what
                // gets saved as the document.
                string vCPF = !string.IsNullOrEmpty(cliente.Documento) ? TorleRix.Util.Funcoes.FormataDocumento(cliente.Documento) : "Não informado";
                // The scheduled time printed for delivery and pickup comes from
                // DataAgendamentoFinal, not from the creation time.
                string vDataPedido = dadosPedido.DataAgendamentoFinal.HasValue ? dadosPedido.DataAgendamentoFinal.Value.ToString("dd/MM/yyyy HH:mm") : "nao informado";
                string vNome = cliente.Nome;
                string vTelefone = !string.IsNullOrEmpty(dadosPedido.Cliente?.TelefoneCelular) ? dadosPedido.Cliente.TelefoneCelular : "";

                string rua = string.Empty;
                string numero = string.Empty;
                string complemento = string.Empty;
                string cep = string.Empty;
                string bairro = string.Empty;
                string uf = string.Empty;
                string pontoreferencia = string.Empty;

                if (dadosPedido.EnderecoEntrega != null)
                {
                    rua = dadosPedido.EnderecoEntrega.Logradouro;
                    numero = dadosPedido.EnderecoEntrega.Numero;
                    complemento = dadosPedido.EnderecoEntrega.Complemento;
                    cep = dadosPedido.EnderecoEntrega.Cep;
                    bairro = dadosPedido.EnderecoEntrega.Bairro;
                    uf = dadosPedido.EnderecoEntrega.Uf;
                    pontoreferencia = dadosPedido.EnderecoEntrega.PontoReferencia;
                }

                var informacaoClienteRelatorio = new StringBuilder();

                // Only these three order types add a header line; any other TpPedido leaves just
                // the blank line that follows.
                switch (dadosPedido.TpPedido)
                {
                    case TpPedidoEnum.Delivery:
                        informacaoClienteRelatorio.AppendLine("<centro><b>ENTREGA PREVISTA: " + vDataPedido + "</b>");
                        break;
                    case TpPedidoEnum.Retirada:
                        informacaoClienteRelatorio.AppendLine("<centro><b>Retirada PREVISTA: " + vDataPedido + "</b>");
                        break;
                    case TpPedidoEnum.MesaComanda:
                        informacaoClienteRelatorio.AppendLine("<centro><b>ENTREGAR NA MESA</b>");
                        break;
                }
                informacaoClienteRelatorio.AppendLine();

                if (!string.IsNullOrWhiteSpace(vCPF))
                {
                    informacaoClienteRelatorio.AppendLine("<centro>Documento do cliente: " + vCPF + " ");
                    if (!string.IsNullOrWhiteSpace(vTelefone))
                    {
                        informacaoClienteRelatorio.AppendLine("<centro>Telefone do cliente: " + vTelefone + " ");
                    }
                    informacaoClienteRelatorio.AppendLine("<centro>CLIENTE ID: " + cliente.ReferenceId);
                }

                #endregion                

                StringBuilder informacaoAdicionalRelatorio = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(dadosPedido.InformacaoAdicional))
                {
                    informacaoAdicionalRelatorio.AppendLine("<centro>" + dadosPedido.InformacaoAdicional);
                }

                StringBuilder informacaoPedidoRelatorio = new StringBuilder();

                informacaoPedidoRelatorio.AppendLine(StringUtils.CetralizaParticaoTelaImp("<b>Informações do pedido</b>", clConfiguracoes.Configuracoes.ColunasImpressora + 7));

                // When the platform's display code differs from the reference code, both the
                // platform name and the display code are printed large. The reference code is
                // printed further down in either case.
                if (dadosPedido.CodigoReferecia != dadosPedido.CodigoPedido)
                {
                    informacaoPedidoRelatorio.AppendLine($"<centro><grande><b>Pedido {ECommerceHelper.ToIntegracaoName(dadosPedido.CodigoAplicacao)}</b></grande>");
                    informacaoPedidoRelatorio.AppendLine($"<centro><grande><b>{dadosPedido.CodigoPedido}</b></grande>");
                }
                else
                {
                    informacaoPedidoRelatorio.AppendLine($"<centro>Pedido {ECommerceHelper.ToIntegracaoName(dadosPedido.CodigoAplicacao)}");
                }
                // DataCriacao must have a value, because .Value on an empty nullable throws and
                // this method then returns false.
                informacaoPedidoRelatorio.AppendLine($"<centro>Hora de criação {dadosPedido.DataCriacao.Value:dd/MM/yyyy HH:mm}");
                informacaoPedidoRelatorio.AppendLine("<centro>Id Pedido " + dadosPedido.CodigoReferecia);
                informacaoPedidoRelatorio.AppendLine(StringUtils.CetralizaParticaoTelaImp("-", clConfiguracoes.Configuracoes.ColunasImpressora));

                
                StringBuilder telefoneClienteRelatorio = new StringBuilder();

                try
                {
                    // && binds tighter than ||, so a phone moves to its own section when it is 20
                    // or more characters long, or when it contains both "0800" and "ID:".
                    if (vTelefone.Length >= 20 || vTelefone.Contains("0800") && vTelefone.Contains("ID:"))
                    {
                        telefoneClienteRelatorio.AppendLine("");
                        telefoneClienteRelatorio.AppendLine(StringUtils.CetralizaParticaoTelaImp("<b>Telefone para Contato</b>", clConfiguracoes.Configuracoes.ColunasImpressora + 5));
                        telefoneClienteRelatorio.AppendLine("<b>" + vTelefone + "</b>");
                        // Clearing the phone only affects the value saved below. The customer
                        // section built earlier already holds the phone text.
                        vTelefone = "";
                    }
                }
                catch
                {
                }

                // The order of these appends is the order of the sections on the printed block.
                var informacaoFinal = new StringBuilder();

                informacaoFinal.Append(informacaoAdicionalRelatorio);
                informacaoFinal.AppendLine("");
                informacaoFinal.Append(pagamentosAdiantadosInformacaoRelatorio);
                informacaoFinal.Append(informacaoPedidoRelatorio);
                informacaoFinal.AppendLine("");
                informacaoFinal.Append(tipoPagamentoCliente);
                informacaoFinal.Append(informacaoClienteRelatorio);
                informacaoFinal.AppendLine("");
                informacaoFinal.Append(informacaoCartoesRelatorio);
                informacaoFinal.AppendLine("");
                informacaoFinal.Append(valorReceberDebitoCartaoRelatorio);
                informacaoFinal.Append(telefoneClienteRelatorio);

                string informacao = StringUtils.RemoverAcentos(informacaoFinal.ToString());

                PedidoService pedidoService = new PedidoService();
                // Apart from the parameters built above, the remaining arguments are fixed values.
                return pedidoService.PedidoSalvarTodasInformacoes(false, clConfiguracoes.Configuracoes.Usuario, idPedido, vCPF, vNome, vTelefone, rua, numero, complemento, cep, bairro, null, "", uf, informacao, pontoreferencia).Item1;
            }
            catch (Exception ex)
            {
                // The dialog asks the user to enter the customer data by hand. ImportarPedido does
                // not read the false result, so the import carries on.
                clConfiguracoes.Configuracoes.MostrarMensagem("Vincular cliente", "Houve um erro ao vincular os dados do cliente de forma automática ao pedido.Informe os dados manualmente na tela de clientes.", TpMensagem.Erro, new string[] { "OK" }, "OK", null, true);
                Log.SalvarLogDia("ECommerceInformacoes", ex.Message);
                return false;
            }
        }
    }
}
