/*
 * Lays out the main sales window according to the configured screen mode (grid, fuel station,
 * simple or default), self-service and portrait settings, and manages the product-entry fields,
 * the running sale totals and the item buttons in the scrolling product grid. The screen setup
 * resets a baseline, applies one mode in a switch, then lets self-service and portrait formatting
 * override sizes before the initial fill. The item buttons live in GridScrollProdutos, with
 * AuxExibicaoItem mapping product ids to buttons and the grid's Tag holding the selected button.
 * Values are read back from fixed child positions inside each button's Grid content. Opening
 * checks the ECF and SAT devices and returns the sale movement still left open for the session, if
 * any.
 */
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interação lógica para Principal.xam
    /// </summary>
    public partial class Principal : Window
    {
        #region Registro

        #region Telas

        /// <summary>
        /// Applies the configured screen mode, then the self-service overrides, then portrait
        /// formatting, loads fuel nozzles, disables the TEF reversal button when TEF loyalty is
        /// absent, and fills the initial screen. xLocalizar only decides whether the grid or
        /// fuel-station control refreshes itself when shown. Column limits are kept in
        /// xMinColFuncoes and xMaxColFuncoes as well as applied to ColFuncoes.
        /// </summary>
        private void Registro_ConfigurarTelaInicial(bool xLocalizar)
        {
            // Baseline for every mode: items at 2 star width, both initial controls hidden and the
            // code-letter buttons tied to the setting. The Grade and Posto branches then reveal
            // only their own control.
            ColItens.Width = new GridLength(2, GridUnitType.Star);
            GradeProdutosInicial1.Visibility = Visibility.Collapsed;
            AutoPostosInicial1.Visibility = Visibility.Collapsed;
            BtnCodTexto.Visibility = Configuracoes.ProdutosComCodigoLetra ? Visibility.Visible : Visibility.Collapsed;
            BtnCodTextoGrade.Visibility = Configuracoes.ProdutosComCodigoLetra ? Visibility.Visible : Visibility.Collapsed;

            switch (Configuracoes.TpVisualizacaoPrincipal)
            {
                case Configuracoes.TpVisualizacaoTelaPrincipal.Grade:
                    {
                        BrdImagemLogos.Visibility = Visibility.Collapsed;
                        GradeProdutosInicial1.Visibility = Visibility.Visible;
                        if (xLocalizar) GradeProdutosInicial1.Registro_LocalizarEsquerda();
                        BrdAjudaSimples.Visibility = Visibility.Collapsed;
                        ImgLogotipoCliente.Visibility = Visibility.Collapsed;

                        // The side keyboard is visible and the screen is landscape. The functions
                        // panel moves to column 2 beside the keyboard, unless the last keyboard
                        // value is 4. In that case the functions column is pinned to zero width
                        // (min = max = 0) and its panel hidden.
                        if (BrdTecladoLateralGeral.Visibility == Visibility.Visible && !Configuracoes.ModoRetrato)
                        {
                            if (xUltimoTeclado != 4)
                            {
                                BrdFuncoes.Visibility = Visibility.Visible;
                                Grid.SetColumn(BrdFuncoes, 2);
                            }
                            else
                            {
                                xMinColFuncoes = 0;
                                xMaxColFuncoes = 0;
                                ColFuncoes.MinWidth = xMinColFuncoes;
                                ColFuncoes.MaxWidth = xMaxColFuncoes;
                                ColFuncoes.Width = new GridLength(0, GridUnitType.Star);
                                BrdFuncoes.Visibility = Visibility.Collapsed;
                                Grid.SetColumn(BrdFuncoes, 0);
                            }
                        }
                        else
                        {
                            // No side keyboard, or portrait: the functions panel shares column 0.
                            // The items column is fixed at 600 pixels and the functions column
                            // takes the remaining star space, capped at 10000.
                            xMinColFuncoes = 0;
                            xMaxColFuncoes = 10000;
                            ColFuncoes.MinWidth = xMinColFuncoes;
                            ColFuncoes.MaxWidth = xMaxColFuncoes;
                            ColItens.Width = new GridLength(600, GridUnitType.Pixel);
                            ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                            BrdFuncoes.Visibility = Visibility.Visible;
                            Grid.SetColumn(BrdFuncoes, 0);
                        }

                        // Tag records which initial control is active. The Simples and default
                        // modes set it to null.
                        GridItemInicializacao.Tag = GradeProdutosInicial1;
                        break;
                    }
                // Mirrors the Grade branch, but uses the fuel-station control and refreshes it
                // with AtualizarTela(true, 0).
                case Configuracoes.TpVisualizacaoTelaPrincipal.Posto:
                    {
                        BrdImagemLogos.Visibility = Visibility.Collapsed;
                        BrdAjudaSimples.Visibility = Visibility.Collapsed;
                        AutoPostosInicial1.Visibility = Visibility.Visible;
                        if (xLocalizar) AutoPostosInicial1.AtualizarTela(true, 0);
                        ImgLogotipoCliente.Visibility = Visibility.Collapsed;

                        if (BrdTecladoLateralGeral.Visibility == Visibility.Visible && !Configuracoes.ModoRetrato)
                        {
                            if (xUltimoTeclado != 4)
                            {
                                BrdFuncoes.Visibility = Visibility.Visible;
                                Grid.SetColumn(BrdFuncoes, 2);
                            }
                            else
                            {
                                xMinColFuncoes = 0;
                                xMaxColFuncoes = 0;
                                ColFuncoes.MinWidth = xMinColFuncoes;
                                ColFuncoes.MaxWidth = xMaxColFuncoes;
                                ColFuncoes.Width = new GridLength(0, GridUnitType.Star);
                                BrdFuncoes.Visibility = Visibility.Collapsed;
                                Grid.SetColumn(BrdFuncoes, 0);
                            }
                        }
                        else
                        {
                            xMinColFuncoes = 0;
                            xMaxColFuncoes = 10000;
                            ColFuncoes.MinWidth = xMinColFuncoes;
                            ColFuncoes.MaxWidth = xMaxColFuncoes;
                            ColItens.Width = new GridLength(600, GridUnitType.Pixel);
                            ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                            BrdFuncoes.Visibility = Visibility.Visible;
                            Grid.SetColumn(BrdFuncoes, 0);
                        }

                        GridItemInicializacao.Tag = AutoPostosInicial1;
                        break;
                    }
                // Simple mode hides both bottom function bars. The logo spans rows 0–1 with square
                // left corners and rounded right ones (radius 29), and the top bar gets the
                // Primaria_Background brush. FindResource throws if that key is missing.
                case Configuracoes.TpVisualizacaoTelaPrincipal.Simples:
                    {
                        ImgLogotipoCliente.Visibility = Visibility.Visible;
                        BrdFuncoesBottom.Visibility = Visibility.Collapsed;
                        BrdFuncoesSecBottom.Visibility = Visibility.Collapsed;
                        Grid.SetRow(BrdImagemLogos, 0);
                        Grid.SetRowSpan(BrdImagemLogos, 2);
                        BrdImagemLogos.Margin = new Thickness(0);
                        BrdImagemLogos.CornerRadius = new CornerRadius(0, 29, 0, 29);
                        BrdFuncoesTop.CornerRadius = new CornerRadius(0, 30, 0, 30);
                        BrdFuncoesTop.Background = (System.Windows.Media.Brush)FindResource("Primaria_Background");
                        BrdFuncoesTop.Margin = new Thickness(0);
                        if (!Configuracoes.ModoRetrato)
                            BrdAjudaSimples.Visibility = Visibility.Visible;
                        else
                            BrdAjudaSimples.Visibility = Visibility.Collapsed;

                        // Default width range for this mode is 350–400. The keyboard-value-4 case
                        // below widens the range to 0–10000 but collapses the column to zero.
                        xMinColFuncoes = 350;
                        xMaxColFuncoes = 400;
                        ColFuncoes.MinWidth = xMinColFuncoes;
                        ColFuncoes.MaxWidth = xMaxColFuncoes;

                        if (BrdTecladoLateralGeral.Visibility == Visibility.Visible && !Configuracoes.ModoRetrato)
                        {
                            if (xUltimoTeclado != 4)
                            {
                                ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                                BrdFuncoes.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                xMinColFuncoes = 0;
                                xMaxColFuncoes = 10000;
                                ColFuncoes.MinWidth = xMinColFuncoes;
                                ColFuncoes.MaxWidth = xMaxColFuncoes;
                                BrdFuncoes.Visibility = Visibility.Collapsed;
                                ColFuncoes.Width = new GridLength(0, GridUnitType.Star);
                            }
                        }
                        else
                        {
                            ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                            BrdFuncoes.Visibility = Visibility.Visible;
                        }

                        // With the bottom bars collapsed, the top functions bar stretches over all
                        // three rows.
                        Grid.SetRowSpan(BrdFuncoesTop, 3);

                        BtnGaveta.Visibility = Visibility.Collapsed;

                        GridItemInicializacao.Tag = null;
                        break;
                    }
                // Default mode keeps the functions column visible at 1 star, bounded to 250–500,
                // unless the keyboard-value-4 case below collapses it.
                default:
                    {
                        BrdAjudaSimples.Visibility = Visibility.Collapsed;
                        ImgLogotipoCliente.Visibility = Visibility.Visible;
                        xMinColFuncoes = 250;
                        xMaxColFuncoes = 500;
                        ColFuncoes.MinWidth = xMinColFuncoes;
                        ColFuncoes.MaxWidth = xMaxColFuncoes;
                        GridItemInicializacao.Tag = null;
                        ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                        BrdFuncoes.Visibility = Visibility.Visible;

                        // Moves both bottom bars into GrdLadoEsquerdo rows 1 and 2 with automatic
                        // height (NaN). Each is removed from GridLeft first, because a WPF element
                        // can have only one parent. The Parent check makes repeated calls
                        // harmless.
                        if (BrdFuncoesBottom.Parent != GrdLadoEsquerdo)
                        {
                            GridLeft.Children.Remove(BrdFuncoesSecBottom);
                            GridLeft.Children.Remove(BrdFuncoesBottom);
                            GrdLadoEsquerdo.Children.Add(BrdFuncoesSecBottom);
                            GrdLadoEsquerdo.Children.Add(BrdFuncoesBottom);
                            BrdFuncoesSecBottom.Margin = new Thickness(0, 0, 0, 0);
                            Grid.SetRow(BrdFuncoesSecBottom, 1);
                            Grid.SetRow(BrdFuncoesBottom, 2);
                            BrdFuncoesBottom.Height = double.NaN;
                        }

                        if (BrdTecladoLateralGeral.Visibility == Visibility.Visible && !Configuracoes.ModoRetrato)
                        {
                            if (xUltimoTeclado == 4)
                            {
                                xMinColFuncoes = 0;
                                xMaxColFuncoes = 10000;
                                ColFuncoes.MinWidth = xMinColFuncoes;
                                ColFuncoes.MaxWidth = xMaxColFuncoes;
                                BrdFuncoes.Visibility = Visibility.Collapsed;
                                ColFuncoes.Width = new GridLength(0, GridUnitType.Star);

                                // Reverse move: the bottom bars go back to GridLeft rows 4 and 5,
                                // with a 10-pixel top gap and a fixed height of 110. This keeps
                                // them on screen while the functions column is collapsed.
                                if (BrdFuncoesBottom.Parent == GrdLadoEsquerdo)
                                {
                                    GrdLadoEsquerdo.Children.Remove(BrdFuncoesSecBottom);
                                    GrdLadoEsquerdo.Children.Remove(BrdFuncoesBottom);
                                    GridLeft.Children.Add(BrdFuncoesSecBottom);
                                    GridLeft.Children.Add(BrdFuncoesBottom);
                                    BrdFuncoesSecBottom.Margin = new Thickness(0, 10, 0, 0);
                                    Grid.SetRow(BrdFuncoesSecBottom, 4);
                                    Grid.SetRow(BrdFuncoesBottom, 5);
                                    BrdFuncoesBottom.Height = 110;
                                }
                            }
                        }
                        break;
                    }
            }

            // Self-service hides both bottom bars, the drawer button and the code-text buttons,
            // overriding the visibility set above. It also relabels the payment action as "Pagar".
            if (Configuracoes.AutoAtendimento)
            {
                BrdFuncoesSecBottom.Visibility = Visibility.Collapsed;
                BrdFuncoesBottom.Visibility = Visibility.Collapsed;

                if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Normal)
                {
                    BrdImagemLogos.Margin = new Thickness(0);
                    BrdImagemLogos.CornerRadius = new CornerRadius(0, 29, 0, 29);
                    BrdFuncoesTop.CornerRadius = new CornerRadius(0, 30, 0, 30);
                    BrdFuncoesTop.Background = (System.Windows.Media.Brush)FindResource("Primaria_Background");
                    BrdFuncoesTop.Margin = new Thickness(0);
                }
                else if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
                {
                    BrdFuncoesTop.Margin = new Thickness(0);
                    // The negative bottom margin is -30 in portrait and -20 in landscape.
                    GridItemInicializacao.Margin = new Thickness(0, 0, 0, Configuracoes.ModoRetrato ? -30 : -20);
                }

                LblRecebimento.Text = "Pagar";

                // Auto height on rows 1 and 2 lets the collapsed bottom bars take no space.
                GrdLadoEsquerdo.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
                GrdLadoEsquerdo.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Auto);
                BtnGaveta.Visibility = Visibility.Collapsed;
                BtnCodTextoGrade.Visibility = Visibility.Collapsed;
                BtnCodTexto.Visibility = Visibility.Collapsed;
            }

            // Runs after the mode switch so that portrait settings can override the column widths
            // chosen there.
            Registro_FormatarModoRetrato();

            // Nozzles load only when fuel-station use is allowed and its web service address is
            // not blank.
            if (Configuracoes.PermitePosto && !string.IsNullOrWhiteSpace(Configuracoes.WsPosto))
            {
                Configuracoes.PostoServer.Registro_CarregarBicos();
            }

            if (!Configuracoes.Possui_FidelidadeTef)
            {
                BtnEstornoTef.IsEnabled = false;
            }

            Registro_PreencherTelaInicial(false);
        }

        /// <summary>
        /// Does nothing when the window Tag is a ListarValoresSessao. Portrait stacks the keyboard,
        /// functions and sale panels vertically. Landscape restores the side-by-side layout, but
        /// only for the Normal and Simples modes; Grade and Posto keep what the mode switch set.
        /// </summary>
        private void Registro_FormatarModoRetrato()
        {
            if (Tag is ListarValoresSessao) return;

            // Portrait: the keyboard sits in row 1 across all three columns, functions in row 2
            // and the sale panel in row 3. Only the functions column is sized by star; the divider
            // and items columns fit their content.
            if (Configuracoes.ModoRetrato)
            {
                ColFuncoes.Width = new GridLength(1, GridUnitType.Star);
                ColFuncoes.MinWidth = 0;
                ColFuncoes.MaxWidth = 99999;
                ColDivisor.Width = GridLength.Auto;
                ColItens.Width = GridLength.Auto;

                // Split of the top and bottom rows. Grade uses 10*:15*. Waiting for a sale uses
                // 300 px:20*. During a sale the top row is collapsed (0*:20*). Any other status
                // leaves the heights unchanged.
                if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
                {
                    RowRetrado01.Height = new GridLength(10, GridUnitType.Star);
                    RowRetrado02.Height = new GridLength(15, GridUnitType.Star);
                }
                else if (Status == Status_PDV.Aguardando)
                {
                    RowRetrado01.Height = new GridLength(300, GridUnitType.Pixel);
                    RowRetrado02.Height = new GridLength(20, GridUnitType.Star);
                }
                else if (Status == Status_PDV.EmVenda)
                {
                    RowRetrado01.Height = new GridLength(0, GridUnitType.Star);
                    RowRetrado02.Height = new GridLength(20, GridUnitType.Star);
                }

                Grid.SetRow(BrdTecladoLateralGeral, 1);
                Grid.SetColumn(BrdTecladoLateralGeral, 0);
                Grid.SetColumnSpan(BrdTecladoLateralGeral, 3);
                Grid.SetRowSpan(BrdTecladoLateralGeral, 1);

                ((Viewbox)BrdTecladoLateralGeral.Children[0]).Margin = new Thickness(10, 30, 10, 10);

                BrdVenda.Margin = new Thickness(10, 10, 10, 10);
                BrdFuncoes.Margin = new Thickness(10, 10, 10, 10);

                Grid.SetColumn(BrdFuncoes, 0);
                Grid.SetRow(BrdFuncoes, 2);

                Grid.SetColumn(BrdVenda, 0);
                Grid.SetRow(BrdVenda, 3);
            }
            else
            {
                // Landscape side-by-side layout: keyboard in column 1 spanning rows 0–1, functions
                // at column 0 row 2, sale at column 2 row 2, with a 10-pixel divider.
                if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Normal || Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Simples)
                {
                    // Functions width is 2 star, or 0 star when the virtual keyboard is on,
                    // bounded to 0–350. For Simples this replaces the 350–400 range set in the
                    // mode switch.
                    ColFuncoes.Width = new GridLength(2, GridUnitType.Star);
                    if (Configuracoes.TecladoVirtual)
                    {
                        ColFuncoes.Width = new GridLength(0, GridUnitType.Star);
                    }
                    ColFuncoes.MinWidth = 0;
                    ColFuncoes.MaxWidth = 350;
                    ColDivisor.Width = new GridLength(10, GridUnitType.Pixel);
                    ColItens.Width = new GridLength(2, GridUnitType.Star);

                    RowRetrado01.Height = new GridLength(1, GridUnitType.Star);
                    RowRetrado02.Height = GridLength.Auto;

                    Grid.SetRow(BrdTecladoLateralGeral, 0);
                    Grid.SetColumn(BrdTecladoLateralGeral, 1);
                    Grid.SetColumnSpan(BrdTecladoLateralGeral, 1);
                    Grid.SetRowSpan(BrdTecladoLateralGeral, 2);

                    ((Viewbox)BrdTecladoLateralGeral.Children[0]).Margin = new Thickness(30, 10, 10, 10);

                    BrdVenda.Margin = new Thickness(0, 0, 10, 10);
                    BrdFuncoes.Margin = new Thickness(10, 0, 0, 10);

                    Grid.SetColumn(BrdFuncoes, 0);
                    Grid.SetRow(BrdFuncoes, 2);

                    Grid.SetColumn(BrdVenda, 2);
                    Grid.SetRow(BrdVenda, 2);
                }
            }
        }

        #endregion

        #region Produto

        /// <summary>
        /// Clears the selected button (Tag), the item buttons, the row definitions and the
        /// id-to-button map together, so that the lookups below find nothing left over.
        /// </summary>
        private void Registro_LimparGrid_Produtos()
        {
            GridScrollProdutos.Tag = null;
            GridScrollProdutos.Children.Clear();
            GridScrollProdutos.Children.Clear();
            GridScrollProdutos.RowDefinitions.Clear();
            AuxExibicaoItem.Clear();
        }

        #region Fotos
        /// <summary>
        /// Returns at once for a blank code unless limpar is true. Registro_Limpar_Produto
        /// therefore keeps the current photo when called with false. The work runs through
        /// Dispatcher.Invoke, so callers on other threads wait for the UI thread.
        /// </summary>
        private void Registro_CarregarFotoProduto(string xCodigo, bool limpar)
        {
            if (string.IsNullOrWhiteSpace(xCodigo) && !limpar) return;
            Dispatcher.Invoke(() =>
            {
                var source = Configuracoes.RetornaFotoProduto(xCodigo);

                // A found photo is shown and the image is tagged "Localizado". Otherwise the image
                // reverts to the LogoCliente resource.
                if (source != null)
                {
                    ImgLogotipoCliente.Source = source;
                    ImgLogotipoCliente.Tag = "Localizado";
                }
                else
                {
                    ImgLogotipoCliente.Source = null;
                    ImgLogotipoCliente.Source = (System.Windows.Media.Imaging.BitmapImage)FindResource("LogoCliente");
                }
            });
        }

        #endregion

        /// <summary>
        /// Resets the entry area to price 0 and quantity 1, formatted by the configuration helpers.
        /// It clears the pending product fields and discount/surcharge values and restores the
        /// default operator message. The subtotal is then recalculated from these reset values, and
        /// the display is refreshed last.
        /// </summary>
        private void Registro_Limpar_Produto(bool xLimparLogo = true)
        {
            TxtVUnCom.Text = Configuracoes.RetornaValor(0);
            TxtVUnCom.Tag = Configuracoes.RetornaValor(0);
            LblVUnCom.Tag = Configuracoes.RetornaValor(0);

            TxtQCom.Text = Configuracoes.RetornaQuantidade(1);
            TxtQCom.Tag = Configuracoes.RetornaQuantidade(1);
            LblQCom.Tag = Configuracoes.RetornaQuantidade(1);

            codprod = string.Empty;
            qcom = string.Empty;
            vuncom = string.Empty;
            descprod = string.Empty;
            infadicprod = string.Empty;
            vdesc = 0;
            pdesc = 0;
            vacresc = 0;
            pacresc = 0;

            TxtVSubtotal.Text = "-";
            TxtVDescAcresc.Text = "-";
            TxtCodProd.Text = "";
            Mensagem_Operador = MsgPadraoCodigo;
            LblNovoItem.Text = "Novo Item";

            Registro_CarregarFotoProduto(null, xLimparLogo);
            Registro_CalcularSubTotal();

            // Resets confirmation of the generic-product editor, when one exists, so that the next
            // item starts unconfirmed.
            if (EditarProdutoGenerico != null) EditarProdutoGenerico.Confirmado = false;

            Registro_Display();
        }

        /// <summary>
        /// Resets the sale header to defaults: cupom number, default client and loyalty state,
        /// default carrier, zero counters, master user as seller and the default price table. Each
        /// id is assigned before its lookup runs, so the lookups load the defaults. The selection
        /// flags are cleared afterwards.
        /// </summary>
        private void Registro_Limpar_Totais()
        {
            TxtNroCupom.Text = "-";
            Id_Cadastro = Configuracoes.Id_Cliente_Padrao;
            Documento = "";

            Registro_LimparEstadoFidelidade();
            Registro_LocalizarCliente();

            Selecionou_Cliente = false;
            Selecionou_Vendedor = false;
            Id_Transportadora = Configuracoes.Id_Transportadora_Padrao;
            Registro_LocalizarTransportadora();
            selecionou_transportadora = false;

            QtdItens = 0;
            VlTotal = 0;
            QtdTotItens = 0;
            QtdItens = 0;
            IdentificacaoVenda = string.Empty;

            Id_Vendedor = Configuracoes.Id_Master;
            // Clearing Text empties the Inlines. The seller then shows as a bold id followed by
            // the login.
            TxtVendedor.Text = "";
            TxtVendedor.Inlines.Add(new Bold(new Run(Configuracoes.Id_Master.ToString())));
            TxtVendedor.Inlines.Add(new Run(" " + Configuracoes.Login_Master));
            Id_TabPreco = Configuracoes.Id_TabPreco_Padrao;
            Registro_PreencherTabPreco();
        }

        /// <summary>
        /// Undoes one item's share of the totals. The value comes from child 8 with the currency
        /// symbol stripped, and the quantity from child 6, both read before the button is removed.
        /// Example: a button showing 2,000 and R$ 10,00 lowers QtdItens by 1, VlTotal by 10 and
        /// QtdTotItens by 2.
        /// </summary>
        private void Registro_RemoverButtonGridProdutos(Button xButton)
        {
            QtdItens--;
            VlTotal -= TorleRix.Util.Converte.ToDecimal(((TextBlock)((Grid)xButton.Content).Children[8]).Text.Replace(Configuracoes.Moeda, string.Empty), Configuracoes.Casas_Valor);
            QtdTotItens -= TorleRix.Util.Converte.ToDecimal(((TextBlock)((Grid)xButton.Content).Children[6]).Text, Configuracoes.Casas_Qtde);
            GridScrollProdutos.Children.Remove(xButton);
        }

        private bool Registro_VerificarButtonExiste(Guid? xIdProd)
        {
            // Linear scan of the id-to-button map. A null id matches an entry whose key is null.
            return AuxExibicaoItem.Where(x => x.Key == xIdProd).Any();
        }

        private Button Registro_RetornarButtonExistente(Guid? xIdProd)
        {
            // Returns the button mapped to the product id, taking the first matching entry.
            return AuxExibicaoItem.Where(x => x.Key == xIdProd).FirstOrDefault().Value;
        }

        /// <summary>
        /// Returns null when nothing is selected, when the selected button's name contains "Canc",
        /// or when its marker child 9 is collapsed. Otherwise the product id is parsed from the
        /// text of child 0.
        /// </summary>
        private Guid? Registro_RetornaIdProdButtonSelecionado()
        {
            if (GridScrollProdutos.Tag != null)
            {
                if (((Button)GridScrollProdutos.Tag).Name.IndexOf("Canc") == -1)
                {
                    if (((Grid)((Button)GridScrollProdutos.Tag).Content).Children[9].Visibility != Visibility.Collapsed)
                    {
                        return TorleRix.Util.Converte.ToGuid(((TextBlock)((Grid)((Button)GridScrollProdutos.Tag).Content).Children[0]).Text);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same selection checks as the id lookup. The quantity is parsed from child 6 using the
        /// configured quantity decimal places.
        /// </summary>
        private decimal? Registro_RetornaQComButtonSelecionado()
        {
            if (GridScrollProdutos.Tag != null)
            {
                if (((Button)GridScrollProdutos.Tag).Name.IndexOf("Canc") == -1)
                {
                    if (((Grid)((Button)GridScrollProdutos.Tag).Content).Children[9].Visibility != Visibility.Collapsed)
                    {
                        return TorleRix.Util.Converte.ToDecimal(((TextBlock)((Grid)((Button)GridScrollProdutos.Tag).Content).Children[6]).Text, Configuracoes.Casas_Qtde);
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Checks the ECF and SAT devices before the window opens, and returns the data of the
        /// movement still open for this master, store and session, or null when none is open. The
        /// loading message is shown during the checks and hidden in finally. Exceptions are not
        /// caught, so they reach the caller.
        /// </summary>
        private Classe.code.clMovimentacao.Movimentacao_Dados.PesquisaDados Registro_VerificarPendenciasAbertura()
        {
            Classe.code.clMovimentacao.Movimentacao_Dados.PesquisaDados xretorno = null;
            try
            {
                if (Code.clDispositivos.ImpressoraECF != null)
                {
                    Configuracoes.MostrarCarregando("Verificando ECF", "Verificando inconsistencias no Equipamento ECF.");
                    // An ECF that fails validation goes through the inconsistency correction
                    // before the open movement is searched.
                    if (!Code.clDispositivos.ImpressoraECF.Registro_ValidarImpressora(true))
                    {
                        Code.clEmissaoFiscal.Registro_CorrigirECFInconsistente();
                    }
                }

                var xmov = new Classe.code.clMovimentacao.Movimentacao_Dados()
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdSessao = Configuracoes.Id_Sessao
                };

                var xidmov = xmov.Registro_LocalizarMovEmAberto();
                if (xidmov != null)
                {
                    xmov.IdMov = xidmov;
                    // First throws InvalidOperationException if an open movement id is found but
                    // its data list is empty.
                    xretorno = xmov.Registro_LocalizarListDados().First();
                }

                if (Code.clDispositivos.ImpressoraSAT != null)
                {
                    Configuracoes.MostrarCarregando("Verificando SAT", "Verificando informações no Equipamento SAT");

                    // The SAT check receives the open movement id, which is null when there is
                    // none.
                    Code.clEmissaoFiscal.Registro_CorrigirSATInconsistente(null, false, xidmov);
                }
            }
            finally
            {
                // Runs on success and on failure, so the loading message never stays on screen.
                Configuracoes.OcultarCarregando();
            }
            return xretorno;
        }

        #endregion
    }
}
