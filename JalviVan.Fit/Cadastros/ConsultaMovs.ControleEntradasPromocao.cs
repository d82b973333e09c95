/*
 * Builds, in code, the card buttons that the ConsultaMovs view shows for sale entries and for
 * promotion sales. The card comes from RetornaControleEntradas (one per sale document) or from
 * RetornaControlePromocaoVendas (one per promotion record). Both build the same shell: an outer
 * non-focusable button using the "BotaoPadrao" template, coloured by Registro_RetColorStatus and
 * Registro_RetFontColorStatus for the record's status, holding a six-column Grid whose TextBlocks
 * are created first and only placed by Grid.SetRow/SetColumn at the end. Only the entry card
 * carries an inner button wired to BtnExpandir_Click. Both methods catch every exception and
 * return null, so callers must handle a null card.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Code.Configuracoes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Code;
using JalviVan.Dispositivos;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;
using System.Windows.Markup;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interação lógica para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// Builds the card for one sale document. Seq only makes the outer button's Name distinct:
        /// Seq 3 gives "btnPrincipal3". A negative Seq gives a name like "btnPrincipal-1", which is
        /// not a valid WPF Name, so the setter throws and the method returns null.
        /// </summary>
        private Button RetornaControleEntradas(RetornoRelatorio RetornoRel, int Seq)
        {
            // Any failure returns null instead of a partly built card. That covers a null
            // RetornoRel, a "BotaoPadrao" key that FindResource cannot reach from this control, or
            // an invalid Name.
            try
            {
                // Both brushes depend only on IndStatus. Every TextBlock sets FonteColorS
                // explicitly, and the outer and inner buttons share ColorS, so the whole card
                // changes colour together.
                Brush FonteColorS = Registro_RetFontColorStatus(RetornoRel.IndStatus);
                Brush ColorS = Registro_RetColorStatus(RetornoRel.IndStatus);

                Button btnPrincipal = new Button();
                btnPrincipal.Name = "btnPrincipal" + Seq.ToString();
                btnPrincipal.Focusable = false;
                // Black with alpha 1 out of 255 is almost invisible. The visible text does not
                // inherit this; each TextBlock overrides it with FonteColorS.
                btnPrincipal.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                btnPrincipal.Background = ColorS;
                btnPrincipal.Margin = new Thickness(0, 0, 4, 4);
                btnPrincipal.Padding = new Thickness(0, 0, 0, 0);
                // The Tag holds a reference to GridVendas rather than record data; the record key
                // travels on the inner button's Tag instead.
                btnPrincipal.Tag = GridVendas;
                btnPrincipal.Template = (ControlTemplate)FindResource("BotaoPadrao");
                // Without this, the theme's default Button style could still apply over the
                // explicit template and properties set here.
                btnPrincipal.OverridesDefaultStyle = true;
                btnPrincipal.BorderThickness = new Thickness(2);
                btnPrincipal.Cursor = Cursors.Hand;
                // 60 equals the two fixed rows (27 + 33). A taller card gives the extra height to
                // the third, star-sized row, which holds no text.
                btnPrincipal.MinHeight = 60;
                btnPrincipal.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                btnPrincipal.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid MainG = new Grid();
                // A margin of -1 lets the grid reach one pixel past the button's content area on
                // each side.
                MainG.Margin = new Thickness(-1);

                // Row 0 holds the labels, aligned to the bottom. Row 1 holds the values, aligned
                // to the top, so each label sits directly above its value across the 27/33
                // boundary.
                RowDefinition rd1 = new RowDefinition();
                rd1.Height = new GridLength(27, GridUnitType.Pixel);
                RowDefinition rd2 = new RowDefinition();
                rd2.Height = new GridLength(33, GridUnitType.Pixel);
                RowDefinition rd3 = new RowDefinition();
                rd3.Height = new GridLength(1, GridUnitType.Star);

                // Column 0 is a fixed 55 px for the expand button. Columns 1 and 2 (number, date)
                // size to content. Column 3 is the only star column, so the customer document and
                // name absorb width changes and are trimmed with an ellipsis when narrow. Columns
                // 4 and 5 (items, total) keep minimums of 150 and 250.
                ColumnDefinition cd1 = new ColumnDefinition();
                cd1.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition cd2 = new ColumnDefinition();
                cd2.Width = GridLength.Auto;
                ColumnDefinition cd3 = new ColumnDefinition();
                cd3.Width = GridLength.Auto;
                cd3.MinWidth = 80;
                ColumnDefinition cd4 = new ColumnDefinition();
                cd4.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition cd5 = new ColumnDefinition();
                cd5.Width = GridLength.Auto;
                cd5.MinWidth = 150;
                ColumnDefinition cd6 = new ColumnDefinition();
                cd6.Width = GridLength.Auto;
                cd6.MinWidth = 250;

                MainG.RowDefinitions.Add(rd1);
                MainG.RowDefinitions.Add(rd2);
                MainG.RowDefinitions.Add(rd3);

                MainG.ColumnDefinitions.Add(cd1);
                MainG.ColumnDefinitions.Add(cd2);
                MainG.ColumnDefinitions.Add(cd3);
                MainG.ColumnDefinitions.Add(cd4);
                MainG.ColumnDefinitions.Add(cd5);
                MainG.ColumnDefinitions.Add(cd6);

                // The expand button is a 46x46 image button. It fits inside the 55 px column and
                // spans rows 0 and 1, so it is centred on the label/value pair.
                Button btnEntrar = new Button();
                Image imgD = new Image();
                imgD.Margin = new Thickness(0, 0, 0, 0);
                imgD.VerticalAlignment = VerticalAlignment.Center;
                imgD.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/Processo.png"));
                imgD.Loaded += Configuracoes.Cor_PDV.ImageSecundaria_Loaded;
                imgD.Width = 32;
                imgD.Height = 32;
                imgD.HorizontalAlignment = HorizontalAlignment.Center;
                btnEntrar.Content = imgD;
                btnEntrar.Padding = new Thickness(0, 0, 0, 0);
                btnEntrar.FontSize = 15;
                btnEntrar.Opacity = 0.9;
                btnEntrar.Focusable = false;
                btnEntrar.Width = 46;
                btnEntrar.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btnEntrar.Height = 46;
                btnEntrar.Margin = new Thickness(1);
                btnEntrar.Background = ColorS;
                btnEntrar.BorderThickness = new Thickness(0);
                btnEntrar.VerticalContentAlignment = VerticalAlignment.Center;
                btnEntrar.HorizontalContentAlignment = HorizontalAlignment.Center;
                btnEntrar.BorderBrush = ColorS;
                btnEntrar.Visibility = Visibility.Visible;
                btnEntrar.HorizontalAlignment = HorizontalAlignment.Right;
                // The Tag carries the document key, ChaveNF, so BtnExpandir_Click can tell which
                // sale was clicked. The outer button itself gets no Click handler here.
                btnEntrar.Tag = RetornoRel.ChaveNF;
                btnEntrar.Click += BtnExpandir_Click;
                Grid.SetRow(btnEntrar, 0);
                Grid.SetRowSpan(btnEntrar, 2);
                Grid.SetColumn(btnEntrar, 0);
                MainG.Children.Add(btnEntrar);

                // Rows and columns for this and the following TextBlocks are assigned only after
                // all of them are added. Until then each one sits at row 0, column 0.
                TextBlock tbNumeroLabel = new TextBlock();
                tbNumeroLabel.Inlines.Add("Número");
                tbNumeroLabel.FontSize = 15;
                tbNumeroLabel.Foreground = FonteColorS;
                tbNumeroLabel.Margin = new Thickness(10, 0, 10, 0);
                tbNumeroLabel.TextAlignment = TextAlignment.Center;
                tbNumeroLabel.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbNumeroLabel);

                TextBlock tbNumero = new TextBlock();
                // The document number is shown as the plain ToString of NNf, with no padding.
                tbNumero.Inlines.Add(new Run(RetornoRel.NNf.ToString()));
                tbNumero.FontSize = 25;
                tbNumero.Foreground = FonteColorS;
                tbNumero.Margin = new Thickness(10, -5, 10, 0);
                tbNumero.TextAlignment = TextAlignment.Center;
                tbNumero.VerticalAlignment = VerticalAlignment.Top;
                MainG.Children.Add(tbNumero);

                TextBlock tbDataLabel = new TextBlock();
                tbDataLabel.Inlines.Add("Emissão");
                tbDataLabel.FontSize = 15;
                tbDataLabel.Foreground = FonteColorS;
                tbDataLabel.Margin = new Thickness(30, 0, 10, -3);
                tbDataLabel.TextWrapping = TextWrapping.NoWrap;
                tbDataLabel.TextTrimming = TextTrimming.CharacterEllipsis;
                tbDataLabel.HorizontalAlignment = HorizontalAlignment.Center;
                tbDataLabel.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbDataLabel);

                TextBlock tbData = new TextBlock();
                // In a custom format, "/" is replaced by the current culture's date separator, so
                // the displayed separator depends on the culture.
                tbData.Inlines.Add(new Run(RetornoRel.DhEmi.ToString("dd/MM/yyyy")));
                tbData.FontSize = 21;
                tbData.Foreground = FonteColorS;
                tbData.Margin = new Thickness(30, -2, 10, 0);
                tbData.TextWrapping = TextWrapping.NoWrap;
                tbData.TextTrimming = TextTrimming.CharacterEllipsis;
                tbData.VerticalAlignment = VerticalAlignment.Top;
                MainG.Children.Add(tbData);

                TextBlock tbDoc = new TextBlock();
                // Three cases show "Sem Documento": a Doc equal to
                // Configuracoes.Doc_Cliente_Padrao (mapped to "" first), a null Doc, or an empty
                // Doc. Any other value is shown as "Doc: " followed by
                // Funcoes.FormataDocumento(Doc).
                tbDoc.Inlines.Add(new Run((!String.IsNullOrEmpty(RetornoRel.Doc == Configuracoes.Doc_Cliente_Padrao ? "" : RetornoRel.Doc)) ? "Doc: " + Funcoes.FormataDocumento(RetornoRel.Doc) : "Sem Documento"));
                tbDoc.FontSize = 15;
                tbDoc.Foreground = FonteColorS;
                tbDoc.Margin = new Thickness(30, 0, 10, -3);
                tbDoc.TextWrapping = TextWrapping.NoWrap;
                tbDoc.TextTrimming = TextTrimming.CharacterEllipsis;
                tbDoc.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbDoc);

                TextBlock tbDest = new TextBlock();
                // DestRazao is compared with the same Doc_Cliente_Padrao constant. A match, null
                // or empty string shows "Consumidor"; otherwise the name is shown as is.
                tbDest.Inlines.Add(new Run(String.IsNullOrEmpty(RetornoRel.DestRazao == Configuracoes.Doc_Cliente_Padrao ? "" : RetornoRel.DestRazao) ? "Consumidor" : RetornoRel.DestRazao));
                tbDest.FontSize = 21;
                tbDest.Foreground = FonteColorS;
                tbDest.Margin = new Thickness(30, -2, 10, 0);
                tbDest.TextWrapping = TextWrapping.NoWrap;
                tbDest.TextTrimming = TextTrimming.CharacterEllipsis;
                tbDest.VerticalAlignment = VerticalAlignment.Top;
                MainG.Children.Add(tbDest);

                TextBlock tbQtdItensLabel = new TextBlock();
                tbQtdItensLabel.Text = "Qtde. Itens";
                tbQtdItensLabel.FontSize = 15;
                tbQtdItensLabel.Foreground = FonteColorS;
                tbQtdItensLabel.Margin = new Thickness(15, 0, 15, 0);
                tbQtdItensLabel.TextAlignment = TextAlignment.Right;
                tbQtdItensLabel.TextWrapping = TextWrapping.NoWrap;
                tbQtdItensLabel.TextTrimming = TextTrimming.CharacterEllipsis;
                tbQtdItensLabel.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbQtdItensLabel);

                TextBlock tbQtdItens = new TextBlock();
                // Pluralisation by count: 0 gives "Nenhum Item", 1 gives "1 Item", 5 gives "5
                // Itens". Negative values fall through to the last branch, e.g. -2 gives "-2
                // Itens".
                tbQtdItens.Text =
                    RetornoRel.QtdItens == 0 ? "Nenhum Item" :
                    RetornoRel.QtdItens == 1 ? "1 Item" :
                    RetornoRel.QtdItens + " Itens";
                tbQtdItens.FontSize = 25;
                tbQtdItens.Foreground = FonteColorS;
                tbQtdItens.Margin = new Thickness(15, -5, 15, 0);
                tbQtdItens.TextAlignment = TextAlignment.Right;
                tbQtdItens.TextWrapping = TextWrapping.NoWrap;
                tbQtdItens.FontWeight = FontWeights.Bold;
                tbQtdItens.TextTrimming = TextTrimming.CharacterEllipsis;
                tbQtdItens.VerticalAlignment = VerticalAlignment.Top;
                MainG.Children.Add(tbQtdItens);


                TextBlock tbVtotalLabel = new TextBlock();
                tbVtotalLabel.Text = "Valor total";
                tbVtotalLabel.FontSize = 15;
                tbVtotalLabel.Foreground = FonteColorS;
                tbVtotalLabel.Margin = new Thickness(15, 0, 15, 0);
                tbVtotalLabel.TextAlignment = TextAlignment.Right;
                tbVtotalLabel.TextWrapping = TextWrapping.NoWrap;
                tbVtotalLabel.TextTrimming = TextTrimming.CharacterEllipsis;
                tbVtotalLabel.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbVtotalLabel);

                TextBlock tbVtotal = new TextBlock();
                // The total's text comes entirely from Configuracoes.RetornaValor with 2 as its
                // second argument; no extra formatting is applied here.
                tbVtotal.Text = Configuracoes.RetornaValor(RetornoRel.VTot, 2);
                tbVtotal.FontSize = 25;
                tbVtotal.FontWeight = FontWeights.Bold;
                tbVtotal.Foreground = FonteColorS;
                tbVtotal.Margin = new Thickness(15, -5, 15, 0);
                tbQtdItens.FontWeight = FontWeights.Bold;
                tbVtotal.TextAlignment = TextAlignment.Right;
                tbVtotal.TextWrapping = TextWrapping.NoWrap;
                tbVtotal.TextTrimming = TextTrimming.CharacterEllipsis;
                tbVtotal.VerticalAlignment = VerticalAlignment.Top;
                MainG.Children.Add(tbVtotal);

                // Placement: every label goes to row 0 and every value to row 1. Columns run:
                // number in 1, date in 2, document and customer name in 3, item count in 4, total
                // in 5. Changing a column index here must match the widths defined above.
                Grid.SetRow(tbDataLabel, 0);
                Grid.SetRow(tbData, 1);

                Grid.SetRow(tbDoc, 0);
                Grid.SetRow(tbDest, 1);

                Grid.SetRow(tbQtdItensLabel, 0);
                Grid.SetRow(tbQtdItens, 1);

                Grid.SetRow(tbVtotalLabel, 0);
                Grid.SetRow(tbVtotal, 1);

                Grid.SetRow(tbNumeroLabel, 0);
                Grid.SetRow(tbNumero, 1);

                Grid.SetColumn(tbNumeroLabel, 1);
                Grid.SetColumn(tbNumero, 1);
                Grid.SetColumn(tbData, 2);
                Grid.SetColumn(tbDataLabel, 2);
                Grid.SetColumn(tbDest, 3);
                Grid.SetColumn(tbDoc, 3);
                Grid.SetColumn(tbQtdItens, 4);
                Grid.SetColumn(tbQtdItensLabel, 4);
                Grid.SetColumn(tbVtotal, 5);
                Grid.SetColumn(tbVtotalLabel, 5);

                // With content alignment set to Stretch on the outer button, the grid fills the
                // whole card, so the star column can grow with the card's width.
                btnPrincipal.Content = MainG;

                return btnPrincipal;
            }
            catch { return null; }
        }

        /// <summary>
        /// Builds the card for one promotion sales record: register number, date, product code,
        /// promotion description, quantity sold and discount given. It has no inner button or click
        /// handler. xSeqId only makes the Name distinct: 12 gives "btnPrincipalItem12". The status
        /// drives the colours exactly as in RetornaControleEntradas.
        /// </summary>
        private Button RetornaControlePromocaoVendas(int xSeqId, int xNumCaixa, DateTime xData,
            String xDescPromo, String xCodProduto, Decimal xQCom, Decimal xVDesc, int xStatus)
        {
            // As in the entry card, any exception, such as a missing "BotaoPadrao" resource, makes
            // the method return null.
            try
            {
                Brush FonteColorS = Registro_RetFontColorStatus(xStatus);
                Brush ColorS = Registro_RetColorStatus(xStatus);

                Button btnPrincipal = new Button();
                btnPrincipal.Name = "btnPrincipalItem" + xSeqId.ToString();
                btnPrincipal.Focusable = false;
                btnPrincipal.Foreground = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                btnPrincipal.Background = ColorS;
                btnPrincipal.Margin = new Thickness(0, 0, 4, 4);
                btnPrincipal.Padding = new Thickness(0, 0, 0, 0);
                btnPrincipal.Tag = GridVendas;
                btnPrincipal.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btnPrincipal.OverridesDefaultStyle = true;
                btnPrincipal.BorderThickness = new Thickness(2);
                btnPrincipal.Cursor = Cursors.Hand;
                // The height is fixed, not a minimum, so the six equal star rows always share the
                // same 60 px, about ten pixels each before border and margin.
                btnPrincipal.Height = 60;
                btnPrincipal.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                btnPrincipal.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid MainG = new Grid();
                MainG.Margin = new Thickness(-1);

                // Six equal rows give a fine vertical grid, so elements can be placed by row spans
                // instead of fixed pixel sizes.
                RowDefinition rd1 = new RowDefinition();
                rd1.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rd2 = new RowDefinition();
                rd2.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rd3 = new RowDefinition();
                rd3.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rd4 = new RowDefinition();
                rd4.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rd5 = new RowDefinition();
                rd5.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rd6 = new RowDefinition();
                rd6.Height = new GridLength(1, GridUnitType.Star);

                // Same column widths as the entry card, so both card types line up column by
                // column when shown together. Column 0 receives no child here and stays as an
                // empty 55 px gutter.
                ColumnDefinition cd1 = new ColumnDefinition();
                cd1.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition cd2 = new ColumnDefinition();
                cd2.Width = GridLength.Auto;
                ColumnDefinition cd3 = new ColumnDefinition();
                cd3.Width = GridLength.Auto;
                cd3.MinWidth = 80;
                ColumnDefinition cd4 = new ColumnDefinition();
                cd4.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition cd5 = new ColumnDefinition();
                cd5.Width = GridLength.Auto;
                cd5.MinWidth = 150;
                ColumnDefinition cd6 = new ColumnDefinition();
                cd6.Width = GridLength.Auto;
                cd6.MinWidth = 250;

                MainG.RowDefinitions.Add(rd1);
                MainG.RowDefinitions.Add(rd2);
                MainG.RowDefinitions.Add(rd3);
                MainG.RowDefinitions.Add(rd4);
                MainG.RowDefinitions.Add(rd5);
                MainG.RowDefinitions.Add(rd6);

                MainG.ColumnDefinitions.Add(cd1);
                MainG.ColumnDefinitions.Add(cd2);
                MainG.ColumnDefinitions.Add(cd3);
                MainG.ColumnDefinitions.Add(cd4);
                MainG.ColumnDefinitions.Add(cd5);
                MainG.ColumnDefinitions.Add(cd6);

                TextBlock tbCaixa = new TextBlock();
                // "CAIXA", a line break, then the register number padded to three digits. 7 gives
                // "007" and 42 gives "042". 1234 stays "1234", since the format pads but never
                // truncates, and -5 gives "-005".
                tbCaixa.Inlines.Add(new Run("CAIXA" + Environment.NewLine + xNumCaixa.ToString("000")));
                tbCaixa.FontSize = 20;
                tbCaixa.FontWeight = FontWeights.Bold;
                tbCaixa.Foreground = FonteColorS;
                tbCaixa.Margin = new Thickness(20, 0, 20, 0);
                tbCaixa.TextAlignment = TextAlignment.Center;
                tbCaixa.VerticalAlignment = VerticalAlignment.Center;
                MainG.Children.Add(tbCaixa);

                TextBlock tbData = new TextBlock();
                tbData.Inlines.Add(new Bold(new Run("Data: ")));
                // Same culture-dependent date separator rule as the entry card's date.
                tbData.Inlines.Add(new Run(xData.ToString("dd/MM/yyyy")));
                tbData.FontSize = 17;
                tbData.Foreground = FonteColorS;
                tbData.Margin = new Thickness(10, 5, 10, 0);
                tbData.TextAlignment = TextAlignment.Center;
                tbData.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbData);

                TextBlock tbCod = new TextBlock();
                // A null or empty code shows a bold "Sem Código". Otherwise a plain "Código: "
                // label is followed by the code in bold.
                if (string.IsNullOrEmpty(xCodProduto)) {
                    tbCod.Inlines.Add(new Bold(new Run("Sem Código")));
                } else {
                    tbCod.Inlines.Add(new Run("Código: "));
                    tbCod.Inlines.Add(new Bold(new Run(xCodProduto)));
                }
                tbCod.FontSize = 17;
                tbCod.Foreground = FonteColorS;
                tbCod.Margin = new Thickness(10, 0, 10, 0);
                tbCod.TextWrapping = TextWrapping.NoWrap;
                tbCod.TextTrimming = TextTrimming.CharacterEllipsis;
                tbCod.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbCod);

                TextBlock tbDescPromo = new TextBlock();
                tbDescPromo.Inlines.Add(new Run("Promo: "));
                tbDescPromo.Inlines.Add(new Bold(new Run(xDescPromo)));
                tbDescPromo.FontSize = 19;
                tbDescPromo.Foreground = FonteColorS;
                tbDescPromo.Margin = new Thickness(10, 0, 10, 5);
                tbDescPromo.TextWrapping = TextWrapping.NoWrap;
                tbDescPromo.TextTrimming = TextTrimming.CharacterEllipsis;
                tbDescPromo.VerticalAlignment = VerticalAlignment.Bottom;
                MainG.Children.Add(tbDescPromo);

                TextBlock tbQtde = new TextBlock();
                // The quantity text is Configuracoes.RetornaQuantidade(xQCom) with " venda(s)"
                // appended, whatever the amount.
                tbQtde.Text = Configuracoes.RetornaQuantidade(xQCom) + " venda(s)";
                tbQtde.FontSize = 21;
                tbQtde.Foreground = FonteColorS;
                tbQtde.Margin = new Thickness(15, 0, 15, 0);
                tbQtde.TextAlignment = TextAlignment.Right;
                tbQtde.TextWrapping = TextWrapping.NoWrap;
                tbQtde.TextTrimming = TextTrimming.CharacterEllipsis;
                tbQtde.VerticalAlignment = VerticalAlignment.Center;
                MainG.Children.Add(tbQtde);

                TextBlock tbDesc = new TextBlock();
                tbDesc.Inlines.Add(new Run("Desconto aplicado"));
                tbDesc.FontSize = 12;
                tbDesc.FontWeight = FontWeights.Bold; ;
                tbDesc.Foreground = FonteColorS;
                tbDesc.Margin = new Thickness(15, 0, 15, 0);
                tbDesc.TextAlignment = TextAlignment.Right;
                tbDesc.TextWrapping = TextWrapping.NoWrap;
                tbDesc.TextTrimming = TextTrimming.CharacterEllipsis;
                tbDesc.VerticalAlignment = VerticalAlignment.Center;
                MainG.Children.Add(tbDesc);
                TextBlock tbVDesc = new TextBlock();
                // The discount value uses the same two-argument RetornaValor call as the entry
                // card's total and is wrapped in Bold.
                tbVDesc.Inlines.Add(new Bold(new Run($"{Configuracoes.RetornaValor(xVDesc, 2)}"??"")));
                tbVDesc.FontSize = 26;
                tbVDesc.FontWeight = FontWeights.Bold;
                tbVDesc.Foreground = FonteColorS;
                tbVDesc.Margin = new Thickness(15, 0, 15, 0);
                tbVDesc.TextAlignment = TextAlignment.Right;
                tbVDesc.TextWrapping = TextWrapping.NoWrap;
                tbVDesc.TextTrimming = TextTrimming.CharacterEllipsis;
                tbVDesc.VerticalAlignment = VerticalAlignment.Center;
                MainG.Children.Add(tbVDesc);



                // Placement: the register number fills column 1. The date (column 2) and code
                // (column 3) cover rows 0 to 2 and sit at the bottom. The promotion description
                // covers rows 3 to 5 of column 3. The quantity fills column 4. Column 5 stacks the
                // "Desconto aplicado" label (rows 0 to 1) above the discount value (rows 2 to 5).
                Grid.SetRow(tbCaixa, 0);
                Grid.SetRow(tbData, 0);
                Grid.SetRow(tbCod, 0);
                Grid.SetRow(tbDescPromo, 3);

                Grid.SetRow(tbQtde, 0);
                Grid.SetRow(tbVDesc, 2);
                Grid.SetRow(tbDesc, 0);

                // Grid clamps a span that runs past the last row. So the span of 6 starting at row
                // 3 for tbDescPromo covers only rows 3 to 5, and a span of 4 from row 2 for
                // tbVDesc covers rows 2 to 5.
                Grid.SetRowSpan(tbCaixa, 6);
                Grid.SetRowSpan(tbData, 3);
                Grid.SetRowSpan(tbCod, 3);
                Grid.SetRowSpan(tbVDesc, 4);
                Grid.SetRowSpan(tbQtde, 6);
                Grid.SetRowSpan(tbDescPromo, 6);
                Grid.SetRowSpan(tbDesc, 2);

                Grid.SetColumn(tbCaixa, 1);
                Grid.SetColumn(tbData, 2);
                Grid.SetColumn(tbCod, 3);
                Grid.SetColumn(tbDescPromo, 3);
                Grid.SetColumn(tbQtde, 4);
                Grid.SetColumn(tbVDesc, 5);
                Grid.SetColumn(tbDesc, 5);

                btnPrincipal.Content = MainG;

                return btnPrincipal;
            }
            catch (Exception)
            {
                // Returns null on any failure, matching RetornaControleEntradas, so callers of
                // both builders share the same null check.
                return null;
            }
        }
    }
}
