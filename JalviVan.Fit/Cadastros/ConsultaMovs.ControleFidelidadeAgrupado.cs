/*
 * Builds one clickable card for a grouped sales-report entry. The card is a Button whose content
 * is a two-row Grid of labelled text blocks: sales count, payment status, client, received and
 * remaining amounts, total, and first due date. The entry is sorted into one of three states by
 * comparing its due date with today and checking whether any amount is still owed. That state sets
 * the text colour, the background tint and the status wording. Colours and the button template
 * come from FindResource, so the call needs those theme resources to be reachable from this
 * control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Threading;
using JalviVan.Fit.Code;
using System.Collections.Concurrent;
using JalviVan.Fit.Classe.code;

using System.Windows.Markup;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Lógica interna para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar,
            System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Returns a new Button for one report row, or null if any step throws, so callers must
        /// handle a null result. Seq is used only to give the button a unique Name.
        /// </summary>
        private Button RetornaControleFidelidadeAgrupado(Classe.code.clMovimentacao.Movimentacao_Historico_Vendas.RetornoRelatorio RetornoRel, int Seq)
        {
            try
            {
                // Only the date part of now is kept, so the comparison below is by calendar day
                // and ignores the time of day.
                var hoje = DateTime.Now.Date;
                System.Windows.Media.Brush foreColor = null;
                // This brush is only the base colour for the late and finished tints. It is cast
                // to SolidColorBrush, so a resource of another brush type throws and makes the
                // method return null.
                var corSecundaria = (System.Windows.Media.SolidColorBrush)FindResource("Terciaria_Background");
                string Status = string.Empty;
                // Open entries keep this default background. Late and finished entries replace it
                // with a tinted brush.
                Brush corFundo = (Brush)FindResource("Secundaria_Background");
                int TipoStatus = 0;

                // Order of checks: an amount still owed with a due date of today or later is open
                // (0); an amount still owed with a past due date is late (2); anything else,
                // meaning VRestante is zero or negative, is finished (1) whatever the date.
                // Example: due two days ago with 50 remaining gives late, and due two days ago
                // with 0 remaining gives finished.
                if (RetornoRel.DVencimento.Date >= hoje && RetornoRel.VRestante > 0)
                {
                    foreColor = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor");
                    TipoStatus = 0;
                    Status = "Em Aberto";
                }
                else if (RetornoRel.DVencimento.Date < hoje && RetornoRel.VRestante > 0)
                {
                    foreColor = (System.Windows.Media.Brush)FindResource("Terciaria_ForeColor");
                    // The late background is the tertiary background colour with its hue shifted
                    // by 10 and its brightness raised by 0.1.
                    corFundo = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(corSecundaria.Color, 10), 0.1m));
                    // TipoStatus 2 selects the default arm of the tooltip switches further down.
                    TipoStatus = 2;
                    Status = "Atrasado";
                }
                else
                {
                    foreColor = (System.Windows.Media.Brush)FindResource("Terciaria_ForeColor");
                    // The finished background uses the same base colour with its hue shifted by
                    // 140 and its brightness lowered by 0.15, so it looks clearly different from
                    // the late tint.
                    corFundo = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(corSecundaria.Color, 140), -0.15m));
                    TipoStatus = 1;
                    Status = "Finalizado";
                }
                Button bot = new Button();
                // Seq makes the name unique among the cards built in one pass, for example
                // "btnPrincipalDiaria3".
                bot.Name = "btnPrincipalDiaria" + Seq;
                bot.Focusable = false;
                // This foreground is alpha 1 and almost fully transparent. Every text block sets
                // its own Foreground, so the button's value does not show in the text.
                bot.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 0, 0));
                bot.Background = corFundo;
                bot.Margin = new Thickness(0, 0, 4, 4);
                bot.Padding = new Thickness(0, 0, 0, 0);
                // The Tag points at GridVendas, which gives code holding only the button a path to
                // that grid.
                bot.Tag = GridVendas;
                // Applying the "BotaoPadrao" template and setting OverridesDefaultStyle means the
                // default button style does not replace these visuals.
                bot.Template = (ControlTemplate)FindResource("BotaoPadrao");
                bot.OverridesDefaultStyle = true;
                bot.BorderThickness = new Thickness(2);
                // The border is 2 units thick but fully transparent, so it reserves space without
                // drawing a visible line.
                bot.BorderBrush = (Brush)(new BrushConverter().ConvertFrom("#00FFFFFF"));
                bot.Cursor = System.Windows.Input.Cursors.Hand;
                bot.MinHeight = 60;
                bot.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                bot.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

                Grid grdVenda = new Grid();
                // The negative margin lets the grid reach one unit into the button's border area
                // on every side.
                grdVenda.Margin = new Thickness(-1);

                TextBlock txtVencimento = new TextBlock()
                {
                    Text = "Primeiro Vencimento",
                    ToolTip = string.Format("Data do primeiro titulo vencido: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DVencimento),
                    FontSize = 16, Foreground = foreColor,
                    Margin = new Thickness(0, 5, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                    TextAlignment = System.Windows.TextAlignment.Right,
                };
                grdVenda.Children.Add(txtVencimento);

                TextBlock txtVencimentoData = new TextBlock()
                {
                    Text = RetornoRel.DVencimento.ToString("dd/MM/yyyy"),
                    ToolTip = string.Format("Data de vencimento: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DVencimento),
                    FontSize = 20,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                    TextAlignment = System.Windows.TextAlignment.Right,
                    FontWeight = FontWeights.Bold,
                };
                grdVenda.Children.Add(txtVencimentoData);


                // The tooltip joins the status word to a detail line picked by TipoStatus: 0 and 2
                // show the due date, and 1 shows a fixed completion message.
                var txtStatus = new TextBlock()
                {
                    Text = "Situação",
                    ToolTip = "Situação do Pagamento: " + Status + " \n " + (TipoStatus switch
                    {
                        0 => string.Format("O Pagamento esta vencido desde em {0:dd/MM/yyyy}", RetornoRel.DVencimento),
                        1 => "Pagamento Concluído",
                        _ => string.Format("Pagamento venceu no dia {0:dd/MM/yyyy}", RetornoRel.DVencimento),
                    }) + " ",
                    FontSize = 16,
                    Foreground = foreColor,
                    Margin = new Thickness(35, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    TextAlignment = System.Windows.TextAlignment.Left,
                };
                grdVenda.Children.Add(txtStatus);

                // This block shows the status word itself in bold, and its tooltip uses a separate
                // set of wordings from the label above.
                var txtStatusData = new TextBlock()
                {
                    Text = Status,
                    ToolTip = "Situação do Pagamento: " + Status + " \n " + (TipoStatus switch
                    {
                        0 => string.Format("O Pagamento vencera em {0:dd/MM/yyyy}", RetornoRel.DVencimento),
                        1 => "Pagamento Concluido",
                        _ => string.Format("Pagamento esta vencido no dia {0:dd/MM/yyyy}", RetornoRel.DVencimento),
                    }) + " ",
                    FontSize = 20,
                    Foreground = foreColor,
                    Margin = new Thickness(35, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    TextAlignment = System.Windows.TextAlignment.Left,
                    FontWeight = FontWeights.Bold,
                };
                grdVenda.Children.Add(txtStatusData);

                var txtQtd = new TextBlock()
                {
                    Text = "Vendas",
                    ToolTip = string.Format("Total de vendas/cupons: {0}", RetornoRel.QtdVendas),
                    FontSize = 16,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    FontWeight = FontWeights.Bold,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    TextAlignment = System.Windows.TextAlignment.Center,
                };
                grdVenda.Children.Add(txtQtd);

                var txtQtdData = new TextBlock()
                {
                    Text = RetornoRel.QtdVendas.ToString(),
                    FontSize = 20,
                    FontWeight = FontWeights.Bold,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    TextAlignment = System.Windows.TextAlignment.Center,
                };
                grdVenda.Children.Add(txtQtdData);


                var txtCliente = new TextBlock()
                {
                    Text = "Cliente",
                    ToolTip = RetornoRel.DescLancamento,
                    FontSize = 16,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    TextAlignment = System.Windows.TextAlignment.Left,
                };
                grdVenda.Children.Add(txtCliente);

                // The visible text is the document and the company name joined by " - ".
                // DescLancamento appears only in the tooltips.
                var txtClienteData = new TextBlock()
                {
                    Text = RetornoRel.Doc + " - " + RetornoRel.DestRazao,
                    ToolTip = "Decrição Pedido: " + RetornoRel.DescLancamento + " \n Cliente: " + RetornoRel.Doc + " - " + RetornoRel.DestRazao + " ",
                    FontSize = 20,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    TextAlignment = System.Windows.TextAlignment.Left,
                };
                grdVenda.Children.Add(txtClienteData);

                // The received amount is derived as VTot minus VRestante. For example, a total of
                // 100 with 30 remaining shows Recebido 70 and Restante 30. Both values are
                // formatted by Configuracoes.RetornaValor with 2 as its second argument.
                var txtValorTot = new TextBlock()
                {
                    Text = "Recebido: " + Configuracoes.RetornaValor(RetornoRel.VTot - RetornoRel.VRestante, 2) + Environment.NewLine + "Restante: " + Configuracoes.RetornaValor(RetornoRel.VRestante, 2),
                    ToolTip = "Valor recebido: " + Configuracoes.RetornaValor(RetornoRel.VTot - RetornoRel.VRestante, 2) + Environment.NewLine + "Valor restante: " + Configuracoes.RetornaValor(RetornoRel.VRestante, 2),
                    FontSize = 18,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                    TextAlignment = System.Windows.TextAlignment.Right,
                };
                grdVenda.Children.Add(txtValorTot);
                var txtTotal = new TextBlock()
                {
                    Text = "Total" + Environment.NewLine + Configuracoes.RetornaValor(RetornoRel.VTot, 2),
                    ToolTip = "Total venda :" + Configuracoes.RetornaValor(RetornoRel.VTot, 2),
                    FontSize = 18,
                    Foreground = foreColor,
                    Margin = new Thickness(10, 0, 10, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                    TextAlignment = System.Windows.TextAlignment.Right,
                };
                grdVenda.Children.Add(txtTotal);

                // Two Auto rows: row 0 holds the small captions and row 1 the larger values. The
                // two amount blocks instead span both rows.
                RowDefinition rowVenda = new RowDefinition() { Height = GridLength.Auto };
                grdVenda.RowDefinitions.Add(rowVenda);
                RowDefinition rowVenda2 = new RowDefinition() { Height = GridLength.Auto };
                grdVenda.RowDefinitions.Add(rowVenda2);

                //Vendas
                ColumnDefinition colVenda = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 250, MinWidth = 0 };
                // Column 0 holds the sales count. It sizes to its content but is capped at 250.
                Grid.SetRow(txtQtd, 0);
                Grid.SetColumn(txtQtd, 0);
                Grid.SetRow(txtQtdData, 1);
                Grid.SetColumn(txtQtdData, 0);

                //Status
                ColumnDefinition colVenda2 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 210, MinWidth = 50 };
                // Column 1 holds the status caption and value, sized to content between 50 and
                // 250... at most 210 and at least 50 wide.
                Grid.SetRow(txtStatus, 0);
                Grid.SetColumn(txtStatus, 1);

                //Data Status
                Grid.SetRow(txtStatusData, 1);
                Grid.SetColumn(txtStatusData, 1);

                //Cliente
                ColumnDefinition colVenda4 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                // Column 2 is the only star column among the first three, so the client text takes
                // the width left over and is trimmed with an ellipsis when space runs short.
                Grid.SetRow(txtCliente, 0);
                Grid.SetColumn(txtCliente, 2);
                Grid.SetRow(txtClienteData, 1);
                Grid.SetColumn(txtClienteData, 2);

                //Valores
                ColumnDefinition colVenda3 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 250, MinWidth = 240 };
                // Column 3 stays between 240 and 250 wide, and this block spans both rows so the
                // two amount lines stay vertically centred on the card.
                Grid.SetRow(txtValorTot, 0);
                Grid.SetColumn(txtValorTot, 3);
                Grid.SetRowSpan(txtValorTot, 2);
                // The total goes in column 4, which is colVenda5 because the columns are added in
                // the order 0, 1, 2, 3, 4 below rather than in declaration order.
                Grid.SetRow(txtTotal, 0);
                Grid.SetColumn(txtTotal, 4);
                Grid.SetRowSpan(txtTotal, 2);

                //Vencimento
                ColumnDefinition colVenda5 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star), MaxWidth = 150, MinWidth = 100 };
                // The due-date caption and value share column 2 with the client text. They are
                // right-aligned, so they sit at that column's right edge while the client text
                // sits at its left.
                Grid.SetRow(txtVencimento, 0);
                Grid.SetColumn(txtVencimento, 2);
                Grid.SetRow(txtVencimentoData, 1);
                Grid.SetColumn(txtVencimentoData, 2);
                ColumnDefinition colVenda6 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star), MaxWidth = 140, MinWidth = 100 };

                //Adiciona no Grid
                grdVenda.ColumnDefinitions.Add(colVenda);
                // The column collection follows the order of these Add calls, and the
                // Grid.SetColumn indexes above depend on it. Reordering the calls moves every
                // block to a different column.
                grdVenda.ColumnDefinitions.Add(colVenda2);
                grdVenda.ColumnDefinitions.Add(colVenda4);
                grdVenda.ColumnDefinitions.Add(colVenda3);
                grdVenda.ColumnDefinitions.Add(colVenda5);

                // The grid becomes the button's only content. HorizontalContentAlignment and
                // VerticalContentAlignment set to Stretch let it fill the button's full width.
                bot.Content = grdVenda;
                return bot;
            }
            catch
            {
                // Any exception during the build, including a missing resource or a failed cast,
                // returns null instead of a partial card.
                return null;
            }
        }
    }
}
