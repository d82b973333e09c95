/*
 * Turns XML answers about sale items into actions on the point-of-sale window. An indStatus code,
 * first on a mov root and then on the products element, picks the action: adding rows to the item
 * grid, opening product, client or seller searches, reading a scale, checking permissions,
 * cancelling an item or editing a generic product. Registro_TratarRetornoXmlProduto dispatches
 * these codes and reads and writes window state such as IdMov, Id_Vendedor, codprod, qcom and the
 * grid. Composite items (tpProduto not 0) get their shown value from Retorna_SumValorSubItens,
 * which reaches Registro_RetornaValorItem from an XML element or a stored row.
 * Registro_LocalizarItens rebuilds the whole grid from the stored items of the current IdMov.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using TelriZo.TerminalServer.Service;
using Movimentacao_Prod = JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Prod;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interação lógica para Principal.xam
    /// </summary>
    public partial class Principal
    {
        /// <summary>
        /// Handles one XML answer. The root is either a mov element, whose own indStatus is handled
        /// first before its produtos child is processed, or the products element itself. Finalizar
        /// decides whether the screen is reset after rows are added and is also forwarded when a
        /// weighed product is inserted. Importacao and idMovOriginal are used only by the discount
        /// and increase permission path. idMaster is used only in that path and the
        /// weighed-quantity path.
        /// </summary>
        private void Registro_TratarRetornoXmlProduto(XElement xXml, Button xBtnProdCanc = null, bool Finalizar = true, bool Importacao = false, Guid? idMovOriginal = null, int? idMaster = null)
        {
            // A null answer only clears the product entry. It returns before the try block, so the
            // status check in finally does not run on this path.
            if (xXml == null)
            {
                Registro_Limpar_Produto();
                return;
            }
            try
            {
                XElement prods;
                // A mov root carries sale-level data (coupon number, client, seller, screen
                // warning) around the products list.
                if (xXml.Name == "mov")
                {
                    prods = xXml.Element("produtos");
                    // Status 1 or 2 on the mov root opens the client or seller search with the
                    // whole XML and stops, so no product status is processed. Any other value goes
                    // to the default branch.
                    switch (xXml.Attribute("indStatus").Value)
                    {
                        case "0":
                        default:
                            // The coupon number and IdMov are taken only when nNf is above zero.
                            // Otherwise the current IdMov is kept and is the one used by the
                            // Movimentacao_Prod lookups below.
                            if (Converte.CInt(xXml.Element("nNf")?.Value) > 0)
                            {
                                TxtNroCupom.Text = xXml.Element("nNf").Value;
                                IdMov = Converte.CGuid(xXml.Element("idMov").Value);
                            }

                            // The client lookup runs when idDest is positive or docDest is not
                            // blank. docDest is read whenever idDest exists, so the two must come
                            // together.
                            if (xXml.Elements("idDest").Any())
                            {
                                if (Converte.CInt(xXml.Element("idDest").Value) > 0 || !string.IsNullOrWhiteSpace(xXml.Element("docDest").Value))
                                    Registro_LocalizarCliente(Converte.CInt(xXml.Element("idDest").Value), xXml.Element("docDest").Value);
                            }

                            // Only a positive seller id replaces Id_Vendedor and marks the seller
                            // as chosen. Zero leaves the previous choice.
                            if (xXml.Elements("idVendedor").Any() && Converte.CInt(xXml.Element("idVendedor").Value) > 0)
                            {
                                Id_Vendedor = Converte.CInt(xXml.Element("idVendedor").Value);
                                Selecionou_Vendedor = true;
                            }
                            // A non-empty avisoTela is shown as an alert but does not stop
                            // processing of the products.
                            if (Converte.CString(xXml.Element("avisoTela")?.Value).Length > 0)
                            {
                                Configuracoes.MostrarMensagem("Inserir Produto", Converte.CString(xXml.Element("avisoTela")?.Value), Mensagem.TpMensagem.Alerta);
                            }

                            break;
                        case "1":
                            MostrarBuscarClientes(xXml);
                            return;
                        case "2":
                            MostrarBuscarVendedores(xXml);
                            return;
                    }

                }
                else
                {
                    // Without a mov wrapper, the element itself is the products list with its own
                    // indStatus.
                    prods = xXml;
                }
                // A mov without a produtos child ends here, after its sale-level data has been
                // applied.
                if (prods == null)
                {
                    Registro_Limpar_Produto();
                    return;
                }
                Guid? xIdProd = null;
                string xInfAdicProd = string.Empty;
                int idVendedor = 0;
                int idMaster_Local = 0;
                string retorno = string.Empty;
                // A positive idMaster overrides the configured master id for the permission checks
                // in statuses 4, 5 and 11. Null or zero falls back to Configuracoes.Id_Master.
                if (idMaster != null && Converte.ToInt(idMaster) > 0)
                    idMaster_Local = Converte.ToInt(idMaster);
                else
                    idMaster_Local = Configuracoes.Id_Master;

                // The products-level indStatus selects the action. Values that match no case do
                // nothing beyond the status check in finally.
                int InSt = Converte.CInt(prods.Attribute("indStatus").Value);
                switch (InSt)
                {
                    // Statuses 0 and 3 add every prod to the grid. Status 3 adds them as cancelled
                    // rows with Autoriza_Cupom set.
                    case 0:
                    case 3:
                        {
                            // Used only to read each item's stored additional information for the
                            // current IdMov.
                            Movimentacao_Prod clprod = new Movimentacao_Prod()
                            {
                                Id_Master = Configuracoes.Id_Master,
                                StringConexao = Configuracoes.StringConexao,
                                Id_LojaMaster = Configuracoes.Id_Loja,
                                IdMov = IdMov
                            };
                            foreach (XElement p in prods.Elements("prod"))
                            {
                                xIdProd = Converte.CGuid(p.Attribute("idProd").Value);
                                decimal xVlOriginalSubitensAsVenda = 0;
                                // For a composite item (tpProduto present and not 0), the sub-item
                                // total replaces both unit price and line total. Example:
                                // sub-items worth 11.00 give vUnCom 11.00 and vTotal 11.00,
                                // whatever the XML says. When the total comes out 0, the XML
                                // values are used.
                                if (p.Attribute("tpProduto") != null && Converte.ToInt(p.Attribute("tpProduto").Value) != 0)
                                {
                                    xVlOriginalSubitensAsVenda = Converte.CDecimal(Retorna_SumValorSubItens(p), 2);
                                }
                                // Stored additional information comes first. The XML's infAdProd
                                // is appended only when the stored text does not already contain
                                // it, so a repeated answer does not duplicate it.
                                xInfAdicProd = clprod.Registro_RetornaInfAdic(xIdProd.Value);
                                var infAdProdAtual = Converte.CString(p.Attribute("infAdProd")?.Value);
                                if (!xInfAdicProd.Contains(infAdProdAtual))
                                    xInfAdicProd += infAdProdAtual;
                                Registro_AdicionarItemGrid(id_Prod: xIdProd,
                                    nItem: Converte.CInt(p.Attribute("nItem").Value),
                                    idProduto: Converte.CInt(p.Attribute("idProduto").Value),
                                    cProd: Converte.CString(p.Attribute("cProd").Value),
                                    xProd: Converte.CString(p.Attribute("xProd").Value),
                                    vUnCom: xVlOriginalSubitensAsVenda == 0 ? Converte.CDecimalAtributo(p.Attribute("vUnCom"), 10) : xVlOriginalSubitensAsVenda,
                                    qCom: Converte.CDecimalAtributo(p.Attribute("qCom"), 4),
                                    vTotal: xVlOriginalSubitensAsVenda == 0 ? Converte.CDecimalAtributo(p.Attribute("vFinal"), 2) : xVlOriginalSubitensAsVenda,
                                    vOutro: Converte.CDecimalAtributo(p.Attribute("vDif"), 2),
                                    uCom: Converte.CString(p.Attribute("uCom").Value),
                                    Cancelado: InSt == 3 ? 1 : 0,
                                    Vendedor: Converte.CString(p.Attribute("loginVendedor")?.Value),
                                    indPromocao: Converte.CGuid(p.Attribute("indPromocao")?.Value),
                                    infAdProd: xInfAdicProd,
                                    Autoriza_Cupom: InSt == 3,
                                    btnProdCanc: xBtnProdCanc);
                            }

                            // With Finalizar false, the rows are added but the screen is left as
                            // it is.
                            if (Finalizar)
                            {
                                MostrarDadosPadrao();
                                Registro_PreencherTelaInicial(true);
                                // Status 0 clears the product entry. Status 3 instead reverses the
                                // sale origin, using only the first prod's idProd.
                                if (InSt == 0)
                                {
                                    Registro_Limpar_Produto(false);
                                }
                                else
                                {
                                    Configuracoes.Registro_EstornarOrigemVenda(null, Converte.CGuid(prods.Element("prod").Attribute("idProd").Value), InSt);
                                }

                                // Here the client lookup is called with no arguments, unlike the
                                // mov branch, which passes an id and a document.
                                Registro_LocalizarCliente();
                            }
                            break;
                        }
                    case 1:

                        // Status 1 opens the product search pre-filtered by the first prod's
                        // codProduto. The search runs, is cleared with false and filled before the
                        // panel is shown.
                        InstanciarBuscaProduto();
                        BuscarProdutos1.Filtro_CodProduto = prods.Element("prod").Attribute("codProduto").Value;
                        BuscarProdutos1.Registro_LocalizarProdutos();
                        BuscarProdutos1.Registro_Limpar(false);
                        BuscarProdutos1.Registro_PreencherProdutos();
                        MostrarBuscarProduto();
                        break;
                    case 2:
                        // Status 2 is a weighed product. The quantity is read from the configured
                        // scale, and any minus sign is removed from the typed text before it is
                        // passed.
                        if (clDispositivos.Balanca.ModeloBalanca != Dispositivos.LerPeso.clLerPeso.TpModeloBal.Nenhum)
                        {
                            decimal qtd = Configuracoes.RetornaPesoBalanca(TxtQCom.Text.Replace("-", ""));
                            // A zero or negative weight cancels the entry.
                            // Registro_Validar_StatusPDV runs here and again in finally.
                            if (qtd <= 0)
                            {
                                Registro_Limpar_Produto();
                                Registro_Validar_StatusPDV();
                                return;
                            }
                            TxtQCom.Text = Configuracoes.RetornaQuantidade(qtd);
                            // The tag keeps the weight at Casas_Qtde decimals for the insert, as
                            // the text box shows it. QtdViaLeituraBalanca marks that the quantity
                            // came from the scale.
                            TxtQCom.Tag = Converte.ToNumericString(qtd.ToString("F" + Configuracoes.Casas_Qtde.ToString()));
                            qcom = TxtQCom.Tag.ToString();
                            QtdViaLeituraBalanca = true;
                            // The product is inserted by idProduto only, with empty code and
                            // additional information.
                            Registro_InserirProduto(Converte.ToInt(prods.Element("prod").Attribute("idProduto").Value), "", "");
                        }
                        else
                        {
                            // With no scale model configured, the prompt repeats while the
                            // operator answers "Não". After "Sim" the case ends without inserting
                            // anything.
                            while (Configuracoes.MostrarMensagem("Inserir Produto", $"Balança não configurada.{'\n'}Deseja Continuar?", Mensagem.TpMensagem.Erro, new[] { "Sim", "Não" }, "Não", this) == "Não")
                            {
                            }
                        }

                        break;
                    case 4:
                    case 5:
                        // Status 4 checks the item discount permission and status 5 the increase
                        // permission. The returned id is compared with Configuracoes.Id_Master and
                        // passed on to the import or the insert.
                        idVendedor = Configuracoes.ValidarPermissao(
                            InSt == 4 ? PermissaoDescItem : PermissaoAcrescItem,
                            true,
                            string.Empty,
                            idMaster_Local,
                            $"O Percentual de {(InSt == 4 ? "Desconto" : "Acréscimo")} supera a Permissão deste Usuário", out retorno);
                        // A null retorno stops here with nothing inserted.
                        if (retorno != null)
                        {
                            // During an import, an id different from Configuracoes.Id_Master
                            // restarts the coupon import from idMovOriginal with that id and skips
                            // the insert.
                            if (Importacao)
                            {
                                if (Converte.ToInt(idVendedor) != Configuracoes.Id_Master)
                                {
                                    Registro_ImportarCupom(idMovOriginal, true, idVendedor);
                                    return;
                                }
                            }
                            // A non-empty CodProduto takes precedence over the idProduto in the
                            // XML.
                            if (CodProduto.Length > 0)
                                Registro_InserirProduto(0, CodProduto, "", idVendedor);
                            else
                                Registro_InserirProduto(Converte.ToInt(prods.Element("prod").Attribute("idProduto").Value), "", "", idVendedor);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case 6:
                        // Status 6 asks the operator for a value. codprod and infadicprod are
                        // stored in window fields, so they outlive this call, and
                        // EnterAutomaticoValor is set before the entry opens.
                        codprod = prods.Element("prod").Attribute("codProduto").Value;
                        infadicprod = prods.Element("prod").Attribute("infAdProd")?.Value;
                        EnterAutomaticoValor = true;
                        // When generic-product editing is enabled and the code is the configured
                        // generic code, the generic editor opens first unless one was already
                        // confirmed. This call then returns without asking for the value.
                        if (Configuracoes.Utilizar_Edicao_Produto_Generico && codprod == Configuracoes.Cod_Produto_Generico)
                            if (EditarProdutoGenerico == null || !EditarProdutoGenerico.Confirmado)
                            {
                                MostrarEditarProdutoGenerico(0, Configuracoes.Cod_Produto_Generico, "", "", 0);
                                return;
                            }
                        // If the product grid is the window's current Tag, it and the modal
                        // background are hidden before the value entry opens.
                        if (Tag == GradeProdutos1)
                        {
                            BrdMdlBackground.Visibility = Visibility.Hidden;
                            GradeProdutos1.Visibility = Visibility.Hidden;
                        }
                        MostrarDigitarValor(prods.Element("prod").Attribute("descProduto").Value);
                        break;
                    case 7:
                        {
                            // Status 7 cancels one item after checking permission 530105 for the
                            // current login. The returned id is passed along with the
                            // cancellation.
                            int resultadoValidarPerm = Configuracoes.ValidarPermissao(530105, true, Configuracoes.Login_Master, 0, "O usuário não possui permissão para Cancelamento de Item", out retorno);
                            if (retorno != null)
                            {
                                Registro_CancelarProduto(Converte.CGuid(prods.Element("prod").Attribute("idProd").Value), xBtnProdCanc, resultadoValidarPerm);
                            }
                            else
                            {
                                return;
                            }

                            break;
                        }
                    case 8:
                        // Status 8 rebuilds the grid from the XML. Rows and the item count, total
                        // and quantity counters are zeroed first, so no old values remain.
                        Registro_LimparGrid_Produtos();
                        QtdItens = 0;
                        VlTotal = 0;
                        QtdTotItens = 0;
                        Movimentacao_Prod clprod8 = new Movimentacao_Prod()
                        {
                            Id_Master = Configuracoes.Id_Master,
                            StringConexao = Configuracoes.StringConexao,
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            IdMov = IdMov
                        };
                        foreach (XElement p in prods.Elements("prod"))
                        {
                            decimal vlSomaOriginalItem = 0;
                            xIdProd = Converte.CGuid(p.Attribute("idProd").Value);
                            // Same composite rule as statuses 0 and 3, with three differences.
                            // vUnCom is read with 4 decimals instead of 10, infAdProd is appended
                            // without a containment check, and each row's own indStatus is the
                            // Cancelado value.
                            if (p.Attribute("tpProduto") != null && Converte.ToInt(p.Attribute("tpProduto").Value) != 0)
                            {
                                vlSomaOriginalItem = Converte.CDecimal(Retorna_SumValorSubItens(p), 2);
                            }
                            xInfAdicProd = clprod8.Registro_RetornaInfAdic(xIdProd.Value);
                            xInfAdicProd += Converte.CString(p.Attribute("infAdProd")?.Value);
                            Registro_AdicionarItemGrid(id_Prod: xIdProd,
                                nItem: Converte.CInt(p.Attribute("nItem").Value),
                                idProduto: Converte.CInt(p.Attribute("idProduto").Value),
                                cProd: Converte.CString(p.Attribute("cProd").Value),
                                xProd: Converte.CString(p.Attribute("xProd").Value),
                                vUnCom: vlSomaOriginalItem == 0 ? Converte.CDecimalAtributo(p.Attribute("vUnCom"), 4) : vlSomaOriginalItem,
                                qCom: Converte.CDecimalAtributo(p.Attribute("qCom"), 4),
                                vTotal: vlSomaOriginalItem == 0 ? Converte.CDecimalAtributo(p.Attribute("vFinal"), 2) : vlSomaOriginalItem,
                                vOutro: Converte.CDecimalAtributo(p.Attribute("vDif"), 2),
                                uCom: Converte.CString(p.Attribute("uCom").Value),
                                Cancelado: Converte.CInt(p.Attribute("indStatus").Value),
                                Vendedor: Converte.CString(p.Attribute("loginVendedor")?.Value),
                                indPromocao: Converte.CGuid(p.Attribute("indPromocao")?.Value),
                                infAdProd: xInfAdicProd);
                        }
                        break;
                    case 9:
                        // Status 9 hands the whole products element to the sub-item view.
                        MostrarSubItens(prods);
                        break;
                    case 10:
                        {
                            // Status 10 opens the generic-product editor, pre-filled from the
                            // first prod.
                            codprod = prods.Element("prod").Attribute("codProduto").Value;
                            int idprod10 = Converte.CInt(prods.Element("prod").Attribute("idProduto").Value);
                            string descProd = prods.Element("prod").Attribute("descProduto").Value;
                            string replace = prods.Element("prod").Attribute("replace").Value;
                            var vlUniStr = prods.Element("prod").Attribute("vUnCom").Value;
                            EnterAutomaticoValor = true;
                            // The dot in vUnCom becomes a comma before conversion, so "12.5" turns
                            // into "12,5", which Converte.ToDecimal then reads with 10 decimals.
                            MostrarEditarProdutoGenerico(idprod10, codprod, descProd, replace, Converte.ToDecimal(vlUniStr.Replace(".", ","), 10));
                            break;
                        }
                    case 11:
                        {
                            // Status 11 is a weighable product whose quantity needs a confirmed
                            // login.
                            var qtdValida = true;
                            // The login prompt repeats until the check returns a truthy retorno. A
                            // null retorno throws, and the catch below shows it, so no product
                            // is inserted.
                            while (qtdValida)
                            {
                                // A retorno of "1" ends the loop, while "0" asks again. idVendedor
                                // keeps the id from the last call, the one that was accepted.
                                idVendedor = Configuracoes.ValidarPermissao(540140, qtdValida, Configuracoes.Login_Master, idMaster_Local,
                                    "Confirme seu Login para informar a quantidade de produto pesáveis.", out retorno);
                                
                                if(retorno == null)
                                    throw new Exception("O usuário não tem permissão para informar a quantidade de produto pesáveis.");
                                
                                if(Converte.CBool(Converte.CInt(retorno)))
                                    qtdValida = false;
                            }

                            int idprod11 = Converte.CInt(prods.Element("prod").Attribute("idProduto").Value);
                            string codprod11 = Converte.CString(prods.Element("prod").Attribute("codProduto").Value);
                            // infAdProd must be present here, since its Value is read without a
                            // null check.
                            string infadicprod11 = Converte.CString(prods.Element("prod").Attribute("infAdProd").Value);

                            Registro_InserirProduto(idprod11, codprod11, infadicprod11, idVendedor, Finalizar);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the operator. The finally block still re-checks the
                // PDV status.
                Configuracoes.MostrarMensagem("Inserir Produto", ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                // Runs after every case, including early returns inside the try and errors shown
                // by the catch.
                Registro_Validar_StatusPDV();
            }
        }

        /// <summary>
        /// Returns the value of a composite item from its XML element or from its stored row. With
        /// only the row, a products element carrying the row's tpProduto and vFinal is sent to
        /// Registro_LocalizarProdutosFilho for the row's IdMov and IdProd, and the returned element
        /// is valued like XML. Any exception falls back to the original value vOrig with 4
        /// decimals.
        /// </summary>
        private decimal Retorna_SumValorSubItens(XElement xP = null, vwMovProd vwMovProd = null)
        {
            try
            {
                if (xP == null && vwMovProd != null)
                {
                    Movimentacao_Prod movProd = new Movimentacao_Prod()
                    {
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao,
                        IdMov = vwMovProd.prod_idMov,
                        IdProd = vwMovProd.prod_idProd
                    };
                    xP = movProd.Registro_LocalizarProdutosFilho(new XElement("produtos"
                        , new XAttribute("tpProduto", vwMovProd.prod_tpProduto)
                        , new XAttribute("vFinal", vwMovProd.vFinal)
                        ));
                }
                return Registro_RetornaValorItem(xP);
            }
            catch
            {
                // The fallback prefers the element. If the child load itself failed, xP is still
                // null and the row's prod_vOrig is used instead.
                if (xP != null)
                    return Converte.CDecimalAtributo(xP.Attribute("vOrig"), 4);
                return Converte.CDecimal(vwMovProd.prod_vOrig, 4);
            }
        }

        /// <summary>
        /// Adds the item's own vFinal (only when tpProduto is 1) to the value of its sub-items.
        /// Example: tpProduto 1 with vFinal 5.00, plus sub-items 2 × 3.50 and 1 × 4.00 with
        /// tpProduto 1, gives 5.00 + 11.00 = 16.00. A sub-item with any other tpProduto adds
        /// nothing.
        /// </summary>
        private decimal Registro_RetornaValorItem(XElement xP)
        {
            decimal retorno = 0;
            if (xP.Attribute("tpProduto") != null && Converte.ToInt(xP.Attribute("tpProduto").Value) == 1)
            {
                retorno = Converte.CDecimalAtributo(xP.Attribute("vFinal"), 2);
            }
            // With no sub-items in the XML, the children are loaded by idProd and the function
            // recurses. If the loaded element also has no sub-items, they add nothing.
            if (!xP.Elements("subitem").Any())
            {
                return retorno +
                       Registro_RetornaValorItem(Converte.CGuid(xP.Attribute("idProd")
                           .Value));
            }

            // Only sub-items with tpProduto 1 count. Each adds qtdComp × vOrig, and the sum is
            // rounded to Configuracoes.Casas_Valor decimals, while the item's own vFinal was taken
            // with 2.
            return retorno +
                   Converte.ToDecimal(xP.Elements("subitem").Where(x =>
                           Converte.ToInt(x.Attribute("tpProduto").Value) == 1).Sum(a =>
                           Converte.ToDecimal(a.Attribute("qtdComp")
                               .Value) * Converte.CDecimal(a.Attribute("vOrig")
                               .Value)),
                       Configuracoes.Casas_Valor);
        }
        /// <summary>
        /// Loads the child items of one idProd, with no IdMov, and values them. An answer without
        /// sub-items gives 0, so the two overloads call each other at most once per item.
        /// </summary>
        private decimal Registro_RetornaValorItem(Guid? xIdProd)
        {
            var movProd = new Movimentacao_Prod()
            {
                Id_Master = Configuracoes.Id_Master,
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdProd = xIdProd
            };
            XElement xP = movProd.Registro_LocalizarProdutosFilho(new XElement("produtos"));
            if (!xP.Elements("subitem").Any())
                return 0;
            return Registro_RetornaValorItem(xP);
        }

        /// <summary>
        /// Rebuilds the item grid from the stored rows of the current IdMov while a loading message
        /// is shown.
        /// </summary>
        private void Registro_LocalizarItens()
        {
            Configuracoes.MostrarCarregando("Buscando Produtos da Venda", "Reunindo Informações sobre os Produtos selecionados para esta Venda");
            try
            {
                // Grid children, row definitions and AuxExibicaoItem are cleared together, so the
                // rows added below start from an empty grid.
                GridScrollProdutos.Children.Clear();
                GridScrollProdutos.Children.Clear();
                GridScrollProdutos.RowDefinitions.Clear();
                AuxExibicaoItem.Clear();
                Movimentacao_Prod clprod = new Movimentacao_Prod()
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdMov = IdMov
                };
                List<vwMovProd> v = clprod.Registro_Consulta_Completo().ToList();
                foreach (var item in v)
                {
                    decimal vlSomaOriginalItem = 0;
                    // Composite rows get their value through Retorna_SumValorSubItens from the
                    // stored row, rounded to 2 decimals. When that value is 0, the stored unit
                    // price and vFinal are used.
                    if (Converte.CInt(item.prod_tpProduto) != 0)
                        vlSomaOriginalItem = Converte.CDecimal(Retorna_SumValorSubItens(null, item), 2);
                    // The other-value column is vOutro minus vDesc, with nulls as zero: 1.00 −
                    // 0.30 gives 0.70. The quantity uses Casas_Qtde decimals, and the row's
                    // indStatus is the cancelled value.
                    Registro_AdicionarItemGrid(Converte.CGuid(item.prod_idProd)
                        , Converte.CInt(item.prod_nItem)
                        , Converte.CInt(item.prod_idProduto)
                        , Converte.CString(item.prod_cProd)
                        , Converte.CString(item.prod_xProd)
                        , vlSomaOriginalItem == 0 ? Converte.CDecimal(item.prod_vUnCom, 10) : vlSomaOriginalItem
                        , Converte.CDecimal(item.prod_qCom, Configuracoes.Casas_Qtde)
                        , vlSomaOriginalItem == 0 ? Converte.CDecimal(item.vFinal, 2) : vlSomaOriginalItem
                        , Converte.CDecimal(((item.vOutro ?? 0) - (item.vDesc ?? 0)), 2)
                        , Converte.CString(item.prod_uCom)
                        , Converte.CInt(item.prod_indStatus)
                        , Converte.CString(item.prod_vendedor)
                        , null
                        , infAdProd: clprod.Registro_RetornaInfAdic(item.prod_idProd));
                }

                // The seller of the last row becomes the chosen seller. An empty sale leaves
                // Id_Vendedor unchanged.
                if (v.Count > 0)
                {
                    Id_Vendedor = v.Last().prod_idVendedor;
                    Selecionou_Vendedor = true;
                }
                Registro_PreencherTelaInicial(true);
            }
            catch
            {
            }

            // Errors while loading are ignored without a message, and the loading message is
            // hidden on both paths.
            Configuracoes.OcultarCarregando();
        }
    }
}
