/*
 * Builds the WPF buttons that show movement records as cards, and expands or collapses a list of
 * product cards under a clicked button. A click on an expand button goes to
 * RetornaSubControleEntradas. That method either removes the panel it added before, or filters
 * LstApoioSecundario by the key in the button's Tag and calls RetornaControleEntradasProdutos once
 * for each matching record. The card builders share the same base button setup: the "BotaoPadrao"
 * template, a fixed height of 60, and GridVendas as Tag. Both card builders return null instead of
 * throwing, so their callers receive either a finished button or null.
 */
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
        /// Builds one card whose colors depend on the record's status. It shows the register
        /// number, the date, the movement type with its number, the product code, the description,
        /// the quantity and the sale value. Each TextBlock is placed on a six-row, six-column grid
        /// so that pairs of texts stack within a column. Any exception while building the card
        /// makes the method return null.
        /// </summary>
        private Button RetornaControlePromocaoProdutos(int xSeqId, int xNumCaixa, string xTpMov, int xNNF, DateTime xData, string xDescPromo, string xCodProduto, string xProd, decimal xQCom, decimal xVProd, int xStatus)
        {
            try
            {
                // Both brushes come from xStatus. Every TextBlock below uses xStatusCorFont, so
                // the card's background and text colors always change together.
                Brush xStatusCorFont = Registro_RetFontColorStatus(xStatus);
                Brush xStatusCorBg = Registro_RetColorStatus(xStatus);


                Button BtnBase = new Button();
                // WPF requires Name to be a valid identifier. A negative xSeqId gives a name
                // containing "-", the setter then throws, and the catch returns null.
                BtnBase.Name = "btnPrincipalItem" + xSeqId.ToString();
                BtnBase.Focusable = false;
                // The button's own foreground is black with alpha 1, which is almost invisible.
                // Every TextBlock sets its own Foreground, so this brush only reaches content that
                // doesn't set one.
                BtnBase.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x01, 0x00, 0x00, 0x00));
                BtnBase.Background = xStatusCorBg;
                BtnBase.Margin = new Thickness(0, 0, 4, 4);
                BtnBase.Padding = new Thickness(0, 0, 0, 0);
                // Tag holds the GridVendas control itself, not record data. Code that reads this
                // button's Tag gets that grid back.
                BtnBase.Tag = GridVendas;
                // FindResource throws if "BotaoPadrao" can't be found from this control. That ends
                // in the catch, and the method returns null.
                BtnBase.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                BtnBase.OverridesDefaultStyle = true;
                BtnBase.BorderThickness = new Thickness(2);
                BtnBase.Cursor = Cursors.Hand;
                BtnBase.Height = 60;
                BtnBase.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                BtnBase.VerticalContentAlignment = VerticalAlignment.Stretch;

                // Six equal star rows split the height into sixths. The children span two, three,
                // four or six rows to line up as thirds, halves or full height.
                Grid GridbtnCtrl = new Grid();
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

                // The columns are: a 55-pixel first column with no child, register number, date
                // and movement, a star column for code and description, quantity with a minimum of
                // 150, and value with a minimum of 250.
                ColumnDefinition GridbtnCtrlCol1 = new ColumnDefinition();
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

                TextBlock GridbtnCtrlTxtCaixa = new TextBlock();
                // The "000" format pads the register number to at least three digits: 7 becomes
                // "007", and 1234 stays "1234". The newline puts the number under "CAIXA".
                GridbtnCtrlTxtCaixa.Inlines.Add(new Run("CAIXA" + Environment.NewLine + xNumCaixa.ToString("000")));
                GridbtnCtrlTxtCaixa.FontSize = 20;
                GridbtnCtrlTxtCaixa.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtCaixa.Foreground = xStatusCorFont;
                GridbtnCtrlTxtCaixa.Margin = new Thickness(20, 0, 20, 0);
                GridbtnCtrlTxtCaixa.TextAlignment = TextAlignment.Center;
                GridbtnCtrlTxtCaixa.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtCaixa);
                TextBlock GridbtnCtrlTxtData = new TextBlock();
                GridbtnCtrlTxtData.Inlines.Add(new Bold(new Run("Data: ")));
                // In this custom format "/" is replaced by the current culture's date separator.
                // The day and month always take two digits.
                GridbtnCtrlTxtData.Inlines.Add(new Run(xData.ToString("dd/MM/yyyy")));
                GridbtnCtrlTxtData.FontSize = 17;
                GridbtnCtrlTxtData.Foreground = xStatusCorFont;
                GridbtnCtrlTxtData.Margin = new Thickness(10, 5, 10, 0);
                GridbtnCtrlTxtData.TextAlignment = TextAlignment.Center;
                GridbtnCtrlTxtData.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtData);
                TextBlock GridbtnCtrlTxtMov = new TextBlock();
                GridbtnCtrlTxtMov.Inlines.Add(new Run(xTpMov + ": "));
                GridbtnCtrlTxtMov.Inlines.Add(new Bold(new Run(xNNF.ToString())));
                GridbtnCtrlTxtMov.Foreground = xStatusCorFont;
                GridbtnCtrlTxtMov.TextAlignment = TextAlignment.Left;
                GridbtnCtrlTxtMov.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrlTxtMov.Margin = new Thickness(10, 0, 10, 0);
                GridbtnCtrlTxtMov.FontSize = 17;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtMov);

                TextBlock GridbtnCtrlTxtCodigo = new TextBlock();

                // A null or empty code shows a bold "Sem Código" and nothing else. Otherwise a
                // plain label is followed by the code in bold.
                if (string.IsNullOrEmpty(xCodProduto))
                {
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Run("Código: "));
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Bold(new Run(xCodProduto)));
                }

                GridbtnCtrlTxtCodigo.FontSize = 17;
                GridbtnCtrlTxtCodigo.Foreground = xStatusCorFont;
                GridbtnCtrlTxtCodigo.Margin = new Thickness(10, 0, 10, 0);
                GridbtnCtrlTxtCodigo.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtCodigo.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtCodigo.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtCodigo);
                TextBlock GridbtnCtrlTxtDescricao = new TextBlock();
                GridbtnCtrlTxtDescricao.Inlines.Add(new Bold(new Run(xProd)));
                GridbtnCtrlTxtDescricao.FontSize = 19;
                GridbtnCtrlTxtDescricao.Foreground = xStatusCorFont;
                GridbtnCtrlTxtDescricao.Margin = new Thickness(10, 0, 10, 5);
                GridbtnCtrlTxtDescricao.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtDescricao.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtDescricao.VerticalAlignment = VerticalAlignment.Bottom;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtDescricao);
                TextBlock GridbtnCtrlTxtQtde = new TextBlock();
                // The text is whatever RetornaQuantidade returns for xQCom, followed by the fixed
                // suffix " itens(s)".
                GridbtnCtrlTxtQtde.Text = Configuracoes.RetornaQuantidade(xQCom) + " itens(s)";
                GridbtnCtrlTxtQtde.FontSize = 21;
                GridbtnCtrlTxtQtde.Foreground = xStatusCorFont;
                GridbtnCtrlTxtQtde.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtQtde.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtQtde.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtQtde.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtQtde.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtQtde);
                TextBlock GridbtnCtrlTxtValorLabel = new TextBlock();
                GridbtnCtrlTxtValorLabel.Inlines.Add(new Run("Valor de venda"));
                GridbtnCtrlTxtValorLabel.FontSize = 12;
                GridbtnCtrlTxtValorLabel.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtValorLabel.Foreground = xStatusCorFont;
                GridbtnCtrlTxtValorLabel.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtValorLabel.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtValorLabel.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtValorLabel.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtValorLabel.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtValorLabel);

                TextBlock GridbtnCtrlTxtValor = new TextBlock();
                // The ?? "" gives the Run an empty string when RetornaValor returns null.
                GridbtnCtrlTxtValor.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(xVProd, 2) ?? "")));
                GridbtnCtrlTxtValor.FontSize = 26;
                GridbtnCtrlTxtValor.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtValor.Foreground = xStatusCorFont;
                GridbtnCtrlTxtValor.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtValor.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtValor.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtValor.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtValor.VerticalAlignment = VerticalAlignment.Center;
                GridbtnCtrl.Children.Add(GridbtnCtrlTxtValor);

                // Data covers rows 0–2 aligned to the bottom, and Mov covers rows 3–5 aligned to
                // the top, so the two meet at the middle. Codigo and Descricao pair the same way.
                // Descricao starts at row 3 with a span of 6, so Grid limits it to the three rows
                // left. The value label takes the top third and the value the lower two thirds.
                Grid.SetRow(GridbtnCtrlTxtCaixa, 0);
                Grid.SetRow(GridbtnCtrlTxtData, 0);
                Grid.SetRow(GridbtnCtrlTxtMov, 3);
                Grid.SetRow(GridbtnCtrlTxtCodigo, 0);
                Grid.SetRow(GridbtnCtrlTxtDescricao, 3);
                Grid.SetRow(GridbtnCtrlTxtQtde, 0);
                Grid.SetRow(GridbtnCtrlTxtValor, 2);
                Grid.SetRow(GridbtnCtrlTxtValorLabel, 0);
                Grid.SetRowSpan(GridbtnCtrlTxtCaixa, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtData, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtMov, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtCodigo, 3);
                Grid.SetRowSpan(GridbtnCtrlTxtValor, 4);
                Grid.SetRowSpan(GridbtnCtrlTxtQtde, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtDescricao, 6);
                Grid.SetRowSpan(GridbtnCtrlTxtValorLabel, 2);

                // Column indexes start at 0, so the register number sits in the second column.
                // This leaves the 55-pixel first column empty as fixed space on the left.
                Grid.SetColumn(GridbtnCtrlTxtCaixa, 1);
                Grid.SetColumn(GridbtnCtrlTxtData, 2);
                Grid.SetColumn(GridbtnCtrlTxtMov, 2);
                Grid.SetColumn(GridbtnCtrlTxtCodigo, 3);
                Grid.SetColumn(GridbtnCtrlTxtDescricao, 3);
                Grid.SetColumn(GridbtnCtrlTxtQtde, 4);
                Grid.SetColumn(GridbtnCtrlTxtValor, 5);
                Grid.SetColumn(GridbtnCtrlTxtValorLabel, 5);

                BtnBase.Content = GridbtnCtrl;

                // A finished button is returned here. Any exception in the steps above goes to the
                // catch, which returns null, so callers must check for null before adding the
                // result to a panel.
                return BtnBase;
            }
            catch (System.Exception) { return null; }

        }

        /// <summary>
        /// Builds one product card for a record from LstApoioSecundario, using theme brushes rather
        /// than status colors. A two-row grid holds three columns. Each column pairs a small label
        /// or code in the top row with a larger value in the bottom row. Any failure returns null.
        /// </summary>
        private Button RetornaControleEntradasProdutos(Movimentacao_Historico_Vendas.RetornoRelatorio RetornoRel, int Seq)
        {
            try
            {
                Button BtnBase = new Button();
                // The prefix "btnPrincipal" differs from the "btnPrincipalItem" prefix used by the
                // status card. Seq comes from the caller, which restarts it at 0 for each expanded
                // panel.
                BtnBase.Name = "btnPrincipal" + Seq.ToString();
                BtnBase.Focusable = false;
                BtnBase.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x01, 0x00, 0x00, 0x00));
                // Background and text colors are looked up by resource key. A missing key throws,
                // which leads to the null return.
                BtnBase.Background = (SolidColorBrush)FindResource("Terciaria_Background");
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
                // Star heights of 10 and 13 split the available height 10:13. With 46 pixels
                // inside, the top row gets 20 and the bottom row 26.
                RowDefinition GridbtnCtrlRow1 = new RowDefinition();
                GridbtnCtrlRow1.Height = new GridLength(10, GridUnitType.Star);
                RowDefinition GridbtnCtrlRow2 = new RowDefinition();
                GridbtnCtrlRow2.Height = new GridLength(13, GridUnitType.Star);

                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow1);
                GridbtnCtrl.RowDefinitions.Add(GridbtnCtrlRow2);

                // The first column stretches for code and description. Quantity and total are Auto
                // columns with minimums of 150 and 250, so the number columns keep their width and
                // the description trims with an ellipsis.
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

                TextBlock GridbtnCtrlTxtCodigo = new TextBlock();
                // This uses the same rule as the status card: a null or empty CodProd shows a bold
                // "Sem Código" in place of the label and value.
                if (String.IsNullOrEmpty(RetornoRel.CodProd))
                {
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Bold(new Run("Sem Código")));
                }
                else
                {
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Run("Código: "));
                    GridbtnCtrlTxtCodigo.Inlines.Add(new Bold(new Run(RetornoRel.CodProd)));
                }

                GridbtnCtrlTxtCodigo.FontSize = 19;
                GridbtnCtrlTxtCodigo.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                // The negative bottom margin here, and the negative top margins on the bottom-row
                // texts, pull each top-row text and its bottom-row value closer across the row
                // boundary.
                GridbtnCtrlTxtCodigo.Margin = new Thickness(10, 5, 10, -3);
                GridbtnCtrlTxtCodigo.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtCodigo.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtCodigo.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtCodigo);
                TextBlock GridbtnCtrlTxtDescricao = new TextBlock();
                GridbtnCtrlTxtDescricao.Inlines.Add(new Run(RetornoRel.DescProd));
                GridbtnCtrlTxtDescricao.FontSize = 25;
                GridbtnCtrlTxtDescricao.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtDescricao.Margin = new Thickness(10, -2, 10, 0);
                GridbtnCtrlTxtDescricao.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtDescricao.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtDescricao.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtDescricao);

                TextBlock GridbtnCtrlTxtQtde = new TextBlock();
                GridbtnCtrlTxtQtde.Text = "Qtde";
                GridbtnCtrlTxtQtde.FontSize = 15;
                GridbtnCtrlTxtQtde.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtQtde.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtQtde.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtQtde.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtQtde.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtQtde.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtQtde);

                TextBlock GridbtnCtrlTxtQtdeValor = new TextBlock();
                // The quantity text is exactly what RetornaQuantidade returns for QProd, with no
                // suffix, unlike the status card.
                GridbtnCtrlTxtQtdeValor.Text = Configuracoes.RetornaQuantidade(RetornoRel.QProd);
                GridbtnCtrlTxtQtdeValor.FontSize = 25;
                GridbtnCtrlTxtQtdeValor.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtQtdeValor.Margin = new Thickness(15, -5, 15, 0);
                GridbtnCtrlTxtQtdeValor.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtQtdeValor.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtQtdeValor.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtQtdeValor.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtQtdeValor);

                TextBlock GridbtnCtrlTxtTotal = new TextBlock();
                GridbtnCtrlTxtTotal.Text = "Valor total";
                GridbtnCtrlTxtTotal.FontSize = 15;
                GridbtnCtrlTxtTotal.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtTotal.Margin = new Thickness(15, 0, 15, 0);
                GridbtnCtrlTxtTotal.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtTotal.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtTotal.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtTotal.VerticalAlignment = VerticalAlignment.Bottom;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtTotal);

                TextBlock GridbtnCtrlTxtTotalValor = new TextBlock();
                GridbtnCtrlTxtTotalValor.Text = Configuracoes.RetornaValor(RetornoRel.VTot, 2);
                GridbtnCtrlTxtTotalValor.FontSize = 25;
                GridbtnCtrlTxtTotalValor.FontWeight = FontWeights.Bold;
                GridbtnCtrlTxtTotalValor.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
                GridbtnCtrlTxtTotalValor.Margin = new Thickness(15, -5, 15, 0);
                GridbtnCtrlTxtTotalValor.TextAlignment = TextAlignment.Right;
                GridbtnCtrlTxtTotalValor.TextWrapping = TextWrapping.NoWrap;
                GridbtnCtrlTxtTotalValor.TextTrimming = TextTrimming.CharacterEllipsis;
                GridbtnCtrlTxtTotalValor.VerticalAlignment = VerticalAlignment.Top;

                GridbtnCtrl.Children.Add(GridbtnCtrlTxtTotalValor);

                // Top-row texts are aligned to the bottom, and bottom-row texts are aligned to the
                // top. Each label and its value therefore sit next to each other in the same
                // column.
                Grid.SetRow(GridbtnCtrlTxtCodigo, 0);
                Grid.SetRow(GridbtnCtrlTxtDescricao, 1);
                Grid.SetRow(GridbtnCtrlTxtQtde, 0);
                Grid.SetRow(GridbtnCtrlTxtQtdeValor, 1);
                Grid.SetRow(GridbtnCtrlTxtTotal, 0);
                Grid.SetRow(GridbtnCtrlTxtTotalValor, 1);

                Grid.SetColumn(GridbtnCtrlTxtCodigo, 0);
                Grid.SetColumn(GridbtnCtrlTxtDescricao, 0);
                Grid.SetColumn(GridbtnCtrlTxtTotal, 2);
                Grid.SetColumn(GridbtnCtrlTxtTotalValor, 2);
                Grid.SetColumn(GridbtnCtrlTxtQtdeValor, 1);
                Grid.SetColumn(GridbtnCtrlTxtQtde, 1);
                BtnBase.Content = GridbtnCtrl;

                // This return is reached only when every step succeeded. Otherwise the catch below
                // returns null.
                return BtnBase;
            }
            catch { return null; }
        }

        /// <summary>
        /// Toggles a detail panel inside the Grid that holds the clicked button. If that Grid's
        /// last child is a Grid, it is treated as the open panel and removed. Otherwise a new panel
        /// of product cards is built and appended last, so the next click finds and removes it.
        /// This only works while nothing else adds a Grid as the last child of that parent.
        /// </summary>
        private void RetornaSubControleEntradas(Button xBtnRef)
        {
            try
            {
                try
                {
                    // If the button's parent isn't a Grid, or xBtnRef is null, the next line
                    // throws. The empty catch swallows that error, and the click does nothing.
                    var GridMaterCte = (xBtnRef.Parent as Grid);

                    // The clicked button is itself one of the children and is not a Grid. A parent
                    // holding only buttons and text therefore opens on the first click.
                    if ((GridMaterCte.Children[GridMaterCte.Children.Count - 1] as Grid) != null)
                    {
                        GridMaterCte.Children.Remove(GridMaterCte.Children[GridMaterCte.Children.Count - 1]);
                    }
                    else
                    {
                        Grid CToExtra = new Grid();
                        CToExtra.Margin = new Thickness(10);

                        // The filter key comes from the Tag of the clicked button, converted with
                        // Converte.ParseString. The cards built below carry GridVendas as their
                        // Tag instead.
                        string xChave = Converte.ParseString(xBtnRef.Tag);
                        int Seq = 0;

                        // With no matching ChaveNF, a panel with no rows is still attached, and
                        // the next click removes it. Each matching record gets its own card,
                        // including records that repeat.
                        foreach (var Rel in LstApoioSecundario.Where(x => x.ChaveNF == xChave))
                        {
                            var RowToExtra = new RowDefinition();
                            // Each new RowDefinition has the default star height, so the rows
                            // share the panel's height equally.
                            CToExtra.RowDefinitions.Add(RowToExtra);

                            // The post-increment gives the cards Seq values 0, 1, 2 and so on in
                            // filter order, which keeps their names distinct within one panel.
                            var BtnCtrlFilho = RetornaControleEntradasProdutos(Rel, Seq++);

                            CToExtra.Children.Add(BtnCtrlFilho);
                            Grid.SetRow(BtnCtrlFilho, CToExtra.RowDefinitions.Count - 1);
                            Grid.SetColumn(BtnCtrlFilho, 0);
                        }

                        CToExtra.Visibility = System.Windows.Visibility.Visible;

                        (xBtnRef.Parent as Grid).Children.Add(CToExtra);
                        // The panel is placed in row 2 and spans 10 columns of the parent. If the
                        // parent has fewer rows or columns, Grid limits the placement to the last
                        // existing ones.
                        Grid.SetRow(CToExtra, 2);
                        Grid.SetColumnSpan(CToExtra, 10);

                    }
                }
                catch { }
            }
            finally
            {
                // The finally block runs on every path: after a collapse, after an expand, and
                // after the inner catch has swallowed an error.
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
            }
        }


        #endregion Rotinas

        #region Eventos

        /// <summary>
        /// The sender is passed on as a Button. A sender that isn't a Button becomes null and is
        /// absorbed by the error handling in RetornaSubControleEntradas.
        /// </summary>
        private void BtnExpandir_Click(object sender, RoutedEventArgs e)
        {
            RetornaSubControleEntradas(sender as Button);
        }       

        #endregion Eventos

    }
}
