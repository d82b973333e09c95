/*
 * Shows one order's header and its list of payments on a terminal screen, lets the user cancel
 * open payments, and hosts a child panel, AdicionarPrePagamento1, for adding new ones.
 * Registro_Inicial or Registro_PreencherPedido loads the order header from the terminal web
 * service, then calls Registro_PreencherPagamentos, which builds one row button per payment and
 * totals the open ones. The control's own Tag records which area owns keyboard focus, either
 * GridScrollPagamentos or the child panel. GridScrollPagamentos.Tag records the selected row.
 * ManipulaTeclaForm, Registro_CorrigirFoco and the child panel's event handlers all read and
 * switch these two values. With Configuracoes.TecladoVirtual on, the child panel is a hidden
 * overlay that BtnNovo opens; otherwise it is embedded in GridTelaInterna.
 */
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using TorleRix.Util;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ServiceModel;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Data;
using TorleRix.WPF.Toolkit;

namespace JalviVan.Fit.Controls.Terminal
{
    /// <summary>
    /// Interaction logic for PrePagamento.xaml
    /// </summary>
    public partial class PrePagamento : UserControl
    {
        /// <summary>
        /// Child panel for entering a new payment, created in the constructor. Its reference is
        /// also one of the two values the control's Tag takes to mark the focus area, and every
        /// comparison of Tag with it is a reference check.
        /// </summary>
        AdicionarPrePagamento AdicionarPrePagamento1;

        /// <summary>
        /// Raised when this screen should close: by BtnSair, by Escape while the list has focus,
        /// and by the child panel's cancel when the on-screen keyboard setting is off.
        /// </summary>
        public delegate void Cancelar();
        public event Cancelar OnCancelar;


        /// <summary>
        /// Relays the child panel's keyboard requests unchanged, and is raised with -1 when the
        /// child overlay closes in on-screen keyboard mode.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        #region WebService WebMethods

        /// <summary>
        /// Asks the terminal server for the payments of order xIdPedido and returns the
        /// decompressed reply as XML, or null. xRetNumero and xRetTexto come from the service, and
        /// callers treat xRetNumero == 1 as failure. Any exception is reported the same way, with
        /// its message prefixed by "Erro: ".
        /// </summary>
        public XElement Registro_RetornarPagamentos(Int32 xIdPedido, out Int32 xRetNumero, out string xRetTexto)
        {
            #region Instancia XML
            // Request body: a root element holding Top, fixed at 9999, and the order id. For order
            // 123 it is <xmlIntegracao><Top>9999</Top><IdPedido>123</IdPedido></xmlIntegracao>.
            XElement xmlEnv = new XElement("xmlIntegracao");
            xmlEnv.Add(new XElement("Top", 9999));
            xmlEnv.Add(new XElement("IdPedido", xIdPedido));
            #endregion

            try
            {
                #region WebService
                // A new binding and client are built on each call. Send and receive get one hour
                // each, and the received message size limit is raised to Int32.MaxValue, so a
                // large payment list is not rejected for size.
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = Int32.MaxValue;
                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient ws = new TerminalClient(binding, endpoint);
                #endregion

                #region Compacta e Envia XML
                // The XML is written without indentation, encoded as UTF-8 and compressed with
                // Zip.ComprimirArquivo. The reply is undone in reverse order, so both ends must
                // use the same compression and encoding.
                byte[] buffer = Zip.ComprimirArquivo(System.Text.UTF8Encoding.UTF8.GetBytes(xmlEnv.ToString(SaveOptions.DisableFormatting)));
                byte[] retVenda = ws.retPedidoPagamento(buffer, out xRetTexto, out xRetNumero);
                #endregion

                #region Recebe a resposta e retorna a resposta
                // A null reply returns null but keeps the out values the service set, so the
                // caller can still report xRetTexto.
                if (retVenda == null) return null;
                XElement xmlRet = XElement.Parse(UTF8Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retVenda)));
                return xmlRet;
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, whether a connection error, a decompression error or malformed XML
                // in the reply, is folded into xRetNumero = 1, so callers need only one check.
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Sends a cancel request for one payment, with the acting user and the printer
        /// description. Returns the payment id read from the reply, or 0 when there is no reply or
        /// the call fails. Errors follow the same xRetNumero and xRetTexto convention as
        /// Registro_RetornarPagamentos.
        /// </summary>
        public Int32 Registro_CancelarPagamento(Int32 xIdPedidoPag, string xUsuario, string xCaminhoImpressora, out Int32 xRetNumero, out string xRetTexto)
        {
            #region Instancia XML
            // IndAcao is sent as D. xCaminhoImpressora is passed through exactly as the caller
            // built it, in the form port|columns|printer.
            XElement xmlEnv = new XElement("xmlIntegracao");
            xmlEnv.Add(new XElement("IndAcao", "D"));
            xmlEnv.Add(new XElement("IdPagamento", xIdPedidoPag));
            xmlEnv.Add(new XElement("Usuario", xUsuario));
            xmlEnv.Add(new XElement("DadosImpressora", xCaminhoImpressora));
            #endregion

            try
            {
                #region WebService
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = Int32.MaxValue;
                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient ws = new TerminalClient(binding, endpoint);
                #endregion

                #region Compacta e Envia XML
                byte[] buffer = Zip.ComprimirArquivo(System.Text.UTF8Encoding.UTF8.GetBytes(xmlEnv.ToString(SaveOptions.DisableFormatting)));
                // The cancel uses the evPedidoPagamento operation, while the read uses
                // retPedidoPagamento; both take and return compressed UTF-8 XML.
                byte[] retVenda = ws.evPedidoPagamento(buffer, out xRetTexto, out xRetNumero);
                #endregion

                #region Recebe a resposta e retorna a resposta
                if (retVenda == null) return 0;
                XElement xmlRet = XElement.Parse(UTF8Encoding.UTF8.GetString(Zip.DescomprimirArquivo(retVenda)));

                // Reads ped_idPagamento from the reply's PedidoPagamento element. If that element
                // is missing, Element returns null and the attribute access throws, which the
                // catch below turns into xRetNumero = 1 and a result of 0.
                return Converte.CInt(Converte.CStringAtributo((xmlRet.Element("PedidoPagamento")).Attribute("ped_idPagamento")));
                #endregion
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Fetches the order header as a DataTable straight from LocalizarPedido, passing
        /// Configuracoes.Login_Master and the order id. No XML is built or compressed on this path.
        /// Returns null with xRetNumero = 1 on any exception.
        /// </summary>
        public DataTable Registro_RetornarPedido(Int32 xIdPedido, out Int32 xRetNumero, out string xRetTexto)
        {
            try
            {
                #region Web Service
                BasicHttpBinding ws_binding = new BasicHttpBinding();
                ws_binding.SendTimeout = new TimeSpan(1, 0, 0);
                ws_binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                ws_binding.MaxReceivedMessageSize = 2147483647;
                ws_binding.MaxBufferSize = Int32.MaxValue;

                EndpointAddress ws_endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient wsTerminal = new TerminalClient(ws_binding, ws_endpoint);
                #endregion

                var dtRetorno = wsTerminal.LocalizarPedido(Configuracoes.Login_Master, xIdPedido, out xRetTexto, out xRetNumero);
                return dtRetorno;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return null;
            }
        }

        #endregion

        #region Registro

        /// <summary>
        /// Entry point when the screen opens for an order: it picks the starting focus area, clears
        /// the child panel's form and loads the order. With the on-screen keyboard the list starts
        /// with focus, since the child panel is then a hidden overlay; otherwise the child panel
        /// starts with focus. Exceptions are swallowed here, while Registro_PreencherPedido reports
        /// its own.
        /// </summary>
        public void Registro_Inicial(Int32 xIdPedido)
        {
            try
            {
                if (Configuracoes.TecladoVirtual) Tag = GridScrollPagamentos; else Tag = AdicionarPrePagamento1;
                AdicionarPrePagamento1.Registro_LimparPagamento();
                Registro_PreencherPedido(xIdPedido);
            }
            catch { }
        }

        /// <summary>
        /// Resets the header to its empty-order defaults. TxtIdPedido.Tag becomes "0" and the child
        /// panel's IdPedido becomes 0, so nothing still points at the previous order if the next
        /// lookup fails.
        /// </summary>
        private void Registro_Limpar()
        {
            TxtCliente.Text = "Consumidor";
            TxtCliente.Tag = String.Empty;

            TxtComanda.Text = "Avulso";
            TxtData.Text = "-";
            TxtIdPedido.Text = "-";
            TxtIdPedido.Tag = "0";
            AdicionarPrePagamento1.IdPedido = Converte.CInt(TxtIdPedido.Tag);
            TxtIndStatus.Text = "Aberto";
            TxtQCom.Text = Configuracoes.RetornaQuantidade(0);
            TxtQtdItens.Text = "0";
            TxtVProd.Text = Configuracoes.RetornaValor(0, 2);
            TxtVPago.Text = Configuracoes.RetornaValor(0, 2);
        }

        /// <summary>
        /// Loads the order header, shows it, colours the two status borders by order status and
        /// then loads the payments. Registro_Limpar runs first, so a failed lookup leaves defaults
        /// on screen instead of the previous order's data. The loading overlay is hidden on every
        /// exit path, including the catch.
        /// </summary>
        public void Registro_PreencherPedido(Int32 xIdPedido)
        {
            try
            {
                Configuracoes.MostrarCarregando("Localizando Pedido", "Por favor aguarde enquanto localizamos o Pedido Selecionado", null, false, null);
                Registro_Limpar();
                string xRetTexto = String.Empty; Int32 xRetNumero = 0;

                var xRetDT = Registro_RetornarPedido(xIdPedido, out xRetNumero, out xRetTexto);

                // Failure covers a service error, a null table or an empty table. Only the first
                // row is read below, so an empty result must stop here.
                if (xRetNumero == 1 || xRetDT == null || xRetDT.Rows.Count == 0)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Preencher Pedido", "Houve um Erro ao Localizar o Pedido. Detalhe: " + xRetTexto,
                       Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
                    return;
                }

                Configuracoes.OcultarCarregando();

                // TxtCliente.Tag keeps the raw document, while Text shows it formatted. With no
                // document and no name the text is "Consumidor". With both, it is the formatted
                // document, then " - ", then the name.
                TxtCliente.Tag = Converte.CString(xRetDT.Rows[0]["ped_docCliente"]);
                TxtCliente.Text = (Converte.CString(xRetDT.Rows[0]["ped_docCliente"]).Length > 0 ? Funcoes.FormataDocumento(Converte.ToAlphaNumericString(xRetDT.Rows[0]["ped_docCliente"].ToString())) + " - " : "") +
                (Converte.CString(xRetDT.Rows[0]["ped_xNomeCliente"]).Length > 0 ? Converte.CString(xRetDT.Rows[0]["ped_xNomeCliente"]) : "Consumidor");
                TxtComanda.Text = Converte.CString(xRetDT.Rows[0]["ped_nroComanda"]).Length > 0 ?
                    Converte.CString(xRetDT.Rows[0]["ped_nroComanda"]) : "Avulso";
                TxtData.Text = Converte.CDate(xRetDT.Rows[0]["sys_dInsert"]).ToString("dd/MM/yyyy");
                TxtIdPedido.Text = xIdPedido.ToString();
                // TxtIdPedido.Tag must be set before Registro_PreencherPagamentos runs, because
                // that method reads the order id from it.
                TxtIdPedido.Tag = xIdPedido.ToString();
                AdicionarPrePagamento1.IdPedido = Converte.CInt(TxtIdPedido.Tag);

                string xIndStatus = "-";
                // Status codes 0 to 4 map to the labels below. Any other value leaves "-".
                switch (Converte.CInt(xRetDT.Rows[0]["ped_indStatus"]))
                {
                    case 0:
                        xIndStatus = "Aberto";
                        break;
                    case 1:
                        xIndStatus = "Enviado";
                        break;
                    case 2:
                        xIndStatus = "Fechamento";
                        break;
                    case 3:
                        xIndStatus = "Cancelado";
                        break;
                    case 4:
                        xIndStatus = "Finalizado";
                        break;
                }

                TxtIndStatus.Text = xIndStatus;
                TxtQCom.Text = Configuracoes.RetornaQuantidade(Converte.CDecimal(xRetDT.Rows[0]["ped_qCom"], 4));
                TxtQtdItens.Text = Converte.CInt(xRetDT.Rows[0]["ped_qtdItens"]).ToString();
                TxtVProd.Text = Configuracoes.RetornaValor(Converte.CDecimal(xRetDT.Rows[0]["ped_vProd"], 4), 2);

                // Three brush sets come from two theme resources. The Linha brushes stay as the
                // resource brush. The Cliente brushes shift hue by 140 and lower brightness by
                // 0.15. The Fechado Fundo brush is built from the already-shifted Cliente colour,
                // with a further hue shift of 5 and brightness of -0.1, so it carries both
                // adjustments.
                var cResFechadoLinha = (SolidColorBrush)this.FindResource("Terciaria_Background");
                var cResFechadoFundo = (SolidColorBrush)this.FindResource("Terciaria_Background");
                var cResFechadoCliente = (SolidColorBrush)this.FindResource("Terciaria_Background");

                cResFechadoCliente = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(cResFechadoCliente.Color, 140), -0.15M));
                cResFechadoFundo = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(cResFechadoCliente.Color, 5), -0.1M));


                var cResEnviadoLinha = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                var cResEnviadoFundo = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                var cResEnviadoCliente = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");

                cResEnviadoCliente = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(cResEnviadoCliente.Color, 140), -0.15M));
                // The Enviado Fundo brush is derived from its own resource colour, not from
                // cResEnviadoCliente.
                cResEnviadoFundo = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(cResEnviadoFundo.Color, 5), -0.1M));

                // Status 2 uses the Cliente brushes. Statuses 1, 3 and 4 use the Fundo brushes.
                // Status 0 and any unknown value use the unmodified resource brushes.
                switch (Converte.CInt(xRetDT.Rows[0]["ped_indStatus"]))
                {
                    case 1:
                        bdStatus.Background = cResFechadoFundo;
                        bdStatusCli.Background = cResEnviadoFundo;
                        break;
                    case 2:
                        bdStatus.Background = cResFechadoCliente;
                        bdStatusCli.Background = cResEnviadoCliente;
                        break;
                    case 3:
                        bdStatus.Background = cResFechadoFundo;
                        bdStatusCli.Background = cResEnviadoFundo;
                        break;
                    case 4:
                        bdStatus.Background = cResFechadoFundo;
                        bdStatusCli.Background = cResEnviadoFundo;
                        break;

                    default:
                        bdStatus.Background = cResFechadoLinha;
                        bdStatusCli.Background = cResEnviadoLinha;
                        break;
                }

                // Runs only after the header has filled and the order id is stored in
                // TxtIdPedido.Tag.
                Registro_PreencherPagamentos();
            }
            catch (Exception ex)
            {
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Preencher Pedido", "Houve um Erro ao Localizar o Pedido. Detalhe: " + ex.Message,
                       Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
            }
        }

        /// <summary>
        /// Reloads the payment rows for the order in TxtIdPedido.Tag and shows the total of open
        /// payments. It is called after the order loads, after a cancel succeeds, and when the
        /// child panel reports a new payment.
        /// </summary>
        public void Registro_PreencherPagamentos()
        {
            try
            {
                Configuracoes.MostrarCarregando("Localizando Pagamentos", "Por favor aguarde enquanto localizamos os Pagamentos do Pedido", null, false, null);
                string xRetTexto = String.Empty; Int32 xRetNumero = 0;

                XElement xPagamentos = Registro_RetornarPagamentos(Converte.CInt(TxtIdPedido.Tag), out xRetNumero, out xRetTexto);

                // On failure the list shows the placeholder row and no message appears. TxtVPago
                // keeps whatever value it held before.
                if (xRetNumero == 1 || xPagamentos == null)
                {
                    Configuracoes.OcultarCarregando();
                    Registro_LimparGrid_Pagamentos(true);
                    return;
                }

                // Only payments with status 0 count toward the total. For example, 50.00 at status
                // 0, 20.00 at status 1 and 30.00 at status 0 give 80.00.
                decimal xVlrTotPag = 0;

                // If the reply holds no PedidoPagamento elements, the grid ends up empty, without
                // the placeholder row, and the total shows zero.
                Registro_LimparGrid_Pagamentos(false);
                // Rows are added oldest first by sys_dInsert, one grid row per payment, so the
                // last row added is the newest payment.
                foreach (XElement itemRegistroHist in xPagamentos.Elements("PedidoPagamento").OrderBy(x => Converte.CDate(x.Attribute("sys_dInsert")?.Value)))
                {
                    RowDefinition rowRegistro = new RowDefinition();
                    GridScrollPagamentos.RowDefinitions.Add(rowRegistro);

                    Button sfRegistro = RetornaGridReg_Pag(Converte.CInt(Converte.CStringAtributo(itemRegistroHist.Attribute("ped_idPagamento"))),
                         Converte.CInt(Converte.CStringAtributo(itemRegistroHist.Attribute("ped_idPag"))),
                         Converte.CStringAtributo(itemRegistroHist.Attribute("ped_descPag")),
                         Converte.CStringAtributo(itemRegistroHist.Attribute("ped_xNome")),
                         Converte.CDecimalAtributo(itemRegistroHist.Attribute("ped_vPag"), 2),
                         Converte.CInt(Converte.CStringAtributo(itemRegistroHist.Attribute("ped_indStatus"))),
                         Converte.CStringAtributo(itemRegistroHist.Attribute("sys_uInsert")),
                         Converte.CStringAtributo(itemRegistroHist.Attribute("sys_uUpdate")),
                         Converte.CDate(Converte.CStringAtributo(itemRegistroHist.Attribute("sys_dInsert"))),
                         Converte.CDate(Converte.CStringAtributo(itemRegistroHist.Attribute("sys_dUpdate"))));

                    if (Converte.CInt(Converte.CStringAtributo(itemRegistroHist.Attribute("ped_indStatus"))) == 0)
                        xVlrTotPag += Converte.CDecimalAtributo(itemRegistroHist.Attribute("ped_vPag"), 2);

                    GridScrollPagamentos.Children.Add(sfRegistro);
                    Grid.SetRow(sfRegistro, GridScrollPagamentos.RowDefinitions.Count - 1);
                    Grid.SetColumn(sfRegistro, 0);
                }

                // The newest row becomes the selection stored in GridScrollPagamentos.Tag, which
                // Registro_CorrigirFoco and the Delete key read.
                if (GridScrollPagamentos.Children.Count > 0)
                {
                    Button sfReg = (Button)GridScrollPagamentos.Children[GridScrollPagamentos.Children.Count - 1];
                    GridScrollPagamentos.Tag = sfReg;

                    #region DispatcherTime.Tick

                    // The highlight is applied from a timer tick, so it runs on a later dispatcher
                    // pass after this method returns. The tick stops its own timer, so it runs
                    // once. If the list does not own focus by then, the highlight is removed
                    // again, but the row stays stored as the selection for when focus returns.
                    DispatcherTimer time = new DispatcherTimer();
                    time.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPagamentos, GridScrollPagamentos, sfReg, true, this);
                        if (Tag != GridScrollPagamentos)
                            Configuracoes.Grid_PDV.RetiraFocusRegistro(sfReg);
                        GridScrollPagamentos.Tag = sfReg;
                        ((DispatcherTimer)s).Stop();
                    };
                    time.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    time.Start();

                    #endregion
                }

                TxtVPago.Text = Configuracoes.RetornaValor(xVlrTotPag, 2);

                Configuracoes.OcultarCarregando();
            }
            catch (Exception ex)
            {
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Preencher Pedido", "Houve um Erro ao Localizar os Pagamentos. Detalhe: " + ex.Message,
                       Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
            }
        }

        /// <summary>
        /// Empties the payment grid and clears the selection. With xSemRegistro true it adds one
        /// placeholder button named BrdSemCom that shows xMensagem. Other code checks that name to
        /// tell the placeholder from a payment row, so only this button may use it. The placeholder
        /// is not focusable and is never stored as the selection.
        /// </summary>
        private void Registro_LimparGrid_Pagamentos(Boolean xSemRegistro, string xMensagem = "Nenhum Pagamento Realizado")
        {
            GridScrollPagamentos.Children.Clear();
            GridScrollPagamentos.RowDefinitions.Clear();
            GridScrollPagamentos.Tag = null;

            if (xSemRegistro)
            {
                GridScrollPagamentos.Tag = null;
                RowDefinition row = new RowDefinition();
                GridScrollPagamentos.RowDefinitions.Add(row);

                Button brd = new Button();
                brd.Name = "BrdSemCom";
                brd.Background = (Brush)FindResource("Terciaria_Background");
                brd.Focusable = false;
                brd.Margin = new Thickness(0, 0, 0, 0);
                brd.Padding = new Thickness(0);
                brd.Tag = GridScrollPagamentos;
                brd.Template = (ControlTemplate)FindResource("BotaoPadrao");
                brd.OverridesDefaultStyle = true;
                brd.Height = 60;
                brd.VerticalContentAlignment = VerticalAlignment.Center;
                brd.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                brd.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                brd.BorderThickness = new Thickness(3);
                brd.Cursor = Cursors.Hand;

                TextBlock txtSemRegistroHist = new TextBlock();
                txtSemRegistroHist.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                txtSemRegistroHist.FontSize = 25;
                txtSemRegistroHist.FontWeight = FontWeights.Bold;
                txtSemRegistroHist.Text = xMensagem;
                txtSemRegistroHist.TextAlignment = TextAlignment.Center;
                txtSemRegistroHist.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                brd.Content = txtSemRegistroHist;

                GridScrollPagamentos.Children.Add(brd);
                Grid.SetRow(brd, GridScrollPagamentos.RowDefinitions.Count - 1);
                Grid.SetColumn(brd, 0);
            }
        }


        /// <summary>
        /// Builds the button for one payment row. Inside is a grid with two equal rows and four
        /// columns: the time (auto width), the description and optional name (star width), the
        /// value (auto width) and a 60 pixel cancel button. The inner grid's Tag and the cancel
        /// button's Tag both hold the payment id.
        /// </summary>
        private Button RetornaGridReg_Pag
            ( Int32 xIdPedidoPag, Int32 xIdPag, string xDescPag, string xNome, decimal xVPag,
             Int32 xIndStatus, string xUInsert, string xUUpdate, DateTime xDInsert, DateTime xDUpdate)
        {
            Button sfRegistroBase = new Button();
            sfRegistroBase.Focusable = false;


            SolidColorBrush cor_registro = (SolidColorBrush)FindResource("Secundaria_Background");
            sfRegistroBase.Background = cor_registro;
            // The tooltip always gives the payment number and who created it and when. A cancelled
            // payment, status 1, also shows who cancelled it and when, and is drawn at 60%
            // opacity.
            sfRegistroBase.ToolTip = "Pagamento Nro " + xIdPedidoPag.ToString();

            sfRegistroBase.ToolTip += Environment.NewLine + "Realizado pelo usuário " + xUInsert + " às " + xDInsert.ToString("dd/MM/yyyy HH:mm");
            if (xIndStatus == 1)
            {
                sfRegistroBase.ToolTip += Environment.NewLine + "****Cancelado pelo usuário " + xUUpdate + " às " + xDUpdate.ToString("dd/MM/yyyy HH:mm");
                sfRegistroBase.Opacity = 0.6;
            }

            sfRegistroBase.Margin = new Thickness(0, 0, 0, 0);
            sfRegistroBase.Padding = new Thickness(0);
            // Row buttons carry the grid itself as Tag, the same as the placeholder.
            sfRegistroBase.Tag = GridScrollPagamentos;
            sfRegistroBase.MinHeight = 64;
            sfRegistroBase.Template = (ControlTemplate)FindResource("BotaoPadrao");
            sfRegistroBase.OverridesDefaultStyle = true;
            sfRegistroBase.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            sfRegistroBase.BorderThickness = new Thickness(3);
            sfRegistroBase.Cursor = Cursors.Hand;
            sfRegistroBase.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            sfRegistroBase.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

            Grid retRegistroGrid = new Grid();
            retRegistroGrid.Margin = new Thickness(-1);

            RowDefinition r1 = new RowDefinition();
            r1.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            retRegistroGrid.RowDefinitions.Add(r1);
            RowDefinition r2 = new RowDefinition();
            r2.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            retRegistroGrid.RowDefinitions.Add(r2);
            retRegistroGrid.Tag = xIdPedidoPag;

            ColumnDefinition c1 = new ColumnDefinition();
            c1.Width = System.Windows.GridLength.Auto;
            ColumnDefinition c2 = new ColumnDefinition();
            c2.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            ColumnDefinition c3 = new ColumnDefinition();
            c3.Width = System.Windows.GridLength.Auto;
            ColumnDefinition c4 = new ColumnDefinition();
            c4.Width = new System.Windows.GridLength(60, System.Windows.GridUnitType.Pixel);

            retRegistroGrid.ColumnDefinitions.Add(c1);
            retRegistroGrid.ColumnDefinitions.Add(c2);
            retRegistroGrid.ColumnDefinitions.Add(c3);
            retRegistroGrid.ColumnDefinitions.Add(c4);

            // The cancel button reuses BtnSair's template and shows a large "x".
            Button btnCancelamento = new Button();
            btnCancelamento.Tag = xIdPedidoPag;
            TextBlock txtX1 = new TextBlock();
            txtX1.Text = "x";
            txtX1.Opacity = 0.8;
            txtX1.Margin = new Thickness(0, 5, 0, 0);
            txtX1.VerticalAlignment = VerticalAlignment.Center;
            btnCancelamento.Content = txtX1;
            txtX1.FontSize = 36;
            btnCancelamento.Padding = new Thickness(0);
            btnCancelamento.Height = 60;
            btnCancelamento.Focusable = false;
            btnCancelamento.Margin = new Thickness(0);
            btnCancelamento.Template = BtnSair.Template;
            btnCancelamento.FontWeight = FontWeights.Bold;
            btnCancelamento.Background = new SolidColorBrush(Colors.Transparent);
            btnCancelamento.BorderThickness = new Thickness(0);
            btnCancelamento.VerticalContentAlignment = VerticalAlignment.Top;
            btnCancelamento.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            btnCancelamento.Foreground = (Brush)FindResource("Secundaria_ForeColor");
            btnCancelamento.Visibility = System.Windows.Visibility.Visible;

            // The click handler is attached on every row. For payments not at status 0 the button
            // is disabled and faded to 0.3 opacity, and the handler also returns early when the
            // button is disabled.
            btnCancelamento.Click += sfButtonCancelamento_Click;

            if (xIndStatus == 0)
            {
                btnCancelamento.ToolTip = "Cancelar este Pagamento";
            }
            else
            {
                btnCancelamento.IsEnabled = false;
                btnCancelamento.Opacity = 0.3;
            }

            // The cancel button must stay the inner grid's first child, because the Delete key
            // handler reaches it through Children[0].
            retRegistroGrid.Children.Add(btnCancelamento);

            TextBlock txtHora = new TextBlock();

            // A payment older than 24 hours shows only its time, in the larger font. One from the
            // last 24 hours shows day and month in bold above the time. For example, for a payment
            // inserted 30 hours ago, AddHours(24) lands 6 hours in the past, so only HH:mm is
            // shown.
            if (xDInsert.AddHours(24) < DateTime.Now)
            {
                txtHora.Text = xDInsert.ToString("HH:mm");
                txtHora.FontSize = 25;
                txtHora.FontWeight = FontWeights.Bold;
            }
            else
            {
                txtHora.Inlines.Add(new Bold(new Run(xDInsert.ToString("dd/MM"))));
                txtHora.Inlines.Add(new LineBreak());
                txtHora.Inlines.Add(new Run(xDInsert.ToString("HH:mm")));
                txtHora.FontSize = 18;
            }

            txtHora.Foreground = (Brush)FindResource("Secundaria_ForeColor");
            txtHora.Margin = new Thickness(10, 0, 10, 0);
            txtHora.TextWrapping = TextWrapping.NoWrap;
            txtHora.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txtHora.VerticalAlignment = VerticalAlignment.Center;
            txtHora.TextAlignment = TextAlignment.Center;

            retRegistroGrid.Children.Add(txtHora);

            TextBlock txtDescricao = new TextBlock();
            txtDescricao.Text = xDescPag;
            txtDescricao.FontSize = 21;
            txtDescricao.FontWeight = FontWeights.Bold;
            txtDescricao.Foreground = (Brush)FindResource("Secundaria_DestaqueForeColor");
            txtDescricao.Margin = new Thickness(10, 0, 10, 0);
            txtDescricao.TextWrapping = TextWrapping.NoWrap;
            txtDescricao.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txtDescricao.VerticalAlignment = VerticalAlignment.Center;
            txtDescricao.TextTrimming = TextTrimming.CharacterEllipsis;

            // Without a name, the description spans both rows and is centred vertically.
            retRegistroGrid.Children.Add(txtDescricao);
            Grid.SetRowSpan(txtDescricao, 2);

            // With a name, the description moves to the bottom of row 0 with a -5 bottom margin,
            // and the name sits at the top of row 1, both in column 1.
            if (xNome.Length > 0)
            {
                TextBlock txtNome = new TextBlock();
                txtNome.Text = xNome;
                txtNome.FontSize = 15;
                txtNome.Foreground = (Brush)FindResource("Secundaria_ForeColor");
                txtNome.Margin = new Thickness(10, 5, 0, 0);
                txtNome.TextWrapping = TextWrapping.NoWrap;
                txtNome.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                txtNome.VerticalAlignment = VerticalAlignment.Top;
                txtNome.TextTrimming = TextTrimming.CharacterEllipsis;

                retRegistroGrid.Children.Add(txtNome);
                txtDescricao.VerticalAlignment = VerticalAlignment.Bottom;
                txtDescricao.Margin = new Thickness(10, 0, 10, -5);
                Grid.SetRowSpan(txtDescricao, 1);

                Grid.SetColumn(txtNome, 1);
                Grid.SetRow(txtNome, 1);
            }

            // The value spans both rows in column 2, right aligned and trimmed with an ellipsis if
            // it does not fit.
            TextBlock txtValor = new TextBlock();
            txtValor.Text = Configuracoes.RetornaValor(xVPag, 2);
            txtValor.FontSize = 32;
            txtValor.Margin = new Thickness(0, 0, 10, 0);
            txtValor.Foreground = (Brush)FindResource("Secundaria_DestaqueForeColor");
            txtValor.VerticalAlignment = VerticalAlignment.Center;
            txtValor.TextWrapping = TextWrapping.NoWrap;
            txtValor.TextTrimming = TextTrimming.CharacterEllipsis;
            txtValor.TextAlignment = TextAlignment.Right;
            txtValor.FontWeight = FontWeights.Bold;

            retRegistroGrid.Children.Add(txtValor);

            Grid.SetRow(txtHora, 0);
            Grid.SetRowSpan(txtHora, 2);
            Grid.SetColumn(txtHora, 0);

            Grid.SetRow(txtDescricao, 0);
            Grid.SetColumn(txtDescricao, 1);

            Grid.SetRow(txtValor, 0);
            Grid.SetRowSpan(txtValor, 2);
            Grid.SetColumn(txtValor, 2);

            Grid.SetColumn(btnCancelamento, 3);
            Grid.SetRowSpan(btnCancelamento, 2);
            Grid.SetRow(btnCancelamento, 0);

            sfRegistroBase.Content = retRegistroGrid;

            return sfRegistroBase;

        }

        /// <summary>
        /// Método responsavel por solicitar a confirmação de cancelamento de um pagamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sfButtonCancelamento_Click(object sender, RoutedEventArgs e)
        {
            // Used both by mouse clicks and by the Delete key, which passes null event args; e is
            // never read. The sender's Tag holds the payment id.
            var btnSender = (sender as Button);
            if (!btnSender.IsEnabled) return;

            Registro_CancelarPagamento(Converte.CInt(btnSender.Tag));
        }

        /// <summary>
        /// Método responsavel por solicitar a confirmação de cancelamento de um pagamento
        /// </summary>
        /// <param name="xIdPagamento"></param>
        private void Registro_CancelarPagamento( int xIdPagamento)
        {
            try
            {
                // Ids of zero or below do nothing.
                if (xIdPagamento <= 0) return;

                Int32 xRetNumero = 0;
                string xRetTexto = String.Empty;
                string xRetornoAcesso = string.Empty;

                // The first permission check passes false. While the returned access value is not
                // 1, the check repeats with true. A null access value ends the cancel with no
                // action, and a value of 1 leaves the loop. nRes from the last check is used as
                // the login id below.
                int nRes = Configuracoes.ValidarPermissao(540206, false, Configuracoes.Login_Master, 0, "O usuário não tem permissão para Cancelar Pagamentos",
                    out xRetornoAcesso);
                while (Converte.CInt(xRetornoAcesso) != 1)
                {
                    nRes = Configuracoes.ValidarPermissao(540206, true, Configuracoes.Login_Master, 0, "O usuário não tem permissão para Cancelar Pagamentos",
                        out xRetornoAcesso);
                    if (xRetornoAcesso == null)
                    {
                        return;
                    }
                    else if (Converte.CInt(xRetornoAcesso) == 1)
                    {
                        break;
                    }
                }

                // Looks up the login that the permission check returned, so its Login name can be
                // sent as the cancelling user. If the lookup reports an error, the method returns
                // without showing a message.
                Cadastro_Login clLogin = new Cadastro_Login();
                clLogin.StringConexao = Configuracoes.StringConexao;
                clLogin.Id_LojaMaster = Configuracoes.Id_Loja;
                clLogin.Id_Master = Configuracoes.Id_Master;
                clLogin.IdLogin = nRes;
                clLogin.Registro_LocalizarID();

                if (clLogin.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = clLogin.RetTexto;
                    return;
                }

                // The printer description sent with the request is the port, the column count and
                // the printer, joined by '|'.
                string xCaminhoImpressora = clDispositivos.ImpressoraTermica.Impressor.Porta + "|" + clDispositivos.ImpressoraTermica.Impressor.Colunas.ToString()
                    + "|" + clDispositivos.ImpressoraTermica.Impressor.Impressor;

                Int32 xIdPagamentoRet = Registro_CancelarPagamento(xIdPagamento, clLogin.Login, xCaminhoImpressora, out xRetNumero, out xRetTexto);

                if (xRetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Cancelar Pagamento", "Houve um Erro ao cancelar o Pagamento. Detalhe: " + xRetTexto,
                     Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
                    return;
                }

                // After a successful cancel the list reloads, which shows the row dimmed and drops
                // its value from the total.
                Registro_PreencherPagamentos();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cancelar Pagamento", "Houve um Erro ao salvar o Pagamento. Detalhe: " + ex.Message,
                      Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
            }
        }

        /// <summary>
        /// Fecha a tela disparando o evento de cancelamento
        /// </summary>
        private void Registro_FecharTela()
        {
            OnCancelar?.Invoke();
        }



        /// <summary>
        /// Moves the focus highlight to the area named by Tag. When the list is selected but has no
        /// selected row, the first real row takes focus. The placeholder row cannot take focus, so
        /// without the on-screen keyboard the add panel takes it and the method calls itself again.
        /// The focus index is always passed on to the child panel.
        /// </summary>
        private void Registro_CorrigirFoco(Int32 xFoco)
        {
            // With focus on the child panel, only the highlight is removed.
            // GridScrollPagamentos.Tag keeps the selected row, so focus can return to it.
            if (Tag == AdicionarPrePagamento1)
            {
                if (GridScrollPagamentos.Tag is Button) Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollPagamentos.Tag);
            }
            else if (Tag == GridScrollPagamentos)
            {
                // The fallback order is the stored selection first, then the first row if it is a
                // real payment rather than the placeholder.
                if (GridScrollPagamentos.Tag is Button) Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPagamentos, GridScrollPagamentos, GridScrollPagamentos.Tag as Button, true, this);
                else if (GridScrollPagamentos.Children.Count > 0 && ((Control)GridScrollPagamentos.Children[0]).Name != "BrdSemCom") Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPagamentos, GridScrollPagamentos, GridScrollPagamentos.Children[0] as Button, true, this);
                else if (!Configuracoes.TecladoVirtual)
                {
                    Tag = AdicionarPrePagamento1;
                    // The recursion ends after one step, because Tag now equals
                    // AdicionarPrePagamento1 and the next call takes the first branch. With the
                    // on-screen keyboard on, Tag stays on the list even when no row can be
                    // selected.
                    Registro_CorrigirFoco(-1);
                }
            }

            AdicionarPrePagamento1.Registro_CorrigirFoco(xFoco);
        }

        #endregion

        #region Teclas

        /// <summary>
        /// Tratamento das teclas de navegação do formulário.
        /// </summary>
        /// <param name="xEvTecla"></param>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // Escape goes to the child panel when it has focus; otherwise it closes this screen
            // through OnCancelar.
            if (xEvTecla.Key == Key.Escape)
            {
                if (Tag == AdicionarPrePagamento1)
                {
                    AdicionarPrePagamento1.ManipulaTeclaForm(xEvTecla);
                }
                else
                {
                    Registro_FecharTela();
                }
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter has no action for the list and is only forwarded to the child panel.
                if (Tag == AdicionarPrePagamento1)
                {
                    AdicionarPrePagamento1.ManipulaTeclaForm(xEvTecla);
                }
            }
            else if (xEvTecla.Key == Key.Down)
            {
                // Up and Down go to the child panel when it has focus; otherwise they move the
                // list selection through Grid_PDV.
                if (Tag == AdicionarPrePagamento1)
                {
                    AdicionarPrePagamento1.ManipulaTeclaForm(xEvTecla);
                }
                else if (Tag == GridScrollPagamentos)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPagamentos, GridScrollPagamentos, xEvTecla.Key, this);
                }
            }
            else if (xEvTecla.Key == Key.Up)
            {
                if (Tag == AdicionarPrePagamento1)
                {
                    AdicionarPrePagamento1.ManipulaTeclaForm(xEvTecla);
                }
                else if (Tag == GridScrollPagamentos)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPagamentos, GridScrollPagamentos, xEvTecla.Key, this);
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right || xEvTecla.Key == Key.Tab)
            {
                // Left, Right and Tab switch focus areas. The list takes focus only when its first
                // child is a real payment, not the placeholder. The child panel takes focus back
                // only without the on-screen keyboard, because in that mode it is a hidden
                // overlay. Registro_CorrigirFoco then redraws the highlight in every case.
                if (Tag == AdicionarPrePagamento1)
                {
                    if (GridScrollPagamentos.Children.Count > 0)
                        if (((Control)GridScrollPagamentos.Children[0]).Name != "BrdSemCom")
                            Tag = GridScrollPagamentos;
                }
                else
                {
                    if (!Configuracoes.TecladoVirtual) Tag = AdicionarPrePagamento1;
                }
                Registro_CorrigirFoco(-1);
            }
            else if(xEvTecla.Key == Key.Delete)
            {
                // Delete cancels the selected payment by invoking its row's cancel handler, so the
                // same enabled check and permission prompt apply. Nothing happens when there is no
                // selection or only the placeholder.
                if (Tag == GridScrollPagamentos)
                {
                    if (GridScrollPagamentos.Children.Count > 0)
                        if (((Control)GridScrollPagamentos.Children[0]).Name != "BrdSemCom")
                    {
                            Button sfReg = GridScrollPagamentos.Tag as Button;
                            if (sfReg == null) return;

                            Button btn = ((Grid)sfReg.Content).Children[0] as Button;
                            sfButtonCancelamento_Click(btn, null);
                        }
                }
            }
            else
            {
                // Any other key reaches the child panel only while it has focus.
                if (Tag == AdicionarPrePagamento1)
                {
                    AdicionarPrePagamento1.ManipulaTeclaForm(xEvTecla);
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Creates the child panel, places it by the on-screen keyboard setting and wires its
        /// events. Without the on-screen keyboard, the panel sits in GridTelaInterna at row 1,
        /// column 0, and is always visible, while BtnNovo is hidden. With it, the panel lies over
        /// GridTela at Z index 2 and stays hidden until BtnNovo opens it.
        /// </summary>
        public PrePagamento()
        {
            InitializeComponent();

            AdicionarPrePagamento1 = new AdicionarPrePagamento();

            if (!Configuracoes.TecladoVirtual)
            {
                AdicionarPrePagamento1.Margin = new Thickness(20);
                Grid.SetRow(AdicionarPrePagamento1, 1);
                Grid.SetColumn(AdicionarPrePagamento1, 0);
                BtnNovo.Visibility = Visibility.Hidden;
                GridTelaInterna.Children.Add(AdicionarPrePagamento1);
            }
            else
            {
                GridTela.Children.Add(AdicionarPrePagamento1);
                Panel.SetZIndex(AdicionarPrePagamento1, 2);
                AdicionarPrePagamento1.Visibility = Visibility.Hidden;
            }

            AdicionarPrePagamento1.OnTecladoVirtual += AdicionarPrePagamento1_OnTecladoVirtual;
            AdicionarPrePagamento1.OnCancelar += AdicionarPrePagamento1_OnCancelar;
            AdicionarPrePagamento1.OnPreencherPagamento += AdicionarPrePagamento1_OnPreencherPagamento;

            // Gives the child panel a reference back to this control.
            AdicionarPrePagamento1.ParentControl = this;

            // Applies the PDV colour scheme to this control. The two images get their theme
            // adjustment when they load.
            Configuracoes.Cor_PDV.InicializarCores(this);

            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgConfirmar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        /// <summary>
        /// Passes the child panel's keyboard request straight on to this control's subscribers.
        /// </summary>
        private void AdicionarPrePagamento1_OnTecladoVirtual(int xTpTeclado)
        {
            OnTecladoVirtual?.Invoke(xTpTeclado);
        }

        /// <summary>
        /// Runs after the child panel saves a payment. In on-screen keyboard mode the overlay is
        /// closed first, through the same path as a cancel. The list then reloads in both modes.
        /// </summary>
        private void AdicionarPrePagamento1_OnPreencherPagamento()
        {
            if (Configuracoes.TecladoVirtual)
            {
                AdicionarPrePagamento1_OnCancelar();
            }
            Registro_PreencherPagamentos();
        }

        /// <summary>
        /// In on-screen keyboard mode, cancelling the child panel returns focus to the list, hides
        /// the overlay and raises OnTecladoVirtual with -1. Otherwise the child panel is embedded
        /// in this screen, so its cancel closes the whole screen.
        /// </summary>
        private void AdicionarPrePagamento1_OnCancelar()
        {
            if (Configuracoes.TecladoVirtual)
            {
                Tag = GridScrollPagamentos;
                AdicionarPrePagamento1.Visibility = Visibility.Hidden;
                OnTecladoVirtual(-1);
            }
            else
            {
                OnCancelar?.Invoke();
            }
        }

        /// <summary>
        /// Closes the screen through OnCancelar, if anything subscribes.
        /// </summary>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnCancelar?.Invoke();
        }

        /// <summary>
        /// Opens the child panel as an overlay, gives it focus and clears its form for a new
        /// payment. BtnNovo is hidden when the on-screen keyboard setting is off, so the button
        /// reaches this handler only when the setting is on.
        /// </summary>
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            AdicionarPrePagamento1.Visibility = Visibility.Visible;
            Tag = AdicionarPrePagamento1;
            AdicionarPrePagamento1.Registro_LimparPagamento();
        }
    }
}
