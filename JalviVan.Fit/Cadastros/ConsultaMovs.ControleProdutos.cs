#region NameSpaces

using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

#endregion NameSpaces

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interaction logic for ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {

        #region Rotinas

        /// <summary>
        /// Builds one clickable sale card. The status picks both the background and the text
        /// colour. Of the parameters, xDescPromo is taken but never placed on the card. If building
        /// the card throws, the method returns null, so callers must expect a null button.
        /// </summary>
        private Button RetornaControlePromocaoProdutos(int xSeqId, int xNumCaixa, string xTpMov, int xNNF, DateTime xData, string xDescPromo, string xCodProduto, string xProd, decimal xQCom, decimal xVProd, int xStatus)
        {
            try
            {
                Brush xStatusCorFont = Registro_RetFontColorStatus(xStatus);
                Brush xStatusCorBg = Registro_RetColorStatus(xStatus);


                Button BtnBase = new Button();
                BtnBase.Name = "btnPrincipalItem" + xSeqId.ToString();
                BtnBase.Focusable = false;
                // The button's own Foreground is an almost fully transparent black, alpha 0x01.
                // Every text block sets its own Foreground from the status colour, so none of the
                // text relies on this value.
                BtnBase.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x01, 0x00, 0x00, 0x00));
                BtnBase.Background = xStatusCorBg;
                BtnBase.Margin = new Thickness(0, 0, 4, 4);
                BtnBase.Padding = new Thickness(0, 0, 0, 0);
                // The Tag here is set to GridVendas, while RetornaSubControleEntradas reads Tag as
                // the sale key to filter items. A button from this method only shows matching
                // items if something reassigns Tag before the expand click.
                BtnBase.Tag = GridVendas;
                BtnBase.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                BtnBase.OverridesDefaultStyle = true;
                BtnBase.BorderThickness = new Thickness(2);
                BtnBase.Cursor = Cursors.Hand;
                BtnBase.Height = 60;
                BtnBase.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                BtnBase.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid GridbtnCtrl = new Grid();
                // The -1 margin pulls the content Grid one pixel outward on every side, into the
                // 2-pixel border.
                GridbtnCtrl.Margin = new Thickness(-1);
                RowDefinition GridbtnCtrlRow1 = new RowDefinition();
                GridbtnCtrlRow1.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow2 = new RowDefinition();
                GridbtnCtrlRow2.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow3 = new RowDefinition();
                GridbtnCtrlRow3.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow4 = new RowDefinition();
                GridbtnCtrlRow4.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow5 = new RowDefinition();
                GridbtnCtrlRow5.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow6 = new RowDefinition();
                GridbtnCtrlRow6.Height = new GridLength(1, GridUnitType.Star);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow1);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow2);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow3);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow4);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow5);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow6);

                ColumnDefinition GridbtnCtrlCol1 = new ColumnDefinition();
                // Column 0 is a fixed 55-pixel gutter that no text block is placed in. Card
                // content starts at column 1.
                GridbtnCtrlCol1.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition GridbtnCtrlCol2 = new ColumnDefinition();
                GridbtnCtrlCol2.Width = GridLength.Auto;
                ColumnDefinition GridbtnCtrlCol3 = new ColumnDefinition();
                GridbtnCtrlCol3.Width = GridLength.Auto;
                GridbtnCtrlCol3.MinWidth = 80;
                ColumnDefinition GridbtnCtrlCol4 = new ColumnDefinition();
                GridbtnCtrlCol4.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition GridbtnCtrlCol5 = new ColumnDefinition();
                GridbtnCtrlCol5.Width = GridLength.Auto;
                GridbtnCtrlCol5.MinWidth = 150;
                ColumnDefinition GridbtnCtrlCol6 = new ColumnDefinition();
                GridbtnCtrlCol6.Width = GridLength.Auto;
                GridbtnCtrlCol6.MinWidth = 250;
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol1);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol2);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol3);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol4);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol5);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol6);

                TextBlock GridbtnCtrlTxtMenu = new TextBlock();
                // The register number is padded to three digits, so register 7 shows as "007".
                GridbtnCtrlTxtMenu.Inlines.Add(new Run("CAIXA" + Environment.NewLine + xNumCaixa.ToString("000")));
                GridbtnCtrlTxtMenu.FontSize = 20;
                GridbtnCtrlTxtMenu.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtMenu.Foreground = xStatusCorFont;
                GridbtnCtrlTxtMenu.Margin = new Thickness(20, 0, 20, 0);
                GridbtnCtrlTxtMenu.TextAlignment = TextAlignment.Center;
                GridbtnCtrlTxtMenu.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtMenu);
                TextBlock GridbtnCtrlTxtCaixa = new TextBlock();
                GridbtnCtrlTxtCaixa.Inlines.Add(new Bold(new Run("Data: ")));
                // The date is formatted with a fixed dd/MM/yyyy pattern rather than the current
                // culture, so 5 March 2024 shows as 05/03/2024.
                GridbtnCtrlTxtCaixa.Inlines.Add(new Run(xData.ToString("dd/MM/yyyy")));
                GridbtnCtrlTxtCaixa.FontSize = 17;
                GridbtnCtrlTxtCaixa.Foreground = xStatusCorFont;
                GridbtnCtrlTxtCaixa.Margin = new Thickness(10, 5, 10, 0);
                GridbtnCtrlTxtCaixa.TextAlignment = TextAlignment.Center;
                GridbtnCtrlTxtCaixa.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtCaixa);
                TextBlock GridbtnCtrlTxtProd = new TextBlock();
                GridbtnCtrlTxtProd.Inlines.Add(new Run(xTpMov + ": "));
                GridbtnCtrlTxtProd.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                GridbtnCtrlTxtProd.Foreground = xStatusCorFont;
                GridbtnCtrlTxtProd.TextAlignment = TextAlignment.Left;
                GridbtnCtrlTxtProd.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrlTxtProd.Margin = new Thickness(10, 0, 10, 0);
                GridbtnCtrlTxtProd.FontSize = 17;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtProd);

                TextBlock GridbtnCtrlTxtDesg = new TextBlock();

                // An empty or null product code shows the label "Sem Código" instead of an empty
                // "Código:" line.
                if (string.IsNullOrEmpty(xCodProduto))
                {
                    GridbtnCtrlTxtDesg.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    GridbtnCtrlTxtDesg.Inlines.Add(new Run("Código: "));
                    GridbtnCtrlTxtDesg.Inlines.Add(new Bold(new Run(xCodProduto)));
                }

                GridbtnCtrlTxtDesg.FontSize = 17;
                GridbtnCtrlTxtDesg.Foreground = xStatusCorFont;
                GridbtnCtrlTxtDesg.Margin = new Thickness(10, 0, 10, 0);
                GridbtnCtrlTxtDesg.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtDesg.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtDesg.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtDesg);
                TextBlock GridbtnCtrlTxtComprador = new TextBlock();
                GridbtnCtrlTxtComprador.Inlines.Add(new Bold(new Run(xProd)));
                GridbtnCtrlTxtComprador.FontSize = 19;
                GridbtnCtrlTxtComprador.Foreground = xStatusCorFont;
                GridbtnCtrlTxtComprador.Margin = new Thickness(10, 0, 10, 5);
                GridbtnCtrlTxtComprador.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtComprador.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtComprador.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtComprador);
                TextBlock GridbtnCtrlTxtEntrada = new TextBlock();
                GridbtnCtrlTxtEntrada.Text = Configuracoes.RetornaQuantidade(xQCom) + " itens(s)";
                GridbtnCtrlTxtEntrada.FontSize = 21;
                GridbtnCtrlTxtEntrada.Foreground = xStatusCorFont;
                GridbtnCtrlTxtEntrada.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtEntrada.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtEntrada.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtEntrada.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtEntrada.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtEntrada);
                TextBlock GridbtnCtrlTxtEntrada2 = new TextBlock();
                GridbtnCtrlTxtEntrada2.Inlines.Add(new Run("Valor de venda"));
                GridbtnCtrlTxtEntrada2.FontSize = 12;
                GridbtnCtrlTxtEntrada2.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtEntrada2.Foreground = xStatusCorFont;
                GridbtnCtrlTxtEntrada2.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtEntrada2.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtEntrada2.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtEntrada2.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtEntrada2.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtEntrada2);

                TextBlock GridbtnCtrlTxtSaida = new TextBlock();
                // If the value text comes back null, it is replaced with an empty string so the
                // Run still gets text.
                GridbtnCtrlTxtSaida.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(xVProd, 2) ?? "")));
                GridbtnCtrlTxtSaida.FontSize = 26;
                GridbtnCtrlTxtSaida.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtSaida.Foreground = xStatusCorFont;
                GridbtnCtrlTxtSaida.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtSaida.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtSaida.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtSaida.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtSaida.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtSaida);

                // Six equal star rows let text blocks overlap in the same column by sharing rows.
                // In column 2, the date spans rows 0–2 and the document number spans rows 3–5. In
                // column 5, the "Valor de venda" caption spans rows 0–1 and the amount spans rows
                // 2–5. Changing a row or span here moves text across the whole card.
                Grid.SetRow(GridbtnCtrlTxtMenu, 0);
                Grid.SetRow(GridbtnCtrlTxtCaixa, 0);
                Grid.SetRow(GridbtnCtrlTxtProd, 3);
                Grid.SetRow(GridbtnCtrlTxtDesg, 0);
                Grid.SetRow(GridbtnCtrlTxtComprador, 3);
                Grid.SetRow(GridbtnCtrlTxtEntrada, 0);
                Grid.SetRow(GridbtnCtrlTxtSaida, 2);
                Grid.SetRow(GridbtnCtrlTxtEntrada2, 0);
                // The register label and the quantity both span all six rows, so that together
                // with Center vertical alignment they sit in the middle of the card's height.
                Grid.SetRowSpan(GridbtnCtrlTxtMenu, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtCaixa, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtProd, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtDesg, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtSaida, 4);
                Grid.SetRowSpan(GridbtnCtrlTxtEntrada, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtComprador, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtEntrada2, 2);

                Grid.SetColumn(GridbtnCtrlTxtMenu, 1);
                Grid.SetColumn(GridbtnCtrlTxtCaixa, 2);
                Grid.SetColumn(GridbtnCtrlTxtProd, 2);
                Grid.SetColumn(GridbtnCtrlTxtDesg, 3);
                Grid.SetColumn(GridbtnCtrlTxtComprador, 3);
                Grid.SetColumn(GridbtnCtrlTxtEntrada, 4);
                Grid.SetColumn(GridbtnCtrlTxtSaida, 5);
                Grid.SetColumn(GridbtnCtrlTxtEntrada2, 5);

                BtnBase.Content = GridbtnCtrl;

                return BtnBase;
            }
            catch (System.Exception) { return null; }

        }

        /// <summary>
        /// Builds one item button inside an expanded sale panel. The code and description sit in
        /// column 0, the quantity in column 1 (at least 150 wide), and the total in column 2 (at
        /// least 250 wide). The 150 and 250 minimum widths match the last two columns of the sale
        /// card, so the numbers line up under it. If building the button throws, the method returns
        /// null.
        /// </summary>
        private Button RetornaControleEntradasProdutos(Movimentacao_Historico_Vendas.RetornoRelatorio RetornoRel, int Seq)
        {
            try
            {
                Button BtnBase = new Button();
                BtnBase.Name = "btnPrincipal" + Seq.ToString();
                BtnBase.Focusable = false;
                BtnBase.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x01, 0x00, 0x00, 0x00));
                BtnBase.Background = (SolidColorBrush)FindResource("Terciaria_Background");
                // The -5 left margin shifts the item button five pixels to the left of its slot in
                // the panel, which has a 10-pixel margin.
                BtnBase.Margin = new Thickness(-5, 0, 4, 4);
                BtnBase.Padding = new Thickness(0, 0, 0, 0);
                BtnBase.Tag = GridVendas;
                BtnBase.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                BtnBase.OverridesDefaultStyle = true;
                BtnBase.BorderThickness = new Thickness(2);
                BtnBase.Cursor = Cursors.Hand;
                BtnBase.Height = 60;
                BtnBase.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                BtnBase.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid GridbtnCtrl = new Grid();
                GridbtnCtrl.Margin = new Thickness(-1);
                RowDefinition GridbtnCtrlRow1 = new RowDefinition();
                // The two rows split the height 10:13. Of a 60-pixel button, that gives about 26
                // pixels to the captions row and 34 to the values row.
                GridbtnCtrlRow1.Height = new GridLength(10, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow2 = new RowDefinition();
                GridbtnCtrlRow2.Height = new GridLength(13, GridUnitType.Star);

                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow1);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow2);

                ColumnDefinition GridbtnCtrlCol1 = new ColumnDefinition();
                GridbtnCtrlCol1.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition GridbtnCtrlCol2 = new ColumnDefinition();
                GridbtnCtrlCol2.Width = GridLength.Auto;
                GridbtnCtrlCol2.MinWidth = 150;
                ColumnDefinition GridbtnCtrlCol3 = new ColumnDefinition();
                GridbtnCtrlCol3.Width = GridLength.Auto;
                GridbtnCtrlCol3.MinWidth = 250;

                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol1);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol2);
                GridbtnCtrl.ColumnDefinitions.Add(GridbtnCtrlCol3);

                TextBlock GridbtnCtrlTxtDesg = new TextBlock();
                if (String.IsNullOrEmpty(RetornoRel.CodProd))
                {
                    GridbtnCtrlTxtDesg.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    GridbtnCtrlTxtDesg.Inlines.Add(new Run("Código: "));
                    GridbtnCtrlTxtDesg.Inlines.Add(new Bold(new Run(RetornoRel.CodProd)));
                }

                GridbtnCtrlTxtDesg.FontSize = 19;
                GridbtnCtrlTxtDesg.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                // The -3 bottom margin here, together with the negative top margins on the lower
                // texts, pulls each caption and its value closer than the row split alone would
                // place them.
                GridbtnCtrlTxtDesg.Margin = new Thickness(10, 5, 10, -3);
                GridbtnCtrlTxtDesg.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtDesg.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtDesg.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtDesg);
                TextBlock GridbtnCtrlTxtComprador = new TextBlock();
                GridbtnCtrlTxtComprador.Inlines.Add(new Run(RetornoRel.DescProd));
                GridbtnCtrlTxtComprador.FontSize = 25;
                GridbtnCtrlTxtComprador.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtComprador.Margin = new Thickness(10, -2, 10, 0);
                GridbtnCtrlTxtComprador.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtComprador.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtComprador.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtComprador);

                TextBlock GridbtnCtrlTxtEntrada = new TextBlock();
                GridbtnCtrlTxtEntrada.Text = "Qtde";
                GridbtnCtrlTxtEntrada.FontSize = 15;
                GridbtnCtrlTxtEntrada.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtEntrada.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtEntrada.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtEntrada.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtEntrada.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtEntrada.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtEntrada);

                TextBlock GridbtnCtrlTxtEntradaValor = new TextBlock();
                GridbtnCtrlTxtEntradaValor.Text = Configuracoes.RetornaQuantidade(RetornoRel.QProd);
                GridbtnCtrlTxtEntradaValor.FontSize = 25;
                GridbtnCtrlTxtEntradaValor.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtEntradaValor.Margin = new Thickness(15, -5, 15, 0);
                GridbtnCtrlTxtEntradaValor.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtEntradaValor.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtEntradaValor.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtEntradaValor.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtEntradaValor);

                TextBlock GridbtnCtrlTxtSaida = new TextBlock();
                GridbtnCtrlTxtSaida.Text = "Valor total";
                GridbtnCtrlTxtSaida.FontSize = 15;
                GridbtnCtrlTxtSaida.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtSaida.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtSaida.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtSaida.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtSaida.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtSaida.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtSaida);

                TextBlock GridbtnCtrlTxtSaidaValor = new TextBlock();
                GridbtnCtrlTxtSaidaValor.Text = Configuracoes.RetornaValor(RetornoRel.VTot, 2);
                GridbtnCtrlTxtSaidaValor.FontSize = 25;
                GridbtnCtrlTxtSaidaValor.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtSaidaValor.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtSaidaValor.Margin = new Thickness(15, -5, 15, 0);
                GridbtnCtrlTxtSaidaValor.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtSaidaValor.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtSaidaValor.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtSaidaValor.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtSaidaValor);

                Grid.SetRow(GridbtnCtrlTxtDesg, 0);
                Grid.SetRow(GridbtnCtrlTxtComprador, 1);
                Grid.SetRow(GridbtnCtrlTxtEntrada, 0);
                Grid.SetRow(GridbtnCtrlTxtEntradaValor, 1);
                Grid.SetRow(GridbtnCtrlTxtSaida, 0);
                Grid.SetRow(GridbtnCtrlTxtSaidaValor, 1);

                Grid.SetColumn(GridbtnCtrlTxtDesg, 0);
                Grid.SetColumn(GridbtnCtrlTxtComprador, 0);
                Grid.SetColumn(GridbtnCtrlTxtSaida, 2);
                Grid.SetColumn(GridbtnCtrlTxtSaidaValor, 2);
                Grid.SetColumn(GridbtnCtrlTxtEntradaValor, 1);
                Grid.SetColumn(GridbtnCtrlTxtEntrada, 1);
                BtnBase.Content = GridbtnCtrl;

                return BtnBase;
            }
            catch { return null; }
        }

        /// <summary>
        /// Toggles the item panel under a sale card: a first click adds a Grid of item buttons
        /// after the card's children, and a second click removes it. The button must sit directly
        /// in a Grid, because its Parent is cast to Grid. Any failure is swallowed by the inner
        /// catch, and the loading indicator is always hidden by the finally block.
        /// </summary>
        private void RetornaSubControleEntradas(Button xBtnRef)
        {
            try
            {
                try
                {
                    var GridMaterCte = (xBtnRef.Parent as Grid);

                    // The toggle test looks only at the last child of the parent Grid. If that
                    // child is a Grid, it is taken to be the panel an earlier click added, and it
                    // is removed. If anything else is ever added after the panel, the next click
                    // builds a second panel instead of collapsing the first.
                    if ((GridMaterCte.Children[GridMaterCte.Children.Count - 1] as Grid) != null)
                    {
                        GridMaterCte.Children.Remove(GridMaterCte.Children[GridMaterCte.Children.Count - 1]);
                    }
                    else
                    {
                        Grid CToExtra = new Grid();
                        CToExtra.Margin = new Thickness(10);

                        // The button's Tag holds the key of the sale, and the panel shows only
                        // items whose ChaveNF equals it. When nothing matches, the panel is still
                        // added with no rows, so the next click removes that empty panel.
                        string xChave = Converte.ParseString(xBtnRef.Tag);
                        int Seq = 0;

                        // Each matching item gets its own new row, and Seq numbers the item
                        // buttons from zero in the order LstApoioSecundario holds them. For
                        // example, three matches fill rows 0, 1 and 2 and produce btnPrincipal0,
                        // btnPrincipal1 and btnPrincipal2.
                        foreach (var Rel in LstApoioSecundario.Where(x => x.ChaveNF == xChave))
                        {
                            var RowToExtra = new RowDefinition();
                            CToExtra.RowDefinitions.Add(RowToExtra);

                            var BtnCtrlFilho = RetornaControleEntradasProdutos(Rel, Seq++);

                            CToExtra.Children.Add(BtnCtrlFilho);
                            // The row index is read back after the row is added, so each button
                            // lands in the row just created for it.
                            Grid.SetRow(BtnCtrlFilho, CToExtra.RowDefinitions.Count - 1);
                            Grid.SetColumn(BtnCtrlFilho, 0);
                        }

                        CToExtra.Visibility = System.Windows.Visibility.Visible;

                        (xBtnRef.Parent as Grid).Children.Add(CToExtra);
                        // The panel goes in row 2 of the parent Grid and spans up to 10 columns.
                        // That places it under the card content whatever column layout the parent
                        // uses.
                        Grid.SetRow(CToExtra, 2);
                        Grid.SetColumnSpan(CToExtra, 10);

                    }
                }
                catch { }
            }
            finally
            {
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
            }
        }


        #endregion Rotinas

        #region Eventos

        private void BtnExpandir_Click(object sender, RoutedEventArgs e)
        {
            RetornaSubControleEntradas(sender as Button);
        }       

        #endregion Eventos

    }
}
