/*
 * Builds the on-screen entry for one sale item line as a WPF button whose content is a three-row,
 * five-column grid. The grid shows the item number and code, the description, the quantity and
 * unit price with any surcharge or discount, and the line total. It also carries hidden text
 * blocks and Tag values that hold the raw identifiers and numbers. A cancel button and a
 * transparent information button are wired to the sfButtonCancelamento_Click and
 * sfButtonInfAdProd_Click handlers. The method only builds and returns the button, and the caller
 * decides where it goes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using static JalviVan.Fit.Code.Configuracoes;

namespace JalviVan.Fit {
    public partial class Principal {

        /// <summary>
        /// Returns a new Button each call; nothing is added to the window here. The parameters flow
        /// straight into text blocks: identifiers go into hidden blocks, display values are
        /// formatted through RetornaQuantidade and RetornaValor, and xAlterouVendedor,
        /// xIndPromocao, xVDif and xInfAdProd each switch one piece of the layout on or off.
        /// Styling comes from resources looked up with FindResource, so each key used must exist in
        /// scope or the lookup throws.
        /// </summary>
        private Button RetornaGridReg_ItemProd(Guid? xIdProd, int xNItem, int xIdProduto, string xCProd, string xProd, string xInfAdProd, decimal xQCom, decimal xVUnCom, decimal xVProd, decimal xVDif, string xUCom, string xVendedor, bool xAlterouVendedor,Guid? xIndPromocao) {
            Button __BrdProd = new Button();
            // The element name is "BrdProd" followed by the item's Guid text with its dashes
            // removed, so two lines built from the same xIdProd get the same name.
            __BrdProd.Name = "BrdProd" + xIdProd.ToString().Replace("-", "");
            __BrdProd.Focusable = false;
            // The button's Tag keeps a reference to GridScrollProdutos alongside the row.
            __BrdProd.Tag = GridScrollProdutos;
            // A vendor change adds 40 units of top margin instead of 5. This leaves room for the
            // vendor caption further down, which has a -55 top margin and so is drawn above row 0
            // into this gap.
            if (xAlterouVendedor)
            {
                __BrdProd.Margin = new Thickness(0, 40, 0, 0);
            }
            else
            {
                __BrdProd.Margin = new Thickness(0, 5, 0, 0);
            }
            __BrdProd.Padding = new Thickness(0);
            // The shared "BotaoPadrao" template is applied together with OverridesDefaultStyle, so
            // the button's look comes from that template and the properties set here rather than
            // the default theme style.
            __BrdProd.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            __BrdProd.Background = (Brush)this.FindResource("Secundaria_DestaqueBackground");
            __BrdProd.OverridesDefaultStyle = true;
            // The hex colour has an alpha of 00, so the border brush is fully transparent even
            // though a brush is assigned.
            __BrdProd.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            __BrdProd.BorderThickness = new Thickness(0);
            __BrdProd.Cursor = System.Windows.Input.Cursors.Hand;
            __BrdProd.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            __BrdProd.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            System.Windows.Controls.Grid Grid_Reg_ItemPro = new System.Windows.Controls.Grid();
            {
                // A -1 margin lets the grid extend one unit past the button's content area on
                // every side.
                Grid_Reg_ItemPro.Margin = new Thickness(-1);
                System.Windows.Controls.RowDefinition RowDefinition_Grid_Reg_ItemPro_1 = new System.Windows.Controls.RowDefinition();
                {
                    // All three rows size to their content. Row 0 holds the code line, price line
                    // and total, row 1 holds the description, and row 2 holds the additional
                    // information when it is present.
                    RowDefinition_Grid_Reg_ItemPro_1.Height = System.Windows.GridLength.Auto;
                }
                System.Windows.Controls.RowDefinition RowDefinition_Grid_Reg_ItemPro_2 = new System.Windows.Controls.RowDefinition();
                {
                    RowDefinition_Grid_Reg_ItemPro_2.Height = System.Windows.GridLength.Auto;
                }
                System.Windows.Controls.RowDefinition RowDefinition_Grid_Reg_ItemPro_3 = new System.Windows.Controls.RowDefinition();
                {
                    RowDefinition_Grid_Reg_ItemPro_3.Height = System.Windows.GridLength.Auto;
                }
                Grid_Reg_ItemPro.RowDefinitions.Add(RowDefinition_Grid_Reg_ItemPro_1);
                Grid_Reg_ItemPro.RowDefinitions.Add(RowDefinition_Grid_Reg_ItemPro_2);
                Grid_Reg_ItemPro.RowDefinitions.Add(RowDefinition_Grid_Reg_ItemPro_3);
                // The columns are laid out as follows: 0 and 1 size to content, 2 takes the
                // remaining width as star, 3 sizes to the total, and 4 is a fixed 60 units for the
                // cancel button.
                System.Windows.Controls.ColumnDefinition ColumnDefinition_Grid_Reg_ItemPro_1 = new System.Windows.Controls.ColumnDefinition();
                {
                    ColumnDefinition_Grid_Reg_ItemPro_1.Width = new System.Windows.GridLength(80, System.Windows.GridUnitType.Pixel);
                    // This assignment replaces the 80-pixel width set just above, so the width
                    // this column ends up with is Auto.
                    ColumnDefinition_Grid_Reg_ItemPro_1.Width = System.Windows.GridLength.Auto;
                }
                System.Windows.Controls.ColumnDefinition ColumnDefinition_Grid_Reg_ItemPro_2 = new System.Windows.Controls.ColumnDefinition();
                {
                    ColumnDefinition_Grid_Reg_ItemPro_2.Width = System.Windows.GridLength.Auto;
                }
                System.Windows.Controls.ColumnDefinition ColumnDefinition_Grid_Reg_ItemPro_3 = new System.Windows.Controls.ColumnDefinition();
                {
                    ColumnDefinition_Grid_Reg_ItemPro_3.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                }
                System.Windows.Controls.ColumnDefinition ColumnDefinition_Grid_Reg_ItemPro_4 = new System.Windows.Controls.ColumnDefinition();
                {
                    ColumnDefinition_Grid_Reg_ItemPro_4.Width = System.Windows.GridLength.Auto;
                }
                System.Windows.Controls.ColumnDefinition ColumnDefinition_Grid_Reg_ItemPro_5 = new System.Windows.Controls.ColumnDefinition();
                {
                    ColumnDefinition_Grid_Reg_ItemPro_5.Width = new System.Windows.GridLength(60, System.Windows.GridUnitType.Pixel);
                }
                Grid_Reg_ItemPro.ColumnDefinitions.Add(ColumnDefinition_Grid_Reg_ItemPro_1);
                Grid_Reg_ItemPro.ColumnDefinitions.Add(ColumnDefinition_Grid_Reg_ItemPro_2);
                Grid_Reg_ItemPro.ColumnDefinitions.Add(ColumnDefinition_Grid_Reg_ItemPro_3);
                Grid_Reg_ItemPro.ColumnDefinitions.Add(ColumnDefinition_Grid_Reg_ItemPro_4);
                Grid_Reg_ItemPro.ColumnDefinitions.Add(ColumnDefinition_Grid_Reg_ItemPro_5);
                // The next three text blocks are Hidden, not Collapsed. They keep their layout
                // size, so their text still counts toward the Auto width of column 0 while
                // remaining invisible. They carry the item's Guid, product id and item number on
                // the visual tree.
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_IdProd = new System.Windows.Controls.TextBlock();
                {
                    TextBlock_Grid_Reg_ItemPro_IdProd.Text = xIdProd.ToString();
                    TextBlock_Grid_Reg_ItemPro_IdProd.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_IdProd);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_IdProduto = new System.Windows.Controls.TextBlock();
                {
                    TextBlock_Grid_Reg_ItemPro_IdProduto.Text = xIdProduto.ToString();
                    TextBlock_Grid_Reg_ItemPro_IdProduto.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_IdProduto);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_NItem = new System.Windows.Controls.TextBlock();
                {
                    TextBlock_Grid_Reg_ItemPro_NItem.Text = xNItem.ToString();
                    TextBlock_Grid_Reg_ItemPro_NItem.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_NItem);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_CProd = new System.Windows.Controls.TextBlock();
                {
                    // The product code is kept raw in Tag, while the visible text is assembled
                    // from inlines. For example, item 3 with code "A1" reads "Item Nº: 3 - Cód:
                    // A1" with the number and code in bold.
                    TextBlock_Grid_Reg_ItemPro_CProd.Tag = xCProd.ToString();
                    TextBlock_Grid_Reg_ItemPro_CProd.Inlines.Add(new Run("Item Nº: "));
                    TextBlock_Grid_Reg_ItemPro_CProd.Inlines.Add(new Bold(new Run(xNItem.ToString())));
                    TextBlock_Grid_Reg_ItemPro_CProd.Inlines.Add(new Run(" - Cód: "));
                    TextBlock_Grid_Reg_ItemPro_CProd.Inlines.Add(new Bold(new Run(xCProd.ToString())));
                    TextBlock_Grid_Reg_ItemPro_CProd.FontSize = 16;
                    TextBlock_Grid_Reg_ItemPro_CProd.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    TextBlock_Grid_Reg_ItemPro_CProd.Margin = new Thickness(15, 10, 15, 0);
                    // No wrapping plus CharacterEllipsis keeps this line to one row, cutting long
                    // codes with "..." instead of growing the row.
                    TextBlock_Grid_Reg_ItemPro_CProd.TextWrapping = TextWrapping.NoWrap;
                    TextBlock_Grid_Reg_ItemPro_CProd.VerticalAlignment = VerticalAlignment.Bottom;
                    TextBlock_Grid_Reg_ItemPro_CProd.TextTrimming = TextTrimming.CharacterEllipsis;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_CProd);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_Prod = new System.Windows.Controls.TextBlock();
                {
                    // A non-null xIndPromocao marks the item by prefixing the description with "**
                    // "; only nullness is checked, not the Guid value.
                    if (xIndPromocao != null)
                        TextBlock_Grid_Reg_ItemPro_Prod.Text = "** " + xProd.ToString();
                    else
                        TextBlock_Grid_Reg_ItemPro_Prod.Text = xProd.ToString();
                    TextBlock_Grid_Reg_ItemPro_Prod.FontSize = 18;
                    TextBlock_Grid_Reg_ItemPro_Prod.FontWeight = FontWeights.Bold;
                    TextBlock_Grid_Reg_ItemPro_Prod.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    // The top margin here is only 2, so the description sits close under the code
                    // line in row 0, which is bottom-aligned.
                    TextBlock_Grid_Reg_ItemPro_Prod.Margin = new Thickness(15, 2, 10, 10);
                    TextBlock_Grid_Reg_ItemPro_Prod.VerticalAlignment = VerticalAlignment.Top;
                    TextBlock_Grid_Reg_ItemPro_Prod.TextWrapping = TextWrapping.NoWrap;
                    TextBlock_Grid_Reg_ItemPro_Prod.TextTrimming = TextTrimming.CharacterEllipsis;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_Prod);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_VDif = new System.Windows.Controls.TextBlock();
                {
                    // The unit price is kept raw as a decimal in Tag, while the text shows
                    // "quantity unit x unit price".
                    TextBlock_Grid_Reg_ItemPro_VDif.Tag = xVUnCom;
                    TextBlock_Grid_Reg_ItemPro_VDif.Inlines.Add(new Bold(new Run(RetornaQuantidade(xQCom))));
                    TextBlock_Grid_Reg_ItemPro_VDif.Inlines.Add(new Run(" " + xUCom.ToString() + " x "));
                    // A non-zero xVDif adds a suffix with its absolute value. The sign picks the
                    // word: for example, xVDif = -1.50 gives "desc" and RetornaValor(1.50), and +2
                    // gives "acresc". Zero shows the unit price alone.
                    if (xVDif != 0)
                    {
                        TextBlock_Grid_Reg_ItemPro_VDif.Inlines.Add(new Bold(new Run(RetornaValor(xVUnCom))));
                        var __TipoVDif = xVDif > 0 ? "acresc" : "desc";
                        TextBlock_Grid_Reg_ItemPro_VDif.Inlines.Add(new Run(" (" + __TipoVDif + ".:" + RetornaValor(Math.Abs(xVDif)) + ")"));
                    }else
                        TextBlock_Grid_Reg_ItemPro_VDif.Inlines.Add(new Bold(new Run(RetornaValor(xVUnCom))));
                    TextBlock_Grid_Reg_ItemPro_VDif.FontSize = 16;
                    TextBlock_Grid_Reg_ItemPro_VDif.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    // The 100-unit right margin keeps this centred line clear of the total in
                    // column 3, which it spans into.
                    TextBlock_Grid_Reg_ItemPro_VDif.Margin = new Thickness(10, 10, 100, 0);
                    TextBlock_Grid_Reg_ItemPro_VDif.TextWrapping = TextWrapping.NoWrap;
                    TextBlock_Grid_Reg_ItemPro_VDif.TextTrimming = TextTrimming.CharacterEllipsis;
                    TextBlock_Grid_Reg_ItemPro_VDif.HorizontalAlignment = HorizontalAlignment.Center;
                    TextBlock_Grid_Reg_ItemPro_VDif.VerticalAlignment = VerticalAlignment.Bottom;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_VDif);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_QCom = new System.Windows.Controls.TextBlock();
                {
                    // The quantity is stored both raw in Tag and as text in fixed-point format
                    // with Casas_Qtde decimals. For example, 2.5 with Casas_Qtde = 3 uses "F3" and
                    // gives "2.500", with the separator taken from the current culture.
                    TextBlock_Grid_Reg_ItemPro_QCom.Tag = xQCom;
                    TextBlock_Grid_Reg_ItemPro_QCom.Text = xQCom.ToString("F" + Casas_Qtde.ToString());
                    TextBlock_Grid_Reg_ItemPro_QCom.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_QCom);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_UCom = new System.Windows.Controls.TextBlock();
                {
                    // The unit of measure is kept in its own hidden block, separate from the copy
                    // embedded in the visible price line.
                    TextBlock_Grid_Reg_ItemPro_UCom.Text = xUCom;
                    TextBlock_Grid_Reg_ItemPro_UCom.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_UCom);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_VProd = new System.Windows.Controls.TextBlock();
                {
                    // The line total is stored raw in Tag and shown through RetornaValor with 2 as
                    // its second argument, in large bold type.
                    TextBlock_Grid_Reg_ItemPro_VProd.Tag = xVProd;
                    TextBlock_Grid_Reg_ItemPro_VProd.Text = RetornaValor(xVProd, 2);
                    TextBlock_Grid_Reg_ItemPro_VProd.FontSize = 26;
                    TextBlock_Grid_Reg_ItemPro_VProd.FontWeight = FontWeights.Bold;
                    // Right alignment with an Auto column 3 keeps the total against the cancel
                    // column no matter how wide the star column 2 becomes.
                    TextBlock_Grid_Reg_ItemPro_VProd.HorizontalAlignment = HorizontalAlignment.Right;
                    TextBlock_Grid_Reg_ItemPro_VProd.VerticalAlignment = VerticalAlignment.Center;
                    TextBlock_Grid_Reg_ItemPro_VProd.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    TextBlock_Grid_Reg_ItemPro_VProd.Margin = new Thickness(10, 0, 0, 0);
                    TextBlock_Grid_Reg_ItemPro_VProd.TextWrapping = TextWrapping.NoWrap;
                    TextBlock_Grid_Reg_ItemPro_VProd.TextTrimming = TextTrimming.CharacterEllipsis;
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_VProd);
                // The cancel button shows a large "x" and copies its template from BtnRefDeletar,
                // so that control must exist before this method runs.
                System.Windows.Controls.Button sfButtonCancelamento = new System.Windows.Controls.Button();
                {
                    System.Windows.Controls.TextBlock __txt = new System.Windows.Controls.TextBlock();
                    {
                        __txt.Text = "x";
                        __txt.Opacity = 0.8;
                        __txt.Margin = new Thickness(0, 0, 0, 0);
                        __txt.VerticalAlignment = VerticalAlignment.Center;
                    }
                    sfButtonCancelamento.Content = __txt;
                    __txt.FontSize = 36;
                    sfButtonCancelamento.Padding = new Thickness(0);
                    // The fixed 60-unit height combined with a row span of 3 means the grid is at
                    // least 60 units tall even when the other rows are short.
                    sfButtonCancelamento.Height = 60;
                    sfButtonCancelamento.Focusable = false;
                    sfButtonCancelamento.Margin = new Thickness(0, 0, 0, 0);
                    sfButtonCancelamento.Template = BtnRefDeletar.Template;
                    sfButtonCancelamento.FontWeight = FontWeights.Bold;
                    // A Transparent brush, unlike a null one, still takes part in hit testing, so
                    // the whole 60-unit cell responds to clicks rather than only the glyph.
                    sfButtonCancelamento.Background = new SolidColorBrush(Colors.Transparent);
                    sfButtonCancelamento.BorderThickness = new Thickness(0);
                    sfButtonCancelamento.VerticalContentAlignment = VerticalAlignment.Center;
                    sfButtonCancelamento.HorizontalContentAlignment = HorizontalAlignment.Center;
                    sfButtonCancelamento.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    sfButtonCancelamento.Visibility = System.Windows.Visibility.Visible;
                    // The handler is attached to this new instance only, so each item line gets
                    // its own subscription.
                    sfButtonCancelamento.Click += new System.Windows.RoutedEventHandler(sfButtonCancelamento_Click);
                }
                Grid_Reg_ItemPro.Children.Add(sfButtonCancelamento);
                System.Windows.Controls.TextBlock TextTotal = new System.Windows.Controls.TextBlock();
                {
                    // The "Valor Final" caption is created Hidden and shares column 3 with the
                    // total. Its -35 top margin would place it above the amount if it were ever
                    // made visible.
                    TextTotal.Text = "Valor Final";
                    TextTotal.FontSize = 16;
                    TextTotal.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    TextTotal.Margin = new Thickness(10,-35,0,0);
                    TextTotal.TextWrapping = TextWrapping.NoWrap;
                    TextTotal.HorizontalAlignment = HorizontalAlignment.Right;
                    TextTotal.VerticalAlignment = VerticalAlignment.Center;
                    TextTotal.TextTrimming = TextTrimming.CharacterEllipsis;
                    TextTotal.Visibility = System.Windows.Visibility.Hidden;
                }
                Grid_Reg_ItemPro.Children.Add(TextTotal);
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_VendedorDescr = new System.Windows.Controls.TextBlock();
                {
                    // The vendor caption is built for every line but shown only when
                    // xAlterouVendedor is true. The name is kept both as a visible run and raw in
                    // Tag.
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Inlines.Add(new Bold(new Run("Vendedor: ")));
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Inlines.Add(new Run(xVendedor));
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Tag = xVendedor;
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.FontSize = 16;
                    // This caption uses the Primaria_DestaqueForeColor resource, unlike the other
                    // texts, which use Secundaria_ForeColor.
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Foreground = (Brush)this.FindResource("Primaria_DestaqueForeColor");
                    // The -55 top margin lifts the caption out of row 0 into the extra 40 units of
                    // button margin added when the vendor changed.
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Margin = new Thickness(5, -55, 0, 0);
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.TextWrapping = TextWrapping.NoWrap;
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.HorizontalAlignment = HorizontalAlignment.Left;
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.VerticalAlignment = VerticalAlignment.Center;
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.TextTrimming = TextTrimming.CharacterEllipsis;
                    TextBlock_Grid_Reg_ItemPro_VendedorDescr.Visibility = System.Windows.Visibility.Hidden;
                    if (xAlterouVendedor)
                    {
                        TextBlock_Grid_Reg_ItemPro_VendedorDescr.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_VendedorDescr);
                // The additional-information block is the only one that wraps. It can grow to
                // several lines in row 2, and the Auto row height expands the whole entry to fit.
                System.Windows.Controls.TextBlock TextBlock_Grid_Reg_ItemPro_infAdProd = new System.Windows.Controls.TextBlock();
                {
                    TextBlock_Grid_Reg_ItemPro_infAdProd.Text = xInfAdProd.ToString();
                    TextBlock_Grid_Reg_ItemPro_infAdProd.FontSize = 14;
                    TextBlock_Grid_Reg_ItemPro_infAdProd.FontWeight = FontWeights.Normal;
                    TextBlock_Grid_Reg_ItemPro_infAdProd.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    TextBlock_Grid_Reg_ItemPro_infAdProd.Margin = new Thickness(25, 0, 10, 10);
                    TextBlock_Grid_Reg_ItemPro_infAdProd.VerticalAlignment = VerticalAlignment.Top;
                    TextBlock_Grid_Reg_ItemPro_infAdProd.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    TextBlock_Grid_Reg_ItemPro_infAdProd.TextWrapping = TextWrapping.Wrap;
                    TextBlock_Grid_Reg_ItemPro_infAdProd.TextTrimming = TextTrimming.None;
                    
                }
                // The block is added to the grid only when ParseString of xInfAdProd has a length
                // above zero; otherwise row 2 holds nothing and collapses to zero height. The
                // Grid.SetRow and SetColumn calls below still run on it either way, because
                // attached properties can be set on an element that has no parent.
                if (TorleRix.Util.Converte.ParseString(xInfAdProd).Length > 0)
                    Grid_Reg_ItemPro.Children.Add(TextBlock_Grid_Reg_ItemPro_infAdProd);
                // This button has an empty text block as content and a transparent background, so
                // it is invisible but still clickable.
                Button __showInfor = new Button();
                {
                    System.Windows.Controls.TextBlock __txt = new System.Windows.Controls.TextBlock();
                    {
                        __txt.Opacity = 1.0;
                        __txt.Margin = new Thickness(0, 0, 0, 0);
                    }
                    __showInfor.Content = __txt;
                    __txt.FontSize = 36;
                    __showInfor.Padding = new Thickness(0);
                    __showInfor.Focusable = false;
                    __showInfor.Margin = new Thickness(0, 0, 0, 0);
                    // Like the cancel button, it borrows BtnRefDeletar.Template. It stretches its
                    // content so the clickable area fills its whole cell span.
                    __showInfor.Template = BtnRefDeletar.Template;
                    __showInfor.FontWeight = FontWeights.Bold;
                    __showInfor.Background = new SolidColorBrush(Colors.Transparent);
                    __showInfor.BorderThickness = new Thickness(0);
                    __showInfor.VerticalContentAlignment = VerticalAlignment.Stretch;
                    __showInfor.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    __showInfor.Foreground = (Brush)this.FindResource("Secundaria_ForeColor");
                    __showInfor.Visibility = System.Windows.Visibility.Visible;
                    __showInfor.Click += new System.Windows.RoutedEventHandler(sfButtonInfAdProd_Click);
                }
                // It is added after the text blocks, so it is drawn on top of them. Clicks
                // anywhere in columns 0–2 of rows 0–1 go to sfButtonInfAdProd_Click. Column 3 (the
                // total) and column 4 (the cancel button) are not covered by it.
                Grid_Reg_ItemPro.Children.Add(__showInfor);
                // The hidden value blocks and the vendor caption all sit in row 0. Column 0 takes
                // the hidden blocks, so their Hidden size still shapes that column.
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_VendedorDescr, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_UCom, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_IdProd, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_IdProduto, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_CProd, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_Prod, 1);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_VDif, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_QCom, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_VProd, 0);
                System.Windows.Controls.Grid.SetRow(TextTotal, 0);
                System.Windows.Controls.Grid.SetRow(TextBlock_Grid_Reg_ItemPro_infAdProd, 2);
                System.Windows.Controls.Grid.SetRow(__showInfor, 0);
                System.Windows.Controls.Grid.SetRow(sfButtonCancelamento, 0);

                // The cancel button spans all three rows, so it stays vertically centred on the
                // full entry even when the additional information adds height.
                System.Windows.Controls.Grid.SetRowSpan(sfButtonCancelamento, 3);
                // The total and its caption span rows 0–1, centring the amount beside both the
                // code line and the description.
                System.Windows.Controls.Grid.SetRowSpan(TextBlock_Grid_Reg_ItemPro_VProd, 2);
                System.Windows.Controls.Grid.SetRowSpan(TextTotal, 2);
                System.Windows.Controls.Grid.SetRowSpan(__showInfor, 2);

                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_VendedorDescr, 1);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_UCom, 0);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_IdProd, 0);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_IdProduto, 0);
                // The code line and the description both start in column 1. The description also
                // spans column 2, so its ellipsis trims it at the edge of column 2, leaving the
                // total clear.
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_CProd, 1);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_Prod, 1);
                System.Windows.Controls.Grid.SetColumnSpan(TextBlock_Grid_Reg_ItemPro_Prod, 2);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_VDif, 2);
                // The price line starts in the star column 2 and spans into column 3, which is why
                // it needs its large right margin.
                System.Windows.Controls.Grid.SetColumnSpan(TextBlock_Grid_Reg_ItemPro_VDif, 2);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_VProd, 3);
                System.Windows.Controls.Grid.SetColumn(TextTotal, 3);
                System.Windows.Controls.Grid.SetColumn(sfButtonCancelamento, 4);
                System.Windows.Controls.Grid.SetColumn(TextBlock_Grid_Reg_ItemPro_infAdProd, 1);
                // The additional information spans columns 1–3, so it can use the width under the
                // total but still stops before the cancel column.
                System.Windows.Controls.Grid.SetColumnSpan(TextBlock_Grid_Reg_ItemPro_infAdProd, 3);
                System.Windows.Controls.Grid.SetColumn(__showInfor, 0);
                // The info button starts at column 0 and spans three columns, covering the hidden
                // value blocks, the code line, the description and the price line.
                System.Windows.Controls.Grid.SetColumnSpan(__showInfor, 3);
            }
            // The finished grid becomes the button's only content. The caller receives the button
            // with every child already placed and every event handler attached.
            __BrdProd.Content = Grid_Reg_ItemPro;
            return __BrdProd;
        }
    }
}
