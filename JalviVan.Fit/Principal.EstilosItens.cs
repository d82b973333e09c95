/*
 * Builds and restyles the rows of a product list in the Principal window.
 * RetornaGridReg_ItemProdCanc creates a fixed-height row for a cancelled item: a button whose
 * content is a two-row grid of dimmed text. Registro_FormatarControle decides how to style each
 * row. Cancelled rows, recognised by the "BrdProdCanc" name prefix, only get a border and
 * focus-registration change. Other rows have their grid children cached in window fields and are
 * passed to a Padrao or Food style method, chosen by Configuracoes.TpAdicaoProduto and the
 * requested tpEstiloBtn. Those style methods read the cached fields, so Registro_FormatarControle
 * must fill them for the same button first.
 */
using JalviVan.Fit.Code;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using static JalviVan.Fit.Code.Configuracoes;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interação lógica para Principal.xam
    /// </summary>
    public partial class Principal : Window
    {
        /// <summary>
        /// Returns a cancelled-item row as a 50-pixel-high, unfocusable button. Its name carries
        /// the product id, its Tag points to GridScrollProdutos, and its content is a grid of five
        /// TextBlocks whose Tag values repeat their visible text as plain strings.
        /// </summary>
        private Button RetornaGridReg_ItemProdCanc(Guid? xIdProd, int xNItemCanc, String xCProd, String xProd, Decimal xQCom, Decimal xVUnCom, Decimal xVProd, String xUCom)
        {
            // The dimmed colour starts from the window's Primaria_ForeColor resource, so cancelled
            // rows follow the current theme instead of a fixed grey.
            Color foreColor = ((SolidColorBrush)FindResource("Primaria_ForeColor")).Color;
            // Saturation 0 removes the hue, and the brightness step of -0.2 darkens the result, so
            // the row reads as inactive.
            Color itemCancForeColor = Cor_PDV.AplicarSaturation(foreColor, 0.0M);
            itemCancForeColor = Cor_PDV.AdicionarBrightness(itemCancForeColor, -0.2M);
            // Alpha is clamped into 40..127, keeping the text half-transparent but visible: an
            // opaque result with A=255 ends at 127, while A=20 is raised to 40.
            itemCancForeColor.A = Math.Max((Byte)40, Math.Min(itemCancForeColor.A, (Byte)127));
            SolidColorBrush brCancForeColor = new SolidColorBrush(itemCancForeColor);

            // The name is "BrdProdCanc" plus the Guid without hyphens; Registro_FormatarControle
            // relies on that prefix to recognise cancelled rows. A null xIdProd gives an empty
            // string, leaving just the prefix.
            var Button = new Button()
            {
                Name = "BrdProdCanc" + xIdProd.ToString().Replace("-", ""),
                Focusable = false,
                Tag = GridScrollProdutos,
                Background = new SolidColorBrush(Colors.Transparent),
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(0)
            };
            // Square corners and the shared "BotaoPadrao" template with OverridesDefaultStyle make
            // the row draw only what that template defines.
            ZenlenexControlExtender.SetBorderRadius(Button, new CornerRadius(0, 0, 0, 0));
            Button.Template = (ControlTemplate)FindResource("BotaoPadrao");
            Button.OverridesDefaultStyle = true;
            Button.Height = 50;
            Button.BorderBrush = new SolidColorBrush(Colors.Transparent);
            Button.BorderThickness = new Thickness(0);
            Button.Cursor = Cursors.Hand;
            Button.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            Button.VerticalContentAlignment = VerticalAlignment.Stretch;


            // Two equal star rows split the row's height between the title/code line and the
            // quantity/value line.
            Grid xGdProd = new Grid();
            var RowDefinition1 = new RowDefinition();
            RowDefinition1.Height = new GridLength(1, GridUnitType.Star);
            var RowDefinition2 = new RowDefinition();
            RowDefinition2.Height = new GridLength(1, GridUnitType.Star);

            xGdProd.RowDefinitions.Add(RowDefinition1);
            xGdProd.RowDefinitions.Add(RowDefinition2);

            // The first column takes the remaining width; the Auto second column sizes to the
            // right-aligned code and value texts.
            var ColumnsDefinition1 = new ColumnDefinition();
            ColumnsDefinition1.Width = new GridLength(1, GridUnitType.Star);
            var ColumnsDefinition2 = new ColumnDefinition();
            ColumnsDefinition2.Width = GridLength.Auto;


            xGdProd.ColumnDefinitions.Add(ColumnsDefinition1);
            xGdProd.ColumnDefinitions.Add(ColumnsDefinition2);



            // Hidden TextBlock holding the product id as text. Being Collapsed, it takes no layout
            // space; it is added first, so it is child 0 of this grid.
            TextBlock xGGd_IdProd = new TextBlock();
            xGGd_IdProd.Text = xIdProd.ToString();
            xGGd_IdProd.Visibility = Visibility.Collapsed;
            xGdProd.Children.Add(xGGd_IdProd);

            TextBlock xTxtItem = new TextBlock();
            // The label is built from inlines so the item number is bold, while Tag keeps the same
            // text as one plain string.
            xTxtItem.Inlines.Add(new Run("Cancelamento do Item "));
            xTxtItem.Inlines.Add(new Bold(new Run("Nº " + xNItemCanc.ToString())));
            xTxtItem.FontSize = 18;
            xTxtItem.Tag = "Cancelamento do Item Nº " + xNItemCanc.ToString();
            xTxtItem.HorizontalAlignment = HorizontalAlignment.Left;
            xTxtItem.VerticalAlignment = VerticalAlignment.Bottom;
            xTxtItem.Foreground = brCancForeColor;
            xTxtItem.Margin = new Thickness(10, 0, 0, 0);
            xTxtItem.TextWrapping = TextWrapping.NoWrap;
            xTxtItem.TextTrimming = TextTrimming.CharacterEllipsis;


            xGdProd.Children.Add(xTxtItem);

            TextBlock xTxtCodigo = new TextBlock();
            xTxtCodigo.Inlines.Add(new Run("Código: "));
            xTxtCodigo.Tag = "Código: " + xCProd;
            xTxtCodigo.Inlines.Add(new Bold(new Run(xCProd.ToString())));
            xTxtCodigo.FontSize = 16;
            xTxtCodigo.Foreground = brCancForeColor;
            xTxtCodigo.Margin = new Thickness(0, 0, 10, 0);
            xTxtCodigo.TextWrapping = TextWrapping.NoWrap;
            xTxtCodigo.VerticalAlignment = VerticalAlignment.Bottom;
            xTxtCodigo.TextTrimming = TextTrimming.CharacterEllipsis;
            xTxtCodigo.HorizontalAlignment = HorizontalAlignment.Right;
            xGdProd.Children.Add(xTxtCodigo);

            TextBlock xTxtVUnXQtd = new TextBlock();
            // Quantity and unit price are formatted through Configuracoes helpers. For example, 2
            // of unit "UN" at 3.50 shows as quantity, " UN x " and price, with the first and last
            // parts in bold.
            xTxtVUnXQtd.Inlines.Add(new Bold(new Run(Configuracoes.RetornaQuantidade(xQCom))));
            xTxtVUnXQtd.Inlines.Add(new Run(" " + xUCom.ToString() + " x "));
            xTxtVUnXQtd.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(xVUnCom))));
            xTxtVUnXQtd.FontSize = 14;
            xTxtVUnXQtd.Tag = Configuracoes.RetornaQuantidade(xQCom) + " " + xUCom.ToString() + " x " + Configuracoes.RetornaValor(xVUnCom);
            xTxtVUnXQtd.Foreground = brCancForeColor;
            xTxtVUnXQtd.Margin = new Thickness(10, 0, 0, 0);
            xTxtVUnXQtd.TextWrapping = TextWrapping.NoWrap;
            xTxtVUnXQtd.TextTrimming = TextTrimming.CharacterEllipsis;
            xGdProd.Children.Add(xTxtVUnXQtd);


            TextBlock xTxtVProduto = new TextBlock();
            // The total is shown in parentheses with a leading minus, marking it as a value taken
            // off the sale rather than added.
            xTxtVProduto.Text = "- (" + Configuracoes.RetornaValor(xVProd) + ")";
            xTxtVProduto.Tag = "- (" + Configuracoes.RetornaValor(xVProd) + ")";
            xTxtVProduto.FontWeight = FontWeights.Bold;
            xTxtVProduto.FontSize = 14;
            xTxtVProduto.Foreground = brCancForeColor;
            xTxtVProduto.TextWrapping = TextWrapping.NoWrap;
            xTxtVProduto.TextTrimming = TextTrimming.CharacterEllipsis;
            xTxtVProduto.TextAlignment = TextAlignment.Right;
            xTxtVProduto.Margin = new Thickness(0, 0, 10, 0);
            xGdProd.Children.Add(xTxtVProduto);

            // Row 0 holds the title, the hidden id and the code; row 1 holds quantity × price and
            // the negative total.
            Grid.SetRow(xTxtItem, 0);
            Grid.SetRow(xGGd_IdProd, 0);
            Grid.SetRow(xTxtCodigo, 0);

            Grid.SetRow(xTxtVUnXQtd, 1);
            Grid.SetRow(xTxtVProduto, 1);

            Grid.SetColumn(xTxtItem, 0);
            // The title spans both columns so it can use the full width, while the code in the
            // same row is right-aligned over it.
            Grid.SetColumnSpan(xTxtItem, 2);

            Grid.SetColumn(xGGd_IdProd, 0);
            // Column index 2 is beyond the two defined columns, so WPF places the code and the
            // total in the last, Auto-width column.
            Grid.SetColumn(xTxtCodigo, 2);



            Grid.SetColumn(xTxtVUnXQtd, 0);
            Grid.SetColumn(xTxtVProduto, 2);

            // The grid becomes the button content; the caller is responsible for adding the
            // returned button to the list.
            Button.Content = xGdProd;

            return Button;
        }

        /// <summary>
        /// Applies the visual state given by xTpSelecao to one list row. Regular rows have their
        /// children cached into window fields and are then styled by layout type. Cancelled rows
        /// only change border and focus registration.
        /// </summary>
        private void Registro_FormatarControle(Button xButton, tpEstiloBtn xTpSelecao)
        {
            // A null button is ignored, so callers may pass the result of a lookup that found
            // nothing.
            if (xButton == null) return;
            // Only cancelled rows built by RetornaGridReg_ItemProdCanc carry the BrdProdCanc name
            // prefix. Every other row is treated as a regular product row with the fixed child
            // layout read below.
            if (!xButton.Name.Contains("BrdProdCanc"))
            {
                // The row content is cached in xGridFocus, which the style methods below read
                // directly.
                xGridFocus = xButton.Content as Grid;
                // The second row's weight becomes 18 star, relative to whatever weight the first
                // row holds.
                xGridFocus.RowDefinitions[1].Height = new GridLength(18, GridUnitType.Star);

                // Children are read by fixed index, so a regular row's grid must contain at least
                // 12 children in this exact order. The Food methods also read indices 12 to 14.
                xTxtCodigo = xGridFocus.Children[3] as TextBlock;
                xTxtDescricao = xGridFocus.Children[4] as TextBlock;
                xTxtVUnCom = xGridFocus.Children[5] as TextBlock;
                xTxtQCom = xGridFocus.Children[6] as TextBlock;
                xTxtMed = xGridFocus.Children[7] as TextBlock;
                xTxtVProd = xGridFocus.Children[8] as TextBlock;
                xTxtVendedor = xGridFocus.Children[11] as TextBlock;

                // Child 9 is the row's cancel button; its content must be a TextBlock, because its
                // margin is set by every style method.
                xBtnCanc = xGridFocus.Children[9] as Button;

                xTxtBtnCanc = xBtnCanc.Content as TextBlock;
                xTxtTituloProd = xGridFocus.Children[10] as TextBlock;

                // Each state has a Padrao and a Food variant. TpAdicaoProduto equal to 0 selects
                // Padrao, and any other value selects Food.
                switch (xTpSelecao)
                {
                    case tpEstiloBtn.Focado:
                        if (Configuracoes.TpAdicaoProduto == 0)
                        {
                            Registro_FormataBotaoPadraoEstiloFocado(xButton);
                        }
                        else
                        {
                            Registro_FormataBotaoFoodEstiloFocado(xButton);
                        }
                        break;
                    case tpEstiloBtn.DestaqueSemFoco:
                        if (Configuracoes.TpAdicaoProduto == 0)
                        {
                            Registro_FormataBotaoPadraoEstiloDestaqueSemFoco(xButton);
                        }
                        else
                        {
                            Registro_FormataBotaoFoodEstiloDestaqueSemFoco(xButton);
                        }
                        break;
                    case tpEstiloBtn.Normal:
                        if (Configuracoes.TpAdicaoProduto == 0)
                        {
                            Registro_FormataBotaoPadraoEstiloNormal(xButton);
                        }
                        else
                        {
                            Registro_FormataBotaoFoodEstiloNormal(xButton);
                        }
                        break;
                }
            }
            else
            {
                // A cancelled row in Normal state gets a transparent 2-pixel border and is removed
                // from the focus registration in Grid_PDV.
                if (xTpSelecao == tpEstiloBtn.Normal)
                {
                    SolidColorBrush brcBorder = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, -0.1M), -1));
                    xButton.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    xButton.BorderThickness = new Thickness(2);
                    Configuracoes.Grid_PDV.RetiraFocusRegistro(xButton);
                }
                else
                {
                    // In any other state, a cancelled row gets a border darkened by 0.1 with
                    // saturation reduced by 1 from the theme colour.
                    SolidColorBrush brcBorder = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, -0.1M), -1));

                    xButton.BorderBrush = brcBorder;
                    xButton.BorderThickness = new Thickness(2);
                    // The row is registered as focused within ScrollProdutos/GridScrollProdutos,
                    // just as regular focused rows are.
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollProdutos, GridScrollProdutos, xButton, false, this);
                }
            }
        }

        /// <summary>
        /// Formata o controle para Normal e Padrão
        /// </summary>
        /// <param name="xButton"></param>
        private void Registro_FormataBotaoPadraoEstiloNormal(Button xButton)
        {
            // Padrao Normal shrinks the description to 18 and the total to 26 and hides the
            // product title, giving the compact unselected layout.
            xTxtDescricao.FontSize = 18;
            xTxtVProd.FontSize = 26;
            xTxtVProd.Margin = new Thickness(10, 0, 0, 0);
            xTxtTituloProd.Visibility = Visibility.Collapsed;
            // The negative top margin pulls the seller text up into the row; the highlighted
            // styles use -64 instead, to match their larger fonts.
            xTxtVendedor.Margin = new Thickness(5, -55, 0, 0);
            xBtnCanc.Height = 50;
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);




            // All texts share one brush, darkened by 0.1 and desaturated by 0.1 from the theme
            // colour, so unselected rows look slightly muted.
            SolidColorBrush ForeSld = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, -0.1M), -0.1M));

            xTxtCodigo.Foreground = ForeSld;
            xTxtDescricao.Foreground = ForeSld;
            xTxtVUnCom.Foreground = ForeSld;
            xTxtQCom.Foreground = ForeSld;
            xTxtMed.Foreground = ForeSld;
            xTxtVProd.Foreground = ForeSld;
            xTxtTituloProd.Foreground = ForeSld;

            xBtnCanc.Foreground = ForeSld;
            xBtnCanc.Background = new SolidColorBrush(Colors.Transparent);
            xButton.Background = ForeSld;

            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);
            // The row and its grid end with transparent backgrounds, and the 2-pixel border stays
            // transparent. The border width is kept at 2 so the layout does not shift when a
            // highlighted style makes the border visible.
            xButton.Background = new SolidColorBrush(Colors.Transparent);
            xButton.BorderBrush = new SolidColorBrush(Colors.Transparent);
            xButton.BorderThickness = new Thickness(2);

            ZenlenexControlExtender.SetBorderRadius(xButton, new CornerRadius(0, 0, 0, 0));

            // Leaving Normal state also drops the row from Grid_PDV's focus registration, undoing
            // what the focused style adds.
            Configuracoes.Grid_PDV.RetiraFocusRegistro(xButton);
        }

        /// <summary>
        /// Formata o controle para Destaque sem foco e padrão
        /// </summary>
        /// <param name="xButton"></param>
        private void Registro_FormataBotaoPadraoEstiloDestaqueSemFoco(Button xButton)
        {
            // Highlight without focus enlarges the description to 25 and the total to 38, and
            // shows the product title, as the focused style does.
            xTxtDescricao.FontSize = 25;
            xTxtVProd.FontSize = 38;
            xTxtVProd.Margin = new Thickness(10, 10, 0, 0);
            xTxtTituloProd.Visibility = Visibility.Visible;
            // The negative top margin overlays the title onto the space above its grid cell.
            xTxtTituloProd.Margin = new Thickness(10, -35, 0, 0);
            xTxtVendedor.Margin = new Thickness(5, -64, 0, 0);
            // The cancel button grows to 70 here; the focused style leaves its height as it was.
            xBtnCanc.Height = 70;
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);

            // Texts take the full theme colour instead of the muted brush used in Normal state.
            xTxtCodigo.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtDescricao.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVUnCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtQCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtMed.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtTituloProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xBtnCanc.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xButton.Background = (SolidColorBrush)FindResource("Primaria_ForeColor");

            // The border is brightened by 0.2 and desaturated by 0.5, setting it apart from the
            // focused style, which uses the theme colour itself.
            SolidColorBrush BorderSld = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, 0.2M), -0.5M));

            xButton.BorderBrush = BorderSld;
            xButton.BorderThickness = new Thickness(2);

            // Focus registration is not touched here, so whatever Grid_PDV holds for this row
            // stays as it is.
            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);
            xButton.Background = new SolidColorBrush(Colors.Transparent);

            ZenlenexControlExtender.SetBorderRadius(xButton, new CornerRadius(0, 0, 0, 0));
        }

        /// <summary>
        /// Formata o controle para Destaque e padrão
        /// </summary>
        /// <param name="xButton"></param>
        private void Registro_FormataBotaoPadraoEstiloFocado(Button xButton)
        {
            // Focused Padrao rows use the enlarged fonts of the highlight style, with the total's
            // top margin raised to 15.
            xTxtDescricao.FontSize = 25;
            xTxtVProd.FontSize = 38;
            xTxtVProd.Margin = new Thickness(10, 15, 0, 0);
            xTxtTituloProd.Visibility = Visibility.Visible;
            xTxtVendedor.Margin = new Thickness(5, -64, 0, 0);
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);

            xTxtCodigo.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtDescricao.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVUnCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtQCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtMed.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtTituloProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xBtnCanc.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xButton.Background = (SolidColorBrush)FindResource("Primaria_ForeColor");


            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);
            xButton.Background = new SolidColorBrush(Colors.Transparent);
            // The focused border uses the unmodified theme colour, which makes it the strongest of
            // the three borders.
            xButton.BorderBrush = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xButton.BorderThickness = new Thickness(2);

            ZenlenexControlExtender.SetBorderRadius(xButton, new CornerRadius(0, 0, 0, 0));

            // Registering the row as focused is what separates this state from highlight without
            // focus.
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollProdutos, GridScrollProdutos, xButton, false, this);
        }



        /// <summary>
        /// Formata o controle para Normal
        /// </summary>
        /// <param name="xButton"></param>
        private void Registro_FormataBotaoFoodEstiloNormal(Button xButton)
        {
            // Food Normal gives the row a 90-pixel minimum height, with a cancel button of the
            // same height, and hides the title.
            xButton.MinHeight = 90;
            xBtnCanc.Height = 90;
            xTxtDescricao.FontSize = 20;
            xTxtVProd.FontSize = 24;
            xTxtTituloProd.Visibility = Visibility.Collapsed;
            xTxtVendedor.Margin = new Thickness(5, -55, 0, 0);
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);
            xTxtVUnCom.FontSize = 26;


            // Children 12 and 13 are buttons that are shrunk to 20 pixels when the virtual
            // keyboard option is on, and are collapsed otherwise. Child 14 is shown in Normal
            // state and collapsed in the highlight state.
            if (Configuracoes.TecladoVirtual)
            {
                (xGridFocus.Children[12] as Button).Height = 20;
                (xGridFocus.Children[13] as Button).Height = 20;
            }
            else
            {
                (xGridFocus.Children[12] as Button).Visibility = Visibility.Collapsed;
                (xGridFocus.Children[13] as Button).Visibility = Visibility.Collapsed;
            }
            (xGridFocus.Children[14] as TextBlock).Visibility = Visibility.Visible;

            // Uses the same muted brush as Padrao Normal: brightness -0.1, then saturation -0.1
            // from the theme colour.
            SolidColorBrush ForeSld = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, -0.1M), -0.1M));

            xTxtCodigo.Foreground = ForeSld;
            xTxtDescricao.Foreground = ForeSld;
            xTxtVUnCom.Foreground = ForeSld;
            xTxtQCom.Foreground = ForeSld;
            xTxtMed.Foreground = ForeSld;
            xTxtVProd.Foreground = ForeSld;
            xTxtTituloProd.Foreground = ForeSld;
            xBtnCanc.Foreground = ForeSld;
            xButton.Background = ForeSld;

            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);
            xButton.Background = new SolidColorBrush(Colors.Transparent);
            xButton.BorderBrush = new SolidColorBrush(Colors.Transparent);
            xButton.BorderThickness = new Thickness(2);

            // When the seller text is collapsed, a 10-pixel top margin on the row replaces the
            // space that text would have used.
            if (xTxtVendedor.Visibility == Visibility.Collapsed) xButton.Margin = new Thickness(0, 10, 0, 0);

            ZenlenexControlExtender.SetBorderRadius(xButton, new CornerRadius(0, 0, 0, 0));

            // As in Padrao Normal, the row is removed from Grid_PDV's focus registration.
            Configuracoes.Grid_PDV.RetiraFocusRegistro(xButton);
        }

        /// <summary>
        /// Formata o controle para Destaque Sem Foco 
        /// </summary>
        /// <param name="xButton"></param>
        private void Registro_FormataBotaoFoodEstiloDestaqueSemFoco(Button xButton)
        {
            // The Food highlight keeps the Normal sizes and shows the title, so the row's height
            // does not change between these two Food states.
            xButton.MinHeight = 90;
            xBtnCanc.Height = 90;
            xTxtDescricao.FontSize = 20;
            xTxtVProd.FontSize = 24;
            xTxtTituloProd.Visibility = Visibility.Visible;
            xTxtVendedor.Margin = new Thickness(5, -55, 0, 0);
            xTxtBtnCanc.Margin = new Thickness(0, 0, 0, 0);
            xTxtVUnCom.FontSize = 26;

            // The same keyboard rule applies to children 12 and 13. Child 14 is collapsed here,
            // which is the opposite of Food Normal.
            if (Configuracoes.TecladoVirtual)
            {
                (xGridFocus.Children[12] as Button).Height = 20;
                (xGridFocus.Children[13] as Button).Height = 20;
            }
            else
            {
                (xGridFocus.Children[12] as Button).Visibility = Visibility.Collapsed;
                (xGridFocus.Children[13] as Button).Visibility = Visibility.Collapsed;
            }
            (xGridFocus.Children[14] as TextBlock).Visibility = Visibility.Collapsed;

            xTxtCodigo.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtDescricao.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVUnCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtQCom.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtMed.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtVProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xTxtTituloProd.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xBtnCanc.Foreground = (SolidColorBrush)FindResource("Primaria_ForeColor");
            xButton.Background = (SolidColorBrush)FindResource("Primaria_ForeColor");

            // The border matches Padrao's highlight without focus: brightness +0.2, saturation
            // -0.5 from the theme colour.
            SolidColorBrush BorderSld = new SolidColorBrush(Cor_PDV.AdicionarSaturation(Cor_PDV.AdicionarBrightness(((SolidColorBrush)FindResource("Primaria_ForeColor")).Color, 0.2M), -0.5M));
            xButton.BorderBrush = BorderSld;
            xButton.BorderThickness = new Thickness(2);

            xGridFocus.Background = new SolidColorBrush(Colors.Transparent);
            xButton.Background = new SolidColorBrush(Colors.Transparent);
            // This repeats Food Normal's margin rule. Focus registration is not changed in this
            // state.
            if (xTxtVendedor.Visibility == Visibility.Collapsed) xButton.Margin = new Thickness(0, 10, 0, 0);

            ZenlenexControlExtender.SetBorderRadius(xButton, new CornerRadius(0, 0, 0, 0));
        }
    }
}
