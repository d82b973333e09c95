/*
 * Builds the WPF buttons that serve as list entries on this query screen. One kind is a daily
 * summary card: a date and five totals. The other is a card for one receivable record: sale
 * number, payment status, client, amounts, due date and issue date. Both take colours and the
 * "BotaoPadrao" template from resources found with FindResource, store GridVendas in Tag and lay
 * out a two-row Grid with labels in row 0 and values in row 1. Both methods catch every exception
 * and return null instead of a button.
 */
using TorleRix;
using JalviVan.Fit.Classe;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;
using JalviVan.Fit.Code;
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace JalviVan.Fit.Cadastros
{
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        #region "Responsável por gerar os Botões na tela"

        #region "Monta o Controle principal Resumindo o dia"
        /// <summary>
        /// Builds the daily summary button from values the caller has already computed; nothing
        /// here sums or averages anything. xSeqId only makes the button's Name unique, and xData
        /// contributes just its day and month. The five figures are shown as given: the counts as
        /// plain integers, the three decimals with two decimal places. Returns null if any step
        /// throws.
        /// </summary>
        private Button RetornaControlePrincipalDiaria(int xSeqId, System.DateTime xData, int qItens, int qItensCanc, decimal vTot, decimal vCanc, decimal vMedio)
        {
            try
            {
                Button btnItemLista = new Button();

                // The same "btnPrincipalDiaria" prefix is used by the receivable card below, so
                // the Name alone does not tell the two kinds of button apart; only the numeric
                // suffix varies.
                btnItemLista.Name = "btnPrincipalDiaria" + xSeqId;
                btnItemLista.Focusable = false;
                // Black with alpha 1 of 255, which is almost invisible. Every TextBlock below sets
                // its own Foreground, so the text never inherits this brush.
                btnItemLista.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 0, 0));
                // FindResource throws when the key cannot be found, and the cast throws if the
                // resource is not a SolidColorBrush. Either case ends in the catch below and the
                // method returns null.
                btnItemLista.Background = (SolidColorBrush)FindResource("Secundaria_Background");
                btnItemLista.Margin = new Thickness(0, 0, 4, 4);
                btnItemLista.Padding = new Thickness(0, 0, 0, 0);
                // The button keeps a reference to GridVendas in Tag; nothing in this method reads
                // it back.
                btnItemLista.Tag = GridVendas;
                // Because OverridesDefaultStyle is true, the theme's default Button style is
                // ignored. The look comes only from this template and the properties set in this
                // method.
                btnItemLista.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btnItemLista.OverridesDefaultStyle = true;
                btnItemLista.BorderThickness = new Thickness(2);
                btnItemLista.Cursor = Cursors.Hand;
                btnItemLista.MinHeight = 60;
                // Stretch alignment lets the content Grid fill the whole button, so its star
                // columns can share the button's full width.
                btnItemLista.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                btnItemLista.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid grd = new Grid();
                // A negative margin of 1 on every side lets the content grid extend one pixel past
                // the content area in each direction.
                grd.Margin = new Thickness(-1);

                // Two rows sized to their content: row 0 holds the small captions and row 1 holds
                // the large numbers under them.
                RowDefinition row1 = new RowDefinition() { Height = GridLength.Auto };
                RowDefinition row2 = new RowDefinition() { Height = GridLength.Auto };

                grd.RowDefinitions.Add(row1);
                grd.RowDefinitions.Add(row2);

                // The date column is fixed at 125 px, and the five star columns split whatever is
                // left equally. For example, with 825 px of content width, each figure column gets
                // (825 − 125) / 5 = 140 px.
                ColumnDefinition columnDia = new ColumnDefinition() { Width = new GridLength(125, GridUnitType.Pixel) };
                ColumnDefinition columnItens = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                ColumnDefinition columnCancelamentos = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                ColumnDefinition columnMedio = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                ColumnDefinition columnValorCancelado = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                ColumnDefinition columnValorEmitido = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };

                grd.ColumnDefinitions.Add(columnDia);
                grd.ColumnDefinitions.Add(columnItens);
                grd.ColumnDefinitions.Add(columnCancelamentos);
                grd.ColumnDefinitions.Add(columnMedio);
                grd.ColumnDefinitions.Add(columnValorCancelado);
                grd.ColumnDefinitions.Add(columnValorEmitido);

                // Captions and values currently use the same brush resource; keeping two variables
                // lets one change without touching the other.
                System.Windows.Media.Brush xColor = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor"); ;
                System.Windows.Media.Brush xColorValue = (System.Windows.Media.Brush)FindResource("Secundaria_ForeColor"); ;

                TextBlock tbDia = new TextBlock();
                // "dd/MM" shows only day and month, so 5 March appears as 05/03 and the year is
                // dropped. In a .NET custom format the "/" is replaced by the current culture's
                // date separator.
                tbDia.Inlines.Add(new System.Windows.Documents.Run(xData.ToString("dd/MM")));
                tbDia.FontSize = 30;
                tbDia.Foreground = xColor;
                tbDia.Margin = new Thickness(10, 0, 0, 0);
                // Centred horizontally and vertically; together with the two-row span set further
                // down, the date sits in the middle of the card's full height.
                tbDia.TextAlignment = TextAlignment.Center;
                tbDia.HorizontalAlignment = HorizontalAlignment.Center;
                tbDia.VerticalAlignment = VerticalAlignment.Center;

                grd.Children.Add(tbDia);

                // Captions are right-aligned and trimmed with an ellipsis instead of wrapping, so
                // a narrow column shortens the caption rather than adding a line.
                TextBlock tbItens = new TextBlock
                {
                    Text = "Total de Vendas",
                    FontSize = 16,
                    Foreground = xColor,
                    Margin = new Thickness(0, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbItens);

                // Integer counts are shown as-is, without grouping separators.
                TextBlock tbItensValue = new TextBlock
                {
                    Text = qItens.ToString(),
                    FontSize = 30,
                    FontWeight = FontWeights.Bold,
                    Foreground = xColorValue,
                    Margin = new Thickness(0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbItensValue);

                TextBlock tbCancelamentos = new TextBlock
                {
                    Text = "Total de Cancelamentos",
                    FontSize = 16,
                    Foreground = xColor,
                    Margin = new Thickness(0, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbCancelamentos);

                TextBlock tbCancelamentosValue = new TextBlock
                {
                    Text = qItensCanc.ToString(),
                    FontSize = 30,
                    FontWeight = FontWeights.Bold,
                    Foreground = xColorValue,
                    Margin = new Thickness(0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbCancelamentosValue);

                TextBlock tbMedio = new TextBlock
                {
                    Text = "Ticket Médio",
                    FontSize = 16,
                    Foreground = xColor,
                    Margin = new Thickness(0, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbMedio);

                // "F2" rounds to two decimals. Decimal formatting rounds midpoints away from zero,
                // so 12.345 shows as 12.35, and the decimal separator follows the current culture
                // (12,35 under a comma culture).
                TextBlock tbMedioValue = new TextBlock
                {
                    Text = vMedio.ToString("F2"),
                    FontSize = 30,
                    FontWeight = FontWeights.Bold,
                    Foreground = xColorValue,
                    Margin = new Thickness(0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbMedioValue);

                TextBlock tbValorCancelado = new TextBlock
                {
                    Text = "Valor Cancelado",
                    FontSize = 16,
                    Foreground = xColor,
                    Margin = new Thickness(0, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbValorCancelado);

                TextBlock tbValorCanceladoValue = new TextBlock
                {
                    Text = vCanc.ToString("F2"),
                    FontSize = 30,
                    FontWeight = FontWeights.Bold,
                    Foreground = xColorValue,
                    Margin = new Thickness(0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbValorCanceladoValue);

                TextBlock tbValorEmitido = new TextBlock()
                {
                    Text = "Valor Emitido",
                    FontSize = 16,
                    Foreground = xColor,
                    Margin = new Thickness(0, 5, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbValorEmitido);

                // Only this last value keeps a 5 px right margin, matching its caption, so the
                // rightmost number does not touch the button edge.
                TextBlock tbValorEmitidoValue = new TextBlock
                {
                    Text = vTot.ToString("F2"),
                    FontSize = 30,
                    FontWeight = FontWeights.Bold,
                    Foreground = xColorValue,
                    Margin = new Thickness(0, 0, 5, 0),
                    TextWrapping = TextWrapping.NoWrap,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Right
                };

                grd.Children.Add(tbValorEmitidoValue);

                // Grid positions are attached properties read at layout time, so setting them
                // after the children are added still works.
                Grid.SetRow(tbDia, 0);
                // Spanning both rows lets the date take the full card height while the other
                // columns stack caption over value.
                Grid.SetRowSpan(tbDia, 2);
                Grid.SetColumn(tbDia, 0);

                Grid.SetRow(tbItens, 0);
                Grid.SetColumn(tbItens, 1);

                Grid.SetRow(tbCancelamentos, 0);
                Grid.SetColumn(tbCancelamentos, 2);

                Grid.SetRow(tbMedio, 0);
                Grid.SetColumn(tbMedio, 3);

                Grid.SetRow(tbValorCancelado, 0);
                Grid.SetColumn(tbValorCancelado, 4);

                Grid.SetRow(tbValorEmitido, 0);
                Grid.SetColumn(tbValorEmitido, 5);

                // Each value goes in row 1 of the same column as its caption in row 0, so captions
                // and values line up.
                Grid.SetRow(tbItensValue, 1);
                Grid.SetColumn(tbItensValue, 1);

                Grid.SetRow(tbCancelamentosValue, 1);
                Grid.SetColumn(tbCancelamentosValue, 2);

                Grid.SetRow(tbMedioValue, 1);
                Grid.SetColumn(tbMedioValue, 3);

                Grid.SetRow(tbValorCanceladoValue, 1);
                Grid.SetColumn(tbValorCanceladoValue, 4);

                Grid.SetRow(tbValorEmitidoValue, 1);
                Grid.SetColumn(tbValorEmitidoValue, 5);

                btnItemLista.Content = grd;

                return btnItemLista;
            }
            catch
            {
                // Any failure, such as a missing resource or a wrong brush type, gives the caller
                // null instead of an exception.
                return null;
            }
        }
        #endregion

        #region "Monta o Controle Fidelidade Resumido"
        /// <summary>
        /// Builds one card for a receivable record. The remaining amount and the due date, compared
        /// with today's date, pick one of three situations, and the situation sets the text brush,
        /// background and tooltip wording. Seq is used only in the Name. The record fields read are
        /// DVencimento, VRestante, DhEmi, NNf, DescLancamento, Doc, DestRazao and VTot. Returns
        /// null if anything throws.
        /// </summary>
        private Button RetornaControleFidelidade(RetornoRelatorio RetornoRel, int Seq)
        {
            try
            {                

                // Today's local date at midnight. It is compared with DVencimento.Date, so the
                // time of day on either side never matters, and a due date of today is not treated
                // as late.
                DateTime hoje = DateTime.Now.Date;

                System.Windows.Media.Brush xColor = null;
                // Cast to SolidColorBrush because its Color is read as the base for the tinted
                // backgrounds below.
                SolidColorBrush BackgroundVenda = (SolidColorBrush)FindResource("Terciaria_Background");
                string DescSituacao = string.Empty;

                // Default background; only the late and finished branches replace it.
                Brush Background = (Brush)FindResource("Secundaria_Background");
                int xStatusPagamento = 0;

                // The status code is 0 for open, 2 for late and 1 for finished, and the tooltips
                // below test these numbers. Example with today the 10th: due on the 10th with 50
                // left gives open, due on the 9th with 50 left gives late. Any VRestante of zero
                // or less gives finished whatever the date, which includes overpaid records.
                if (RetornoRel.DVencimento.Date >= hoje && RetornoRel.VRestante > 0)
                {
                    xColor = (Brush)FindResource("Secundaria_ForeColor");
                    xStatusPagamento = 0;
                    DescSituacao = "Em Aberto";
                }
                else if (RetornoRel.DVencimento.Date < hoje && RetornoRel.VRestante > 0)
                {
                    xColor = (Brush)FindResource("Terciaria_ForeColor");
                    // The late background starts from the Terciaria_Background colour, passed
                    // through AplicarHue with 10 and then AdicionarBrightness with 0.1m. The
                    // finished branch uses the same base colour with 140 and −0.15m.
                    Background = new SolidColorBrush( Configuracoes.Cor_PDV.AdicionarBrightness( Configuracoes.Cor_PDV.AplicarHue(BackgroundVenda.Color,10) ,0.1m));
                    xStatusPagamento = 2;
                    DescSituacao = "Atrasado";
                }
                else
                {
                    // Reached whenever VRestante is not positive, since both earlier conditions
                    // require VRestante > 0.
                    xColor = (Brush)FindResource("Terciaria_ForeColor");
                    Background = new SolidColorBrush( Configuracoes.Cor_PDV.AdicionarBrightness( Configuracoes.Cor_PDV.AplicarHue(BackgroundVenda.Color,140) ,-0.15m));
                    xStatusPagamento = 1;
                    DescSituacao = "Finalizado";
                }

                Button btnItemLista = new Button();

                btnItemLista.Name = "btnPrincipalDiaria" + Seq;
                btnItemLista.Focusable = false;
                btnItemLista.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 0, 0));
                btnItemLista.Background = Background;
                btnItemLista.Margin = new Thickness(0, 0, 4, 4);
                btnItemLista.Padding = new Thickness(0, 0, 0, 0);
                btnItemLista.Tag = GridVendas;
                btnItemLista.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btnItemLista.OverridesDefaultStyle = true;
                btnItemLista.BorderThickness = new Thickness(2);
                // "#00FFFFFF" has alpha 0, so the 2-pixel border is fully transparent. It still
                // takes up space in layout, which keeps this card the same size as the daily card,
                // which sets no BorderBrush.
                btnItemLista.BorderBrush = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#00FFFFFF");
                btnItemLista.Cursor = Cursors.Hand;
                btnItemLista.MinHeight = 60;
                btnItemLista.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                btnItemLista.VerticalContentAlignment = VerticalAlignment.Stretch;

                Grid grd = new Grid();
                grd.Margin = new Thickness(-1);

                {

                    // The children are created in a different order from their columns: this
                    // caption ends up in column 5. The tooltip adds the time of issue, formatted
                    // with "{0:dd/MM/yyyy HH:mm:ss}", which the visible value below leaves out.
                    TextBlock tbDescVenda = new TextBlock
                    {
                        Text = "Data Venda",
                        ToolTip = string.Format("Data de Emissão: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DhEmi),
                        FontSize = 16,
                        Margin = new Thickness(0, 5, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        Foreground = xColor,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        TextAlignment = TextAlignment.Right
                    };

                    grd.Children.Add(tbDescVenda);

                    // Shows only the issue date; the time is available only through the tooltip.
                    TextBlock tbValorDataEmissao = new TextBlock
                    {
                        Text = RetornoRel.DhEmi.ToString("dd/MM/yyyy"),
                        ToolTip = string.Format("Data de Emissão: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DhEmi),
                        FontSize = 20,
                        Foreground = xColor,
                        Margin = new Thickness(10, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        TextAlignment = TextAlignment.Right,
                        FontWeight = FontWeights.Bold
                    };

                    grd.Children.Add(tbValorDataEmissao);

                    // The caption for the due date, placed in column 4; its tooltip formats
                    // DVencimento with its time as well.
                    TextBlock tbDescVencimento = new TextBlock
                    {
                        Text = "Data Vencimento",
                        ToolTip = string.Format("Data de vencimento: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DVencimento),
                        FontSize = 16,
                        Foreground = xColor,
                        Margin = new Thickness(0, 5, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        TextAlignment = TextAlignment.Right
                    };

                    grd.Children.Add(tbDescVencimento);

                    TextBlock tbValorDataVencimento = new TextBlock
                    {
                        Text = RetornoRel.DVencimento.ToString("dd/MM/yyyy"),
                        ToolTip = string.Format("Data de vencimento: {0:dd/MM/yyyy HH:mm:ss}", RetornoRel.DVencimento),
                        FontSize = 20,
                        Foreground = xColor,
                        Margin = new Thickness(10, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        TextAlignment = TextAlignment.Right,
                        FontWeight = FontWeights.Bold
                    };

                    grd.Children.Add(tbValorDataVencimento);

                    // The tooltip text is chosen from the status code set above: 0 gives a "will
                    // fall due on" date, 1 gives a completed message, and 2 gives a "fell due on"
                    // date. The "\n" puts the detail on a second line of the tooltip.
                    TextBlock tbDescSituacao = new TextBlock
                    {
                        Text = "Situação",
                        ToolTip = "Situação do Pagamento: " + DescSituacao + " \n " + (xStatusPagamento == 0 ? string.Format("O Pagamento vencera em {0:dd/MM/yyyy}", RetornoRel.DVencimento) : xStatusPagamento == 1 ? "Pagamento Concluido" : string.Format("Pagamento venceu no dia {0:dd/MM/yyyy}", RetornoRel.DVencimento)) + " ",
                        FontSize = 16,
                        Foreground = xColor,
                        Margin = new Thickness(35, 5, 5, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbDescSituacao);

                    // The visible value is DescSituacao. Its tooltip repeats the same three-way
                    // choice as the caption, with its own wording for the late case.
                    TextBlock tbValorSituacao = new TextBlock
                    {
                        Text = DescSituacao,
                        ToolTip = "Situação do Pagamento: " + DescSituacao + " \n " + (xStatusPagamento == 0 ? string.Format("O Pagamento vencera em {0:dd/MM/yyyy}", RetornoRel.DVencimento) : xStatusPagamento == 1 ? "Pagamento Concluido" : string.Format("Pagamento esta vencido no dia {0:dd/MM/yyyy}", RetornoRel.DVencimento)) + " ",
                        FontSize = 20,
                        Foreground = xColor,
                        Margin = new Thickness(35, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left,
                        FontWeight = FontWeights.Bold
                    };

                    grd.Children.Add(tbValorSituacao);

                    // The bold "Venda" caption goes in column 0; its value below shows NNf through
                    // ToString.
                    TextBlock tbValorDescVenda = new TextBlock
                    {
                        Text = "Venda",
                        FontSize = 16,
                        Foreground = xColor,
                        Margin = new Thickness(10, 5, 5, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        FontWeight = FontWeights.Bold,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbValorDescVenda);

                    TextBlock tbValorVenda = new TextBlock
                    {
                        Text = RetornoRel.NNf.ToString(),
                        FontSize = 20,
                        FontWeight = FontWeights.Bold,
                        Foreground = xColor,
                        Margin = new Thickness(10, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbValorVenda);

                    // The caption's tooltip shows DescLancamento only; the value's tooltip below
                    // combines it with the client text.
                    TextBlock tbValorDescCliente = new TextBlock
                    {
                        Text = "Cliente",
                        ToolTip = RetornoRel.DescLancamento,
                        FontSize = 16,
                        Foreground = xColor,
                        Margin = new Thickness(10, 5, 5, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbValorDescCliente);

                    // C# string concatenation treats null as an empty string. A missing Doc
                    // therefore shows as " - " followed by the name instead of throwing.
                    TextBlock tbValorCliente = new TextBlock
                    {
                        Text = RetornoRel.Doc + " - " + RetornoRel.DestRazao,
                        ToolTip = "Decrição Pedido: " + RetornoRel.DescLancamento + " \n Cliente: " + RetornoRel.Doc + " - " + RetornoRel.DestRazao + " ",
                        FontSize = 20,
                        Foreground = xColor,
                        Margin = new Thickness(10, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbValorCliente);

                    // The amount received is worked out as VTot − VRestante. For example, VTot 300
                    // with VRestante 120 shows 180 received. The two lines are joined with
                    // Environment.NewLine and not wrapped, and the block spans both rows so both
                    // lines fit beside the other two-row columns.
                    TextBlock tbDescPagamento = new TextBlock
                    {
                        Text = "Valor venda: " + Configuracoes.RetornaValor( RetornoRel.VTot, 2 ) + System.Environment.NewLine +
                         "Valor recebido: " + Configuracoes.RetornaValor( ( RetornoRel.VTot - RetornoRel.VRestante ), 2),
                        ToolTip = "Valor venda : " + Configuracoes.RetornaValor( RetornoRel.VTot, 2 ) + System.Environment.NewLine +
                        "Valor recebido: " + Configuracoes.RetornaValor( ( RetornoRel.VTot - RetornoRel.VRestante ), 2),
                        FontSize = 18,
                        Foreground = xColor,
                        Margin = new Thickness(10, 0, 10, 0),
                        TextWrapping = TextWrapping.NoWrap,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        TextAlignment = TextAlignment.Left
                    };

                    grd.Children.Add(tbDescPagamento);

                    // Rows and columns are defined after the children were added; the Grid applies
                    // them when it measures, so the order does not matter.
                    RowDefinition row1 = new RowDefinition() { Height = GridLength.Auto };
                    RowDefinition row2 = new RowDefinition() { Height = GridLength.Auto };

                    grd.RowDefinitions.Add(row1);
                    grd.RowDefinitions.Add(row2);

                    // The Auto columns size to their content within their minimum and maximum
                    // widths. The three star columns share what is left, limited by their own
                    // minimums and maximums. For example, 600 px left would be 200 each, but
                    // Vencimento is capped at 150 and Emissao at 140, and the width they cannot
                    // take goes to Cliente.
                    ColumnDefinition columnNumero = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 250, MinWidth = 0 };
                    ColumnDefinition columnSituacao = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 210, MinWidth = 50 };
                    ColumnDefinition columnCliente = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                    ColumnDefinition columnPagamento = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto), MaxWidth = 250, MinWidth = 240 };
                    ColumnDefinition columnVencimento = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star), MaxWidth = 150, MinWidth = 100 };
                    ColumnDefinition columnEmissao = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star), MaxWidth = 140, MinWidth = 100 };

                    // Resulting column order: Venda, Situação, Cliente, Pagamento, Vencimento and
                    // Emissão, matching the six definitions added below.
                    Grid.SetRow(tbValorDescVenda, 0);
                    Grid.SetColumn(tbValorDescVenda, 0);
                    Grid.SetRow(tbValorVenda, 1);
                    Grid.SetColumn(tbValorVenda, 0);

                    Grid.SetRow(tbDescSituacao, 0);
                    Grid.SetColumn(tbDescSituacao, 1);
                    Grid.SetRow(tbValorSituacao, 1);
                    Grid.SetColumn(tbValorSituacao, 1);

                    Grid.SetRow(tbValorDescCliente, 0);
                    Grid.SetColumn(tbValorDescCliente, 2);
                    Grid.SetRow(tbValorCliente, 1);
                    Grid.SetColumn(tbValorCliente, 2);

                    Grid.SetRow(tbDescPagamento, 0);
                    Grid.SetColumn(tbDescPagamento, 3);
                    // The payment block spans both rows, so its two lines take the place of the
                    // usual caption and value pair.
                    Grid.SetRowSpan(tbDescPagamento, 2);

                    Grid.SetRow(tbDescVencimento, 0);
                    Grid.SetColumn(tbDescVencimento, 4);
                    Grid.SetRow(tbValorDataVencimento, 1);
                    Grid.SetColumn(tbValorDataVencimento, 4);

                    Grid.SetRow(tbDescVenda, 0);
                    Grid.SetColumn(tbDescVenda, 5);
                    Grid.SetRow(tbValorDataEmissao, 1);
                    Grid.SetColumn(tbValorDataEmissao, 5);

                    // The definitions are added in the same order as the column indexes used
                    // above. Reordering these lines would move content into the wrong column.
                    grd.ColumnDefinitions.Add(columnNumero);
                    grd.ColumnDefinitions.Add(columnSituacao);
                    grd.ColumnDefinitions.Add(columnCliente);
                    grd.ColumnDefinitions.Add(columnPagamento);
                    grd.ColumnDefinitions.Add(columnVencimento);
                    grd.ColumnDefinitions.Add(columnEmissao);
                }

                // The finished grid becomes the button's only content.
                btnItemLista.Content = grd;

                return btnItemLista;
            }
            catch 
            {
                // As in the daily card, any exception, including one thrown by the colour helpers
                // or RetornaValor, makes the method return null.
                return null;
            }
        }
        #endregion

        #endregion

    }
}
