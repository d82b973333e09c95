/*
 * Builds one line of the on-screen item list as a WPF Button whose content is a four-row,
 * five-column Grid. The single method takes the item's identifiers, texts and amounts, creates a
 * TextBlock, Image or Button for each piece and adds it to the grid. It then assigns rows and
 * columns and returns the button without inserting it into any panel. Many values are held twice:
 * once as formatted display text, and once as a Tag object or a collapsed TextBlock in the same
 * grid. The delete, increase and decrease buttons are wired to click handlers of this window.
 * Brushes and the outer template come from resources looked up with FindResource.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalviVan.Fit
{
    public partial class Principal : Window
    {
        /// <summary>
        /// Returns a detached button for one item, which the caller must place. xAlterouVendedor
        /// opens a 40-pixel gap above the row and shows the seller line. For xIndPromocao, only
        /// whether it is null matters. The sign of xVDif picks the surcharge or discount wording.
        /// </summary>
        private Button RetornaGridReg_ItemProdLayoutFood(Guid? xIdProd, int xNItem, int xIdProduto, string xCProd, string xProd, string xInfAdProd, decimal xQCom, decimal xVUnCom, decimal xVProd, decimal xVDif, string xUCom, string xVendedor, bool xAlterouVendedor, Guid? xIndPromocao)
        {
            // The name is "BrdProd" followed by the Guid's hex digits with the hyphens removed,
            // because WPF names accept only letters, digits and underscores. A null xIdProd makes
            // Nullable ToString return an empty string, so the name is just "BrdProd". Tag holds a
            // reference to GridScrollProdutos.
            Button SfButton = new Button()
            {
                Name = "BrdProd" + xIdProd.ToString().Replace("-", ""),
                Focusable = false,
                Tag = GridScrollProdutos
            };

            // When the seller changed, the row gets 40 pixels of space above it instead of 5. The
            // seller TextBlock's -55 top margin lifts that line up into this gap.
            if (xAlterouVendedor)
            {
                SfButton.Margin = new Thickness(0, 40, 0, 0);
            }
            else
            {
                SfButton.Margin = new Thickness(0, 5, 0, 0);
            }

            SfButton.Padding = new Thickness(00);
            // FindResource searches this window's resources and then the application's, and throws
            // when a key is missing rather than returning null. With OverridesDefaultStyle set,
            // the theme style does not supply the properties this code leaves unset.
            SfButton.Template = (ControlTemplate)FindResource("BotaoPadrao");
            SfButton.Background = (System.Windows.Media.Brush)FindResource("Secundaria_DestaqueBackground");
            SfButton.OverridesDefaultStyle = true;
            SfButton.MinHeight = 70;
            // "#00FFFFFF" has an alpha of zero, so the brush is fully transparent. With a
            // BorderThickness of 0, no border is drawn either way.
            SfButton.BorderBrush = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            SfButton.BorderThickness = new Thickness(0);
            SfButton.Cursor = System.Windows.Input.Cursors.Hand;

            // Stretching the content lets the grid fill the whole button, so the right-aligned
            // prices reach the button's right edge.
            SfButton.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            SfButton.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

            Grid DockItem = new Grid();
            // A margin of -1 extends the grid one pixel past the button's content area on every
            // side.
            DockItem.Margin = new Thickness(-1);
            DockItem.ShowGridLines = false;
            // Rows 0 to 2 have equal star weights, so they split the height left after row 3 into
            // thirds, with MinHeight 70 as the lower bound for the whole button. Row 3 is Auto and
            // holds only the additional-information text. When that text is not added, row 3 has
            // zero height.
            RowDefinition RwPrinc1 = new RowDefinition() { Height = new GridLength(13, GridUnitType.Star) };
            RowDefinition RwPrinc2 = new RowDefinition() { Height = new GridLength(13, GridUnitType.Star) };
            RowDefinition RwPrinc3 = new RowDefinition() { Height = new GridLength(13, GridUnitType.Star) };
            RowDefinition RwPrinc4 = new RowDefinition() { Height = System.Windows.GridLength.Auto };
            DockItem.RowDefinitions.Add(RwPrinc1);
            DockItem.RowDefinitions.Add(RwPrinc2);
            DockItem.RowDefinitions.Add(RwPrinc3);
            DockItem.RowDefinitions.Add(RwPrinc4);

            // The 80-pixel width from the initializer is replaced by Auto on the next line. Column
            // 0 only receives collapsed TextBlocks, which take no space, so it ends up zero wide.
            ColumnDefinition ClPrinc1 = new ColumnDefinition() { Width = new GridLength(80, GridUnitType.Pixel) };
            ClPrinc1.Width = System.Windows.GridLength.Auto;

            // Column 1 takes all remaining width for the code, name, seller and notes. Columns 2
            // and 3 size to the prices and to the quantity controls. Column 4 is fixed at 60
            // pixels for the delete button and the item number.
            ColumnDefinition ClPrinc2 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            ColumnDefinition ClPrinc3 = new ColumnDefinition() { Width = System.Windows.GridLength.Auto };
            ColumnDefinition ClPrinc4 = new ColumnDefinition() { Width = System.Windows.GridLength.Auto };
            ColumnDefinition ClPrinc5 = new ColumnDefinition() { Width = new GridLength(60, GridUnitType.Pixel) };
            DockItem.ColumnDefinitions.Add(ClPrinc1);
            DockItem.ColumnDefinitions.Add(ClPrinc2);
            DockItem.ColumnDefinitions.Add(ClPrinc3);
            DockItem.ColumnDefinitions.Add(ClPrinc4);
            DockItem.ColumnDefinitions.Add(ClPrinc5);


            // Collapsed TextBlocks keep the raw identifiers inside the row's grid without being
            // shown or taking layout space.
            TextBlock LbTxtIdProd = new TextBlock();
            LbTxtIdProd.Text = xIdProd.ToString();
            LbTxtIdProd.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtIdProd);

            TextBlock LbTxtIdProduto = new TextBlock();
            LbTxtIdProduto.Text = xIdProduto.ToString();
            LbTxtIdProduto.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtIdProduto);

            TextBlock LbTxtInItem = new TextBlock();
            LbTxtInItem.Text = xNItem.ToString();
            LbTxtInItem.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtInItem);

            TextBlock LbTxtCProd = new TextBlock();
            // Tag holds the plain code, while the visible text combines a label Run with a bold
            // Run.
            LbTxtCProd.Tag = xCProd.ToString();
            LbTxtCProd.Inlines.Add(new Run("Cód: "));
            LbTxtCProd.Inlines.Add(new Bold(new Run(xCProd.ToString())));

            LbTxtCProd.FontSize = 12;
            LbTxtCProd.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            // The -5 bottom margin lets the code text sit slightly lower, toward the name in row
            // 1.
            LbTxtCProd.Margin = new Thickness(5, 0, 15, -5);
            LbTxtCProd.TextWrapping = TextWrapping.NoWrap;
            LbTxtCProd.VerticalAlignment = VerticalAlignment.Bottom;
            LbTxtCProd.TextTrimming = TextTrimming.CharacterEllipsis;
            DockItem.Children.Add(LbTxtCProd);

            TextBlock LbTxtProduto = new TextBlock();
            // Any non-null xIndPromocao prefixes the name with "** "; its value is not used
            // otherwise.
            if (xIndPromocao != null)
                LbTxtProduto.Text = "** " + xProd.ToString();
            else
                LbTxtProduto.Text = xProd.ToString();
            LbTxtProduto.FontSize = 18;
            LbTxtProduto.FontWeight = FontWeights.Bold;
            LbTxtProduto.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            LbTxtProduto.Margin = new Thickness(5, 0, 10, 0);
            LbTxtProduto.VerticalAlignment = VerticalAlignment.Bottom;
            LbTxtProduto.HorizontalAlignment = HorizontalAlignment.Left;
            LbTxtProduto.TextWrapping = TextWrapping.NoWrap;
            LbTxtProduto.TextTrimming = TextTrimming.CharacterEllipsis;
            DockItem.Children.Add(LbTxtProduto);

            TextBlock LbTxtQCom = new TextBlock();
            // This Tag stores the unit price, not the quantity; the quantity itself is kept on
            // LbTxtQComInside. The visible text is the bold formatted quantity, followed by a
            // space and the unit.
            LbTxtQCom.Tag = xVUnCom;
            LbTxtQCom.Inlines.Add(new Bold(new Run(Configuracoes.RetornaQuantidade(xQCom))));
            LbTxtQCom.Inlines.Add(new Run(" " + xUCom.ToString()));
            LbTxtQCom.FontSize = 28;
            LbTxtQCom.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            LbTxtQCom.Margin = new Thickness(10, 0, 10, 0);
            LbTxtQCom.TextWrapping = TextWrapping.NoWrap;
            LbTxtQCom.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtQCom.HorizontalAlignment = HorizontalAlignment.Center;
            LbTxtQCom.VerticalAlignment = VerticalAlignment.Center;

            DockItem.Children.Add(LbTxtQCom);


            TextBlock LbTxtQComInside = new TextBlock();
            LbTxtQComInside.Tag = xQCom;
            // "F" plus Casas_Qtde builds a fixed-point format. If Casas_Qtde were 3, then 2.5m
            // would show as "2.500", using the current culture's decimal separator. Tag keeps the
            // unrounded decimal.
            LbTxtQComInside.Text = xQCom.ToString("F" + Configuracoes.Casas_Qtde);
            LbTxtQComInside.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtQComInside);

            TextBlock LbTxtUCom = new TextBlock();
            LbTxtUCom.Text = xUCom;
            LbTxtUCom.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtUCom);

            TextBlock LbTxtVProd = new TextBlock();
            // Tag keeps the total as a decimal. The visible text comes from RetornaValor, which is
            // called with 2 as its second argument.
            LbTxtVProd.Tag = xVProd;
            LbTxtVProd.Text = Configuracoes.RetornaValor(xVProd, 2);
            LbTxtVProd.FontSize = 14;
            LbTxtVProd.FontWeight = FontWeights.Bold;
            LbTxtVProd.HorizontalAlignment = HorizontalAlignment.Right;
            LbTxtVProd.VerticalAlignment = VerticalAlignment.Bottom;
            LbTxtVProd.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            LbTxtVProd.Margin = new Thickness(10, 0, 10, 0);
            LbTxtVProd.TextWrapping = TextWrapping.NoWrap;
            LbTxtVProd.TextTrimming = TextTrimming.CharacterEllipsis;
            DockItem.Children.Add(LbTxtVProd);

            // The "x" button sits in column 4 and spans rows 0 to 2. It calls
            // sfButtonCancelamento_Click. Because its Height is fixed at 60 and its alignment is
            // the default Stretch, it is centred vertically within that span.
            Button SfButtonDock = new Button();
            TextBlock txtReg = new TextBlock();
            txtReg.Text = "x";
            txtReg.Opacity = 0.8;
            txtReg.Margin = new Thickness(0, 0, 0, 0);
            txtReg.VerticalAlignment = VerticalAlignment.Center;
            SfButtonDock.Content = txtReg;
            txtReg.FontSize = 36;

            SfButtonDock.Padding = new Thickness(00);
            SfButtonDock.Height = 60;
            // Because the button is not focusable, clicking it does not move keyboard focus.
            SfButtonDock.Focusable = false;
            SfButtonDock.Margin = new Thickness(0, 0, 0, 0);
            // The template is copied from BtnRefDeletar, an element of this window, and the
            // increase and decrease buttons reuse it too. One ControlTemplate instance can be
            // shared by many controls.
            SfButtonDock.Template = BtnRefDeletar.Template;
            SfButtonDock.FontWeight = FontWeights.Bold;
            SfButtonDock.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            SfButtonDock.BorderThickness = new Thickness(0);
            SfButtonDock.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            SfButtonDock.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            SfButtonDock.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            SfButtonDock.Visibility = System.Windows.Visibility.Visible;
            SfButtonDock.Click += sfButtonCancelamento_Click;
            DockItem.Children.Add(SfButtonDock);


            // This label is created collapsed and is never made visible here. It shares row 0,
            // column 2 with the unit price.
            TextBlock LbTxtVProdLabel = new TextBlock();
            LbTxtVProdLabel.Text = "Valor final";
            LbTxtVProdLabel.FontSize = 12;
            LbTxtVProdLabel.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            LbTxtVProdLabel.Margin = new Thickness(0, 0, 10, -5);
            LbTxtVProdLabel.TextWrapping = TextWrapping.NoWrap;
            LbTxtVProdLabel.HorizontalAlignment = HorizontalAlignment.Right;
            LbTxtVProdLabel.VerticalAlignment = VerticalAlignment.Bottom;
            LbTxtVProdLabel.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtVProdLabel.Visibility = System.Windows.Visibility.Collapsed;
            DockItem.Children.Add(LbTxtVProdLabel);

            TextBlock LbTxtVendedor = new TextBlock();
            LbTxtVendedor.Inlines.Add(new Bold(new Run("Vendedor: ")));
            LbTxtVendedor.Inlines.Add(new Run(xVendedor));
            LbTxtVendedor.Tag = xVendedor;
            LbTxtVendedor.FontSize = 16;
            LbTxtVendedor.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_DestaqueForeColor");
            LbTxtVendedor.Margin = new Thickness(5, -55, 0, 0);
            LbTxtVendedor.TextWrapping = TextWrapping.NoWrap;
            LbTxtVendedor.HorizontalAlignment = HorizontalAlignment.Left;
            LbTxtVendedor.VerticalAlignment = VerticalAlignment.Center;
            LbTxtVendedor.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtVendedor.Visibility = System.Windows.Visibility.Collapsed;
            // The seller line is shown only when xAlterouVendedor is true, the same condition that
            // gave the outer button its 40-pixel top margin.
            if (xAlterouVendedor)
                LbTxtVendedor.Visibility = System.Windows.Visibility.Visible;
            DockItem.Children.Add(LbTxtVendedor);

            // The up chevron has a -7 bottom margin and the down chevron has a -7 top margin. This
            // pulls both toward the quantity shown between them in row 1 of column 3. The up
            // chevron calls sfButtonAdicionarQCom_Click.
            Button SfButtonAdicionarQCom = new Button();
            Image ImgAdicionarQCom = new Image();
            ImgAdicionarQCom.Margin = new Thickness(0, 0, 0, -7);
            // The Loaded handler from Configuracoes.Cor_PDV runs when the image enters the visual
            // tree, which is after this method has returned.
            ImgAdicionarQCom.Loaded += Configuracoes.Cor_PDV.ImageSecundaria_Loaded;
            ImgAdicionarQCom.VerticalAlignment = VerticalAlignment.Bottom;
            ImgAdicionarQCom.HorizontalAlignment = HorizontalAlignment.Center;
            // The pack URI points into the application's own resources, not the file system.
            ImgAdicionarQCom.Source = new BitmapImage(new Uri("pack://application:,,,/Images/ChevronUp.png"));
            ImgAdicionarQCom.Height = 30;
            SfButtonAdicionarQCom.Content = ImgAdicionarQCom;

            SfButtonAdicionarQCom.Padding = new Thickness(00);
            SfButtonAdicionarQCom.Focusable = false;
            SfButtonAdicionarQCom.Margin = new Thickness(0, 0, 0, 0);
            SfButtonAdicionarQCom.Template = BtnRefDeletar.Template;
            SfButtonAdicionarQCom.FontWeight = FontWeights.Bold;
            SfButtonAdicionarQCom.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            SfButtonAdicionarQCom.BorderThickness = new Thickness(0);
            SfButtonAdicionarQCom.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
            SfButtonAdicionarQCom.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            SfButtonAdicionarQCom.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_DestaqueForeColor");
            SfButtonAdicionarQCom.Visibility = System.Windows.Visibility.Visible;
            SfButtonAdicionarQCom.Click += sfButtonAdicionarQCom_Click;
            DockItem.Children.Add(SfButtonAdicionarQCom);

            // The down chevron goes in row 2 of column 3 and calls sfButtonSubtrairQCom_Click.
            Button SfButtonSubtrairQCom = new Button();
            Image ImgSubtrairQCom = new Image();
            ImgSubtrairQCom.Margin = new Thickness(0, -7, 0, 0);
            ImgSubtrairQCom.Loaded += Configuracoes.Cor_PDV.ImageSecundaria_Loaded;
            ImgSubtrairQCom.VerticalAlignment = VerticalAlignment.Top;
            ImgSubtrairQCom.HorizontalAlignment = HorizontalAlignment.Center;
            ImgSubtrairQCom.Source = new BitmapImage(new Uri("pack://application:,,,/Images/ChevronDown.png"));
            ImgSubtrairQCom.Height = 30;
            SfButtonSubtrairQCom.Content = ImgSubtrairQCom;

            SfButtonSubtrairQCom.Padding = new Thickness(00);
            SfButtonSubtrairQCom.Focusable = false;
            SfButtonSubtrairQCom.Margin = new Thickness(0, 0, 0, 0);
            SfButtonSubtrairQCom.Template = BtnRefDeletar.Template;
            SfButtonSubtrairQCom.FontWeight = FontWeights.Bold;
            SfButtonSubtrairQCom.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            SfButtonSubtrairQCom.BorderThickness = new Thickness(0);
            SfButtonSubtrairQCom.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            SfButtonSubtrairQCom.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            SfButtonSubtrairQCom.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_DestaqueForeColor");
            SfButtonSubtrairQCom.Visibility = System.Windows.Visibility.Visible;
            SfButtonSubtrairQCom.Click += sfButtonSubtrairQCom_Click;
            DockItem.Children.Add(SfButtonSubtrairQCom);

            TextBlock LbTxtVUnCom = new TextBlock();
            // Tag again keeps the unit price as a decimal, the same value stored on LbTxtQCom.
            LbTxtVUnCom.Tag = xVUnCom;
            LbTxtVUnCom.Inlines.Add(new Run("Valor un: "));
            LbTxtVUnCom.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(xVUnCom))));
            LbTxtVUnCom.FontSize = 12;
            LbTxtVUnCom.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_ForeColor");
            LbTxtVUnCom.Margin = new Thickness(0, 0, 10, -5);
            LbTxtVUnCom.TextWrapping = TextWrapping.NoWrap;
            LbTxtVUnCom.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtVUnCom.HorizontalAlignment = HorizontalAlignment.Right;
            LbTxtVUnCom.VerticalAlignment = VerticalAlignment.Bottom;
            DockItem.Children.Add(LbTxtVUnCom);

            TextBlock LbTxtVIncreaseDec = new TextBlock();
            LbTxtVIncreaseDec.Tag = xVDif;

            // Only a positive difference reads "acresc"; zero and negative values read "desc".
            // Math.Abs drops the sign, so -1.50 is shown as "desc:" followed by
            // RetornaValor(1.50), inside parentheses.
            var xMsg = xVDif > Convert.ToDecimal(0) ? "acresc" : "desc";

            LbTxtVIncreaseDec.Inlines.Add(new Run(" (" + xMsg + ":" + Configuracoes.RetornaValor(Math.Abs(xVDif)) + ")"));
            LbTxtVIncreaseDec.FontSize = 12;
            LbTxtVIncreaseDec.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_ForeColor");
            LbTxtVIncreaseDec.Margin = new Thickness(0, 2, 10, 0);
            LbTxtVIncreaseDec.TextWrapping = TextWrapping.NoWrap;
            LbTxtVIncreaseDec.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtVIncreaseDec.HorizontalAlignment = HorizontalAlignment.Right;
            LbTxtVIncreaseDec.VerticalAlignment = VerticalAlignment.Top;
            LbTxtVIncreaseDec.Visibility = System.Windows.Visibility.Collapsed;

            // Decimal equality ignores scale, so 0 and 0.00 compare equal. The surcharge or
            // discount label therefore stays hidden for any zero difference. The string is parsed
            // with the invariant culture.
            if (xVDif != Convert.ToDecimal("0.00", System.Globalization.CultureInfo.InvariantCulture))
                LbTxtVIncreaseDec.Visibility = System.Windows.Visibility.Visible;

            DockItem.Children.Add(LbTxtVIncreaseDec);


            // The item number is placed in row 0 of column 4, a cell that the delete button's row
            // span also covers.
            TextBlock LbTxtNumItem = new TextBlock();
            LbTxtNumItem.Tag = xNItem;
            LbTxtNumItem.Inlines.Add(new Run("Item nº: "));
            LbTxtNumItem.Inlines.Add(new Bold(new Run(xNItem.ToString())));
            LbTxtNumItem.FontSize = 12;
            LbTxtNumItem.Foreground = (System.Windows.Media.Brush)FindResource("Primaria_ForeColor");
            LbTxtNumItem.Margin = new Thickness(5, 2, 0, 0);
            LbTxtNumItem.TextWrapping = TextWrapping.NoWrap;
            LbTxtNumItem.TextTrimming = TextTrimming.CharacterEllipsis;
            LbTxtNumItem.HorizontalAlignment = HorizontalAlignment.Left;
            LbTxtNumItem.VerticalAlignment = VerticalAlignment.Top;
            LbTxtNumItem.Visibility = System.Windows.Visibility.Visible;
            DockItem.Children.Add(LbTxtNumItem);


            // This text wraps instead of trimming, so long notes make the Auto row 3 taller rather
            // than being cut off. It spans columns 1 to 3.
            TextBlock LbTxtInfAdProd = new TextBlock();
            LbTxtInfAdProd.Text = xInfAdProd.ToString();
            LbTxtInfAdProd.FontSize = 14;
            LbTxtInfAdProd.FontWeight = FontWeights.Normal;
            LbTxtInfAdProd.Foreground = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
            LbTxtInfAdProd.Margin = new Thickness(20, 3, 20, 8);
            LbTxtInfAdProd.VerticalAlignment = VerticalAlignment.Top;
            LbTxtInfAdProd.HorizontalAlignment = HorizontalAlignment.Stretch;
            LbTxtInfAdProd.TextWrapping = TextWrapping.Wrap;
            LbTxtInfAdProd.TextTrimming = TextTrimming.None;
            // The notes are added only when Converte.ParseString returns a non-empty string.
            // Otherwise the element is never added, and the SetRow and SetColumn calls below only
            // set attached values on an element outside the grid.
            if (Converte.ParseString(xInfAdProd).Length > 0)
                DockItem.Children.Add(LbTxtInfAdProd);


            // The Grid reads these attached properties at layout time, so setting them after Add
            // works. Any element not given a column stays in column 0.
            Grid.SetRow(LbTxtIdProd, 0);
            Grid.SetRow(LbTxtCProd, 0);
            Grid.SetRow(LbTxtQComInside, 0);
            Grid.SetRow(LbTxtVUnCom, 0);
            Grid.SetRow(LbTxtUCom, 0);
            Grid.SetRow(SfButtonDock, 0);
            Grid.SetRow(LbTxtVendedor, 0);
            Grid.SetRow(LbTxtIdProduto, 0);
            Grid.SetRow(LbTxtVProdLabel, 0);
            Grid.SetRow(SfButtonAdicionarQCom, 0);

            // Row 1 holds the name, the total and the quantity. Row 2 holds the surcharge or
            // discount and the down chevron.
            Grid.SetRow(LbTxtProduto, 1);
            Grid.SetRow(LbTxtVProd, 1);
            Grid.SetRow(LbTxtVIncreaseDec, 2);
            Grid.SetRow(LbTxtQCom, 1);
            Grid.SetRow(SfButtonSubtrairQCom, 2);
            Grid.SetRow(LbTxtNumItem, 0);
            Grid.SetRow(LbTxtInfAdProd, 3);


            // A row span of 3 lets the delete button cover the top three rows, but not the notes
            // row.
            Grid.SetRowSpan(SfButtonDock, 3);

            Grid.SetColumn(LbTxtIdProd, 0);
            Grid.SetColumn(LbTxtUCom, 0);
            Grid.SetColumn(LbTxtIdProduto, 0);
            Grid.SetColumn(LbTxtCProd, 1);
            Grid.SetColumn(LbTxtProduto, 1);
            Grid.SetColumn(LbTxtInfAdProd, 1);
            Grid.SetColumnSpan(LbTxtInfAdProd, 3);
            Grid.SetColumn(LbTxtNumItem, 4);
            Grid.SetColumn(LbTxtVendedor, 1);
            Grid.SetColumn(LbTxtVIncreaseDec, 2);
            Grid.SetColumn(LbTxtVProd, 2);
            Grid.SetColumn(LbTxtVUnCom, 2);
            Grid.SetColumn(LbTxtVProdLabel, 2);
            Grid.SetColumn(LbTxtQCom, 3);
            Grid.SetColumn(SfButtonSubtrairQCom, 3);
            Grid.SetColumn(SfButtonAdicionarQCom, 3);
            Grid.SetColumn(SfButtonDock, 4);

            // The grid becomes the button's only content. The returned button has no parent until
            // the caller adds it to a panel.
            SfButton.Content = DockItem;

            return SfButton;
        }

    }
}
