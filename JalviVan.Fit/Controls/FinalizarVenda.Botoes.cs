/*
 * Builds the large buttons that the sale-finishing control shows for payment options, installment
 * choices and payments already recorded, and handles their clicks. Each builder returns a Button
 * whose content is a Grid with collapsed text blocks carrying ids and data rows, visible labels,
 * and a Tag that points at the grid holding it. The click handlers move the highlight through
 * FocarBotaoNoGrid or Configuracoes.Grid_PDV, then call SelecionarPagamentoPlano or
 * Registro_CalcularParcSelecionado and finish with Registro_Display. GridScrollParcelamento.Tag
 * holds the currently selected installment button between clicks. The constructor runs
 * InitializeComponent, applies theme colours, creates the clTef instance and subscribes to the
 * events of the child controls.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Loading;
using TorleRix.Util;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Service;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para FinalizarVenda.xam
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        /// <summary>
        /// Retorna um ObjGrid de uma forma de Pagamento
        /// </summary>
        /// <returns></returns>
        private Button RetornaGridRegistro_Opcao(int Id_Pagamento, int Id_Plano, clPagamento.Pagamento_Dados.tpTransacao xTpTransacao, int xTpMod, string xDescPagamento, string xDescPlano, string xInfAdic, System.Data.DataRow xRow, int xFTeclado = 0, RoutedEventHandler xClick = null)
        {
            // Builds one payment-option tile. It uses the BotaoPadrao template, and its content is
            // a two-column grid with the method name, an optional plan line, an optional
            // extra-info strip and an optional function-key label. Focusable is false, so clicking
            // never takes keyboard focus; the click handlers draw the selection highlight instead.
            Button vButton = new Button();
            // Removing hyphens gives names such as "Button312" for payment 3 and plan 12. WPF
            // rejects '-' in element names, and the replace also drops the minus sign of a
            // negative id.
            vButton.Name = ("Button" + Id_Pagamento.ToString() + "-" + Id_Plano.ToString()).ToString().Replace("-", "");

            /*Removendo Foco*/
            vButton.Focusable = false;

            vButton.MinHeight = 70;
            vButton.MaxHeight = 250;
            // Tag records the grid the tile lives in, the same GridScrollFPags that
            // btnFPagPlano_Click passes to FocarBotaoNoGrid.
            vButton.Tag = GridScrollFPags;

            /* PagamentoPixMercadoPago, PagamentoS2Pay, PagamentoPinPad, PagamentoDinheiro, PagamentoCredito, PagamentoDebito, PagamentoVale, PagamentoVoucher, PagamentoPoints, PagamentoPix, PagamentoMercadoLivre, PagamentoNfc, PagamentosDesconhecidos */
            /* p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12                                                                                    */
            var colorBase = ((SolidColorBrush)FindResource("Terciaria_Background")).Clone();
            // The base tile colour is the themed Terciaria_Background darkened by 0.2 through
            // AdicionarBrightness. The clone is read only for its Color, and the 0.9 opacity is
            // set on the new brush.
            colorBase = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(colorBase.Color, (decimal)-0.2));
            colorBase.Opacity = 0.9;

            // Only cash gets its own hue and saturation, and every other transaction type keeps
            // the darkened base. Cash builds two fresh brushes, so that tile ends at full opacity
            // rather than 0.9.
            switch (xTpTransacao)
            {
                case clPagamento.Pagamento_Dados.tpTransacao.PagamentoDinheiro:
                    /*Azul*/
                    colorBase = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(colorBase.Color, 230));
                    colorBase = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarSaturation(colorBase.Color, (decimal)-0.1));
                    break;
            }


            vButton.Background = colorBase;

            vButton.Margin = new Thickness(0, 0, 0, 0);
            vButton.Padding = new Thickness(0);
            vButton.Template = (ControlTemplate)FindResource("BotaoPadrao");
            vButton.OverridesDefaultStyle = true;
            // "#00FFFFFF" has zero alpha, so the 5-unit border reserves space without drawing a
            // visible line.
            vButton.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            vButton.BorderThickness = new Thickness(5);

            vButton.ToolTip = "Clique para Selecionar esta Forma de Pagamento";

            vButton.VerticalContentAlignment = VerticalAlignment.Stretch;
            vButton.Cursor = Cursors.Hand;
            vButton.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            vButton.VerticalContentAlignment = VerticalAlignment.Stretch;

            /*Validacao do Valor Restante da Venda*/
            if (ValorRestante + xRow["vTotAcresc"].CDecimal(2) - xRow["vTotDesc"].CDecimal(2) <= 0)
            {
                // When ValorRestante plus the row's vTotAcresc minus its vTotDesc is zero or less,
                // the tile is disabled, dimmed to 0.6 and gets no click handler. For example,
                // ValorRestante 10.00, vTotAcresc 0 and vTotDesc 10.00 give 0, so the option
                // cannot be picked.
                vButton.IsEnabled = false;
                vButton.Opacity = 0.6;
            }
            else
            {
                // A handler passed by the caller replaces the default one; btnFPagPlano_Click is
                // attached only when xClick is null.
                vButton.Click += xClick ?? btnFPagPlano_Click;
            }
            /*Fim*/

            /*Colocar Tooltip de Observação no Botão Pagamento*/
            if (xTpTransacao == clPagamento.Pagamento_Dados.tpTransacao.PagamentoMercadoLivre)
            {
                // ApiConfigurada is a nullable bool. Negating null gives null, and "?? true" turns
                // that into true, so the tooltip becomes MotivoNaoConfiguracao both when the API
                // is reported unconfigured and when its state is unknown.
                if (!Configuracoes.ApiMercadoLivre.ApiConfigurada ?? true)
                    vButton.ToolTip = Configuracoes.ApiMercadoLivre.MotivoNaoConfiguracao;
            }

            /*Texto Forma de Pagamento*/
            Grid vGridH = new Grid();
            // The negative margin extends the content grid one unit past the button's content area
            // on every side.
            vGridH.Margin = new Thickness(-1);

            RowDefinition vRowH;
            vRowH = new RowDefinition();
            // The two star rows split the height 100:95. Column 0 is Auto and takes no width
            // unless a function-key label is added, because collapsed elements have zero size.
            vRowH.Height = new GridLength(100, GridUnitType.Star);
            vGridH.RowDefinitions.Add(vRowH);

            vRowH = new RowDefinition();
            vRowH.Height = new GridLength(95, GridUnitType.Star);
            vGridH.RowDefinitions.Add(vRowH);

            ColumnDefinition vColumn;
            vColumn = new ColumnDefinition();
            vColumn.Width = GridLength.Auto;
            vGridH.ColumnDefinitions.Add(vColumn);

            vColumn = new ColumnDefinition();
            vColumn.Width = new GridLength(1, GridUnitType.Star);
            vGridH.ColumnDefinitions.Add(vColumn);

            // Collapsed text blocks carry the payment id, with the source DataRow in its Tag, and
            // the plan id inside the tile. They take no space but travel with the button, so code
            // given only the button can reach them.
            TextBlock vTextId_Pagamento = new TextBlock();
            vTextId_Pagamento.Tag = xRow;
            vTextId_Pagamento.Text = Id_Pagamento.ToString();
            vTextId_Pagamento.Visibility = Visibility.Collapsed;
            vGridH.Children.Add(vTextId_Pagamento);

            TextBlock vTextId_Plano = new TextBlock();
            vTextId_Plano.Text = Id_Plano.ToString();
            vTextId_Plano.Visibility = Visibility.Collapsed;
            vGridH.Children.Add(vTextId_Plano);

            TextBlock vTextDescPagamento = new TextBlock();
            vTextDescPagamento.Text = xDescPagamento;
            vTextDescPagamento.FontSize = 35;
            vTextDescPagamento.FontWeight = FontWeights.Bold;
            vTextDescPagamento.Name = "TxtDescPagamento";
            vTextDescPagamento.Foreground = (Brush)FindResource("Terciaria_ForeColor");

            vTextDescPagamento.Margin = new Thickness(25, 0, 0, 0);
            vTextDescPagamento.TextWrapping = TextWrapping.NoWrap;
            vTextDescPagamento.TextTrimming = TextTrimming.CharacterEllipsis;
            // The name is bottom-aligned in row 0 so that it sits directly above the plan line in
            // row 1.
            vTextDescPagamento.VerticalAlignment = VerticalAlignment.Bottom;


            vGridH.Children.Add(vTextDescPagamento);

            /*Texto Plano*/
            if (!string.IsNullOrWhiteSpace(xDescPlano))
            {
                // With a plan description the tile shows two lines: the name at the bottom of row
                // 0 and the plan at the top of row 1, both in column 1.
                TextBlock vTextDescPlano = new TextBlock();
                vTextDescPlano.Name = "txtDescPlano";
                vTextDescPlano.Text = xDescPlano.ToString();
                vTextDescPlano.FontSize = 31;
                vTextDescPlano.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                vTextDescPlano.Margin = new Thickness(30, 0, 0, 0);
                vTextDescPlano.TextWrapping = TextWrapping.NoWrap;
                vTextDescPlano.VerticalAlignment = VerticalAlignment.Top;
                vTextDescPlano.TextTrimming = TextTrimming.CharacterEllipsis;
                vGridH.Children.Add(vTextDescPlano);
                Grid.SetRow(vTextDescPlano, 1);
                Grid.SetColumn(vTextDescPlano, 1);
            }
            else
            {
                // Without a plan, the name spans both rows, is centred and grows from 35 to 40.
                // The SetRow(0) further down leaves this span in place.
                Grid.SetRowSpan(vTextDescPagamento, 2);
                vTextDescPagamento.VerticalAlignment = VerticalAlignment.Center;
                vTextDescPagamento.FontSize = 40;
            }

            /*Texto Adicional*/
            if (!string.IsNullOrEmpty(xInfAdic))
            {
                // The extra-info strip adds a third row (index 2) with Auto height. It spans both
                // columns under everything else and is tinted by a 0.4-opacity copy of
                // Terciaria_ModalBackground.
                RowDefinition vRow_xInfAdicional = new RowDefinition();
                vRow_xInfAdicional.Height = GridLength.Auto;
                vGridH.RowDefinitions.Add(vRow_xInfAdicional);

                var clCor = ((SolidColorBrush)FindResource("Terciaria_ModalBackground")).Clone();
                clCor.Opacity = 0.4;

                TextBlock vText_xInfAdicional = new TextBlock();
                vText_xInfAdicional.Background = clCor;
                vText_xInfAdicional.Text = xInfAdic;
                vText_xInfAdicional.FontSize = 25;
                vText_xInfAdicional.FontStyle = FontStyles.Italic;
                vText_xInfAdicional.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
                vText_xInfAdicional.Padding = new Thickness(10, 10, 10, 10);
                vText_xInfAdicional.TextWrapping = TextWrapping.NoWrap;
                vText_xInfAdicional.TextTrimming = TextTrimming.CharacterEllipsis;
                vGridH.Children.Add(vText_xInfAdicional);
                Grid.SetRow(vText_xInfAdicional, 2);
                Grid.SetColumn(vText_xInfAdicional, 0);
                Grid.SetColumnSpan(vText_xInfAdicional, 2);
            }

            /*Função Teclado*/
            if (xFTeclado > 0)
            {
                // A positive xFTeclado adds a 110-wide label in column 0 that spans rows 0 and 1;
                // for example, 5 shows "F5". Zero or a negative value adds nothing and leaves
                // column 0 empty.
                var vTextColGrid = new Grid();
                vTextColGrid.Width = 110;
                vGridH.Children.Add(vTextColGrid);

                TextBlock vTextFTeclado = new TextBlock();
                vTextFTeclado.Text = "F" + xFTeclado.ToString();
                vTextFTeclado.FontSize = 54;
                vTextFTeclado.FontWeight = FontWeights.Bold;
                vTextFTeclado.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                vTextFTeclado.TextWrapping = TextWrapping.NoWrap;
                vTextFTeclado.HorizontalAlignment = HorizontalAlignment.Center;
                vTextFTeclado.VerticalAlignment = VerticalAlignment.Center;
                vTextColGrid.Children.Add(vTextFTeclado);
                Grid.SetRow(vTextColGrid, 0);
                Grid.SetColumn(vTextColGrid, 0);
                Grid.SetRowSpan(vTextColGrid, 2);
            }


            /*Propriedades do Grid*/
            Grid.SetRow(vTextDescPagamento, 0);
            // The name's row and column are set last, after any row-span change above, and setting
            // them does not reset that span.
            Grid.SetColumn(vTextDescPagamento, 1);

            vButton.Content = vGridH;

            return vButton;
        }

        /// <summary>
        /// Executa ao Clicar na Seleçao da forma de Pagamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFPagPlano_Click(object sender, RoutedEventArgs e)
        {
            // The sender is cast directly, so this handler must only be attached to Button
            // instances such as the tiles from RetornaGridRegistro_Opcao.
            var vButton = (Button)sender;

            // The highlight moves first, with no scroll viewer passed. The tile is then handed to
            // SelecionarPagamentoPlano, and Registro_Display redraws.
            FocarBotaoNoGrid(GridScrollFPags, null, vButton);

            SelecionarPagamentoPlano(vButton);
            Registro_Display();
        }

        private void btnPlanoAgrupado_Click(object sender, RoutedEventArgs e)
        {
            var vButton = (Button)sender;

            // This follows the same sequence as btnFPagPlano_Click, but the highlight is placed
            // inside GridScrollPlanos and ScrollPlanos is passed as the scroll viewer.
            FocarBotaoNoGrid(GridScrollPlanos, ScrollPlanos, vButton);

            SelecionarPagamentoPlano(vButton);
            Registro_Display();
        }

        private void btnOpcaoParcelamento_Click(object sender, RoutedEventArgs e)
        {
            // GridScrollParcelamento.Tag holds the currently selected installment button. Its
            // highlight is removed before the sender gets one, and the sender then becomes the new
            // Tag.
            Configuracoes.Grid_PDV.RetiraFocusRegistro(GridScrollParcelamento.Tag as Button);
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollParcelamento, GridScrollParcelamento, sender as Button, true, this);
            GridScrollParcelamento.Tag = sender as Button;
            // If the sender is not a Button, the "as" cast gives null and Tag becomes null, so no
            // installment recalculation or redraw happens.
            if (GridScrollParcelamento.Tag != null)
            {
                Registro_CalcularParcSelecionado();
                Registro_Display();
            }
        }

        private void btCancelarPagamento_Click(object sender, RoutedEventArgs e)
        {
            // The cancel button's parent is the content grid, and that grid's parent is the row
            // button built by RetornaGridReg_Pagamento. The outer row button, not the cancel
            // button, is passed on, so changing that nesting breaks this cast chain.
            Registro_CancelarPagamentoSelecionado((Button)((Grid)((Button)sender).Parent).Parent);
        }

        #region [ Registro - Parcelamento ]

        private Button RetornaGridRegistro_Parcelamento(int Qtde_Parc, string xDescricao, string xInfAdic, System.Data.DataRow xRow)
        {
            // Builds one installment-option tile. It has a star row of at least 70 for the wrapped
            // description and an Auto row for optional extra info, and each click on it goes to
            // btnOpcaoParcelamento_Click.
            Button vButton = new Button();

            /*Removendo Foco*/
            vButton.Focusable = false;

            // The name comes from the IdPagamento and IdPlano fields, not from Qtde_Parc, so all
            // tiles built for the same payment and plan share one name.
            vButton.Name = ("Button" + IdPagamento.ToString() + "-" + this.IdPlano.ToString()).ToString().Replace("-", "");
            vButton.Background = (Brush)FindResource("Terciaria_Background");
            vButton.Margin = new Thickness(0, 0, 0, 0);
            vButton.Padding = new Thickness(0);
            // Tag points at GridScrollParcelamento, the grid whose own Tag
            // btnOpcaoParcelamento_Click uses to track the selection.
            vButton.Tag = GridScrollParcelamento;
            vButton.Template = (ControlTemplate)FindResource("BotaoPadrao");
            vButton.OverridesDefaultStyle = true;
            vButton.MinHeight = 70;
            vButton.MaxHeight = 120;
            vButton.Click += btnOpcaoParcelamento_Click;
            vButton.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            vButton.BorderThickness = new Thickness(3);

            vButton.ToolTip = "Clique para Selecionar esta Opção de Pagamento";
            vButton.Cursor = Cursors.Hand;
            vButton.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            vButton.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid vGridH = new Grid();
            vGridH.Margin = new Thickness(-1);

            RowDefinition vRowH;
            vRowH = new RowDefinition();
            // Row 0 takes the remaining height but never less than 70. Row 1 is Auto and stays
            // empty unless extra info is given.
            vRowH.MinHeight = 70;
            vRowH.Height = new GridLength(1, GridUnitType.Star);
            vGridH.RowDefinitions.Add(vRowH);

            vRowH = new RowDefinition();
            vRowH.Height = GridLength.Auto;
            vGridH.RowDefinitions.Add(vRowH);

            ColumnDefinition vColumn;
            vColumn = new ColumnDefinition();
            vColumn.Width = new GridLength(1, GridUnitType.Star);
            vGridH.ColumnDefinitions.Add(vColumn);

            // This hidden block stores the installment count as text, with the DataRow in its Tag.
            TextBlock vTextId_Pagamento = new TextBlock();
            vTextId_Pagamento.Tag = xRow;
            vTextId_Pagamento.Text = Qtde_Parc.ToString();
            vTextId_Pagamento.Visibility = Visibility.Collapsed;
            vGridH.Children.Add(vTextId_Pagamento);

            TextBlock vTextDescPagamento = new TextBlock();
            vTextDescPagamento.Text = xDescricao;
            vTextDescPagamento.FontSize = 30;
            vTextDescPagamento.Name = "TxtDescPagamento";
            vTextDescPagamento.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            vTextDescPagamento.Margin = new Thickness(10, 0, 10, 0);
            vTextDescPagamento.Padding = new Thickness(10, 15, 0, 15);

            // Unlike the payment-option tile, this description wraps onto more lines instead of
            // being trimmed with an ellipsis.
            vTextDescPagamento.TextWrapping = TextWrapping.Wrap;
            vTextDescPagamento.TextAlignment = TextAlignment.Left;
            vTextDescPagamento.VerticalAlignment = VerticalAlignment.Center;
            vTextDescPagamento.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            vGridH.Children.Add(vTextDescPagamento);

            /*Texto Adicional*/
            if (xInfAdic.Length > 0)
            {
                // xInfAdic must not be null, because its Length is read; an empty string skips the
                // strip. When present, the text sits in row 1 under the description.
                SolidColorBrush vBrush_xInfAdicional = ((SolidColorBrush)FindResource("Terciaria_ModalBackground")).Clone();
                vBrush_xInfAdicional.Opacity = 0.4;

                TextBlock vText_UltimoCupom = new TextBlock();
                vText_UltimoCupom.Background = vBrush_xInfAdicional;
                vText_UltimoCupom.Text = xInfAdic;
                vText_UltimoCupom.FontSize = 20;
                vText_UltimoCupom.Name = "txtInfAdic";
                vText_UltimoCupom.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                vText_UltimoCupom.Margin = new Thickness(0, 0, 0, 0);
                vText_UltimoCupom.Padding = new Thickness(20, 5, 20, 5);
                vText_UltimoCupom.TextWrapping = TextWrapping.NoWrap;
                vText_UltimoCupom.TextTrimming = TextTrimming.CharacterEllipsis;
                vGridH.Children.Add(vText_UltimoCupom);
                Grid.SetRow(vText_UltimoCupom, 1);
                Grid.SetColumn(vText_UltimoCupom, 0);
            }

            /*Propriedades do Grid*/
            Grid.SetRow(vTextDescPagamento, 0);
            Grid.SetColumn(vTextDescPagamento, 0);

            vButton.Content = vGridH;

            return vButton;
        }

        #endregion

        #region [ Registro - Pagamento ]

        private Button RetornaGridReg_Pagamento(int xIndex, Guid? xIdFaturaPag, string xDescPlano, int xQtdParcelas, decimal xValor, string numCartao, string bandeira, int indStatus)
        {
            // Builds the row for one recorded payment. It shows the installment count, plan,
            // formatted value and optional card line, plus an inner "X" button that cancels the
            // payment through btCancelarPagamento_Click.
            Button vButton = new Button();

            /*Removendo Foco*/
            vButton.Focusable = false;

            // The name is built from xIdFaturaPag with its hyphens removed; a null id gives just
            // "BtCancelarPagamento".
            vButton.Name = ("BtCancelarPagamento" + xIdFaturaPag).Replace("-", "");
            vButton.Background = (Brush)FindResource("Terciaria_Background");
            vButton.Margin = new Thickness(0, 0, 5, 5);
            vButton.Padding = new Thickness(0);
            vButton.Tag = GridScrollPagamentosRealizados;
            vButton.Template = (ControlTemplate)FindResource("BotaoPadrao");
            vButton.OverridesDefaultStyle = true;
            vButton.Height = 55;
            vButton.ForceCursor = true;
            vButton.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            vButton.VerticalContentAlignment = VerticalAlignment.Stretch;
            // Any non-zero indStatus fades the row to 0.3, disables it and sets the No cursor.
            if (indStatus != 0)
            {
                vButton.Opacity = 0.3;
                vButton.Cursor = Cursors.No;
                vButton.IsEnabled = false;
            }

            Grid vGridH = new Grid();
            vGridH.Margin = new Thickness(-1);

            RowDefinition vRowH;
            vRowH = new RowDefinition();
            // The rows split the height 100:90. The columns are Auto for the count, star for the
            // plan, Auto for the value and Auto for the cancel button.
            vRowH.Height = new GridLength(100, GridUnitType.Star);
            vGridH.RowDefinitions.Add(vRowH);

            vRowH = new RowDefinition();
            vRowH.Height = new GridLength(90, GridUnitType.Star);
            vGridH.RowDefinitions.Add(vRowH);

            ColumnDefinition vColumn;
            vColumn = new ColumnDefinition();
            vColumn.Width = GridLength.Auto;
            vGridH.ColumnDefinitions.Add(vColumn);

            vColumn = new ColumnDefinition();
            vColumn.Width = new GridLength(1, GridUnitType.Star);
            vGridH.ColumnDefinitions.Add(vColumn);

            vColumn = new ColumnDefinition();
            vColumn.Width = GridLength.Auto;
            vGridH.ColumnDefinitions.Add(vColumn);

            vColumn = new ColumnDefinition();
            vColumn.Width = GridLength.Auto;
            vGridH.ColumnDefinitions.Add(vColumn);

            TextBlock vTextId_FaturaPag = new TextBlock();
            // A null xIdFaturaPag gives an empty string here, because a null Nullable<Guid>
            // formats as "".
            vTextId_FaturaPag.Text = xIdFaturaPag.ToString();
            vTextId_FaturaPag.Visibility = Visibility.Collapsed;
            vGridH.Children.Add(vTextId_FaturaPag);

            TextBlock vTextQtdParcelas = new TextBlock();
            // For example, 3 installments show as "3x".
            vTextQtdParcelas.Text = xQtdParcelas.ToString() + "x";
            vTextQtdParcelas.FontSize = 26;
            vTextQtdParcelas.FontWeight = FontWeights.Bold;
            vTextQtdParcelas.Name = "txtQtdParcelas";
            vTextQtdParcelas.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            vTextQtdParcelas.TextWrapping = TextWrapping.NoWrap;
            vTextQtdParcelas.TextTrimming = TextTrimming.CharacterEllipsis;
            vTextQtdParcelas.VerticalAlignment = VerticalAlignment.Center;
            vTextQtdParcelas.Margin = new Thickness(10, 0, 0, 0);
            vGridH.Children.Add(vTextQtdParcelas);

            TextBlock vTextDescPlano = new TextBlock();
            vTextDescPlano.Text = xDescPlano;
            vTextDescPlano.FontSize = 26;
            vTextDescPlano.Name = "TxtDescPlano";
            vTextDescPlano.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            vTextDescPlano.TextWrapping = TextWrapping.NoWrap;
            vTextDescPlano.TextTrimming = TextTrimming.CharacterEllipsis;
            vTextDescPlano.VerticalAlignment = VerticalAlignment.Center;
            vTextDescPlano.Margin = new Thickness(20, 0, 0, 0);
            vGridH.Children.Add(vTextDescPlano);

            TextBlock vTextValor = new TextBlock();
            // The value text is formatted by Configuracoes.RetornaValor with 2 decimals and
            // right-aligned in column 2.
            vTextValor.Text = Configuracoes.RetornaValor(xValor, 2);
            vTextValor.FontSize = 26;
            vTextValor.FontWeight = FontWeights.Bold;
            vTextValor.Name = "TxtVPagamento";
            vTextValor.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            vTextValor.Margin = new Thickness(0, 0, 10, 0);
            vTextValor.VerticalAlignment = VerticalAlignment.Center;
            vTextValor.TextWrapping = TextWrapping.NoWrap;
            vTextValor.TextTrimming = TextTrimming.CharacterEllipsis;
            vTextValor.TextAlignment = TextAlignment.Right;
            vGridH.Children.Add(vTextValor);


            TextBlock txtCancelarPagamento = new TextBlock();
            txtCancelarPagamento.Text = "X";
            txtCancelarPagamento.FontSize = 26;
            txtCancelarPagamento.FontWeight = FontWeights.Bold;
            txtCancelarPagamento.Name = "txtCancelarPagamento";
            txtCancelarPagamento.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            txtCancelarPagamento.Margin = new Thickness(0, 0, 10, 0);
            txtCancelarPagamento.VerticalAlignment = VerticalAlignment.Center;
            txtCancelarPagamento.TextWrapping = TextWrapping.NoWrap;
            txtCancelarPagamento.TextTrimming = TextTrimming.CharacterEllipsis;
            txtCancelarPagamento.TextAlignment = TextAlignment.Right;

            Button btCancelarPagamento = new Button();
            // This name uses the IdPagamento field, while the row button's name uses xIdFaturaPag.
            btCancelarPagamento.Name = ("BtCancelarPagamento" + IdPagamento.ToString()).ToString().Replace("-", "");
            btCancelarPagamento.Background = (Brush)FindResource("Terciaria_Background");
            btCancelarPagamento.Margin = new Thickness(0, 0, 5, 5);
            btCancelarPagamento.Padding = new Thickness(0);
            btCancelarPagamento.Tag = GridScrollPagamentosRealizados;
            btCancelarPagamento.Template = (ControlTemplate)FindResource("BotaoPadrao");
            btCancelarPagamento.OverridesDefaultStyle = true;
            btCancelarPagamento.Height = 55;
            btCancelarPagamento.ForceCursor = true;
            btCancelarPagamento.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            btCancelarPagamento.VerticalContentAlignment = VerticalAlignment.Stretch;
            btCancelarPagamento.Cursor = Cursors.Hand;
            // The cancel button is placed in the row below through its grid position.
            // It is added to vGridH.Children so the row displays it.
            btCancelarPagamento.Content = txtCancelarPagamento;
            vGridH.Children.Add(btCancelarPagamento);
            // Only payments with indStatus 0 get the cancel handler. For any other status the
            // whole row, including this button, is disabled.
            if (indStatus == 0)
            {
                btCancelarPagamento.Click += btCancelarPagamento_Click;
            }
            Grid.SetColumn(vTextDescPlano, 1);

            Grid.SetRow(vTextValor, 0);
            Grid.SetColumn(vTextValor, 2);

            // The cancel button takes column 3 from row 0 across both rows, so it stays at the
            // right edge whether or not a card line is shown.
            Grid.SetRow(btCancelarPagamento, 0);
            Grid.SetColumn(btCancelarPagamento, 3);
            Grid.SetRowSpan(btCancelarPagamento, 2);

            Grid.SetColumn(vTextQtdParcelas, 0);

            // The card line appears when either the brand or the number is present, as "bandeira -
            // numCartao" across columns 0 to 2 in row 1. If one part is empty, the " - " separator
            // still shows.
            if (!string.IsNullOrWhiteSpace(numCartao) || !string.IsNullOrWhiteSpace(bandeira))
            {
                TextBlock vTextDadosCartao = new TextBlock();
                vTextDadosCartao.Text = bandeira + " - " + numCartao;
                vTextDadosCartao.FontSize = 20;
                vTextDadosCartao.Name = "txtCartao";
                vTextDadosCartao.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
                vTextDadosCartao.TextWrapping = TextWrapping.NoWrap;
                vTextDadosCartao.TextTrimming = TextTrimming.CharacterEllipsis;
                vTextDadosCartao.VerticalAlignment = VerticalAlignment.Center;
                vTextDadosCartao.Margin = new Thickness(10, 0, 0, 0);
                vGridH.Children.Add(vTextDadosCartao);
                Grid.SetRow(vTextDadosCartao, 1);
                Grid.SetColumn(vTextDadosCartao, 0);
                Grid.SetColumnSpan(vTextDadosCartao, 3);
            }
            else
            {
                // With no card data, the count, plan and value span both rows and centre
                // vertically in the full height.
                Grid.SetRowSpan(vTextQtdParcelas, 2);
                Grid.SetRowSpan(vTextDescPlano, 2);
                Grid.SetRowSpan(vTextValor, 2);
            }

            vButton.Content = vGridH;

            return vButton;
        }

        #endregion


        /// <summary>
        /// Sets up the control once: it builds the XAML tree, hooks image recolouring, applies
        /// theme colours to the action buttons, creates the TEF handler and subscribes to the
        /// events of the child controls.
        /// </summary>
        public FinalizarVenda()
        {
            // InitializeComponent must run first, because it creates the named elements
            // (ImgVoltar, BtnFinalizar, CtrlQrCode and others) that every following line uses.
            InitializeComponent();


            // Each image recolours itself on Loaded through Cor_PDV. ImgVoltarParc,
            // ImgVoltarPlanos and ImgVoltarAut use the Primaria handler, and the rest use the
            // Terciaria one.
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgAlterarDesconto.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgAlterarAcrescimo.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgDividirPag.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgDescAcresc.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgDivisao.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgLimpar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgFinalizar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgAtualizar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            ImgParcConfirmar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgVoltarParc.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            ImgVoltarPlanos.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
            ImgVoltarAut.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;

            // A null clCores argument is passed to InicializarCores.
            Configuracoes.Cor_PDV.InicializarCores(this, (clCores)null);

            // The resources are read after InicializarCores, so any change it made to them is
            // seen. BtnFinalizar and BtnParcConfirmar share the hue-120 variant of
            // Terciaria_DestaqueBackground, and BtnRefazerFPag gets the hue-0 variant.
            var vBrush = ((SolidColorBrush)FindResource("Terciaria_DestaqueBackground"));
            var vBrushH = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(vBrush.Color, 120));
            var vBrushH3 = new SolidColorBrush(Configuracoes.Cor_PDV.AplicarHue(vBrush.Color, 0));

            loadingTela.Fill = (SolidColorBrush)FindResource("Primaria_ImageColor");
            BtnFinalizar.Background = vBrushH;
            BtnParcConfirmar.Background = vBrushH;
            BtnRefazerFPag.Background = vBrushH3;

            // QtdPessoas starts at 1.
            QtdPessoas = 1;

            // One clTef instance is created per control. Its transaction-finished, status-changed
            // and record-return events are routed to this control's TEF handlers.
            tef = new clTef();

            tef.OnFinalizouTransacao += TEF_OnFinalizouTransacao;
            tef.OnStatusTEFAlterado += TEF_OnStatus;
            tef.OnGravarRetornoTransacao += TEF_OnGravarRetornoTransacao;

            // The QR code, voucher, add-voucher and gift-copy child controls report closing,
            // transaction saving, virtual-keyboard requests and generated vouchers back through
            // these events. They are subscribed only here, once per control instance.
            CtrlQrCode.OnFechar += CtrlQrCode_OnFechar;
            CtrlQrCode.OnGravarTransacao += CtrlQrCode_OnGravarTransacao;

            CtrlFinalizarVale.OnFechar += CtrlFinalizarVale_OnFechar;
            CtrlFinalizarVale.OnGravarTransacao += CtrlFinalizarVale_OnGravarTransacao;
            CtrlFinalizarVale.OnTecladoVirtual += CtrlFinalizarVale_OnTecladoVirtual;
            CtrlAdicionarVale.OnFechar += CtrlAdicionarVale_OnFechar;
            CtrlAdicionarVale.OnTecladoVirtual += CtrlAdicionarVale_OnTecladoVirtual;
            CtrlAdicionarVale.OnValeGerado += CtrlAdicionarVale_OnValeGerado;
            CtrlViaPresente.OnFechar += CtrlViaPresente_OnFechar;
        }


    }
}
