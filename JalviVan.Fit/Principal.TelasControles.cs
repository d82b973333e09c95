/*
 * Opens and closes the modal screens of the point-of-sale main window and handles the events those
 * screens raise. Most Mostrar methods create their control on first use, add it to GrdModaisCheios
 * or GrdModaisCentrais and hook its events once. They then hide every other modal with
 * OcultarTodosModais, make the control visible and store it in the window's Tag as the active
 * screen. The event handlers do the follow-up work, such as inserting a product, cancelling the
 * coupon, saving notes or completing a fidelity payment, and most of them end by returning to the
 * default view through MostrarDadosPadrao. A worker thread runs the self-service countdown and
 * posts its UI updates back through the Dispatcher.
 */
using TorleRix;
using TorleRix.WPF.Toolkit;
using ObvaVan.Models;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using JalviVan.Fit.Controls;
using TorleRix.Util;
using System.ServiceProcess;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Net.Http;
using Microsoft.IdentityModel.Tokens;
using Movimentacao_Pagamento = JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using Movimentacao_Dados = JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Dados;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interaction logic for Principal.xaml
    /// </summary>
    public partial class Principal : Window
    {
        #region "MOSTRAR TELAS"

        private void MostrarEstornoTefs(Guid? IdMov = null)
        {
            // ControleAuxiliar is shared with the NFCe contingency screen, so each screen hooks
            // its own close handler every time it opens the control.
            if (ControleAuxiliar == null)
            {
                ControleAuxiliar = new ControleAuxiliar();
                ControleAuxiliar.Opacity = 1;
                GrdModaisCheios.Children.Add(ControleAuxiliar);
            }
            // Each handler is removed before one is added. Removing a handler that is not attached
            // does nothing, so the control never holds more than one copy of a close handler, and
            // the contingency handler from an earlier opening is dropped.
            ControleAuxiliar.OnFechar -= ControleContingencia_OnFechar;
            ControleAuxiliar.OnFechar -= EstornoOperacoesTef_OnFechar;
            ControleAuxiliar.OnFechar += EstornoOperacoesTef_OnFechar;
            OcultarTodosModais();
            BrdMdlBackground.Visibility = Visibility.Visible;
            // Only the TEF screen receives a movement id. The default null means no movement was
            // given.
            ControleAuxiliar.IdMov = IdMov;
            ControleAuxiliar.Show(ControleAuxiliar.TpControle.Tef);
            ControleAuxiliar.Visibility = Visibility.Visible;
            this.Tag = ControleAuxiliar;
        }

        private void MostarEmissaoContingenciaNFCe()
        {
            // The close handler is hooked every time this screen opens, replacing the TEF one.
            if (ControleAuxiliar == null)
            {
                ControleAuxiliar = new ControleAuxiliar();
                ControleAuxiliar.Opacity = 1;
                GrdModaisCheios.Children.Add(ControleAuxiliar);
            }
            // This is the mirror of the TEF screen: the TEF close handler is dropped and a single
            // contingency close handler is kept.
            ControleAuxiliar.OnFechar -= EstornoOperacoesTef_OnFechar;
            ControleAuxiliar.OnFechar -= ControleContingencia_OnFechar;
            ControleAuxiliar.OnFechar += ControleContingencia_OnFechar;
            OcultarTodosModais();
            BrdMdlBackground.Visibility = Visibility.Visible;
            ControleAuxiliar.Show(ControleAuxiliar.TpControle.NFCe);
            ControleAuxiliar.Visibility = Visibility.Visible;
            this.Tag = ControleAuxiliar;
        }

        private void ControleContingencia_OnFechar()
        {
            // Closing the contingency screen runs the NFCe contingency check again, with false as
            // its argument.
            Registro_ValidarNFCeContingencia(false);
        }

        /// <summary>
        /// Opens the generic-product editor. Its events are hooked only when the control is first
        /// built, so reopening it does not stack handlers.
        /// </summary>
        private void MostrarEditarProdutoGenerico(int xIdProduto, string xCodProduto, string xDescricao = "", string xReplace = "", decimal xVUnCom = 0)
        {
            if (EditarProdutoGenerico == null)
            {
                EditarProdutoGenerico = new EditarProdutoGenerico();
                EditarProdutoGenerico.Opacity = 1;
                EditarProdutoGenerico.OnFechar += EditarProdutoGenerico_OnFechar;
                EditarProdutoGenerico.OnSelecionou += EditarProdutoGenerico_OnSelecionou;
                EditarProdutoGenerico.OnTecladoVirtual += Controles_OnTecladoVirtual;
                this.GrdModaisCentrais.Children.Add(EditarProdutoGenerico);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();

            EditarProdutoGenerico.Visibility = Visibility.Visible;
            // A price of 0 is taken as "not supplied". For example, xVUnCom = 0 shows the window's
            // current ValorUnitario, while xVUnCom = 12.50 shows 12.50.
            EditarProdutoGenerico.Show(xIdProduto, xCodProduto, xVUnCom == 0 ? this.ValorUnitario : xVUnCom, xDescricao, xReplace);
            MostrarTecladoVirtual(2, false);
            this.Tag = EditarProdutoGenerico;
        }

        /// <summary>
        /// Opens the fidelity card screen for a payment that is being finalized. The screen's close
        /// and confirm events come back carrying the same payment object.
        /// </summary>
        private void MostrarCartaoFidelidade(Movimentacao_Pagamento xPag)
        {
            if (CartaoFidelidade == null)
            {
                CartaoFidelidade = new CartaoFidelidade();
                CartaoFidelidade.OnFechar += CartaoFidelidade_OnFechar;
                CartaoFidelidade.OnConfirmou += CartaoFidelidade_OnConfirmou;
                CartaoFidelidade.OnTecladoVirtual += Controles_OnTecladoVirtual;
                this.GrdModaisCentrais.Children.Add(CartaoFidelidade);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();

            // The card number is set before Registro_Inicial runs, so the screen starts with the
            // number already held in NumCartao.
            CartaoFidelidade.Cartao = NumCartao;
            CartaoFidelidade.Visibility = Visibility.Visible;
            MostrarTecladoVirtual(2, false);
            this.Tag = CartaoFidelidade;
            CartaoFidelidade.Registro_Inicial(xPag);
        }

        /// <summary>
        /// Opens the account-settlement screen, or first sends the operator through customer search
        /// when no customer data is available yet.
        /// </summary>
        private void MostrarBaixaContasCarteira(XElement xDadosProc, int xTpLancamento)
        {
            // If neither local nor online fidelity is enabled, nothing happens.
            if (!Configuracoes.FidelidadeLocal && !Configuracoes.FidelidadeOnline) return;

            // The screen opens directly when online fidelity uses an authentication type other
            // than 2, or when processed data is already supplied. For example, local-only fidelity
            // with xDadosProc null takes the else branch.
            if ((Configuracoes.FidelidadeOnline && Configuracoes.TpAutenticacaoFidelidade != 2) || xDadosProc != null)
            {
                if (BaixaContasCarteira == null)
                {
                    BaixaContasCarteira = new BaixaContasCarteira();
                    BaixaContasCarteira.OnFechar += BaixaContasCarteira_OnFechar;
                    BaixaContasCarteira.OnTecladoVirtual += Controles_OnTecladoVirtual;
                    this.GrdModaisCentrais.Children.Add(BaixaContasCarteira);
                }

                OcultarTodosModais();
                MostrarDadosPadrao();

                BaixaContasCarteira.Visibility = Visibility.Visible;
                this.Tag = BaixaContasCarteira;
                BaixaContasCarteira.Registro_Inicial(xDadosProc, xTpLancamento);
            }
            else
            {
                // The search receives a root element with a baixaContasCarteira child whose
                // tpLancamento attribute carries the entry type, so the search result can be tied
                // back to this settlement.
                MostrarBuscarClientes(new XElement("root", new XElement("baixaContasCarteira", new XAttribute("tpLancamento", xTpLancamento))));
            }

        }

        private void MostrarEditarObservacoes()
        {
            // Observations belong to a movement, so a sale must already be started.
            if (this.IdMov == null) {
                Configuracoes.MostrarMensagem("Informações Complementares", "Inicie uma venda para editar as informações complementares", Mensagem.TpMensagem.Alerta);
                return;
            }

            // Loads the current movement to read its existing complementary information. A
            // RetNumero of 1 marks a failed load, and the editor then stays closed.
            Movimentacao_Dados xMosv = new Movimentacao_Dados();
            xMosv.Id_Master = Configuracoes.Id_Master;
            xMosv.Id_LojaMaster = Configuracoes.Id_Loja;
            xMosv.StringConexao = Configuracoes.StringConexao;            
            xMosv.IdMov = IdMov;
            xMosv.Registro_LocalizarID();
            
            if (xMosv.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Informações Complementares", "Ocorreu um erro ao carregar a informação complementar. Detalhe: " + xMosv.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            if (EditarObservacoes == null)
            {
                EditarObservacoes = new EditarObservacoes();
                EditarObservacoes.OnFechar += EditarObservacoes_OnFechar;
                EditarObservacoes.OnConfirmar += EditarObservacoes_OnConfirmar;
                EditarObservacoes.OnTecladoVirtual += Controles_OnTecladoVirtual;
                this.GrdModaisCentrais.Children.Add(EditarObservacoes);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();

            EditarObservacoes.Visibility = Visibility.Visible;
            // The editor opens with the stored text, so the operator edits it instead of retyping
            // it.
            EditarObservacoes.Show(xMosv.InfCpl);
            MostrarTecladoVirtual(2, false);
            this.Tag = EditarObservacoes;
        }

        /// <summary>
        /// Shows the inline discount or surcharge panel. xDesc true means discount and false means
        /// surcharge.
        /// </summary>
        private void MostrarAcrescDesc(bool xDesc)
        {
            OcultarTodosModais();

            // A product that is still pending is cleared first, so the adjustment does not attach
            // to it.
            if (Id_Prod_Ultimo != null) {
                Id_Prod_Ultimo = null;
                this.Registro_Limpar_Produto(true);
            }

            BrdAcresDesc.Visibility = Visibility.Visible;
            // Percentage mode is the default each time the panel opens, and the input is emptied.
            RdPorcentagem.IsChecked = true;
            RdValor.IsChecked = false;
            MostrarTecladoVirtual(1, false);

            string xPref = "Desconto";
            if (xDesc)
            {
                ImgDescAcresc.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Images/Desconto.png"));
            }
            else
            {
                xPref = "Acréscimo";
                ImgDescAcresc.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Images/Acrescimo.png"));
            }
            // The newly loaded icon is passed through the colour-theme handler, which applies the
            // theme to the new image.
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgDescAcresc, null);

            TxtDescAcresc.Text = string.Empty;
            TxtDescAcresc.Tag = string.Empty;
            LblTpDescAcresc.Text = "Aplicar " + xPref;
            LblTxtDescAcresc.Text = xPref + ": ";

           
            // The panel remembers the screen that was active before it opened. The window's Tag
            // then points at the panel itself.
            BrdAcresDesc.Tag = this.Tag;

            this.Tag = this.BrdAcresDesc;
            // The Apply button carries the mode, so its handler can tell a discount (true) from a
            // surcharge (false).
            BtnAplicar.Tag = xDesc;

        }

        /// <summary>
        /// Toggles the secondary-functions area. The button's Tag holds the state: "0" means
        /// collapsed and "1" means expanded.
        /// </summary>
        private void RecolherMaisFuncoes()
        {
            // When the Tag is 0, the area expands to a height of 200. Otherwise it collapses to
            // 10. The Tag is flipped in each branch, so successive calls alternate.
            if (Converte.CInt(BtnMaisFuncoes.Tag) == 0)
            {
                BtnMaisFuncoes.Tag = "1";

                ImgMaisFuncoes.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Images/Down.png"));
                GridFuncoesSecBottom.Margin = new Thickness(15, 5, 15, 5);
                TxtMaisFuncoes.Text = "Recolher";
                BrdFuncoesSecBottom.Height = 200;
                BrdFuncoesSecBottom.CornerRadius = new CornerRadius(0, 30, 0, 0);
            }
            else
            {
                BtnMaisFuncoes.Tag = "0";

                ImgMaisFuncoes.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Images/Up.png"));
                TxtMaisFuncoes.Text = "Expandir";
                GridFuncoesSecBottom.Margin = new Thickness(15, 10, 15, 5);
                BrdFuncoesSecBottom.Height = 10;
                BrdFuncoesSecBottom.CornerRadius = new CornerRadius(0, 10, 0, 0);
            }

            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgMaisFuncoes, null);
        }

        /// <summary>
        /// Opens the full-screen sub-item picker for a composite product, carrying over the
        /// discount and surcharge that were pending on the sale entry.
        /// </summary>
        private void MostrarSubItens(XElement xProdSubItens, JalviVan.Fit.Code.clOperacao.Produto_Subitem xOperacao = null, JalviVan.Fit.Code.clOperacao.ProdutoPaiDados xProdutoPai = null)
        {
            if (SubItens == null)
            {
                SubItens = new SubItens();
                SubItens.OnFechar += SubItens_OnFechar;
                SubItens.OnEnviarRevisao += SubItens_OnEnviarRevisao;
                this.GrdModaisCheios.Children.Add(SubItens);
            }
                        
            OcultarTodosModais();
            MostrarDadosPadrao();

            // The percentage and value discounts and surcharges are copied before
            // Registro_Limpar_Produto runs. The sub-item screen therefore receives the values that
            // were current when it was opened, whatever that call changes.
            decimal xPdesc = this.pdesc; 
            decimal xVdesc = this.vdesc;

            decimal xPacresc = this.pacresc;
            decimal xVacresc = this.vacresc;

            Registro_Limpar_Produto(true);

            // If Registro_SetPropriedades returns false, the method stops. The modals are already
            // hidden and the product is already cleared, but the picker is not shown and Tag is
            // not set.
            if (!SubItens.Registro_SetPropriedades(xProdSubItens, this.Id_Vendedor, this.Id_TabPreco, xOperacao, xProdutoPai, clOperacao.Produto_Subitem.TpAplicaValores.NaoAplicarDiferenca))
                return;

            SubItens.Registro_SetDescAcresc(xPdesc, xVdesc, xPacresc, xVacresc);
            BrdMdlBackground.Visibility = Visibility.Visible;
            SubItens.Visibility = Visibility.Visible;
            SubItens.Registro_Preencher();
            this.Tag = SubItens;
        }

        /// <summary>
        /// Works like MostrarSubItens, but for reviewing sub-items already built into a movement
        /// product. It takes the same snapshot of discount and surcharge before the product is
        /// cleared.
        /// </summary>
        private void MostrarRevisaoSubItens(XElement XmlMovProd, JalviVan.Fit.Code.clOperacao.Produto_Subitem xProdSubItens, JalviVan.Fit.Code.clOperacao.ProdutoPaiDados xProdutoPai)
        {
            if (RevisarSubItens == null)
            {
                RevisarSubItens = new RevisarSubItens();
                RevisarSubItens.OnFechar += RevisarSubItens_OnFechar;
                RevisarSubItens.OnAdicionou += RevisarSubItens_OnAdicionou;

                this.GrdModaisCheios.Children.Add(RevisarSubItens);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();

            decimal xPdesc = this.pdesc;
            decimal xVdesc = this.vdesc;

            decimal xPacresc = this.pacresc;
            decimal xVacresc = this.vacresc;

            Registro_Limpar_Produto(true);

            if (!RevisarSubItens.Registro_SetPropriedades(XmlMovProd, this.Id_Vendedor, this.Id_TabPreco, xProdSubItens, xProdutoPai, clOperacao.Produto_Subitem.TpAplicaValores.NaoAplicarDiferenca))
                return;

            RevisarSubItens.Registro_SetDescAcresc(xPdesc, xVdesc, xPacresc, xVacresc);
            BrdMdlBackground.Visibility = Visibility.Visible;
            RevisarSubItens.Visibility = Visibility.Visible;
            RevisarSubItens.Registro_Preencher();
            this.Tag = RevisarSubItens;
        }

        /// <summary>
        /// Shows the end-of-sale message on self-service terminals and hides it after a countdown
        /// that runs on a separate thread.
        /// </summary>
        private void MonstrarMensagemFinalizacaoAutoAtendimento()
        {
            // Clearing the field first means the null check below always passes, so each call
            // starts a fresh countdown thread. Setting the field to null is also the stop signal
            // that the worker loop checks.
            this.thMsgAutoAtendimento = null;

            if (!Configuracoes.AutoAtendimento)
                return;

            MdlMsgAutoAtendimento.Visibility = Visibility.Visible;

            if (thMsgAutoAtendimento == null)
            {
                // The counter is in hundredths and drops by 10 every 100 ms, with the displayed
                // seconds equal to xCountDown / 100. For example, 500 shows 5, 490 to 400 show 4,
                // and so on down to 190 to 100, which show 1. That gives 41 ticks, about 4.1 s,
                // after the first 1 s pause.
                int xCountDown = 500;

                TxtTituloMensagem.Text = "Compra finalizada com sucesso :)" + "\n" + "Caixa livre em 5s.";

                thMsgAutoAtendimento = new Thread(() =>
                {
                    try
                    {
                        Thread.Sleep(1000);

                        while (xCountDown >= 100)
                        {
                            if (thMsgAutoAtendimento == null)
                            {
                                return;
                            }
                            int xC = xCountDown / 100;

                            // The TextBlock belongs to the UI thread, so each update is posted
                            // through the Dispatcher. xC is a fresh local in each iteration, so
                            // every posted delegate shows the value from its own tick.
                            this.Dispatcher.BeginInvoke((Action)delegate ()
                            {
                                TxtTituloMensagem.Text = "Compra finalizada com sucesso :)" + "\n" + String.Format("Caixa livre em {0}s.", xC);
                            });

                            Thread.Sleep(100);
                            xCountDown -= 10;
                        }

                        // The modal is hidden only if the countdown was not stopped. When the
                        // field was cleared, the message is left as it is.
                        if (thMsgAutoAtendimento != null)
                        {
                            this.Dispatcher.BeginInvoke((Action)delegate ()
                            {
                                MdlMsgAutoAtendimento.Visibility = Visibility.Hidden;
                            });
                        }
                    }
                    catch
                    {
                    }
                    // When the worker ends, it clears the field whether it finished, was stopped
                    // or hit an exception, which the empty catch swallows.
                    thMsgAutoAtendimento = null;
                });

                thMsgAutoAtendimento.Start();
            }
        }

        #endregion

        #region "CONTROLES DE TELA"
        private void GradeProdutoDetalhado_OnTecladoVirtual(int xTpTeclado)
        {

        }

        /// <summary>
        /// Closes the detailed grid first, then updates the sale item identified by xIdProd with
        /// the chosen quantity and additional information.
        /// </summary>
        private void GradeProdutoDetalhado_OnSelecionou(int xIdProduto, string xCodigo, decimal xQuantidade, string xInfAdProd, Guid? xIdProd)
        {
            GradeProdutoDetalhado_OnFechar();

            Registro_AtualizarProduto(xIdProd, xQuantidade, false, xInfAdProd, true);
        }

        private void GradeProdutoDetalhado_OnFechar()
        {
            GradeProdutoDetalhado.Visibility = Visibility.Hidden;
            this.Tag = null;
            MostrarDadosPadrao();
        }

        private void PropagandaBrowser1_OnFechar()
        {
            MostrarDadosPadrao();
            Registro_Validar_StatusPDV();
        }

        /// <summary>
        /// Handles a product picked on the product-grid screen. A null element means a direct sale
        /// entry, and otherwise the first descendant element names the module the pick came from.
        /// </summary>
        private void GradeProdutosTela_OnSelecionou(int xIdProduto, string xCodigo, XElement xElement, decimal xQtde = 0, string xInfAdProd = "")
        {
            if (xElement == null)
            {
                codprod = "";

                // A quantity is set only when it is positive. It is formatted with Casas_Qtde
                // decimals and then passed through ToNumericString.
                if (xQtde > 0)
                    qcom = Converte.ToNumericString(xQtde.ToString("F" + Configuracoes.Casas_Qtde.ToString()));

                if (Id_Prod_Ultimo != null) {
                    Id_Prod_Ultimo = null;
                    this.Registro_Limpar_Produto(true);
                }

                // The product is inserted using the quantity prepared above, then the entry fields
                // are cleared again for the next item.
                Registro_InserirProduto(xIdProduto, xCodigo, xInfAdProd, 0, false);
                Registro_Limpar_Produto(true);
            }
            else
            {
                //Valida qual origem do produto
                switch (xElement.Descendants().First().Name.ToString())
                {
                    case "microterminal":
                        // The microterminal order receives a "quantity*code" string, with the
                        // quantity formatted to Casas_Qtde decimals in the current culture. For
                        // example, 2 units of code 789 with 3 decimals give "2.000*789" where the
                        // decimal separator is a period.
                        BuscarComandas1.MicroTerminal1.Registro_AdicionarProdutoPedido(Converte.CInt(xElement.Element("microterminal").Element("pedido").Element("idPedido").Value), xQtde.ToString(String.Format("F{0}", Configuracoes.Casas_Qtde)) + "*" + xCodigo);
                        BuscarComandas1.SetXMLTelas(xElement);

                        break;
                }
            }
        }

        private void AutoPostosInicial1_OnTrocarFoco(bool xDireita)
        {
            Registro_CorrigirTagControleTelaInicial(xDireita);
        }
        
        private void GradeProdutosInicial1_OnTrocarFoco()
        {
            Registro_CorrigirTagControleTelaInicial(true);
        }
        /// <summary>
        /// Continues finalizing the sale with the printer chosen on the equipment-selection screen.
        /// </summary>
        private void SelecaoEquipamento1_OnSelecionou(Code.clDispositivos.Impressora xImpressora, int? xTpMov = null)
        {
            this.MostrarFinalizaVenda(xImpressora, false, xTpMov);
        }
        private void SelecaoEquipamento1_OnFechar()
        {
            MostrarDadosPadrao();
        }

        private void TecladoVirtual_OnRecolherTeclado()
        {
            // Passing -1 to MostrarTecladoVirtual collapses the virtual keyboard.
            MostrarTecladoVirtual(-1, false);
        }
        
        private void EstornoOperacoesTef_OnFechar()
        {
            MostrarDadosPadrao();
        }

        private void EmissaoContingenciaNFCe_OnFechou()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Handles the end of an auto-post import. It either cancels the coupon or applies the
        /// returned product XML and refreshes the auto-post screen.
        /// </summary>
        private void AutoPostosInicial1_OnFinalizar(bool xCancelarVenda, XElement xRetXml)
        {
            if (xCancelarVenda)
            {
                // Cancellation is retried for as long as it throws UnauthorizedAccessException.
                // Any other exception leaves the loop and propagates to the caller.
                while (true)
                {
                    try
                    {
                        Registro_CancelarCupom(false, false, "Problema de Importação de Pedido", 0);
                        break;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                }
            }
            else if (xRetXml != null)
            {
                this.Registro_TratarRetornoXmlProduto(xRetXml);
                AutoPostosInicial1.AtualizarTela(false);
            }

            // The default view is restored only after a cancellation, or when a movement exists
            // after the import.
            if (xCancelarVenda || IdMov != null)
                MostrarDadosPadrao();
        }

        #region Buscar Pedidos Modulo Comandas
        /// <summary>
        /// A positive order id opens that order, with BuscarComandas1 recorded as the screen that
        /// made the call. Zero or a negative id returns to the default view.
        /// </summary>
        private void BuscarComandas1_OnSelecionou(int xIdPedido)
        {
            if (xIdPedido > 0) {
                this.OcultarTodosModais();
                MostrarPedidoTerminalServer(xIdPedido.ToString(), this.BuscarComandas1);
            } else
                this.MostrarDadosPadrao();
        }

        private void BuscarComandas1_OnFechar()
        {
            this.MostrarDadosPadrao();
        }
        #endregion

        #region Buscar Pedidos
        private void BuscarPedidosTouchone_OnFinalizar(bool xCancelarVenda, XElement xXmlRec)
        {
            Registro_TratamentoImportacaoPedido(xCancelarVenda, xXmlRec);
        }

        #endregion

        #region Modulo Terminal Server
        /// <summary>
        /// Same flow as AutoPostosInicial1_OnFinalizar: retry the cancellation, or apply the
        /// returned XML, then go back to the default view when cancelled or when a movement exists.
        /// </summary>
        private void PedidoTerminalServer1_OnFinalizar(bool xCancelarMov, XElement xXml)
        {
            if (xCancelarMov)
            {
                while (true)
                {
                    try
                    {
                        Registro_CancelarCupom(false, false, "Problema de Importação de Pedido", 0);
                        break;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                }
            }
            else if (xXml != null)
            {
                this.Registro_TratarRetornoXmlProduto(xXml);
            }

            if (xCancelarMov || IdMov != null) MostrarDadosPadrao();
        }

        private void PedidoTerminalServer1_OnFechar()
        {
            // Closing an order returns to the search screen recorded in ControleChamada, matched
            // by instance. Any other caller, including none, leads to the default view.
            if (this.PedidoTerminalServer1.ControleChamada == this.BuscarTerminalServer1 && this.BuscarTerminalServer1 != null)
            {
                MostrarBuscarTerminalServer(true);
            }
            else if (this.PedidoTerminalServer1.ControleChamada == this.BuscarComandas1 && this.BuscarComandas1 != null)
            {
                MostrarBuscarComandas(false);
            }
            else
            {
                MostrarDadosPadrao();
            }            
        }
        #endregion

        /// <summary>
        /// The edited description is always applied. The price replaces vuncom only when it is
        /// positive and is formatted to Casas_Valor decimals, so a value of 0 keeps the existing
        /// price.
        /// </summary>
        private void EditarProdutoGenerico_OnSelecionou(int xIdProduto, string xCodProduto, string xDescricao, decimal xValor)
        {
            descprod = xDescricao;
            if (xValor > 0)
            {
                vuncom = Converte.ToNumericString(Converte.CStringDecimal(xValor, Configuracoes.Casas_Valor));
            }
            MostrarDadosPadrao();            
            // The default view is restored before insertion, so the product goes into the main
            // sale screen.
            Registro_InserirProduto(xIdProduto, xCodProduto, "", 0, true);
        }

        private void EditarProdutoGenerico_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Cancelling the fidelity card removes the pending payment record and reopens finalization
        /// with the same printer and movement type, so the operator can choose another payment.
        /// </summary>
        private void CartaoFidelidade_OnFechar(Movimentacao_Pagamento xPag)
        {
            try
            {
                Registro_LimparEstadoFidelidade();
                xPag.Registro_Deletar();
                MostrarFinalizaVenda(FinalizarVenda1.ImpressoraUtilizada, false, FinalizarVenda1.TpMov);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cartão Fidelidade", ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// The fidelity state is cleared only after billing and reopening finalization succeed. If
        /// either throws, the message is shown and the state is kept.
        /// </summary>
        private void CartaoFidelidade_OnConfirmou(Movimentacao_Pagamento xPag, string xCartao, string xSenha, decimal xOdometro, string xMotorista)
        {
            try
            {
                FinalizarVenda1.Registro_Confirma_FaturamentoFidelidade(xPag, xCartao, xSenha, xOdometro, xMotorista);
                MostrarFinalizaVenda(FinalizarVenda1.ImpressoraUtilizada, false, FinalizarVenda1.TpMov);
                Registro_LimparEstadoFidelidade();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cartão Fidelidade", ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        private void BaixaContasCarteira_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Saves the edited complementary information on the current movement. A RetNumero of 1
        /// reports a failure, and the finally block always restores the default view and removes
        /// the loading overlay.
        /// </summary>
        private void EditarObservacoes_OnConfirmar(string xInfCpl)
        {
            Configuracoes.MostrarCarregando("Gravando Observações", "Aguarde enquanto realizamos a gravação das informações complementares.");

            try
            {
                Movimentacao_Dados xMosv = new Movimentacao_Dados();
                xMosv.Id_Master = Configuracoes.Id_Master;
                xMosv.Id_LojaMaster = Configuracoes.Id_Loja;
                xMosv.StringConexao = Configuracoes.StringConexao;
                xMosv.IdMov = IdMov;
                xMosv.InfCpl = xInfCpl;

                xMosv.Registro_Salvar_InfCpl();

                if (xMosv.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Informações Complementares", "Não foi possível gravar as informações complementares. Detalhe: " + xMosv.RetTexto, Mensagem.TpMensagem.Alerta);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Informações Complementares", "Ocorreu um erro ao gravar as informações complementares. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                MostrarDadosPadrao();
                Configuracoes.OcultarCarregando();
            }
        }

        private void EditarObservacoes_OnFechar()
        {
            MostrarDadosPadrao();
        }

        #region TERMINAL SERVER
        private void BuscarTerminalServer1_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Same rule as the comandas search: a positive id opens the order with
        /// BuscarTerminalServer1 as the caller, and anything else returns to the default view.
        /// </summary>
        private void BuscarTerminalServer1_OnSelecionou(int xIdPedido)
        {
            if (xIdPedido > 0) {
                MostrarPedidoTerminalServer(xIdPedido.ToString(), this.BuscarTerminalServer1);
            } else
                MostrarDadosPadrao();
        }
        #endregion

        #region V4
        //MODULO BUSCAR PEDIDO
        private void BuscarPedidosV4_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// A null id means nothing was picked. Otherwise the order opens with its XML, and
        /// BuscarPedidosV4 is recorded as the calling screen.
        /// </summary>
        private void BuscarPedidosV4_OnSelecionou(System.Guid? xIdPedido, System.Xml.Linq.XElement xXml)
        {
            if (xIdPedido != null)
            {
                this.MostrarPedidoV4(xIdPedido, xXml, BuscarPedidosV4);
            }
            else
                MostrarDadosPadrao();            
        }

        //MODULO V4
        private void PedidoV4_OnFinalizar(bool xCancelarMov, System.Xml.Linq.XElement xXml)
        {
            // Unlike the other order handlers, the returned XML is applied before the cancellation
            // check, so it is processed even when the movement is then cancelled.
            if (xXml != null)
            {
                this.Registro_TratarRetornoXmlProduto(xXml);
            }

            if (xCancelarMov)
            {
                while (true)
                {
                    try
                    {
                        Registro_CancelarCupom(false, false, "Problema de Importação de Pedido", 0);
                        break;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                }
            }

            if (xCancelarMov || IdMov != null) MostrarDadosPadrao();
        }

        private void PedidoV4_OnFechar()
        {
            // The order returns to the V4 search only when that search opened it.
            if (this.PedidoV4.ControleChamada == this.BuscarPedidosV4)
            {
                MostrarBuscarPedidosV4(false);
            }
            else
            {
                MostrarDadosPadrao();
            }            
        }
        #endregion
        
        #endregion

        #region Controle de Telas
        private void TmrRelogio_Tick(object sender, EventArgs e)
        {
            // Both clock labels show 24-hour time, for example 14:05:09.
            TxtRelogio.Text = System.DateTime.Now.ToString("HH:mm:ss");
            TxtRelogio2.Text = System.DateTime.Now.ToString("HH:mm:ss");
        }
        #endregion
        
        private void AcaoAtalho(AtalhoTeclado xAtalho)
        {
            // Clearing Tag means no modal is treated as active when the shortcut runs, and the
            // help panel is hidden before the shortcut's function executes.
            this.Tag = null;
            if (this.AjudaComandos1 != null)
                this.AjudaComandos1.Visibility = Visibility.Hidden;
            AcaoAtalhoFuncao(xAtalho);
        }
    }
}
