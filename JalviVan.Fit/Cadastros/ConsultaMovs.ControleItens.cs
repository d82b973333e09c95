/*
 * Builds the clickable cards that ConsultaMovs shows for movement items, entirely in code. One
 * method makes a detailed card: a print button, the cash register number, the document number, the
 * status and the date, next to the product, quantity, value and profit. The other makes a slimmer
 * card with only code, product, quantity, value and profit. Both take their colors from the status
 * through Registro_RetFontColorStatus and Registro_RetColorStatus, apply the "BotaoPadrao"
 * template and place text on a grid of six equal rows. Both return null instead of throwing when
 * any step fails, so callers must check the result before adding it to the screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Cadastros
{
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Returns a card of fixed height for one item of a movement, or null if any step throws.
        /// Failures include a missing "BotaoPadrao" resource, a fontColor that is not a
        /// SolidColorBrush when xStatus is 3, and a negative xSeqId, which yields a name such as
        /// "btnPrincipalItem-1" that WPF rejects as an element name. Every text element reads its
        /// color from fontColor, so the status alone decides the palette of the card.
        /// </summary>
        private Button RetornaControlePrincipalItem(int xSeqId, Guid? xIdPedido,
            string xTpMov, int xStatus, string xDescStatus, int xNumCaixa, int xNNF, DateTime xData,
            int xNItem, string xCodProd, string xDescProd,
            decimal xQtdItens, string xMedida, decimal xVProd,
            decimal xPercLucro, decimal xVLucro)
        {
            try
            {
                // Both brushes are resolved once and reused by the card background, the print
                // button background and border, and every text block.
                Brush fontColor = this.Registro_RetFontColorStatus(xStatus);
                Brush backColor = Registro_RetColorStatus(xStatus);

                // Button
                Button Button_btnPrincipal = new Button();
                // The name carries xSeqId, so cards built with different sequence numbers get
                // distinct element names; two cards built with the same xSeqId get the same name.
                Button_btnPrincipal.Name = "btnPrincipalItem" + xSeqId.ToString();
                Button_btnPrincipal.Focusable = false;
                // An alpha of 1 out of 255 makes the button's own foreground almost fully
                // transparent; the text does not depend on it, because each text block sets its
                // Foreground to fontColor.
                Button_btnPrincipal.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                Button_btnPrincipal.Background = backColor;
                Button_btnPrincipal.Margin = new Thickness(0, 0, 4, 4);
                Button_btnPrincipal.Padding = new Thickness(0, 0, 0, 0);
                // Tag holds the GridVendas element, not item data; the order identifier travels on
                // the print button's Tag instead.
                Button_btnPrincipal.Tag = this.GridVendas;
                Button_btnPrincipal.Template = (ControlTemplate)FindResource("BotaoPadrao");
                // With OverridesDefaultStyle set, the theme's default button style is skipped, so
                // only the template and the properties set here shape the button.
                Button_btnPrincipal.OverridesDefaultStyle = true;
                Button_btnPrincipal.BorderThickness = new Thickness(2);
                Button_btnPrincipal.Cursor = Cursors.Hand;
                // Height is fixed at 60 here, while the grouped card only sets MinHeight and can
                // grow.
                Button_btnPrincipal.Height = 60;
                Button_btnPrincipal.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                Button_btnPrincipal.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid Grid_Button_btnPrincipal = new Grid();
                // A margin of -1 lets the grid extend one pixel past the button's content area on
                // every side.
                Grid_Button_btnPrincipal.Margin = new Thickness(-1);

                // Six equal star rows split the card into bands; each text block picks a range
                // with SetRow and SetRowSpan, where rows 0–2 form the top half and rows 3–5 the
                // bottom half.
                RowDefinition rowDefinition1 = new RowDefinition();
                rowDefinition1.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition2 = new RowDefinition();
                rowDefinition2.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition3 = new RowDefinition();
                rowDefinition3.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition4 = new RowDefinition();
                rowDefinition4.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition5 = new RowDefinition();
                rowDefinition5.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition6 = new RowDefinition();
                rowDefinition6.Height = new GridLength(1, GridUnitType.Star);

                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition1);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition2);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition3);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition4);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition5);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition6);

                // Columns: 0 is 55 pixels, holding the 46-pixel print button plus its 1-pixel
                // margins; 1 fits the register label; 2 fits the document and date lines with at
                // least 80; 3 takes whatever width is left; 4 holds the quantity with at least
                // 150; 5 holds value and profit with at least 250. Since columns 4 and 5 alone
                // need 400 pixels, a narrow card squeezes column 3 first, and its text is cut with
                // an ellipsis.
                ColumnDefinition columnDefinition1 = new ColumnDefinition();

                columnDefinition1.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition columnDefinition2 = new ColumnDefinition();
                columnDefinition2.Width = GridLength.Auto;

                ColumnDefinition columnDefinition3 = new ColumnDefinition();
                columnDefinition3.Width = GridLength.Auto;
                columnDefinition3.MinWidth = 80;
                ColumnDefinition columnDefinition4 = new ColumnDefinition();
                columnDefinition4.Width = new GridLength(1, GridUnitType.Star);

                ColumnDefinition columnDefinition5 = new ColumnDefinition();
                columnDefinition5.Width = GridLength.Auto;
                columnDefinition5.MinWidth = 150;

                ColumnDefinition columnDefinition6 = new ColumnDefinition();
                columnDefinition6.Width = GridLength.Auto;
                columnDefinition6.MinWidth = 250;

                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition1);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition2);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition3);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition4);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition5);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition6);


                Button Button_btnImprimir = new Button();

                Image img = new Image();

                img.Margin = new Thickness(0, 0, 0, 0);
                img.VerticalAlignment = VerticalAlignment.Center;
                // The printer icon is loaded from the application's packed resources through a
                // pack URI.
                img.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Impressora.png"));
                // Status 3 gets the icon recolored at once with the status text color; the cast to
                // SolidColorBrush throws for any other brush type, which the catch turns into a
                // null card. Every other status hooks Configuracoes.Cor_PDV.ImageSecundaria_Loaded
                // to the image's Loaded event.
                if (xStatus == 3)
                    img.Source = Configuracoes.Cor_PDV.MontarImagem((BitmapSource)img.Source, ((SolidColorBrush)fontColor).Color);
                else
                    img.Loaded += new RoutedEventHandler(Configuracoes.Cor_PDV.ImageSecundaria_Loaded);

                img.Width = 32;
                img.Height = 32;
                img.HorizontalAlignment = HorizontalAlignment.Center;

                Button_btnImprimir.Content = img;
                Button_btnImprimir.Padding = new Thickness(0);
                Button_btnImprimir.FontSize = 15;
                Button_btnImprimir.Opacity = 0.9;
                Button_btnImprimir.Focusable = false;
                Button_btnImprimir.Width = 46;
                Button_btnImprimir.Template = (ControlTemplate)FindResource("BotaoPadrao");
                Button_btnImprimir.Height = 46;
                Button_btnImprimir.Margin = new Thickness(1);
                // Background and border both use backColor and the border thickness is 0, so the
                // print button blends into the card and only the icon stands out.
                Button_btnImprimir.Background = backColor;
                Button_btnImprimir.BorderThickness = new Thickness(0);
                Button_btnImprimir.VerticalContentAlignment = VerticalAlignment.Center;
                Button_btnImprimir.HorizontalContentAlignment = HorizontalAlignment.Center;
                Button_btnImprimir.BorderBrush = backColor;
                Button_btnImprimir.Visibility = System.Windows.Visibility.Visible;
                Button_btnImprimir.HorizontalAlignment = HorizontalAlignment.Right;
                // BtnImprimir_Click gets the order identifier through Tag; xIdPedido is a nullable
                // Guid, so a card built with null carries a null Tag.
                Button_btnImprimir.Tag = xIdPedido;
                Button_btnImprimir.Click += BtnImprimir_Click;

                Grid.SetRow(Button_btnImprimir, 0);
                // Spanning all six rows with a fixed height of 46 leaves the button vertically
                // centered in column 0.
                Grid.SetRowSpan(Button_btnImprimir, 6);
                Grid.SetColumn(Button_btnImprimir, 0);
                Grid_Button_btnPrincipal.Children.Add(Button_btnImprimir);

                TextBlock TextBlock_Caixa = new TextBlock();
                // The register number is padded to three digits: 7 becomes "007" and 42 becomes
                // "042", while 1234 keeps all four digits. The label reads "CAIXA" on one line and
                // the number on the next.
                TextBlock_Caixa.Inlines.Add(new Run("CAIXA" + System.Environment.NewLine + xNumCaixa.ToString("000")));
                TextBlock_Caixa.FontSize = 20;
                TextBlock_Caixa.FontWeight = FontWeights.Bold;
                TextBlock_Caixa.Foreground = fontColor;
                TextBlock_Caixa.Margin = new Thickness(20, 0, 20, 0);
                TextBlock_Caixa.TextAlignment = TextAlignment.Center;
                TextBlock_Caixa.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Caixa);

                TextBlock TextBlock_NroNF = new TextBlock();
                // The movement type labels the number, with the number in bold; for example, type
                // "X" and number 123 show "X: 123".
                TextBlock_NroNF.Inlines.Add(new Run(xTpMov + ": "));
                TextBlock_NroNF.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                TextBlock_NroNF.Foreground = fontColor;
                TextBlock_NroNF.TextAlignment = TextAlignment.Left;
                TextBlock_NroNF.VerticalAlignment = VerticalAlignment.Top;
                TextBlock_NroNF.Margin = new Thickness(10, 0, 10, 0);
                TextBlock_NroNF.FontSize = 17;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_NroNF);

                TextBlock TextBlock_Data = new TextBlock();
                // The status description is bold and followed by the date. The pattern "dd/MM
                // HH:mm" shows day, month and 24-hour time without the year, so 5 March at 14:30
                // becomes "05/03 14:30", with "/" replaced by the current culture's date
                // separator.
                TextBlock_Data.Inlines.Add(new Bold(new Run(xDescStatus + " - ")));
                TextBlock_Data.Inlines.Add(new Run(xData.ToString("dd/MM HH:mm")));
                TextBlock_Data.FontSize = 17;
                TextBlock_Data.Foreground = fontColor;
                TextBlock_Data.Margin = new Thickness(10, 5, 10, 0);
                TextBlock_Data.TextAlignment = TextAlignment.Center;
                TextBlock_Data.VerticalAlignment = VerticalAlignment.Bottom;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Data);

                //--- Item

                TextBlock TextBlock_NumeroItem = new TextBlock();
                // Item number and code share one line, separated by three spaces: item 2 with code
                // "A1" shows "Item: 2   Código: A1". A null or empty code shows a bold "Sem
                // Código" instead.
                TextBlock_NumeroItem.Inlines.Add(new Run("Item: "));
                TextBlock_NumeroItem.Inlines.Add(new Bold(new Run(xNItem.ToString())));
                TextBlock_NumeroItem.Inlines.Add(new Run("   "));
                if (string.IsNullOrEmpty(xCodProd))
                {
                    TextBlock_NumeroItem.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    TextBlock_NumeroItem.Inlines.Add(new Run("Código: "));
                    TextBlock_NumeroItem.Inlines.Add(new Bold(new Run(xCodProd)));
                }
                TextBlock_NumeroItem.FontSize = 15;
                TextBlock_NumeroItem.Foreground = fontColor;
                TextBlock_NumeroItem.Margin = new Thickness(30, 0, 10, 0);
                TextBlock_NumeroItem.TextWrapping = TextWrapping.NoWrap;
                // NoWrap with CharacterEllipsis keeps each label on one line and cuts long text
                // with an ellipsis when its column is too narrow.
                TextBlock_NumeroItem.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock_NumeroItem.VerticalAlignment = VerticalAlignment.Bottom;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_NumeroItem);

                TextBlock TextBlock_Produto = new TextBlock();
                TextBlock_Produto.Inlines.Add(new Run(xDescProd));
                TextBlock_Produto.FontSize = 21;
                TextBlock_Produto.Foreground = fontColor;
                // The -5 top margin pulls the description up toward the midline, close to the item
                // line above it.
                TextBlock_Produto.Margin = new Thickness(30, -5, 10, 0);
                TextBlock_Produto.TextWrapping = TextWrapping.NoWrap;
                TextBlock_Produto.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock_Produto.VerticalAlignment = VerticalAlignment.Top;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Produto);

                TextBlock TextBlock_Quantidade = new TextBlock();
                // A quantity of 0 gives "Nenhum Item" with no unit. Exactly 1 gives "1 " plus the
                // unit without calling RetornaQuantidade; for example, 1 with "UN" shows "1 UN".
                // Any other value, fractions included, is formatted by
                // Configuracoes.RetornaQuantidade and followed by a space and the unit.
                TextBlock_Quantidade.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 " + xMedida : Configuracoes.RetornaQuantidade(xQtdItens) + " " + xMedida;
                TextBlock_Quantidade.FontSize = 21;
                TextBlock_Quantidade.Foreground = fontColor;
                TextBlock_Quantidade.Margin = new Thickness(15, 0, 15, 0);
                TextBlock_Quantidade.TextAlignment = TextAlignment.Right;
                TextBlock_Quantidade.TextWrapping = TextWrapping.NoWrap;
                TextBlock_Quantidade.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock_Quantidade.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Quantidade);

                TextBlock txtValor = new TextBlock();
                // The item value is formatted by Configuracoes.RetornaValor with 2 as its second
                // argument; the profit amount below goes through the same call.
                txtValor.Text = Configuracoes.RetornaValor(xVProd, 2);
                txtValor.FontSize = 26;
                txtValor.FontWeight = FontWeights.Bold;
                txtValor.Foreground = fontColor;
                txtValor.Margin = new Thickness(15, 0, 15, 0);
                txtValor.TextAlignment = TextAlignment.Right;
                txtValor.TextWrapping = TextWrapping.NoWrap;
                txtValor.TextTrimming = TextTrimming.CharacterEllipsis;
                txtValor.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(txtValor);

                TextBlock txtLucro = new TextBlock();
                // The profit line joins the amount with the percentage. F2 gives the percentage
                // two decimals under the current culture, so 12.5 shows as "12.50" or "12,50"
                // depending on the decimal separator.
                txtLucro.Text = $"Lucro: {Configuracoes.RetornaValor(xVLucro, 2)} ({xPercLucro.ToString("F2")}%)";
                txtLucro.FontSize = 14;
                txtLucro.Foreground = fontColor;
                txtLucro.Margin = new Thickness(15, 0, 15, 0);
                // The 10-pixel bottom padding lifts the profit text inside its two-row band.
                txtLucro.Padding = new Thickness(0, 0, 0, 10);
                txtLucro.TextAlignment = TextAlignment.Right;
                txtLucro.TextWrapping = TextWrapping.NoWrap;
                txtLucro.TextTrimming = TextTrimming.CharacterEllipsis;
                txtLucro.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(txtLucro);

                // TextBlock End
                Grid.SetRow(TextBlock_Caixa, 0);
                // The date spans rows 0–2 aligned to the bottom, and the document line spans rows
                // 3–5 aligned to the top, so the two meet at the card's midline. The item line and
                // the description in column 3 pair the same way. The register label and the
                // quantity span all six rows and sit centered.
                Grid.SetRow(TextBlock_Data, 0);
                Grid.SetRow(TextBlock_NroNF, 3);
                Grid.SetRow(TextBlock_NumeroItem, 0);
                // The description starts at row 3 with a span of 6; only three rows remain, so the
                // grid limits it to rows 3–5.
                Grid.SetRow(TextBlock_Produto, 3);
                Grid.SetRow(TextBlock_Quantidade, 0);
                Grid.SetRow(txtValor, 0);
                // In column 5 the value spans rows 0–3 and the profit rows 4–5, which puts the
                // profit in the lowest third of the card.
                Grid.SetRow(txtLucro, 4);

                Grid.SetRowSpan(TextBlock_Caixa, 6);
                Grid.SetRowSpan(TextBlock_Data, 3);
                Grid.SetRowSpan(TextBlock_NroNF, 3);
                Grid.SetRowSpan(TextBlock_NumeroItem, 3);
                Grid.SetRowSpan(txtValor, 4);
                Grid.SetRowSpan(TextBlock_Quantidade, 6);
                Grid.SetRowSpan(TextBlock_Produto, 6);
                Grid.SetRowSpan(txtLucro, 2);

                Grid.SetColumn(TextBlock_Caixa, 1);
                Grid.SetColumn(TextBlock_Data, 2);
                Grid.SetColumn(TextBlock_NroNF, 2);
                Grid.SetColumn(TextBlock_NumeroItem, 3);
                Grid.SetColumn(TextBlock_Produto, 3);
                Grid.SetColumn(TextBlock_Quantidade, 4);
                Grid.SetColumn(txtValor, 5);
                Grid.SetColumn(txtLucro, 5);

                // The grid becomes the button's content; the Stretch content alignments set above
                // make it fill the card.
                Button_btnPrincipal.Content = Grid_Button_btnPrincipal;
                return Button_btnPrincipal;

            }
            catch (Exception)
            {
                // Any exception drops the partly built card and returns null, so the caller
                // receives no error detail.
                return null;
            }
        }
        /// <summary>
        /// Returns a slimmer card without the print button, register, document, date or item
        /// number: only code, description, quantity, value and profit, laid out in three columns.
        /// It shares the status colors, the template and the six-row layout with the detailed card,
        /// and it also returns null on any failure.
        /// </summary>
        private Button RetornaControlePrincipalItemAgrupado(int xSeqId,
            string xCodProd, string xDescProd,
            decimal xQtdItens, string xMedida, decimal xVProd,
            int xStatus, decimal xPercLucro, decimal xVLucro)
        {
            try
            {
                Brush fontColor = this.Registro_RetFontColorStatus(xStatus);
                Brush backColor = Registro_RetColorStatus(xStatus);

                // Button
                Button Button_btnPrincipal = new Button();
                // A different name prefix keeps these names apart from detailed-card names built
                // with the same xSeqId.
                Button_btnPrincipal.Name = "btnPrincipalItemAgrupado" + xSeqId.ToString();
                Button_btnPrincipal.Focusable = false;
                Button_btnPrincipal.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                Button_btnPrincipal.Background = backColor;
                Button_btnPrincipal.Margin = new Thickness(0, 0, 4, 4);
                Button_btnPrincipal.Padding = new Thickness(0, 0, 0, 0);
                Button_btnPrincipal.Tag = this.GridVendas;
                Button_btnPrincipal.Template = (ControlTemplate)FindResource("BotaoPadrao");
                Button_btnPrincipal.OverridesDefaultStyle = true;
                Button_btnPrincipal.BorderThickness = new Thickness(2);
                Button_btnPrincipal.Cursor = Cursors.Hand;
                // MinHeight instead of Height lets this card grow past 60 pixels when its content
                // or template asks for more.
                Button_btnPrincipal.MinHeight = 60;
                Button_btnPrincipal.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                Button_btnPrincipal.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid Grid_Button_btnPrincipal = new Grid();
                Grid_Button_btnPrincipal.Margin = new Thickness(-1);

                RowDefinition rowDefinition1 = new RowDefinition();
                rowDefinition1.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition2 = new RowDefinition();
                rowDefinition2.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition3 = new RowDefinition();
                rowDefinition3.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition4 = new RowDefinition();
                rowDefinition4.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition5 = new RowDefinition();
                rowDefinition5.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDefinition6 = new RowDefinition();
                rowDefinition6.Height = new GridLength(1, GridUnitType.Star);

                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition1);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition2);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition3);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition4);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition5);
                Grid_Button_btnPrincipal.RowDefinitions.Add(rowDefinition6);

                // Column 0 takes the width left after the quantity column (at least 150) and the
                // value column (at least 250), so code and description are the first to be trimmed
                // on narrow cards.
                ColumnDefinition columnDefinition1 = new ColumnDefinition();
                columnDefinition1.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition columnDefinition2 = new ColumnDefinition();
                columnDefinition2.Width = GridLength.Auto;
                columnDefinition2.MinWidth = 150;
                ColumnDefinition columnDefinition3 = new ColumnDefinition();
                columnDefinition3.Width = GridLength.Auto;
                columnDefinition3.MinWidth = 250;

                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition1);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition2);
                Grid_Button_btnPrincipal.ColumnDefinitions.Add(columnDefinition3);


                //--- Item
                TextBlock TextBlock_Codigo = new TextBlock();

                if (string.IsNullOrEmpty(xCodProd))
                {
                    TextBlock_Codigo.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    TextBlock_Codigo.Inlines.Add(new Run("Código: "));
                    TextBlock_Codigo.Inlines.Add(new Bold(new Run(xCodProd)));
                }
                TextBlock_Codigo.FontSize = 15;
                TextBlock_Codigo.Foreground = fontColor;
                // The code line is aligned to the bottom of rows 0–2, with a 5-pixel top margin,
                // so it sits just above the midline and the description sits just below it.
                TextBlock_Codigo.Margin = new Thickness(20, 5, 10, 0);
                TextBlock_Codigo.TextWrapping = TextWrapping.NoWrap;
                TextBlock_Codigo.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock_Codigo.VerticalAlignment = VerticalAlignment.Bottom;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Codigo);

                TextBlock TextBlock_Produto = new TextBlock();
                TextBlock_Produto.Inlines.Add(new Run(xDescProd));
                TextBlock_Produto.FontSize = 21;
                TextBlock_Produto.Foreground = fontColor;
                TextBlock_Produto.Margin = new Thickness(20, -5, 10, 0);
                TextBlock_Produto.TextWrapping = TextWrapping.NoWrap;
                TextBlock_Produto.TextTrimming = TextTrimming.CharacterEllipsis;
                // The description is bold here, while the detailed card shows it at normal weight.
                TextBlock_Produto.FontWeight = FontWeights.Bold;
                TextBlock_Produto.VerticalAlignment = VerticalAlignment.Top;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Produto);

                TextBlock TextBlock_Quantidade = new TextBlock();
                // The quantity rules match the detailed card: 0 gives "Nenhum Item", 1 gives "1 "
                // plus the unit, and any other value uses RetornaQuantidade plus the unit.
                TextBlock_Quantidade.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 " + xMedida : Configuracoes.RetornaQuantidade(xQtdItens) + " " + xMedida;
                TextBlock_Quantidade.FontSize = 21;
                TextBlock_Quantidade.Foreground = fontColor;
                TextBlock_Quantidade.Margin = new Thickness(15, 0, 15, 0);
                TextBlock_Quantidade.TextAlignment = TextAlignment.Right;
                TextBlock_Quantidade.TextWrapping = TextWrapping.NoWrap;
                TextBlock_Quantidade.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock_Quantidade.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(TextBlock_Quantidade);

                TextBlock txtValor = new TextBlock();
                txtValor.Text = Configuracoes.RetornaValor(xVProd, 2);
                txtValor.FontSize = 26;
                txtValor.FontWeight = FontWeights.Bold;
                txtValor.Foreground = fontColor;
                // The 3-pixel top margin moves the value slightly lower than on the detailed card.
                txtValor.Margin = new Thickness(15, 3, 15, 0);
                txtValor.TextAlignment = TextAlignment.Right;
                txtValor.TextWrapping = TextWrapping.NoWrap;
                txtValor.TextTrimming = TextTrimming.CharacterEllipsis;
                txtValor.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(txtValor);

                TextBlock txtLucro = new TextBlock();
                txtLucro.Text = $"Lucro: {Configuracoes.RetornaValor(xVLucro, 2)} ({xPercLucro.ToString("F2")}%)";
                txtLucro.FontSize = 14;
                txtLucro.Foreground = fontColor;
                txtLucro.Margin = new Thickness(15, 0, 15, 0);
                txtLucro.Padding = new Thickness(0, 0, 0, 10);
                txtLucro.TextAlignment = TextAlignment.Right;
                txtLucro.TextWrapping = TextWrapping.NoWrap;
                txtLucro.TextTrimming = TextTrimming.CharacterEllipsis;
                txtLucro.VerticalAlignment = VerticalAlignment.Center;
                Grid_Button_btnPrincipal.Children.Add(txtLucro);

                // TextBlock End

                Grid.SetRow(TextBlock_Codigo, 0);
                Grid.SetRow(TextBlock_Produto, 3);
                Grid.SetRow(TextBlock_Quantidade, 0);
                Grid.SetRow(txtValor, 0);
                Grid.SetRow(txtLucro, 4);

                Grid.SetRowSpan(TextBlock_Codigo, 3);
                // The description's span is set twice; the later value of 6 replaces this 3, and
                // the grid still limits it to rows 3–5.
                Grid.SetRowSpan(TextBlock_Produto, 3);
                Grid.SetRowSpan(txtValor, 4);
                Grid.SetRowSpan(TextBlock_Quantidade, 6);
                Grid.SetRowSpan(TextBlock_Produto, 6);
                Grid.SetRowSpan(txtLucro, 2);


                // Code and description share column 0, the quantity takes column 1, and the value
                // and profit share column 2, with the value in rows 0–3 and the profit in rows
                // 4–5.
                Grid.SetColumn(TextBlock_Codigo, 0);
                Grid.SetColumn(TextBlock_Produto, 0);
                Grid.SetColumn(TextBlock_Quantidade, 1);
                Grid.SetColumn(txtValor, 2);
                Grid.SetColumn(txtLucro, 2);


                Button_btnPrincipal.Content = Grid_Button_btnPrincipal;
                return Button_btnPrincipal;

            }
            catch
            {
                // The bare catch handles every exception the same way and returns null without
                // keeping the error.
                return null;
            }
        }
    }
}
