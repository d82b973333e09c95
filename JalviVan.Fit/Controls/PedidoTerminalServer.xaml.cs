/*
 * Looks up an order on the terminal web service at Configuracoes.WsTerminalServer, shows its
 * header and items, and lets the operator cancel the order, link it to a different comanda, or
 * import it. The host calls Registro_PreencherPedido with an order number or comanda code. That
 * method resolves the text to an order id, fills the header text blocks, and builds one button per
 * item through RetornaGridReg_Item. It then decides whether the Cancel and Import buttons are
 * shown. Keys and buttons route into the same private routines. The host learns the outcome only
 * through the OnFechar and OnFinalizar events, and the public Id properties must be set before
 * importing because BtnImportar_Click forwards them.
 */
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System;
using System.Data;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for PedidoTerminalServer.xaml
    /// </summary>
    public partial class PedidoTerminalServer : UserControl
    {
        #region "Variáveis"
        /// <summary>
        /// Backing store for DocCadastro; it keeps the value exactly as assigned, and conversion
        /// happens only when the property is read.
        /// </summary>
        private string doccadastro = null;
        #endregion

        #region "Propriedades"
        public int IdCadastro { get; set; }
        /// <summary>
        /// The getter runs the stored text through Converte.ToAlphaNumericString on every read, so
        /// BtnImportar_Click always passes the converted form, never the raw assigned value.
        /// </summary>
        public string DocCadastro
        {
            get
            {
                return TorleRix.Util.Converte.ToAlphaNumericString(this.doccadastro);
            }
            set
            {
                this.doccadastro = value;
            }
        }
        /// <summary>
        /// Together with IdCadastro, DocCadastro, IdTabPreco, IdVendedor and IdMov, this is passed
        /// unchanged to Registro_ImportarPedido when the order is imported.
        /// </summary>
        public int IdTransp { get; set; }
        public int IdTabPreco { get; set; }
        public int IdVendedor { get; set; }
        /// <summary>
        /// Nullable, and handed to the importer as-is, so a null here reaches
        /// Registro_ImportarPedido as null.
        /// </summary>
        public Guid? IdMov { get; set; }
        public int TpMov { get; set; }

        public Control ControleChamada { get; set; }
        #endregion

        #region "Eventos"
        /// <summary>
        /// Raised when the control should be closed: on Escape, on the exit button, after a
        /// successful cancellation, and whenever Registro_PreencherPedido fails.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;
        /// <summary>
        /// The flag is true only when the importer throws ImportacaoException; success and any
        /// other exception both report false.
        /// </summary>
        public delegate void Finalizar(bool xCancelarVenda, XElement xXmlRec);
        public event Finalizar OnFinalizar;
        #endregion

        #region "Funções"
        /// <summary>
        /// Scroll position is tracked here rather than read back from the ScrollViewer, so the
        /// arrow keys step from this stored value.
        /// </summary>
        private double offset = 0;
        /// <summary>
        /// Clamps to the range 0..ScrollProdutos.ScrollableHeight. For example, with a scrollable
        /// height of 250 and a current value of 200, Down asks for 300 and stores 250. Up from 50
        /// asks for -50 and stores 0.
        /// </summary>
        private double Offset
        {
            get { return offset; }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > ScrollProdutos.ScrollableHeight)
                    value = ScrollProdutos.ScrollableHeight;
                offset = value;
            }
        }

        /// <summary>
        /// Restores the header placeholders. It runs first in Registro_PreencherPedido, so a failed
        /// lookup leaves these defaults instead of the previous order's data.
        /// </summary>
        private void Registro_LimparPedido()
        {
            this.TxtCliente.Text = "Consumidor";
            this.TxtCliente.Tag = string.Empty;
            this.TxtComanda.Text = "Avulso";
            this.TxtData.Text = "-";
            this.TxtIdPedido.Text = "-";
            this.TxtIndStatus.Text = "Aberto";
            this.TxtQCom.Text = Configuracoes.RetornaQuantidade(0);
            this.TxtQtdItens.Text = "0";
            this.TxtVProd.Text = Configuracoes.RetornaValor(0, 2);
        }
        /// <summary>
        /// Empties the item grid and its row definitions. When xSemRegistro is true, it then adds a
        /// single row holding a non-focusable button that shows xMensagem, so the list never looks
        /// blank.
        /// </summary>
        private void Registro_LimparGrid_Produto(bool xSemRegistro, string xMensagem = "Nenhum Produto foi Localizado")
        {
            this.GridScrollProdutos.Children.Clear();
            this.GridScrollProdutos.RowDefinitions.Clear();
            this.GridScrollProdutos.Tag = null;
            // Only the stored offset is reset; the ScrollViewer is not moved here, so the next
            // arrow key scrolls relative to the top.
            Offset = 0.00;
            if (xSemRegistro == true)
            {
                this.GridScrollProdutos.Tag = null;

                System.Windows.Controls.RowDefinition vRowCategoria = new System.Windows.Controls.RowDefinition();
                this.GridScrollProdutos.RowDefinitions.Add(vRowCategoria);

                Button BrdSemCom = new Button();
                BrdSemCom.Name = "BrdSemCom";
                BrdSemCom.Background = (Brush)this.FindResource("Terciaria_Background");
                BrdSemCom.Focusable = false;
                BrdSemCom.Margin = new Thickness(0, 0, 0, 0);
                BrdSemCom.Padding = new Thickness(0);
                BrdSemCom.Tag = this.GridScrollProdutos;
                BrdSemCom.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                BrdSemCom.OverridesDefaultStyle = true;
                BrdSemCom.Height = 60;
                BrdSemCom.VerticalContentAlignment = VerticalAlignment.Center;
                BrdSemCom.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                // A fully transparent border of thickness 3 keeps the same spacing as the item
                // buttons without drawing a visible edge.
                BrdSemCom.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                BrdSemCom.BorderThickness = new Thickness(3);
                BrdSemCom.Cursor = Cursors.Hand;

                TextBlock txtSemCom = new TextBlock();
                txtSemCom.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
                txtSemCom.FontSize = 25;
                txtSemCom.FontWeight = System.Windows.FontWeights.Bold;
                txtSemCom.Text = xMensagem;
                txtSemCom.TextAlignment = TextAlignment.Center;
                txtSemCom.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                BrdSemCom.Content = txtSemCom;
                this.GridScrollProdutos.Children.Add(BrdSemCom);
                // Rows were cleared above, so Count - 1 is 0 and the message occupies the only
                // row.
                System.Windows.Controls.Grid.SetRow(BrdSemCom, this.GridScrollProdutos.RowDefinitions.Count - 1);
                System.Windows.Controls.Grid.SetColumn(BrdSemCom, 0);
            }
        }

        /// <summary>
        /// Returns true once the order is shown. On any failure it shows an error, raises OnFechar
        /// and returns false. Three input forms are accepted: a plain numeric id, a "K"-led id, and
        /// a comanda code starting with PrefixoComanda, which the server resolves to an open order.
        /// </summary>
        public bool Registro_PreencherPedido(string xPedido)
        {
            try
            {
                Registro_LimparPedido();

                // Busca Dados Pedido
                var httpBinding = new BasicHttpBinding();
                // One-hour send and receive timeouts and Int32.MaxValue message limits.
                // Registro_CancelarPedido and Registro_AlterarComanda build an identical binding.
                httpBinding.SendTimeout = new TimeSpan(1, 00, 00);
                httpBinding.ReceiveTimeout = new TimeSpan(1, 00, 00);
                httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                httpBinding.MaxBufferSize = Int32.MaxValue;
                EndpointAddress endpointAddress = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient vws = new TerminalClient(httpBinding, endpointAddress);

                // First guess: the whole text converted as an id. The "K" check and the comanda
                // check below may replace it, and the comanda check runs last, so it wins when
                // both apply.
                int vIdPedido = TorleRix.Util.Converte.ToInt(xPedido);
                Configuracoes.MostrarCarregando("Localizando Pedido", "Por favor aguarde enquanto localizamos o Pedido Selecionado");

                int vNumErro = 0;
                string vMessageErro = string.Empty;

                // Compares Alinhamento.AlinhaEsquerda of the upper-cased text, with length 1,
                // against "K". When they match, the id is converted from the text after its first
                // character.
                if (TorleRix.Util.Alinhamento.AlinhaEsquerda(xPedido.ToUpper(), "", "K".Length).Equals("K")) {
                    vIdPedido = TorleRix.Util.Converte.ToInt(xPedido.Substring(1));
                }
                // The text must be longer than the prefix and must start with it, compared
                // case-insensitively by upper-casing both. A text equal to the bare prefix is
                // never sent to the server.
                if (xPedido.Length > 0 &&
                         Configuracoes.TerminalServer.PrefixoComanda.Length < xPedido.Length)
                {

                    if(xPedido.ToUpper().IndexOf(Configuracoes.TerminalServer.PrefixoComanda.ToUpper()) == 0)
                    {
                        // The server maps the open comanda to its order id. Its error outputs are
                        // not inspected here; a zero result falls through to the "not identified"
                        // message below.
                        vIdPedido = vws.LocalizarPedidoComandaAberta(Configuracoes.Login_Master, xPedido.ToUpper(), out vMessageErro, out vNumErro);

                    }
                }

                // Zero is treated as "no order": unresolved comanda, or an id that converted to 0.
                if (vIdPedido == 0)
                {
                    Configuracoes.MostrarMensagem("Preencher Pedido", "O Pedido '" + xPedido + "' informado não foi Identificado.", Mensagem.TpMensagem.Erro);

                    
                    
                    if (OnFechar != null)
                        OnFechar();

                    return false;
                }
                // Loads the order header. A server error flag of 1, a null table or an empty table
                // all count as failure.
                DataTable vdtPedido = vws.LocalizarPedido(Configuracoes.Login_Master,
                    vIdPedido, out vMessageErro, out vNumErro);

                Configuracoes.OcultarCarregando();
                if (vNumErro == 1 || vdtPedido == null || vdtPedido.Rows.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Preencher Pedido", "Houve um Erro ao Localizar o Pedido. Detalhe: " + vMessageErro, Mensagem.TpMensagem.Erro);

                    
                    if (OnFechar != null)
                        OnFechar();

                    return false;
                }

                // Tag holds the raw client document text, while Text shows the formatted document
                // plus " - " and the client name. With both fields empty, it shows just
                // "Consumidor".
                this.TxtCliente.Tag = TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_docCliente"]);
                this.TxtCliente.Text = (TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_docCliente"]).Length > 0 ?
                    TorleRix.Util.Funcoes.FormataDocumento(TorleRix.Util.Converte.ToAlphaNumericString(vdtPedido.Rows[0]["ped_docCliente"].ToString())) + " - " : "")
                    + (TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_xNomeCliente"]).Length > 0 ? TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_xNomeCliente"]) : "Consumidor");
                this.TxtComanda.Text = (TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_nroComanda"]).Length > 0 ? TorleRix.Util.Converte.CString(vdtPedido.Rows[0]["ped_nroComanda"]) : "Avulso");
                this.TxtData.Text = TorleRix.Util.Converte.CDate(vdtPedido.Rows[0]["sys_dInsert"], false).ToString("dd/MM/yyyy");
                this.TxtIdPedido.Text = vIdPedido.ToString();

                /*  
                *  0 = Aberto
                *  1 = Enviado para Cozinha
                *  2 = Aguardando Fechamento 
                *  3 = Cancelado
                *  4 = Finalizado
                */
                string vIndStatus = "-";
                // The order status picks the caption. Values outside 0–4 leave the "-"
                // placeholder.
                switch (TorleRix.Util.Converte.CInt(vdtPedido.Rows[0]["ped_indStatus"]))
                {
                    case 0: vIndStatus = "Aberto"; break;
                    case 1: vIndStatus = "Enviado"; break;
                    case 2: vIndStatus = "Fechamento"; break;
                    case 3: vIndStatus = "Cancelado"; break;
                    case 4: vIndStatus = "Finalizado"; break;
                }
                this.TxtIndStatus.Text = vIndStatus;

                this.TxtQCom.Text = Configuracoes.RetornaQuantidade(TorleRix.Util.Converte.CDecimal(vdtPedido.Rows[0]["ped_qCom"],4));

                this.TxtQtdItens.Text = TorleRix.Util.Converte.CInt(vdtPedido.Rows[0]["ped_qtdItens"]).ToString();

                this.TxtVProd.Text = Configuracoes.RetornaValor(TorleRix.Util.Converte.CDecimal(vdtPedido.Rows[0]["ped_vProd"],4), 2);

                // All three brushes start from the same resource. Pressed is derived first (hue
                // 140, brightness -0.15), and hover is then derived from that pressed colour (hue
                // 5, brightness -0.1), so the order of these two assignments matters.
                SolidColorBrush vColorNormal = (SolidColorBrush)this.FindResource("Terciaria_Background");
                SolidColorBrush vColorHover = (SolidColorBrush)this.FindResource("Terciaria_Background");
                SolidColorBrush vColorPressed = (SolidColorBrush)this.FindResource("Terciaria_Background");

                vColorPressed = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(
                                        Configuracoes.Cor_PDV.AplicarHue(vColorPressed.Color, 140), (decimal)-0.15));

                vColorHover = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(
                                    Configuracoes.Cor_PDV.AplicarHue(vColorPressed.Color, 5), (decimal)-0.1));


                // The highlight set follows the same steps, except that its hover colour is
                // derived from the original resource colour and not from the pressed colour.
                SolidColorBrush vColorDestaqueNormal = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                SolidColorBrush vColorDestaqueHover = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                SolidColorBrush vColorDestaquePressed = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");

                vColorDestaquePressed = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(
                                         Configuracoes.Cor_PDV.AplicarHue(vColorDestaquePressed.Color, 140), (decimal)-0.15));
                vColorDestaqueHover = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(
                                          Configuracoes.Cor_PDV.AplicarHue(vColorDestaqueHover.Color, 5), (decimal)-0.1));

                // Status 2 uses the pressed colours; 1, 3 and 4 use the hover colours; 0 and any
                // other value keep the normal resource colours.
                switch (TorleRix.Util.Converte.CInt(vdtPedido.Rows[0]["ped_indStatus"]))
                {
                    case 1: bdStatus.Background = vColorHover;
                        bdStatusCli.Background = vColorDestaqueHover;
                        break;
                    case 2: bdStatus.Background = vColorPressed;
                        bdStatusCli.Background = vColorDestaquePressed;
                        break;
                    case 3: bdStatus.Background = vColorHover;
                        bdStatusCli.Background = vColorDestaqueHover;
                        break;
                    case 4: bdStatus.Background = vColorHover;
                        bdStatusCli.Background = vColorDestaqueHover;
                        break;
                    default: bdStatus.Background = vColorNormal;
                        bdStatusCli.Background = vColorDestaqueNormal;
                        break;
                }

                // Reset before the second service call so that results from the header lookup
                // cannot leak into the item check.
                vNumErro = 0;
                vMessageErro = string.Empty;
                Configuracoes.MostrarCarregando("Localizando Produtos", "Por favor aguarde enquanto localizamos o Pedido Selecionado");
                DataTable vdtPedidoProd = vws.LocalizarPedidoItens(Configuracoes.Login_Master, vIdPedido, -1, -1, out vMessageErro, out vNumErro);
                // Counts items whose status and send flag are both 0; a nonzero count is what
                // makes the Import button available.
                int vTotalSalvarPedido = 0;
                Configuracoes.OcultarCarregando();
                // With a service error or no items, the placeholder row is shown and the counter
                // stays 0, so Import remains hidden.
                if (vNumErro == 1 || vdtPedidoProd == null || vdtPedidoProd.Rows.Count == 0)
                {
                    Registro_LimparGrid_Produto(true, "Nenhum Produto foi Localizado");
                }
                else
                {
                    // Clears without a placeholder, because real item rows follow.
                    Registro_LimparGrid_Produto(false, "Nenhum Produto foi Localizado");
                    int vLinha = 1;
                    foreach (DataRow vDr in vdtPedidoProd.Rows)
                    {
                        // Each item gets its own grid row; SetRow below uses Count - 1, which is
                        // the row just added.
                        RowDefinition vRowCategoria = new RowDefinition();
                        this.GridScrollProdutos.RowDefinitions.Add(vRowCategoria);
                        Button vBotao = RetornaGridReg_Item(
                            TorleRix.Util.Converte.CInt(vDr["ped_idItem"]),
                            TorleRix.Util.Converte.CString(vDr["ped_codProduto"], 0),
                            TorleRix.Util.Converte.CString(vDr["ped_descProduto"], 0),
                            TorleRix.Util.Converte.CDecimal(vDr["ped_qCom"], 3),
                            TorleRix.Util.Converte.CDecimal(vDr["ped_vUnCom"], 2),
                            TorleRix.Util.Converte.CDecimal(vDr["ped_vProd"], 2),
                            TorleRix.Util.Converte.CString(vDr["ped_descOpcoes"]),
                            TorleRix.Util.Converte.CInt(vDr["ped_indStatus"])
                        );

                        if ((TorleRix.Util.Converte.CInt(vDr["ped_indStatus"]) == 0)
                            && (TorleRix.Util.Converte.CInt(vDr["ped_indEnvio"]) == 0))
                        {
                            vTotalSalvarPedido += 1;
                        }

                        this.GridScrollProdutos.Children.Add(vBotao);
                        System.Windows.Controls.Grid.SetRow(vBotao, this.GridScrollProdutos.RowDefinitions.Count - 1);
                        System.Windows.Controls.Grid.SetColumn(vBotao, 0);
                        vLinha++;
                    }
                }

                // Both buttons are hidden first, then re-enabled by status. Open (0) or awaiting
                // closing (2) shows Cancel, and Import appears only if at least one item is still
                // unsent. For example, status 2 with all items already sent shows Cancel alone.
                BtnImportar.Visibility = Visibility.Collapsed;
                BtnCancelar.Visibility = Visibility.Collapsed;

                if ((TorleRix.Util.Converte.CInt(vdtPedido.Rows[0]["ped_indStatus"]) == 0 //Aberto
                    || TorleRix.Util.Converte.CInt(vdtPedido.Rows[0]["ped_indStatus"]) == 2) //Fechamento
                    )
                {
                    BtnCancelar.Visibility = Visibility.Visible;
                    if (vTotalSalvarPedido > 0)
                    {
                        BtnImportar.Visibility = Visibility.Visible;
                    }
                }

                return true;
            }
            catch (Exception E)
            {
                // Any exception, including one from the service client, closes the control before
                // the message is shown.
                if (OnFechar != null)
                    OnFechar();

                Configuracoes.MostrarMensagem("Importar Pedido", E.Message, Mensagem.TpMensagem.Erro);
                return false;
            }
        }
        /// <summary>
        /// Builds the non-focusable button for one item. The button content is a 3-column grid
        /// whose Tag carries xIdItem. The first row holds the code and quantity × unit price, the
        /// middle row holds the description and the final value, and the optional last row lists
        /// the extras. A non-zero xIndStatus swaps the background for a desaturated colour darkened
        /// by 0.30.
        /// </summary>
        private Button RetornaGridReg_Item(int xIdItem, string xCodigo, string xDescricao, decimal xQtde, decimal xVUnCom, decimal xVProd, string xDescOpcoes, int xIndStatus)
        {
            Button vBrdProduto = new Button();
            vBrdProduto.Focusable = false;
            SolidColorBrush vColorNormal = (SolidColorBrush)this.FindResource("Terciaria_Background");
            SolidColorBrush vColorSelecionado = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(

                                                         Configuracoes.Cor_PDV.AplicarSaturation(vColorNormal.Color, 0), (decimal)-0.30));

            vBrdProduto.Background = vColorNormal;
            if (xIndStatus != 0)
            {
                vBrdProduto.Background = vColorSelecionado;
            }
            vBrdProduto.Margin = new Thickness(0, 0, 0, 0);
            vBrdProduto.Padding = new Thickness(0);
            vBrdProduto.Tag = this.GridScrollProdutos;
            vBrdProduto.MinHeight = 64;
            vBrdProduto.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            vBrdProduto.OverridesDefaultStyle = true;
            vBrdProduto.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            vBrdProduto.BorderThickness = new Thickness(3);
            vBrdProduto.Cursor = Cursors.Hand;
            vBrdProduto.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            vBrdProduto.VerticalContentAlignment = VerticalAlignment.Stretch;

            // The negative margin lets the inner grid extend one unit past the button content area
            // on each side.
            Grid vGridProdutoTouchOne = new Grid();
            vGridProdutoTouchOne.Margin = new Thickness(-1);

            //Cabecalho
            RowDefinition vRowCabecalho = new System.Windows.Controls.RowDefinition();
            vRowCabecalho.Height = System.Windows.GridLength.Auto;
            vGridProdutoTouchOne.RowDefinitions.Add(vRowCabecalho);

            //Corpo
            RowDefinition vRowCorpo = new System.Windows.Controls.RowDefinition();
            vRowCorpo.Height = new GridLength(1, GridUnitType.Star);
            vGridProdutoTouchOne.RowDefinitions.Add(vRowCorpo);

            //Rodape
            RowDefinition vRowRodape = new System.Windows.Controls.RowDefinition();
            vRowRodape.Height = System.Windows.GridLength.Auto;
            vGridProdutoTouchOne.RowDefinitions.Add(vRowRodape);


            vGridProdutoTouchOne.Tag = xIdItem;

            ColumnDefinition ColCodigoProduto = new ColumnDefinition();
            ColCodigoProduto.Width = System.Windows.GridLength.Auto;

            ColumnDefinition ColDescricaoProduto = new ColumnDefinition();
            ColDescricaoProduto.Width = new GridLength(1, GridUnitType.Star);

            ColumnDefinition ColQtdeProduto = new ColumnDefinition();
            ColQtdeProduto.Width = new GridLength(1, GridUnitType.Star);

            vGridProdutoTouchOne.ColumnDefinitions.Add(ColCodigoProduto);
            vGridProdutoTouchOne.ColumnDefinitions.Add(ColDescricaoProduto);
            vGridProdutoTouchOne.ColumnDefinitions.Add(ColQtdeProduto);

            TextBlock vTxtCodigoProduto = new TextBlock();
            string vCodigo = xCodigo;
            // An empty code is shown as "Sem Código" instead of an empty bold run.
            if (xCodigo.Length == 0)
            {
                vCodigo = "Sem Código";
            }
            vTxtCodigoProduto.Inlines.Add(new Run("Cód: "));
            vTxtCodigoProduto.Inlines.Add(new Bold(new Run(vCodigo)));
            vTxtCodigoProduto.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            vTxtCodigoProduto.TextWrapping = TextWrapping.NoWrap;
            vTxtCodigoProduto.FontSize = 16;
            vTxtCodigoProduto.Margin = new Thickness(10, 10, 10, 0);
            vTxtCodigoProduto.VerticalAlignment = VerticalAlignment.Bottom;
            vTxtCodigoProduto.TextTrimming = TextTrimming.CharacterEllipsis;
            vGridProdutoTouchOne.Children.Add(vTxtCodigoProduto);

            TextBlock vTxtDescricao = new TextBlock();
            vTxtDescricao.Text = xDescricao.ToString();
            // VerticalAlignment is assigned again further down, and the later value, Center, is
            // the one that takes effect.
            vTxtDescricao.VerticalAlignment = VerticalAlignment.Top;
            vTxtDescricao.Margin = new Thickness(10, -5, 10, 0);
            vTxtDescricao.FontSize = 18;
            vTxtDescricao.FontWeight = System.Windows.FontWeights.Bold;
            vTxtDescricao.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            vTxtDescricao.VerticalAlignment = VerticalAlignment.Center;
            vTxtDescricao.TextWrapping = TextWrapping.NoWrap;
            vTxtDescricao.TextTrimming = TextTrimming.CharacterEllipsis;
            vGridProdutoTouchOne.Children.Add(vTxtDescricao);


            TextBlock vTxtQtde = new TextBlock();
            // The quantity is printed with decimal.ToString in the current culture, while the unit
            // price goes through RetornaValor with 2 decimals.
            vTxtQtde.Text = xQtde.ToString() + " x " + Configuracoes.RetornaValor(xVUnCom, 2);
            vTxtQtde.FontSize = 16;
            vTxtQtde.Margin = new Thickness(10, 10, 10, 0);
            vTxtQtde.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            vTxtQtde.VerticalAlignment = VerticalAlignment.Bottom;
            vTxtQtde.TextWrapping = TextWrapping.NoWrap;
            vTxtQtde.TextTrimming = TextTrimming.CharacterEllipsis;
            vTxtQtde.TextAlignment = TextAlignment.Right;
            vGridProdutoTouchOne.Children.Add(vTxtQtde);

            TextBlock vTxtTOqtde = new TextBlock();
            vTxtTOqtde.Text = "Valor Final";
            vTxtTOqtde.FontSize = 12;
            vTxtTOqtde.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            // Negative top margins pull the "Valor Final" caption and the amount below it closer
            // together in the shared cell of column 2, middle row.
            vTxtTOqtde.Margin = new Thickness(10, -20, 10, 0);
            vTxtTOqtde.TextWrapping = TextWrapping.NoWrap;
            vTxtTOqtde.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            vTxtTOqtde.VerticalAlignment = VerticalAlignment.Top;
            vTxtTOqtde.TextTrimming = TextTrimming.CharacterEllipsis;
            vGridProdutoTouchOne.Children.Add(vTxtTOqtde);

            TextBlock vTxtVQtde = new TextBlock();
            vTxtVQtde.Text = Configuracoes.RetornaValor(xVProd, 2);
            vTxtVQtde.FontSize = 24;
            vTxtVQtde.Margin = new Thickness(10, -10, 10, 0);
            vTxtVQtde.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            vTxtVQtde.VerticalAlignment = VerticalAlignment.Top;
            vTxtVQtde.TextWrapping = TextWrapping.NoWrap;
            vTxtVQtde.TextTrimming = TextTrimming.CharacterEllipsis;
            vTxtVQtde.TextAlignment = TextAlignment.Right;
            vTxtVQtde.FontWeight = System.Windows.FontWeights.Bold;
            vGridProdutoTouchOne.Children.Add(vTxtVQtde);

            TextBlock vTxtStatus = new TextBlock();
            // Keeps the item status inside the button's visual tree as hidden text.
            vTxtStatus.Text = xIndStatus.ToString();
            vTxtStatus.Visibility = Visibility.Collapsed;
            vGridProdutoTouchOne.Children.Add(vTxtStatus);

            // Final layout: the description spans columns 0–1 of the middle row, the code sits at
            // top-left, the quantity line at top-middle, and the caption and value in column 2 of
            // the middle row.
            System.Windows.Controls.Grid.SetColumn(vTxtDescricao, 0);
            System.Windows.Controls.Grid.SetRow(vTxtDescricao, 1);
            System.Windows.Controls.Grid.SetColumnSpan(vTxtDescricao, 2);

            System.Windows.Controls.Grid.SetColumn(vTxtCodigoProduto, 0);
            System.Windows.Controls.Grid.SetRow(vTxtCodigoProduto, 0);

            System.Windows.Controls.Grid.SetColumn(vTxtQtde, 1);
            System.Windows.Controls.Grid.SetRow(vTxtQtde, 0);

            System.Windows.Controls.Grid.SetRow(vTxtTOqtde, 1);
            System.Windows.Controls.Grid.SetColumn(vTxtTOqtde, 2);

            System.Windows.Controls.Grid.SetRow(vTxtVQtde, 1);
            System.Windows.Controls.Grid.SetColumn(vTxtVQtde, 2);

            // Options are split on ";" with empty entries dropped, so "a;;b" yields two bullet
            // lines under the "Acompanhamentos" heading.
            if (xDescOpcoes != string.Empty)
            {
                TextBlock vTxtOpcoes = new TextBlock();
                vTxtOpcoes.Inlines.Add(new Run("Acompanhamentos"));
                foreach (string DescOpcoes in xDescOpcoes.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    vTxtOpcoes.Inlines.Add(new LineBreak());
                    vTxtOpcoes.Inlines.Add(new Bold(new Run("   ▪ ")));
                    vTxtOpcoes.Inlines.Add(new Run(DescOpcoes));
                }
                // A new brush is built from the resource colour so that setting Opacity to 0.3
                // affects only this block, not the shared resource brush.
                vTxtOpcoes.Background = new SolidColorBrush(((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground")).Color);
                vTxtOpcoes.Background.Opacity = 0.3;
                vTxtOpcoes.VerticalAlignment = VerticalAlignment.Bottom;

                vTxtOpcoes.Margin = new Thickness(0);
                vTxtOpcoes.Padding = new Thickness(10, 5, 10, 5);
                vTxtOpcoes.FontSize = 14;
                vTxtOpcoes.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
                vTxtOpcoes.VerticalAlignment = VerticalAlignment.Center;
                vTxtOpcoes.TextWrapping = TextWrapping.NoWrap;
                vTxtOpcoes.TextTrimming = TextTrimming.CharacterEllipsis;
                vGridProdutoTouchOne.Children.Add(vTxtOpcoes);
                // The span of 4 exceeds the grid's 3 columns; WPF limits it to the available
                // columns, so the block covers the full width of the bottom row.
                System.Windows.Controls.Grid.SetRow(vTxtOpcoes, 2);
                System.Windows.Controls.Grid.SetColumn(vTxtOpcoes, 0);
                System.Windows.Controls.Grid.SetColumnSpan(vTxtOpcoes, 4);
            }

            vBrdProduto.Content = vGridProdutoTouchOne;

            return vBrdProduto;
        }

        /// <summary>
        /// Asks for confirmation, with "Não" as the default, then repeats ValidarPermissao until
        /// the typed confirmation converts to true or the prompt returns null. After the first
        /// failed attempt, later attempts pass vGerarLog = true. On success the order is cancelled
        /// on the server and OnFechar closes the control; on failure the control stays open with an
        /// error message.
        /// </summary>
        private void Registro_CancelarPedido()
        {
            try
            {
                if (Configuracoes.MostrarMensagem("Cancelar Pedido", "Deseja realizar o Cancelamento do Pedido " + this.TxtIdPedido.Text + (this.TxtComanda.Text != "Avulso" ? " (Comanda " + this.TxtComanda.Text + ")" : "") + "?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não") != "Sim")
                {
                    return;
                }

                int vIdLogin = Configuracoes.Id_Master;
                string vLoginDig = string.Empty;
                bool vGerarLog = false;
                // The loop has two exits: a null login text returns without cancelling, and a true
                // conversion of the typed value breaks out to continue.
                while (true)
                {
                    vIdLogin = Configuracoes.ValidarPermissao(530104, vGerarLog, Configuracoes.Login_Master, 0, "Confirme seu Login para Cancelar o Pedido", out vLoginDig);
                    if (vLoginDig == null) return;
                    if (TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(vLoginDig))) break;
                    vGerarLog = true;
                    if (vLoginDig == null) break;
                }
                if (TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(vLoginDig)))
                {
                    string vLoginMaster = Configuracoes.Login_Master;
                    // When the confirming login is not the master id, its login name is looked up
                    // and sent to the server instead, but only if the lookup reports RetNumero 0.
                    // Otherwise the master login is used.
                    if (vIdLogin != Configuracoes.Id_Master)
                    {
                        JalviVan.Fit.Classe.code.clCadastro.Cadastro_Login vClLogin = new JalviVan.Fit.Classe.code.clCadastro.Cadastro_Login();
                        vClLogin.StringConexao = Configuracoes.StringConexao;
                        vClLogin.Id_Master = Configuracoes.Id_Master;
                        vClLogin.Id_LojaMaster = Configuracoes.Id_Loja;
                        vClLogin.IdLogin = vIdLogin;
                        vClLogin.Registro_LocalizarID();
                        if (vClLogin.RetNumero == 0) vLoginMaster = vClLogin.Login;
                    }

                    var httpBinding = new BasicHttpBinding();
                    httpBinding.SendTimeout = new TimeSpan(1, 00, 00);
                    httpBinding.ReceiveTimeout = new TimeSpan(1, 00, 00);
                    httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                    httpBinding.MaxBufferSize = Int32.MaxValue;
                    EndpointAddress endpointAddress = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient vws = new TerminalClient(httpBinding, endpointAddress);

                    int vNumErro = 0;
                    string vMessageErro = string.Empty;
                    Configuracoes.MostrarCarregando("Cancelando Pedido", "Por favor aguarde enquanto cancelamos o Pedido Selecionado");

                    // The order id comes back from the header text block filled by
                    // Registro_PreencherPedido.
                    bool vRetPedidoCancelar = vws.PedidoCancelar(vLoginMaster, TorleRix.Util.Converte.CInt(TxtIdPedido.Text), out vMessageErro, out vNumErro);

                    Configuracoes.OcultarCarregando();
                    // Either the error flag or a false return counts as failure.
                    if (vNumErro == 1 || vRetPedidoCancelar == false)
                    {
                        Configuracoes.MostrarMensagem("Cancelar Pedido", "Não foi possível realizar o Cancelamento do Pedido. Detalhe: " + vMessageErro, Mensagem.TpMensagem.Erro);
                    }
                    else
                    {
                        if (OnFechar != null)
                            OnFechar();
                    }
                }
            }
            catch (Exception E)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Houve um Erro ao Localizar os Itens do Pedido. Detalhe: " + E.Message, Mensagem.TpMensagem.Erro);
                return;
            }
        }
        /// <summary>
        /// Prompts for a new comanda number and normalises it to carry PrefixoComanda. If no open
        /// order already uses that comanda, the number is saved on this order, asking first when a
        /// different comanda is already linked. After a save without error, the order is reloaded.
        /// </summary>
        private void Registro_AlterarComanda()
        {
            try
            {
                // The current comanda appears in the dialog title only when the displayed text
                // contains the prefix, so "Avulso" is not shown.
                string vComanda = this.TxtComanda.Text.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) > -1 ? TorleRix.Util.Converte.CString(this.TxtComanda.Text) : "";
                string vNroComanda = Configuracoes.MostrarMensagem("Alterar Comanda " + (vComanda.Length > 0 ? vComanda : ""), "Digite o Número da nova Comanda", Mensagem.TpMensagem.Pergunta, new string[] { "TextBox", "Confirmar", "Cancelar" });

                // The dialog returns the typed text, or the literal "Cancelar" or "COMMAND_EXIT"
                // when the operator backs out.
                if (vNroComanda == "Cancelar" || vNroComanda == "COMMAND_EXIT") return;

                // Typing 12 yields the prefix followed by 12; text already containing the prefix
                // is kept as typed.
                if (vNroComanda.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == -1)
                {
                    vNroComanda = Configuracoes.TerminalServer.PrefixoComanda + vNroComanda;
                }
                // Nothing remains after stripping the prefix, so there is no number to link.
                if (JalviVan.Fit.Code.TrartarString.RemoverPrefixoComanda(vNroComanda, Configuracoes.TerminalServer.PrefixoComanda).Length == 0) return;

                Configuracoes.MostrarCarregando("Buscando Comanda", "Localizando as Informações para vincular ao Pedido");

                var httpBinding = new BasicHttpBinding();
                httpBinding.SendTimeout = new TimeSpan(1, 00, 00);
                httpBinding.ReceiveTimeout = new TimeSpan(1, 00, 00);
                httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                httpBinding.MaxBufferSize = Int32.MaxValue;
                EndpointAddress endpointAddress = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient vws = new TerminalClient(httpBinding, endpointAddress);

                string vMessageErro = string.Empty;
                int vNumErro = 0;
                // Searches all orders for the normalised comanda; any row returned means the
                // comanda is already taken.
                DataTable vdtLocComandasAbertas = vws.LocalizarTodosPedidos(Configuracoes.Login_Master, 0, vNroComanda, "", "", 0, out vMessageErro, out vNumErro);

                if (vNumErro == 1) Configuracoes.MostrarMensagem("Alterar Comanda", vMessageErro, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));

                if (vdtLocComandasAbertas == null || vdtLocComandasAbertas.Rows.Count == 0)
                {
                    DataTable vdtPedido = vws.LocalizarPedido(Configuracoes.Login_Master,
                    TorleRix.Util.Converte.CInt(this.TxtIdPedido.Text), out vMessageErro, out vNumErro);

                    // The existing comanda is read from the freshly loaded header, not from the
                    // displayed text.
                    string vNroComandaExistente = vdtPedido.Rows[0]["ped_nroComanda"].ToString();
                    if (vNroComandaExistente != vNroComanda)
                    {
                        // An order with no comanda is updated without asking. Otherwise the
                        // operator must answer "Sim". The message shows both comandas as integers
                        // after prefix removal.
                        if (vNroComandaExistente.Length == 0 || Configuracoes.MostrarMensagem("Alterar Comanda", "O Pedido " + TorleRix.Util.Converte.CInt(this.TxtIdPedido.Text).ToString() + " já possui a Comanda '" + TorleRix.Util.Converte.CInt(JalviVan.Fit.Code.TrartarString.RemoverPrefixoComanda(vNroComandaExistente, Configuracoes.TerminalServer.PrefixoComanda)).ToString() + "' vinculada. Deseja substituir a pela Comanda '" + TorleRix.Util.Converte.CInt(JalviVan.Fit.Code.TrartarString.RemoverPrefixoComanda(vNroComanda, Configuracoes.TerminalServer.PrefixoComanda)).ToString() + "'?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não", Window.GetWindow(this)) == "Sim")
                        {
                            int vn = vws.PedidoSalvarComanda(Configuracoes.Login_Master, TorleRix.Util.Converte.CInt(this.TxtIdPedido.Text), vNroComanda, out vMessageErro, out vNumErro);
                            // Reloads through Registro_PreencherPedido so that the header and
                            // buttons reflect the new comanda.
                            if (vNumErro == 0) Registro_PreencherPedido(TorleRix.Util.Converte.CInt(this.TxtIdPedido.Text).ToString());
                        }
                    }
                }
                else
                {
                    // When the comanda already belongs to another order, this branch only informs
                    // the operator. The question repeats while the answer is "Não", and nothing is
                    // changed either way.
                    string vResposta = "Não";
                    while ("Não".Equals(vResposta)) vResposta = Configuracoes.MostrarMensagem("Alterar Comanda", "A Comanda " + vNroComanda + " já está vinculada ao pedido " + TorleRix.Util.Converte.CString(vdtLocComandasAbertas.Rows[0]["ped_idPedido"]) + ".\nNão será Possível Alterar a Comanda deste Pedido.\n\nDeseja Continuar?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não");
                }

                if (vNumErro == 1) Configuracoes.MostrarMensagem("Alterar Comanda", vMessageErro, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                // The loading overlay opened before the search stays up through the dialogs and is
                // hidden only here or in the catch.
                Configuracoes.OcultarCarregando();
            }
            catch (Exception)
            {
                // Any exception in the lookup or save ends here, with the overlay hidden and a
                // generic message.
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Alterar Comanda ", "Não foi possível realizar a pesquisa de Comanda", Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
            }
        }
        /// <summary>
        /// Key map: Escape closes, Delete cancels, C changes the comanda, Up and Down scroll by 100
        /// through the clamped Offset, and F1 imports. The event is marked handled whatever the
        /// key, so routed key events stop here instead of bubbling further.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                if (OnFechar != null)
                    OnFechar();
            }
            else if (xEvTecla.Key == Key.Delete)
            {
                Registro_CancelarPedido();
            }
            else if (xEvTecla.Key == Key.C)
            {
                Registro_AlterarComanda();
            }
            else if (xEvTecla.Key == Key.Up)
            {
                // Offset clamps before the scroll call. For example, at 50, Up stores 0 and
                // scrolls to the top.
                Offset -= 100;
                ScrollProdutos.ScrollToVerticalOffset(Offset);
                xEvTecla.Handled = true;

            }
            else if (xEvTecla.Key == Key.Down)
            {
                Offset += 100;
                ScrollProdutos.ScrollToVerticalOffset(Offset);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F1)
            {
                // F1 imports only when the Import button is visible, which keeps the keyboard
                // subject to the status and unsent-item rules from Registro_PreencherPedido; the
                // click handler ignores its null arguments.
                if (BtnImportar.Visibility == Visibility.Visible)
                    BtnImportar_Click(null, null);
            }
            xEvTecla.Handled = true;
        }
        #endregion

        public PedidoTerminalServer()
        {
            InitializeComponent();

            // Called after InitializeComponent so that it receives the control with its XAML
            // content already built.
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Public, so code outside the control can forward key events into the same dispatch in
        /// ManipulaTeclaForm.
        /// </summary>
        public void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            ManipulaTeclaForm(e);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Registro_CancelarPedido();
        }

        /// <summary>
        /// Imports through Configuracoes.TerminalServer.Registro_ImportarPedido using the displayed
        /// order id and the public properties. A null result does nothing and leaves the control
        /// open; a returned XML ends with OnFinalizar(false, xml).
        /// </summary>
        private void BtnImportar_Click(object sender, RoutedEventArgs e)
        {
            XElement vXmlRec = null;
            try
            {
                vXmlRec = Configuracoes.TerminalServer.Registro_ImportarPedido(TorleRix.Util.Converte.ToInt(this.TxtIdPedido.Text), this.IdMov, this.IdCadastro, this.DocCadastro, this.IdTransp, this.IdTabPreco, this.IdVendedor);
                if (vXmlRec == null) return;
                if (this.OnFinalizar != null)
                    this.OnFinalizar(false, vXmlRec);
            }
            catch (Configuracoes.clTerminalServer.ImportacaoException E)
            {
                // This exception type is the only path that reports true to OnFinalizar.
                Configuracoes.MostrarMensagem("Importar Pedido", "Erro ao Importar o Pedido. Detalhe: " + E.Message, Mensagem.TpMensagem.Erro);
                if (this.OnFinalizar != null)
                    this.OnFinalizar(true, vXmlRec);
            }
            catch (Exception E)
            {
                // Any other failure is reported with false, the same flag as a successful import.
                Configuracoes.MostrarMensagem("Importar Pedido", "Erro ao Importar o Pedido. Detalhe: " + E.Message, Mensagem.TpMensagem.Erro);
                if (this.OnFinalizar != null)
                    this.OnFinalizar(false,vXmlRec);
            }
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the event; closing or removing the control is left to the subscriber.
            if (this.OnFechar != null)
                this.OnFechar();
        }

        private void BtnAlterarComanda_Click(object sender, RoutedEventArgs e)
        {
            // Same routine as the C key in ManipulaTeclaForm.
            Registro_AlterarComanda();
        }
    }
}
