using Newtonsoft.Json.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace JalviVan.Fit.Code
{

    /// <summary>
    /// Classe de operação de produtos
    /// </summary>
    public class clOperacao
    {
        /// <summary>
        /// Operações de produtos com subitens e modificadores
        /// </summary>
        public class Produto_Subitem
        {
            /// <summary>
            /// Produtos/modificadores com diferenca
            /// </summary>
            private List<ModificadorProdutoVDiferenca> ProdutoDiferenca { get; set; }

            /// <summary>
            /// Produtos/modificadores 
            /// </summary>
            private List<ProdutoSubItem> ProdutoSubItem { get; set; }

            /// <summary>
            /// Armazena os modificadores
            /// </summary>
            private List<ModificadorDados> Modificadores { get; set; }

            /// <summary>
            /// Movimentações do item
            /// </summary>
            private List<MovProdutoSubItem> MovProdutoSubItem { get; set; }

            /// <summary>
            /// Xml com as informações de produtos e modificadores
            /// </summary>
            private XElement XmlMovProd { get; set; }

            /// <summary>
            /// Construtor
            /// </summary>
            public Produto_Subitem() {
                ProdutoDiferenca = new List<ModificadorProdutoVDiferenca>();
                ProdutoSubItem = new List<ProdutoSubItem>();
                Modificadores = new List<ModificadorDados>();
                MovProdutoSubItem = new List<MovProdutoSubItem>();
            }

            /// <summary>
            /// Sets the produto sub item.
            /// </summary>
            /// <param name="xXmlMovProd">The xml mov prod.</param>
            /// <param name="xInsereQuant">if set to <c>true</c> [x insere quant].</param>
            /// <param name="xIdProdutoPai">The x id produto pai.</param>
            /// <param name="xNivel">The x nivel.</param>
            /// <param name="xIdSubItem">The x id sub item.</param>
            public void SetProdutoSubItem(
                XElement xXmlMovProd,
                bool xInsereQuant,
                int? xIdProdutoPai = null,
                int xNivel = 0,
                int? xIdSubItem = null) {

                if (ProdutoSubItem == null)
                    ProdutoSubItem = new List<ProdutoSubItem>();

                //Somente converte o xml para lista, e adiciona na lista de produtos e subitens
                ProdutoSubItem.AddRange(
                    xXmlMovProd.Elements("tbProdutoSubItens").Elements("tbProdutoSubItem")
                    .Select(s => new ProdutoSubItem {
                        IdSubItem = Converte.ToInt(s.Attribute("pro_idSubItem").Value),
                        IdProduto = Converte.ToInt(s.Attribute("pro_idProduto").Value),
                        IdProdutoPai = xIdProdutoPai,
                        TpSubItem = Converte.ToEnum<TpSubItem>(Converte.ToInt(s.Attribute("pro_tpSubItem").Value)),
                        Nivel = xNivel,
                        Item = new SubItem() {
                            IdItem = Converte.ToIntNullable(s.Attribute("pro_idItem")?.Value),
                            CProd = s.Attribute("pro_cProd")?.Value.ToString(),
                            DescProduto = s.Attribute("pro_descProduto")?.Value.ToString(),
                            DescMedida = s.Attribute("pro_descMedida")?.Value.ToString(),
                            VProdTabPreco = Converte.ToDecimalNullable(s.Attribute("pro_vPreco")?.Value.Replace(".", ","), Configuracoes.Casas_Valor),
                            QCom = Converte.ToIntNullable(s.Attribute("pro_idModificador")?.Value) != null && !xInsereQuant
                                ? 0
                                : (s.Attribute("pro_qtd") == null ? (int?)null : Converte.ToInt(s.Attribute("pro_qtd").Value))
                        },
                        Modificador = new ModificadorDados {
                            IdModificador = Converte.ToIntNullable(s.Attribute("pro_idModificador")?.Value),
                            IdProdutoPadrao = Converte.ToIntNullable(s.Attribute("pro_idItem")?.Value),
                            IdSubItemPai = xIdSubItem
                        },
                        Ordem = Converte.ToInt(s.Attribute("pro_ordem").Value),
                        Fator = Converte.ToDecimal(s.Attribute("pro_fator").Value.Replace(".", ","), 10),
                        Qtd = Converte.ToInt(s.Attribute("pro_qtd").Value),
                        QtdMin = Converte.ToInt(s.Attribute("pro_qtdMin").Value),
                        QtdMax = Converte.ToInt(s.Attribute("pro_qtdMax").Value),
                    }).ToList()
                );

                //Pega os subitens de produtos e adiciona os modificadores a ele
                SetProdutoSubItemModificadores(ProdutoSubItem);

                //Remover duplicidade
                ProdutoSubItem = ProdutoSubItem.Distinct().ToList();
            }

            /// <summary>
            /// Sets the produto sub item modificadores.
            /// </summary>
            /// <param name="xListProdSubItens">The x list prod sub itens.</param>
            public void SetProdutoSubItemModificadores(List<ProdutoSubItem> xListProdSubItens) {
                // Only rows with a modifier that has not been filled yet are processed. Repeated
                // calls do not rebuild rows that are already filled.
                List<ProdutoSubItem> lstProdSubItens = xListProdSubItens
                    .Where(x => x.Modificador.IdModificador != null && x.Modificador.Produtos == null)
                    .ToList();
                foreach (ProdutoSubItem row in lstProdSubItens) {
                    // The modifier must already be in Modificadores. Otherwise mod is null and the
                    // access below throws. For this reason SetModificadores runs before
                    // SetProdutoSubItem.
                    ModificadorDados mod = Modificadores.Where(x => x.IdModificador == row.Modificador.IdModificador)
                        .FirstOrDefault();
                    // The row receives a new ModificadorDados with copied products and calculated
                    // prices. This keeps the shared modifier in Modificadores from being changed.
                    row.Modificador = new ModificadorDados {
                        IdModificador = mod.IdModificador,
                        TpValor = mod.TpValor,
                        IdProdutoPadrao = row.Modificador.IdProdutoPadrao,
                        IdSubItemPai =row.Modificador.IdSubItemPai,
                        DescModificador = mod.DescModificador,
                        Produtos = GetModificadorProdutos(
                            mod, 
                            row.Item.IdItem, 
                            row.Modificador.IdProdutoPadrao, 
                            row.TpSubItem),
                        EmTela = mod.EmTela
                    } ;
                }
            }

            /// <summary>
            /// Sets the modificadores.
            /// </summary>
            /// <param name="xXmlMovProd">The xml mov prod.</param>
            /// <param name="xEmTela">if set to <c>true</c> [x em tela].</param>
            public void SetModificadores(XElement xXmlMovProd, bool xEmTela) {

                //Somente converte o xml para lista, e adiciona na lista de modificadores
                if (Modificadores == null)
                    Modificadores = new List<ModificadorDados>();

                //Somente converte o xml para lista, e adiciona na lista de produtos e subitens
                Modificadores.AddRange(
                    xXmlMovProd.Elements("tbModificadores").Elements("tbModificadorDados")
                    .Select(s => new ModificadorDados {
                        IdModificador = Converte.ToInt(s.Attribute("mod_idModificador").Value),
                        TpValor = (TpValor)Converte.ToInt(s.Attribute("mod_tpValor").Value),
                        DescModificador = s.Attribute("mod_descModificador")?.Value.ToString(),
                        EmTela = xEmTela,
                        Produtos = s.Elements("tbModificadorProduto").Select(ss =>
                            new ModificadorProduto {
                                IdModProd = Converte.ToInt(ss.Attribute("mod_idModProd").Value),
                                IdProduto = Converte.ToInt(ss.Attribute("mod_idProduto").Value),
                                CProd = ss.Attribute("mod_cProd")?.Value,
                                DescProduto = ss.Attribute("mod_descProduto").Value.ToString(),
                                DescMedida = ss.Attribute("mod_descMedida").Value.ToString(),
                                Ordem = Converte.ToInt(ss.Attribute("mod_ordem").Value),
                                VUnCom = Converte.ToDecimal(ss.Attribute("mod_valor").Value.Replace(".", ","), Configuracoes.Casas_Valor),
                                VProdTabPreco = Converte.ToDecimal(ss.Attribute("mod_vPreco").Value.Replace(".", ","), Configuracoes.Casas_Valor),
                                SubItens = Converte.ToInt(ss.Attribute("mod_subItens").Value)
                            }).ToList()
                    }).ToList()
                );

                //Remover duplicidade
                Modificadores = Modificadores.Distinct().ToList();
            }

            /// <summary>
            /// Retorna os modificadores do produto.
            /// </summary>
            /// <param name="xModificador">The x modificador.</param>
            /// <param name="xIdItem">The x id item.</param>
            /// <param name="xIdProdutoPadrao">The x id produto padrao.</param>
            /// <param name="xTpSubItem">The x tp sub item.</param>
            /// <returns></returns>
            public List<ModificadorProduto> GetModificadorProdutos(ModificadorDados xModificador, int? xIdItem, int? xIdProdutoPadrao, TpSubItem xTpSubItem) {

                List<ModificadorProduto> modProdList = new List<ModificadorProduto>();
                foreach (ModificadorProduto row in xModificador.Produtos) {

                    //Object de retorno
                    ModificadorProduto objMod = new ModificadorProduto();
                    objMod.IdModProd = row.IdModProd;
                    objMod.IdProduto = row.IdProduto;
                    objMod.CProd = row.CProd;
                    objMod.DescProduto = row.DescProduto;
                    objMod.DescMedida = row.DescMedida;
                    objMod.Ordem = row.Ordem;
                    objMod.VProdTabPreco = row.VProdTabPreco;
                    objMod.SubItens = row.SubItens;

                    // -------------------------------------------------------------
                    //    VERIFICAR SE O PRODUTO EH DIFERENTE DO PADRAO OU SE NAO ESTA ZERADO
                    //    SE O VALOR DO PRODUTO ESTIVER ZERADO E SENDO SUBITEM PRODUTO, TRATA E PEGA O VALOR DO PADRAO (DIFERENCA)
                    //    SE O VALOR DO PRODUTO ESTIVER ZERADO SENDO ADICIONAL E TIVER VALOR NO CADASTRO DO PRODUTO, TRATA E PEGA O VALOR DO PRODUTO
                    // -------------------------------------------------------------
                    if (xTpSubItem == TpSubItem.Produto) {
                        if (xIdProdutoPadrao != null && row.VUnCom == 0) {
                            // The value becomes the difference from the default product's table
                            // price. Example: choosing an item at 12.00 when the default is 10.00
                            // gives 2.00. This requires the default product to be in the
                            // modifier's list.
                            objMod.VUnCom = row.VProdTabPreco - xModificador.Produtos.Where(x => x.IdProduto == xIdProdutoPadrao).FirstOrDefault().VProdTabPreco;
                            // Choosing a cheaper item than the default never produces a negative
                            // value. The difference stops at zero.
                            if (objMod.VUnCom < 0) objMod.VUnCom = 0;
                        } else if (xModificador.TpValor != 0 && row.VUnCom == 0) {
                            objMod.VUnCom = row.VProdTabPreco;
                        } else {
                            objMod.VUnCom = row.VUnCom;
                        }
                    } else {
                        if (xIdProdutoPadrao != null && row.VUnCom == 0) {
                            objMod.VUnCom = row.VProdTabPreco - xModificador.Produtos.Where(x => x.IdProduto == xIdProdutoPadrao).FirstOrDefault().VProdTabPreco;
                            if (objMod.VUnCom < 0) objMod.VUnCom = 0;
                        } else if (row.VUnCom == 0) {
                            objMod.VUnCom = row.VProdTabPreco;
                        } else {
                            objMod.VUnCom = row.VUnCom;
                        }
                    }
                    modProdList.Add(objMod);
                }

                // Only the row that matches the item gets QCom, taken from the Qtd of the first
                // sub-item with that IdItem. The other rows keep their default QCom.
                ModificadorProduto item = modProdList.Where(x => x.IdProduto == xIdItem).FirstOrDefault();
                if (item != null) {
                    item.QCom = ProdutoSubItem.Where(x => x.Item.IdItem == xIdItem).FirstOrDefault().Qtd;

                    return modProdList;
                } else {
                    return modProdList;
                }
            }

            /// <summary>
            /// Gets the x nivel.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xIdSubItemPai">The x id sub item pai.</param>
            /// <returns></returns>
            public int GetNivel(int xIdProduto, int? xIdSubItemPai) {

                //Busca se o produto faz parte dos subitens
                var lstPad = ProdutoSubItem.Where(
                        x => (x.Item.IdItem == xIdProduto)
                        || 
                        //Ou se o produto existe nos produtos dos modificadores
                        (x.Modificador.Produtos != null &&
                         x.Modificador.Produtos.Where(t => t.IdProduto == xIdProduto).Any())).FirstOrDefault();
                // A product that is not among the sub-items or the modifier products is at the top
                // level, 1.
                if (lstPad == null) 
                    return 1;
                else if (xIdSubItemPai == null)
                    return lstPad.Nivel + 1;
                else {
                    // When there is a parent sub-item, the level is one more than the parent's.
                    // The parent must exist, or this throws.
                    ProdutoSubItem objPaiRow = ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItemPai).FirstOrDefault();
                    return objPaiRow.Nivel + 1;
                }

            }

            /// <summary>
            /// Deve existir a possibilidade do cliente selecionar uma quantidade 0
            /// </summary>
            /// <param name="xTrataQuantMinima">if set to <c>true</c> [x trata quant minima].</param>
            /// <returns></returns>
            public int GetSomaSelecionados(ProdutoSubItem xProd, bool xTrataQuantMinima = false) {
                //Quando o produto não possui os produtos do modificador, considera somente a quantidade do item
                int xSum = xProd.Modificador?.Produtos == null
                    ? 0
                    : Converte.ToInt(xProd.Modificador.Produtos.Sum(s => s.QCom));
                // The item's own quantity is added to the quantities chosen in the modifier.
                xSum += Converte.ToInt(xProd.Item.QCom);
                //SE O PRODUTO FOR OBRIGATORIO, NÃO PODE A QTD_MIN SER = 0
                if (xTrataQuantMinima && xProd.QtdMin > xSum)
                    throw new Exception("Produto obrigatório não selecionado.");
                return xSum;
            }

            /// <summary>
            /// Gets the modificador filho em tela.
            /// </summary>
            /// <param name="xModificador">The x modificador.</param>
            /// <returns></returns>
            public bool GetModificadorFilhoEmTela(ModificadorDados xModificador) {
                // Only the first modifier product that has sub-items is considered.
                ModificadorProduto prod = xModificador.Produtos.Where(x => x.SubItens > 0).FirstOrDefault();
                if (prod == null) return false;
                //Verifica se tem o modificador como tela, dentro do produto
                ProdutoSubItem objMPS = ProdutoSubItem.Where(x => x.IdProduto == prod.IdProduto && x.Modificador.EmTela == false).FirstOrDefault();
                if (objMPS == null) return false;
                return true;
            }

            /// <summary>
            /// Gets the x id prod pai.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xCiclo">The x ciclo.</param>
            /// <returns></returns>
            public Guid? GetIdProdPai(int xIdProduto, int xCiclo) {
                try {
                    // Finds the movement of the product in the given cycle to use as the parent.
                    // When there is none, First throws and the method returns null.
                    return MovProdutoSubItem.Where(x => x.IdProduto == xIdProduto && x.Ciclo == xCiclo).First().IdProd;
                }
                catch {
                    return null;
                }
            }

            #region Get ProdutoSubItem

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <param name="xIdSubItem">The x id sub item.</param>
            /// <returns></returns>
            public ProdutoSubItem GetProdutoSubItem(int xIdSubItem) {
                return ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItem).FirstOrDefault();
            }

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <param name="xIdSubItem">The x id sub item.</param>
            /// <param name="xIdSubItemPai">The x id sub item pai.</param>
            /// <returns></returns>
            public ProdutoSubItem GetProdutoSubItem(int xIdSubItem, int? xIdSubItemPai) {
                return ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItem
                    && x.Modificador.IdSubItemPai == xIdSubItemPai).FirstOrDefault();
            }

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <param name="xIdSubItem">The x id sub item.</param>
            /// <param name="xIdModProd">The x id mod prod.</param>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <returns></returns>
            public ProdutoSubItem GetProdutoSubItem(int xIdSubItem, int xIdModProd, int xModProdIdProduto) {
                return ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItem
                    && x.Modificador.Produtos != null
                    && x.Modificador.Produtos.Any(a => a.IdModProd == xIdModProd && a.IdProduto == xModProdIdProduto)
                ).FirstOrDefault();
            }

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <param name="xIdSubItem">The x id sub item.</param>
            /// <param name="xIdModProd">The x id mod prod.</param>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <returns></returns>
            public ProdutoSubItem GetProdutoSubItem(int xIdSubItem, int xIdModProd, int? xIdSubItemPai, int xModProdIdProduto) {
                return ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItem
                    && x.Modificador.IdSubItemPai == xIdSubItemPai
                    && x.Modificador.Produtos != null
                    && x.Modificador.Produtos.Any(a => a.IdModProd == xIdModProd && a.IdProduto == xModProdIdProduto)
                ).FirstOrDefault();
            }

            /// <summary>
            /// Gets the produto sub item produto ou combo.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <returns></returns>
            public List<ProdutoSubItem> GetProdutoSubItem_ProdutoOuCombo(int xIdProduto) {
                return ProdutoSubItem.Where(x => x.IdProdutoPai == xIdProduto && x.TpSubItem == TpSubItem.Produto).ToList();
            }

            /// <summary>
            /// Gets the produto sub item id produto.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <returns></returns>
            public List<ProdutoSubItem> GetProdutoSubItem_IdProduto(int xIdProduto) {
                return ProdutoSubItem.Where(x => x.IdProduto == xIdProduto).ToList();
            }

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xIdSubItemPai">The x id sub item pai.</param>
            /// <returns></returns>
            public List<ProdutoSubItem> GetProdutoSubItem_IdProduto(int xIdProduto, int? xIdSubItemPai) {
                return ProdutoSubItem.Where(x => x.IdProduto == xIdProduto
                    && x.Modificador.IdSubItemPai == xIdSubItemPai).ToList();
            }

            /// <summary>
            /// Gets the produto sub item id produto modificador.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <returns></returns>
            public ProdutoSubItem GetProdutoSubItem_IdProdutoModificador(int xIdProduto) {
                return ProdutoSubItem.Where(x => x.Modificador.Produtos != null &&
                    x.Modificador.Produtos.Any(a => a.IdProduto == xIdProduto)).FirstOrDefault();
            }

            /// <summary>
            /// Gets the modificador dados.
            /// </summary>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <returns></returns>
            public ModificadorDados GetModificadorDados(int xIdModificador) {
                return Modificadores.Where(x => x.IdModificador == xIdModificador).FirstOrDefault();
            }

            /// <summary>
            /// Gets the modificador dados.
            /// </summary>
            /// <param name="xIdSubItem">The x id sub item.</param>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <returns></returns>
            public ModificadorDados GetModificadorDados(int xIdSubItem, int xIdModificador, int? xIdSubItemPai) {
                return ProdutoSubItem.Where(x => x.IdSubItem == xIdSubItem
                    && x.Modificador.IdSubItemPai == xIdSubItemPai
                    && x.Modificador.IdModificador == xIdModificador).FirstOrDefault().Modificador;
            }

            /// <summary>
            /// Gets the modificador produto.
            /// </summary>
            /// <param name="xProdSelecionadoPai">The x produto selecionado pai.</param>
            /// <param name="xModProdIdProduto">The x mod prod id produto.</param>
            /// <returns></returns>
            public ModificadorProduto GetModificadorProduto(ProdutoSubItem xProdSelecionadoPai, int xModProdIdProduto) {
                return xProdSelecionadoPai.Modificador.Produtos
                    .Where(x => x.IdProduto == xModProdIdProduto).FirstOrDefault();
            }

            /// <summary>
            /// Gets the produto sub item selecionados.
            /// </summary>
            /// <param name="xTpConsulta">The x tp consulta.</param>
            /// <returns></returns>
            public List<ProdutoSubItem> GetProdutoSubItem_Selecionados(TpConsulta xTpConsulta) {
                try {
                    switch (xTpConsulta) {
                        case TpConsulta.Item:
                            // Item selects rows with a quantity in the item itself. Modificadores
                            // selects rows where at least one modifier product was chosen.
                            return ProdutoSubItem.Where(x => (
                               x.Item.QCom > 0
                            )).ToList();
                        case TpConsulta.Modificadores:
                            return ProdutoSubItem.Where(x => (
                                x.Modificador.Produtos != null && x.Modificador.Produtos
                                    .Where(p => p.QCom > 0).Any())).ToList();
                        case TpConsulta.Todos:
                            List<ProdutoSubItem> lbRetorno = new List<ProdutoSubItem>();
                            lbRetorno.AddRange(GetProdutoSubItem_Selecionados(TpConsulta.Item));
                            lbRetorno.AddRange(GetProdutoSubItem_Selecionados(TpConsulta.Modificadores));
                            // A row can have both, so duplicates are removed.
                            lbRetorno = lbRetorno.Distinct().ToList();
                            return lbRetorno;
                        default:
                            return null;
                    }
                }
                catch {
                    return null;
                }
            }

            #endregion

            #region Get MovProdutoSubItem

            /// <summary>
            /// Gets the mov produto sub item tratar valor.
            /// </summary>
            /// <param name="xCiclo">The x ciclo.</param>
            /// <returns></returns>
            public List<MovProdutoSubItem> GetMovProdutoSubItem_TratarValor(int xCiclo) {
                return MovProdutoSubItem.Where(x => x.Ciclo == xCiclo
                        && x.TpMovimentacao == TpMovimentacao.Produto
                        && x.QCom > 0).OrderBy(o => o.NItem).ToList();
            }

            /// <summary>
            /// Gets the mov produto sub item adicionais.
            /// </summary>
            /// <param name="xCiclo">The x ciclo.</param>
            /// <param name="xNivel">The x nivel.</param>
            /// <returns></returns>
            public List<MovProdutoSubItem> GetMovProdutoSubItem_Adicionais(int xCiclo, int xNivel) {
                return MovProdutoSubItem.Where(x => x.Ciclo == xCiclo
                    && x.Nivel == xNivel
                    && x.TpMovimentacao == TpMovimentacao.Adicional
                    && x.QCom > 0).ToList();
            }

            /// <summary>
            /// Gets the mov produto sub item rateia id produto pai.
            /// </summary>
            /// <param name="xIdProdutoPai">The x id produto pai.</param>
            /// <returns></returns>
            public List<MovProdutoSubItem> GetMovProdutoSubItem_IdProdutoPai(int xIdProdutoPai) {
                return MovProdutoSubItem.Where(x => x.IdProdutoPai == xIdProdutoPai).ToList();
            }

            #endregion

            #region Get ModificadorProdutoVDiferenca

            /// <summary>
            /// Gets the produto diferenca.
            /// </summary>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <returns></returns>
            public ModificadorProdutoVDiferenca GetProdutoDiferenca(int xIdModificador) {
                return ProdutoDiferenca.Where(x => x.IdModificador == xIdModificador).FirstOrDefault();
            }

            #endregion

            #region Get Registro

            /// <summary>
            /// Registros the consultar produto modificadores.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xIdCadastro">The x id cadastro.</param>
            /// <param name="xIdSubItem">The x id sub item.</param>
            public void Registro_ConsultarProdutoModificadores(int xIdProduto, int xIdCadastro, int? xIdSubItem = null) {
                //Verifica se o subitem já possui na lista, se estiver na lista não realiza consulta.
                //Se não possuir na lista, consulta e adiciona na lista de apoio.
                ProdutoSubItem objProdPai = ProdutoSubItem.Where(x => x.IdProduto == xIdProduto
                    && x.Modificador.IdSubItemPai == xIdSubItem
                ).FirstOrDefault();
                // A product that was already loaded under the same parent sub-item is not queried
                // again.
                if (objProdPai != null) return;
                //Consulta Xml de Produto e Modificadores
                Classe.code.clProduto.Produto_Subitens objRetProd = new Classe.code.clProduto.Produto_Subitens();
                objRetProd.StringConexao = Configuracoes.StringConexao;
                objRetProd.Id_Master = Configuracoes.Id_Master;
                objRetProd.Id_LojaMaster = Configuracoes.Id_Loja;
                objRetProd.IdProduto = xIdProduto;
                objRetProd.Registro_RetXmlProdutoSubItens(xIdCadastro);

                //Se não retornar modificadores, não entra
                if (objRetProd.XmlModificadores != null) {
                    // The returned fragment is wrapped in a single root so that it can be parsed
                    // and read with Elements(...).
                    string xStr = "<produtos>" + objRetProd.XmlModificadores?.ToString() + "</produtos>";
                    //Pega os modificadores e coloca na lista
                    SetModificadores(XElement.Parse(xStr), false);
                }

                //Se não retornar subitens, não entra
                if (objRetProd.XmlProdutoSubItens != null) {
                    string xStr = "<produtos>" + objRetProd.XmlProdutoSubItens?.ToString() + "</produtos>";
                    //Pega os produtos e subitens e coloca na lista, e adiciona os modificadores
                    //SUBITEM JÁ TRATA INSERIR OS MODIFICADORES, CASO NÃO POSSUA NO ENVISE NÃO BUSCA
                    SetProdutoSubItem(
                        xXmlMovProd: XElement.Parse(xStr), 
                        xInsereQuant: true, 
                        xIdProdutoPai: xIdProduto, 
                        xNivel: GetNivel(xIdProduto, xIdSubItem),
                        xIdSubItem: xIdSubItem);
                }

            }

            /// <summary>
            /// Gets the x m l mov prod.
            /// </summary>
            /// <returns></returns>
            public XElement GetXMLMovProd() {
                if (XmlMovProd == null)
                    throw new Exception("Não foi possivel gerar o xml de inserção");

                return XmlMovProd;
            }

            /// <summary>
            /// Gets the produto diferenca.
            /// </summary>
            /// <returns></returns>
            public List<ModificadorProdutoVDiferenca> GetProdutoDiferenca() {
                return ProdutoDiferenca;
            }

            /// <summary>
            /// Gets the produto sub item.
            /// </summary>
            /// <returns></returns>
            public List<ProdutoSubItem> GetProdutoSubItem() {
                return ProdutoSubItem;
            }

            /// <summary>
            /// Gets the modificador dados.
            /// </summary>
            /// <returns></returns>
            public List<ModificadorDados> GetModificadorDados() {
                return Modificadores;
            }

            /// <summary>
            /// Gets the mov produto sub item.
            /// </summary>
            /// <returns></returns>
            public List<MovProdutoSubItem> GetMovProdutoSubItem() {
                return MovProdutoSubItem;
            }
            #endregion

            #region Add - Remover elementos nas lista
            /// <summary>
            /// Adds the mov produto sub item.
            /// </summary>
            /// <param name="objeto">The objeto.</param>
            public void AddMovProdutoSubItem(MovProdutoSubItem objeto) {
                MovProdutoSubItem.Add(objeto);
                // Distinct does not remove items with distinct Guids, because each movement is
                // created with a new IdProd.
                MovProdutoSubItem = MovProdutoSubItem.Distinct().ToList();
            }

            /// <summary>
            /// Adds the produto diferenca.
            /// </summary>
            /// <param name="objeto">The objeto.</param>
            public void AddProdutoDiferenca(ModificadorProdutoVDiferenca objeto) {
                // ProdutoDiferenca is created in the constructor.
                ProdutoDiferenca.Add(objeto);
                ProdutoDiferenca = ProdutoDiferenca.Distinct().ToList();
            }

            /// <summary>
            /// Removes the produto sub item.
            /// </summary>
            /// <param name="objeto">The objeto.</param>
            public void RemoveProdutoSubItem(ProdutoSubItem objeto) {
                ProdutoSubItem.Remove(objeto);
            }

            /// <summary>
            /// Removes the produto diferenca.
            /// </summary>
            /// <param name="objeto">The objeto.</param>
            public void RemoveProdutoDiferenca(ModificadorProdutoVDiferenca objeto) {
                ProdutoDiferenca.Remove(objeto);
            }
            #endregion

            #region Registro
            /// <summary>
            /// Redefinir modificadores e subitens.
            /// </summary>
            public void Registro_RedefinirCarregar() {
                //Se tem objetos carregados na lista, reinicia o carregar
                List<ProdutoSubItem> lst = ProdutoSubItem
                    .Where(x => x.Carregar == false).ToList();
                foreach (ProdutoSubItem row in lst) {
                    // Marks all rows to be loaded again.
                    row.Carregar = true;
                }
            }

            #region Registro - Finalizar
            /// <summary>
            /// Registros the finalizar.
            /// </summary>
            /// <param name="xIdPedido">The x id pedido.</param>
            /// <param name="xIdVendedor">The x id vendedor.</param>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xQCom">The x q com.</param>
            /// <param name="xVOrig">The x v orig.</param>
            /// <param name="xVProd">The x v prod.</param>
            public void Registro_Finalizar(Guid? xIdMov, int xIdVendedor, int xIdProduto, decimal xQCom,
                decimal xVOrig, decimal xVProd, decimal xVProdTotal, int idTabelaPreco, 
                decimal xPDesc = 0, decimal xVDesc = 0, decimal xPOutro = 0, decimal xVOutro = 0) {

                //Verifica se os campos obrigatórios foram selecionados
                if (xIdMov == null || xIdMov == Guid.Empty) throw new Exception("Id movimentação inválido.");
                // The required choices are validated before the movements are built, so nothing is
                // generated for an incomplete order.
                Registro_VerificarSelecao();

                //Inicializa a lista de produtos/subitens
                Registro_InicializarMovProdutoSubItem();

                //Tratar valores do Produto PAI
                Registro_TratarTpProduto(xIdProduto, Converte.ToInt(xQCom), xVProd, xVProdTotal);

                //Tratar valores dos produtos
                Registro_TratarValorProdutos(Converte.ToInt(xQCom), xVOrig, xVProd);

                //Ratear os descontos e acrescimos
                Registro_RatearDescAcresc(Converte.ToInt(xQCom), xPDesc, xVDesc, xPOutro, xVOutro);

                //Verifica se a soma dos itens esta validando quant e preço
                Registro_VerificaValorFinal();

                //Instanciar XElement MovProdutoSubItem
                Produto_Subitem_Arquivo pro = new Produto_Subitem_Arquivo();
                pro.TratarArquivoXml(xIdMov, xIdProduto, xIdVendedor, Converte.ToInt(xQCom), MovProdutoSubItem, idTabelaPreco, 
                    xPDesc:xPDesc, xVDesc:xVDesc, xPOutro:xPOutro, xVOutro:xVOutro);
                // The XML replaces the previous one and is read with GetXMLMovProd.
                XmlMovProd = pro.GetXmlMovProd();
            }

            /// <summary>
            /// Verifica a seleção de produtos e modificadores.
            /// </summary>
            private void Registro_VerificarSelecao() {
                //Verificar os obrigatorios
                Registro_VerificarObrigatorios();
            }

            /// <summary>
            /// Redefinir propriedades.
            /// </summary>
            public void Registro_RedefinirPropriedades() {
                ProdutoSubItem = new List<ProdutoSubItem>();
                Modificadores = new List<ModificadorDados>();
                MovProdutoSubItem = new List<MovProdutoSubItem>();
            }

            /// <summary>
            /// Registros the verificar obrigatorios.
            /// </summary>
            private void Registro_VerificarObrigatorios() {
                foreach (ProdutoSubItem prod in GetProdutoSubItem()) {
                    GetSomaSelecionados(prod, true);
                }
            }

            /// <summary>
            /// Registros the verifica valor final.
            /// </summary>
            private void Registro_VerificaValorFinal() {
                //Verifica se algum produto possui valor final negativo
                if (MovProdutoSubItem.Where(x => x.VProd < 0).Any()) {
                    throw new Exception(
                        "Não foi possivel calcular os valores dos produtos informados.");
                }

                //Verificar os itens financeiros.
                List<MovProdutoSubItem> lstMove = MovProdutoSubItem.Where(x => x.IndFin == 1).ToList();
                // The financial items, net of discount, must add up to more than zero whenever
                // there is a discount.
                decimal xSum = lstMove.Sum(x => x.VProd.ToDecimal() - x.VDesc);
                if (xSum < 0 || (xSum == 0 && lstMove.Any(x => x.VDesc > 0))) {
                    throw new Exception("Não é possível aplicar um desconto que zere ou deixe negativo o valor do produto. " +
                        "Informe um valor menor.");
                }

                //Verificar se o calculo da valor deu 0.00
                decimal? vProd = lstMove.Sum(s => s.VProd);
                // A financial total of zero is rejected even when there is no discount.
                if (vProd == 0) {
                    throw new Exception("Não é possivel adicionar o produto com valor igual a " +
                        Configuracoes.RetornaValor(0, 2) +
                        ". Verifique o cadastro de produtos.");
                }

            }

            /// <summary>
            /// Registros the inicializar mov produto sub item.
            /// </summary>
            private void Registro_InicializarMovProdutoSubItem() {
                MovProdutoSubItem = new List<MovProdutoSubItem>();
            }

            /// <summary>
            /// Registros the tratar tp produto.
            /// </summary>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xQCom">The x q com.</param>
            /// <param name="xVProd">The x v prod.</param>
            private void Registro_TratarTpProduto(int xIdProduto, int xQCom, decimal xVProd, decimal xVProdTotal) {

                int nItem = 0;
                var lst = GetProdutoSubItem_ProdutoOuCombo(xIdProduto);
                bool xTemProduto = lst.Any();

                //Loop da quantidade informada do produto pai
                foreach (int i in Enumerable.Range(0, xQCom)) {

                    // The total is split evenly across the cycles. Example: 30.00 for 3 units
                    // gives 10.00 per cycle.
                    decimal vProd = xVProdTotal / xQCom;
                    int xCiclo = i;
                    int xNItem = nItem++;
                    Guid? xIdProdPai = GetIdProdPai(xIdProduto, i);
                    int xIdProd = xIdProduto;
                    int? xIdProdutoPai = null;
                    decimal xFator = 0;
                    int xQuantSelecao = 1; //SERIA QUANT_SELECAO
                    // With Produto sub-items the parent is a Produto movement and carries the
                    // per-cycle value. Without them it is an Insumo and uses xVProd.
                    TpMovimentacao xTpMov = xTemProduto ? TpMovimentacao.Produto : TpMovimentacao.Insumo;
                    decimal xValor = xTemProduto ? vProd : xVProd;
                    decimal xVOrig = 0;
                    TpValor xTpVal = TpValor.Soma;
                    int? xIdMod = null;

                    MovProdutoSubItem objProd = RetornaMovProdutoSubItem(xCiclo, xNItem, xIdProdPai, xIdProd, 
                        xIdProdutoPai, xFator, xQuantSelecao, null, xTpMov, xValor, xVOrig, xTpVal, xIdMod);
                    AddMovProdutoSubItem(objProd);

                    //Foreach dos subitens encontrados
                    foreach (ProdutoSubItem objSubItem in GetProdutoSubItem()) {

                        //Verifica se é item e não possui modificador
                        if (objSubItem.Item.IdItem != null && objSubItem.Modificador.Produtos == null) {
                            if (objSubItem.TpSubItem == TpSubItem.Produto) {
                              
                                // A Produto sub-item with no quantity is Opcional. One with no
                                // price is Insumo. Otherwise it is Produto.
                                if (objSubItem.Item.QCom == 0) {
                                    objSubItem.Item.TpMovimentacao = TpMovimentacao.Opcional;
                                } else if (objSubItem.Item.VProdTabPreco == 0) {
                                    objSubItem.Item.TpMovimentacao = TpMovimentacao.Insumo;
                                } else {
                                    objSubItem.Item.TpMovimentacao = TpMovimentacao.Produto;
                                }
                            } else {
                               
                                // An add-on with no quantity or no price is Opcional and is not
                                // financial.
                                if (objSubItem.Item.QCom == 0 || objSubItem.Item.VProdTabPreco == 0) {
                                    objSubItem.Item.TpMovimentacao = TpMovimentacao.Opcional;
                                } else {
                                    objSubItem.Item.TpMovimentacao = TpMovimentacao.Adicional;
                                }
                            }

                            //Estrutura valores gerais
                            xCiclo = i;
                            xNItem = nItem++;
                            xIdProdPai = GetIdProdPai(objSubItem.IdProduto, i);
                            xIdProd = objSubItem.Item.IdItem.ToInt();
                            xIdProdutoPai = objSubItem.IdProdutoPai;
                            xFator = objSubItem.Fator;
                            xQuantSelecao = objSubItem.Item.QCom.ToInt();
                            xTpMov = objSubItem.Item.TpMovimentacao;
                            // Item sub-items start with no value. Their value is set when the
                            // values are spread.
                            xValor = 0;
                            xVOrig = objSubItem.Item.VProdTabPreco.ToDecimal(Configuracoes.Casas_Valor);

                            objProd = RetornaMovProdutoSubItem(
                                xCiclo, xNItem, xIdProdPai, xIdProd, 
                                xIdProdutoPai, xFator, xQuantSelecao, objSubItem.Item.DescProduto, 
                                xTpMov, xValor, xVOrig, TpValor.Soma, null, objSubItem.Nivel);
                            AddMovProdutoSubItem(objProd);
                        }

                        //Verifica se é modificador
                        if (objSubItem.Modificador.Produtos != null) {
                            
                            foreach (ModificadorProduto objProdSub in objSubItem.Modificador.Produtos.ToList()) {
                                //Buscar o idProdPai para o subitem
                                xIdProdPai = GetIdProdPai(objSubItem.IdProduto, i);
                                xFator = objSubItem.Fator;

                                // Without the parent movement in the cycle, the modifier product
                                // is left out.
                                if (xIdProdPai == null) continue;

                                //Ignora o item que não é o padrão e não foi selecionado
                                if (objSubItem.Item.IdItem != objProdSub.IdProduto && objProdSub.QCom == 0) {
                                    continue;
                                }

                                /* AQUI VERIFICA SE O PRODUTO SELECIONADO EH PADRAO E SUBITEM PRODUTO */
                                if (objSubItem.TpSubItem == TpSubItem.Produto) {
                                  
                                    if (objSubItem.IdProdutoPai == xIdProduto || objSubItem.IdProdutoPai == objProdSub.IdProduto)
                                        objProdSub.TpMovimentacao = TpMovimentacao.Produto;
                                       
                                    // This condition decides the final type. The assignment above
                                    // is always overwritten.
                                    if (objProdSub.QCom == 0) {
                                        objProdSub.TpMovimentacao = TpMovimentacao.Opcional;
                                    } else {
                                        objProdSub.TpMovimentacao = TpMovimentacao.Produto;
                                    }

                                } else {
                                    /* AQUI SE O FOR  ADICIONAL E FOR ZERO, É OPCIONAL*/
                                    if (objProdSub.QCom == 0 || objProdSub.VProd == 0) {
                                        objProdSub.TpMovimentacao = TpMovimentacao.Opcional;
                                    } else {
                                        objProdSub.TpMovimentacao = TpMovimentacao.Adicional;
                                    }
                                }

                                objProd = RetornaMovProdutoSubItem(i, nItem++, xIdProdPai, objProdSub.IdProduto,
                                    objSubItem.IdProdutoPai, objSubItem.Fator, objProdSub.QCom,
                                    objProdSub.DescProduto, objProdSub.TpMovimentacao,
                                    objProdSub.VProd, objProdSub.VProdTabPreco.ToDecimal(Configuracoes.Casas_Valor),
                                    objSubItem.Modificador.TpValor, objSubItem.Modificador.IdModificador, objSubItem.Nivel
                                );
                                AddMovProdutoSubItem(objProd);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Registros the tratar valor produtos.
            /// </summary>
            /// <param name="xQCom">The x q com.</param>
            /// <param name="xVOrig">The x v orig.</param>
            private void Registro_TratarValorProdutos(int xQCom, decimal xVOrig, decimal xVProdOriginal) {

                //Loop da quantidade informada do produto pai
                foreach (int i in Enumerable.Range(0, xQCom)) {

                    //Busca os movimentos dos produtos/subitem por ciclo.
                    List<MovProdutoSubItem> lst = GetMovProdutoSubItem_TratarValor(i);

                    //Variáveis
                    int xIdModificadorAux = 0;
                    bool xNaoTemModificadorAdicional = false;
                    bool xUltimoItem = false;
                    decimal xSum = 0;
                    decimal xQuantFracionada = 1;
                    decimal xTotal = 0;
                    decimal xTotalRateia = 0;
                    decimal xTotalRateiaFracionada = 0;

                    //Ordena pelo valor original
                    lst = lst.OrderBy(x => x.VOrig).ToList();

                    //Loop dos produtos e modificadores
                    foreach (MovProdutoSubItem objMovProdSubItem in lst) {

                        //Busca os modificadores adicionais para verificar se existe produto com obrigatório
                        //Se não existir adicional, atualiza a flag como true
                        List<MovProdutoSubItem> lstMod = GetMovProdutoSubItem_Adicionais(i, objMovProdSubItem.Nivel)
                            .ToList();
                        bool xNaoTemAdicional = !lstMod.Any(); 
                        // This is the parent's value per unit, the amount that the items of this
                        // cycle must add up to.
                        decimal xValorProdSumEliminado = xVOrig / xQCom;
                        // When there are priced add-ons at this level and some Produto movement
                        // exists, the add-ons' value is taken out of the amount to spread.
                        // Example: 30.00 per unit with 5.00 in add-ons leaves 25.00 for the
                        // products.
                        if (lstMod.Any()
                            && MovProdutoSubItem.Where(x => x.TpMovimentacao == TpMovimentacao.Produto).Any()) {

                            xValorProdSumEliminado = xValorProdSumEliminado - lstMod.Sum(s => s.VProd).ToDecimal(2);
                            xNaoTemAdicional = true;

                        }


                        //Verifica se altera modificador, soma a quant selecionada pro modificador
                        if (objMovProdSubItem.IdModificador != xIdModificadorAux) {
                            xSum = Registro_SumQuantidadeSelecionada(lst, objMovProdSubItem.IdModificador, objMovProdSubItem.IdProdutoPai);
                            xQuantFracionada = 1;
                            xTotal = 0;
                        }

                        xIdModificadorAux = objMovProdSubItem.IdModificador.ToInt();
                        // xQuantFracionada starts at 1 and drops by each item's share of the
                        // selected total, rounded to 3 decimals. Example: three items of 1 out of
                        // 3 leave 1 - 0.333 - 0.333 - 0.333 = 0.001.
                        xQuantFracionada = xQuantFracionada - 
                            (objMovProdSubItem.QCom.ToDecimal(4) / xSum.ToDecimal(Configuracoes.Casas_Qtde)).ToDecimal(3);
                        //Verificar último item
                        xUltimoItem = xQuantFracionada > 0 && xQuantFracionada <= 0.001M;

                        decimal xSubTotal = 0;

                        //Verifica o tipo de valor do modificador
                        switch (objMovProdSubItem.TpValor) {
                            //Se for padrão, pega o maior valor do cadastro e calculo fracionado.
                            case TpValor.Maior:
                                // For TpValor.Maior, the quantity becomes the item's fraction of
                                // the total selected. Example: 1 out of 2 gives 0.500.
                                objMovProdSubItem.QCom = Registro_QuantidadeFracionada(xSum, objMovProdSubItem.QCom.ToDecimal())
                                    .ToDecimal(3);
                                // Every item in the group is priced at the highest VOrig among
                                // items with the same modifier and parent.
                                objMovProdSubItem.VUnCom = Registro_ValorProdutoMaior(lst, objMovProdSubItem.IdModificador, objMovProdSubItem.IdProdutoPai).ToDecimal(2);
                                xNaoTemModificadorAdicional = true;

                                xSubTotal = 0;

                                //Acumula o subtotal dos produtos do modificador
                                xTotal += (objMovProdSubItem.QCom * objMovProdSubItem.VUnCom).ToDecimal(2);
                                // On the last item, the quantity is adjusted so that the
                                // accumulated total closes at exactly one unit price.
                                if (xUltimoItem) {
                                    if (xTotal != objMovProdSubItem.VUnCom) {
                                        objMovProdSubItem.QCom = (((objMovProdSubItem.QCom * objMovProdSubItem.VUnCom).ToDecimal(2)
                                            - (xTotal - objMovProdSubItem.VUnCom)) / objMovProdSubItem.VUnCom.Value).ToDecimal(4);
                                    } else {
                                        objMovProdSubItem.QCom += xQuantFracionada;
                                    }
                                }

                                xSubTotal = (objMovProdSubItem.QCom * objMovProdSubItem.VUnCom).ToDecimal(2);
                                // When the accumulated total goes over the unit price, the excess
                                // is subtracted from this item so the group does not exceed the
                                // highest price.
                                if (xTotal > objMovProdSubItem.VUnCom)
                                    xSubTotal = (objMovProdSubItem.QCom * objMovProdSubItem.VUnCom - (xTotal - objMovProdSubItem.VUnCom)).ToDecimal(2);
                                objMovProdSubItem.VProd = xSubTotal;

                                // The quantity is recalculated from the final value so that QCom ×
                                // VUnCom matches VProd to 4 decimals.
                                objMovProdSubItem.QCom = (objMovProdSubItem.VProd / objMovProdSubItem.VUnCom).ToDecimal(4);
                                break;
                            //Rateado, faz a soma da quantidade selecionada e faz o valor, deixando para o próximo item a
                            //diferença do arredondamento
                            case TpValor.Rateia:
                                //Calcula para que fique zerado o valor, pois rateia pois o pai quem define o valor dos subitens/insumos.
                                objMovProdSubItem.VUnCom = null;

                                //A QCom é o valor da movimentação (Fator x QCOM do produto pai x QCom da movimentação)
                                //Usado no cálculo para achar a divisão enhtre essa movimentação e o total de movimentações
                                objMovProdSubItem.QCom = (objMovProdSubItem.QCom.ToDecimal(Configuracoes.Casas_Qtde)
                                    / xSum.ToDecimal(Configuracoes.Casas_Qtde)).ToDecimal(Configuracoes.Casas_Qtde);
                                /*
                                    Se for o último item.
                                    Exemplo:
                                    4 fracionado e rateado:
                                    ex: 4 fracionado              = 4 / 4 = 1
                                    ex: 4 rateado                 = 4 / 16 = 4

                                    3 fracionado e rateado
                                    1º ex: 3 fracionado           = 4 / 3 = 1.33333333
                                    2º ex: 3 rateado              = 4 / 16 = 0.25
                                    nº ex: se for a última        = 1.33333333 + 0.000003 = 1.333337

                                */
                                if (xUltimoItem) {
                                    objMovProdSubItem.QCom += xQuantFracionada;
                                }

                                //Soma o valor fechado
                                xTotalRateia += objMovProdSubItem.VProd.ToDecimal(2);

                                //Verifica se o subtotal menor que o total a ser rateado
                                if (xTotalRateia > xValorProdSumEliminado) {
                                    //Fazer a diferenca do ultimo valor, para nao passar o total
                                    objMovProdSubItem.VProd = objMovProdSubItem.VProd -
                                        (xTotalRateia - xValorProdSumEliminado);
                                    xTotalRateia = xValorProdSumEliminado;
                                }
                                break;
                            //Soma o valor
                            case TpValor.Soma:
                                objMovProdSubItem.VUnCom = null;

                                //Se zerar o valor, pega o valor original, pois se a pessoa bota valor 0
                                // ele pega da tela quando em tela
                                if (xNaoTemModificadorAdicional && xVOrig > 0) {
                                    objMovProdSubItem.VProd = objMovProdSubItem.VOrig.ToDecimal(2);
                                }

                                // Only Produto movements receive part of the parent value. The
                                // share is proportional to QCom × VOrig over the sum of those
                                // products.
                                if (objMovProdSubItem.TpMovimentacao == TpMovimentacao.Produto
                                    && xVOrig > 0) {
                                    //Soma o valor fechado
                                    objMovProdSubItem.VProd = Registro_CalcularValorRateado(
                                        objMovProdSubItem.QCom.ToDecimal(3),
                                        objMovProdSubItem.VOrig, xNaoTemAdicional ? xValorProdSumEliminado : xVProdOriginal,
                                        Registro_SomaVOrig(lst)
                                    ).ToDecimal(2);
                                    xTotalRateiaFracionada += objMovProdSubItem.VProd.ToDecimal(2);
                                }

                                //Verifica se o total ficou diferente
                                if (xValorProdSumEliminado != xTotalRateiaFracionada && (lst.IndexOf(objMovProdSubItem)) == lst.Count - 1) {
                                    objMovProdSubItem.VProd = objMovProdSubItem.VProd + (xValorProdSumEliminado - xTotalRateiaFracionada).ToDecimal(2);
                                    xTotalRateiaFracionada += (xValorProdSumEliminado - xTotalRateiaFracionada).ToDecimal(2);
                                }
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Registros the ratear desc acresc.
            /// Ratear os valores de desconto e acrescimo entre os ciclos.
            /// </summary>
            /// <param name="xQCom">The x qt de ciclos</param>
            /// <param name="xPDesc">The x p desc.</param>
            /// <param name="xVDesc">The x v desc.</param>
            /// <param name="xPOutro">The x p outro.</param>
            /// <param name="xVOutro">The x v outro.</param>
            private void Registro_RatearDescAcresc(int xQCom, decimal xPDesc, decimal xVDesc, decimal xPOutro, decimal xVOutro) {
                // When there is neither a discount nor a surcharge, the per-item VDesc and VOutro
                // values stay as they were.
                if (xPDesc == 0 && xVDesc == 0 && xPOutro == 0 && xVOutro == 0) return;

                int casas = Configuracoes.Casas_Valor;

                // Discounts and surcharges are spread separately within each cycle. Each cycle is
                // one unit of the parent quantity, so every unit gets the full percentage or
                // value.
                foreach (int ciclo in Enumerable.Range(0, xQCom)) {

                    // Itens finais do ciclo, excluindo itens sem valor para ratear
                    var itens = MovProdutoSubItem
                        .Where(x => x.Ciclo == ciclo && x.QCom > 0 && x.IndFin == 1 && x.VProd.ToDecimal() > 0)
                        .OrderByDescending(x => x.VProd).ToList();

                    decimal total = itens.Sum(x => x.VProd.ToDecimal());

                    // A cycle with no financial value is skipped, which also avoids dividing by
                    // zero inside the spreading step.
                    if (total <= 0) continue;

                    decimal desconto = 0;

                    // Valor do desconto
                    if (xPDesc > 0) 
                        desconto = (total * xPDesc / 100).ToDecimal(casas);
                    else if (xVDesc > 0) 
                        desconto = xVDesc.ToDecimal(casas);

                    // Não permite desconto maior ou igual ao total
                    if (desconto >= total)
                        throw new Exception("Não é possível aplicar um desconto que zere ou deixe negativo o valor do produto. " +
                        "Informe um valor menor.");

                    // Propagar desconto em todos os itens e ratear dos diffs
                    if (xPDesc > 0) {
                        // Every item carries the same percentage in PDesc. The spread money value
                        // goes into VDesc.
                        foreach (var item in itens) item.PDesc = xPDesc;
                        // Example: a total of 25.00 with a 10% discount gives 2.50 to spread among
                        // the items.
                        decimal total_desconto = (total * xPDesc / 100).ToDecimal(casas);

                        Registro_RatearValorNosItens(itens, total, total_desconto, casas, true);

                    } else if (xVDesc > 0) {

                        Registro_RatearValorNosItens(itens, total, xVDesc, casas, true);
                    }

                    // Acréscimos
                    if (xPOutro > 0) {

                        // Surcharges go into POutro/VOutro and are spread on the same base total
                        // as the discount, not on the total after the discount.
                        foreach (var item in itens) item.POutro = xPOutro;
                        decimal acrescimo = (total * xPOutro / 100).ToDecimal(casas);

                        Registro_RatearValorNosItens(itens, total, acrescimo, casas, false);
                    } else if (xVOutro > 0) {

                        Registro_RatearValorNosItens(itens, total, xVOutro, casas, false);
                    }

                }

            }

            /// <summary>
            /// Rateia o valor entre os itens, proporcional ao valor de cada um; o primeiro item recebe a diferença.
            /// </summary>
            /// <param name="itens">Os itens do ciclo</param>
            /// <param name="soma">A soma dos valores dos itens</param>
            /// <param name="total">O valor a ser rateado</param>
            /// <param name="casas">As casas decimais</param>
            /// <param name="desconto">Se é desconto ou acréscimo</param>
            private static void Registro_RatearValorNosItens(List<MovProdutoSubItem> itens, decimal soma,
                decimal total, int casas, bool desconto) {

                decimal soma_item = 0;

                // The items from index 1 onward each get their proportional share, rounded to the
                // configured decimal places. Index 0 is skipped here because it receives the
                // remainder below. The caller orders the list by VProd descending, so the
                // remainder goes to the largest item.
                for (int i = 1; i < itens.Count; i++) {
                    // Each share is the total multiplied by the item's fraction of the sum. The
                    // caller only passes items with VProd > 0 and a sum greater than zero, so this
                    // division never divides by zero.
                    decimal item_ratear = (total * (itens[i].VProd.ToDecimal() / soma)).ToDecimal(casas);
                    if (desconto)
                        itens[i].VDesc = item_ratear;
                    else
                        itens[i].VOutro = item_ratear;
                    soma_item += item_ratear;
                }

                // The first item takes whatever is left, so the shares always add up exactly to
                // the value being spread. Example: spreading 10.00 over items of 50, 30 and 20
                // (sum 100) gives the 30 item 3.00 and the 20 item 2.00, and the 50 item gets
                // 10.00 - 5.00 = 5.00.
                decimal desconto_item = (total - soma_item).ToDecimal(casas);
                if (desconto) itens[0].VDesc = desconto_item;
                else itens[0].VOutro = desconto_item;
            }

            /// <summary>
            /// Registros the sum quantidade selecionada.
            /// </summary>
            /// <param name="xProdutos">The x produtos.</param>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <returns></returns>
            private decimal Registro_SumQuantidadeSelecionada(List<MovProdutoSubItem> xProdutos, int? xIdModificador, int? xIdProdutoPai) {
                return xProdutos.Where(x => x.IdModificador == xIdModificador
                    && x.IdProdutoPai == xIdProdutoPai)
                    .ToList().Sum(s => s.QCom.ToDecimal());
            }

            /// <summary>
            /// Registros the valor produto imposto.
            /// </summary>
            /// <param name="xProdutos">The x produtos.</param>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <returns></returns>
            private decimal Registro_ValorProdutoMaior(List<MovProdutoSubItem> xProdutos, int? xIdModificador, int? xIdProdutoPai) {
                // There must be at least one item with the modifier and parent, or this throws on
                // null.
                MovProdutoSubItem objMovProdSubItem = xProdutos
                    .Where(x => x.IdModificador == xIdModificador 
                        && x.IdProdutoPai == xIdProdutoPai).OrderByDescending(o => o.VOrig).FirstOrDefault();
                return objMovProdSubItem.VOrig;
            }

            /// <summary>
            /// Registros the quantidade fracionada.
            /// </summary>
            /// <param name="xQuantSelecao">The x quant selecao.</param>
            /// <param name="xQCom">The x q com.</param>
            /// <returns></returns>
            private decimal Registro_QuantidadeFracionada(decimal xQuantSelecao, decimal xQCom) {
                // This is the item's share of the selection. Example: 2 out of 4 gives 0.5.
                return 1 / xQuantSelecao * xQCom;
            }

            /// <summary>
            /// Registros the calcular valor rateado.
            /// </summary>
            /// <param name="xQCom">The x q com.</param>
            /// <param name="xVProd">The x v prod.</param>
            /// <param name="xVProdOriginal">The x v prod.</param>
            /// <param name="xTotal">The x total.</param>
            /// <returns></returns>
            private decimal Registro_CalcularValorRateado(decimal xQCom, decimal xVProd, decimal xVProdOriginal, decimal xTotal) {
                try {
                    // The product is quantity × value × the amount to spread, divided by the sum
                    // of QCom × VOrig. A zero sum throws DivideByZeroException, and in that case 0
                    // is returned.
                    return (xQCom == 0 ? 1 : xQCom * xVProd * xVProdOriginal) / xTotal;
                }
                catch {
                    return 0;
                }
            }

            /// <summary>
            /// Registros the soma valores produtos.
            /// </summary>
            /// <param name="xProdutos">The x produtos.</param>
            /// <returns></returns>
            private decimal Registro_SomaVOrig(List<MovProdutoSubItem> xProdutos) {
                return xProdutos.Where(x => x.TpValor != TpValor.Maior
                            && x.TpMovimentacao == TpMovimentacao.Produto)
                            .Sum(s => s.QCom * s.VOrig).ToDecimal(2);
            }

            /// <summary>
            /// Registros the soma valores produtos.
            /// </summary>
            /// <param name="xProdutos">The x produtos.</param>
            /// <returns></returns>
            private decimal Registro_SomaValorProdutos(List<MovProdutoSubItem> xProdutos) {
                return xProdutos.Where(x =>
                            x.TpMovimentacao == TpMovimentacao.Produto)
                            .Sum(s => s.QCom * s.VOrig).ToDecimal(2);
            }

            /// <summary>
            /// Registros the ret mov produto sub item.
            /// </summary>
            /// <param name="xIdProdPai">The x id prod pai.</param>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xIdProdutoPai">The x id produto pai.</param>
            /// <param name="xFator">The x fator.</param>
            /// <param name="xQuantSelecao">The x quant selecao.</param>
            /// <param name="xDescProd">The x desc prod.</param>
            /// <param name="xTpMovimentacao">The x tp movimentacao.</param>
            /// <param name="xValor">The x valor.</param>
            /// <param name="xTpValor">The x tp valor.</param>
            /// <param name="xIdModificador">The x id modificador.</param>
            /// <param name="xNivel">The x nivel.</param>
            /// <returns></returns>
            private MovProdutoSubItem RetornaMovProdutoSubItem(
                int xCiclo, int xNItem, Guid? xIdProdPai, int xIdProduto, int? xIdProdutoPai,
                decimal xFator, int xQuantSelecao, string xDescProd, TpMovimentacao xTpMovimentacao, 
                decimal xValor, decimal xVOrig, TpValor xTpValor, int? xIdModificador, int xNivel = 0) {

                //indica se é o item financeiro no ciclo
                int xIndFin = 0;
                // A movement is financial (IndFin = 1) when it is Produto, ProdutoComSubItem, or
                // an add-on with a value. Only these take part in discounts and in the final
                // check.
                if (xTpMovimentacao == TpMovimentacao.Produto ||
                    xTpMovimentacao == TpMovimentacao.ProdutoComSubItem ||
                    (xTpMovimentacao == TpMovimentacao.Adicional && xValor > 0)) xIndFin = 1;

                return new MovProdutoSubItem {
                    IdProd = Guid.NewGuid(),
                    Ciclo = xCiclo,
                    NItem = xNItem,
                    IdProdPai = xIdProdPai,
                    IdProduto = xIdProduto,
                    IdProdutoPai = xIdProdutoPai,
                    Fator = xFator,
                    QCom = xQuantSelecao,
                    DescProd = xDescProd,
                    TpMovimentacao = xTpMovimentacao,
                    VProd = xValor.ToDecimal(Configuracoes.Casas_Valor),
                    VOrig = xVOrig.ToDecimal(Configuracoes.Casas_Valor),
                    TpValor = xTpValor,
                    IdModificador = xIdModificador,
                    IndFin = xIndFin,
                    Nivel = xNivel
                };
            }

            /// <summary>
            /// Tratar o valor do produto quando o modificador for do tipo Maior
            /// </summary>
            /// <param name="modificador">O modificador que ele altera o valor</param>
            /// <param name="modProd">O modificador produto selecionado</param>
            public void TratarVProdMaiorValor(ModificadorDados modificador, ModificadorProduto modProd) {
                // This finds the highest-priced chosen product other than the current one. That
                // product keeps the value.
                ModificadorProduto modProdMaior = modificador.Produtos
                    .Where(x => x.QCom > 0 && x.IdModProd != modProd.IdModProd)
                    .OrderByDescending(o => o.VUnCom)
                    .FirstOrDefault();
                decimal vProd = 0;
                if (modProdMaior != null) {
                    vProd = modProdMaior.VUnCom;
                    modProdMaior.VProd = modProdMaior.VUnCom;
                }

                //Tem modificador maior ou o selecionado é o maior
                if (modProdMaior == null || (modProd.QCom > 0 && modProd.VUnCom > vProd)) {
                    foreach (ModificadorProduto prdRow in modificador.Produtos) {
                        prdRow.VProd = 0;
                    }
                    modProd.VProd = modProd.VUnCom;
                }
            }
            /// <summary>
            /// Tratar o valor do produto quando o modificador for do tipo média
            /// </summary>
            /// <param name="modificador">O modificador que ele altera o valor</param>
            /// <param name="tpAplicaValores">Aplica valor total sobre a média ou não</param>
            public void TratarVProdMediaProdutos(ModificadorDados modificador, TpAplicaValores tpAplicaValores) {
                //pega o total entre os produtos
                decimal vTotal = modificador.Produtos.Where(x => x.QCom > 0)
                    .Sum(s => s.QCom * s.VUnCom);
                //pega o total entre as quantidades
                int totQtd = modificador.Produtos.Where(x => x.QCom > 0)
                    .Sum(s => s.QCom);
                //verifica se tem quantidade pra fazer a divisão
                decimal vProd = 0;
                // This avoids dividing by zero when nothing was chosen.
                if (totQtd > 0)
                    vProd = (vTotal / totQtd).ToDecimal(Configuracoes.Casas_Valor);

                //Calcula a divisão do produto com a quantidade
                foreach (ModificadorProduto row in modificador.Produtos.Where(x => x.QCom > 0)) {
                    // Each product gets the average in proportion to its quantity. Example:
                    // 2×10.00 + 1×16.00 gives an average of 12.00, split as 8.00 and 4.00.
                    decimal per = (
                        row.QCom.ToDecimal(Configuracoes.Casas_Qtde) / totQtd.ToDecimal(Configuracoes.Casas_Qtde));
                    row.VProd = (vProd * per)
                        .ToDecimal(Configuracoes.Casas_Valor);
                }

                //bota valor diferença no primeiro item
                if (modificador.Produtos.Where(x => x.QCom > 0).Sum(s => s.VProd) > vProd) {
                    ModificadorProduto objModProd = modificador.Produtos.Where(x => x.QCom > 0).FirstOrDefault();
                    objModProd.VProd = objModProd.VProd
                        - (modificador.Produtos.Where(x => x.QCom > 0).Sum(s => s.VProd) - vProd).ToDecimal(Configuracoes.Casas_Valor);
                }
            }

            /// <summary>
            /// Tratar o valor do produto quando o modificador for do tipo soma
            /// </summary>
            /// <param name="xQCom">A quant do produto</param>
            /// <param name="xVUnCom">O preço do produto</param>
            /// <returns></returns>
            public decimal TratarVProdSomaProduto(int xQCom, decimal xVUnCom) {
                // The value is the quantity times the price, rounded to the configured decimal
                // places.
                return (xQCom * xVUnCom).ToDecimal(Configuracoes.Casas_Valor);
            }

            #endregion - Registro Finalizar
            #region Registro Finalizar Ecommerce

            /// <summary>
            /// Registros the finalizar.
            /// </summary>
            /// <param name="xIdPedido">The x id pedido.</param>
            /// <param name="xIdVendedor">The x id vendedor.</param>
            /// <param name="xIdProduto">The x id produto.</param>
            /// <param name="xQCom">The x q com.</param>
            /// <param name="xVOrig">The x v orig.</param>
            /// <param name="xVProd">The x v prod.</param>
            public void FinalizarEcommerce(Guid? idMov, Guid idMovProd, int xIdVendedor, int xIdProduto, decimal xQCom,
                decimal xVOrig, decimal xVProd, decimal xVProdTotal, int idTabelaPreco) {

                //Verifica se o id da movimentação foi informado
                if (idMov == null || idMov == Guid.Empty) throw new Exception("Id movimentação inválido.");

                //Inicializa a lista de produtos/subitens
                Registro_InicializarMovProdutoSubItem();

                //Tratar valores do Produto PAI
                Registro_TratarTpProduto(xIdProduto, Converte.ToInt(xQCom), xVProd, xVProdTotal);

                //Tratar valores dos produtos
                Registro_TratarValorProdutos(Converte.ToInt(xQCom), xVOrig, xVProd);

                //Verifica se a soma dos itens esta validando quant e preço
                Registro_VerificaValorFinal();

                //Instanciar XElement MovProdutoSubItem
                Produto_Subitem_Arquivo pro = new Produto_Subitem_Arquivo();
                pro.TratarArquivoXml(idMov, xIdProduto, xIdVendedor, Converte.ToInt(xQCom), MovProdutoSubItem, idTabelaPreco);
                XmlMovProd = pro.GetXmlMovProd();
            }
            #endregion
            #endregion Registro

            /// <summary>
            /// Aplicar ou não as diferenças dos produtos
            /// </summary>
            public enum TpAplicaValores
            {
                NaoAplicarDiferenca,
                AplicarDiferenca
            }

            /// <summary>
            /// Tipo de consulta dos subitens selecionados
            /// </summary>
            public enum TpConsulta
            {
                Item,
                Modificadores,
                Todos
            }
        }

        /// <summary>
        /// Classe com informações para o produto pai
        /// </summary>
        public class ProdutoPaiDados
        {
            /// <summary>
            /// Gets or sets the x id mov.
            /// </summary>
            /// <value>
            /// The x id mov.
            /// </value>
            public Guid? IdMov { get; set; }
            /// <summary>
            /// Gets or sets the x id produto.
            /// </summary>
            /// <value>
            /// The x id produto.
            /// </value>
            public int IdProduto { get; set; }
            /// <summary>
            /// Gets or sets the x id cadastro.
            /// </summary>
            /// <value>
            /// The x id cadastro.
            /// </value>
            public int IdCadastro { get; set; }
            /// <summary>
            /// Gets or sets the x id vendedor.
            /// </summary>
            /// <value>
            /// The x id vendedor.
            /// </value>
            public int IdVendedor { get; set; }
            /// <summary>
            /// Gets or sets the x q com.
            /// </summary>
            /// <value>
            /// The x q com.
            /// </value>
            public decimal QCom { get; set; }
            /// <summary>
            /// Gets or sets the x v prod.
            /// </summary>
            /// <value>
            /// The x v prod.
            /// </value>
            public decimal VProd { get; set; }
            /// <summary>
            /// Gets or sets the x v prod total.
            /// </summary>
            /// <value>
            /// The x v prod total.
            /// </value>
            public decimal VProdTotal { get; set; }
            /// <summary>
            /// Gets or sets the x v orig.
            /// </summary>
            /// <value>
            /// The x v orig.
            /// </value>
            public decimal VOrig { get; set; }
            public decimal PDesc { get; set; }
            public decimal VDesc { get; set; }
            public decimal POutro { get; set; }
            public decimal VOutro { get; set; }
            public int IdTabelaPreco = 0;
        }

        /// <summary>
        /// Gera o xml das movimentações de produtos e subitens
        /// </summary>
        public class Produto_Subitem_Arquivo
        {
            /// <summary>
            /// Arquivo xml das movimentações dos produtos e subitens
            /// </summary>
            private XElement XmlMovProd { get; set; }

            /// <summary>
            /// Descontos e acrescimos do pedido, para o xml do aparelho
            /// </summary>
            private decimal PDesc { get; set; }
            private decimal VDesc { get; set; }
            private decimal POutro { get; set; }
            private decimal VOutro { get; set; }

            /// <summary>
            /// Retorna o xml com as movimentações de produtos e subitens
            /// </summary>
            /// <returns></returns>
            public XElement GetXmlMovProd() {
                return XmlMovProd;
            }

            /// <summary>
            /// Tratar os arquivos do produto para exportar via xml
            /// </summary>
            /// <param name="xIdMov">O id do movimento</param>
            /// <param name="xIdProduto">O id do produto movimentado</param>
            /// <param name="xIdVendedor">O id do vendedor que esta fazendo o pedido</param>
            /// <param name="xQCom">A quantidade que foi selecionada da movimentação</param>
            /// <param name="xMovProdutoSubItem">Produtos/subitens que foram selecionados</param>
            /// <param name="idTabelaPreco">O id da tabela de preço</param>
            public void TratarArquivoXml(Guid? xIdMov, int xIdProduto, int xIdVendedor, int xQCom,
                List<MovProdutoSubItem> xMovProdutoSubItem, int idTabelaPreco, decimal xPDesc = 0, decimal xVDesc = 0, decimal xPOutro = 0, decimal xVOutro = 0) {

                PDesc = xPDesc;
                VDesc = xVDesc;
                POutro = xPOutro;
                VOutro = xVOutro;
                //Reinicia o xml de movimentação
                XElement XmlMov = new XElement("root",
                    new XAttribute("idMov", xIdMov),
                    new XAttribute("idProduto", xIdProduto),
                    new XAttribute("idOperador", Configuracoes.Id_Master),
                    new XAttribute("idVendedor", xIdVendedor),
                    new XAttribute("idTabelaPreco", idTabelaPreco),
                    new XAttribute("idLojaMaster", Configuracoes.Id_Loja),
                    new XAttribute("pDesc", xPDesc),
                    new XAttribute("vDesc", xVDesc),
                    new XAttribute("pOutro", xPOutro),
                    new XAttribute("vOutro", xVOutro)
                    );

                //Loop da quantidade informada do produto pai
                foreach (int i in Enumerable.Range(0, xQCom)) {
                    //Estrura valores gerais

                    XElement xXmlDados = new XElement("prods", new XAttribute("idGrupo", Guid.NewGuid()));

                    //Busca os movimentos dos produtos/subitem por ciclo.
                    var lst = xMovProdutoSubItem.Where(x => x.Ciclo == i && x.QCom > 0)
                        .OrderBy(o => o.NItem).ToList();

                    foreach (MovProdutoSubItem objProd in lst) {
                        TratarProdutoXml(xXmlDados, objProd);
                    }

                    XmlMov.Add(xXmlDados);
                }

                XmlMovProd = XmlMov;
            }

            /// <summary>
            /// Tratar o produto para xml
            /// </summary>
            /// <param name="xXml">O xml com os produtos</param>
            /// <param name="xProduto">O MovProdutoSubItem que é o produto</param>
            private void TratarProdutoXml(XElement xXml, MovProdutoSubItem xProduto) {
                // Optional attributes are left out when null or zero, so whoever reads the XML
                // must treat a missing attribute as absent.
                TratarArquivoItem(xXml,
                    xProduto.IdProd, xProduto?.IdProdPai, xProduto.IdProduto, xProduto?.IdProdutoPai,
                    xProduto.DescProd, xProduto.Fator, xProduto.VProd, xProduto.VUnCom, xProduto.VOrig, xProduto.QCom, (int)xProduto.TpMovimentacao,
                    xProduto.IndFin, xProduto.PDesc, xProduto.VDesc, xProduto.POutro, xProduto.VOutro);
            }

            /// <summary>
            /// Tratar um arquivo para xml para os produtos
            /// </summary>
            /// <param name="xXml">O xml com os produtos</param>
            /// <param name="xDescricao">A descrição do produto para ficar no xml</param>
            /// <param name="xIdProduto">O id do produto</param>
            /// <param name="xValor">O preço do produto</param>
            /// <param name="xQtd">A quantidade selecionada do produto</param>
            /// <param name="xTipo">O tipo do produto, adicional, opcional, que para imprimir no vr</param>
            private void TratarArquivoItem(XElement xXml, Guid xIdProd, Guid? xIdProdPai, int xIdProduto, int? xIdProdutoPai,
                string xDescricao, decimal xFator, decimal? xVProd, decimal? xVUnCom, decimal xVOrig, decimal? xQtdSelecao, int xTipo, int xIndFin,
                decimal xPDesc, decimal xVDesc, decimal xPOutro, decimal xVOutro) {

                XElement xmlProd = new XElement("produto");

                //Tratar o idProd, que o magento verifica no produto
                xmlProd.Add(new XAttribute("idProd", xIdProd.ToString()));

                //Tratar o idProdPai, que o magento verifica no produto pai
                if (xIdProdPai != null)
                    xmlProd.Add(new XAttribute("idProdPai", xIdProdPai));

                //Tratar o idProduto, que o magento verifica no produto Cad_Produto
                xmlProd.Add(new XAttribute("idProduto", xIdProduto.ToString()));

                //Tratar o idProdutoPai, que o magento verifica no produto pai Cad_Produto
                if (xIdProdutoPai != null)
                    xmlProd.Add(new XAttribute("idProdutoPai", xIdProdutoPai));

                //Tratar a descrição
                if (xDescricao != null)
                    xmlProd.Add(new XAttribute("descProd", xDescricao.ToString()));

                //Tratar o fator, que serve para calculo
                xmlProd.Add(new XAttribute("fator", xFator));

                //Tratar o valor do produto, para trazer o valor rateado
                if (xVProd != null)
                    xmlProd.Add(new XAttribute("vProd", xVProd));

                //Tratar o valor unitario
                if (xVUnCom != null)
                    xmlProd.Add(new XAttribute("vUnCom", xVUnCom));

                //Tratar o valor original, que é o que o cliente selecionou
                xmlProd.Add(new XAttribute("vOrig", xVOrig));

                //Tratar o tipo para realizar a discriminação no vr
                xmlProd.Add(new XAttribute("tipo", xTipo));

                //Tratar a quantidade selecionada
                if (xQtdSelecao != null)
                    xmlProd.Add(new XAttribute("qtdSelecao", xQtdSelecao));

                //Indica se é item final, para considerar para descontos no ciclo
                xmlProd.Add(new XAttribute("indFin", xIndFin));

                //Tratar descontos e acrescimos dos itens.
                if (xPDesc != 0)
                    xmlProd.Add(new XAttribute("pDesc", xPDesc));
                if (xVDesc != 0)
                    xmlProd.Add(new XAttribute("vDesc", xVDesc));
                if (xPOutro != 0)
                    xmlProd.Add(new XAttribute("pOutro", xPOutro));
                if (xVOutro != 0)
                    xmlProd.Add(new XAttribute("vOutro", xVOutro));

                //Adiciona no xml principal do produto
                xXml.Add(xmlProd);
            }
        }
    }
}
