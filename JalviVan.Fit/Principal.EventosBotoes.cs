/*
 * Handles the sale window's button clicks, key presses and the callbacks raised when its modal
 * panels select something or close. These panels cover sellers, price tables, products, grids,
 * carriers, past sales and sub-items. Most handlers first restore the default sale view with
 * MostrarDadosPadrao. If the panel passed an XML context, they then switch on the name of its
 * first child element and route the result elsewhere: "microterminal" goes back to the
 * order-ticket screen, and other names start imports through AutoPostosInicial1, PedidoV4, the
 * terminal server or BuscarPedidosTouchone1. Without XML, the result goes into the current sale
 * through the Registro_ methods and the shared fields IdMov, Id_Cadastro, Id_Vendedor and
 * Id_TabPreco. Many buttons act only while Tag holds TxtCodProd, which marks the product-code
 * field as the active input.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using TorleRix.Util;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Controls.Inicial;
using JalviVan.Opcoes;
using TelriZo.TerminalClient.Client;
using TelriZo.TerminalServer.Classe;
using TelriZo.TerminalServer.Microterminal;
using System;
using static JalviVan.Fit.Classe.code.clCadastro;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;
using Touchone.Shared.ImpressaoSetor;
using TorleRix;
using JalviVan.Fit.Classe;
using TorleRix.WPF.Toolkit;
using System.Windows.Threading;
using static JalviVan.Fit.Code.clOperacao;
using Newtonsoft.Json.Linq;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para Principal.xaml
    /// </summary>
    public partial class Principal : Window
    {
        #region . BuscarVendedores .
        /// <summary>
        /// Stores the chosen seller, shows it in TxtVendedor, and then either routes an XML context
        /// or, with no XML, offers to move the open sale's items to the new seller. Id 0 displays
        /// the master id and login from Configuracoes in place of the passed values.
        /// </summary>
        private void BuscarVendedores1_OnSelecionou(int xIdCadastro, string xLogin, XElement xXml = null)
        {
            // Set on every path, including id 0 and the XML branches.
            Selecionou_Vendedor = true;

            Id_Vendedor = xIdCadastro;
            if (xIdCadastro == 0)
            {
                // Assigning Text replaces the existing inlines, so the two Add calls below start
                // from an empty line instead of appending to the previous seller.
                TxtVendedor.Text = "";
                TxtVendedor.Inlines.Add(new Bold(new Run(JalviVan.Fit.Code.Configuracoes.Id_Master.ToString())));
                TxtVendedor.Inlines.Add(new Run(" " + JalviVan.Fit.Code.Configuracoes.Login_Master));
            }
            else
            {
                TxtVendedor.Text = "";
                TxtVendedor.Inlines.Add(new Bold(new Run(xIdCadastro.ToString())));
                TxtVendedor.Inlines.Add(new Run(" " + xLogin));
            }

            // Runs before the XML routing, so any screen opened below is shown over the default
            // layout.
            MostrarDadosPadrao();

            if (xXml != null)
            {
                // Descendants excludes xXml itself, so the branch is chosen by the root's first
                // child in document order. For example, <x><prod .../></x> selects "prod". The
                // cases below then read xXml.Element(name), which expects that child directly
                // under the root. A name with no matching case does nothing.
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);
                        // Passes the login so the order on the micro-terminal is tied to the
                        // seller just picked.
                        BuscarComandas1.MicroTerminal1.Cod_Vendedor = xLogin;

                        break;
                    case "prod":
                        // idProduto and infAdProd are read with null-conditional access, so a
                        // missing attribute hands null to the converters. codProduto is read with
                        // plain .Value, so this branch needs that attribute present.
                        Registro_InserirProduto(Converte.CInt(xXml.Element("prod").Attribute("idProduto")?.Value), Converte.CString(xXml.Element("prod").Attribute("codProduto").Value), Converte.CString(Converte.ParseString(xXml?.Element("prod")?.Attribute("infAdProd")?.Value)));
                        break;

                    case "cupom":

                        // Gives AutoPostosInicial1 the idOperacao Guid plus the whole cupom
                        // element serialized without indentation.
                        AutoPostosInicial1.Registro_ConfirmarImportacao(Converte.CGuid(xXml.Element("cupom").Element("idOperacao").Value), xXml.Element("cupom").ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                        break;

                    case "tbPostoAbast":

                        // Same import call as "cupom", keyed by the idAbastecida child instead.
                        AutoPostosInicial1.Registro_ConfirmarImportacao(Converte.CGuid(xXml.Element("tbPostoAbast").Element("idAbastecida").Value), xXml.Element("tbPostoAbast").ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                        break;

                    case "vendaPdv":

                        BuscarVendas_OnSelecionouImportacao(Converte.CGuid(xXml.Element("vendaPdv").Attribute("id").Value));
                        break;

                    case "env":
                        // The presence of an idmovorigem child chooses the target. With it, the
                        // import goes through PedidoV4 using that Guid. Without it, the import
                        // goes to the terminal server using numcupom.
                        if (xXml.Element("env").Elements("idmovorigem").Any())
                        {
                            // Called first so PedidoV4 is set up before the import call below uses
                            // it.
                            InstanciarPedidoV4();
                            PedidoV4.Registro_ConfirmarImportacao(IdMov, Converte.CGuid(xXml.Element("env").Element("idmovorigem").Value), xXml.Element("env"));
                        }
                        else
                        {
                            InstanciarPedidoTerminalServer();
                            // Sends the window's current customer, document, carrier, price table
                            // and the Id_Vendedor assigned above, along with the serialized env
                            // element.
                            JalviVan.Fit.Code.Configuracoes.TerminalServer.Registro_ConfirmarImportacao(IdMov, Id_Cadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor, Converte.CInt(xXml.Element("env").Element("numcupom").Value), xXml.Element("env").ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                        }
                        break;


                    case "MovDados":

                        InstanciarPedidoV4();
                        // MovDados carries its source id as the mov_idMov attribute rather than as
                        // a child element.
                        PedidoV4.Registro_ConfirmarImportacao(IdMov, Converte.CGuid(xXml.Element("MovDados").Attribute("mov_idMov").Value), xXml.Element("MovDados"));

                        break;
                    case "touchone":

                        BuscarPedidosTouchone1.Registro_ConfirmarImportacao(IdMov, Id_Cadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor, xXml.Element("touchone"));

                        break;


                }
            }
            else
            {


                // Recomputes the PDV status before the check below. The question is asked only
                // when a sale is open and at least one product row is listed.
                Registro_Validar_StatusPDV();
                if (IdMov.HasValue && GridScrollProdutos.Children.Count > 0 &&
                    Configuracoes.MostrarMensagem("Alteração de Vendedor", "Deseja vincular todos os produtos lançados ao vendedor selecionado?", Mensagem.TpMensagem.Pergunta) == "Sim")
                {
                    Registro_AlterarVendedorTodosProdutos();
                }
            }

            // A reference comparison: the seller filter is applied only while AutoPostosInicial1
            // is the panel held in GridItemInicializacao.Tag. It runs after both the XML and
            // non-XML branches.
            if(GridItemInicializacao.Tag == AutoPostosInicial1)
            {
                AutoPostosInicial1.Registro_FiltrarVendedor(Id_Vendedor);
            }
        }

        #endregion

        #region . BuscarTabPreco .
        /// <summary>
        /// Applies the chosen price table. For a customer other than the default one, it asks for
        /// confirmation when the table differs from the customer's stored table, and restores the
        /// stored table if the user declines.
        /// </summary>
        private void BuscarTabPreco_OnSelecionou(int xIdTabPreco, string xDescricao, XElement xXml = null)
        {
            Id_TabPreco = xIdTabPreco;
            Registro_PreencherTabPreco(xDescricao);

            if(Id_Cadastro != Configuracoes.Id_Cliente_Padrao)
            {
                // Looks up the customer's own table using the lowercase id_cadastro field.
                int tab = clCadastro.Cadastro_Dados.Registro_LocalizarIdTabPreco(Configuracoes.StringConexao, this.id_cadastro);
                if (Id_TabPreco != tab)
                {
                    // The default button is "Não". Any answer other than "Sim" reverts the choice.
                    // For example, with a stored table 3, picking 5 and declining sets Id_TabPreco
                    // back to 3.
                    if(Configuracoes.MostrarMensagem("Localizar Cliente", "A Tabela de Preço deste cliente é diferente da selecionada. Confirma a seleção da Tabela '" + xIdTabPreco.ToString() + " - " + xDescricao + "'?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não", this, true) != "Sim")
                    {
                        Id_TabPreco = tab;
                        // Passing null refreshes the display from the restored Id_TabPreco without
                        // the description of the rejected table.
                        Registro_PreencherTabPreco(null);
                    }
                }
            }

            MostrarDadosPadrao();
        }

        #endregion

        #region . Close Modal .
        /// <summary>
        /// Closing restores the default view. When the panel was opened from the micro-terminal, it
        /// also returns to the order-ticket screen with the same XML context.
        /// </summary>
        private void BuscarVendedores1_OnFechar(XElement xXml = null)
        {
            MostrarDadosPadrao();

            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);

                        break;
                }
            }
        }        
        /// <summary>
        /// Same close routing as the seller panel.
        /// </summary>
        private void BuscarTabPreco_OnFechar(XElement xXml = null)
        {
            MostrarDadosPadrao();

            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);

                        break;
                }
            }
        }
        private void ConsultarPreco1_OnFechar()
        {
            MostrarDadosPadrao();
        }

        #endregion

        #region . BuscarProdutos .

        /// <summary>
        /// Same close routing as the seller panel.
        /// </summary>
        private void BuscarProdutos1_OnFechar(XElement xXml = null)
        {
            MostrarDadosPadrao();
            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);
                        break;
                }
            }
        }
        /// <summary>
        /// With a micro-terminal context, the chosen code is added to the order whose id sits at
        /// microterminal/pedido/idPedido. Otherwise the product is inserted into the current sale.
        /// </summary>
        private void BuscarProdutos1_OnSelecionou(int xIdProduto, string xCod, XElement xXml = null)
        {
            MostrarDadosPadrao();

            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);
                        BuscarComandas1.MicroTerminal1.Registro_AdicionarProdutoPedido(Converte.CInt(xXml.Element("microterminal").Element("pedido").Element("idPedido").Value), xCod);
                        break;
                }
            }
            else
            {
                // A product still pending from the last entry is cleared, together with its input
                // fields, before the new one is inserted.
                if (Id_Prod_Ultimo != null)
                {
                    Id_Prod_Ultimo = null;
                    Registro_Limpar_Produto(true);
                }

                Registro_InserirProduto(xIdProduto, xCod, String.Empty, 0, true);
            }
        }

        #endregion

        #region . GradeProdutos .
        /// <summary>
        /// Unlike the other close handlers, the default view is restored only when there is no XML
        /// context.
        /// </summary>
        private void GradeProdutos1_OnFechar(XElement xXml = null)
        {
            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":

                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);
                        break;
                }
            }
            else
            {
                MostrarDadosPadrao();
            }
        }

        #endregion

        #region . GradeProdutosInicial .
        /// <summary>
        /// Grid selection handler that also carries a quantity and additional information. The
        /// micro-terminal branch adds the product before re-applying the screen XML, the reverse of
        /// BuscarProdutos1_OnSelecionou.
        /// </summary>
        private void GradeProdutosInicial1_OnSelecionou(int xIdProduto, string xCodigo, XElement xXml, decimal xQtde = 0, string xInfAdProd = "")
        {
            if (xXml != null)
            {
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":
                        MostrarBuscarComandas(false);
                        BuscarComandas1.MicroTerminal1.Registro_AdicionarProdutoPedido(Converte.CInt(xXml.Element("microterminal").Element("pedido").Element("idPedido").Value), xCodigo);
                        BuscarComandas1.SetXMLTelas(xXml);

                        break;
                }
            }
            else
            {
                // Clears any typed code so only the selected product is inserted.
                codprod = "";
                // A positive quantity is formatted with Casas_Qtde decimals using the current
                // culture. For example, 2.5 with 3 decimals becomes "2.500" before
                // ToNumericString. Zero or less leaves qcom as it was.
                if (xQtde > 0)
                    qcom = Converte.ToNumericString(xQtde.ToString("F" + Configuracoes.Casas_Qtde.ToString()));

                if(Id_Prod_Ultimo != null)
                {
                    Id_Prod_Ultimo = null;
                    Registro_Limpar_Produto(true);
                }

                // The same pending-product cleanup as BuscarProdutos1 happens just above, so the
                // grid's xInfAdProd is the only difference in this call.
                Registro_InserirProduto(xIdProduto, xCodigo, xInfAdProd, 0, true);
            }
        }

        #endregion

        #region . BuscarTransportadoras .
        private void BuscarTransportadora1_OnFechar()
        {
            MostrarDadosPadrao();
        }
        private void BuscarTransportadora1_OnSelecionou(int xIdTransportadora)
        {
            MostrarDadosPadrao();

            // The view is restored first, then the carrier is applied to the sale.
            Registro_AlterarTransportadora(xIdTransportadora);
        }
        #endregion

        #region . Impressão Etiquetas .
        private void ImpressaoEtiquetas_OnFechar()
        {
            MostrarDadosPadrao();
        }
        #endregion

        #region . BuscarVendas .
        private void BuscarVendas_OnFechar()
        {
            MostrarDadosPadrao();
        }
        /// <summary>
        /// Sends the selected sale through clSync when integration is enabled, and reports the
        /// result from RetNumero (0 means success) and RetTexto.
        /// </summary>
        private void BuscarVendas_OnSelecionouExportacaoNFe(Guid? xIdMov)
        {
            if (!Configuracoes.PermiteIntegracaoFit)
                return;

            try
            {
                clSync.Envios _sync = new clSync.Envios("usuario_pdv", "https://recepcao-pdv.example/v001/serviceRecepcao.asmx");
                _sync.StringConexao = Configuracoes.StringConexao;

                _sync.Registro_EnviaArquivo(clSync.Envios.TpComunicacao.Venda, xIdMov, -1, 0, 0, null, 0);
                if (_sync.RetNumero == 0)
                    Configuracoes.MostrarMensagem("Exportação de Nota", "Nota Fiscal exportada com sucesso", Mensagem.TpMensagem.Sucesso);
                else
                    Configuracoes.MostrarMensagem("Exportação de Nota", "Não foi possível realizar a exportação. Motivo: " + _sync.RetTexto, Mensagem.TpMensagem.Erro);
            }
            catch { }
        }



        /// <summary>
        /// Imports the selected sale into the window through Registro_ImportarCupom.
        /// </summary>
        private void BuscarVendas_OnSelecionouImportacao(Guid? xIdMov)
        {
            Registro_ImportarCupom(xIdMov, false, null);
        }

        /// <summary>
        /// Reopens a closed sale in this window. It loads the sale's header into the shared fields,
        /// reloads items, customer and carrier, marks the sale reopened, and goes straight to
        /// finalization when payment is already recorded. The finally block runs on every path,
        /// including the early return.
        /// </summary>
        private void BuscarVendas_OnSelecionouCoupomReabrir(Guid? xIdMov)
        {
            try
            {
                // A null id leaves without loading anything. The finally block still hides the
                // modals and resets Tag.
                if (!xIdMov.HasValue)
                    return;

                clMovimentacao _mov = new clMovimentacao(Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja);
                _mov.MovimentacaoDados.IdMov = xIdMov;
                _mov.MovitacaoStatus.IdMov = xIdMov;
                // Loads the record for IdMov before the list query below reads its data.
                _mov.MovimentacaoDados.Registro_LocalizarID();

                // First() throws when the query returns no row. The catch below turns that into
                // the generic error message.
                clMovimentacao.Movimentacao_Dados.PesquisaDados mdados = _mov.MovimentacaoDados.Registro_LocalizarListDados(null, null, -1, null, null, Int32.MaxValue).First();

                IdMov = xIdMov;
                TpMov = mdados.TpMov;
                Id_Transportadora = mdados.IdTransp;
                Id_Cadastro = mdados.IdDest;
                Documento = mdados.Doc;

                TxtNroCupom.Text = mdados.NNf.ToString();

                // The items, customer, carrier and status are reloaded from the fields set just
                // above, so those assignments must come first.
                Registro_LocalizarItens();
                Registro_LocalizarCliente();
                Registro_LocalizarTransportadora();
                Registro_Validar_StatusPDV();

                // Status changes to reopened only after the window has loaded the sale, using the
                // configured sales backup location and type.
                _mov.MovitacaoStatus.Registro_Reabrir(Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas);

                InstanciarFinalizaVenda();
                // When the recorded payments already validate, the finalization screen opens with
                // the printer chosen for the sale's TpMov.
                if (FinalizarVenda1.Registro_ValidarPagamentoRealizado())
                {
                    MostrarFinalizaVenda(clDispositivos.RetornaImpressoraTpMov(TpMov), true, null, true, true, true);
                }
            }
            catch(Exception)
            {
                Configuracoes.MostrarMensagem("Reabrir Venda", "Ocorreu um problema ao tentar reabrir a venda.", Mensagem.TpMensagem.Erro);
            }
            finally
            {
                this.OcultarTodosModais();
                // Makes the product-code field the active input again, which the Tag checks in the
                // button handlers rely on.
                Tag = this.TxtCodProd;
            }
        }

        /// <summary>
        /// Sends the sale by e-mail. Whether the send succeeds or throws, the loading indicator is
        /// hidden and the default view restored.
        /// </summary>
        private void BuscarVendas_OnSelecionouEmail(Guid? xIdMov)
        {
            try
            {
                clEmissaoFiscal.EmailCupom.Registro_EnviarCupomPorEmail(xIdMov);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
                MostrarDadosPadrao();
            }
        }

        /// <summary>
        /// The loading indicator is shown before printing and hidden in finally, even if printing
        /// throws.
        /// </summary>
        private void BuscarVendas_OnSelecionouImpressao(Guid? xIdMov)
        {
            try
            {

                Configuracoes.MostrarCarregando("Imprimir Cupom", "Aguarde enquanto a impressão do cupom selecionado é realizada", null, false, null);
                clEmissaoFiscal.Registro_ImprimirCupom(xIdMov, null, false);

               
            }
            finally
            {
                Configuracoes.OcultarCarregando();
                MostrarDadosPadrao();
            }
        }

        private void BuscarVendas_OnSelecionouViaPresente(Guid? xIdMov)
        {
            MostrarViaPresente(xIdMov, 0);
        }

        /// <summary>
        /// Registro_CancelarCupom works on IdMov, so the selected sale is set there temporarily.
        /// After a normal return, or after an UnauthorizedAccessException that is caught, it is
        /// reset to null.
        /// </summary>
        private void BuscarVendas_OnCancelamento(Guid? xIdMov)
        {
            IdMov = xIdMov;
            try
            {
                Registro_CancelarCupom(true, true, string.Empty, 0);
            }
            catch (UnauthorizedAccessException) { }

            IdMov = null;
        }

        private void BuscarVendas_OnTransformarFiscal(Guid? xIdMov)
        {
            Registro_TransformarCupomFiscal(xIdMov);
        }

        /// <summary>
        /// Acts only while the product-code field is the active input. The same Tag check gates the
        /// buttons further down.
        /// </summary>
        private void BtnMaisComandos_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarAjudaComandos();
            }

        }

        #region . Controles .
        private void Controles_OnTecladoVirtual(int xTpTeclado)
        {
            MostrarTecladoVirtual(xTpTeclado, false);
        }
        /// <summary>
        /// Overload taking a flag that is passed to MostrarTecladoVirtual. The single-argument
        /// version passes false.
        /// </summary>
        private void Controles_OnTecladoVirtual(int xTpTeclado, Boolean forcar)
        {
            MostrarTecladoVirtual(xTpTeclado, forcar);
        }
        #endregion

        #region . Subitens .

        private void SubItens_OnFechar()
        {
            MostrarDadosPadrao();
        }
        /// <summary>
        /// Closing the review reopens the sub-item screen with the same product XML, operation and
        /// parent product, so the user can keep editing.
        /// </summary>
        private void RevisarSubItens_OnFechar(XElement XmlMovProd, clOperacao.Produto_Subitem xOperacao, clOperacao.ProdutoPaiDados xProdutoPai)
        {
            MostrarDadosPadrao();
            MostrarSubItens(XmlMovProd, xOperacao, xProdutoPai);
        }

        private void SubItens_OnEnviarRevisao(XElement xProdSubItens, clOperacao.Produto_Subitem xOperacao, clOperacao.ProdutoPaiDados xProdutoPai)
        {
            MostrarDadosPadrao();
            // The default view is restored before the review screen opens with the sub-items
            // collected so far.
            MostrarRevisaoSubItens(xProdSubItens, xOperacao, xProdutoPai);
        }
        private void RevisarSubItens_OnAdicionou()
        {
            MostrarDadosPadrao();
            // Feeds the review panel's XmlRetorno into the product-return handling that adds the
            // items to the sale.
            Registro_TratarRetornoXmlProduto(RevisarSubItens.XmlRetorno, null, true, false, null, null);
        }

        #endregion

        #region . Botões .
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            MostrarDadosPadrao();
            Registro_Display();
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
        {
            // The discount or surcharge is applied before the display is refreshed with the new
            // totals.
            Registro_AddDescAcresc();

            Registro_Display();
        }

        /// <summary>
        /// Dragging with the left button moves the borderless window. DragMove throws if the button
        /// is already released, and the empty catch absorbs that.
        /// </summary>
        private void Form_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// xClicouVoltar is true only during this call, so Registro_Voltar can tell a button click
        /// apart from its other callers.
        /// </summary>
        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            xClicouVoltar = true;
            Registro_Voltar();
            xClicouVoltar = false;
        }

        /// <summary>
        /// Three cases. While waiting with a click, it returns to the administration screen. While
        /// waiting without a click in comandas view, it shows the order tickets. During a sale, it
        /// clears the pending product, clears the totals when no IdMov exists, and re-checks the
        /// status. After that clearing, a click warns only if a sale is still open.
        /// </summary>
        private void Registro_Voltar()
        {
            if (Status == Status_PDV.Aguardando && xClicouVoltar)
            {
                Configuracoes.MostrarCarregando("Voltando à Sessão", "Aguarde enquanto processamos sua Solicitação", null, false, null);

                // Back to the session screen (the admin hub), which closes this window: the sale
                // window is no longer the open one and its e-commerce session stops.
                FecharSessaoEcommerce();
                // Cleared before the administration window opens, so Configuracoes no longer
                // points at this window.
                Configuracoes.FrmPrincipal = null;
                Administracao xfrm = new Administracao();
                xfrm.Show(Administracao.TpTelaInicial.Geral, this, true);

                Configuracoes.OcultarCarregando();
            }
            else if (Status == Status_PDV.Aguardando && !xClicouVoltar && Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Comandas)
            {
                MostrarBuscarComandas(true);
            }
            else if (Status_PDV.EmVenda == Status)
            {
                if (!IdMov.HasValue)
                {
                    // With no sale record yet, the totals on screen are reset as well.
                    Registro_Limpar_Totais();
                }

                Registro_Limpar_Produto(true);
                // The status is re-evaluated after clearing, so the warning below appears only if
                // a sale really remains open.
                Registro_Validar_StatusPDV();

                if (Status_PDV.EmVenda == Status)
                {
                    if (xClicouVoltar)
                    {
                        Configuracoes.MostrarMensagem("Voltar à Sessão", "Para poder voltar à Sessão, Finalize a Venda e tente Novamente", Mensagem.TpMensagem.Alerta);
                    }
                }
            }
        }

        private void BtnMaisFuncoes_Click(object sender, RoutedEventArgs e)
        {
            RecolherMaisFuncoes();
        }

        /// <summary>
        /// Cancelling earlier sales is refused while IdMov holds an open sale.
        /// </summary>
        private void BtnCancelamento_Click(object sender, RoutedEventArgs e)
        {
            if(IdMov != null)
            {
                Configuracoes.MostrarMensagem("Cancelar Última Venda", "Existe uma venda em aberto no momento. Para realizar o cancelamento de vendas anteriores o caixa deve estar livre.", Mensagem.TpMensagem.Alerta);
                return;
            }

            try
            {
                // Registro_CancelarCupom is called with IdMov null here. An
                // UnauthorizedAccessException from it is caught.
                Registro_CancelarCupom(true, true, string.Empty, 0);
            }catch(UnauthorizedAccessException) { }
        }

        private void BtnGrade_Click(object sender, RoutedEventArgs e)
        {
            MostrarGradeProduto(null);
        }

        private void BtnDigValor_Click(object sender, RoutedEventArgs e)
        {
            MostrarDigitarValor("");
        }



        private void BtnClientes_Click(object sender, RoutedEventArgs e)
        {
            MostrarBuscarClientes(null);
        }

        private void BtnImprimirUltimoCupom_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImprimirVenda();
        }

        private void BtnComandas_Click(object sender, RoutedEventArgs e)
        {
            MostrarBuscarComandas(true);
        }

        private void BtnImportarVendas_Click(object sender, RoutedEventArgs e)
        {
            // Opens the import with the Importar confirmation type.
            Registro_ImportarUltimaVenda(JalviVan.Fit.Controls.BuscarVendas.TpConfirmacao.Importar, -1, 0, false);
        }


        private void BtnImpPreVenda_Click(object sender, RoutedEventArgs e)
        {
            this.MostrarBuscarTerminalServer(false);
        }


        private void BtnImportarV4_Click(object sender, RoutedEventArgs e)
        {
            MostrarBuscarPedidosV4(true);
        }

        private void BtnDesconto_Click(object sender, RoutedEventArgs e)
        {
            MostrarAcrescDesc(true);
        }

        private void BtnAcrescimo_Click(object sender, RoutedEventArgs e)
        {
            MostrarAcrescDesc(false);
        }

        private void BtnGaveta_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.Registro_AbrirGaveta(false);
        }

        private void BtnEstornoTef_Click(object sender, RoutedEventArgs e)
        {
            MostrarEstornoTefs(null);
        }

        private void BtnEcommerce_Click(object sender, RoutedEventArgs e)
        {
            MostrarEcommerce();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void LblInstrucaoCaixaGrade_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region . Teclas de Atalho .
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {

            try { 
            // Tag holds the element that is treated as focused. The log uses its Name, its type
            // name when it has no Name, or "NULL" when Tag is not a FrameworkElement.
            FrameworkElement focus = Tag as FrameworkElement;
            String focusOn = focus == null
                ? null
                : String.IsNullOrEmpty(focus.Name)
                    ? focus.GetType().Name
                    : focus.Name;

                // Any failure while logging is caught, so logging can never stop the key from
                // being queued below.
                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (focus == null ? "NULL" : focusOn) + " TECLA: " + e.Key.ToString());
            }
            catch { }

            // Records when the last key went down.
            lastDown = DateTime.Now;

            try
            {
                // A copy of each key press is queued in args. Alt combinations arrive as
                // Key.System, so the copy takes SystemKey instead; for example, Alt+F4 is queued
                // as F4.
                args.Add(
                    new KeyEventArgs(
                    e.KeyboardDevice,
                    e.InputSource,
                    e.Timestamp,
                    e.Key == Key.System ? e.SystemKey : e.Key)
                { RoutedEvent = e.RoutedEvent });
            }
            catch { }
            // Only system-key presses are marked handled. All other keys keep routing to their
            // normal handlers.
            e.Handled = e.Key == Key.System ? true : false;
        }

        #endregion


        #region . Botões .
        private void BtnCodTexto_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between reading the input as a code and reading it as text.
            Codigo_Texto = !Codigo_Texto;
        }

        /// <summary>
        /// Product search is available only while the product-code field is active.
        /// </summary>
        private void BtnBuscar_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarBuscarProduto(null);
            }
        }

        /// <summary>
        /// Quantity entry is available only while the product-code field is active.
        /// </summary>
        private void BtnDigQuantidade_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarDigitarQuantidade();
            }
        }

        /// <summary>
        /// Price lookup is available only while the product-code field is active.
        /// </summary>
        private void BtnBuscarPreco_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarPesquisarPreco();
            }
        }

        /// <summary>
        /// Cash withdrawal is available only while the product-code field is active.
        /// </summary>
        private void BtnSangria_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarAdicionarSangria();
            }
        }

        /// <summary>
        /// Cash supply is available only while the product-code field is active.
        /// </summary>
        private void BtnSuprimento_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarAdicionarSuprimento();
            }
        }


        /// <summary>
        /// Opens equipment selection only while the product-code field is active.
        /// </summary>
        private void BtnReceber_Click(object sender, RoutedEventArgs e)
        {
            if(Tag == this.TxtCodProd)
            {
                MostrarSelecaoEquipamento();
            }
        }





        /// <summary>
        /// Opens the seller search only while the product-code field is active. Its selection comes
        /// back through BuscarVendedores1_OnSelecionou.
        /// </summary>
        private void BtnVendedores_Click(object sender, RoutedEventArgs e)
        {
            if (Tag == this.TxtCodProd)
            {
                MostrarBuscarVendedores(null);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// In self-service mode the user must confirm with "Sim" before the current purchase is
        /// cancelled. Outside self-service it cancels without asking. An
        /// UnauthorizedAccessException from the cancel is caught.
        /// </summary>
        private void BtnCancelarVendaAtual_Click(object sender, RoutedEventArgs e)
        {
            if (Configuracoes.AutoAtendimento)
            {
                if (Configuracoes.MostrarMensagem("Reiniciar Compra", "Deseja reiniciar esta Compra?", Mensagem.TpMensagem.Pergunta) != "Sim") {
                    return;
                }
            }

            try
            {
                Registro_CancelarCupom(true, false, string.Empty, 0);

            }catch(UnauthorizedAccessException) { }

        }
    }
}
