/*
 * Reverses TEF card payments and builds the buttons for the invoice and payment-history lists of
 * the BaixaContasCarteira control. Reversal takes one of two routes, chosen by
 * Configuracoes.MetodoComunicacaoTef. One is a synchronous cancel whose result is stored as a
 * Fatura_Tefs record before FinalizarEstornoTEF and Estorno_OnFinalizouTransacao run. The other is
 * a request through the estorno object that shows the transaction grid while it proceeds.
 * SalvarEstornoTEF uses the tuple in the xCancelamento field to remove the back-office payment,
 * record a reversal movement in the session and queue receipt printing on the dispatcher. The two
 * builder methods return Buttons whose content is a Grid built in code, with clicks wired to
 * btnSelecaoFatura_Click and btnCancelarPagamento_Click.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Faturas;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using JalviVan.Fit.Service;
using ValroLin.Fit;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para BaixaContasCarteira.xaml
    /// </summary>
    public partial class BaixaContasCarteira : UserControl
    {
        #region TEF
        /// <summary>
        /// Starts the reversal of one TEF invoice and always leaves the loading overlay hidden,
        /// either before the early return or at the end. On the synchronous route the result
        /// arrives through Estorno_OnFinalizouTransacao. On the PayGoDll, SafrapayTef and Sitef
        /// route this method only starts the request and marks the control as in a transaction.
        /// </summary>
        private void EstornarTransacaoTEF(Guid? xIdFaturaTef, decimal xVPago, string xRedeCredenciadora, string xMotivo, XElement xXmlFaturas)
        {
            Configuracoes.MostrarCarregando("Estorno de Operação", "Realizando Estorno de Operação pendente");

            // The control's Tag is set before the branch, so both routes leave it pointing at
            // GridTransacao.
            Tag = GridTransacao;

            // Every method except PayGoDll, SafrapayTef and Sitef takes the synchronous path
            // below, PagSeguro included.
            if (Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PayGoDll && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.SafrapayTef && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Sitef)
            {
                Fatura_Tefs fat = new Fatura_Tefs
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdFaturaTef = xIdFaturaTef
                };
                // The stored record is looked up by xIdFaturaTef first, so a reversal is only
                // attempted for a TEF invoice that exists in the database.
                fat.Registro_LocalizarID();

                // A RetNumero of 1 is treated as the lookup failing. The user is warned and
                // nothing is sent to the terminal.
                if (fat.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Estorno de Operação", "Registro não foi localizado para realizar o estorno.", Mensagem.TpMensagem.Alerta);
                    Configuracoes.OcultarCarregando();
                    return;
                }
                else
                {
                    // The method code is passed as its int value. The out parameters carry the
                    // terminal's result record, return code and text whether or not the cancel
                    // succeeded.
                    bool xRetorno = Transacoes.Registro_CancelaVenda((int)Configuracoes.MetodoComunicacaoTef, xIdFaturaTef, out var resultado, out int xRetTransacao, out string xRetTransacaoTexto);

                    if (xRetorno)
                    {
                        DateTime dataRetornoFaturaTEF = new DateTime();
                        // The compact date and time are turned into parseable strings by inserting
                        // separators from right to left, so the earlier index is not shifted. A
                        // ddMMyyyy date becomes dd/MM/yyyy and an HHmmss time becomes HH:mm:ss.
                        // The date string needs at least four characters and the time string at
                        // least four, or Insert throws.
                        DateTime.TryParse(resultado._022_dComp.Insert(4, "/").Insert(2, "/") + " " + resultado._023_hComp.Insert(4, ":").Insert(2, ":"), out dataRetornoFaturaTEF);

                        // TryParse leaves MinValue when the first layout fails. The second attempt
                        // reads the date as yyyyMMdd, giving yyyy/MM/dd, and needs at least six
                        // characters. If both fail, DRetorno is saved as MinValue.
                        if (dataRetornoFaturaTEF == DateTime.MinValue)
                        {
                            DateTime.TryParse(resultado._022_dComp.Insert(6, "/").Insert(4, "/") + " " + resultado._023_hComp.Insert(4, ":").Insert(2, ":"), out dataRetornoFaturaTEF);
                        }

                        //Guardando Fatura TEF
                        Fatura_Tefs faturaTef = new Fatura_Tefs
                        {
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            Id_Master = Configuracoes.Id_Master,
                            StringConexao = Configuracoes.StringConexao,
                            IdFaturaTef = resultado.IdTef,
                            TpComando = (int)resultado.TpComunicacao,
                            IdTef = resultado._001_Identificacao,
                            CodNSU = resultado._012_NSU,
                            CodAut = resultado._013_CodAut,
                            DRetorno = dataRetornoFaturaTEF,
                            CodControle = resultado._027_codControle,
                            MsgOperador = resultado._030_MsgOp,
                            ViaCliente = resultado._712_tamViaCliente == 0 && resultado._714_tamViaEstab == 0 ? resultado._029_ImpVia : resultado._713_viaCliente,
                            ViaEstabelecimento = resultado._712_tamViaCliente == 0 && resultado._714_tamViaEstab == 0 ? "" : resultado._715_viaEstab,
                            TpConfirmacao = resultado._729_statusConf,
                            NumCartao = resultado._740_numCartao,
                            IndStatus = 2,
                            ArqRetorno = resultado._arquivo
                        };
                        // The reversal record must be saved before FinalizarEstornoTEF runs. If
                        // saving fails, the reversal is not finalized and the failure is reported
                        // through Estorno_OnFinalizouTransacao below.
                        faturaTef.Registro_Salvar();
                        if (faturaTef.RetNumero == 1)
                        {
                            // These overwrite the terminal's success code and text, so
                            // Estorno_OnFinalizouTransacao reports the failed save instead of the
                            // cancel.
                            xRetTransacao = 1;
                            xRetTransacaoTexto = "Não foi possível gravar o TEF. Detalhe: " + faturaTef.RetTexto;
                        }
                        else
                            FinalizarEstornoTEF(xIdFaturaTef);
                    }

                    // This runs on both success and failure of the cancel, so the caller always
                    // gets the terminal's return code and text, or the failed save's.
                    Estorno_OnFinalizouTransacao(xRetTransacao, xRetTransacaoTexto, xIdFaturaTef);
                }
            }
            else
            {
                // Iniciando comunicação com o TEF
                estorno.Registro_EstornarPagamentos(xIdFaturaTef, xVPago, xRedeCredenciadora, null);
                // On this route the outcome is not known yet. The control only shows the progress
                // grid and raises OnEmTransacao(true) so listeners know a transaction is running.
                GridTransacao.Visibility = Visibility.Visible;
                lblStatus.Text = "Iniciando Comunicação";
                OnEmTransacao?.Invoke(true);
            }

            // The cancel button for the current transaction is hidden for every method except
            // PayGoDll, SafrapayTef, Sitef and PagSeguro. PagSeguro takes the synchronous path
            // above but still keeps the button visible.
            if (Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PayGoDll && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.SafrapayTef
                && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Sitef && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PagSeguro)
            {
                BtCancelarTransacaoAtual.Visibility = Visibility.Hidden;
            }

            // This runs after either route. On the asynchronous route the overlay is hidden while
            // the terminal exchange may still be in progress.
            Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Records a completed reversal in two steps and stops at the first one that fails. It
        /// deletes the back-office payment, then saves a reversal movement to the session. Each
        /// step reports failure by returning null with a message in xRetTexto, which is raised as
        /// an Exception. Receipt printing is queued only when both steps succeed.
        /// </summary>
        private void SalvarEstornoTEF(Guid? xIdValor, Guid? xIdFaturaTEF, XElement xFaturas)
        {
            try
            {
                Configuracoes.MostrarCarregando("Inserindo Estorno", "Procurando Movimentacão na Sessão Atual");

                int? xSeq = null;
                string xRetTexto = string.Empty;
                Configuracoes.MostrarCarregando("Inserindo Estorno", "Estamos inserindo a Movimentação vinculada a Sessão Atual");

                #region Estorno do Valor
                // The id returned here is the deleted back-office payment. It is kept because the
                // receipt XML built later needs it.
                Guid? xIdPagFin = Registro_DeletarPagamentoRetaguarda(Configuracoes.Id_Master, xCancelamento.Item1, out xRetTexto);
                if (!xIdPagFin.HasValue) throw new Exception(xRetTexto);

                // The returned id only signals success. The out sequence xSeq is the value that
                // goes on the receipt.
                Guid? xIdValorEsta = Registro_SalvarMovSessaoValores(Configuracoes.Id_Master, xCancelamento.Item9, xCancelamento.Item7, xCancelamento.Item2, xIdValor, xCancelamento.Item6, TpTransacao.Estorno, xIdFaturaTEF, xFaturas, null, out xSeq, out xRetTexto);
                if (!xIdValorEsta.HasValue) throw new Exception(xRetTexto);
                #endregion

                // BeginInvoke queues the receipt work and returns at once. The loading overlay
                // therefore stays up until the queued action hides it after ImpressaoComprovante.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    XElement xDadosRetaguarda = new XElement("Pagamentos", Registro_RetXmlPagamentoComprovante(xIdPagFin, xIdFaturaTEF, xCancelamento.Item2, xCancelamento.Item3, xCancelamento.Item7, 0, 0, xSeq.ToInt(), xCancelamento.Item6, string.Empty));
                    ImpressaoComprovante(TpTransacao.Estorno, xDadosRetaguarda, xFaturas);

                    Configuracoes.OcultarCarregando();
                }));
            }
            catch (Exception ex)
            {
                // On failure the overlay is hidden here, because the queued action that would hide
                // it was never scheduled. The exception is then passed to the caller.
                Configuracoes.OcultarCarregando();
                throw ex;
            }
            finally
            {
                // This runs as soon as the receipt work is queued or an exception leaves the try,
                // not when printing finishes.
                clDispositivos.Registro_AlterarTransacaoImpressoras(false);
            }
        }

        #endregion

        /// <summary>
        /// Builds one selectable invoice row as a Button on a two-row, six-column Grid. Column 0
        /// holds the check image, column 1 the document number, column 2 (star width) the due date
        /// and description, column 3 the interest, and columns 4–5 the amount and issue date.
        /// Clicking goes to btnSelecaoFatura_Click.
        /// </summary>
        private Button RetornaGridReg_Faturas(Guid? xIdPag, string xNumDoc, string xDescLanc, decimal xValor, decimal? xJuros, string xNParc, DateTime xDataVenc, DateTime xDataEmissao)
        {
            // A WPF element Name cannot contain hyphens, so they are stripped from the Guid text.
            // A null id yields just "BrdPed".
            Button xRetorno = new Button
            {
                Name = "BrdPed" + xIdPag.ToString().Replace("-", ""),
                Focusable = false,
                Background = (Brush)FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                Tag = GridScrollFaturas,
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(3),
                ToolTip = "Clique para Selecionar este Pagamento",
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };
            xRetorno.Click += btnSelecaoFatura_Click;

            Grid gridPrincipalBtn = new Grid()
            {
                Margin = new Thickness(-1)
            };

            RowDefinition row1 = new RowDefinition() { Height = GridLength.Auto };
            RowDefinition row2 = new RowDefinition() { Height = GridLength.Auto };
            gridPrincipalBtn.RowDefinitions.Add(row1);
            gridPrincipalBtn.RowDefinitions.Add(row2);

            ColumnDefinition col1 = new ColumnDefinition() { Width = GridLength.Auto };
            ColumnDefinition col2 = new ColumnDefinition() { Width = GridLength.Auto };
            ColumnDefinition col3 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            ColumnDefinition col4 = new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 120 };
            ColumnDefinition col5 = new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 60 };
            ColumnDefinition col6 = new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 120 };

            gridPrincipalBtn.ColumnDefinitions.Add(col1);
            gridPrincipalBtn.ColumnDefinitions.Add(col2);
            gridPrincipalBtn.ColumnDefinitions.Add(col3);
            gridPrincipalBtn.ColumnDefinitions.Add(col4);
            gridPrincipalBtn.ColumnDefinitions.Add(col5);
            gridPrincipalBtn.ColumnDefinitions.Add(col6);

            // This TextBlock and lblNP are Hidden rather than removed, so the payment id and
            // installment text stay in the button's visual tree without being shown.
            TextBlock lblIdFinPag = new TextBlock()
            {
                Text = xIdPag.ToString(),
                Visibility = Visibility.Hidden
            };
            gridPrincipalBtn.Children.Add(lblIdFinPag);

            Image imgCheck = new Image
            {
                Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Images/CheckVazio.png")),
                Width = 20,
                Height = 20,
                Tag = 0,
                Margin = new Thickness(15, 0, 15, 0),
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Stretch = System.Windows.Media.Stretch.Uniform
            };
            imgCheck.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            gridPrincipalBtn.Children.Add(imgCheck);

            TextBlock lblNumDoc = new TextBlock()
            {
                Text = xNumDoc,
                Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(10, 0, 15, 0),
                FontSize = 22
            };
            gridPrincipalBtn.Children.Add(lblNumDoc);

            TextBlock lblDescPag = new TextBlock()
            {
                Text = xDescLanc,
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(5, -5, 0, 5),
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };

            gridPrincipalBtn.Children.Add(lblDescPag);

            TextBlock lblDVenc = new TextBlock()
            {
                Text = "Vencimento: " + xDataVenc.ToString("dd/MM/yyyy"),
                Tag = xDataVenc
            };
            // The lifted comparison is false when xJuros is null. Only a positive interest adds
            // the original value, which is the amount minus the interest rounded to 2 places. For
            // example, xValor 110.00 with xJuros 10.00 shows an original value of 100.00.
            if (xJuros > 0)
                lblDVenc.Text = "Vencimento: " + xDataVenc.ToString("dd/MM/yyyy") + " - Valor Original: "
                + Configuracoes.RetornaValor(xValor - xJuros.ToDecimal(2), 2);
            lblDVenc.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            lblDVenc.TextAlignment = TextAlignment.Left;
            lblDVenc.VerticalAlignment = VerticalAlignment.Center;
            lblDVenc.Margin = new Thickness(5, 0, 0, 0);
            lblDVenc.FontSize = 14;
            lblDVenc.TextWrapping = TextWrapping.Wrap;

            gridPrincipalBtn.Children.Add(lblDVenc);

            // lblJuros and lblDescJuros are added even when there is no interest. They stay empty
            // in that case, and column 3 still keeps its MinWidth of 120.
            TextBlock lblJuros = new TextBlock();
            if (xJuros > 0)
            {
                lblJuros.Text = Configuracoes.RetornaValor(xJuros.ToDecimal(2), 2);
                lblJuros.FontSize = 24;
                lblJuros.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                lblJuros.Margin = new Thickness(5, 5, 5, 0);
                lblJuros.TextAlignment = TextAlignment.Right;
                lblJuros.FontWeight = FontWeights.SemiBold;
                lblJuros.VerticalAlignment = VerticalAlignment.Bottom;
            }

            gridPrincipalBtn.Children.Add(lblJuros);

            TextBlock lblDescJuros = new TextBlock();
            if (xJuros > 0)
            {
                lblDescJuros.Text = "Juros Cobrado";
                lblDescJuros.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
                lblDescJuros.TextAlignment = TextAlignment.Right;
                lblDescJuros.VerticalAlignment = VerticalAlignment.Bottom;
                lblDescJuros.Margin = new Thickness(0, 0, 5, 2);
                lblDescJuros.FontSize = 14;
            }

            gridPrincipalBtn.Children.Add(lblDescJuros);

            TextBlock lblVPago = new TextBlock
            {
                Text = Configuracoes.RetornaValor(xValor, 2),
                FontSize = 24,
                Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(5, 5, 5, 0),
                TextAlignment = TextAlignment.Right,
                FontWeight = FontWeights.SemiBold,
                VerticalAlignment = VerticalAlignment.Bottom
            };

            gridPrincipalBtn.Children.Add(lblVPago);

            TextBlock lblDtEmissao = new TextBlock
            {
                Text = "Emissão: " + xDataEmissao.ToString("dd/MM/yyyy"),
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(0, 0, 5, 2),
                FontSize = 14
            };
            gridPrincipalBtn.Children.Add(lblDtEmissao);

            TextBlock lblNP = new TextBlock()
            {
                Text = xNParc,
                Visibility = Visibility.Hidden
            };

            gridPrincipalBtn.Children.Add(lblNP);

            #region dispor elementos
            // Where an element gets SetRow twice, the later call wins. lblDescPag ends in row 1
            // under the due date.
            Grid.SetRow(imgCheck, 0);
            Grid.SetRowSpan(imgCheck, 2);
            Grid.SetRow(lblNumDoc, 0);
            Grid.SetRowSpan(lblNumDoc, 2);
            Grid.SetRow(lblDescPag, 0);
            Grid.SetRow(lblJuros, 0);
            Grid.SetRow(lblDescJuros, 1);
            Grid.SetRow(lblVPago, 0);
            Grid.SetRow(lblDVenc, 0);
            Grid.SetRow(lblDescPag, 1);
            Grid.SetRow(lblDtEmissao, 1);

            Grid.SetColumn(imgCheck, 0);
            Grid.SetColumn(lblNumDoc, 1);
            Grid.SetColumn(lblDescPag, 2);
            Grid.SetColumn(lblDVenc, 2);
            Grid.SetColumn(lblJuros, 3);
            Grid.SetColumn(lblDescJuros, 3);
            Grid.SetColumn(lblVPago, 4);
            Grid.SetColumn(lblDtEmissao, 5);

            // lblDescPag spans columns 2–3 in row 1, sharing column 3 with lblDescJuros. lblVPago
            // spans columns 4–5 in row 0, above the issue date.
            Grid.SetColumnSpan(lblDescPag, 2);
            Grid.SetColumnSpan(lblVPago, 2);
            #endregion

            xRetorno.Content = gridPrincipalBtn;
            return xRetorno;
        }

        /// <summary>
        /// Builds one payment-history row as a fixed 60-pixel Button split into two equal star
        /// rows. The outer button has no Click handler. Only the inner "x" button acts, through
        /// btnCancelarPagamento_Click.
        /// </summary>
        private Button RetornaBtnGrid_Historico(
            Guid? xIdFinPag,
            int xIdPag,
            string xDescPag,
            DateTime dPag,
            string xNumDoc,
            string xHistorico,
            decimal vPago,
            string xUsuario)
        {
            Button xRetorno = new Button
            {
                Focusable = false,
                Background = (Brush)FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                Tag = GridScrollFaturas,
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                Height = 60,
                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(3),
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };

            Grid gridPrincipalBtn = new Grid()
            {
                Margin = new Thickness(-1)
            };

            RowDefinition row1 = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
            RowDefinition row2 = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
            gridPrincipalBtn.RowDefinitions.Add(row1);
            gridPrincipalBtn.RowDefinitions.Add(row2);

            ColumnDefinition col1 = new ColumnDefinition() { Width = GridLength.Auto };
            ColumnDefinition col2 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            ColumnDefinition col3 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            ColumnDefinition col4 = new ColumnDefinition() { Width = GridLength.Auto, MinWidth = 120 };
            gridPrincipalBtn.ColumnDefinitions.Add(col1);
            gridPrincipalBtn.ColumnDefinitions.Add(col2);
            gridPrincipalBtn.ColumnDefinitions.Add(col3);
            gridPrincipalBtn.ColumnDefinitions.Add(col4);

            TextBlock lblIdFinPag = new TextBlock()
            {
                Text = xIdFinPag.ToString(),
                Visibility = Visibility.Hidden
            };
            gridPrincipalBtn.Children.Add(lblIdFinPag);

            Button btnEditar = new Button();
            // The Tag array keeps the parameter order exactly, with indices 0 to 7 from xIdFinPag
            // to xUsuario, so index 6 is vPago. Any reader of this Tag depends on that order.
            btnEditar.Tag = new object[]
            {
                 xIdFinPag,
                 xIdPag,
                 xDescPag,
                 dPag,
                 xNumDoc,
                 xHistorico,
                 vPago,
                 xUsuario
            };

            TextBlock lblbtnX = new TextBlock
            {
                Text = "x",
                ToolTip = "Cancelar Pagamento",
                Opacity = 0.8,
                Margin = new Thickness(0, 3, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            btnEditar.Content = lblbtnX;
            lblbtnX.FontSize = 36;

            btnEditar.Width = 60;
            btnEditar.Padding = new Thickness(0);
            btnEditar.Height = 60;
            btnEditar.Focusable = false;
            btnEditar.Margin = new Thickness(0, 0, 0, 0);
            // The template is copied from the existing BtnRefDeletar so the "x" button looks like
            // the control's other delete buttons.
            btnEditar.Template = BtnRefDeletar.Template;
            btnEditar.FontWeight = FontWeights.Bold;
            btnEditar.Background = new SolidColorBrush(Colors.Transparent);
            btnEditar.BorderThickness = new Thickness(0);
            btnEditar.VerticalContentAlignment = VerticalAlignment.Top;
            btnEditar.HorizontalContentAlignment = HorizontalAlignment.Center;
            btnEditar.Foreground = (Brush)FindResource("Terciaria_ImageColor");
            btnEditar.Visibility = Visibility.Visible;
            btnEditar.Click += btnCancelarPagamento_Click;

            gridPrincipalBtn.Children.Add(btnEditar);

            // The " - " separator appears only when both parts are non-blank. "123" with "Parcela"
            // gives "123 - Parcela", while a blank number gives just the history text.
            TextBlock lblNumDoc = new TextBlock()
            {
                Text = xNumDoc + ((string.IsNullOrWhiteSpace(xNumDoc) || string.IsNullOrWhiteSpace(xHistorico)) ? "" : " - ") + xHistorico,
                Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(5, -5, 15, 0),
                FontSize = 22
            };

            gridPrincipalBtn.Children.Add(lblNumDoc);

            TextBlock lblDescPag = new TextBlock()
            {
                Text = "Recebido em: " + xDescPag,
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(5, 0, 0, 0),
                FontSize = 14,
                TextWrapping = TextWrapping.Wrap
            };

            gridPrincipalBtn.Children.Add(lblDescPag);

            TextBlock lblDtPag = new TextBlock()
            {
                Text = "Data do Pagamento: " + dPag.ToString("dd/MM/yyyy"),
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(5, 0, 0, 0),
                FontSize = 14,
                TextWrapping = TextWrapping.Wrap
            };

            gridPrincipalBtn.Children.Add(lblDtPag);

            TextBlock lblVPago = new TextBlock
            {
                Text = Configuracoes.RetornaValor(vPago, 2),
                FontSize = 24,
                Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(5, 0, 5, -8),
                TextAlignment = TextAlignment.Right,
                FontWeight = FontWeights.SemiBold,
                VerticalAlignment = VerticalAlignment.Bottom
            };

            gridPrincipalBtn.Children.Add(lblVPago);

            TextBlock lblUsuario = new TextBlock
            {
                Text = "Recebido por: " + xUsuario,
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(0, 5, 5, 0),
                FontSize = 14
            };

            gridPrincipalBtn.Children.Add(lblUsuario);

            #region dispor elementos
            // The cancel button spans both rows in column 0. The document and history text span
            // columns 1–2 in row 1, under the payment date in column 1 and the received-in text in
            // column 2. The amount sits in column 3.
            Grid.SetRow(btnEditar, 0);
            Grid.SetRowSpan(btnEditar, 2);
            Grid.SetRow(lblNumDoc, 1);
            Grid.SetRow(lblDescPag, 0);
            Grid.SetRow(lblVPago, 0);
            Grid.SetRow(lblDtPag, 0);
            Grid.SetRow(lblUsuario, 1);

            Grid.SetColumn(btnEditar, 0);
            Grid.SetColumn(lblNumDoc, 1);
            Grid.SetColumnSpan(lblNumDoc, 2);
            Grid.SetColumn(lblDescPag, 2);
            Grid.SetColumn(lblDtPag, 1);
            Grid.SetColumn(lblVPago, 3);

            Grid.SetColumn(lblUsuario, 4);
            #endregion

            xRetorno.Content = gridPrincipalBtn;
            return xRetorno;
        }
    }
}
