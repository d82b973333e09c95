/*
 * Handles the product-entry area of a point-of-sale window: it styles the focused item row,
 * responds to the cancel, details, plus and minus buttons inside each item, and switches the
 * screen between the waiting and in-sale layouts. Quantity and unit-price entry are modes chosen
 * by which control the window's Tag holds. MostrarDigitarQuantidade and MostrarDigitarValor save
 * the current text in a label's Tag and point Tag at the input. The matching Ocultar methods point
 * Tag back at TxtCodProd and either commit the typed value or restore the saved text. After such
 * changes, Registro_Validar_StatusPDV recomputes the sale state and Registro_CalcularSubTotal
 * rebuilds the quantity, subtotal and discount/surcharge panel.
 */
using System;
using System.Data.OleDb;
using System.Management;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using Microsoft.Win32;

using TorleRix.Util;

using JalviVan.Fit.Classe;
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.Extender;
using static TorleRix.Util.Converte;


namespace JalviVan.Fit {
    /// <summary>
    /// Lógica interna para Principal.xaml
    /// </summary>
    public partial class Principal : Window {
        /// <summary>
        /// Gives a registered item button its focused look, using the window's primary foreground
        /// resource for texts and border.
        /// </summary>
        private void Registro_FormataBotaoFoodEstiloFocado(Button xButton) {
            xButton.MinHeight = 90;
            xBtnCanc.Height = 90;

            xTxtDescricao.FontSize = 20;
            xTxtVProd.FontSize = 24;
            xTxtTituloProd.Visibility = Visibility.Visible;
            xTxtVendedor.Margin = new Thickness(5, -55, 0, 0);
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);
            xTxtVUnCom.FontSize = 26;

            // Children 12 and 13 of xGridFocus are cast to Button and child 14 to TextBlock; if
            // the grid's layout puts another type at those indexes, the cast yields null and the
            // property access throws.
            if (Configuracoes.TecladoVirtual) {
                (xGridFocus.Children[12] as Button).Height = 20;
                (xGridFocus.Children[13] as Button).Height = 20;
            }
            else {
                (xGridFocus.Children[12] as Button).Visibility = Visibility.Collapsed;
                (xGridFocus.Children[13] as Button).Visibility = Visibility.Collapsed;
            }
            (xGridFocus.Children[14] as TextBlock).Visibility = Visibility.Collapsed;

            xTxtCodigo.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtDescricao.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtVUnCom.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtQCom.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtMed.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtVProd.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xTxtTituloProd.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xBtnCanc.Foreground = (Brush)this.FindResource("Primaria_ForeColor");
            xButton.Background = (Brush)this.FindResource("Primaria_ForeColor");

            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);

            // The background set just above is overwritten here, so the focused button ends up
            // transparent with only a 2-pixel primary-colored border.
            xButton.Background = new SolidColorBrush(Colors.Transparent);
            xButton.BorderBrush = (Brush)this.FindResource("Primaria_ForeColor");
            xButton.BorderThickness = new Thickness(2);

            // A collapsed seller text leaves free space, so the button gets a top margin of 10
            // instead.
            if (xTxtVendedor.Visibility == Visibility.Collapsed) xButton.Margin = new Thickness(0, 10, 0, 0);

            xButton.SetBorderRadius(new CornerRadius(0, 0, 0, 0));
            // Passes the styled button, the product scroll viewer and its grid to the shared grid
            // helper.
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollProdutos, GridScrollProdutos, xButton, false, this);
        }

        /// <summary>
        /// The clicked button sits in a Grid whose child 0 is a TextBlock holding the item's
        /// movement id as text. The Grid's parent Button, which is the whole item row, is passed
        /// along with it to Registro_CancelarProduto.
        /// </summary>
        private void sfButtonCancelamento_Click(object sender, RoutedEventArgs e) {
            Guid? xId_Mov_Prod = CGuid(((TextBlock)((Grid)((Button)sender).Parent).Children[0]).Text);
            Registro_CancelarProduto(xId_Mov_Prod, (Button)((Grid)((Button)sender).Parent).Parent, 0);
        }

        /// <summary>
        /// Opens the detailed view of an item, except in self-service mode, where the click does
        /// nothing.
        /// </summary>
        private void sfButtonInfAdProd_Click(object sender, RoutedEventArgs e) {
            if (!Configuracoes.AutoAtendimento) {
                // When child 9 of the item grid is collapsed, the item has no details to show and
                // the click is ignored.
                if (((Grid)((Button)sender).Parent).Children[9].Visibility == Visibility.Collapsed) return;

                Guid? xId_Mov_Prod = CGuid(((TextBlock)((Grid)((Button)sender).Parent).Children[0]).Text);
                GradeProdutoDetalhado.Registro_Preencher(xId_Mov_Prod);
                // Storing the overlay in Tag makes the window treat it as the active input target.
                Tag = GradeProdutoDetalhado;
                GradeProdutoDetalhado.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Subtracts one unit from the clicked item. The row-swap and focus-change flags stay false
        /// while the validation runs and go back to true only when it throws.
        /// </summary>
        private void sfButtonSubtrairQCom_Click(object sender, RoutedEventArgs e) {
            try {
                AuxTrocarItemPosicao = false;
                AuxTrocarFoco = false;
                // Restyles the previously selected row back to normal before the selection moves.
                Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Normal);
                // The validation call gets no row argument, so the clicked row's outer Button is
                // recorded in GridScrollProdutos.Tag first.
                GridScrollProdutos.Tag = ((sender as Button).Parent as Grid).Parent as Button;
                Registro_ValidarSubtrairQComProduto();
            }
            catch (Exception exc) {
                AuxTrocarFoco = true;
                AuxTrocarItemPosicao = true;
                Configuracoes.MostrarMensagem("Subtrair item", "Não foi possível realizar a subtração do item. Detalhe: " + exc.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Adds one unit to the clicked item, following the same flag, selection and error handling
        /// as the subtract handler.
        /// </summary>
        private void sfButtonAdicionarQCom_Click(object sender, RoutedEventArgs e) {
            try {
                AuxTrocarItemPosicao = false;
                AuxTrocarFoco = false;
                Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Normal);
                GridScrollProdutos.Tag = ((sender as Button).Parent as Grid).Parent as Button;
                Registro_ValidarIncluirQComProduto();
            }
            catch (Exception exc) {
                AuxTrocarFoco = true;
                AuxTrocarItemPosicao = true;
                Configuracoes.MostrarMensagem("Adicionar item", "Não foi possível adicionar o item. Detalhe: " + exc.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Applies the layout for a sale state. Aguardando shows the open-register banner and
        /// clock, hides totals, receipt info and the item list, and points Tag at the code field.
        /// EmVenda reverses the visibilities but leaves Tag untouched. Any other value changes no
        /// visibility but is still stored.
        /// </summary>
        private void Registro_Preencher_StatusPDV(Status_PDV xNovoStatus) {
            switch (xNovoStatus) {
            case Status_PDV.Aguardando:
                BrdCaixaAberto.Visibility = Visibility.Visible;
                TxtRelogio2.Visibility = Visibility.Visible;
                BrdTotais.Visibility = Visibility.Collapsed;
                BrdInfCupom.Visibility = Visibility.Collapsed;
                ScrollProdutos.Visibility = Visibility.Collapsed;
                Tag = TxtCodProd;
                break;
            case Status_PDV.EmVenda:
                BrdCaixaAberto.Visibility = Visibility.Collapsed;
                TxtRelogio2.Visibility = Visibility.Collapsed;
                BrdInfCupom.Visibility = Visibility.Visible;
                BrdTotais.Visibility = Visibility.Visible;
                ScrollProdutos.Visibility = Visibility.Visible;
                break;
            }
            // Writes the backing field directly, whereas Registro_Validar_StatusPDV assigns the
            // Status property.
            status = xNovoStatus;
        }

        /// <summary>
        /// Starts from Aguardando and switches to EmVenda at the first sign of an ongoing sale. The
        /// signs are checked in this order: typed code, non-default quantity, price, active
        /// quantity/price entry, chosen seller or client, open movement, any discount or surcharge,
        /// any item row, client search data.
        /// </summary>
        private void Registro_Validar_StatusPDV() {
            Status_PDV xNovoStatus = Status_PDV.Aguardando;

            // Compares against the empty string only, so a null codprod also counts as a typed
            // code.
            if (codprod != string.Empty) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (CDecimal(TxtQCom.Text.Replace("-", ""), Configuracoes.Casas_Qtde) != 1) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (CDecimal(TxtVUnCom.Text.Replace("-", "").Replace(Configuracoes.Moeda, ""), Configuracoes.Casas_Valor) > 0) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (Tag == TxtQCom || Tag == TxtVUnCom) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (Selecionou_Vendedor) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (Selecionou_Cliente) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (IdMov != null) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (pdesc > 0 || vdesc > 0 || pacresc > 0 || vacresc > 0) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (GridScrollProdutos.RowDefinitions.Count > 0) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (BuscarClientes1?.DadosProc != null) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            else if (BuscarClientesAutoatendimento1?.DadosProc != null) {
                xNovoStatus = Status_PDV.EmVenda;
            }
            Status = xNovoStatus;
        }

        /// <summary>
        /// Shows the ON or OFF switch image for text-mode code entry in both the main screen and
        /// the grid. The images are then recolored, the main one with the tertiary theme handler
        /// and the grid one with the primary handler.
        /// </summary>
        private void Registro_MudarCodTexto() {
            if (codprodtexto) {
                ImgCodLetra.Source = new BitmapImage(new Uri("pack://application:,,,/Images/InterruptorON.png"));
                ImgCodLetraGrade.Source = new BitmapImage(new Uri("pack://application:,,,/Images/InterruptorON.png"));
            }
            else {
                ImgCodLetra.Source = new BitmapImage(new Uri("pack://application:,,,/Images/InterruptorOFF.png"));
                ImgCodLetraGrade.Source = new BitmapImage(new Uri("pack://application:,,,/Images/InterruptorOFF.png"));
            }
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgCodLetra, null);
            Configuracoes.Cor_PDV.ImagePrimaria_Loaded(ImgCodLetraGrade, null);
        }

        /// <summary>
        /// Rebuilds the product info panel. Each part is first reset to "-" and collapsed, then
        /// shown only when its values exist. For example, Qtde 3 and ValorUnitario 2.50 give a
        /// quantity text from RetornaQuantidade(3) followed by " UN", and a subtotal of
        /// RetornaValor(7.50, 2).
        /// </summary>
        private void Registro_CalcularSubTotal(bool xForcarVisualizacao = false) {
            try {
                TxtUCom.Text = "-";
                LblQCom.Visibility = Visibility.Collapsed;
                TxtUCom.Visibility = Visibility.Collapsed;
                if (Qtde > 0) {
                    LblQCom.Visibility = Visibility.Visible;
                    TxtUCom.Visibility = Visibility.Visible;
                    TxtUCom.Text = Configuracoes.RetornaQuantidade(Qtde) + " UN";
                }

                // A zero price shows "-" instead of a formatted zero.
                if (ValorUnitario == 0) {
                    TxtVUnCom.Text = "-";
                }

                LblVSubtotal.Visibility = Visibility.Collapsed;
                TxtVSubtotal.Visibility = Visibility.Collapsed;
                TxtVSubtotal.Text = "-";
                if (Qtde > 0 && ValorUnitario > 0) {
                    TxtVSubtotal.Text = Configuracoes.RetornaValor((ValorUnitario * Qtde), 2);
                    LblVSubtotal.Visibility = Visibility.Visible;
                    TxtVSubtotal.Visibility = Visibility.Visible;
                }

                LblDescAcresc.Visibility = Visibility.Collapsed;
                TxtVDescAcresc.Text = "-";
                TxtVDescAcresc.Visibility = Visibility.Collapsed;
                // Percentages take precedence over fixed amounts, and surcharge over discount. For
                // example, pacresc 10 shows "+ 10%"; pdesc 5 with no percent surcharge shows "-
                // 5%"; only when both percentages are zero are vacresc or vdesc shown as currency.
                if (pacresc > 0 || pdesc > 0) {
                    TxtVDescAcresc.Text = ((pacresc > 0 ? "+ " + pacresc.ToString("G0") : "- " + pdesc.ToString("G0")) + "%");
                    LblDescAcresc.Visibility = Visibility.Visible;
                    TxtVDescAcresc.Visibility = Visibility.Visible;
                }
                else if (vdesc > 0 || vacresc > 0) {
                    TxtVDescAcresc.Text = (vacresc > 0 ? "+ " + Configuracoes.RetornaValor(vacresc) : "- " + Configuracoes.RetornaValor(vdesc));
                    LblDescAcresc.Visibility = Visibility.Visible;
                    TxtVDescAcresc.Visibility = Visibility.Visible;
                }

                BrdInformacoesProduto.Visibility = Visibility.Collapsed;
                // The non-short-circuit OR with xForcarVisualizacao lets the quantity and price
                // entry modes show the panel even when every value is still zero.
                if ((((Qtde > 0) || (ValorUnitario > 0) || (pacresc > 0) || (pdesc > 0) || (vdesc > 0) || (vacresc > 0)) | xForcarVisualizacao)) {
                    BrdInformacoesProduto.Visibility = Visibility.Visible;
                }

                // With no subtotal beside it, the unit price gets a right margin of 20 to keep its
                // spacing.
                if (TxtVSubtotal.Visibility == Visibility.Visible) {
                    TxtVUnCom.Margin = new Thickness(50, 0, 0, 0);
                    LblVUnCom.Margin = new Thickness(50, 0, 0, -5);
                }
                else {
                    TxtVUnCom.Margin = new Thickness(50, 0, 20, 0);
                    LblVUnCom.Margin = new Thickness(50, 0, 20, -5);
                }
            }
            catch {
                TxtVUnCom.Text = "-";
                TxtVSubtotal.Text = "-";
                TxtUCom.Text = "-";
            }
        }

        /// <summary>
        /// Applies the value typed in TxtDescAcresc as a discount or surcharge. BtnAplicar.Tag
        /// tells which one: true means discount. The value is parsed with 4 decimals for the
        /// positive check and with 11 decimals for the stored amount.
        /// </summary>
        private void Registro_AddDescAcresc() {
            try {
                if (CDecimal(TxtDescAcresc.Text, 4) > 0) {
                    decimal xValor = CDecimal(TxtDescAcresc.Text, 11);
                    bool xEhDesconto = CBool(BtnAplicar.Tag);
                    // With a null Tag nothing is applied, but the last-product reset and the
                    // screen refresh below still run.
                    if (BtnAplicar.Tag != null) {
                        // Desconto e Acréscimo no item
                        if (!xEhDesconto) {
                            // Acréscimo
                            if (CBool(RdPorcentagem.IsChecked)) {
                                vacresc = 0;
                                pacresc = xValor;
                            }
                            else {
                                pacresc = 0;
                                vacresc = xValor;
                            }
                        }
                        else {
                            // Desconto
                            if (CBool(RdPorcentagem.IsChecked)) {
                                // A percentage discount above 100 is refused. Exactly 100 is
                                // refused only when an ECF printer is present, so 100% passes
                                // without one. Both refusals return early and skip the refresh at
                                // the end.
                                if (xValor > 100) {
                                    Configuracoes.MostrarMensagem("Desconto", "O percentual de desconto informado excede o permitido", Mensagem.TpMensagem.Alerta);
                                    return;
                                }
                                else if (xValor == 100 && clDispositivos.ImpressoraECF != null) {
                                    Configuracoes.MostrarMensagem("Desconto", "O Valor de Desconto informado deve ser menor que 100%", Mensagem.TpMensagem.Alerta);
                                    return;
                                }
                                vdesc = 0;
                                pdesc = xValor;
                            }
                            else {
                                pdesc = 0;
                                vdesc = xValor;
                            }
                        }
                        // The input is cleared only after a value has been applied.
                        TxtDescAcresc.Text = string.Empty;
                        TxtDescAcresc.Tag = string.Empty;
                    }
                }
                // Entering a discount ends the display of the last scanned product and clears its
                // fields.
                if (Id_Prod_Ultimo != null) {
                    Id_Prod_Ultimo = null;
                    Registro_Limpar_Produto(true);
                }
            }
            catch { }

            // Resets the form to code entry, then rebuilds the panel, then recomputes the sale
            // state from the new discount values.
            MostrarDadosPadrao();
            Registro_CalcularSubTotal(false);
            Registro_Validar_StatusPDV();
        }

        /// <summary>
        /// Switches to quantity entry. The current quantity text is saved in LblQCom.Tag so a
        /// cancel can restore it, and the typed buffer is cleared.
        /// </summary>
        private void MostrarDigitarQuantidade() {
            if (Id_Prod_Ultimo != null) {
                Id_Prod_Ultimo = null;
                Registro_Limpar_Produto(true);
            }

            LblQCom.Tag = TxtQCom.Text;
            qcom = string.Empty;
            Mensagem_Operador = "Informe a Quantidade do Produto";
            // When switching straight from price entry, the price display is first restored from
            // its saved text.
            if (Tag == TxtVUnCom) {
                TxtVUnCom.Text = LblVUnCom.Tag.ToString();
                qcom = LblVUnCom.Tag.ToString().ToNumericString();
            }
            MostrarTecladoVirtual(4);

            // Tag must point at TxtQCom before validation, so the state check below sees active
            // quantity entry and reports EmVenda.
            Tag = TxtQCom;
            ScrollProdutos.ScrollToBottom();
            Registro_Validar_StatusPDV();
            // Forces the info panel visible even though no value has been typed yet.
            Registro_CalcularSubTotal(true);
        }

        /// <summary>
        /// Finaliza a Digitação da Quantidade (automático)
        /// </summary>
        private void OcultarDigitarQuantidade(bool Cancelar = false) {
            // Returns input to the code field before the quantity is committed or rolled back.
            Tag = TxtCodProd;
            // Rounds the typed quantity to the configured decimals; zero or less is handled as a
            // cancel. For example, with 3 decimals a typed 2 is shown as 2 with three decimals
            // through the "F3" format.
            decimal xQtde = CDecimal(Qtde, Configuracoes.Casas_Qtde);
            if (xQtde > 0) {
                TxtQCom.Text = xQtde.ToString("F" + Configuracoes.Casas_Qtde.ToString());
            }
            else Cancelar = true;
            // A cancel restores both the shown text and its numeric form from the text saved when
            // entry began.
            if (Cancelar) {
                qcom = "";
                TxtQCom.Text = LblQCom.Tag.ToString();
                TxtQCom.Tag = LblQCom.Tag.ToString().ToNumericString();
            }
            else {
                // A commit updates the saved text, so a later cancel returns to this value.
                LblQCom.Tag = TxtQCom.Text;
                if (Id_Prod_Ultimo != null) {
                    Id_Prod_Ultimo = null;
                    Registro_Limpar_Produto(true);
                }
            }
            // The operator message shows the pending code, or the default prompt when no code has
            // been typed.
            if (!string.IsNullOrEmpty(codprod)) {
                Mensagem_Operador = "Código: " + codprod;
            }
            else {
                Mensagem_Operador = MsgPadraoCodigo;
            }
            Registro_Validar_StatusPDV();
            Registro_CalcularSubTotal(false);
        }

        /// <summary>
        /// Abre o modal para preencher o preço do produto
        /// </summary>
        private void MostrarDigitarValor(string xProd) {
            // Opens price entry and clears any last-product display first.
            if (Id_Prod_Ultimo != null) {
                Id_Prod_Ultimo = null;
                Registro_Limpar_Produto(true);
            }
            // A manual price for an item with no name needs permission 540119. A null reply
            // aborts. A reply of 0 repeats the check with xUsarConfig set to true. Any other reply
            // continues.
            if (string.IsNullOrWhiteSpace(xProd)) {
                bool xUsarConfig = false;
                while (true) {
                    Configuracoes.ValidarPermissao(540119, xUsarConfig, Configuracoes.Login_Master, 0, "O usuário não possui permissão para Inserir o Valor do Pruduto", out string sRetorno, null);
                    if (sRetorno == null) return;
                    else if (ToInt(sRetorno) == 0) {
                        xUsarConfig = true;
                        continue;
                    }
                    break;
                }
            }

            // Saves the current price text for a cancel and clears the typed price buffer.
            LblVUnCom.Tag = TxtVUnCom.Text;
            vuncom = string.Empty;
            Mensagem_Operador = "Informe o Valor Unitário do Produto";
            // A product name, when given, appears on a second line under "Novo Item".
            LblNovoItem.Text = "Novo Item" + (string.IsNullOrWhiteSpace(xProd) ? "" : Environment.NewLine + "(" + xProd + ")");

            // When switching straight from quantity entry, the quantity display is restored from
            // its saved text.
            if (Tag == TxtQCom) {
                TxtQCom.Text = LblQCom.Tag.ToString();
                vuncom = LblQCom.Tag.ToString().ToNumericString();
            }
            MostrarTecladoVirtual(4);

            // Pointing Tag at TxtVUnCom makes the state check and key handling treat price entry
            // as active.
            Tag = TxtVUnCom;
            ScrollProdutos.ScrollToBottom();
            Registro_Validar_StatusPDV();
            Registro_CalcularSubTotal(true);
        }

        /// <summary>
        /// Registra o valor digitado
        /// </summary>
        private void OcultarDigitarValor(bool Cancelar = false, bool EnterAutomatico = false) {
            // Mirrors OcultarDigitarQuantidade for the price. Zero or a negative price is handled
            // as a cancel, and a commit stores the formatted price as the new rollback text.
            Tag = TxtCodProd;
            decimal xVUnCom = CDecimal(ValorUnitario, Configuracoes.Casas_Valor);
            if (xVUnCom > 0) {
                TxtVUnCom.Text = Configuracoes.RetornaValor(xVUnCom);
            }
            else Cancelar = true;
            if (Cancelar) {
                vuncom = "";
                TxtVUnCom.Text = LblVUnCom.Tag.ToString();
                TxtVUnCom.Tag = LblVUnCom.Tag.ToString().ToNumericString();
            }
            else {
                LblVUnCom.Tag = TxtVUnCom.Text;
                if (Id_Prod_Ultimo != null) {
                    Id_Prod_Ultimo = null;
                    Registro_Limpar_Produto(true);
                }
            }
            if (!string.IsNullOrEmpty(codprod)) {
                Mensagem_Operador = "Código: " + codprod;
            }
            else {
                Mensagem_Operador = MsgPadraoCodigo;
            }
            // The automatic-enter flag is cleared here, whether or not an automatic Enter is
            // scheduled below.
            EnterAutomaticoValor = false;
            Registro_Validar_StatusPDV();
            Registro_CalcularSubTotal(false);

            // Simulates an Enter key about 50 ms later on the UI dispatcher, after this method has
            // returned. The timer stops in its first tick, so the key is sent once.
            if (EnterAutomatico) {
                var xTimerMensagem = new System.Windows.Threading.DispatcherTimer();
                xTimerMensagem.Interval = new TimeSpan(0, 0, 0, 0, 50);

                xTimerMensagem.Tick += (s, e) => {
                    // The empty HwndSource only supplies the presentation source that KeyEventArgs
                    // requires.
                    var xPS = new System.Windows.Interop.HwndSource(0, 0, 0, 0, 0, "", IntPtr.Zero);
                    KeyEventArgs xKeyEnter = new KeyEventArgs(Keyboard.PrimaryDevice, xPS, 0, Key.Return) {
                        RoutedEvent = KeyDownEvent
                    };
                    ManipulaTeclaForm(xKeyEnter);
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }

        /// <summary>
        /// Collapses the modal background, the discount panel and each overlay in the list below.
        /// Overlays that were never created are skipped by the null checks.
        /// </summary>
        private void OcultarTodosModais() {
            BrdMdlBackground.Visibility = Visibility.Collapsed;
            BrdAcresDesc.Visibility = Visibility.Collapsed;
            if (ConsultarPreco1 != null) ConsultarPreco1.Visibility = Visibility.Collapsed;
            if (BuscarPedidosV4 != null) BuscarPedidosV4.Visibility = Visibility.Collapsed;
            if (EditarProdutoGenerico != null) EditarProdutoGenerico.Visibility = Visibility.Collapsed;
            if (CartaoFidelidade != null) CartaoFidelidade.Visibility = Visibility.Collapsed;
            if (BaixaContasCarteira != null) BaixaContasCarteira.Visibility = Visibility.Collapsed;
            if (EditarObservacoes != null) EditarObservacoes.Visibility = Visibility.Collapsed;
            if (BuscarComandas1 != null) BuscarComandas1.Visibility = Visibility.Collapsed;
            if (BuscarPedidosTouchone1 != null) BuscarPedidosTouchone1.Visibility = Visibility.Collapsed;
            if (BuscarProdutos1 != null) BuscarProdutos1.Visibility = Visibility.Collapsed;
            if (ValeAutomatico != null) ValeAutomatico.Visibility = Visibility.Collapsed;
            if (AdicionarVale != null) AdicionarVale.Visibility = Visibility.Collapsed;
            if (SelecaoEquipamento1 != null) SelecaoEquipamento1.Visibility = Visibility.Collapsed;
            if (GradeProdutos1 != null) GradeProdutos1.Visibility = Visibility.Collapsed;
            if (BuscarTransportadora1 != null) BuscarTransportadora1.Visibility = Visibility.Collapsed;
            if (BuscarVendas != null) BuscarVendas.Visibility = Visibility.Collapsed;
            if (ViaPresente1 != null) ViaPresente1.Visibility = Visibility.Collapsed;
            if (BuscarVendedores1 != null) BuscarVendedores1.Visibility = Visibility.Collapsed;
            if (AdicionarSuprimento != null) AdicionarSuprimento.Visibility = Visibility.Collapsed;
            if (AdicionarSangria != null) AdicionarSangria.Visibility = Visibility.Collapsed;
            if (AdicionarDespesa != null) AdicionarDespesa.Visibility = Visibility.Collapsed;
            if (AdicionarReceita != null) AdicionarReceita.Visibility = Visibility.Collapsed;
            if (BuscarClientes1 != null) BuscarClientes1.Visibility = Visibility.Collapsed;
            if (IdentificacaoVenda1 != null) IdentificacaoVenda1.Visibility = Visibility.Collapsed;
            if (BuscarClientesAutoatendimento1 != null) BuscarClientesAutoatendimento1.Visibility = Visibility.Collapsed;
            if (MostrarCalculadora1 != null) MostrarCalculadora1.Visibility = Visibility.Collapsed;
            if (BuscarTerminalServer1 != null) BuscarTerminalServer1.Visibility = Visibility.Collapsed;
            if (FinalizarVenda1 != null) FinalizarVenda1.Visibility = Visibility.Collapsed;
            if (AjudaComandos1 != null) AjudaComandos1.Visibility = Visibility.Collapsed;
            if (PedidoTerminalServer1 != null) PedidoTerminalServer1.Visibility = Visibility.Collapsed;
            if (PedidoV4 != null) PedidoV4.Visibility = Visibility.Collapsed;
            if (ControleAuxiliar != null) ControleAuxiliar.Visibility = Visibility.Collapsed;
            if (EmissaoContingenciaNFCe != null) EmissaoContingenciaNFCe.Visibility = Visibility.Collapsed;
            if (ImpressaoEtiquetas != null) ImpressaoEtiquetas.Visibility = Visibility.Collapsed;
            if (BuscarTabelaDePreco != null) BuscarTabelaDePreco.Visibility = Visibility.Collapsed;
            if (SubItens != null) SubItens.Visibility = Visibility.Collapsed;
            if (RevisarSubItens != null) RevisarSubItens.Visibility = Visibility.Collapsed;
            if (InformacoesClientes1 != null) InformacoesClientes1.Visibility = Visibility.Collapsed;
            if (CarregarRequisicao1 != null) CarregarRequisicao1.Visibility = Visibility.Collapsed;
            // The last-sale panel is hidden only when xtFecharUltimaVenda is null.
            if (xtFecharUltimaVenda == null) if (DadosUltimaVenda1 != null) DadosUltimaVenda1.Visibility = Visibility.Collapsed;
            if (EcommerceAdm != null && EcommerceAdm.Visibility == Visibility.Visible) EcommerceAdm.Visibility = Visibility.Collapsed;

            // Hands the keyboard state to MostrarTecladoVirtual with -1 after the overlays are
            // closed.
            MostrarTecladoVirtual(-1);
        }

        /// <summary>
        /// Defini a form como em Status Ativado (para digitar o código), limpando tudo.
        /// </summary>
        private void MostrarDadosPadrao() {
            // Returns the form to code entry. The printer transaction flag is turned off and the
            // overlays are closed before the keyboard is chosen.
            clDispositivos.Registro_AlterarTransacaoImpressoras(false);
            OcultarTodosModais();
            // With the virtual keyboard enabled, xUltimoTeclado becomes 4. Keyboard 4 is shown
            // only for the default or Simples view, otherwise -1 is passed, and nothing is shown
            // in self-service mode. Without the virtual keyboard, 0 is used for both.
            if (Configuracoes.TecladoVirtual) {
                xUltimoTeclado = 4;
                int xVerificarMostrarTeclado = -1;
                if (Configuracoes.TpVisualizacaoPrincipal == default(Configuracoes.TpVisualizacaoTelaPrincipal) || Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Simples) {
                    xVerificarMostrarTeclado = 4;
                }
                if (!Configuracoes.AutoAtendimento) MostrarTecladoVirtual(xVerificarMostrarTeclado);
            }
            else {
                xUltimoTeclado = 0;
                MostrarTecladoVirtual(xUltimoTeclado);
            }

            // Focusing the window and pointing Tag at TxtCodProd makes the next keystrokes go to
            // product code entry.
            Focus();
            Tag = TxtCodProd;
        }
    }
}
