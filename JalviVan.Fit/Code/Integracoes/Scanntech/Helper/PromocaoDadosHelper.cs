/*
 * Turns a page of Scanntech promotions into local promotion data in two ways. ObterArquivoCarga
 * writes an XML load file with header, rule and item sections and returns it compressed, while
 * SalvarPromocao and DesativarPromocao write or deactivate records through Promocao_Dados and
 * Promocao_Itens. Every key is a GUID-shaped string built from the zero-padded promotion id, with
 * the product barcode in the last group for per-product rows. Per-product item rows are skipped
 * when the barcode is not found in the local product tables. After each database call, a RetNumero
 * of 1 is treated as failure.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clPromocao;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Helper
{
    public static class PromocaoDadosHelper
    {
        /// <summary>
        /// Appends the three sections in a fixed order, headers, rules, then items, inside one
        /// cadastros root. Each helper writes its own section tags, and the root closes last. The
        /// root holds constant attributes plus the current local time with milliseconds. The
        /// finished text is ASCII-encoded and handed to Zip.ComprimirArquivo.
        /// </summary>
        public static byte[] ObterArquivoCarga(this PagedResult<PromocaoModel> promos)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append($"<cadastros tqArq=\"{50}\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"{DateTime.Now:yyyy-MM-ddTHH:mm:ss.fff}\">");

            ObterPromocaoDados(promos, xml);
            ObterPromocaoRegras(promos, xml);
            ObterPromocaoItens(promos, xml);


            xml.Append("</cadastros>");

            return Zip.ComprimirArquivo(Encoding.ASCII.GetBytes(xml.ToString()));
        }

        /// <summary>
        /// Saves every promotion header first, then walks the same promotions again to save the
        /// per-product items. A failing record does not stop the loop.
        /// </summary>
        public static void SalvarPromocao(this PagedResult<PromocaoModel> promos)
        {
            SalvarPromocaoDados(promos);
            SalvarPromocaoItens(promos);
        }

        /// <summary>
        /// Deactivates each promotion of the page by its header key. A failed lookup skips the
        /// promotion without logging, and a failed deactivation is logged before the loop moves on.
        /// </summary>
        public static void DesativarPromocao(this PagedResult<PromocaoModel> promos)
        {
            foreach (PromocaoModel promo in promos.Results)
            {
                Promocao_Dados promoDados = new()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master == 0 ? 1 : Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdPromocao = Converte.ToGuid(promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000")
                };

                promoDados.Registro_LocalizarID();

                if (promoDados.RetNumero == 1) continue;

                promoDados.Registro_Desativar();

                if (promoDados.RetNumero == 1)
                {
                    Log.SalvarLogDia("-Scanntech", "Erro ao deletar promoção: " + promoDados.RetTexto);
                    continue;
                }
            }
        }

        /// <summary>
        /// Writes one header record per promotion with its description, validity dates and times,
        /// and ticket limit. The minimum is fixed at 0 and the weekday field at 127. A save failure
        /// is logged and the next promotion follows.
        /// </summary>
        private static void SalvarPromocaoDados(PagedResult<PromocaoModel> promos)
        {
            foreach (PromocaoModel promo in promos.Results)
            {
                Promocao_Dados promoDados = new()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master == 0 ? 1 : Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdPromocao = Converte.ToGuid(promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000"),
                    DescPromocao = promo.Descripcion,
                    DInicio = Converte.ToDate(promo.VigenciaDesde),
                    DFinal = Converte.ToDate(promo.VigenciaHasta),
                    HInicio = (Converte.ToInt(Converte.ToDate(promo.VigenciaDesde).Hour + "" + Converte.ToDate(promo.VigenciaDesde).Minute.ToString("00"))),
                    HFinal = (Converte.ToInt(Converte.ToDate(promo.VigenciaHasta).Hour + "" + Converte.ToDate(promo.VigenciaHasta).Minute.ToString("00"))),
                    VMinimo = 0,
                    DiasSemana = 127,
                    Limite = promo.LimitePromocionesPorTicket
                };

                promoDados.Registro_Salvar();

                if (promoDados.RetNumero == 1)
                {
                    Log.SalvarLogDia("-Scanntech", "Erro ao salvar promoção: " + promoDados.RetTexto);
                    continue;
                }
            }
        }

        /// <summary>
        /// Writes one item record for each combination of promotion, condition item and product.
        /// Products with no local barcode match, and any exception, are skipped silently, while
        /// save failures are logged.
        /// </summary>
        private static void SalvarPromocaoItens(PagedResult<PromocaoModel> promos)
        {
            foreach (PromocaoModel promo in promos.Results)
            {
                foreach (var item in promo.Detalles.Condiciones.Items)
                {
                    foreach (var prod in item.Articulos)
                    {
                        int tipo = 0;
                        decimal valor = 0;

                        // PRECIO_FIJO uses code 9 when the condition asks for more than one unit
                        // and 0 otherwise, both with the fixed price. DESCUENTO_VARIABLE and
                        // DESCUENTO_FIJO both take Descuento but use codes 6 and 8. LLEVA_PAGA
                        // stores Paga under code 7.
                        switch (promo.ProxyTipo)
                        {
                            case EnumTpPromocao.PRECIO_FIJO:
                                if (item.Cantidad > 1)
                                {
                                    tipo = 9;
                                    valor = Converte.ToDecimal(promo.Detalles.Precio);
                                }
                                else
                                {
                                    tipo = 0;
                                    valor = Converte.ToDecimal(promo.Detalles.Precio);
                                }
                                break;
                            case EnumTpPromocao.DESCUENTO_VARIABLE:
                                tipo = 6;
                                valor = Converte.ToDecimal(promo.Detalles.Descuento);
                                break;
                            case EnumTpPromocao.LLEVA_PAGA:
                                tipo = 7;
                                valor = Converte.ToDecimal(promo.Detalles.Paga);
                                break;
                            case EnumTpPromocao.DESCUENTO_FIJO:
                                tipo = 8;
                                valor = Converte.ToDecimal(promo.Detalles.Descuento);
                                break;
                            // This continue passes over the switch to the next product, so types
                            // outside these four get no record.
                            default: continue;
                        }

                        try
                        {
                            var produto = ValidarProdutoCodigo(prod);

                            if (produto is null)
                                continue;

                            Promocao_Itens promoItens = new()
                            {
                                StringConexao = Configuracoes.StringConexao,
                                Id_Master = Configuracoes.Id_Master == 0 ? 1 : Configuracoes.Id_Master,
                                Id_LojaMaster = Configuracoes.Id_Loja,
                                IdPromocaoItem = Converte.ToGuid(promo.Id.PreencherZeros(8) + "-0000-0000-0000-" + prod.CodigoBarras.PreencherZeros(12))
                            };
                            promoItens.Registro_LocalizarID();




                            // Only a lookup ending with a RetNumero other than 0 goes on to fill
                            // and save the record; a RetNumero of 0 skips this product.
                            if (promoItens.RetNumero == 0)
                                continue;


                            // The rule and promotion references both point at the header key,
                            // whose last group is all zeros.
                            promoItens.IdPromocaoRegra = Converte.ToGuid(promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000");
                            promoItens.IdPromocao = Converte.ToGuid(promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000");
                            promoItens.IdProduto = produto.IdProduto;
                            promoItens.TpPromocao = tipo;
                            promoItens.QPromocao = item.Cantidad;
                            promoItens.VPromocao = valor;
                            promoItens.CodProduto = prod.CodigoBarras;

                            promoItens.Registro_Salvar(true);

                            if (promoItens.RetNumero == 1)
                            {
                                Log.SalvarLogDia("-Scanntech", "Erro ao salvar promoção itens: " + promoItens.RetTexto);
                                continue;
                            }
                        }
                        catch { continue; }
                    }
                }
            }
        }

        /// <summary>
        /// Looks a product up by barcode and returns the filled Produto_Codigo. When the barcode is
        /// not found, it writes an entry to a separate log name and returns null, which callers
        /// treat as "skip this product".
        /// </summary>
        private static Classe.code.clProduto.Produto_Codigo ValidarProdutoCodigo(ArtigosModel produto)
        {
            Classe.code.clProduto.Produto_Codigo produtoCod = new()
            {
                CodProduto = produto.CodigoBarras,
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            produtoCod.Registro_LocalizarCod(true);


            if (produtoCod.RetNumero == 1)
            {
                Log.SalvarLogDia
                    (
                        "-Scanntech-ProdutoSemCampanha",
                        $"Produto {produto.Nombre} Codigo: {produto.CodigoBarras} não localizado na base e pertence a campanha"
                    );
                return null;
            }

            return produtoCod;
        }

        /// <summary>
        /// Emits one row per promotion under tbPromocaoDados with the same header fields that
        /// SalvarPromocaoDados saves, plus pro_indStatus 0. The hour attributes use the same
        /// hour-and-minute packing but stay text, so 9:05 becomes "905".
        /// </summary>
        private static void ObterPromocaoDados(this PagedResult<PromocaoModel> promos, StringBuilder xml)
        {
            xml.Append("<tbPromocaoDados>");
            foreach (var promo in promos.Results)
            {
                XElement dados =
                    new("row",
                    new XAttribute("pro_idPromocao", promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000"),
                    new XAttribute("pro_descPromocao", promo.Descripcion),
                    new XAttribute("pro_dInicio", Converte.ToDate(promo.VigenciaDesde)),
                    new XAttribute("pro_dFinal", Converte.ToDate(promo.VigenciaHasta)),
                    new XAttribute("pro_hInicio", Converte.ToDate(promo.VigenciaDesde).Hour + "" + Converte.ToDate(promo.VigenciaDesde).Minute.ToString("00")),
                    new XAttribute("pro_hFinal", Converte.ToDate(promo.VigenciaHasta).Hour + "" + Converte.ToDate(promo.VigenciaHasta).Minute.ToString("00")),
                    new XAttribute("pro_vMinimo", 0),
                    new XAttribute("pro_diasSemana", 127),
                    new XAttribute("pro_indStatus", 0)
                    );

                // XElement.ToString() escapes attribute values, so quotes or ampersands in
                // descriptions stay valid inside the hand-built wrapper.
                xml.Append(dados.ToString());
            }
            xml.Append("</tbPromocaoDados>");
        }

        /// <summary>
        /// Emits one rule row for each combination of promotion, condition item and product. Each
        /// row is keyed like the item rows, so a rule and an item for the same barcode share an id.
        /// In this section fixed price uses code 0, the variable discount uses code 2 with a
        /// computed final price, and LLEVA_PAGA uses code 7.
        /// </summary>
        private static void ObterPromocaoRegras(this PagedResult<PromocaoModel> promos, StringBuilder xml)
        {
            xml.Append("<tbPromocaoRegras>");
            foreach (PromocaoModel promo in promos.Results)
            {
                foreach (var item in promo.Detalles.Condiciones.Items)
                {
                    foreach (var produtos in item.Articulos)
                    {
                        XElement dados =
                            new("row",
                            new XAttribute("pro_idPromocaoRegra", promo.Id.PreencherZeros(8) + "-0000-0000-0000-" + produtos.CodigoBarras.PreencherZeros(12)),
                            new XAttribute("pro_idPromocao", promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000"),
                            new XAttribute("pro_qPromocao", item.Cantidad)
                            );

                        // Types without a case here, such as DESCUENTO_FIJO, still append the row
                        // with only its ids and quantity.
                        switch (promo.ProxyTipo)
                        {
                            case EnumTpPromocao.PRECIO_FIJO:
                                dados.Add(new XAttribute("pro_tpPromocao", 0));
                                dados.Add(new XAttribute("pro_vPromocao", promo.Detalles.Precio));
                                break;
                            case EnumTpPromocao.DESCUENTO_VARIABLE:
                                dados.Add(new XAttribute("pro_tpPromocao", 2));
                                try
                                {
                                    Classe.code.clProduto.Produto_Dados prod = new()
                                    {
                                        CodProduto = produtos.CodigoBarras,
                                        StringConexao = Configuracoes.StringConexao,
                                        Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                                        Id_LojaMaster = Configuracoes.Id_Loja
                                    };
                                    // The product is looked up by barcode to price the discount.
                                    // No match or any exception leaves the row out entirely,
                                    // because continue advances the product loop before the row is
                                    // appended.
                                    var produto = prod.Registro_LocalizarPesqProd(0);
                                    if (produto is null || produto.Count == 0)
                                    {
                                        continue;

                                    }
                                    // The discounted price comes from the first match. VUnCom
                                    // 10.00 with Descuento 15 gives 10.00 - (15 × 10.00) / 100 =
                                    // 8.50.
                                    var pro = produto.Select(s => ((s.VUnCom - (promo.Detalles.Descuento * s.VUnCom) / 100))).First();
                                    dados.Add(new XAttribute("pro_vPromocao", Converte.ToDecimal(pro)));
                                }
                                catch
                                {
                                    continue;
                                }

                                break;
                            case EnumTpPromocao.LLEVA_PAGA:
                                dados.Add(new XAttribute("pro_tpPromocao", 7));
                                dados.Add(new XAttribute("pro_vPromocao", promo.Detalles.Paga));
                                break;
                        }


                        xml.Append(dados.ToString());
                    }
                }
            }
            xml.Append("</tbPromocaoRegras>");
        }

        /// <summary>
        /// Emits one item row for each combination of promotion, condition item and product, plus
        /// the local product id. The item and rule ids are equal, so each item points at the rule
        /// row for the same barcode. Products not found by barcode, or whose lookup throws, are
        /// left out.
        /// </summary>
        private static void ObterPromocaoItens(this PagedResult<PromocaoModel> promos, StringBuilder xml)
        {
            xml.Append("<tbPromocaoItens>");
            foreach (var promo in promos.Results)
            {
                foreach (var item in promo.Detalles.Condiciones.Items)
                {
                    foreach (var produtos in item.Articulos)
                    {
                        XElement dados =
                            new("row",
                            new XAttribute("pro_idPromocaoItem", promo.Id.PreencherZeros(8) + "-0000-0000-0000-" + produtos.CodigoBarras.PreencherZeros(12)),
                            new XAttribute("pro_idPromocaoRegra", promo.Id.PreencherZeros(8) + "-0000-0000-0000-" + produtos.CodigoBarras.PreencherZeros(12)),
                            new XAttribute("pro_idPromocao", promo.Id.PreencherZeros(8) + "-0000-0000-0000-000000000000")
                            );
                        try
                        {
                            Classe.code.clProduto.Produto_Codigo prod = new()
                            {
                                CodProduto = produtos.CodigoBarras,
                                StringConexao = Configuracoes.StringConexao,
                                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                                Id_LojaMaster = Configuracoes.Id_Loja
                            };
                            prod.Registro_LocalizarCod(true);

                            if (prod.RetNumero == 1)
                            {
                                continue;
                            }

                            dados.Add(new XAttribute("pro_idProduto", prod.IdProduto));
                        }
                        catch
                        {
                            continue;
                        }

                        xml.Append(dados.ToString());

                    }
                }
            }
            xml.Append("</tbPromocaoItens>");
        }

        /// <summary>
        /// Truncates the text form to maxLenght characters, keeping the start, then left-pads it
        /// with zeros. For example, 123 with 8 gives "00000123", and a 13-digit barcode with 12
        /// loses its last digit.
        /// </summary>
        private static string PreencherZeros(this object source, int maxLenght)
        {
            return source.LimiteLenght(maxLenght).PadLeft(maxLenght, '0');
        }
        /// <summary>
        /// Works on ToString(), so any object can be used, and text within the limit is returned
        /// unchanged.
        /// </summary>
        private static string LimiteLenght(this object source, int maxLenght)
        {
            return source.ToString().Length > maxLenght ? source.ToString().Substring(0, maxLenght) : source.ToString();
        }
    }
}
