/*
 * Builds the new-order alert: Show receives a list of integration orders, clears the rows left by
 * the previous call, and asks Registro_MontarPedido to build one button per order. Each button
 * holds a two-row, six-column grid with the order reference and time, payment and customer text,
 * integration name or schedule, item count and total, and the integration logo. Buttons are marked
 * by setting their Tag to grdPedidos, which is how the next Show call finds and removes them.
 * Orders whose button fails to build are logged and left out, without stopping the rest.
 */
using JalviVan.Ecommerce.Controls.Code;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    /// <summary>
    /// Interaction logic for AlertaNovoPedido.xaml
    /// </summary>
    public partial class AlertaNovoPedido : UserControl
    {
        public AlertaNovoPedido()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the elements declared in XAML already exist
            // when the theme colours are set up for this control.
            Session.clConfiguracoes.Configuracoes.CorTema.InicializarCores(this, null);
        }

        #region Eventos

        #region Tela

        /// <summary>
        /// Rebuilds the whole list on each call rather than appending to it. Each order that builds
        /// gets its own new RowDefinition and sits in column 0 of that row.
        /// </summary>
        public void Show(List<IPedidoZenlenex> pedidos)
        {
            // The old rows and buttons are cleared before the empty check, so calling with a null
            // or empty list blanks the display and leaves Visibility as it was.
            this.grdPedidos.RowDefinitions.Clear();
            // Only buttons whose Tag is grdPedidos are removed, which is the marker set in
            // Registro_MontarPedido, so any other children of the grid stay. ToList copies the
            // matches first because the Children collection cannot be changed while it is being
            // enumerated.
            foreach (var antigo in this.grdPedidos.Children.OfType<Button>().Where(b => b.Tag == this.grdPedidos).ToList())
                this.grdPedidos.Children.Remove(antigo);
            if (pedidos.IsNullOrEmpty())
                return;

            foreach (var item in pedidos)
            {
                var button = this.Registro_MontarPedido(item);

                // A null button means the build failed and was logged. No row is added for it, so
                // the row indexes stay contiguous.
                if (button != null)
                {
                    // A new RowDefinition defaults to a 1* star height, so rows share the grid's
                    // height, while each button asks for a height of 60.
                    var rd = new RowDefinition();

                    this.grdPedidos.RowDefinitions.Add(rd);
                    this.grdPedidos.Children.Add(button);
                    this.grdPedidos.Tag = button;

                    // Count - 1 is the row that was just added. For example, the third order that
                    // builds goes into row 2.
                    Grid.SetRow(button, this.grdPedidos.RowDefinitions.Count - 1);
                    Grid.SetColumn(button, 0);
                }
            }

            // The control is shown only after at least one pass with a non-empty list. It is never
            // hidden here.
            if (this.Visibility != Visibility.Visible)
             this.Visibility = Visibility.Visible;
        }

        #region Registros

        /// <summary>
        /// Recebe a lista de pedidos da integração e monta o botão
        /// e responsabilidade dele.
        /// </summary>
        private Button Registro_MontarPedido(IPedidoZenlenex pedido)
        {
            try
            {
                #region Monta o botão com estilo do layout

                var button = new Button();
                button.Focusable = false;
                // This Tag is the marker Show uses to remove the buttons from the previous call.
                // Changing it breaks that cleanup.
                button.Tag = this.grdPedidos;
                button.Padding = new Thickness(0);
                button.BorderThickness = new Thickness(0);
                button.Margin = new Thickness(0, 0, 4, 4);
                button.Cursor = Cursors.Hand;
                button.Height = 60;
                button.Template = (ControlTemplate)FindResource("BotaoPadrao");
                button.OverridesDefaultStyle = true;
                // "#00FFFFFF" has alpha 00, so the border brush is fully transparent.
                button.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                button.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                button.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

                #endregion Monta o botão com estilo do layout

                #region Definindo alguns cabeçalhos

                var grid = new Grid();
                // The negative margin lets the inner grid reach one pixel past each edge of the
                // button content area.
                grid.Margin = new Thickness(-1);

                var r0 = new RowDefinition();
                r0.Height = new GridLength(1, GridUnitType.Star);

                var r1 = new RowDefinition();
                r1.Height = new GridLength(1, GridUnitType.Star);

                grid.RowDefinitions.Add(r0);
                grid.RowDefinitions.Add(r1);

                #region Colunas fixas

                var c0 = new ColumnDefinition();
                c0.MinWidth = 100;
                c0.Width = GridLength.Auto;

                var c6 = new ColumnDefinition();
                c6.Width = GridLength.Auto;
                c6.MaxWidth = 200;

                #endregion Colunas fixas

                #region Colunas do meio

                var c5 = new ColumnDefinition();
                c5.Width = new GridLength(1, GridUnitType.Star);

                var c3 = new ColumnDefinition();
                c3.MinWidth = 250;
                c3.MaxWidth = 250;
                c3.Width = GridLength.Auto;

                #endregion Colunas do meio

                #region Colunas do fim

                var c4 = new ColumnDefinition();
                c4.MinWidth = 50;
                c4.MaxWidth = 200;
                c4.Width = GridLength.Auto;

                var c45 = new ColumnDefinition();
                c45.MinWidth = 100;
                c45.MaxWidth = 170;
                c45.Width = GridLength.Auto;

                #endregion Colunas do fim

                // The order of adding sets the column indexes used below: 0 reference, 1 c6, 2 the
                // star column for payment and customer, 3 the fixed 250-wide status column, 4
                // quantity and total, 5 the logo.
                grid.ColumnDefinitions.Add(c0);
                grid.ColumnDefinitions.Add(c6);
                grid.ColumnDefinitions.Add(c5);
                grid.ColumnDefinitions.Add(c3);
                grid.ColumnDefinitions.Add(c4);
                grid.ColumnDefinitions.Add(c45);

                #endregion Definindo alguns cabeçalhos

                #region Monta o cabeçalho

                string sReferencia = String.Empty;

                // Reference fallback: CodigoPedido if it has text, otherwise CodigoReferecia,
                // otherwise the literal "N/a". For example, an order with a blank CodigoPedido and
                // CodigoReferecia "123" shows "123".
                if (!pedido.CodigoPedido.IsNullOrWhiteSpace())
                    sReferencia = pedido.CodigoPedido;
                else if (pedido.CodigoReferecia.IsNullOrWhiteSpace())
                    sReferencia = "N/a";
                else
                    sReferencia = pedido.CodigoReferecia;

                var lbReferencia = new TextBlock();
                lbReferencia.Tag = pedido;
                lbReferencia.Inlines.Add(new Bold(new Run(sReferencia)));
                // Only the hour and minute of DataCriacao are shown after the bold reference, for
                // example " - 14:05".
                lbReferencia.Inlines.Add(new Run(string.Format(" - {0:HH:mm}", pedido.DataCriacao)));
                lbReferencia.FontSize = 20;
                lbReferencia.Margin = new Thickness(10, 0, 10, 0);
                lbReferencia.VerticalAlignment = VerticalAlignment.Center;
                lbReferencia.TextWrapping = TextWrapping.NoWrap;
                lbReferencia.TextTrimming = TextTrimming.CharacterEllipsis;

                grid.Children.Add(lbReferencia);

                #endregion Monta o cabeçalho

                #region Monta a plataforma do cliente

                // With a null Cliente the name is null, and the " - name" part is skipped below.
                string lbPlataformaCliente_Text = pedido.Cliente?.Nome;

                string lbPlataformaPagamento_Text = string.Empty;

                if (pedido.Pagamentos != null)
                {
                    // The first unpaid payment, if any, wins and its Nome is shown. Only when
                    // every payment is paid does the code fall back to the largest paid one and
                    // show "PAG ONLINE". An empty Pagamentos list leaves the bold part empty.
                    var pagamento = pedido.Pagamentos.FirstOrDefault(x => !x.PagamentoRealizado);

                    if (pagamento == null)
                    {
                        pagamento = pedido
                            .Pagamentos
                            .Where(x => x.PagamentoRealizado)
                            .OrderByDescending(x => x.Valor)
                            .FirstOrDefault();

                        if (pagamento != null)
                            lbPlataformaPagamento_Text = "PAG ONLINE";
                    }
                    else lbPlataformaPagamento_Text = pagamento.Nome;
                }

                var lbCliente = new TextBlock();

                lbCliente.Inlines.Add(new Bold(new Run(lbPlataformaPagamento_Text)));

                if (!string.IsNullOrEmpty(lbPlataformaCliente_Text))
                    lbCliente.Inlines.Add(new Run(" - " + lbPlataformaCliente_Text));

                lbCliente.FontSize = 15;
                lbCliente.TextWrapping = TextWrapping.NoWrap;
                lbCliente.TextTrimming = TextTrimming.CharacterEllipsis;

                grid.Children.Add(lbCliente);

                #endregion Monta a plataforma do cliente

                #region Monta o status da integração

                bool statusArrow_Visibility = true;

                var is_Integracao_Status_Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");

                if (Session.GerenciadorPedidosRejeitados.ConferirSePedidoJaFoiRejeitado(pedido.CodigoReferecia))
                {
                    is_Integracao_Status_Foreground = new SolidColorBrush(
                        Session.clConfiguracoes.Configuracoes.CorTema.AdicionarBrightness(
                            Session.clConfiguracoes.Configuracoes.CorTema.AdicionarSaturation(
                                is_Integracao_Status_Foreground.Color, -10m), -0.25m));
                }
                else if (statusArrow_Visibility)
                {
                    if (pedido.TpStatusPedido == SeltaTix.Estrutura.Models.Enums.StatusPedidoEnum.ReprovadoIntegracao
                        || pedido.TpStatusPedido == SeltaTix.Estrutura.Models.Enums.StatusPedidoEnum.ReprovadoPedido)
                    {
                        is_Integracao_Status_Foreground = new SolidColorBrush(
                            Session.clConfiguracoes.Configuracoes.CorTema
                                .AdicionarHue(is_Integracao_Status_Foreground.Color, 5));
                    }
                }

                var lb_Integracao_Status_Nome = new TextBlock();
                // The label text is the integration name that ECommerceHelper maps from
                // CodigoAplicacao.
                lb_Integracao_Status_Nome.Text = ECommerceHelper.ToIntegracaoName(pedido.CodigoAplicacao);
                lb_Integracao_Status_Nome.FontSize = 15;
                lb_Integracao_Status_Nome.FontWeight = FontWeights.Bold;
                lb_Integracao_Status_Nome.Margin = new Thickness(0, 0, 10, 0);
                lb_Integracao_Status_Nome.VerticalAlignment = VerticalAlignment.Center;
                lb_Integracao_Status_Nome.TextWrapping = TextWrapping.NoWrap;
                lb_Integracao_Status_Nome.TextTrimming = TextTrimming.CharacterEllipsis;
                lb_Integracao_Status_Nome.TextAlignment = TextAlignment.Center;
                grid.Children.Add(lb_Integracao_Status_Nome);

                TextBlock lb_Agendamento_Status_Nome = new TextBlock();
                // For scheduled orders a missing start is set to now and a missing end to now plus
                // two days. These values are written back onto the pedido object itself, not only
                // used for display.
                if (pedido.Agendamento)
                {
                    if (!pedido.DataAgendamentoInicial.HasValue)
                        pedido.DataAgendamentoInicial = DateTime.Now;

                    if (!pedido.DataAgendamentoFinal.HasValue)
                        pedido.DataAgendamentoFinal = DateTime.Now.AddDays(2);

                    var formatoHora = "HH:mm:ss";
                    var formatoData = "dd/MM/yyyy";

                    // Both dates are reduced to day precision by formatting with dd/MM/yyyy and
                    // parsing back through Converte.ToDate. If start and end fall on the same day,
                    // dataFim becomes that day at midnight. Otherwise dataFim is the full end
                    // date.
                    DateTime? dataFim = Converte.ToDate(pedido.DataAgendamentoInicial.Value.ToString(formatoData)) == Converte.ToDate(pedido.DataAgendamentoFinal.Value.ToString(formatoData))
                        ? Converte.ToDate(pedido.DataAgendamentoInicial.Value.ToString(formatoData))
                        : pedido.DataAgendamentoFinal;

                    // Only the date part of dataFim is printed, followed by the start and end
                    // times. For example, a start at 14:00:00 and an end at 16:30:00 on the same
                    // day show that day's date with "14:00:00 até 16:30:00".
                    lb_Agendamento_Status_Nome.Text = $"{dataFim.Value.ToString(formatoData)} {pedido.DataAgendamentoInicial.Value.ToString(formatoHora)} até {pedido.DataAgendamentoFinal.Value.ToString(formatoHora)}";
                    lb_Agendamento_Status_Nome.FontSize = 12;
                    lb_Agendamento_Status_Nome.FontWeight = FontWeights.Bold;
                    lb_Agendamento_Status_Nome.Margin = new Thickness(0, 0, 10, 0);
                    lb_Agendamento_Status_Nome.VerticalAlignment = VerticalAlignment.Center;
                    lb_Agendamento_Status_Nome.TextWrapping = TextWrapping.NoWrap;
                    lb_Agendamento_Status_Nome.TextTrimming = TextTrimming.CharacterEllipsis;
                    lb_Agendamento_Status_Nome.TextAlignment = TextAlignment.Center;
                    grid.Children.Add(lb_Agendamento_Status_Nome);
                }

                #endregion Monta o status da integração

                #region Monta os inputs do fim

                var lb_Qtd_Itens_Pedido_Titulo = new TextBlock();
                lb_Qtd_Itens_Pedido_Titulo.Inlines.Add(new Run() { Text = "Qtd. Itens: " });

                decimal quantidadeItensPedido = pedido.QuantidadeItens;

                // CasasQuantidade sets the number of decimals through the "F" format, so a
                // quantity of 3 with CasasQuantidade 2 formats as "F2" and shows three with two
                // decimal places.
                lb_Qtd_Itens_Pedido_Titulo.Inlines.Add(new Bold(new Run()
                { Text = quantidadeItensPedido.ToString(string.Format(
                        "F{0}", Session.clConfiguracoes.Configuracoes.CasasQuantidade)) }));
                lb_Qtd_Itens_Pedido_Titulo.FontSize =16;
                lb_Qtd_Itens_Pedido_Titulo.Margin = new Thickness(0, 0, 10, 0);
                lb_Qtd_Itens_Pedido_Titulo.VerticalAlignment = VerticalAlignment.Bottom;
                lb_Qtd_Itens_Pedido_Titulo.TextWrapping = TextWrapping.NoWrap;
                lb_Qtd_Itens_Pedido_Titulo.TextTrimming = TextTrimming.CharacterEllipsis;
                lb_Qtd_Itens_Pedido_Titulo.TextAlignment = TextAlignment.Right;
                grid.Children.Add(lb_Qtd_Itens_Pedido_Titulo);

                var lb_Qtd_Itens_Pedido_Titulo2 = new TextBlock();
                lb_Qtd_Itens_Pedido_Titulo2.Inlines.Add(new Run() { Text = "Total: " });
                lb_Qtd_Itens_Pedido_Titulo2.Inlines.Add(new Bold(new Run()
                { Text = Session.clConfiguracoes.RetornaValor(pedido.ValorTotal, 2) }));
                lb_Qtd_Itens_Pedido_Titulo2.FontSize =16;
                lb_Qtd_Itens_Pedido_Titulo2.Margin = new Thickness(0,0,10,0);
                lb_Qtd_Itens_Pedido_Titulo2.VerticalAlignment = VerticalAlignment.Top;
                lb_Qtd_Itens_Pedido_Titulo2.TextWrapping = TextWrapping.NoWrap;
                lb_Qtd_Itens_Pedido_Titulo2.TextAlignment = TextAlignment.Right;
                lb_Qtd_Itens_Pedido_Titulo2.TextTrimming = TextTrimming.CharacterEllipsis;
                grid.Children.Add(lb_Qtd_Itens_Pedido_Titulo2);

                var logoEcommerce = new Image();
                // The logo URI comes from ECommerceHelper.GetImageIntegracao. The fixed 170 width
                // matches the 170 MaxWidth of column 5.
                logoEcommerce.Source = new BitmapImage(ECommerceHelper.GetImageIntegracao(pedido));
                logoEcommerce.Width = 170;
                logoEcommerce.Height = 30;
                grid.Children.Add(logoEcommerce);

                #endregion Monta os inputs do fim

                #region Posiciona todos os elementos na janela

                // A scheduled order splits column 3, with the integration name in row 0 and the
                // schedule in row 1. Otherwise the name spans both rows and is vertically centred
                // in the card.
                if (pedido.Agendamento)
                {
                    Grid.SetColumn(lb_Integracao_Status_Nome, 3);
                    Grid.SetColumn(lb_Agendamento_Status_Nome, 3);

                    Grid.SetRow(lb_Integracao_Status_Nome, 0);
                    Grid.SetRow(lb_Agendamento_Status_Nome, 1);
                }

                else
                {
                    Grid.SetColumn(lb_Integracao_Status_Nome, 3);
                    Grid.SetRow(lb_Integracao_Status_Nome, 0);
                    Grid.SetRowSpan(lb_Integracao_Status_Nome, 2);
                }

                Grid.SetRow(lbReferencia, 0);
                Grid.SetRow(lbCliente, 0);
                // The payment and customer text spans both rows and is re-centred here, since the
                // star column 2 gives it whatever width is left over.
                Grid.SetRowSpan(lbCliente, 2);
                lbCliente.VerticalAlignment = VerticalAlignment.Center;

                // Item count sits at the bottom of row 0 and the total at the top of row 1 in
                // column 4. Their Bottom and Top alignments draw the two lines together around the
                // middle.
                Grid.SetRow(lb_Qtd_Itens_Pedido_Titulo, 0);
                Grid.SetRow(lb_Qtd_Itens_Pedido_Titulo2, 1);
                Grid.SetColumn(logoEcommerce, 5);
                Grid.SetRowSpan(logoEcommerce, 2);

                Grid.SetColumn(lbReferencia, 0);
                Grid.SetColumn(lbCliente, 2);
                Grid.SetColumn(lb_Qtd_Itens_Pedido_Titulo, 4);
                Grid.SetColumn(lb_Qtd_Itens_Pedido_Titulo2, 4);

                // lbReferencia asks for a row span of 3 while the grid has two rows, and WPF
                // limits the span to the rows that exist.
                Grid.SetRowSpan(lbReferencia, 3);
                Grid.SetRowSpan(lb_Qtd_Itens_Pedido_Titulo2, 2);

                #endregion Posiciona todos os elementos na janela

                #region Acessos finais

                // The grid becomes the button's content only after every child has been placed, so
                // an exception at any earlier step returns null without a half-built button.
                button.Content = grid;

                #endregion Acessos finais

                return button;
            }
            catch (Exception ex)
            {
                Session.SessionEcommerce.LogEcommerce(ex, "Registro_MontarPedido");
                return null;
            }
        }

        #endregion Registros

        #endregion Tela

        #endregion Eventos
    }
}
