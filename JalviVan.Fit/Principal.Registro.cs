/*
 * Keeps the item list and the customer of the current sale in step with the screen and with the
 * stored movement. Each sold item becomes a button row on GridScrollProdutos, and the running
 * counters QtdItens, VlTotal and QtdTotItens follow every added or cancelled row. Choosing a
 * customer sets Id_Cadastro, Documento, Razao_Social and TxtCliente, and when a movement (IdMov)
 * exists it first writes the recipient through Movimentacao_Dest. Cancelling an item asks for
 * operator permission and can escalate to cancelling the whole coupon. The remaining methods
 * create modal controls on first use, show them, and record the open one in this.Tag; closing them
 * returns to MostrarDadosPadrao.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit
{
    public partial class Principal
    {
        /// <summary>
        /// Adds one sold item as a button row on GridScrollProdutos and updates QtdItens, VlTotal
        /// and QtdTotItens. When Autoriza_Cupom is true, no new item row is built and btnProdCanc is
        /// used as the item. When Cancelado is 1, a separate cancelled row is also appended and
        /// the item's amounts are subtracted again.
        /// </summary>
        private void Registro_AdicionarItemGrid(Guid? id_Prod, int nItem, int idProduto, string cProd, string xProd, decimal vUnCom, decimal qCom, decimal vTotal, decimal vOutro, string uCom, int Cancelado, string Vendedor, Guid? indPromocao, string infAdProd, bool Autoriza_Cupom = false, Button btnProdCanc = null)
        {
            infAdProd = Registro_FormatarInfAdProdGrid(infAdProd);
            // When vUnCom is not positive, the unit price comes from the total divided by the
            // quantity, with a zero quantity treated as 1 so the division cannot fail. For
            // example, vTotal 10 and qCom 4 give 2.5, which goes through Converte.CDecimal with
            // Configuracoes.Casas_Valor.
            decimal vUnitario = vUnCom > 0m
                ? vUnCom
                : Converte.CDecimal(vTotal / (qCom == 0m ? 1m : qCom), Configuracoes.Casas_Valor);

            // Ends up as either a newly built item row or the btnProdCanc passed in, and is the
            // button that a later cancellation dims.
            Button btnItem;
            if (!Autoriza_Cupom)
            {
                // A row definition is added on every call that builds an item, including calls
                // that replace an existing button in place.
                GridScrollProdutos.RowDefinitions.Add(new RowDefinition());

                string ultimoVendedor = string.Empty;
                bool exibirVendedor = true;
                if (GridScrollProdutos.Children.Count > 0)
                {
                    // Walks backwards to the most recent item button, skipping buttons whose name
                    // contains "Canc". The code expects child 11 of the item's grid to be the
                    // seller TextBlock, with the seller login in its Tag.
                    for (int i = GridScrollProdutos.Children.Count - 1; i >= 0; i--)
                    {
                        Button btn = GridScrollProdutos.Children[i] as Button;
                        if (btn != null && !btn.Name.Contains("Canc"))
                        {
                            Grid gridItem = (Grid)btn.Content;
                            TextBlock txtVendedor = (TextBlock)gridItem.Children[11];
                            ultimoVendedor = Converte.CString(txtVendedor.Tag);
                            break;
                        }
                    }
                }

                // The seller label is hidden when this item's seller matches the previous item's.
                // On the very first item it is also hidden when the seller is the master login, so
                // a default seller adds no clutter.
                if (ultimoVendedor == Vendedor || (GridScrollProdutos.Children.Count == 0 && Vendedor == Configuracoes.Login_Master))
                    exibirVendedor = false;

                Button btnExistente = null;
                // An item with the same id_Prod that is already on screen gets its button replaced
                // rather than duplicated.
                if (Registro_VerificarButtonExiste(id_Prod))
                    btnExistente = Registro_RetornarButtonExistente(id_Prod);

                // A TpAdicaoProduto of 0 selects the standard row layout; any other value selects
                // the food layout. Both receive the same data.
                if (Configuracoes.TpAdicaoProduto == 0)
                    btnItem = RetornaGridReg_ItemProd(id_Prod, nItem, idProduto, cProd, xProd, infAdProd, qCom, vUnitario, vTotal, vOutro, uCom, Vendedor, exibirVendedor, indPromocao);
                else
                    btnItem = RetornaGridReg_ItemProdLayoutFood(id_Prod, nItem, idProduto, cProd, xProd, infAdProd, qCom, vUnitario, vTotal, vOutro, uCom, Vendedor, exibirVendedor, indPromocao);

                // The previously focused button, kept in GridScrollProdutos.Tag, goes back to
                // normal style before the new row takes focus.
                if (AuxTrocarFoco)
                    Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Normal);

                // Three placement cases: no existing button appends at the bottom;
                // AuxTrocarItemPosicao moves the replaced item to the bottom; otherwise the new
                // button takes the old one's row and child index.
                if (btnExistente == null)
                {
                    GridScrollProdutos.Children.Add(btnItem);
                    Grid.SetRow(btnItem, GridScrollProdutos.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnItem, 0);
                }
                else if (AuxTrocarItemPosicao)
                {
                    Registro_RemoverButtonGridProdutos(btnExistente);
                    AuxExibicaoItem.Remove(id_Prod);
                    GridScrollProdutos.Children.Add(btnItem);
                    Grid.SetRow(btnItem, GridScrollProdutos.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnItem, 0);
                }
                else
                {
                    // Row and index are read before removal, because after
                    // Registro_RemoverButtonGridProdutos the old button no longer gives its
                    // position.
                    int linha = Grid.GetRow(btnExistente);
                    int posicao = GridScrollProdutos.Children.IndexOf(btnExistente);
                    Registro_RemoverButtonGridProdutos(btnExistente);
                    GridScrollProdutos.Children.Insert(posicao, btnItem);
                    Grid.SetRow(btnItem, linha);
                    AuxExibicaoItem.Remove(id_Prod);
                }

                // The Tag always points to the last button placed, and the next call uses it as
                // the one to unfocus.
                GridScrollProdutos.Tag = btnItem;
                if (AuxTrocarFoco)
                    Registro_FormatarControle(btnItem, tpEstiloBtn.Focado);

                // Counters grow for every item row built here, replacements included. When
                // Cancelado is 1, the branch below takes the same amounts away again.
                QtdItens += 1;
                VlTotal += vTotal;
                QtdTotItens += qCom;
                // Both replacement branches remove id_Prod from AuxExibicaoItem earlier, so this
                // Add never meets the key already present.
                AuxExibicaoItem.Add(id_Prod, btnItem);
            }
            else
            {
                // On the Autoriza_Cupom path, no row is built and the counters are not raised
                // here. Only the cancellation branch below can change them.
                btnItem = btnProdCanc;
            }

            // The cancelled line is appended as its own row below the item and takes focus away
            // from whatever GridScrollProdutos.Tag held.
            if (Cancelado == 1)
            {
                GridScrollProdutos.RowDefinitions.Add(new RowDefinition());
                Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Normal);

                Button btnCancelado = RetornaGridReg_ItemProdCanc(id_Prod, nItem, cProd, xProd, qCom, vUnitario, vTotal, uCom);
                GridScrollProdutos.Children.Add(btnCancelado);
                GridScrollProdutos.Tag = btnCancelado;
                Grid.SetRow(btnCancelado, GridScrollProdutos.RowDefinitions.Count - 1);
                Grid.SetColumn(btnCancelado, 0);
                Registro_FormatarControle(btnCancelado, tpEstiloBtn.Focado);

                // btnItem is null only on the Autoriza_Cupom path without a btnProdCanc. In that
                // case the original is neither dimmed nor subtracted.
                if (btnItem != null)
                {
                    // The cancelled original stays visible but dimmed, and child 9 of its grid is
                    // hidden. The food layout also hides children 12 and 13, and the empty catch
                    // ignores a layout with fewer children.
                    btnItem.Opacity = 0.7;
                    ((Grid)btnItem.Content).Children[9].Visibility = Visibility.Collapsed;
                    try
                    {
                        if (Configuracoes.TpAdicaoProduto != 0)
                        {
                            ((Grid)btnItem.Content).Children[12].Visibility = Visibility.Collapsed;
                            ((Grid)btnItem.Content).Children[13].Visibility = Visibility.Collapsed;
                        }
                    }
                    catch
                    {
                    }

                    // For an item built and cancelled in the same call, the net effect is zero:
                    // for example, +1/+10.00 above and -1/-10.00 here. On the Autoriza_Cupom path
                    // this lowers totals built by earlier calls.
                    QtdItens -= 1;
                    VlTotal -= vTotal;
                    QtdTotItens -= qCom;
                }
            }

            // The list scrolls to the bottom only when focus moves with the new item, matching the
            // focus styling above.
            if (AuxTrocarFoco)
                ScrollProdutos.ScrollToBottom();
        }

        /// <summary>
        /// Reloads the customer already held in Id_Cadastro and Documento, refreshing name and text
        /// without changing the selection.
        /// </summary>
        private void Registro_LocalizarCliente()
        {
            Registro_LocalizarCliente(Id_Cadastro, Documento);
        }

        private void Registro_LocalizarCliente(int xIdCadastro, string xDocumento)
        {
            // Previous values are kept so that clienteAlterado can tell a real change from a
            // refresh. Only a real change can open the edit screen.
            int idCadastroAnterior = Id_Cadastro;
            string documentoAnterior = Documento;

            Id_Cadastro = xIdCadastro;
            Documento = Funcoes.FormataDocumento(xDocumento);
            // A customer counts as chosen when the id differs from the default customer, or when a
            // non-blank document differs from the default document.
            Selecionou_Cliente = xIdCadastro != Configuracoes.Id_Cliente_Padrao
                || (!string.IsNullOrWhiteSpace(xDocumento) && Configuracoes.Doc_Cliente_Padrao != xDocumento);

            bool clienteAlterado = idCadastroAnterior != Id_Cadastro || documentoAnterior != Documento;

            // These defaults stay in place when there is no movement and the customer is the
            // default one, so TxtCliente then shows just "Consumidor".
            string nome = "Consumidor";
            string logradouro = "";
            string numero = "";
            string bairro = "";
            string municipio = "";
            string uf = "";
            string cep = "";
            int? codMunicipio = null;

            // With an open movement, the recipient stored on the movement takes priority over the
            // registry record. RetNumero 1 marks failure, and the early return leaves Id_Cadastro
            // and Documento already updated but TxtCliente unchanged.
            if (IdMov.HasValue)
            {
                Movimentacao_Dest dest = new Movimentacao_Dest();
                dest.Id_Master = Configuracoes.Id_Master;
                dest.Id_LojaMaster = Configuracoes.Id_Loja;
                dest.StringConexao = Configuracoes.StringConexao;
                dest.IdMov = IdMov;
                dest.Registro_LocalizarMov();
                if (dest.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Localizar Cliente", "Não foi Possível localizar o Cliente do Cupom Fiscal", Mensagem.TpMensagem.Erro);
                    return;
                }

                nome = dest.XNome;
                logradouro = dest.XLgr;
                numero = dest.Nro;
                bairro = dest.XBairro;
                codMunicipio = dest.CMun;
                municipio = dest.XMun;
                uf = dest.Uf;
                cep = dest.Cep;
            }
            else if (Id_Cadastro != Configuracoes.Id_Cliente_Padrao)
            {
                Cadastro_Dados cadastro = new Cadastro_Dados();
                cadastro.Id_Master = Configuracoes.Id_Master;
                cadastro.Id_LojaMaster = Configuracoes.Id_Loja;
                cadastro.StringConexao = Configuracoes.StringConexao;
                cadastro.IdCadastro = Id_Cadastro;
                cadastro.Registro_LocalizarID();
                if (cadastro.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Localizar Cliente", "Não foi Possível localizar o Cliente do Cupom Fiscal", Mensagem.TpMensagem.Erro);
                    return;
                }

                nome = cadastro.XNome;
                logradouro = cadastro.XLgr;
                numero = cadastro.Nro;
                bairro = cadastro.XBairro;
                codMunicipio = cadastro.CMun;
                municipio = cadastro.XMun;
                uf = cadastro.Uf;
                cep = cadastro.Cep;
            }

            Razao_Social = nome;
            // The formatted document is prefixed as "document - name" unless the raw document is
            // the default one or formats to an empty string.
            TxtCliente.Text = (xDocumento != Configuracoes.Doc_Cliente_Padrao && Documento.Length > 0 ? Documento + " - " : "") + Razao_Social;

            // A document with 14 alphanumeric characters is treated as a company number (CNPJ).
            bool ehCnpj = Converte.ToAlphaNumericString(xDocumento).Length == 14;

            bool abrirEdicao = false;
            // The edit screen opens only after a real change to the default customer or to one
            // lacking NF-e fields. Even then it needs a CNPJ or the register-customer permission;
            // a changed 11-digit document without the permission opens nothing.
            if (clienteAlterado && (Id_Cadastro == Configuracoes.Id_Cliente_Padrao || !Registro_ValidaCamposEmissaoNFe(Razao_Social, logradouro, numero, bairro, codMunicipio, municipio, uf, cep)))
                abrirEdicao = ehCnpj || Configuracoes.PermCadastrarCliente;

            if (abrirEdicao)
                MostrarEditarCliente(null, true);
        }

        /// <summary>
        /// Returns 0 for a blank document, a failed lookup, a record whose IndStatus is not 0, or a
        /// non-positive id. Callers treat 0 as "not registered".
        /// </summary>
        public int Registro_ResolverIdCadastroPorDocumento(string doc)
        {
            if (string.IsNullOrWhiteSpace(doc))
                return 0;

            Cadastro_Dados cadastro = new Cadastro_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Doc = doc
            };
            cadastro.Registro_LocalizarDoc();

            if (cadastro.RetNumero == 1 || cadastro.IndStatus != 0 || cadastro.IdCadastro <= 0)
                return 0;

            return cadastro.IdCadastro;
        }

        /// <summary>
        /// Applies a customer received with an optional XML payload. The first XML descendant
        /// chooses the path: "microterminal" updates an order, "prod" also inserts a product, and
        /// anything else updates the sale. Returns false on rejection or error.
        /// </summary>
        private bool Registro_CadastrarCliente(Movimentacao_Dest xCliente, XElement xXml = null)
        {
            try
            {
                string docCliente;
                // Configuracoes.Registro_TentarUsarClienteCupom can refuse the document, which
                // stops here, or return a replacement document, which is copied back.
                if (!Configuracoes.Registro_TentarUsarClienteCupom(0, xCliente?.Doc, out docCliente))
                    return false;
                if (xCliente != null)
                    xCliente.Doc = docCliente;

                // Only the name of the first descendant element is checked, so each flag is false
                // when there is no XML.
                bool ehMicroterminal = xXml?.Descendants().FirstOrDefault()?.Name?.ToString() == "microterminal";
                bool ehProduto = xXml?.Descendants().FirstOrDefault()?.Name?.ToString() == "prod";

                MostrarDadosPadrao();

                if (!ehMicroterminal)
                {
                    xCliente.StringConexao = Configuracoes.StringConexao;
                    xCliente.Id_Master = Configuracoes.Id_Master;
                    xCliente.Id_LojaMaster = Configuracoes.Id_Loja;

                    // A registry id is used only when the document matches an active record.
                    // Otherwise the default customer id and the default price table apply.
                    int idCadastro = Registro_ResolverIdCadastroPorDocumento(xCliente.Doc);
                    if (idCadastro > 0)
                        xCliente.IdCadastro = idCadastro;

                    Documento = Funcoes.FormataDocumento(xCliente.Doc);
                    Razao_Social = xCliente.XNome;
                    TxtCliente.Text = (xCliente.Doc != Configuracoes.Doc_Cliente_Padrao && Documento.Length > 0 ? Documento + " - " : "") + Razao_Social;
                    // Any phone or non-blank document marks the customer as chosen.
                    Selecionou_Cliente = !string.IsNullOrEmpty(xCliente.Fone)
                        || !string.IsNullOrWhiteSpace(xCliente.Doc)
                        || Configuracoes.Doc_Cliente_Padrao != xCliente.Doc;
                    Id_Cadastro = idCadastro > 0 ? idCadastro : Configuracoes.Id_Cliente_Padrao;
                    if (idCadastro <= 0 || idCadastro == Configuracoes.Id_Cliente_Padrao)
                        Id_TabPreco = Configuracoes.Id_TabPreco_Padrao;

                    // Before a movement exists, the customer is kept as ClienteTemporario with
                    // ClienteCadastrado set, for use once the sale starts.
                    if (!IdMov.HasValue)
                    {
                        ClienteTemporario = xCliente;
                        ClienteCadastrado = true;
                    }

                    // With a "prod" payload, the product is inserted after the customer is set,
                    // and the method returns before any movement recipient is written.
                    if (ehProduto)
                    {
                        XElement prod = xXml.Element("prod");
                        int idProduto = Converte.CInt(prod.Attribute("idProduto")?.Value);
                        // A missing codProduto attribute throws here, and the catch below turns
                        // that into a message and a false result.
                        string codProduto = Converte.CString(prod.Attribute("codProduto").Value);
                        XAttribute attrInfAdProd = prod.Attribute("infAdProd");
                        string infAdProd = attrInfAdProd == null ? null : Converte.ParseString(attrInfAdProd.Value);

                        Registro_InserirProduto(idProduto, codProduto, Converte.CString(infAdProd), 0, true);
                        return true;
                    }

                    // With an open movement, the recipient is written at once. RetNumero 1 reports
                    // failure after the screen fields were already changed.
                    if (IdMov.HasValue)
                    {
                        xCliente.IdMov = IdMov;
                        xCliente.Registro_AlterarDestinatario();
                        if (xCliente.RetNumero == 1)
                        {
                            Configuracoes.MostrarMensagem("Cadastrar Cliente", "Não foi possível cadastrar o cliente do Cupom Atual. Detalhe: " + xCliente.RetTexto, Mensagem.TpMensagem.Alerta);
                            return false;
                        }
                    }

                    return true;
                }

                // The microterminal path opens the comanda search, hands it the XML and changes
                // the customer on the order whose idPedido the XML carries.
                MostrarBuscarComandas(false);
                BuscarComandas1.SetXMLTelas(xXml);
                int idPedido = Converte.CInt(xXml.Element("microterminal").Element("pedido").Element("idPedido").Value);
                BuscarComandas1.MicroTerminal1.Registro_AlterarClientePedido(idPedido, xCliente.Doc, xCliente.XNome, true);
                return true;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cadastrar Cliente", "Não foi possível cadastrar o cliente do Cupom Atual. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return false;
            }
        }

        /// <summary>
        /// Public entry for linking a loyalty partner. It goes through Registro_AlterarCliente with
        /// xLocalizou true and turns a null document into an empty one.
        /// </summary>
        public void Registro_VincularParceiroFidelidade(int xIdCadastro, string xDocCliente, Guid? idMovCupom = default(Guid?))
        {
            Registro_AlterarCliente(xIdCadastro, xDocCliente ?? string.Empty, true, idMovCupom);
        }

        /// <summary>
        /// Clears the loyalty document, registry id and card number together, so no partial loyalty
        /// state remains.
        /// </summary>
        private void Registro_LimparEstadoFidelidade()
        {
            DocumentoFidelidade = string.Empty;
            IdCadastroFidelidade = 0;
            NumCartao = string.Empty;
        }

        private void Registro_AlterarCliente(int xIdCliente, string xDocCliente, bool xLocalizou, Guid? idMovCupom = default(Guid?))
        {
            // An id of 0 stands for the default customer.
            if (xIdCliente == 0)
                xIdCliente = Configuracoes.Id_Cliente_Padrao;

            string docCliente;
            if (!Configuracoes.Registro_TentarUsarClienteCupom(xIdCliente, xDocCliente, out docCliente))
                return;
            xDocCliente = docCliente;

            // An explicit idMovCupom targets that movement instead of the current IdMov. Without
            // either, only the screen state changes.
            Guid? idMovAlvo = idMovCupom ?? IdMov;
            if (idMovAlvo.HasValue)
            {
                Movimentacao_Dest dest = new Movimentacao_Dest
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };

                // The recipient is filled from the registry and then written. A failure at either
                // step returns before Id_Cadastro or the screen change.
                if (!dest.Registro_PreencherDoCadastroId(xIdCliente, idMovAlvo, xDocCliente))
                {
                    Configuracoes.MostrarMensagem("Localizar Cliente", "Não foi possível localizar o cliente do Cupom Atual. Detalhe: " + dest.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                dest.Registro_AlterarDestinatario();
                if (dest.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Localizar Cliente", "Não foi possível Alterar o cliente do Cupom Atual. Detalhe: " + dest.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
            }

            // Registro_LocalizarCliente recomputes Selecionou_Cliente, so it is set again
            // afterwards when xLocalizou is true.
            Selecionou_Cliente = true;
            Registro_LocalizarCliente(xIdCliente, xDocCliente);
            if (xLocalizou)
                Selecionou_Cliente = true;
        }

        /// <summary>
        /// Asks for permission in a loop until ValidarPermissao returns a value that converts to a
        /// true integer. A null retorno means the prompt was abandoned, and null is returned. Every
        /// retry passes novaTentativa true, and the operator id comes from the last call.
        /// </summary>
        private int? Registro_ObterLoginPermissao(int xCodigoPermissao, int xIdOperador, string xMensagem)
        {
            string retorno = string.Empty;
            bool novaTentativa = false;
            do
            {
                xIdOperador = Configuracoes.ValidarPermissao(xCodigoPermissao, novaTentativa, Configuracoes.Login_Master, xIdOperador, xMensagem, out retorno, null);
                if (retorno == null)
                    return null;
                novaTentativa = true;
            }
            while (!Converte.CBool(Converte.CInt(retorno)));

            return xIdOperador;
        }

        /// <summary>
        /// Cancels one item of the current sale. When it is the last item of an open movement,
        /// extra permission is also required, and the coupon is cancelled once the total quantity
        /// reaches zero.
        /// </summary>
        private void Registro_CancelarProduto(Guid? xIdProd, Button xProdCanc, int xIdOperador = 0)
        {
            try
            {
                // Without an explicit operator, the master login's id is offered to the permission
                // prompt.
                if (xIdOperador == 0)
                    xIdOperador = Configuracoes.Id_Master;

                int? operadorItem = Registro_ObterLoginPermissao(530105, xIdOperador, "O usuário não possui permissão para Cancelamento de Item");
                if (!operadorItem.HasValue)
                    return;
                xIdOperador = operadorItem.Value;

                int idOperadorCupom = xIdOperador;
                // With QtdItens at 1 or less on an open movement, cancelling the item empties the
                // coupon. Permission 530104 is therefore required as well, and permission 540136
                // too when the movement belongs to another session.
                bool cancelaCupom = IdMov.HasValue && QtdItens <= 1;
                if (cancelaCupom)
                {
                    int? operadorCupom = Registro_ObterLoginPermissao(530104, idOperadorCupom, "Confirme seu Login para realizar a Cancelar o Cupom");
                    if (!operadorCupom.HasValue)
                        return;
                    idOperadorCupom = operadorCupom.Value;

                    Movimentacao_Dados mov = new Movimentacao_Dados
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdMov = IdMov
                    };
                    mov.Registro_LocalizarID();

                    // The other-session check applies only when the movement lookup succeeded
                    // (RetNumero 0).
                    bool outraSessao = mov.RetNumero == 0 && mov.IdSessao != Configuracoes.Id_Sessao;
                    if (outraSessao)
                    {
                        int? operadorSessao = Registro_ObterLoginPermissao(540136, idOperadorCupom, "Confirme seu Login para realizar a Cancelar o Cupom");
                        if (!operadorSessao.HasValue)
                            return;
                        idOperadorCupom = operadorSessao.Value;
                    }
                }

                Movimentacao_Prod prod = new Movimentacao_Prod();
                // Here Id_Master carries the operator who passed the item permission, not the
                // configured master.
                prod.Id_Master = xIdOperador;
                prod.Id_LojaMaster = Configuracoes.Id_Loja;
                prod.StringConexao = Configuracoes.StringConexao;
                prod.IdMov = IdMov;
                prod.IdProd = xIdProd;
                prod.Registro_Cancelar();
                // A failure stops here only when no return XML came back. Any XML, even with
                // RetNumero 1, goes to Registro_TratarRetornoXmlProduto.
                if (prod.RetNumero == 1 && prod.XmlRetorno == null)
                {
                    Configuracoes.MostrarMensagem("Cancelamento de Item", prod.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                Registro_TratarRetornoXmlProduto(prod.XmlRetorno, xProdCanc, true, false, default(Guid?), default(int?));

                // The decision to cancel the coupon reads the quantity shown in TxtQtdeTotal. At
                // zero or below, the coupon is cancelled by the operator who passed the coupon
                // permissions.
                if (IdMov.HasValue && Converte.CDecimal(TxtQtdeTotal.Text, Configuracoes.Casas_Qtde) <= 0m)
                    Registro_CancelarCupom(true, false, "Cancelamento de todos itens pelo Operador.", idOperadorCupom);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cancelamento de Item", "Não foi possível realizar o Cancelamento do Item. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Opens the sale search for the current movement, with the given confirmation mode,
        /// status, movement type and waiting-sales flag, and records it in this.Tag as the open
        /// modal.
        /// </summary>
        private void Registro_ImportarUltimaVenda(Controls.BuscarVendas.TpConfirmacao xTpConfirmacao = Controls.BuscarVendas.TpConfirmacao.Importar, int xIndStatus = -1, int xTpMov = 0, bool consutlarVendasEspera = false)
        {
            InstanciarBuscarVendas();
            BuscarVendas.IdMovAtual = IdMov;
            BuscarVendas.TipoConfirmacao = xTpConfirmacao;
            Registro_AbrirBuscaVenda(xIndStatus, xTpMov, consutlarVendasEspera);
            this.Tag = BuscarVendas;
        }

        private void MostrarImprimirEtiqueta()
        {
            // The control is created once, added hidden, and its close event is wired a single
            // time.
            if (ImpressaoEtiquetas == null)
            {
                ImpressaoEtiquetas = new Controls.ImpressaoEtiquetas();
                ImpressaoEtiquetas.Visibility = Visibility.Collapsed;
                ImpressaoEtiquetas.OnFechar += ImpressaoEtiquetas_OnFechar;
                GrdModaisCentrais.Children.Add(ImpressaoEtiquetas);
            }

            // Other modals are hidden and the virtual keyboard is adjusted before the label screen
            // is shown over the dimmed background.
            OcultarTodosModais();
            MostrarTecladoVirtual(1, false);
            ImpressaoEtiquetas.Show();
            BrdMdlBackground.Visibility = Visibility.Visible;
            ImpressaoEtiquetas.Visibility = Visibility.Visible;
            this.Tag = ImpressaoEtiquetas;
        }

        /// <summary>
        /// The same sale search as the import, opened in NF-e export mode with no status or type
        /// filter.
        /// </summary>
        private void MostrarExportarVenda()
        {
            InstanciarBuscarVendas();
            BuscarVendas.IdMovAtual = IdMov;
            BuscarVendas.TipoConfirmacao = Controls.BuscarVendas.TpConfirmacao.ExportarNFe;
            Registro_AbrirBuscaVenda(-1, 0, false);
            this.Tag = BuscarVendas;
        }

        /// <summary>
        /// Returns at once when the control already exists, so event handlers are never subscribed
        /// twice and only one instance is added to GrdModaisCheios.
        /// </summary>
        private void InstanciarBuscarVendas()
        {
            if (BuscarVendas != null)
                return;

            BuscarVendas = new Controls.BuscarVendas();
            BuscarVendas.Visibility = Visibility.Collapsed;
            BuscarVendas.OnFechar += BuscarVendas_OnFechar;
            BuscarVendas.OnSelecionouEmail += BuscarVendas_OnSelecionouEmail;
            BuscarVendas.OnSelecionouImportacao += BuscarVendas_OnSelecionouImportacao;
            BuscarVendas.OnSelecionouCoupomReabrir += BuscarVendas_OnSelecionouCoupomReabrir;
            BuscarVendas.OnSelecionouExportacaoNFe += BuscarVendas_OnSelecionouExportacaoNFe;
            BuscarVendas.OnSelecionouImpressao += BuscarVendas_OnSelecionouImpressao;
            BuscarVendas.OnSelecionouViaPresente += BuscarVendas_OnSelecionouViaPresente;
            BuscarVendas.OnSelecionouCancelamento += BuscarVendas_OnCancelamento;
            BuscarVendas.OnSelecionouTransformarFiscal += BuscarVendas_OnTransformarFiscal;
            BuscarVendas.OnTecladoVirtual += Controles_OnTecladoVirtual;
            GrdModaisCheios.Children.Add(BuscarVendas);
        }

        private void InstanciarViaPresente()
        {
            if (ViaPresente1 != null)
                return;

            ViaPresente1 = new Controls.ViaPresente { Visibility = Visibility.Collapsed };
            ViaPresente1.OnFechar += ViaPresente1_OnFechar;
            GrdModaisCheios.Children.Add(ViaPresente1);
        }

        /// <summary>
        /// The modal becomes the open one in this.Tag only when Show succeeds. Otherwise the
        /// default screen comes back at once.
        /// </summary>
        private void MostrarViaPresente(Guid? xIdMov, int xNNf = 0)
        {
            InstanciarViaPresente();
            OcultarTodosModais();
            BrdMdlBackground.Visibility = Visibility.Visible;
            ViaPresente1.Visibility = Visibility.Visible;

            if (ViaPresente1.Show(xIdMov, xNNf, true))
                this.Tag = ViaPresente1;
            else
                MostrarDadosPadrao();
        }

        /// <summary>
        /// Closing the gift receipt screen returns to the default sale view.
        /// </summary>
        private void ViaPresente1_OnFechar()
        {
            MostrarDadosPadrao();
        }
    }
}
